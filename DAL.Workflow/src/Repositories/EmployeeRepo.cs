/*
 * Reads one employee's attendance, shift, overtime, day-off and holiday data from the database.
 * Employee fields come through the Entity Framework context, while attendance data is queried with
 * Dapper from monthly tables named TimeAttend plus the year and two-digit month. Most attendance
 * methods first map the requested date to the table of the pay period it falls in, then run their
 * query on the connection chosen by GetConnectionString. Failures are caught and turned into
 * default results such as 0, an empty string, false, null or an empty model.
 */
using Dapper;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.IRepositories;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using SST.Dapper;
using System;
using System.Linq;
using System.Text;

namespace DAL.Workflow.Repositories
{
    public partial class EmployeeRepo : IEmployeeRepo<Employee>, IDisposable
    {
        public Byte? GetEmployeeLocationCode(int employeeId)
        {
            // FirstOrDefault gives null when no employee has this code, so callers get a null
            // location rather than an exception.
            return _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.LocationCode).FirstOrDefault();
        }
        public String GetEmployeeSectionCode(int employeeId)
        {
            // Returns null when no employee row matches.
            return _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.SectionCode).FirstOrDefault();
        }

        public String GetEmployeePosition(int employeeId)
        {
            // Returns null when no employee row matches.
            return _context.Employees.Where(p => p.EmployeeCode == employeeId).Select(p => p.PositionCode).FirstOrDefault();
        }
        public double GetEmployeeOverMinutes(int employeeCode, DateTime attendanceDate, int startPeriod)
        {
            var tableDate = attendanceDate;
            // The pay period starting on day startPeriod is stored in the next month's table: day
            // 20 of month 3 with startPeriod 16 moves to month 4, while startPeriod 1 never
            // shifts. AddMonths rolls month 12 into month 1 of the next year.
            if (tableDate.Day >= startPeriod && startPeriod != 1)
                tableDate = tableDate.AddMonths(1);
            // The "00" format pads the month, so month 4 gives a name ending in 04.
            var tableName = "TimeAttend" + tableDate.Year + tableDate.Month.ToString("00");
            try
            {
                StringBuilder sqlStatement = new StringBuilder();
                sqlStatement.AppendLine(" SELECT isnull(OverMinutes,0) FROM dbo." + tableName + string.Format(" as timeAtt " +
                                        " where timeAtt.EmployeeCode={0} and Date = '{1}'", employeeCode, attendanceDate.ToString(_dateTimeDapper)));
                // A missing row yields 0 from FirstOrDefault and a NULL value yields 0 through
                // isnull, so callers cannot tell these cases from a real zero or a caught failure.
                return DapperDataLayer.Query<double>(GetConnectionString(), sqlStatement.ToString()).FirstOrDefault();
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Shared form of the period-to-table rule that several methods also repeat inline;
        /// GetEmployeeAttendance uses a different rule.
        /// </summary>
        private DateTime GetTableDate(DateTime attendanceDate, int startPeriod)
        {
            var tableDate = attendanceDate;
            if (tableDate.Day >= startPeriod && startPeriod != 1)
                tableDate = tableDate.AddMonths(1);
            return tableDate;
        }

        /// <summary>
        /// Returns the shift's end time as the overtime start and puts the actual time out in
        /// overTimeTo, so overtime runs from the scheduled end to the recorded exit.
        /// </summary>
        public string GetEmployeeOverTimeMinutes(int employeeCode, DateTime attendanceDate, int startPeriod, out string overTimeTo, out int ShiftCode)
        {
            var tableDate = GetTableDate(attendanceDate, startPeriod);
            var tableName = "TimeAttend" + tableDate.Year + tableDate.Month.ToString("00");
            // The defaults stay in place when no row is found or the query throws, so the caller
            // receives empty strings and shift code 0.
            string overTimeFrom = "";
            overTimeTo = "";
            ShiftCode = 0;
            try
            {
                StringBuilder sqlStatement = new StringBuilder();
                // ShiftTimeTo is aliased as AcTimeIn so Dapper maps it onto that TimeAttendance
                // property.
                sqlStatement.AppendLine(" SELECT ShiftsTypes.ShiftTimeTo as AcTimeIn,AcTimeOut , timeAtt.ShiftCode as ShiftCode FROM " +
                                        " dbo." + tableName + " as timeAtt "
                                          + " inner join ShiftsTypes on ShiftsTypes.ShiftCode=timeAtt.ShiftCode" +
                               string.Format(" where timeAtt.EmployeeCode={0} and timeAtt.Date ='{1}'", employeeCode,
                               attendanceDate.ToString(_dateTimeDapper)));

                var attendance = DapperDataLayer.Query<TimeAttendance>(GetConnectionString(), sqlStatement.ToString()).FirstOrDefault();
                if (attendance != null)
                {
                    overTimeFrom = attendance.AcTimeIn;
                    overTimeTo = attendance.AcTimeOut;
                    ShiftCode = attendance.ShiftCode;
                }
            }
            catch (Exception)
            {
            }
            return overTimeFrom;
        }

        /// <summary>
        /// Returns null when no row matches or the query fails.
        /// </summary>
        public TimeAttendance GetEmployeeAttendance(int employeeCode, DateTime requestDate, int startPeriod, long permissionReqId)
        {
            var tableDate = requestDate;
            // This shifts to the next month's table only when startPeriod is above 15, so
            // startPeriod 10 on day 20 stays in the current month here but moves forward in
            // GetTableDate. Convert.ToInt16 throws for values outside the short range, and this
            // runs before the try block.
            if (Convert.ToInt16(startPeriod) > 15 && requestDate.Day >= Convert.ToInt16(startPeriod))
                tableDate = requestDate.AddMonths(1);
            var tableName = "TimeAttend" + tableDate.Year + tableDate.Month.ToString("00");
            var TagerDate = requestDate.ToString(_dateTimeDapper);
            TimeAttendance attendanceModel;
            try
            {
                StringBuilder sqlStatement = new StringBuilder();
                // The join to WF_PermissionRequest tests only PermissionRequestId, so a row comes
                // back only when that request exists, and no columns are read from it.
                sqlStatement.AppendLine(" SELECT Date,AcTimeIn,AcTimeOut,ComeLateMinutes,ShortMinutes,ShiftsTypes.Arabic_Name,ShiftsTypes.Name" +
                                        " FROM dbo." + tableName + " as timeAtt left join ShiftsTypes" +
                                        " on timeAtt.ShiftCode=dbo.ShiftsTypes.ShiftCode " +

                                        " join dbo.WF_PermissionRequest " + string.Format("on dbo.WF_PermissionRequest.PermissionRequestId ={0} ", permissionReqId) + string.Format("where timeAtt.EmployeeCode={0} and timeAtt.Date='{1}'", employeeCode, TagerDate));

                attendanceModel = DapperDataLayer.Query<TimeAttendance>(GetConnectionString(), sqlStatement.ToString()).FirstOrDefault();
            }
            catch (Exception)
            {
                attendanceModel = null;
            }
            return attendanceModel;
        }

        public string GetEmployeeShiftType(int employeeCode, DateTime attendanceDate, int startPeriod)
        {
            var tableDate = GetTableDate(attendanceDate, startPeriod);
            var tableName = "TimeAttend" + tableDate.Year + tableDate.Month.ToString("00");
            string shiftName = "";

            try
            {

                StringBuilder sqlStatement = new StringBuilder();
                // langCode 1 selects the Arabic_Name column and any other value selects Name.
                sqlStatement.AppendLine(" select case when @langCode = 1 then Shift.Arabic_Name else Shift.Name end  as ShiftType " +
                                        $"  FROM dbo.{tableName} as src ");
                sqlStatement.AppendLine("inner join ShiftsTypes as Shift on src.ShiftCode=Shift.ShiftCode ");
                sqlStatement.AppendLine($"where EmployeeCode = {employeeCode}");
                sqlStatement.AppendLine("and Date = @date");
                // Language and date are passed as Dapper parameters; .Date drops the time part. A
                // missing row or a NULL name becomes an empty string.
                shiftName = DapperDataLayer.Query<string>(GetConnectionString(), sqlStatement.ToString(),
                    new { langCode = AppConfiguration.CurrentLanguage, date = attendanceDate.Date }).FirstOrDefault() ?? string.Empty;
            }
            catch (Exception)
            {
            }
            return shiftName;
        }

        /// <summary>
        /// Always returns a model, never null: with no row or an error, every field keeps its
        /// default value.
        /// </summary>
        public EmployeeOverTimeAttandace GetEmployeeOverTimeMinutes(int employeeCode, DateTime attendanceDate, int startPeriod)
        {
            var tableDate = GetTableDate(attendanceDate, startPeriod);
            var tableName = "TimeAttend" + tableDate.Year + tableDate.Month.ToString("00");
            var TagerDate = attendanceDate.ToString(_dateTimeDapper);
            EmployeeOverTimeAttandace attendanceModel = new EmployeeOverTimeAttandace();
            try
            {
                StringBuilder sqlStatement = new StringBuilder();
                sqlStatement.AppendLine(" SELECT isnull(OverMinutes,0) as OverMinutes,ShiftsTypes.IgnoreMinutesBeforeTimeIn,ShiftsTypes.ShiftTimeTo as ShiftTimeTo,ShiftsTypes.ShiftTimeFrom" +
                                        " ,AcTimeIn,AcTimeOut,timeAtt.ShiftCode as ShiftCode" +
                                         " ,  ShiftsTypes.ShiftTimeTypeCode" +
                                         ",isnull(WorkMinutes,0) as WorkMinutes" +
                                          " ,ShiftsTypes.WorkingHours as ShiftWorkingHours" +
                            " FROM  dbo." + tableName + " as timeAtt " +
                                          " inner join ShiftsTypes on ShiftsTypes.ShiftCode=timeAtt.ShiftCode" +
                                                string.Format(" where timeAtt.EmployeeCode={0} and timeAtt.Date ='{1}'", employeeCode, TagerDate));

                var attendance = DapperDataLayer.Query<TimeAttendance>(GetConnectionString(), sqlStatement.ToString()).FirstOrDefault();
                if (attendance != null)
                {
                    attendanceModel.AcTimeIn = attendance.AcTimeIn;
                    attendanceModel.ShiftTimeFrom = attendance.ShiftTimeFrom;
                    // As in the out-parameter overload, overtime starts at the scheduled shift end
                    // and ends at the actual time out.
                    attendanceModel.overTimeFrom = attendance.ShiftTimeTo;
                    attendanceModel.overTimeTo = attendance.AcTimeOut;
                    attendanceModel.ShiftCode = attendance.ShiftCode;
                    attendanceModel.overMinutes = Convert.ToDouble(attendance.OverMinutes);
                    attendanceModel.WorkMinutes = Convert.ToDouble(attendance.WorkMinutes);
                    attendanceModel.ShiftTimeTypeCode = attendance.ShiftTimeTypeCode;
                    attendanceModel.ShiftWorkingHours = attendance.ShiftWorkingHours;
                    // A shift counts as flexible only when its time type code equals 2.
                    attendanceModel.ShifFlexible = attendance.ShiftTimeTypeCode == 2;
                    attendanceModel.IgnoreMinutesBeforeTimeIn = attendance.IgnoreMinutesBeforeTimeIn;
                }

            }
            catch (Exception)
            {
            }
            return attendanceModel;
        }
        /// <summary>
        /// Runs a scalar config query each time it is called, so every attendance query also costs
        /// one configuration lookup.
        /// </summary>
        string GetConnectionString()
        {
            // Convert.ToBoolean gives false for a null result, so a missing parameter falls back
            // to the branch database.
            bool readTimeFromPayRoll = Convert.ToBoolean(_context.GetSqlQueryScalar(string.Format(ConfigParametersKeys.QueryGetConfigParameterValueByKey, ConfigParametersKeys.ReadTimeAttandancePayRoll)));
            var connectionString = ConnectionManager.BranchConnectionString;
            if (readTimeFromPayRoll)
                connectionString = ConnectionManager.PayrollConnectionString;
            return connectionString;
        }

        /// <summary>
        /// Answers from the employee's time schedule type, not from attendance data, and always
        /// queries the branch connection.
        /// </summary>
        public bool CheckDayOff(int employeeCode, DateTime overtimedate)
        {
            try
            {
                var dayOfWeek = overtimedate.DayOfWeek;
                var dayNoOfWeek = GetDayNo(dayOfWeek.ToString());
                // If no extended record exists for the employee, reading TimeScheduleTypeCode
                // throws NullReferenceException, and the catch makes the method return false.
                var timeSchedualTypeCode = _context.EmployeesExtend.FirstOrDefault(w => w.EmployeeExtendCode == employeeCode).TimeScheduleTypeCode;
                StringBuilder sqlStatement = new StringBuilder();
                // The day counts as off when it matches either of the schedule's two day-off
                // numbers.
                sqlStatement.AppendLine("select DayoffNumber1 from TimeScheduleTypes where" + $" TimeScheduleTypeCode = {timeSchedualTypeCode} and(DayoffNumber2 = {dayNoOfWeek} or DayoffNumber1 = {dayNoOfWeek})");
                var result = DapperDataLayer.Query<int?>(ConnectionManager.BranchConnectionString, sqlStatement.ToString()).FirstOrDefault();
                // The value is non-null only when a row matches and its DayoffNumber1 is not NULL.
                if (result != null)

                    return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Compares the Department column of the day's attendance row with the abbreviation of
        /// vacation type 2.
        /// </summary>
        public bool CheckDayOffAttendance(int employeeCode, DateTime attendanceDate, int startPeriod)
        {
            var tableDate = attendanceDate;
            if (tableDate.Day >= startPeriod && startPeriod != 1)
                tableDate = tableDate.AddMonths(1);
            var tableName = "TimeAttend" + tableDate.Year + tableDate.Month.ToString("00");
            string department = "";
            string dayOffAbbreviation = "";
            try
            {
                StringBuilder sqlStatement = new StringBuilder();
                sqlStatement.AppendLine(" SELECT Department FROM dbo." + tableName + " as timeAtt " +
                                        " where timeAtt.EmployeeCode=" + employeeCode + ""
                                        + $" and Date = '{attendanceDate.Date.ToString(_dateTimeDapper)}'");
                var connectionString = GetConnectionString();
                // Both queries share one connection string, so the vacation abbreviation is read
                // from the same database as the attendance row.
                department = DapperDataLayer.Query<string>(connectionString, sqlStatement.ToString()).FirstOrDefault();
                StringBuilder abbreviationQuery = new StringBuilder();
                abbreviationQuery.AppendLine(" select Abbreviation from VacationType where VacationCode=2");
                dayOffAbbreviation = DapperDataLayer.Query<string>(connectionString, abbreviationQuery.ToString()).FirstOrDefault();
                // String equality treats two nulls as equal, so when neither query finds a row the
                // method returns true.
                if (department == dayOffAbbreviation)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        public bool CheckHoliday(DateTime overtimedate)
        {
            try
            {
                StringBuilder sqlStatement = new StringBuilder();
                // Matches the date formatted with _dateTimeDapper against DayDate, always on the
                // branch database.
                sqlStatement.AppendLine("select Name from HolidaysMap where DayDate='" + overtimedate.ToString(_dateTimeDapper) + "'");

                // A holiday needs a matching row with a non-empty Name; a row with a null or empty
                // Name counts as no holiday.
                if (!string.IsNullOrEmpty(DapperDataLayer.Query<string>(ConnectionManager.BranchConnectionString, sqlStatement.ToString()).FirstOrDefault()))
                    return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Numbers the week from Saturday as 1 to Friday as 7, which is the scale compared with
        /// DayoffNumber1 and DayoffNumber2.
        /// </summary>
        private int GetDayNo(string dayName)
        {
            int dayNoOfWeek = 0;
            // CheckDayOff passes DayOfWeek.ToString(), which gives the English enum name under any
            // culture, so the English labels are the ones that match there. Each day also accepts
            // a second spelling.
            switch (dayName)
            {
                case "Saturday":
                case "السبت":
                    dayNoOfWeek = 1;
                    break;
                case "Sunday":
                case "الأحَد":
                    dayNoOfWeek = 2;
                    break;
                case "Monday":
                case "الإثنين":
                    dayNoOfWeek = 3;
                    break;
                case "الثلاثاء":
                case "Tuesday":
                    dayNoOfWeek = 4;
                    break;
                case "الأربعاء":
                case "Wednesday":
                    dayNoOfWeek = 5;
                    break;
                case "Thursday":
                case "الخميس":
                    dayNoOfWeek = 6;
                    break;
                case "Friday":
                case "الجمعة":
                    dayNoOfWeek = 7;
                    break;
                // Any name not listed gives 0, which no day-off column is assumed to hold, so
                // CheckDayOff then finds no match.
                default:
                    break;
            }
            return dayNoOfWeek;
        }

        #region Get Employee Work Minutes
        /// <summary>
        /// Returns 0 and empty out strings when no row is found or the query fails; otherwise it
        /// returns the stored work minutes with the actual in and out times.
        /// </summary>
        public double GetEmployeeWorkMinutes(int employeeCode, DateTime attendanceDate, int startPeriod, out string acTimeIn, out string acTimeOut)
        {
            var tableDate = attendanceDate;
            if (tableDate.Day >= startPeriod && startPeriod != 1)
                tableDate = tableDate.AddMonths(1);
            var tableName = "TimeAttend" + tableDate.Year + tableDate.Month.ToString("00");
            var result = 0.0;
            acTimeIn = "";
            acTimeOut = "";
            try
            {
                StringBuilder sqlStatement = new StringBuilder();
                sqlStatement.AppendLine(" SELECT isnull(WorkMinutes,0) as WorkMinutes ,AcTimeIn,AcTimeOut FROM dbo." + tableName + " as timeAtt " +
                                        " where timeAtt.EmployeeCode=" + employeeCode + ""
                                        + $" and timeAtt.Date = '{attendanceDate.ToString(_dateTimeDapper)}'");
                var attendance = DapperDataLayer.Query<TimeAttendance>(GetConnectionString(), sqlStatement.ToString()).FirstOrDefault();
                if (attendance != null)
                {
                    result = Convert.ToDouble(attendance.WorkMinutes);
                    acTimeIn = attendance.AcTimeIn;
                    acTimeOut = attendance.AcTimeOut;
                }
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }


        #endregion
    }
}
