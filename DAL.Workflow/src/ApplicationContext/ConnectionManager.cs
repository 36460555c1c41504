using System.Collections.Generic;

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
        // Database of the ERP client, which holds the Branches table.
        public static string ErpClientConnectionString { get; set; }
        public static int ClientCode { get; set; }
        // Branch whose database BranchConnectionString names.
        public static int BranchId { get; set; }
        // Connection strings of the client's other branches, by BranchId.
        public static Dictionary<int, string> BranchConnectionStrings { get; set; } = new Dictionary<int, string>();
        // The client's country, as AppConfiguration holds it.
        public static string CountryCode => AppConfiguration.CountryCode;

        public static string GetConnectionStringByBranch(int branchId)
        {
            if (branchId == BranchId)
            {
                return BranchConnectionString;
            }
            if (BranchConnectionStrings != null && BranchConnectionStrings.TryGetValue(branchId, out string connectionString))
            {
                return connectionString;
            }
            throw new KeyNotFoundException("No connection string for branch " + branchId);
        }
    }
}
