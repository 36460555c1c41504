/*
 * Declares a check of the mobile app and API version numbers.
 */
using Models.Workflow;

namespace BLL.Workflow._IAppServices
{
    public interface IMobileAppVersionAppService
    {
        MobileAppVersionDto CheckWorkFlowMobileAppVersionNumber(int mobileAppVersionNumber, int mobileApiVersionNumber);
    }
}
