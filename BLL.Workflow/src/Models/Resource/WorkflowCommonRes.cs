/*
 * Holds the fixed English texts of the workflow: the validation and error messages that requests,
 * tracks, budgets and signatures report, plus lower-case words meant to be placed inside other
 * sentences, such as gender words, frequency phrases and the name of the section-manager step.
 */
namespace Models.Workflow.Resource
{
    /// <summary>
    /// All members are const, and C# copies a const value into each assembly that uses it when that
    /// assembly is compiled, so a changed text reaches other assemblies only once they are rebuilt.
    /// </summary>
    public static class WorkflowCommonRes
    {
        /// <summary>
        /// About the employee having no track for the request type, while TrackCodeRequired is
        /// about the request itself lacking one.
        /// </summary>
        public const string MsgEmployeeTrackNotExist = "The employee has no approval track for this request type.";
        /// <summary>
        /// The lower and upper budget messages form a pair, one for each bound of the position's
        /// budget.
        /// </summary>
        public const string TotalSalaryLessThanMinumBudget = "The total salary is less than the minimum budget of the position.";
        public const string TotalSalaryMoreThanMaxBudget = "The total salary is more than the maximum budget of the position.";
        public const string MsgCantSaveSignatureBecauseSendEmailAfterTrackToUserTypeNotExist = "The signature cannot be saved: no employee holds a user type that the track mails once it is done.";
        public const string Male = "male";
        public const string Female = "female";
        /// <summary>
        /// Frequency phrases in lower case, written to follow a count or an amount within a
        /// sentence.
        /// </summary>
        public const string MsgYearly = "a year";
        public const string MsgOneTime = "once";
        public const string MsgTwoTime = "twice";
        public const string MsgWeekly = "a week";
        public const string MsgMonthly = "a month";
        public const string MsgCantAddRequestForThisEmployee = "You cannot add a request for this employee.";
        /// <summary>
        /// The refusal and approval texts differ only in the action, so a change to one usually
        /// belongs in the other.
        /// </summary>
        public const string MsgSignatureRefusedComentMandatory = "A refusal of this request type needs a comment.";
        public const string MsgSignatureApprovedComentMandatory = "An approval of this request type needs a comment.";
        public const string SignatureCommentInverseRequired = "Sending the request back needs a comment.";
        /// <summary>
        /// Three separate signing refusals: the step was already taken, it is not yet this signer's
        /// turn, or it waits on another user.
        /// </summary>
        public const string SignatureActionTaken = "This signature has already been made.";
        public const string SignatureNotPendingYourTurn = "This signature is not your turn yet.";
        public const string SignatureNotPendingInThisUser = "This signature is not waiting for you.";
        public const string MsgRequestInClosedPeriod = "The request date falls in a closed payroll period.";
        public const string MsgTrackNotValidWithRequestType = "The track is not valid for this request type or employee.";
        public const string TrackCodeRequired = "The request needs an approval track.";
        /// <summary>
        /// One text covers both causes, so it does not tell the user which of them blocked the
        /// edit; the delete text below works the same way.
        /// </summary>
        public const string MsgCantEditRequestHaveAction = "The request cannot be edited: a signer has acted on it, or it is not yours to edit.";
        public const string MsgCantDeleteRequestHaveAction = "The request cannot be deleted: a signer has acted on it, or it is not yours to delete.";
        // The name of the section-manager step in messages.
        public const string SectionManager = "section manager";
    }
}
