namespace DAL.Workflow.Entities
{
    // Links an employee to the approval track of a request type (table WF_EmployeeTrack).
    public class WfEmployeeTrack
    {
        public int EmployeeTrackId { get; set; }
        public int EmployeeCode { get; set; }
        public int TrackId { get; set; }
        // Set on scholarship tracks: the academic track type the track is for.
        public int? AcademicTrackTypeCode { get; set; }

        public WfTrack Track { get; set; }
    }
}
