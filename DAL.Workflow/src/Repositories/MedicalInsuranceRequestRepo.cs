/*
 * Reads the statuses a medical insurance request can take, ordered by status code. Each call
 * queries the table again through the context the repository was built with.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities.BasicData;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class MedicalInsuranceRequestRepo
    {
        private readonly WorkflowContext _context;

        public MedicalInsuranceRequestRepo(WorkflowContext context)
        {
            _context = context;
        }

        public List<MedicalInsuranceRequestStatus> GetMedicalInsuranceRequestStatus()
        {
            return _context.MedicalInsuranceRequestStatus.OrderBy(p => p.MedicalInsuranceRequestStatusCode).ToList();
        }
    }
}
