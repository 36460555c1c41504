/*
 * Gathers what a permission request form loads: employees, permission kinds and types,
 * InsteadOFTimeSign options, part shifts, mission places, months and years, and the months after
 * the closing month, with the closing year and month and a flag for showing the InsteadOFTimeSign
 * and part fields.
 */
using Models.Workflow.BasicData.Dto;
using System.Collections.Generic;

namespace Models.Workflow.AttendanceRequests.Dto
{
    public class PermissionRequestAllCommonDto
    {
        public List<EmployeeLookupDto> EmployeeLookupListDto { get; set; }
        public List<TimePermissionsKindDto> TimePermissionsKindListDto { get; set; }
        public List<TimePermissionsTypeDto> TimePermissionsTypeListDto { get; set; }
        public List<InsteadOFTimeSignDto> InsteadOFTimeSignListDto { get; set; }
        public List<PartShiftDto> PartShiftListDto { get; set; }
        public List<MissionPlaceDto> MissionPlaceListDto { get; set; }
        public List<LookupDto> MonthsListDto { get; set; }
        public List<LookupDto> YearsListDto { get; set; }
        public List<LookupDto> MonthsAfterClosingMonth { get; set; }
        public int ClosingYear { get; set; }
        public int ClosingMonth { get; set; }
        public bool ViewInsteadOFTimeSignAndForPartNo { get; set; }
    }
}
