namespace DAL.Workflow.Repositories
{
    // Employee reads of the overtime final sign-off.
    public partial class EmployeeRepo
    {
        // The signer of a user type for the employee's request (see the five-argument overload).
        public int? GetEmployeeType(int employeeCode, int userTypeId)
        {
            return GetEmployeeType(employeeCode, userTypeId, null, null, null);
        }

        // The employee of the user when userId is given, else as for the user type.
        public int? GetEmployeeType(int employeeCode, int userTypeId, int? userId)
        {
            return GetEmployeeType(employeeCode, userTypeId, userId, null, null);
        }
    }
}
