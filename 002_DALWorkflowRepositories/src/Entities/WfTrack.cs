namespace DAL.Workflow.Entities
{
    // An approval track (table WF_Track): the chain of signatures a request type goes through.
    public class WfTrack
    {
        public int TrackId { get; set; }
        public string TrackName { get; set; }
        public string TrackNameEn { get; set; }
        public int RequestTypeId { get; set; }
        // The track that requests over the position's budget take.
        public bool IsOverloadBudget { get; set; }
    }
}
