/*
 * Exercises CombinedVacationRequestAppService against the shared test database. It covers saving
 * combined requests for one or several employees and editing them, along with the rules on
 * overlaps, balances, repeats, yearly maximums, months of service and going above the balance.
 * Each test seeds its own rows with Seed and SetConfig from WfCommonLookupTests and builds a fresh
 * service. It then reads the stored parts, signatures and audit rows back through separate
 * contexts. Rows and configuration stay in the database between tests, so audit checks count only
 * rows added after a snapshot, and each test sets the configuration keys it depends on.
 */
using BLL.Workflow.AppServices;
using BLL.Workflow.AppServices.AttendanceRequests;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AccessPrivileges;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.AttendanceRequests.Resource;
using SST.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static Workflow.Tests.WfCommonLookupTests;

namespace Workflow.Tests
{
    // Combined vacation requests and the vacation balance rules. The tests of the class share
    // one database, so each uses its own employees.
    public class CombinedVacationRequestTests : IClassFixture<DatabaseFixture>
    {
        private const int VacationRequestType = 11;
        private const int AdminUser = 1;
        private const int HrHeadUser = 50;
        private const int HrHeadUserType = 5;
        private const int AnnualType = 1;

        /// <summary>
        /// xUnit builds the class anew for every test, so this runs before each one, and the
        /// request-type check keeps the shared seed from being added more than once per database.
        /// </summary>
        public CombinedVacationRequestTests(DatabaseFixture db)
        {
            // These static settings are set ahead of the early return, so they hold in every test
            // even when the seed is skipped.
            AppConfiguration.CurrentLanguage = Languages.English;
            AppConfiguration.CountryCode = "SA";
            AppConfiguration.IsHijri = false;
            using (var context = new WorkflowContext())
            {
                if (context.WF_RequestType.Any(p => p.RequestTypeId == VacationRequestType))
                    return;
            }
            // The admin adds requests for section S1; the HR head signs the vacation track 1, whose
            // own step (user type 1) nobody signs. Track 2 needs a user type nobody holds.
            Seed(new WfRequestType { RequestTypeId = VacationRequestType, RequestTypeName = "Vacation" },
                new VacationType { VacationCode = AnnualType, Name = "Annual", Arabic_Name = "سنوية" },
                new SecurityUser { SecurityUserCode = AdminUser, Active = true },
                new UserSectionPrivilege { SecurityUserCode = AdminUser, SectionCode = "S1" },
                new Employee { EmployeeCode = 900, Name = "Hana", SectionCode = "S1" },
                new SecurityUser { SecurityUserCode = HrHeadUser, EmployeeCode = 900, UserTypeCode = HrHeadUserType, Active = true },
                new WfTrack
                {
                    TrackId = 1, RequestTypeId = VacationRequestType,
                    WfTrackDetails = new List<WfTrackDetail>
                    {
                        new WfTrackDetail { StepNumber = 1, UserTypeId = 1 },
                        new WfTrackDetail { StepNumber = 2, UserTypeId = HrHeadUserType }
                    }
                },
                new WfTrack
                {
                    TrackId = 2, RequestTypeId = VacationRequestType,
                    WfTrackDetails = new List<WfTrackDetail> { new WfTrackDetail { StepNumber = 1, UserTypeId = 7 } }
                });
        }

        /// <summary>
        /// Each call opens a new WorkflowContext and hands one UnitOfWork to both the vacation
        /// service and its WfCommonAppService. A second call in the same test therefore starts with
        /// nothing tracked from the first.
        /// </summary>
        private static CombinedVacationRequestAppService CreateVacationService()
        {
            var mapper = CreateMapper();
            var unitOfWork = new UnitOfWork(new WorkflowContext());
            return new CombinedVacationRequestAppService(unitOfWork, mapper, new WfCommonAppService(unitOfWork, mapper));
        }

        // Employees of section S1 on the given track.
        private static void SeedEmployees(int trackId, params int[] employeeCodes)
        {
            // EmployeeTrackId reuses the employee code, so codes must differ across every test
            // sharing the database.
            Seed(employeeCodes.SelectMany(p => new object[]
            {
                new Employee { EmployeeCode = p, Name = "Employee " + p, SectionCode = "S1", HiringDate = new DateTime(2015, 1, 1) },
                new WfEmployeeTrack { EmployeeTrackId = p, EmployeeCode = p, TrackId = trackId }
            }).ToArray());
        }

        /// <summary>
        /// DaysCount counts both bounds, so 2035-03-01 to 2035-03-03 gives 3. An id of 0 marks a
        /// new part, and an edit passes a saved part's id to keep that part.
        /// </summary>
        private static CombinedVacationsRequestDetailDto Part(string from, string to, long id = 0, int type = AnnualType)
        {
            var fromDate = DateTime.Parse(from);
            var toDate = DateTime.Parse(to);
            return new CombinedVacationsRequestDetailDto { VacationRequestId = id, VacationTypeId = type, FromDate = fromDate, ToDate = toDate, DaysCount = (toDate - fromDate).Days + 1 };
        }

        /// <summary>
        /// EmployeeCodes is a comma-separated list such as "101,102". AddBy is the admin, whose
        /// section privilege covers S1, where SeedEmployees places everyone.
        /// </summary>
        private static CombinedVacationRequestDto Request(string employeeCodes, params CombinedVacationsRequestDetailDto[] parts)
        {
            return new CombinedVacationRequestDto
            {
                EmployeeCodes = employeeCodes,
                AddBy = AdminUser,
                AddDate = DateTime.Today,
                CombinedVacationsRequestDetails = parts.ToList()
            };
        }

        /// <summary>
        /// Rows are ordered by id, so they come back in insertion order, which lets the first test
        /// pair them by employee.
        /// </summary>
        private static List<VacationRequest> Parts(params int[] employeeCodes)
        {
            using (var context = new WorkflowContext())
                return context.WF_VacationRequest.Where(p => employeeCodes.Contains(p.EmployeeId)).OrderBy(p => p.VacationRequestId).ToList();
        }

        /// <summary>
        /// Returns every row of the shared audit table in id order, and tests compare against a
        /// count taken before the call.
        /// </summary>
        private static List<AuditLog> AuditRows()
        {
            using (var context = new WorkflowContext())
                return context.AuditLog.OrderBy(p => p.AuditLogId).ToList();
        }

        private static List<VacationRequestSignature> Signatures(params long[] vacationRequestIds)
        {
            using (var context = new WorkflowContext())
                return context.WF_VacationRequestSignature.Where(p => vacationRequestIds.Contains(p.VacationRequestId)).OrderBy(p => p.VacationRequestSignatureId).ToList();
        }

        [Fact]
        public async Task Save_ForTwoEmployees_GivesEachAUnitWithItsPartsChainAndAudit()
        {
            SeedEmployees(1, 101, 102);
            var auditBefore = AuditRows().Count;

            await CreateVacationService().SaveVacationRequest(Request("101,102", Part("2035-03-01", "2035-03-03"), Part("2035-03-10", "2035-03-11")));

            var parts = Parts(101, 102);
            Assert.Equal(new[] { 101, 101, 102, 102 }, parts.Select(p => p.EmployeeId));
            // The counts 3 and 2 are the inclusive lengths of 1 to 3 March and 10 to 11 March.
            Assert.Equal(new[] { 3d, 2d, 3d, 2d }, parts.Select(p => p.DaysCount));
            // Both parts of one employee share a unit number, while the two employees get
            // different ones.
            Assert.Equal(parts[0].UnitNumber, parts[1].UnitNumber);
            Assert.Equal(parts[2].UnitNumber, parts[3].UnitNumber);
            Assert.NotEqual(parts[0].UnitNumber, parts[2].UnitNumber);
            Assert.All(parts, p => Assert.Equal(1, p.TrackCode));
            // One chain per employee, on the request's last part: the HR head signs now.
            var signatures = Signatures(parts.Select(p => p.VacationRequestId).ToArray());
            Assert.Equal(new[] { parts[1].VacationRequestId, parts[3].VacationRequestId }, signatures.Select(p => p.VacationRequestId));
            Assert.All(signatures, p => Assert.Equal((HrHeadUser, 0, 1), (p.UserId, p.Turn, p.StepNumber)));
            // Four parts and two signatures added.
            var audit = AuditRows().Skip(auditBefore).ToList();
            Assert.Equal(4, audit.Count(p => p.TableName == "wf_vacationrequest" && p.Action == "Added"));
            Assert.Equal(2, audit.Count(p => p.TableName == "wf_vacationrequestsignature" && p.Action == "Added"));
            // Audit key values are JSON with lower-case column names, for example
            // {"vacationrequestid":42}.
            Assert.Contains(audit, p => p.KeyValues == "{\"vacationrequestid\":" + parts[0].VacationRequestId + "}");
        }

        [Fact]
        public async Task Save_FailingForTheSecondEmployee_SavesNothingForTheFirst()
        {
            SeedEmployees(1, 111);
            SeedEmployees(2, 112);
            var auditBefore = AuditRows().Count;

            // Employee 112's track needs a signer (user type 7) nobody is, found after 111's parts
            // were committed inside the batch's transaction.
            var error = await Assert.ThrowsAsync<CustomException>(() => CreateVacationService().SaveVacationRequest(Request("111,112", Part("2035-04-01", "2035-04-02"))));

            // The message is the resource format filled with the missing user type, 7.
            Assert.Equal(string.Format(Models.Workflow.Resource.ValidationMessageRes.MsgEmployeeInTrackNotFound, 7), error.Message);
            // Nothing for 111 remains, neither parts nor audit rows, so the whole batch was rolled
            // back.
            Assert.Empty(Parts(111, 112));
            Assert.Equal(auditBefore, AuditRows().Count);
        }

        [Fact]
        public async Task Save_OverlappingParts_AreRefused()
        {
            SeedEmployees(1, 131);
            // This row is written straight to the table, outside the service, and covers 10 to 12
            // June under unit 9001.
            Seed(new VacationRequest { EmployeeId = 131, UnitNumber = 9001, VacationTypeId = AnnualType, FromDate = new DateTime(2035, 6, 10), ToDate = new DateTime(2035, 6, 12), AddDate = DateTime.Today });
            var service = CreateVacationService();

            // Parts of one request may not share even their bounds' day.
            var withinRequest = await Assert.ThrowsAsync<CustomException>(() => service.SaveVacationRequest(Request("131", Part("2035-05-01", "2035-05-05"), Part("2035-05-05", "2035-05-09"))));
            // The message is the overlap text followed by "(label:131)" naming the employee.
            Assert.Equal(CombinedVacationRequestRes.MsgCantOverlappingVacation + "(" + CombinedVacationRequestRes.EmployeeCodeLabel + ":131)", withinRequest.Message);
            // Nor overlap the employee's other requests.
            var withSaved = await Assert.ThrowsAsync<CustomException>(() => service.SaveVacationRequest(Request("131", Part("2035-06-12", "2035-06-14"))));
            Assert.StartsWith(CombinedVacationRequestRes.MsgEmployeeHaveOverlappedRequests, withSaved.Message);
            // Only the seeded row is left, so neither refused request stored a part.
            Assert.Single(Parts(131));
        }

        [Fact]
        public async Task Edit_DeletesThePartNoLongerInTheRequest()
        {
            SeedEmployees(1, 121);
            var add = Request("121", Part("2035-07-01", "2035-07-02"), Part("2035-07-10", "2035-07-12"));
            // A file on the new unit lets the test check later that an edit with no file list
            // leaves it in place.
            add.RequestsFiles = new List<RequestsFileDto> { new RequestsFileDto { FileName = "note.pdf", RequestTypeCode = VacationRequestType } };
            await CreateVacationService().SaveVacationRequest(add);
            var saved = Parts(121);
            var auditBefore = AuditRows().Count;

            // The edit keeps the first part, two days longer, and drops the second, which held the
            // chain: the chain is built again on the kept part.
            var edit = Request(null, Part("2035-07-01", "2035-07-04", saved[0].VacationRequestId));
            // An edit names the single employee by EmployeeId and the unit by UnitNumber, and
            // leaves EmployeeCodes null.
            edit.EmployeeId = 121;
            edit.UnitNumber = saved[0].UnitNumber;
            edit.ModifiedBy = AdminUser;
            await CreateVacationService().SaveVacationRequest(edit);

            var part = Assert.Single(Parts(121));
            // The kept part has the same id, an end moved to 4 July, and 4 days for 1 to 4 July
            // inclusive.
            Assert.Equal((saved[0].VacationRequestId, new DateTime(2035, 7, 4), 4d), (part.VacationRequestId, part.ToDate, part.DaysCount));
            // Of the signatures on both old ids, only those on the kept part are left.
            Assert.Equal(new[] { part.VacationRequestId }, Signatures(saved[0].VacationRequestId, saved[1].VacationRequestId).Select(p => p.VacationRequestId));
            var audit = AuditRows().Skip(auditBefore).ToList();
            Assert.Contains(audit, p => p.Action == "Deleted" && p.TableName == "wf_vacationrequest" && p.KeyValues.Contains(saved[1].VacationRequestId.ToString()));
            Assert.Contains(audit, p => p.Action == "Deleted" && p.TableName == "wf_vacationrequestsignature");
            // The single Modified row carries only changed columns: dayscount goes from 2 to 4,
            // and the unchanged fromdate is absent.
            var modified = Assert.Single(audit, p => p.Action == "Modified" && p.TableName == "wf_vacationrequest");
            Assert.Contains("\"dayscount\":2", modified.OldValues);
            Assert.Contains("\"dayscount\":4", modified.NewValues);
            Assert.DoesNotContain("fromdate", modified.OldValues);
            // The edit sent no file list, so the unit keeps its files.
            using (var context = new WorkflowContext())
                Assert.Equal("note.pdf", context.WF_RequestsFiles.Single(p => p.RequestId == part.UnitNumber).FileName);
        }

        /// <summary>
        /// Monthly rows give annual T = 2m, so a request in month 5 reads 10. A 13 March start
        /// reads month 2 (4) plus 12/30 of the 2.5 due a month (1), giving 5. A 5 January start
        /// reads P (5) plus 4/30 of 2.5, giving 5.333. Day-off reads month 2 (2) plus 20/30 of 3
        /// (2), giving 4. Holidays read month 12, 10 + 12 = 22. Other reads T at month 4 (24) or
        /// month 5 (25).
        /// </summary>
        [Theory]
        [InlineData(1, 2, "2031-05-01", "2031-05-03", 10)]          // annual, request month 5
        [InlineData(1, 10, "2031-03-13", "2031-03-14", 5)]          // vacation start: month 2 plus 12 days of 2.5 a month
        [InlineData(1, 10, "2031-01-05", "2031-01-06", 5.333)]      // start in January: previous year-end plus 4 days
        [InlineData(2, 11, "2031-03-01", "2031-03-20", 4)]          // day-off, vacation end: month 2 plus 20 days of 3 a month
        [InlineData(3, 3, "2031-05-01", "2031-05-03", 22)]          // holidays, month that ends the year (12)
        [InlineData(8, 1, "2031-05-01", "2031-05-03", 24)]          // other, start of year: last closed month (4)
        [InlineData(8, 4, "2031-05-01", "2031-05-03", 25)]          // other, current payroll month (5)
        [InlineData(5, 2, "2031-05-01", "2031-05-03", 0)]           // a code without a balance
        public void Balance_ForEachCollectCodeAndCalcPeriod(int collectCode, int calcPeriod, string from, string to, double expected)
        {
            // Month 4 of 2031 is the last closed month the "other" start-of-year case reads. It is
            // added only once, because the theory runs once per data row.
            using (var context = new WorkflowContext())
                if (!context.ClosingMonths.Any(p => p.ClosingYear == 2031))
                    Seed(new DAL.Workflow.Entities.Salary.ClosingMonths { ClosingYear = 2031, ClosingMonth = 4 });
            // All four calc-period keys get the same value, so whichever collect code a row uses
            // reads that row's period.
            foreach (var key in new[] { ConfigParametersKeys.VacBalanceCalcPeriod, ConfigParametersKeys.VacDayoffBalanceCalcPeriod, ConfigParametersKeys.VacHolidayBalanceCalcPeriod, ConfigParametersKeys.VacOtherBalanceCalcPeriod })
                SetConfig(key, calcPeriod.ToString());
            SetConfig(ConfigParametersKeys.WFMonthOfEndYear, "12");
            var balances = Enumerable.Range(1, 12).Select(m => new VacationsBalancesModel
            {
                Year = 2031, Month = m,
                PAnnual = 5, TAnnual = m * 2, DueAnnual = 2.5,
                PDayOff = 1, TDayOff = m, DueDayOff = 3,
                PHolidays = 2, THolidays = 10 + m, DueHolidays = 0,
                POther = 3, TOther = 20 + m, DueOther = 1.5
            }).ToList();

            var balance = CreateVacationService().GetEmployeeVacationBalance(balances, new DateTime(2031, 5, 10), null, collectCode,
                DateTime.Parse(from), null, DateTime.Parse(to), null, 12);

            // Assert.Equal on doubles is exact, so 5.333 passes only when the result comes back
            // rounded to three places.
            Assert.Equal(expected, balance);
        }

        [Fact]
        public void BalanceSeperated_ReadsTheConfiguredSource()
        {
            // AnnualBalance2 is 9.5, and the month-1 row has P = 7 with 3 due a month. Employee
            // 141 appears in no other test.
            Seed(new EmployeeVacationDue { EmployeeCode = 141, DueYear = 2031, AnnualBalance2 = 9.5 },
                new VacationsBalance { EmployeeCode = 141, Year = 2031, Month = 1, PAnnual = 7, TAnnual = 8, DueAnnual = 3 });
            SetConfig(ConfigParametersKeys.VacBalanceCalcPeriod, "10");
            var service = CreateVacationService();
            Func<double> balance = () => service.GetEmployeeVacationBalanceSeperated(141, new DateTime(2031, 5, 10), null, 1, new DateTime(2031, 3, 13), null, new DateTime(2031, 3, 14), null);

            // 77: EmployeeVacationDue at the end of month 2.
            SetConfig(ConfigParametersKeys.WFVacationBalanceSource, "77");
            Assert.Equal(9.5, balance());
            // 78: VacationsBalances, read at month 0: the previous year-end 7 plus 12 days of 3 a month.
            SetConfig(ConfigParametersKeys.WFVacationBalanceSource, "78");
            // 7 + 12 × 3 / 30 = 7 + 1.2 = 8.2.
            Assert.Equal(8.2, balance());
            SetConfig(ConfigParametersKeys.WFVacationBalanceSource, "0");
            // With source 0 the expected balance is 0.
            Assert.Equal(0, balance());
        }

        /// <summary>
        /// Each earlier entry is "start:days", and true means refused. For 203, two years from the
        /// 10 March 2030 start end on 10 March 2032, so 1 March is refused and 10 March (204) is
        /// allowed. For 211, 2 to 4 July is 3 days inside July and is refused, while 28 to 30 June
        /// (212) falls in June.
        /// </summary>
        [Theory]
        [InlineData(201, 1, null, "2031-01-10:1", "2031-06-01", true)]               // yearly: again in the same year
        [InlineData(202, 1, null, "2030-01-10:1", "2031-06-01", false)]
        [InlineData(203, 1, 2, "2030-03-10:1", "2032-03-01", true)]                  // every 2 years from the last start
        [InlineData(204, 1, 2, "2030-03-10:1", "2032-03-10", false)]
        [InlineData(205, 2, null, "2020-01-01:1", "2031-06-01", true)]               // once
        [InlineData(206, 2, null, "", "2031-06-01", false)]
        [InlineData(207, 3, null, "2029-01-01:1", "2031-06-01", false)]              // twice
        [InlineData(208, 3, null, "2029-01-01:1,2030-01-01:1", "2031-06-01", true)]
        [InlineData(209, 5, 2, "2031-06-03:2", "2031-06-08", true)]                  // weekly: 2 days in the 7 before
        [InlineData(210, 5, 3, "2031-06-03:2", "2031-06-08", false)]
        [InlineData(211, 4, 3, "2031-07-02:3", "2031-07-20", true)]                  // monthly: 3 days in the month
        [InlineData(212, 4, 3, "2031-06-28:3", "2031-07-20", false)]
        public void RepeatRules(int employeeCode, int repeatCode, int? count, string earlier, string from, bool refused)
        {
            const int hajj = 2;
            // An empty string seeds nothing. Each pair becomes a hajj request that ends days − 1
            // after its start, so 2031-06-03:2 covers 3 to 4 June.
            Seed(earlier.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(':')).Select(p => (object)new VacationRequest
            {
                EmployeeId = employeeCode, UnitNumber = 8000 + employeeCode, VacationTypeId = hajj, FromDate = DateTime.Parse(p[0]),
                ToDate = DateTime.Parse(p[0]).AddDays(int.Parse(p[1]) - 1), DaysCount = int.Parse(p[1]), AddDate = DateTime.Today
            }).ToArray());
            SetConfig(ConfigParametersKeys.WFStartPeriodTransaction, "1");
            var vacationType = new VacationType { VacationCode = hajj, RepeatVacationTypeCode = repeatCode, RepeatVacationYearlyCount = count, CalcVacationYearlyFromTypeCode = 1 };

            var result = CreateVacationService().CheckEmployeeRepeatVacation(vacationType, new CombinedVacationRequestDto { EmployeeId = employeeCode }, hajj,
                DateTime.Parse(from), count.GetValueOrDefault());

            Assert.Equal(refused, result);
        }

        [Fact]
        public void YearlyMaximum_CountsRecordedLeavesAndRequestsInThePeriodYear()
        {
            const int mission = 3;
            // The year runs from 21 Dec 2030 to 20 Dec 2031: the 10 Dec leave is outside it.
            Seed(new LeaveTransaction { EmployeeCode = 161, VacationCode = mission, FromDate = new DateTime(2031, 1, 5), ToDate = new DateTime(2031, 1, 8), DaysCount = 4 },
                new LeaveTransaction { EmployeeCode = 161, VacationCode = mission, FromDate = new DateTime(2030, 12, 25), ToDate = new DateTime(2030, 12, 27), DaysCount = 3 },
                new LeaveTransaction { EmployeeCode = 161, VacationCode = mission, FromDate = new DateTime(2030, 12, 10), ToDate = new DateTime(2030, 12, 14), DaysCount = 5 },
                new VacationRequest { EmployeeId = 161, UnitNumber = 7001, VacationTypeId = mission, FromDate = new DateTime(2031, 5, 1), ToDate = new DateTime(2031, 5, 8), DaysCount = 8, AddDate = DateTime.Today },
                new LeaveTransaction { EmployeeCode = 162, VacationCode = mission, FromDate = new DateTime(2031, 2, 1), ToDate = new DateTime(2031, 2, 9), DaysCount = 9 });
            // Start day 21 gives a period year of 21 Dec 2030 to 20 Dec 2031, which the last
            // assertion reads back from the model.
            SetConfig(ConfigParametersKeys.WFStartPeriodTransaction, "21");
            var service = CreateVacationService();
            var vacationType = new VacationType { VacationCode = mission, MaximumDaysConsumedPerYear = 10 };
            // Leaves and requests are each held against the maximum separately, not summed: 161
            // with 2 days would total 17 yet passes. A total of exactly 10 (8 + 2) is still
            // allowed.
            Func<int, double, bool> overMaximum = (employeeCode, days) => service.CheckVacationCountMoreMaxDaysPerYear(vacationType,
                new CombinedVacationRequestDto { EmployeeId = employeeCode }, new CombinedVacationsRequestDetailDto { FromDate = new DateTime(2031, 6, 1), DaysCount = days });

            Assert.False(overMaximum(161, 2));   // leaves 7 + 2, requests 8 + 2
            Assert.True(overMaximum(161, 3));    // requests 8 + 3
            Assert.True(overMaximum(162, 2));    // leaves 9 + 2
            var model = new CombinedVacationRequestDto { EmployeeId = 161 };
            // This call passes no days and is made only to read the period it writes onto the
            // model's FromDate and ToDate.
            service.CheckVacationCountMoreMaxDaysPerYear(vacationType, model, new CombinedVacationsRequestDetailDto { FromDate = new DateTime(2031, 6, 1) });
            Assert.Equal((new DateTime(2030, 12, 21), new DateTime(2031, 12, 20)), (model.FromDate.Value, model.ToDate.Value));
        }

        [Fact]
        public void HiringMonths_CountWholeMonthsOfService()
        {
            Seed(new Employee { EmployeeCode = 171, HiringDate = new DateTime(2031, 1, 15) }, new Employee { EmployeeCode = 172 });
            var service = CreateVacationService();

            // Hired 15 January and checked 20 July gives six whole months, so 6 passes and 7
            // fails.
            Assert.True(service.CheckEmployeeHiringFromMonths(6, 171, new DateTime(2031, 7, 20)));
            Assert.False(service.CheckEmployeeHiringFromMonths(7, 171, new DateTime(2031, 7, 20)));
            // Employee 172 has no hiring date and fails even a one-month check.
            Assert.False(service.CheckEmployeeHiringFromMonths(1, 172, new DateTime(2031, 7, 20)));
        }

        /// <summary>
        /// Days above the balance: 10 − 7 = 3, which fits the annual allowance of 3, while 11 − 7 =
        /// 4 does not. Day-off allows 1 and holidays 0. With the flag set to false, no case is
        /// allowed.
        /// </summary>
        [Theory]
        [InlineData("true", 10, 7, 1, true)]     // annual: 3 days above the balance allowed
        [InlineData("true", 11, 7, 1, false)]
        [InlineData("true", 8, 7, 2, true)]      // day-off: 1 day
        [InlineData("true", 8, 7, 3, false)]     // holidays: none
        [InlineData("false", 8, 7, 1, false)]
        public void AboveBalanceAllowance(string allowed, double days, double balance, int collectCode, bool expected)
        {
            using (var context = new WorkflowContext())
            {
                var keys = new[] { "VacVacationAboveBalance", "VacAboveAnnualBalanceDaysCount", "VacAboveDayoffBalanceDaysCount", "VacAboveHolidayBalanceDaysCount" };
                // Old rows for these keys are removed first, so each theory row leaves exactly one
                // row per key.
                context.ConfigParameter.RemoveRange(context.ConfigParameter.Where(p => keys.Contains(p.ConfigKey)));
                context.ConfigParameter.AddRange(keys.Zip(new[] { allowed, "3", "1", "0" }, (key, value) => new ConfigParameter { ConfigKey = key, ConfigValue = value, ConfigCategory = 2 }));
                context.SaveChanges();
            }

            Assert.Equal(expected, CreateVacationService().CanTakeVacationAboveBalance(days, balance, collectCode));
        }
    }
}
