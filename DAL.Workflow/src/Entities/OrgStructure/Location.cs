/*
 * A branch location, keyed by a one-byte code, with English and Arabic names.
 */
namespace DAL.Workflow.Entities.OrgStructure
{
    public class Location
    {
        public byte LocationCode { get; set; }
        public string Name { get; set; }
        public string ArabicName { get; set; }
    }
}
