namespace DAL.Workflow.ApplicationContext
{
    /// <summary>
    /// Connection strings, set by the caller. Each names a PostgreSQL database and sets
    /// Search Path=dbo.
    /// </summary>
    public static class ConnectionManager
    {
        public static string BranchConnectionString { get; set; }
        public static string PayrollConnectionString { get; set; }
    }
}
