namespace BLL.Workflow.Helper
{
    // What an overtime request's window depends on (its DependOn).
    public enum OverTimeDependOnCodes
    {
        OverTimeNotDependence = 0,
        // An hourly vacation of the employee on the request's day.
        OverTimeDependenceOnVacation = 1,
        // The request's permission request.
        OverTimeDependenceOnPermissions = 2
    }
}
