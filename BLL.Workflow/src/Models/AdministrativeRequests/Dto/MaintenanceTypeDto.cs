/*
 * A maintenance type lookup entry: its code, a name and an Arabic name.
 */
namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class MaintenanceTypeDto
    {
        public int MaintenanceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
