using DAL.Workflow;

namespace BLL.Workflow._IAppServices
{
    /// <summary>
    /// An app service that takes the caller's audit data and hands it to the unit of work.
    /// </summary>
    public interface ILogData
    {
        LogData LogData { get; set; }
    }
}
