using System.Collections.Generic;

namespace Models.Workflow
{
    // Whom an employee's saved request is notified to.
    public class EmployeeSendEmailModel
    {
        public int EmployeeCode { get; set; }
        public long RequestId { get; set; }
        public int TrackCode { get; set; }
        public List<EmployeeDto> ToMailingList { get; set; }
        public List<int> UserIdz { get; set; }
    }
}
