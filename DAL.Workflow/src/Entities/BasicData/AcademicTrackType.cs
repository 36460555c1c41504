/*
 * Lookup row of academic track types: integer code, Name and Arabic_Name.
 */
namespace DAL.Workflow.Entities.BasicData
{
    public class AcademicTrackType
    {
        public int AcademicTrackTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
