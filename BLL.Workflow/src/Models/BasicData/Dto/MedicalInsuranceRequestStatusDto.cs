/*
 * A medical insurance request status: an int code with its English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class MedicalInsuranceRequestStatusDto
    {
        public int MedicalInsuranceRequestStatusCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
