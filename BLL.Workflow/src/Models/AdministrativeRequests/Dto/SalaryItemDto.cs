/*
 * A salary item keyed by band code, with its current and new value, its effect amount and a
 * display color.
 */
namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class SalaryItemDto
    {
        public int BandCode { get; set; }
        public string ItemName { get; set; }
        public double? ItemValue { get; set; }
        public double? NewItemValue { get; set; }
        public string StatusColor { get; set; }
        public double? EffectAmountValue { get; set; }
    }
}
