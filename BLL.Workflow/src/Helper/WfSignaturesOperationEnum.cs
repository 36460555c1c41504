namespace BLL.Workflow.Helper
{
    // Turn of a signature step.
    public enum WfSignaturesOperationEnum
    {
        // Waits for its signer now.
        RequiredNow = 0,
        Done = 1,
        // An earlier step is still open.
        NotRequiredNow = 2
    }
}
