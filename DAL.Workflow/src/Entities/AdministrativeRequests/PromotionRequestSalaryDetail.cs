using DAL.Workflow.Entities.Salary;

namespace DAL.Workflow.Entities.AdministrativeRequests
{
    // A salary band's old and new amount on a promotion request (table WF_PromotionRequestSalaryDetail).
    public class PromotionRequestSalaryDetail
    {
        public int PromotionRequestCode { get; set; }
        public int BandCode { get; set; }
        public decimal? OldAmount { get; set; }
        public decimal? NewAmount { get; set; }
        public BasisConfiguration BasisCodeNavigation { get; set; }
    }
}
