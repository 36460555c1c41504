namespace Models.Workflow
{
    // A file attached to a request, with its content as base64.
    public class RequestsFileDto
    {
        public string FileName { get; set; }
        public string FileContent { get; set; }
        public int RequestTypeCode { get; set; }
    }
}
