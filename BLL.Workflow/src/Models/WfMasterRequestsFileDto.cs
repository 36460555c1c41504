namespace Models.Workflow
{
    // A file attached to a master request.
    public class WfMasterRequestsFileDto
    {
        public int MasterRequestCode { get; set; }
    }
}
