/*
 * Common lists for a profile: employee lookups, months, years, default years, calculation numbers,
 * vacation types and time permission types. Months and years are generic LookupDto code-and-name
 * pairs.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow
{
    public class GetAllCommonProfileDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<LookupDto> MonthsListDto { get; set; }
        public List<LookupDto> YearsListDto { get; set; }
        public List<LookupDto> YearsDefaultListDto { get; set; }
        public List<int> ListCalculationNumber { get; set; }
        public List<VacationTypeDto> VacationTypeListDto { get; set; }
        public List<TimePermissionsTypeDto> TimePermissionsTypeListDto { get; set; }
    }
}
