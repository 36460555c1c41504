namespace DAL.Workflow.Entities
{
    // A file attached to a request (table WF_RequestsFiles); the content is kept in the file storage.
    public class RequestsFile
    {
        public long RequestsFileId { get; set; }
        // The request's number (the unit number of a vacation request).
        public long RequestId { get; set; }
        public int RequestTypeCode { get; set; }
        public string FileName { get; set; }
    }
}
