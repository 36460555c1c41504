namespace BLL.Workflow.Helper
{
    // What a mail template appends to its subject (SubjectAppendCode).
    public enum SubjectAppendItems
    {
        EmployeeArName = 1,
        EmployeeEnName = 2,
        TemplateFieldVacationTypeNameAr = 3,
        TemplateFieldVacationTypeName = 4,
        // The applicant is the request's employee.
        ApplicantName_Ar = EmployeeArName,
        ApplicantName_En = EmployeeEnName
    }
}
