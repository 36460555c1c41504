/*
 * Carries a request type's nullable id and master flag, plus two names.
 */
namespace Models.Workflow
{
    public class WfRequestTypeDto
    {
        public int? RequestTypeId { get; set; }
        public string RequestTypeName { get; set; }
        public string RequestTypeNameEn { get; set; }
        public bool? IsMasterRequest { get; set; }
    }
}
