/*
 * A time permission type keyed by TimePermissionCode, with both names and a ShowMissionPlace flag.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class TimePermissionsTypeDto
    {
        public int TimePermissionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool ShowMissionPlace { get; set; }
    }
}
