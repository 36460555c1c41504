/*
 * A letter authority's lookup code with its English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class LetterAuthorityDto
    {
        public int LetterAuthorityCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
