namespace DAL.Workflow.Entities.BasicData
{
    public class SubContractGroup
    {
        public int SubContractGroupCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        // The request type the group is offered for; null offers it for every request type.
        public int? RequestTypeId { get; set; }
    }
}
