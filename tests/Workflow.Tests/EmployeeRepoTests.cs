/*
 * Checks the employee repository against a fresh database per class: each test writes raw SQL for
 * the attendance, shift, holiday and configuration tables, builds a repository on a new context
 * and checks what the repository methods read back. Attendance rows live in tables named by month,
 * so the tests also pin down which month's table is read for a date and a start period. Some tests
 * change static settings, such as the language or a configuration row, and put them back because
 * the database and those settings outlive each test.
 */
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using System;
using Xunit;

namespace Workflow.Tests
{
    public class EmployeeRepoTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// One fixture, and so one database, is shared by every test in this class, so rows left by
        /// one test can be seen by the others.
        /// </summary>
        private readonly DatabaseFixture _db;

        public EmployeeRepoTests(DatabaseFixture db)
        {
            _db = db;
        }

        /// <summary>
        /// A new context per call, so each repository sees what earlier SQL committed; the context
        /// gets its connection from the static branch connection string the fixture set.
        /// </summary>
        private static IUnitOfWork CreateUnitOfWork() => new UnitOfWork(new WorkflowContext());

        // The monthly attendance table of the time-attendance system, with one row.
        private static string AttendTable(string month, int overMinutes, string date = "2026-01-10", string department = "W") =>
            $"create table if not exists dbo.TimeAttend{month} (EmployeeCode int, Date date, AcTimeIn varchar(5), AcTimeOut varchar(5), ShiftCode int," +
            " OverMinutes int, WorkMinutes int, ComeLateMinutes int, ShortMinutes int, Department varchar(10));" +
            $"insert into dbo.TimeAttend{month} values (7, '{date}', '07:50', '18:30', 3, {overMinutes}, 600, 5, 0, '{department}');";

        [Fact]
        public void GetEmployeeOverTimeMinutes_ReadsTheAttendanceRowAndItsShift()
        {
            // Shift 3 runs 08:00 to 16:00 with 8 working hours, and employee 7 sits at location 4,
            // section S1, position P9.
            _db.Execute(AttendTable("202601", 90) + "insert into shiftstypes values (3, 'Flexible', 'مرن', '08:00', '16:00', 2, 8, true);" +
                "insert into employees values (7, 4, 'S1', 'P9');");
            var repo = CreateUnitOfWork().EmployeeRepo;

            var result = repo.GetEmployeeOverTimeMinutes(7, new DateTime(2026, 1, 10), 1);

            // Overtime runs from the shift end, 16:00, to the actual time out, 18:30; time in and
            // shift start come straight from the row and the shift.
            Assert.Equal(("16:00", "18:30", "07:50", "08:00"), (result.overTimeFrom, result.overTimeTo, result.AcTimeIn, result.ShiftTimeFrom));
            Assert.Equal((3, 90d, 600d, 8d), (result.ShiftCode, result.overMinutes, result.WorkMinutes, result.ShiftWorkingHours));
            Assert.True(result.ShifFlexible);
            Assert.True(result.IgnoreMinutesBeforeTimeIn);
            // The language is static, so it goes back to English once the Arabic name has been
            // checked.
            AppConfiguration.CurrentLanguage = Languages.Arabic;
            Assert.Equal("مرن", repo.GetEmployeeShiftType(7, new DateTime(2026, 1, 10), 1));
            AppConfiguration.CurrentLanguage = Languages.English;
            Assert.Equal("Flexible", repo.GetEmployeeShiftType(7, new DateTime(2026, 1, 10), 1));
            Assert.Equal("16:00", repo.GetEmployeeOverTimeMinutes(7, new DateTime(2026, 1, 10), 1, out var overTimeTo, out var shiftCode));
            Assert.Equal(("18:30", 3), (overTimeTo, shiftCode));
            Assert.Equal(600, repo.GetEmployeeWorkMinutes(7, new DateTime(2026, 1, 10), 1, out var acTimeIn, out _));
            Assert.Equal("07:50", acTimeIn);
            // Employee 8 has no attendance row, so the expected over minutes are 0 rather than an
            // exception.
            Assert.Equal(0, repo.GetEmployeeOverMinutes(8, new DateTime(2026, 1, 10), 1));
            Assert.Equal((byte?)4, repo.GetEmployeeLocationCode(7));
            Assert.Equal(("S1", "P9"), (repo.GetEmployeeSectionCode(7), repo.GetEmployeePosition(7)));
        }

        [Fact]
        public void AttendanceDateOnOrAfterStartPeriod_ReadsNextMonthsTable()
        {
            // Each month table gets two rows, dated 25 and 12 March, so the result shows which
            // table the date and start period select.
            _db.Execute(AttendTable("202603", 10, "2026-03-25") + AttendTable("202604", 45, "2026-03-25") +
                AttendTable("202603", 20, "2026-03-12") + AttendTable("202604", 30, "2026-03-12") +
                "insert into wf_permissionrequest values (1);");
            var repo = CreateUnitOfWork().EmployeeRepo;

            // With start period 21, 25 March is on or after the 21st, so the April table's 45 is
            // read; 12 March stays in March and reads 20; start period 1 with 25 March reads
            // March's 10.
            Assert.Equal(45, repo.GetEmployeeOverMinutes(7, new DateTime(2026, 3, 25), 21));
            Assert.Equal(20, repo.GetEmployeeOverMinutes(7, new DateTime(2026, 3, 12), 21));
            Assert.Equal(10, repo.GetEmployeeOverMinutes(7, new DateTime(2026, 3, 25), 1));
            // GetEmployeeAttendance shifts the month only for a start period above 15.
            Assert.Equal(5, repo.GetEmployeeAttendance(7, new DateTime(2026, 3, 12), 10, 1).ComeLateMinutes);
            // Only one wf_permissionrequest row exists, holding 1; passing 2 as the last argument
            // yields null.
            Assert.Null(repo.GetEmployeeAttendance(7, new DateTime(2026, 3, 12), 10, 2));
        }

        [Fact]
        public void PayrollSwitch_ReadsThePayrollDatabase()
        {
            // A second database stands in for the payroll server; it needs the dbo schema and the
            // built-ins because the fixture only sets them up for the branch database.
            var payroll = DatabaseFixture.CreateDatabase();
            DatabaseFixture.Execute(payroll, "create schema dbo;" + DatabaseFixture.BuiltinsSql + AttendTable("202605", 55, "2026-05-10"));
            ConnectionManager.PayrollConnectionString = payroll;
            _db.Execute(AttendTable("202605", 15, "2026-05-10") + "insert into configparameter values ('ReadTimeAttandancePayRoll', 'false');");
            var repo = CreateUnitOfWork().EmployeeRepo;

            Assert.Equal(15, repo.GetEmployeeOverMinutes(7, new DateTime(2026, 5, 10), 1));
            _db.Execute("update configparameter set configvalue = 'true' where configkey = 'ReadTimeAttandancePayRoll'");
            Assert.Equal(55, repo.GetEmployeeOverMinutes(7, new DateTime(2026, 5, 10), 1));
            // The configuration row is removed so later tests in the class read the branch tables
            // again.
            _db.Execute("delete from configparameter");
        }

        [Fact]
        public void HolidaysAndDaysOff_ComeFromTheirTables()
        {
            _db.Execute("insert into holidaysmap values ('2026-07-01', 'Feast'), ('2026-07-02', '');" +
                "insert into employeesextend values (7, 1); insert into timescheduletypes values (1, 7, 1);" +
                AttendTable("202607", 0, "2026-07-03", "OF") + AttendTable("202607", 0, "2026-07-04") + "insert into vacationtype values (2, 'OF');");
            var repo = CreateUnitOfWork().EmployeeRepo;

            Assert.True(repo.CheckHoliday(new DateTime(2026, 7, 1)));
            Assert.False(repo.CheckHoliday(new DateTime(2026, 7, 2)));
            // July 3 has no holidaysmap row, even though its attendance row is marked OF.
            Assert.False(repo.CheckHoliday(new DateTime(2026, 7, 3)));
            // The schedule's days off are Friday (7) and Saturday (1); a week starts on Saturday.
            Assert.True(repo.CheckDayOff(7, new DateTime(2026, 7, 3)));
            Assert.True(repo.CheckDayOff(7, new DateTime(2026, 7, 4)));
            Assert.False(repo.CheckDayOff(7, new DateTime(2026, 7, 5)));
            // Employee 8 has no employeesextend row, so no schedule and no day off.
            Assert.False(repo.CheckDayOff(8, new DateTime(2026, 7, 3)));
            // July 3's attendance department is OF, which the vacationtype table lists, so it
            // counts as a day off in attendance; July 4's department is W.
            Assert.True(repo.CheckDayOffAttendance(7, new DateTime(2026, 7, 3), 1));
            Assert.False(repo.CheckDayOffAttendance(7, new DateTime(2026, 7, 4), 1));
        }
    }
}
