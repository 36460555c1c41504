/*
 * Tests the final sign-off of overtime requests. It covers preparing the figures from a day's
 * attendance row, saving approvals and refusals step by step, costing approved minutes, and
 * listing waiting requests. The constructor seeds shared lookup rows and creates the January 2026
 * attendance table once per database. Helpers add an employee with an evening-type request, its
 * signature steps and its attendance, and each test calls a freshly built app service. Config
 * switches a test turns on are set back in finally blocks because the config table outlives the
 * test.
 */
using BLL.Workflow.AppServices.AdministrativeRequests;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.Salary;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AdministrativeRequests.Resource;
using Models.Workflow.Resource;
using SST.Exceptions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static Workflow.Tests.WfCommonLookupTests;

namespace Workflow.Tests
{
    public class OverTimeFinalSignatureTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture _db;

        // Rows every test reads: statuses, the morning (8), evening (9) and combined (11) types,
        // the 08:00-16:00 shift, the final sign-off request type (refusals need a comment), two
        // users, and January 2026's attendance table.
        public OverTimeFinalSignatureTests(DatabaseFixture db)
        {
            _db = db;
            // The language is a shared static that other test classes set to Arabic, so it is set
            // here before each test.
            AppConfiguration.CurrentLanguage = Languages.English;
            using (var context = new WorkflowContext())
            {
                // xUnit builds a new instance for every test; without this guard the second test
                // would insert the same keys again and fail to create the existing table.
                if (context.OverTimeType.Any())
                    return;
            }
            Seed(new WfRequestStatus { RequestStatusCode = 0, RequestStatusNameEn = "Pending" },
                new WfRequestStatus { RequestStatusCode = 1, RequestStatusNameEn = "Approved" },
                new WfRequestStatus { RequestStatusCode = 2, RequestStatusNameEn = "Refused" },
                new OverTimeType { OverTimeTypeCode = 8, Name = "Morning", FromTime = new TimeSpan(6, 0, 0), ToTime = new TimeSpan(18, 0, 0), Factor = 1.25 },
                new OverTimeType { OverTimeTypeCode = 9, Name = "Evening", FromTime = new TimeSpan(18, 0, 0), ToTime = new TimeSpan(6, 0, 0), Factor = 1.5 },
                new OverTimeType { OverTimeTypeCode = 11, Name = "Morning and evening", Factor = 1 },
                new ShiftsTypes { ShiftCode = 3, Name = "Day", ShiftTimeFrom = "08:00", ShiftTimeTo = "16:00", ShiftTimeTypeCode = 1, WorkingHours = 8 },
                new WfRequestType { RequestTypeId = 20, RequestTypeNameEn = "Final overtime", SignatureRefusedComentMandatory = true },
                new SecurityUser { SecurityUserCode = 1, UserName = "u1" }, new SecurityUser { SecurityUserCode = 2, UserName = "u2" });
            // Requested minutes are bounded between 1 and 4 hours: 30 minutes fails the minimum
            // and 300 fails the 4-hour maximum in the refusal test.
            SetConfig(ConfigParametersKeys.WFStartPeriodTransaction, "1");
            SetConfig(ConfigParametersKeys.WFMinOverTimeHoursCount, "1");
            SetConfig(ConfigParametersKeys.WFMaxOverTimeHoursCount, "4");
            // The table name carries year and month (2026, 01) to match the January request dates
            // the helpers use.
            db.Execute("create table dbo.TimeAttend202601 (EmployeeCode int, Date date, AcTimeIn varchar(5), AcTimeOut varchar(5), ShiftCode int," +
                " OverMinutes int, WorkMinutes int, ComeLateMinutes int, ShortMinutes int, Department varchar(10))");
        }

        private static OverTimeRequestFinalSignaturesAppService CreateService()
        {
            return new OverTimeRequestFinalSignaturesAppService(new UnitOfWork(new WorkflowContext()), CreateMapper());
        }

        // The employee's attendance on a January day of the shift: out at timeOut.
        private void Attend(int employeeCode, int day, string timeOut, int overMinutes)
        {
            // Each row has time in 07:50 on shift 3 (08:00-16:00) with 600 worked minutes, so only
            // timeOut and overMinutes vary between tests.
            _db.Execute($"insert into dbo.TimeAttend202601 values ({employeeCode}, '2026-01-{day:00}', '07:50', '{timeOut}', 3, {overMinutes}, 600, 0, 0, 'W')");
        }

        // The employee and a request of the evening type from 16:00 on a January day.
        private static OverTimeRequest Request(long id, int employeeCode, int day, double minutes)
        {
            Seed(new Employee { EmployeeCode = employeeCode, Name = "Employee " + employeeCode });
            // TimeTo is 16:00 plus the minutes, so 120 minutes gives 16:00-18:00.
            return new OverTimeRequest
            {
                OverTimeRequestId = id, EmployeeId = employeeCode, RequestDate = new DateTime(2026, 1, day), OvertimeTypeCode = 9,
                TimeFrom = new TimeSpan(16, 0, 0), TimeTo = new TimeSpan(16, 0, 0).Add(TimeSpan.FromMinutes(minutes)), MinutesCount = minutes
            };
        }

        /// <summary>
        /// Turn values as the tests use them: 0 is the step whose turn it is, 1 a step already
        /// acted on, and 2 a step still waiting.
        /// </summary>
        private static OverTimeRequestFinalSignature Step(long id, long requestId, int step, int userId, int turn)
        {
            return new OverTimeRequestFinalSignature { OverTimeRequestFinalSignatureId = id, OverTimeRequestId = requestId, StepNumber = step, UserId = userId, Turn = turn };
        }

        private static void Expect(string message, OverTimeRequestFinalSignatureDto dto)
        {
            // Passes only if the save throws a CustomException whose message equals the given text
            // exactly.
            Assert.Equal(message, Assert.Throws<CustomException>(() => CreateService().SaveOverTimeFinalSignature(dto)).Message);
        }

        [Fact]
        public async Task PrepareOverTimeFinal_GivesTheAttendanceWindowAndCapsTheMinutes()
        {
            // A 120-minute request from 16:00, but the employee left at 18:30 with 150 over
            // minutes.
            Seed(Request(100, 10, 10, 120), Step(101, 100, 1, 1, 0));
            Attend(10, 10, "18:30", 150);

            var result = await CreateService().PrepareOverTimeFinal(100);

            // The window runs from the shift end to the time out. The attended 150 minutes are
            // reported, but the actual minutes stay capped at the requested 120, with the evening
            // factor 1.5.
            Assert.Equal(("16:00", "18:30"), (result.OverTimeRequestFinalSignature.OverTimeFromAttandance, result.OverTimeRequestFinalSignature.OverTimeToAttandance));
            Assert.Equal((150d, 120d, 1.5), (result.OverMinutes, result.OverTimeRequestFinalSignature.ActualMinutes.Value, result.Factor));

            // Attendance only: all attended minutes count, and the window's type is derived again
            // (morning and evening), split 120 + 30.
            SetConfig(ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly, "true");
            try
            {
                var fromAttendance = (await CreateService().PrepareOverTimeFinal(100)).OverTimeRequestFinalSignature;
                Assert.Equal((150d, 11, 120d, 30d), (fromAttendance.ActualMinutes.Value, fromAttendance.OvertimeTypeCode,
                    fromAttendance.ActualMinutesMorning.Value, fromAttendance.ActualMinutesEvening.Value));
            }
            finally
            {
                SetConfig(ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly, "false");
            }
        }

        [Fact]
        public async Task BeforeShiftOvertime_WithoutTimeIn_CountsTheAttendanceMinutes()
        {
            var request = Request(700, 70, 17, 90);
            (request.OvertimeTypeCode, request.TimeFrom, request.TimeTo) = (8, new TimeSpan(6, 0, 0), new TimeSpan(7, 30, 0));
            Seed(request, Step(701, 700, 1, 1, 0));
            _db.Execute("insert into dbo.TimeAttend202601 values (70, '2026-01-17', '', '17:30', 3, 90, 570, 0, 0, 'W')");
            SetConfig(ConfigParametersKeys.WfCalculateOvertimeBeforeShift, "true");
            try
            {
                Assert.Equal(90d, (await CreateService().PrepareOverTimeFinal(700)).OverMinutes);
                // The DTO carries no ActualMinutes; the saved step still ends up with the 90
                // attended minutes, as checked below.
                CreateService().SaveOverTimeFinalSignature(new OverTimeRequestFinalSignatureDto
                {
                    OverTimeRequestFinalSignatureId = 701, OverTimeRequestId = 700, UserId = 1, Approved = 1, FromSaveIndex = true, SignatureDate = DateTime.Now
                });
            }
            finally
            {
                SetConfig(ConfigParametersKeys.WfCalculateOvertimeBeforeShift, "false");
            }

            using (var context = new WorkflowContext())
                Assert.Equal(90d, context.WF_OverTimeRequestFinalSignature.Single(p => p.OverTimeRequestFinalSignatureId == 701).ActualMinutes);
        }

        [Fact]
        public void SaveOverTimeFinalSignature_ApprovesAndGivesTheTurnToTheNextStep()
        {
            // Step 1 (user 1) has the turn and step 2 (user 2) waits.
            Seed(Request(200, 20, 11, 120), Step(201, 200, 1, 1, 0), Step(202, 200, 2, 2, 2));

            var next = CreateService().SaveOverTimeFinalSignature(new OverTimeRequestFinalSignatureDto
            {
                OverTimeRequestFinalSignatureId = 201, OverTimeRequestId = 200, UserId = 1, Approved = 1, ActualMinutes = 120, SignatureDate = DateTime.Now
            });

            // The returned 2 matches the next step, whose number and user are both 2.
            Assert.Equal(2, next);
            using (var context = new WorkflowContext())
            {
                var steps = context.WF_OverTimeRequestFinalSignature.Where(p => p.OverTimeRequestId == 200).OrderBy(p => p.StepNumber).ToList();
                // Step 1 becomes done and approved with its 120 minutes; step 2 takes the turn,
                // still unapproved and without minutes.
                Assert.Equal(new[] { (1, (byte)1, (double?)120), (0, (byte)0, null) }, steps.Select(p => (p.Turn, p.Approved, p.ActualMinutes)));
                // The request is not finally approved while a step remains.
                Assert.Equal(0, context.WF_OverTimeRequest.Single(p => p.OverTimeRequestId == 200).FinalApproval);
            }
        }

        [Fact]
        public void SaveOverTimeFinalSignature_RefusesWithItsMessage()
        {
            // Steps with turns 1, 0 and 2: done, current for user 2, and waiting for user 1.
            Seed(Request(300, 30, 12, 120), Step(301, 300, 1, 1, 1), Step(302, 300, 2, 2, 0), Step(303, 300, 3, 1, 2));
            OverTimeRequestFinalSignatureDto Dto(long id, int userId, double minutes) =>
                new OverTimeRequestFinalSignatureDto { OverTimeRequestFinalSignatureId = id, OverTimeRequestId = 300, UserId = userId, Approved = 1, ActualMinutes = minutes };

            // Each case trips a different check: a step already acted on, a step not yet in turn,
            // the wrong user, too few minutes, and too many minutes.
            Expect(WorkflowCommonRes.SignatureActionTaken, Dto(301, 1, 120));
            Expect(WorkflowCommonRes.SignatureNotPendingYourTurn, Dto(303, 1, 120));
            Expect(WorkflowCommonRes.SignatureNotPendingInThisUser, Dto(302, 1, 120));
            Expect(OverTimeRequestRes.MsgActualMinuteValidation, Dto(302, 2, 30));
            Expect(string.Format(OverTimeRequestRes.OverTimeRequired, 4), Dto(302, 2, 300));
            Expect(WorkflowCommonRes.MsgSignatureRefusedComentMandatory, new OverTimeRequestFinalSignatureDto
            {
                OverTimeRequestFinalSignatureId = 302, OverTimeRequestId = 300, UserId = 2, Approved = 2, FromSaveIndex = true
            });
        }

        [Fact]
        public void SaveOverTimeFinalSignature_WritesTheCostWithTheTypeFactor()
        {
            // A basic salary item of 9000 for employee 40 is what the cost is computed from.
            Seed(Request(400, 40, 13, 120), Step(401, 400, 1, 1, 0),
                new BasisConfiguration { BandCode = 1, Name = "Basic" }, new EmployeeSalaryItem { EmployeeCode = 40, BandCode = 1, ItemValue = 9000 });
            SetConfig(ConfigParametersKeys.WFMonthelyWorkingDays, "30");
            SetConfig(ConfigParametersKeys.WFDailyWorkingHours, "8");
            // With attendance only, the window and minutes in the DTO are written back to the
            // request, which is why TimeTo becomes 18:30 and the minutes become 150.
            SetConfig(ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly, "true");
            try
            {
                CreateService().SaveOverTimeFinalSignature(new OverTimeRequestFinalSignatureDto
                {
                    OverTimeRequestFinalSignatureId = 401, OverTimeRequestId = 400, UserId = 1, Approved = 1, ActualMinutes = 150, SignatureDate = DateTime.Now,
                    OvertimeTypeCode = 9, OverTimeFromAttandance = "16:00", OverTimeToAttandance = "18:30"
                });
            }
            finally
            {
                SetConfig(ConfigParametersKeys.WFOvertimeFinalFromTimeAttandanceOnly, "false");
            }

            using (var context = new WorkflowContext())
            {
                var request = context.WF_OverTimeRequest.Single(p => p.OverTimeRequestId == 400);
                // 150 minutes × 1.5; 2 whole hours × 1.5 = 3 hours at 9000 / 30 / 8 = 37.5 an hour.
                Assert.Equal((new TimeSpan(18, 30, 0), 150d, 225d, 3d, 112.5), (request.TimeTo.Value, request.MinutesCount,
                    request.MinutesCountAfterFactor.Value, request.HoursCountAfterFactor.Value, request.Cost.Value));
                // The single step was approved, so the request is finally approved.
                Assert.Equal((byte)1, request.FinalApproval);
            }
        }

        [Fact]
        public void CalculateEmployeesOvertimeFinal_ComputesEachWaitingRequest()
        {
            Seed(Request(500, 50, 14, 60), Step(501, 500, 1, 2, 0));
            // Request 510 has no times, only 180 minutes; its window still comes out as
            // 16:00-18:00 from the shift end and time out.
            Seed(new OverTimeRequest { OverTimeRequestId = 510, EmployeeId = 50, RequestDate = new DateTime(2026, 1, 15), OvertimeTypeCode = 9, MinutesCount = 180 },
                Step(511, 510, 1, 2, 0));
            Attend(50, 14, "18:00", 120);
            Attend(50, 15, "18:00", 120);

            var result = CreateService().CalculateEmployeesOvertimeFinal(new RequestSearchDto { SrchUserId = 2, SrchEmployeeId = 50 });

            // Actual minutes are the smaller of requested and attended: 60 for request 500, and
            // 120 for request 510 (180 requested, 120 attended).
            Assert.Equal(new[] { (500L, 120d, 60d, "16:00", "18:00"), (510L, 120d, 120d, "16:00", "18:00") },
                result.Select(p => (p.OverTimeRequestId.Value, p.OverMinutes, p.ActualMinutes.Value, p.OverTimeFromAttandance, p.OverTimeToAttandance)));
            Assert.All(result, p => Assert.Equal(("Day", "Evening"), (p.ShiftName, p.OvertimeTypeName)));
        }

        [Fact]
        public void PermissionDependentRequest_CountsOnlyThePartAfterTheShiftEnd()
        {
            var request = Request(600, 60, 16, 180);
            // DependOn 2 with PermissionRequestId ties the request to the 15:00-18:00 permission
            // seeded below.
            request.DependOn = 2;
            request.PermissionRequestId = 600;
            Seed(request, Step(601, 600, 1, 1, 0), new WF_PermissionRequest { PermissionRequestId = 600, TimeFrom = new TimeSpan(15, 0, 0), TimeTo = new TimeSpan(18, 0, 0) });
            Attend(60, 16, "18:00", 120);

            var details = CreateService().GetFinalSigWithDetails(601);

            // The shift ends at 16:00, so of the 15:00-18:00 permission only 16:00-18:00 counts.
            Assert.Equal((120d, 120d, "15:00:00", "18:00:00"), (details.OverMinutes, details.OverTimeRequestFinalSignature.ActualMinutes.Value,
                details.DependOnTimeFrom, details.DependOnTimeTo));
        }
    }
}
