/*
 * Contract lookup row with names, a Closed flag, probation settings and the contract's length.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class Contract
    {
        public int ContractCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
        public bool Closed { get; set; }
        /// <summary>
        /// Both probation fields are nullable, so either may be empty independently of the other.
        /// </summary>
        public bool? Probation { get; set; }
        public int? ProbationDurationByDays { get; set; }
        // Length of the contract in months.
        public int? Period { get; set; }
    }
}
