using DAL.Workflow;
using Models.Workflow.Resource;
using SST.Exceptions;
using System;

namespace BLL.Workflow.AppServices
{
    // Shared by request services: the payroll closing check.
    public partial class WFCommonRequestFunctions
    {
        /// <summary>
        /// Refuses (CustomException) a request date whose payroll month is closed. With a period
        /// start day (WFStartPeriodTransaction) above 1, a date on or after that day belongs to
        /// the next month's payroll. The rule is the same for every request type and user.
        /// </summary>
        public void ValidateClosingRequest(int requestType, DateTime date, int userId)
        {
            var startPeriod = Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(ConfigParametersKeys.WFStartPeriodTransaction));
            var payrollMonth = startPeriod > 1 && date.Day >= startPeriod ? date.AddMonths(1) : date;
            if (_unitOfWork.WfCommenRepo.CheckPayrollMonthClosed(payrollMonth.Year, payrollMonth.Month))
                throw new CustomException(WorkflowCommonRes.MsgRequestInClosedPeriod);
        }
    }
}
