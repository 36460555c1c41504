namespace BLL.Workflow.Helper
{
    // Who signs a step: the user type that resolves a step's signer.
    public enum SignatoryTypeEnum
    {
        // The user given by id.
        User = 0
    }
}
