/*
 * A bonus type lookup entry holding its code, name and Arabic name.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class BonusTypeDto
    {
        public int BonusTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
