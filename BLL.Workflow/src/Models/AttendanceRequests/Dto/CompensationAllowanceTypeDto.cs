/*
 * A compensation allowance type with its names and optional settings: vacation and allowance
 * types, item number, factor and factor type, calculation number, visibility, a weekday, cost
 * center editability and balance factor type, each nullable.
 */
namespace Models.Workflow.AttendanceRequests.Dto
{
    public class CompensationAllowanceTypeDto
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
        public int? DayOfWeek { get; set; }
        public bool? CanEditCostCenter { get; set; }
        public int? BalanceFactorTypeCode { get; set; }
    }
}
