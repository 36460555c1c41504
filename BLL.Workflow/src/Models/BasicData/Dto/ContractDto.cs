/*
 * A contract type with its names, an optional period, and whether probation applies and for how
 * many days.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class ContractDto
    {
        public int ContractCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public int? Period { get; set; }
        public bool? Probation { get; set; }
        public int? ProbationDurationByDays { get; set; }
    }
}
