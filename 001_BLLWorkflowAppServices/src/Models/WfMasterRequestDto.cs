namespace Models.Workflow
{
    public class WfMasterRequestDto
    {
        public int MasterRequestCode { get; set; }
        public string MasterRequestNo { get; set; }
    }
}
