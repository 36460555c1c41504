namespace Models.Workflow
{
    // One signer's step on a master request.
    public class WfMasterRequestsSignatureDto
    {
        public int? UserTypeCode { get; set; }
        // The user type's name in the current language.
        public string UserTypeName { get; set; }
    }
}
