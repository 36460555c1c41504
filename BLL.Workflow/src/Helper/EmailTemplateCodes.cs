namespace BLL.Workflow.Helper
{
    // Kinds of request mails (code of EmailTemplate) sent when a request is saved.
    public enum EmailTemplateCodes
    {
        // A vacation request to its first signer (the replacement employee, when one approves first).
        VacationReplacement = 110
    }
}
