// Stand-in for the maker's shared library (Logging): the audit row of one saved entity change.
namespace Logging
{
    public class AuditDataModel
    {
        public string TableName { get; set; }
        // Added, Modified or Deleted.
        public string Action { get; set; }
        // JSON objects of column name and value.
        public string KeyValues { get; set; }
        public string OldValues { get; set; }
        public string NewValues { get; set; }
    }
}
