/*
 * Carries a track's id and name with its IsOverloadBudget flag.
 */
namespace Models.Workflow
{
    public class WfTrackDto
    {
        public int TrackId { get; set; }
        public string TrackName { get; set; }
        public bool IsOverloadBudget { get; set; }
    }
}
