using Models.Workflow;

namespace BLL.Workflow._IAppServices
{
    // An app service whose caller sets the session's mail switches.
    public interface ISendMailData
    {
        SendMailData SendMailData { get; set; }
    }
}
