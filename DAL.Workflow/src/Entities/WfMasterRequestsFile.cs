namespace DAL.Workflow.Entities
{
    // A file attached to a master request (table WF_MasterRequestsFiles).
    public class WfMasterRequestsFile
    {
        public int MasterRequestsFileCode { get; set; }
        public int MasterRequestCode { get; set; }
    }
}
