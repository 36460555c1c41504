using DAL.Workflow.ApplicationContext;

namespace DAL.Workflow.Repositories
{
    public partial class EmployeeRepo
    {
        private readonly WorkflowContext _context;
        // The date format the attendance SQL compares dates with.
        private readonly string _dateTimeDapper = "yyyy-MM-dd";

        public EmployeeRepo(WorkflowContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
