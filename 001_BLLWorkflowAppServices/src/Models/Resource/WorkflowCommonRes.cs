namespace Models.Workflow.Resource
{
    public static class WorkflowCommonRes
    {
        public const string MsgEmployeeTrackNotExist = "The employee has no approval track for this request type.";
        public const string TotalSalaryLessThanMinumBudget = "The total salary is less than the minimum budget of the position.";
        public const string TotalSalaryMoreThanMaxBudget = "The total salary is more than the maximum budget of the position.";
    }
}
