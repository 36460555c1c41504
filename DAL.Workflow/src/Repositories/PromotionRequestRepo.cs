using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.AdministrativeRequests;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class PromotionRequestRepo
    {
        private readonly WorkflowContext _context;

        public PromotionRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The salary bands saved on a promotion request, with their old and new amounts and the
        /// band's names.
        /// </summary>
        public List<PromotionRequestSalaryDetail> GetEmpSalaryDetails(int promotionRequestCode)
        {
            return _context.WF_PromotionRequestSalaryDetail.Include(p => p.BasisCodeNavigation)
                .Where(p => p.PromotionRequestCode == promotionRequestCode)
                .OrderBy(p => p.BandCode).ToList();
        }
    }
}
