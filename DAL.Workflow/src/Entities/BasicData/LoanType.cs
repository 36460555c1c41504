/*
 * A loan type with its names, optional category and split flag, plus its detail rows and split
 * rows reached through two navigation collections.
 */
using System.Collections.Generic;

namespace DAL.Workflow.Entities.BasicData
{
    public class LoanType
    {
        public int LoanTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public int? LoanCategoryCode { get; set; }
        public bool IsSplitLoan { get; set; }
        /// <summary>
        /// Both collections start as empty lists, so a new LoanType has them non-null.
        /// </summary>
        public ICollection<LoanTypeDetials> LoanTypeDetialsNavigation { get; set; } = new List<LoanTypeDetials>();
        public ICollection<LoanTypeSplit> LoanTypeSplitNavigation { get; set; } = new List<LoanTypeSplit>();
    }
}
