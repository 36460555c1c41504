namespace Models.Workflow
{
    // A request type as the request type list returns it.
    public class WfRequestTypeModel
    {
        public int RequestTypeId { get; set; }
        public string RequestTypeName { get; set; }
        public string RequestTypeNameEn { get; set; }
    }
}
