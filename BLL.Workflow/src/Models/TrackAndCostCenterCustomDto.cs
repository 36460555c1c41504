/*
 * Pairs a track with a cost center code in one value.
 */
namespace Models.Workflow
{
    public class TrackAndCostCenterCustomDto
    {
        public WfTrackDto trackNavigation { get; set; }
        public string CostCenter { get; set; }
    }
}
