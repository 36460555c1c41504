using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;

namespace DAL.Workflow
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly WorkflowContext _context;

        public UnitOfWork(WorkflowContext context)
        {
            _context = context;
            EmployeeRepo = new EmployeeRepo(context);
            ConfigParametersRepo = new ConfigParametersRepo(context);
            MobileAppVersionRepo = new MobileAppVersionRepo(context);
        }

        public LogData LogData { get; set; }
        public IEmployeeRepo<Employee> EmployeeRepo { get; }
        public ConfigParametersRepo ConfigParametersRepo { get; }
        public MobileAppVersionRepo MobileAppVersionRepo { get; }

        public int Commit()
        {
            return _context.SaveChanges();
        }
    }
}
