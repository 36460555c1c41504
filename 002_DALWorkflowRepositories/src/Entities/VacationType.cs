namespace DAL.Workflow.Entities
{
    public class VacationType
    {
        public int VacationCode { get; set; }
        public string Abbreviation { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        // Offered on the request system.
        public bool? RequestSystem { get; set; }
        public bool? Closed { get; set; }
        // Taken by the hour rather than by the day.
        public bool? ByTime { get; set; }
    }
}
