namespace BLL.Workflow.Helper
{
    // The balance a vacation type is taken from (VacationCollectCode of VacationType).
    public enum CollectionHours
    {
        Annual = 1,
        DayOff = 2,
        Holidays = 3,
        OtherVacation = 8
    }
}
