/*
 * A location's byte code paired with its name in NameLocation.
 */
namespace Models.Workflow
{
    public class LocationCommonDto
    {
        public byte LocationCode { get; set; }
        public string NameLocation { get; set; }
    }
}
