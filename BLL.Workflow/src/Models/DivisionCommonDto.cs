/*
 * A division's string code paired with a single display name field.
 */
namespace Models.Workflow
{
    public class DivisionCommonDto
    {
        public string DivisionCode { get; set; }
        public string DivisionName { get; set; }
    }
}
