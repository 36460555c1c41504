/*
 * The generic code-and-name pair that many lists in these models reuse.
 */
namespace Models.Workflow
{
    public class LookupDto
    {
        public int LookupCode { get; set; }
        public string LookupName { get; set; }
    }
}
