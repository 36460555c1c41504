namespace BLL.Workflow.Helper
{
    // Push notifications (code of MobileNotificationTemplate) about an employee's requests.
    public enum EmployeeStatus
    {
        VacationAdded = 110
    }
}
