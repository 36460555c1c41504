/*
 * An employee's integer code paired with a single display name.
 */
namespace Models.Workflow
{
    public class EmployeeCommonDto
    {
        public int EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
    }
}
