namespace BLL.Workflow.Helper
{
    // Kind of a shift's hours (ShiftsTypes.ShiftTimeTypeCode).
    public enum ShiftTimeTypeEnum
    {
        // Fixed hours (ShiftTimeFrom to ShiftTimeTo).
        داثم = 1,
        // Flexible: the shift's working hours from the actual time in.
        مرن = 2
    }
}
