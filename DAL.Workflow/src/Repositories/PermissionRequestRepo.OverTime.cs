using DAL.Workflow.Entities;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // What the overtime final sign-off reads of permission requests.
    public partial class PermissionRequestRepo
    {
        public WF_PermissionRequest GetById(long permissionRequestId)
        {
            return _context.WF_PermissionRequest.FirstOrDefault(p => p.PermissionRequestId == permissionRequestId);
        }
    }
}
