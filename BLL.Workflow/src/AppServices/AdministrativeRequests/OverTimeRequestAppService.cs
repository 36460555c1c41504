using AutoMapper;
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using Models.Workflow.AdministrativeRequests.Dto;
using System;
using System.IO;
using System.Threading.Tasks;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    /// <summary>
    /// What the overtime request services share: the overtime type of a time window, the
    /// request's attachment and the users' pictures.
    /// </summary>
    public class OverTimeRequestAppService : WFCommonRequestFunctions
    {
        // Folder (under BranchFolder, or the Azure container) of the employees' pictures,
        // named <employee code>.jpg.
        private const string EmployeeImagesFolder = "EmployeeImages";

        private readonly IUnitOfWork _unitOfWork;

        public OverTimeRequestAppService(IUnitOfWork unitOfWork, IMapper mapper) : base(unitOfWork, mapper)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The overtime type of the window and its factor: the holiday type when asked to check
        /// holidays (days off) and the date is one; else the morning or evening type holding
        /// the whole window, or the combined type when it starts in one and ends in the other.
        /// </summary>
        public OverTimeFactorDto GetOverTimeFactor(int employeeId, DateTime requestDate, TimeSpan timeFrom, TimeSpan timeTo, bool checkHoliday, bool checkDayOff)
        {
            int? typeCode;
            if ((checkHoliday && _unitOfWork.EmployeeRepo.CheckHoliday(requestDate)) || (checkDayOff && _unitOfWork.EmployeeRepo.CheckDayOff(employeeId, requestDate)))
            {
                typeCode = (int)OverTimeTypeCodeEnum.HolydayOverTime;
            }
            else
            {
                // The window's end belongs to the type holding its last minute.
                var lastMinute = timeTo > TimeSpan.Zero ? timeTo - TimeSpan.FromMinutes(1) : new TimeSpan(23, 59, 0);
                var typeFrom = _unitOfWork.OverTimeTypeRepo.GetOvertimeTypeByTimeFrom(timeFrom);
                var typeTo = _unitOfWork.OverTimeTypeRepo.GetOvertimeTypeByTimeFrom(lastMinute);
                if (typeFrom == null || typeTo == null)
                    typeCode = typeFrom?.OvertimeTypeCode ?? typeTo?.OvertimeTypeCode;
                else if (typeFrom.OvertimeTypeCode == typeTo.OvertimeTypeCode)
                    typeCode = typeFrom.OvertimeTypeCode;
                else
                    typeCode = (int)OverTimeTypeCodeEnum.EveningAndMorning;
            }

            var type = typeCode == null ? null : _unitOfWork.OverTimeTypeRepo.GetById(typeCode.Value);
            return new OverTimeFactorDto { OvertimeTypeCode = typeCode, Factor = type == null ? 0 : type.Factor };
        }

        /// <summary>
        /// Fills the request's FileContent with its attachment (base64) from Azure Blob storage or
        /// the local attachment folder; empty when it cannot be read.
        /// </summary>
        public async Task GetAttachment(OverTimeRequestDto overTimeRequest, bool azure)
        {
            double requestCode = overTimeRequest.OverTimeRequestId.GetValueOrDefault();
            try
            {
                byte[] content;
                if (azure)
                {
                    var storage = new AzureStorageManagement(AzureServicePlanEnum.Plan1, AppConfiguration.WorkFlowFolder,
                        requestCode.ToString("0000000"), ((int)RequestType.OverTimeRequest).ToString("000"));
                    content = await storage.ReadFile(overTimeRequest.FileName);
                }
                else
                {
                    var storage = new LocalStorageManagement();
                    var folder = storage.GetWorkFlowPathAttachment(requestCode, RequestType.OverTimeRequest);
                    content = ReadInsideFolder(storage, folder, overTimeRequest.FileName);
                }
                overTimeRequest.FileContent = content == null ? string.Empty : Convert.ToBase64String(content);
            }
            catch (Exception)
            {
                overTimeRequest.FileContent = string.Empty;
            }
        }

        /// <summary>
        /// The employee's picture (base64) from Azure Blob storage; empty when there is none.
        /// </summary>
        public async Task<string> GetImagesUserAzure(string employeeCode)
        {
            try
            {
                var storage = new AzureStorageManagement(AzureServicePlanEnum.Plan1, AppConfiguration.BranchFolder, EmployeeImagesFolder);
                var content = await storage.ReadFile(employeeCode + ".jpg");
                return Convert.ToBase64String(content);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The employee's picture (base64) from the branch folder; empty when there is none.
        /// </summary>
        public string GetImagesUserNotAzure(string employeeCode)
        {
            try
            {
                var storage = new LocalStorageManagement();
                var content = ReadInsideFolder(storage, Path.Combine(AppConfiguration.BranchFolder ?? "", EmployeeImagesFolder), employeeCode + ".jpg");
                return content == null ? string.Empty : Convert.ToBase64String(content);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        // The file's bytes, or null when it is missing or its name leads out of the folder.
        private static byte[] ReadInsideFolder(LocalStorageManagement storage, string folder, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            var root = Path.GetFullPath(folder) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(Path.Combine(folder, fileName));
            if (!fullPath.StartsWith(root, StringComparison.Ordinal))
                return null;
            return storage.ReadFile(fullPath);
        }
    }
}
