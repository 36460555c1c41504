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
        // The balance the type is taken from: 1 annual, 2 day-off, 3 holidays, 8 other; 0 none.
        public byte? VacationCollectCode { get; set; }
        // Limits, each off when null or 0.
        public double? MaximumDaysConsumedPerYear { get; set; }
        public double? MaximumDaysPerMonth { get; set; }
        public double? TheMaximumNumberOfDaysAtATime { get; set; }
        public int? MustRequestBeforeDays { get; set; }
        // Months of service needed before the first vacation of the type.
        public double? HiringFromMonths { get; set; }
        // 1 male, 2 female only.
        public int? GenderTypeCode { get; set; }
        // 1 yearly, 2 once, 3 twice, 4 monthly, 5 weekly.
        public int? RepeatVacationTypeCode { get; set; }
        public int? RepeatVacationYearlyCount { get; set; }
        // 1: the yearly repeat counts years from the previous vacation's start.
        public int? CalcVacationYearlyFromTypeCode { get; set; }
    }
}
