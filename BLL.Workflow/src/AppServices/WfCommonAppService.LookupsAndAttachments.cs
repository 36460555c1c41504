/*
 * Serves the workflow screens with lookup lists and with the contents of stored attachments.
 * Lookups come from three places: repositories reached through the shared `_unitOfWork`, the
 * `LookupResources` helper, and lists built inline from `LoanRequestRes` labels. Display names are
 * chosen by comparing `ApplicationContext.AppConfiguration.CurrentLanguage` with a language value.
 * Attachment reads first check a configuration flag to choose Azure storage or local storage. They
 * then return the file as a Base64 string, and failures come back as an empty string rather than
 * an exception.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.FinancialRequests.Resource;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ApplicationContext = DAL.Workflow.ApplicationContext;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : IWfCommonAppService
    {
        /// <summary>
        /// Builds every organisational list for one user from a single employee query. The employee
        /// rows supply the division, position, section, location and department codes that drive
        /// the five later repository calls, so that query must run first. Each name takes the
        /// `Name` field when the language is `MultiLanguages`, and `ArabicName` otherwise.
        /// </summary>
        public ListCommonDto ListCommon(int UserCode)
        {
            ListCommonDto result = new ListCommonDto();
            var employeeList = _unitOfWork.WfCommenRepo.GetEmployeesByUserCode(UserCode);
            // Employee names use " - " as the separator, while the other lists below use "-" with
            // no spaces. For example, code 15 gives "15 - " followed by the name.
            result.EmployeeListDto = employeeList.Select(s => new EmployeeCommonDto
            {
                EmployeeCode = s.EmployeeCode,
                EmployeeName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.MultiLanguages ? s.EmployeeCode + " - " + s.Name : s.EmployeeCode + " - " + s.ArabicName
            }).ToList();

            // The code list can hold duplicates, one per employee. Whether the repository removes
            // them is decided there, not here.
            var divisionList = _unitOfWork.WfCommenRepo.GetDivisionByCods(employeeList.Select(p => p.DivisionCode).ToList());
            result.DivisionListDto = divisionList.Select(s => new DivisionCommonDto()
            {
                DivisionCode = s.DivisionCode,
                DivisionName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.MultiLanguages ?
                s.DivisionCode + "-" + s.Name : s.DivisionCode + "-" + s.ArabicName
            }).ToList();
            var positiontList = _unitOfWork.WfCommenRepo.GetPositionByCods(employeeList.Select(p => p.PositionCode).ToList());
            result.PositionListDto = positiontList.Select(s => new PositionCommonDto()
            {
                PositionCode = s.PositionCode,
                PositionName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.MultiLanguages ?
                s.PositionCode + "-" + s.Name : s.PositionCode + "-" + s.ArabicName
            }).ToList();
            var sectionList = _unitOfWork.WfCommenRepo.GetSectionByCodes(employeeList.Select(p => p.SectionCode).ToList());
            result.SectionListDto = sectionList.Select(s => new SectionCommonDto()
            {
                SectionCode = s.SectionCode,
                SectionName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.MultiLanguages ?
                s.SectionCode + "-" + s.Name : s.SectionCode + "-" + s.ArabicName,
                DepartmentCode = s.DepartmentCode
            }).ToList();
            // `GetValueOrDefault` turns a null location code into 0, so employees with no location
            // still add a 0 entry to the lookup codes.
            var locationList = _unitOfWork.WfCommenRepo.GetLocationByUserCode(employeeList.Select(p => p.LocationCode.GetValueOrDefault()).ToList());
            result.LocationListDto = locationList.Select(s => new LocationCommonDto()
            {
                LocationCode = s.LocationCode,
                NameLocation = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.MultiLanguages ?
                s.LocationCode + "-" + s.Name : s.LocationCode + "-" + s.ArabicName
            }).ToList();

            // Sections and departments keep their parent codes (`DepartmentCode`, `DivisionCode`),
            // so the client can filter one list by a choice made in another.
            var DepartmentList = _unitOfWork.WfCommenRepo.GetDepartmentByCodes(employeeList.Select(p => p.DepartmentCode).ToList());
            result.DepartmentListDto = DepartmentList.Select(s => new DepartmentCommonDto()
            {
                DepartmentCode = s.DepartmentCode,
                DepartmentName = ApplicationContext.AppConfiguration.CurrentLanguage == Languages.MultiLanguages ?
                s.DepartmentCode + "-" + s.Name : s.DepartmentCode + "-" + s.ArabicName,
                DivisionCode = s.DivisionCode
            }).ToList();

            result.RequestTypeListDto = LookupResources.GetRequestType();
            return result;
        }
        public List<LabelsNameDto> GetLabelsName()
        {
            // The repository models are converted to DTOs through the AutoMapper profile
            // configured for these types.
            List<LabelsNameModel> labesName = _unitOfWork.WfCommenRepo.GetLabelsName();
            return _mapper.Map<List<LabelsNameDto>>(labesName);
        }
        public EmployeeInfo GetDetailsEmployee(int employeeCode)
        {
            // The current language is passed to the repository, which returns the employee details
            // in that language.
            return _unitOfWork.EmployeeRepo.GetDetailsEmployee(employeeCode, ApplicationContext.AppConfiguration.CurrentLanguage);
        }
        public List<RecommendationTypeDto> GetRecommendationType()
        {
            List<RecommendationType> recommendationTypes = _unitOfWork.WfCommenRepo.GetRecommendationType();
            return _mapper.Map<List<RecommendationTypeDto>>(recommendationTypes);
        }
        public List<SocialCareTypeCommonDto> GetAllSocialCare()
        {
            return _unitOfWork.SocialCareTypeRepo.GetAll().Select(x => new SocialCareTypeCommonDto()
            {
                SocialCareTypeCode = x.SocialCareTypeCode,
                Arabic_Name = x.Arabic_Name,
                Name = x.Name,

                BandCode = x.BandCode,
                CalculateNumber = x.CalculateNumber
            }).ToList();
        }
        /// <summary>
        /// The year is read first because the month query takes the closing year as its argument.
        /// </summary>
        public ClosingYearandMonth GetClosingMonthAndYear()
        {
            ClosingYearandMonth result = new ClosingYearandMonth();
            int closingYear = _unitOfWork.WfCommenRepo.GetClosingYear();
            int closingMonth = _unitOfWork.WfCommenRepo.GetClosingMonth(closingYear);
            result.ClosingMonth = closingMonth;
            result.ClosingYear = closingYear;
            return result;
        }
        /// <summary>
        /// The list is materialised with `ToList` before projection. Labels take `Arabic_Name` when
        /// the language is `FirstLang`, otherwise `Name`. For example, band 7 becomes "7 - "
        /// followed by that name.
        /// </summary>
        public List<LookupDto> GetAllSalaryBand()
        {
            var res = _unitOfWork.WfCommenRepo.GetAllBands().ToList();
            return res.Select(p => new LookupDto()
            {
                LookupName = p.BandCode + " - " + (ApplicationContext.AppConfiguration.CurrentLanguage == Languages.FirstLang
                ? p.Arabic_Name : p.Name),
                LookupCode = p.BandCode
            }).ToList();
        }

        /// <summary>
        /// جلب قائمة أنواع الأقساط( الثابت،المتناقص)
        /// </summary>
        /// <returns>List<LookupDto></returns>
        public List<LookupDto> GetInstallmentTypes()
        {
            return LookupResources.GetInstallmentTypes();
        }

        public List<LookupDto> GetClosingCalculationNumber()
        {
            // The configuration value is converted with `Convert.ToInt32`. A null value becomes 0,
            // and a value that cannot be parsed as a number throws.
            return LookupResources.GetCalculationNumber(Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.ClosingTransactionNumber)));
        }
        public FactorTypeDto GetFactorTypeById(int factorTypeCode)
        {
            FactorType factorType = _unitOfWork.WfCommenRepo.GetFactorTypeById(factorTypeCode);
            return _mapper.Map<FactorTypeDto>(factorType);
        }
        /// <summary>
        /// جلب نوع الحساب للسماحيات/الاستقطاعات المرتز عليها القرض و المعتمدة على قيمة معينة
        /// </summary>
        /// <returns>List<LookupDto></returns>
        public List<LookupDto> GetLoanDependOnType()
        {
            // The codes 1 to 3 are fixed here and paired with resource labels, so any stored code
            // depends on this order staying the same.
            return new List<LookupDto>
            {
                new LookupDto{LookupCode = 1  ,LookupName =LoanRequestRes.SalaryItemLabel},
                new LookupDto{LookupCode = 2  ,LookupName =LoanRequestRes.TotalSalaryLabel},
                new LookupDto{LookupCode = 3 ,LookupName =LoanRequestRes.StanderNetLabel },
            };
        }
        /// <summary>
        /// جلب قائمة فئة التدير (سنوية /شهرية /افتراضية) في قرار الصرف النقدي 
        /// </summary>
        /// <returns></returns>
        public List<LookupDto> LoanCategoryType()
        {
            // Codes 1 to 3 map to default, monthly and annual, in that order.
            return new List<LookupDto>
            {
                new LookupDto{LookupCode = 1  ,LookupName =LoanRequestRes.DefaultLoanLabel},
                new LookupDto{LookupCode = 2  ,LookupName =LoanRequestRes.MonthlyLoanLabel},
                new LookupDto{LookupCode = 3 ,LookupName =LoanRequestRes.AnnualLoanLabel }
            };
        }
        /// <summary>
        /// جلب قائمة بطرق تكرار القرض 
        /// </summary>
        /// <returns>List<LookupDto></returns>
        public List<LookupDto> GetRepeatLoan()
        {
            // Codes 1 to 3 map to repeat by year, by month and by service period.
            return new List<LookupDto>
            {
                new LookupDto{LookupCode = 1  ,LookupName =LoanRequestRes.RepeatLoanYearLabel},
                new LookupDto{LookupCode = 2  ,LookupName =LoanRequestRes.RepeatLoanMonthLabel},
                new LookupDto{LookupCode = 3 ,LookupName =LoanRequestRes.RepeatLoanServicePeriodLabel }
            };
        }
        /// <summary>
        /// جلب الفئة لصنف المرتب المحدد لاحتساب الراتب 
        /// </summary>
        /// <returns></returns>
        public List<LookupDto> GetAllDeductionsBandSalary()
        {
            // Uses the same "code - name" format and language rule as `GetAllSalaryBand`, but
            // takes its source from the deductions band query.
            return _unitOfWork.WfCommenRepo.GetAllDeductionsBandSalary().Select(p => new LookupDto()
            {
                LookupName = p.BandCode + " - " + (ApplicationContext.AppConfiguration.CurrentLanguage == Languages.FirstLang
                ? p.Arabic_Name : p.Name),
                LookupCode = p.BandCode
            }).ToList();
        }
        /// <summary>
        ///  جلب حساب النسبة من الراتب  (شهري /سنوي /اشهر متبقية من العقد )
        /// للقرض
        /// </summary>
        /// <returns></returns>
        public List<LookupDto> GetLoanPercentFromSalaryType()
        {
            // Codes 1 to 3 map to monthly salary, yearly salary and the months remaining in the
            // contract.
            return new List<LookupDto>
            {
                new LookupDto{LookupCode = 1  ,LookupName = LoanRequestRes.MsgSalaryMonthly},
                    new LookupDto{LookupCode = 2  ,LookupName = LoanRequestRes.MsgSalaryYearly},
                new LookupDto{LookupCode = 3 ,LookupName = LoanRequestRes.MsgSalaryMonthsRemainingContract }
            };
        }
        /// <summary>
        /// Returns the current year followed by the next `countNextYear` years, each with the year
        /// as both code and invariant-culture text. With the default of 5 and a current year Y, the
        /// list is Y through Y+5, which is six entries. A count of 0 or less returns only Y.
        /// </summary>
        public List<LookupDto> GetNextYears(int countNextYear = 5)
        {
            List<LookupDto> lstYears = new List<LookupDto>();
            LookupDto newItem;
            // `DateTime.Now` uses the server's local clock, so the first year changes at local
            // midnight on New Year.
            int currentYear = DateTime.Now.Year;
            newItem = new LookupDto { LookupCode = currentYear, LookupName = currentYear.ToString(System.Globalization.CultureInfo.InvariantCulture) };
            lstYears.Add(newItem);
            int currentYearCode = newItem.LookupCode;
            for (int i = 1; i <= countNextYear; i++)
            {

                LookupDto newItemLoop = new LookupDto
                {
                    LookupCode = currentYearCode + i,
                    LookupName = (currentYearCode + i).ToString(System.Globalization.CultureInfo.InvariantCulture)
                };
                lstYears.Add(newItemLoop);
            }
            return lstYears;
        }
        public List<LookupDto> GetDisplayUserNameType()
        {
            return LookupResources.GetDisplayUserNameType();
        }
        public List<UserTypeDto> GetUserTypesNotification()
        {
            // These nine user types form the fixed set passed to the repository query. Adding or
            // removing a type here changes which user types the notification list returns.
            int[] userTypesNotNull = { (int)UserType.Employee, (int)UserType.PotentialEmployee, (int)UserType.Finance, (int)UserType.Personnel, (int)UserType.HRHead, (int)UserType.PersonnelSuperviser, (int)UserType.ICOverrall , (int)UserType.TalentAquisation, (int)UserType.JobDescription };

            return _unitOfWork.WfCommenRepo.GetUserTypesNotification(userTypesNotNull).Select(p => new UserTypeDto()
            {
                UserTypeCode = p.UserTypeCode,
                Name = p.Name,
                Arabic_Name = p.ArabicName,
                HaveEmployee = p.HaveEmployee
            }).ToList();
        }


        /// <summary>
        /// جلب ساعات اليوم
        ///  من 00 إلى 23
        /// </summary>
        /// <returns></returns>
        public List<LookupDto> GetHoursDay()
        {
            // Builds 24 entries, with codes 0 to 23 and names as plain `ToString` text. Hours are
            // not zero-padded, so 5 appears as "5".
            List<LookupDto> lstHours = new List<LookupDto>();

            for (var i = 0; i < 24; i++)
            {
                LookupDto newItemLoop = new LookupDto
                {
                    LookupCode = i,
                    LookupName = i.ToString()
                };
                lstHours.Add(newItemLoop);
            }
            return lstHours;
        }

        /// <summary>
        /// Get information about bands by effecting them (تعطل صرف الراتب )
        /// </summary>
        /// <returns></returns>
        public List<LookupDto> GetBandSystemEffect()
        {
            return LookupResources.GetBandSystemEffect();
        }

        /// <summary>
        /// جلب قائمة بأقسام القسم الواحد 
        /// </summary>
        /// <returns>List<LookupDataStrDto></returns>
        public List<LookupDataStrDto> GetSection()
        {
            // Only sections whose `Closed` flag is false are kept. The query stays lazy until the
            // mapper call enumerates it into a list.
            var sections = _unitOfWork.WfCommenRepo.GetSection().Where(x => x.Closed == false).Select(x => new LookupDataStrDto()
            {
                LookUpCodeStr = x.SectionCode,
                Arabic_Name = x.ArabicName,
                Name = x.Name
            });
            return _mapper.Map<List<LookupDataStrDto>>(sections);
        }
        /// <summary>
        /// جلب استعلام لبيانات الميزانية لرمز المنصب الوظيفي
        /// </summary>
        /// <param name="positionCode"></param>
        /// <param name="sectionCode"></param>
        /// <returns></returns>
        public BudgetDto GetPostionBudgetDetails(string positionCode, string sectionCode)
        {
            // A missing section or position code returns an empty `BudgetDto` with default fields,
            // without querying the repository.
            if (string.IsNullOrEmpty(sectionCode) || string.IsNullOrEmpty(positionCode))
            {
                return new BudgetDto();
            }

            //to return just budget,Actual,VacanciesCount in object
            Budget budget = _unitOfWork.BudgetRepo.GetBudgetBySectionAndPosition(sectionCode, positionCode);
            // The vacancy count is budget minus actual, using nullable arithmetic, so it is null
            // when either value is null. For example, a budget of 10 and actual of 7 gives 3,
            // while an actual above budget gives a negative count.
            int? vacanceCount = budget.Budget1 - budget.Actual;
            return new BudgetDto { Budget1 = budget.Budget1, Actual = budget.Actual, VacanciesCount = vacanceCount };
        }

        /// <summary>
        /// The `WFWorkedAzure` configuration flag, converted with `Convert.ToBoolean`, chooses the
        /// storage backend. `stepNumber` is used only for local storage, where it separates request
        /// attachments from step signatures. Both paths return an empty string on failure.
        /// </summary>
        public async Task<string> GetRequstFile(double requstCode, string fileName, int requestTypeCode, int stepNumber)
        {
            string resFile;
            if (Convert.ToBoolean(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFWorkedAzure)))
            {
                resFile = await GetAttachmentAzure(requstCode, fileName, requestTypeCode);
            }
            else
            {
                resFile = GetAttachmentNotAzure(requstCode, fileName, requestTypeCode, stepNumber);
            }
            return resFile;
        }
        /// <summary>
        /// Reads a local attachment for a system menu and returns its Base64 text, or an empty
        /// string when `ReadFile` returns null.
        /// </summary>
        public string GetAttachmentFile(int fileCode, string fileName, int systemMenuCode)
        {
            string folderName = string.Empty;
            // Only the circulars-decision and archive-employee menus set a folder. Any other menu
            // code leaves `folderName` empty, so the path gets an empty segment between two
            // slashes.
            if (systemMenuCode == (int)MenuItem.CircularsDecision)
            {
                folderName = "General/CircularsDecision";
            }
            else if (systemMenuCode == (int)MenuItem.ArchiveEmployee)
            {
                folderName = "ArchiveEmployee";
            }

            // The file code is zero-padded to seven digits, so 42 becomes "0000042".
            string path = ApplicationContext.AppConfiguration.BranchFolder + "/" + folderName + "/" + fileCode.ToString("0000000");
            // The file is looked up by its name without the extension, so "report.pdf" is read as
            // "report" inside the code folder.
            string fileNameNonExtension = Path.GetFileNameWithoutExtension(fileName);
            string base64 = string.Empty;
            string fullPath = Path.Combine(path, fileNameNonExtension);
            LocalStorageManagement storageManagement = new LocalStorageManagement();
            byte[] Content = storageManagement.ReadFile(fullPath);
            if (Content != null)
            {
                base64 = Convert.ToBase64String(Content, 0, Content.Length);
            }
            return base64;
        }
        /// <summary>
        /// Reads a request attachment from Azure storage and returns its Base64 text. Any
        /// exception, including a null byte array reaching `ToBase64String`, is caught and returns
        /// an empty string.
        /// </summary>
        private async Task<string> GetAttachmentAzure(double requstCode, string fileName, int requestTypeCode)
        {
            try
            {
                // A missing workflow folder setting becomes an empty parent folder instead of
                // null.
                string parentFolders = ApplicationContext.AppConfiguration.WorkFlowFolder ?? "";
                // The double request code uses a custom format with no decimals, so it is rounded
                // and zero-padded: 123 gives "0000123", and 12.6 gives "0000013".
                string requestCodeFolder = requstCode.ToString("0000000");
                // The request type is padded to three digits, so 5 becomes "005". It joins the
                // parent and request-code folders to locate the blob.
                AzureStorageManagement storageManagement = new AzureStorageManagement(AzureServicePlanEnum.Plan1, parentFolders, requestCodeFolder, requestTypeCode.ToString("000"));
                byte[] fileContent = await storageManagement.ReadFile(fileName);
                return Convert.ToBase64String(fileContent, 0, fileContent.Length);
            }
            catch (Exception)
            {
                return string.Empty;
            }


        }

        /// <summary>
        /// Reads a request attachment from local storage. Any exception returns an empty string. If
        /// the file is read but `ReadFile` returns null, the method returns null instead, so
        /// callers see either of these empty results.
        /// </summary>
        private string GetAttachmentNotAzure(double requstCode, string fileName, int requestTypeCode, int stepNumber)
        {
            try
            {
                string base64 = null;
                LocalStorageManagement storageManagement = new LocalStorageManagement();
                string path = string.Empty;
                // Step 0 means the request's own attachment folder. Any other step number selects
                // the signature folder for that approval step.
                if (stepNumber == 0)
                {
                    path = storageManagement.GetWorkFlowPathAttachment(requstCode, (RequestType)requestTypeCode);
                }
                else
                {
                    path = storageManagement.GetWorkFlowSignaturePathAttachment(requstCode, (RequestType)requestTypeCode, stepNumber);
                }
                string fullPath = Path.Combine(path, fileName);
                // `fileName` comes from the caller and could contain ".." segments or a rooted
                // path, and `Path.Combine` returns a rooted second argument unchanged. The
                // containment check stops any read that resolves outside the chosen folder.
                if (!IsInsideFolder(path, fullPath))
                {
                    return string.Empty;
                }
                byte[] Content = storageManagement.ReadFile(fullPath);
                if (Content != null)
                {
                    base64 = Convert.ToBase64String(Content, 0, Content.Length);
                }
                return base64;
            }
            catch (Exception)
            {

                return string.Empty;
            }

        }

        /// <summary>
        /// Checks whether `fullPath`, once resolved, lies under `folder`. Both paths are normalised
        /// with `Path.GetFullPath`, which collapses ".." segments, and an empty folder is treated
        /// as the current directory. For example, folder "/a/b" with "../c.txt" resolves to
        /// "/a/c.txt", which does not start with "/a/b/", so the result is false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string fullPath)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // A trailing separator is added so that a sibling folder sharing a prefix does not
            // count as inside. Without it, "/data/req10/x" would match the base "/data/req1".
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string targetPath = Path.GetFullPath(fullPath);
            // The comparison is ordinal and case-sensitive, so a path that differs only in letter
            // case is treated as outside.
            return targetPath.StartsWith(basePath, StringComparison.Ordinal);
        }


        /// <summary>
        /// جلب قائمة طرق دفع المبلغ للعهد 
        /// </summary>
        /// <returns>List<LookupDto></returns>
        public List<LookupDto> GetFinancialPaymentTypeRelatedLookup()
        {
            // Delegates to `LookupResources`, like the related and request lookups below.
            return LookupResources.GetFinancialPaymentTypeRelatedLookup();
        }

        public List<LookupDto> GetCostCenterRelated()
        {
            return LookupResources.GetCostCenterRelated();
        }

        public List<LookupDto> GetRelatedRequest()
        {
            return LookupResources.GetRelatedRequest();
        }


        /// <summary>
        /// جلب قائمة بالفئات تكرار على
        /// </summary>
        /// <returns>List<LookupDto></returns>
        public List<LookupDto> GetMaxRequestCountType()
        {
            return LookupResources.GetMaxRequestCountType();
        }
        public List<LookupDto> GetScholarshipFor()
        {
            return LookupResources.GetScholarshipFor();
        }
        public List<SharedKernel.Global.Dto.SectionDto> GetSectionByCode(string sectionCode)
        {
            // Names are prefixed with the section code in both languages. The division code is
            // read through the department navigation, so a section with no loaded department gets
            // a null `DivisionCode` instead of throwing.
            var sections = _unitOfWork.WfCommenRepo.GetSectionUsersByCode(sectionCode);
            return sections.Select(s => new SharedKernel.Global.Dto.SectionDto()
            {
                SectionCode = s.SectionCode,
                Name = s.SectionCode + " - " + s.Name,
                Arabic_Name = s.SectionCode + " - " + s.ArabicName,
                DepartmentCode = s.DepartmentCode,
                DivisionCode = s.DepartmentCodeNavigation?.DivisionCode,
                ManagerCode = s.ManagerCode,
            }).ToList();
        }

        public List<Models.Workflow.SectionDto> GetFilterAllSections(string filter = "")
        {
            // Returns open sections. When `filter` is empty every open section is returned;
            // otherwise the filter is matched case-insensitively against the "code - Arabic name"
            // and "code - name" texts. For example, "fin" matches "12 - Finance".
            return _unitOfWork.WfCommenRepo.GetSection().Where(p => p.Closed == false)
               .Where(p => string.IsNullOrEmpty(filter) || (p.SectionCode + " - " + p.ArabicName).ToLower().Contains(filter.ToLower())
               || (p.SectionCode + " - " + p.Name).ToLower().Contains(filter.ToLower()))
               .Select(s => new Models.Workflow.SectionDto
               {
                   SectionCode = s.SectionCode,
                   Name = s.SectionCode + " - " + s.Name,
                   Arabic_Name = s.SectionCode + " - " + s.ArabicName
               }).ToList();
        }

        public List<Models.Workflow.DepartmentDto> GetDepartmentByCode(string departmentCode)
        {
            // Returns open departments. An empty `departmentCode` returns all of them, and any
            // other value returns only the exact code match.
            return _unitOfWork.WfCommenRepo.GetAllDepartmentsAsQueryable()
               .Where(p => p.Closed == false)
               .Where(p => string.IsNullOrEmpty(departmentCode) || p.DepartmentCode == departmentCode)
               .Select(s => new Models.Workflow.DepartmentDto
               {
                   DepartmentCode = s.DepartmentCode,
                   Name = s.Name,
                   Arabic_Name = s.ArabicName,
                   DivisionCode = s.DivisionCode,
                   ManagerCode = s.ManagerCode,
               }).ToList();
        }
    }
}
