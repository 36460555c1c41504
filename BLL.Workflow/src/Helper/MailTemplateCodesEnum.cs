namespace BLL.Workflow.Helper
{
    // Kinds of notification mails (MailTemplateCode of EmailTemplate).
    public enum MailTemplateCodesEnum
    {
        OverTimeRequestFinalSigMail1Direct = 201,
        OverTimeRequestFinalSigMail1Delegate = 202,
        OverTimeRequestFinalSigMail1Secretaire = 203
    }
}
