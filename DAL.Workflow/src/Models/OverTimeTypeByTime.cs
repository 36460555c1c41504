namespace DAL.Workflow.Models
{
    /// <summary>
    /// The overtime type whose time window holds a given time.
    /// </summary>
    public class OverTimeTypeByTime
    {
        public int OvertimeTypeCode { get; set; }
    }
}
