namespace BLL.Workflow.Helper
{
    // How an overtime is compensated (its OvertimeEffectCode).
    public enum OverTimeEffectCodeEnum
    {
        Salary = 1,
        // Added to the vacation balance.
        Balance = 2
    }
}
