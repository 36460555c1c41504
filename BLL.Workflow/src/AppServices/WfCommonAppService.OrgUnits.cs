/*
 * Builds lookup lists of departments, divisions, salary bands, mission places and open contracts
 * as DTOs. Each method reads from a repository on the shared _unitOfWork, filters the rows, and
 * turns them into DTOs whose display names mostly start with the code. The filtered searches
 * compare the text case-insensitively against "code - name" in both languages, and an empty filter
 * returns every row. Mission places are converted by _mapper; the other methods build their DTOs
 * directly.
 */
using AutoMapper;
using Models.Workflow;
using Models.Workflow.BasicData.Dto;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using System.Collections.Generic;
using BLL.Workflow._IAppServices;
using SharedKernel.Global;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;


namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : IWfCommonAppService
    {
        public List<DepartmentDto> GetFilterAllDepartments(string filter = "")
        {
            // A null or empty filter returns all departments. Otherwise the filter is matched
            // against the joined text, so "hr0" matches code "HR01", and text that spans the
            // separator, such as "1 - s", can also match.
            return _unitOfWork.WfCommenRepo.GetAllDepartmentsAsQueryable()
                .Where(p => string.IsNullOrEmpty(filter) || (p.DepartmentCode + " - " + p.ArabicName).ToLower().Contains(filter.ToLower()) || (p.DepartmentCode + " - " + p.Name).ToLower().Contains(filter.ToLower()))
                .Select(s => new DepartmentDto
                {
                    DepartmentCode = s.DepartmentCode,
                    Name = s.DepartmentCode + " - "+ s.Name,
                    Arabic_Name = s.DepartmentCode + " - " +  s.ArabicName
                }).ToList();
        }

        public List<DivisionDto> GetDivisionByCode(string divisionCode)
        {
            // Exact code equality, so an unknown code gives an empty list rather than an error.
            return _unitOfWork.WfCommenRepo.GetAllDivision().Where(p => p.DivisionCode == divisionCode).Select(s => new DivisionDto
            {
                DivisionCode = s.DivisionCode,
                Name = s.DivisionCode + " - " + s.Name,
                Arabic_Name = s.DivisionCode + " - " + s.ArabicName
            }).ToList();
        }

        public List<DivisionDto> GetFilterAllDivisions(string filter = "")
        {
            // Same matching as the department search, with the division code and names in place of
            // the department ones.
            return _unitOfWork.WfCommenRepo.GetAllDivision()
                .Where(p => string.IsNullOrEmpty(filter) || (p.DivisionCode + " - " + p.ArabicName).ToLower().Contains(filter.ToLower()) || (p.DivisionCode + " - " + p.Name).ToLower().Contains(filter.ToLower()))
                .Select(s => new DivisionDto
                {
                    DivisionCode = s.DivisionCode,
                    Name = s.DivisionCode + " - " + s.Name,
                    Arabic_Name = s.DivisionCode + " - " + s.ArabicName
                }).ToList();
        }

        public async Task<List<LookupDto>> GetAllBandSalary()
        {
            // The language is read at call time, and any language other than English gets the
            // Arabic name. The separator here has no spaces, so band "B1" named "Senior" gives
            // "B1-Senior".
            return (await _unitOfWork.BasisConfigurationRepo.GetAllAsync()).Select(p => new LookupDto
            {
                LookupCode = p.BandCode,
                LookupName = AppConfiguration.CurrentLanguage == Languages.English ? p.BandCode + "-" + p.Name : p.BandCode + "-" + p.Arabic_Name
            }).ToList();
        }

        public List<MissionPlaceDto> GetMissionPlaceByLevel(int employeecode)
        {
            // An employee with no level code is looked up as level 0.
            var levelCode = _unitOfWork.EmployeeRepo.GetById(employeecode).LevelCode.GetValueOrDefault();
            var missionPlace = _unitOfWork.MissionPlaceRepo.GetMissionPlaceByLevel(levelCode);
            return _mapper.Map<List<DAL.Workflow.Entities.BasicData.MissionPlace>, List<MissionPlaceDto>>(missionPlace);
        }

        public List<ContractDto> GetContracts()
        {
            // Only contracts whose Closed flag is false are returned, and their names are not
            // prefixed with the code.
            return _unitOfWork.WfCommenRepo.GetContracts().Where(p=>p.Closed == false).Select(s => new ContractDto
            {
                ContractCode = s.ContractCode,
                Name = s.Name,
                ArabicName = s.ArabicName,
                Probation = s.Probation,
                ProbationDurationByDays = s.ProbationDurationByDays,
                Period= s.Period
            }).ToList();
        }
    }
}
