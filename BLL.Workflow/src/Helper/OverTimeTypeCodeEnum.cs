namespace BLL.Workflow.Helper
{
    // Overtime types (OverTimeTypeCode) the final sign-off splits minutes by.
    public enum OverTimeTypeCodeEnum
    {
        MorningOverTime = 8,
        EveningOverTime = 9,
        HolydayOverTime = 10,
        // Both a morning and an evening part.
        EveningAndMorning = 11
    }
}
