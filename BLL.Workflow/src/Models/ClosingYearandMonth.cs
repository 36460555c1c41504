/*
 * A closing year and a closing month, held as two plain integers.
 */
namespace Models.Workflow
{
    public class ClosingYearandMonth
    {
        public int ClosingYear { get; set; }
        public int ClosingMonth { get; set; }
    }
}
