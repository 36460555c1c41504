namespace Models.Workflow
{
    // A condition chosen on a master request.
    public class WfMasterRequestsConditionDto
    {
        public int MasterRequestCode { get; set; }
        public int ConditionCode { get; set; }
    }
}
