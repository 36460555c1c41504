/*
 * Holds a single list of employees, as EmployeeDto, for back-to-work requests.
 */
using System.Collections.Generic;

namespace Models.Workflow.AdministrativeRequests.Dto
{
    public class BackToWorkRequestAllCommonDto
    {
        public List<EmployeeDto> EmployeeLookupListDto { get; set; }
    }
}
