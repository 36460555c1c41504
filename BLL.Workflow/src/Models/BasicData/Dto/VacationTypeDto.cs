/*
 * A vacation type keyed by VacationCode, with English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class VacationTypeDto
    {
        public int VacationCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
