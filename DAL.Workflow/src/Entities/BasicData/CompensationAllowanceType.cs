namespace DAL.Workflow.Entities.BasicData
{
    // A kind of compensation for working on a day of rest.
    public class CompensationAllowanceType
    {
        public int CompensationAllowanceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? VacationType { get; set; }
        public int? AllowanceType { get; set; }
        public int? ItemNumber { get; set; }
        public double? Factor { get; set; }
        public int? FactorTypeCode { get; set; }
        public int? CalculationNumber { get; set; }
        public bool? IsVisable { get; set; }
        // The day of the week the type is for; null = any day.
        public int? DayOfWeek { get; set; }
        public bool? CanEditCostCenter { get; set; }
        public int? BalanceFactorTypeCode { get; set; }
        // 1 = for a normal day, 0 = for a holiday.
        public int IsWeekday { get; set; }
        // The employee level the type is for; null = every level.
        public int? LevelCode { get; set; }
    }
}
