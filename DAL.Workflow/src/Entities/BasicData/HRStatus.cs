namespace DAL.Workflow.Entities.BasicData
{
    public class HRStatus
    {
        public byte HrstatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        // Employees with this status count as active.
        public bool IsActive { get; set; }
    }
}
