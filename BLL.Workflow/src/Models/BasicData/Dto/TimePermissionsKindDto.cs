/*
 * A time permissions kind's lookup code with its English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class TimePermissionsKindDto
    {
        public int TimePermissionsKindCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
