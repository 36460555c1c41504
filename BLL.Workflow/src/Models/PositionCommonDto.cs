/*
 * A position's string code paired with a single display name field.
 */
namespace Models.Workflow
{
    public class PositionCommonDto
    {
        public string PositionCode { get; set; }
        public string PositionName { get; set; }
    }
}
