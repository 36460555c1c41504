/*
 * One signer's step on a vacation request, tied to it by VacationRequestId, with UserId and Turn
 * for IRequestSignature plus a step number and user type.
 */
namespace DAL.Workflow.Entities.AttendanceRequests
{
    // A signer's step on a request (table WF_VacationRequestSignature).
    public class VacationRequestSignature : IRequestSignature
    {
        public long VacationRequestSignatureId { get; set; }
        public long VacationRequestId { get; set; }
        public int UserId { get; set; }
        public int Turn { get; set; }
        public int StepNumber { get; set; }
        public int UserTypeId { get; set; }
    }
}
