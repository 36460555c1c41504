namespace DAL.Workflow.Entities
{
    public class ShiftsTypes
    {
        public int ShiftCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string ShiftTimeFrom { get; set; }
        public string ShiftTimeTo { get; set; }
        public int ShiftTimeTypeCode { get; set; }
        public double WorkingHours { get; set; }
        public bool IgnoreMinutesBeforeTimeIn { get; set; }
    }
}
