/*
 * Names the Azure service plan that AzureStorageManagement is created with.
 */
namespace BLL.Workflow.Helper
{
    public enum AzureServicePlanEnum
    {
        /// <summary>
        /// The only plan; SaveAttachmentListFiles passes it for attachment uploads.
        /// </summary>
        Plan1 = 1
    }
}
