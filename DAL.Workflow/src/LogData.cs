namespace DAL.Workflow
{
    /// <summary>
    /// Audit data that an app service hands to the unit of work.
    /// </summary>
    public class LogData
    {
    }
}
