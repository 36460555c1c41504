/*
 * A cost center keyed by the string CostCenter1, with English and Arabic names.
 */
namespace Models.Workflow.BasicData.Dto
{
    public class WfCostCenterDto
    {
        public string CostCenter1 { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }
}
