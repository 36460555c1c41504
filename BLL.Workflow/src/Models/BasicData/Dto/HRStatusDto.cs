/*
 * An HR status as a byte code, with English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class HRStatusDto
    {
        public byte HrstatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
