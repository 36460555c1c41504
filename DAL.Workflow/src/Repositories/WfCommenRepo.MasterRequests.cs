using DAL.Workflow.Entities;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    // Tracks and privileges that master requests are checked against.
    public partial class WfCommenRepo
    {
        // Country whose inactive employees get no requests.
        private const string ActiveEmployeesCountryCode = "EG";
        // privilegeType of CheckEmployeePrivilageRequest that needs the full-option privilege.
        private const int FullOptionPrivilege = 3;

        /// <summary>
        /// True when the track is one of the employee's tracks of the request type.
        /// </summary>
        public bool CheckEmployeeTrack(int employeeCode, int requestTypeId, int trackId)
        {
            return _context.WF_EmployeeTrack.Any(p => p.EmployeeCode == employeeCode && p.TrackId == trackId && p.Track.RequestTypeId == requestTypeId);
        }

        /// <summary>
        /// True when the user may add requests for all the employees: each is the user's own
        /// employee or works in a section the user has privileges on (the full-option privilege
        /// when privilegeType is 3). In Egypt (countryCode EG) the employees must be active.
        /// </summary>
        public bool CheckEmployeePrivilageRequest(int userCode, List<int> employeeCodes, string countryCode, int privilegeType)
        {
            var ownEmployeeCode = GetEmployeeCodeByUserCode(userCode);
            var sections = UserSectionCodes(userCode, privilegeType == FullOptionPrivilege);
            var allowed = _context.Employees.Where(p => employeeCodes.Contains(p.EmployeeCode)
                && (p.EmployeeCode == ownEmployeeCode || sections.Contains(p.SectionCode))
                && (countryCode != ActiveEmployeesCountryCode || p.Active == 1));
            return allowed.Count() == employeeCodes.Distinct().Count();
        }

        /// <summary>
        /// The user's employee, 0 when the user has none.
        /// </summary>
        public int GetEmployeeCodeByUserCode(int userCode)
        {
            return _context.SecurityUser.Where(p => p.SecurityUserCode == userCode).Select(p => p.EmployeeCode).FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// The employee's track of the request type that is for the given type of that request type
        /// (a residence, general-request or financial-payment type), or null.
        /// </summary>
        public int? GetOtherEmployeeTrack(int employeeCode, int otherTypeCode, int requestTypeId)
        {
            return _context.WF_EmployeeTrack
                .Where(p => p.EmployeeCode == employeeCode && p.Track.RequestTypeId == requestTypeId && p.Track.OtherTypeCode == otherTypeCode)
                .OrderBy(p => p.TrackId)
                .Select(p => (int?)p.TrackId)
                .FirstOrDefault();
        }

        /// <summary>
        /// The employee's ordinary track of the request type, or null.
        /// </summary>
        public int? GetEmployeeTrackCode(int employeeCode, int requestTypeId)
        {
            return GetEmployeeTrack(employeeCode, requestTypeId, false)?.TrackId;
        }

        /// <summary>
        /// The section of the employee's assignment (EmployeeAssignment.Serial), or null.
        /// </summary>
        public string GetAssignmentSectionCode(int employeeCode, int serial)
        {
            return _context.EmployeeAssignment.Where(p => p.EmployeeCode == employeeCode && p.Serial == serial).Select(p => p.SectionCode).FirstOrDefault();
        }
    }
}
