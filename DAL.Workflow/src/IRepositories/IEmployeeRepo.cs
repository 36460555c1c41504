/*
 * Declares the employee queries the workflow uses: unit, position, gender, level and hiring-date
 * lookups, attendance and overtime figures for one date, day-off and holiday checks, salary bands,
 * replacement and guarantor searches, and request-form details. T is the employee row that GetById
 * and the list searches return; IUnitOfWork binds it to Employee. Several attendance members take
 * a startPeriod next to the date, and some hand extra values back through out parameters.
 */
using DAL.Workflow.Models;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.IRepositories
{
    public interface IEmployeeRepo<T> where T : class
    {
        byte? GetEmployeeLocationCode(int employeeId);
        string GetEmployeeSectionCode(int employeeId);
        string GetEmployeePosition(int employeeId);
        double GetEmployeeOverMinutes(int employeeCode, DateTime attendanceDate, int startPeriod);
        /// <summary>
        /// This overload returns a string and passes overTimeTo and ShiftCode out; the next one
        /// takes the same inputs and returns everything in EmployeeOverTimeAttandace. Only the out
        /// parameters tell the two apart.
        /// </summary>
        string GetEmployeeOverTimeMinutes(int employeeCode, DateTime attendanceDate, int startPeriod, out string overTimeTo, out int ShiftCode);
        EmployeeOverTimeAttandace GetEmployeeOverTimeMinutes(int employeeCode, DateTime attendanceDate, int startPeriod);
        TimeAttendance GetEmployeeAttendance(int employeeCode, DateTime requestDate, int startPeriod, long permissionReqId);
        string GetEmployeeShiftType(int employeeCode, DateTime attendanceDate, int startPeriod);
        bool CheckDayOff(int employeeCode, DateTime overtimedate);
        bool CheckDayOffAttendance(int employeeCode, DateTime attendanceDate, int startPeriod);
        bool CheckHoliday(DateTime overtimedate);
        double GetEmployeeWorkMinutes(int employeeCode, DateTime attendanceDate, int startPeriod, out string acTimeIn, out string acTimeOut);
        T GetById(int employeeCode);
        bool? GetEmployeeGender(int employeeId);
        int? GetEmployeeLevelCodeByUserId(int userId);
        List<T> GetEmployeesByReplacementEmployeeCode(IEnumerable<int> replacementEmployeeCodes);
        string GetEmpInfoByVacReplacement(int? employeeCode, byte kind);
        string GetEmpInfoByWFGuarantor(int? employeeCode, byte kind);
        List<byte> GetEmpLocations(int employeeCode, byte locationCode, bool locationMandatory);
        List<T> GetEmployeesReplacement(EmployeeSearch employeeSearch, string countryCode, bool locationMandatory, bool locationIsReplacement);
        List<T> GetEmployeesGuarantor(EmployeeSearch employeeSearch, string countryCode, bool useLocationList, bool locationMandatory);
        List<EmployeeSalaryDetails> GetEmployeeSalaryDetails(int employeeId, int language);
        EmployeeInfo GetEmployeeInfo(int employeeCode, int language, int branchId = 0);
        EmployeeInfo GetDetailsEmployee(int employeeCode, int language);
        /// <summary>
        /// These two take an explicit connection string rather than relying only on the
        /// repository's own context.
        /// </summary>
        int? GetEmployeeTypeForClient(int employeeId, int userType, int? userId, string connection);
        T GetEmployeeTargetByEmployee(int? employeeId, string connection);
        DateTime? GetEmployeeHiringDate(int employeeId);
        /// <summary>
        /// userId, hirarchyCode and otherSectionCode have defaults, so a caller may pass just the
        /// employee and the user type.
        /// </summary>
        int? GetEmployeeType(int employeeCode, int userTypeId, int? userId = null, string hirarchyCode = null, string otherSectionCode = null);
    }
}
