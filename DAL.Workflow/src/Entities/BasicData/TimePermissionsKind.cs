/*
 * Lookup row of time permission kinds: integer code, Name and Arabic_Name.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class TimePermissionsKind
    {
        public int TimePermissionsKindCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
