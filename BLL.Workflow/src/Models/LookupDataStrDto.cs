/*
 * A lookup row keyed by a string code, with English and Arabic names.
 */
namespace Models.Workflow
{
    public class LookupDataStrDto
    {
        public string LookUpCodeStr { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
