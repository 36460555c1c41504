/*
 * An academic track type lookup entry: a code, a name and an Arabic name.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class AcademicTrackTypeDto
    {
        public int AcademicTrackTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
