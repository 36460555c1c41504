/*
 * Filter lists of employees, divisions, positions, sections, locations, departments and request
 * types, each in its short code-and-name form. The request types reuse the generic LookupDto pair.
 */
using System.Collections.Generic;

namespace Models.Workflow
{
    public class ListCommonDto
    {
        public List<EmployeeCommonDto> EmployeeListDto { get; set; }
        public List<DivisionCommonDto> DivisionListDto { get; set; }
        public List<PositionCommonDto> PositionListDto { get; set; }
        public List<SectionCommonDto> SectionListDto { get; set; }
        public List<LocationCommonDto> LocationListDto { get; set; }
        public List<DepartmentCommonDto> DepartmentListDto { get; set; }
        public List<LookupDto> RequestTypeListDto { get; set; }
    }
}
