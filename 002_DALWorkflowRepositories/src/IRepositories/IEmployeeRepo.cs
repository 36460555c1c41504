using DAL.Workflow.Models;
using System;

namespace DAL.Workflow.IRepositories
{
    public interface IEmployeeRepo<T> where T : class
    {
        byte? GetEmployeeLocationCode(int employeeId);
        string GetEmployeeSectionCode(int employeeId);
        string GetEmployeePosition(int employeeId);
        double GetEmployeeOverMinutes(int employeeCode, DateTime attendanceDate, int startPeriod);
        string GetEmployeeOverTimeMinutes(int employeeCode, DateTime attendanceDate, int startPeriod, out string overTimeTo, out int ShiftCode);
        EmployeeOverTimeAttandace GetEmployeeOverTimeMinutes(int employeeCode, DateTime attendanceDate, int startPeriod);
        TimeAttendance GetEmployeeAttendance(int employeeCode, DateTime requestDate, int startPeriod, long permissionReqId);
        string GetEmployeeShiftType(int employeeCode, DateTime attendanceDate, int startPeriod);
        bool CheckDayOff(int employeeCode, DateTime overtimedate);
        bool CheckDayOffAttendance(int employeeCode, DateTime attendanceDate, int startPeriod);
        bool CheckHoliday(DateTime overtimedate);
        double GetEmployeeWorkMinutes(int employeeCode, DateTime attendanceDate, int startPeriod, out string acTimeIn, out string acTimeOut);
    }
}
