using DAL.Workflow.Entities;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Repositories;

namespace DAL.Workflow
{
    public interface IUnitOfWork
    {
        LogData LogData { get; set; }
        IEmployeeRepo<Employee> EmployeeRepo { get; }
        ConfigParametersRepo ConfigParametersRepo { get; }
        MobileAppVersionRepo MobileAppVersionRepo { get; }
        int Commit();
    }
}
