/*
 * Tests lookups of the common workflow app service against the test database and holds the helpers
 * the other test classes share: a mapper built from the workflow profile, a service on a new
 * context, Seed, which inserts rows of any entity types in one save, and SetConfig, which replaces
 * a config key's value. The constructor sets the static language, country and calendar to Arabic,
 * SA and Gregorian because several lookups branch on them. xUnit builds a new instance per test,
 * so every test here starts from these values even after another test changed them.
 */
using AutoMapper;
using BLL.Workflow.AppServices;
using BLL.Workflow.Mapping;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AccessPrivileges;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.OrgStructure;
using DAL.Workflow.Entities.Salary;
using Models.Workflow.Resource;
using SST.Exceptions;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Workflow.Tests
{
    public class WfCommonLookupTests : IClassFixture<DatabaseFixture>
    {
        public WfCommonLookupTests(DatabaseFixture db)
        {
            AppConfiguration.CurrentLanguage = Languages.Arabic;
            AppConfiguration.CountryCode = "SA";
            AppConfiguration.IsHijri = false;
        }

        internal static IMapper CreateMapper()
        {
            return new MapperConfiguration(cfg => cfg.AddProfile<WorkflowProfile>()).CreateMapper();
        }

        internal static WfCommonAppService CreateService()
        {
            return new WfCommonAppService(new UnitOfWork(new WorkflowContext()), CreateMapper());
        }

        internal static void Seed(params object[] rows)
        {
            using (var context = new WorkflowContext())
            {
                // The context finds each row's entity set from its runtime type, so one call can
                // mix tables; a duplicate key fails the whole save.
                context.AddRange(rows);
                context.SaveChanges();
            }
        }

        internal static void SetConfig(string key, string value)
        {
            using (var context = new WorkflowContext())
            {
                // Old rows for the key are removed in the same save as the new one is added, so
                // the key ends up with exactly one row.
                context.ConfigParameter.RemoveRange(context.ConfigParameter.Where(p => p.ConfigKey == key));
                context.ConfigParameter.Add(new ConfigParameter { ConfigKey = key, ConfigValue = value });
                context.SaveChanges();
            }
        }

        [Fact]
        public void VacationTypes_AreFilteredAsEachListSays()
        {
            Seed(new VacationType { VacationCode = 1, Name = "Annual", RequestSystem = true, Closed = false },
                new VacationType { VacationCode = 2, Name = "Sick", RequestSystem = false, Closed = false },
                new VacationType { VacationCode = 3, Name = "Old", RequestSystem = true, Closed = true });
            var service = CreateService();

            // The request-system list keeps closed type 3 and leaves out sick type 2.
            Assert.Equal(new[] { 1, 3 }, service.GetVacationType().Select(p => p.VacationCode).OrderBy(p => p));
            var notClosed = service.GetVacationTypeNotClose();
            // The not-closed list starts with a code 0 entry for all vacations, then types 1 and
            // 2.
            Assert.Equal(new[] { 0, 1, 2 }, notClosed.Select(p => p.VacationCode));
            Assert.Equal("All Vacations", notClosed[0].Name);
        }

        [Fact]
        public void PermissionTypes_MarkOnlyTheConfiguredMissionType()
        {
            Seed(new TimePermissionsType { TimePermissionCode = 4, Name = "Personal" },
                new TimePermissionsType { TimePermissionCode = 5, Name = "Mission" });
            SetConfig(ConfigParametersKeys.WFPermissionMissionNo, "5");

            var types = CreateService().GetTimePermissionsType();

            Assert.Equal(new[] { false, true }, types.OrderBy(p => p.TimePermissionCode).Select(p => p.ShowMissionPlace));
        }

        [Fact]
        public void ClosingPeriod_FollowsTheLastClosedMonth()
        {
            // The last closed month is the latest by year and month, 2026/4, which is also the
            // last seeded row.
            Seed(new ClosingMonths { ClosingYear = 2025, ClosingMonth = 12 }, new ClosingMonths { ClosingYear = 2026, ClosingMonth = 3 },
                new ClosingMonths { ClosingYear = 2026, ClosingMonth = 4 });
            var service = CreateService();

            Assert.Equal(2026, service.GetClosingYear());
            Assert.Equal(4, service.GetClosingMonth());
            // After April the open months are 5 to 12, which Range(5, 8) produces.
            Assert.Equal(Enumerable.Range(5, 8), service.GetMonthsAfterClosingMonth().Select(p => p.LookupCode));
            var closing = service.GetClosingMonthAndYear();
            Assert.Equal((2026, 4), (closing.ClosingYear, closing.ClosingMonth));

            // A closed December opens the whole next year, in the Hijri calendar as well.
            Seed(new ClosingMonths { ClosingYear = 2026, ClosingMonth = 12 });
            Assert.Equal(2027, service.GetClosingYear());
            Assert.Equal(12, service.GetMonthsAfterClosingMonth().Count);
            AppConfiguration.IsHijri = true;
            // The expected Hijri year comes from a 2026 date with today's month and day, with the
            // day clamped to the month's length so 29 February becomes 28.
            var hijriYear = int.Parse(BLL.Workflow.Helper.DateUtilities.ConvertDateToHijri(new DateTime(2026, DateTime.UtcNow.Month, Math.Min(DateTime.UtcNow.Day, DateTime.DaysInMonth(2026, DateTime.UtcNow.Month))), 0).Substring(0, 4));
            Assert.Equal(hijriYear + 1, service.GetClosingYear());
        }

        [Fact]
        public void YearLists_RunFromTheSyncYear()
        {
            var year = DateTime.Now.Year;
            SetConfig(ConfigParametersKeys.SyncYear, (year - 2).ToString());
            SetConfig(ConfigParametersKeys.WorkBySeason, "True");
            SetConfig(ConfigParametersKeys.ClosingTransactionNumber, "3");
            var service = CreateService();

            var years = service.GetYears();
            // A sync year two back gives three years up to the current one; by season the last one
            // is named "year - year+1".
            Assert.Equal(new[] { year - 2, year - 1, year }, years.Select(p => p.LookupCode));
            Assert.Equal($"{year} - {year + 1}", years[2].LookupName);
            Assert.Equal(year + 1, service.GetDefaultYears().Last().LookupCode);
            Assert.Equal(new[] { 1, 2, 3 }, service.GetCalculationNumber());
            // ClosingTransactionNumber 3 gives the numbers 1 to 3 in both lists.
            Assert.Equal(new[] { 1, 2, 3 }, service.GetClosingCalculationNumber().Select(p => p.LookupCode));
            Assert.Equal(19, WfCommonAppService.GetYearForWorkBySeason().Count);
            // With the later date first, March 15 and January 10 are two months apart.
            Assert.Equal(2, service.GetMonthsBetween(new DateTime(2026, 3, 15), new DateTime(2026, 1, 10)));
        }

        [Fact]
        public void EmployeesOfUser_FollowPrivilegesAndHrStatus()
        {
            // User 1 is employee 10 in section S3 and has a privilege on S1 and a full-option
            // privilege on S2. Employee 13 has the inactive HR status and employee 14 is in S4,
            // where the user has no privilege.
            Seed(new HRStatus { HrstatusCode = 1, IsActive = true }, new HRStatus { HrstatusCode = 2, IsActive = false },
                new Section { SectionCode = "S1", Name = "Sales", ArabicName = "المبيعات" },
                new SecurityUser { SecurityUserCode = 1, EmployeeCode = 10 },
                new UserSectionPrivilege { SecurityUserCode = 1, SectionCode = "S1" },
                new UserSectionPrivilege { SecurityUserCode = 1, SectionCode = "S2", FullOption = true },
                new Employee { EmployeeCode = 10, Name = "Omar", SectionCode = "S3", HrstatusCode = 1, Active = 1 },
                new Employee { EmployeeCode = 11, Name = "Sara", SectionCode = "S1", HrstatusCode = 1 },
                new Employee { EmployeeCode = 12, Name = "Ali", SectionCode = "S2", HrstatusCode = 1, Active = 1 },
                new Employee { EmployeeCode = 13, Name = "Huda", SectionCode = "S1", HrstatusCode = 2, Active = 1 },
                new Employee { EmployeeCode = 14, Name = "Nour", SectionCode = "S4", HrstatusCode = 1, Active = 1 });
            var service = CreateService();

            var employees = service.GetEmployeesByUserPrivilegeOrFullOption(1);
            // In SA the HR status decides: 13 is left out, while 11 comes back even though its
            // Active flag is not set.
            Assert.Equal(new[] { 10, 11, 12 }, employees.Select(p => p.EmployeeCode));
            // The name is shown as "code - name" and, under Arabic, the section name is the Arabic
            // one.
            Assert.Equal(("11 - Sara", "المبيعات"), (employees[1].Name, employees[1].SectionName));
            // With the flag set, employee 11 drops out of the list.
            Assert.Equal(new[] { 10, 12 }, service.GetEmployeesByUserPrivilegeOrFullOption(1, true).Select(p => p.EmployeeCode));

            // In Egypt the Active flag decides instead of the HR status; names follow the language.
            AppConfiguration.CountryCode = "EG";
            AppConfiguration.CurrentLanguage = Languages.English;
            employees = service.GetEmployeesByUserPrivilegeOrFullOption(1);
            // Under EG, 13 comes back through its Active flag and 11, without one, drops out.
            Assert.Equal(new[] { 10, 12, 13 }, employees.Select(p => p.EmployeeCode));
            Assert.Equal("Sales", service.GetEmployeesByUserPrivilegeOrFullOption(1).Single(p => p.EmployeeCode == 13).SectionName);
            Assert.Equal("11 - Sara", service.GetEmployees(11).Single().Name);
            var info = service.GetEmployeeInfo(11);
            // The info carries both section names and the English name.
            Assert.Equal(("Sales", "المبيعات", "Sara"), (info.SectionName, info.SectionNameAr, info.English_Name));
        }

        [Fact]
        public void GuarantorsAndReplacements_ShareTheConfiguredUnitAndAreActive()
        {
            // Employee 24's department has the same code as the requester's section.
            Seed(new HRStatus { HrstatusCode = 3, IsActive = true },
                new Employee { EmployeeCode = 20, Name = "A", SectionCode = "G1", HrstatusCode = 3 },
                new Employee { EmployeeCode = 21, Name = "B", SectionCode = "G1", HrstatusCode = 3 },
                new Employee { EmployeeCode = 22, Name = "C", SectionCode = "G1" },
                new Employee { EmployeeCode = 23, Name = "D", SectionCode = "G2", HrstatusCode = 3 },
                new Employee { EmployeeCode = 24, Name = "E", SectionCode = "G3", DepartmentCode = "G1", HrstatusCode = 3 });
            SetConfig(ConfigParametersKeys.WFGuarantor, "32");
            SetConfig(ConfigParametersKeys.VacEmployeeReplacement, "32");

            var guarantors = CreateService().GetEmployeesGuarantor(20, 0);

            // Only 21 qualifies: 20 is the requester, 22 has no HR status, 23 is in G2, and 24
            // matches only by department code.
            Assert.Equal(new[] { 21 }, guarantors.Select(p => p.EmployeeCode));
            Assert.Equal(new[] { 21 }, CreateService().GetEmployeesReplacement(20, (byte?)null).Select(p => p.EmployeeCode));
        }

        [Fact]
        public void EmployeeTrack_IsFoundOrRefused()
        {
            Seed(new WfTrack { TrackId = 1, TrackName = "مسار", TrackNameEn = "Track", RequestTypeId = 5 },
                new WfTrack { TrackId = 2, TrackName = "ميزانية", TrackNameEn = "Budget", RequestTypeId = 5, IsOverloadBudget = true },
                new WfEmployeeTrack { EmployeeTrackId = 1, EmployeeCode = 30, TrackId = 1 },
                new WfEmployeeTrack { EmployeeTrackId = 2, EmployeeCode = 30, TrackId = 2 });
            var service = CreateService();

            // Employee 30 has two tracks for type 5; the plain lookup returns track 1, the
            // overload-budget lookup returns track 2.
            Assert.Equal(1, service.GetEmployeeTrack(30, 5).TrackId);
            Assert.Equal(("ميزانية", true), (service.GetEmpTrackOverLoadBudget(30, 5).TrackName, service.GetEmpTrackOverLoadBudget(30, 5).IsOverloadBudget));
            // No track for type 6 raises NotExistException with the track-not-found message.
            var error = Assert.Throws<NotExistException>(() => service.GetEmployeeTrack(30, 6));
            Assert.Equal(WorkflowCommonRes.MsgEmployeeTrackNotExist, error.Message);
            Assert.Throws<NotExistException>(() => service.GetEmployeeTrackWithCost(30, 6));
        }

        [Fact]
        public void PositionBudget_GivesStatusAndVacancies()
        {
            Seed(new Position { PositionCode = "P1", MinBudget = 1000, MaxBudget = 5000 },
                new Budget { SectionCode = "S1", PositionCode = "P1", Budget1 = 10, Actual = 7 });
            var service = CreateService();

            var below = service.CheckPositionIsOverloadBudget("P1", 500);
            var above = service.CheckPositionIsOverloadBudget("P1", 6000);
            var inside = service.CheckPositionIsOverloadBudget("P1", 3000);

            // Below the 1000 minimum gives status 1, above the 5000 maximum status 2, and inside
            // the range status 0 with an empty message.
            Assert.Equal((true, (byte)1, WorkflowCommonRes.TotalSalaryLessThanMinumBudget), (below.IsOverloadBudget, below.Status, below.Massage));
            Assert.Equal((true, (byte)2, WorkflowCommonRes.TotalSalaryMoreThanMaxBudget), (above.IsOverloadBudget, above.Status, above.Massage));
            Assert.Equal((false, (byte)0, ""), (inside.IsOverloadBudget, inside.Status, inside.Massage));
            // Vacancies are budget minus actual: 10 - 7 = 3.
            Assert.Equal(3, service.GetPostionBudgetDetails("P1", "S1").VacanciesCount);
        }

        [Fact]
        public async Task RequestFile_ComesBackAsBase64InsideItsFolderOnly()
        {
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            AppConfiguration.WorkFlowFolder = Path.Combine(root, "WF");
            AppConfiguration.BranchFolder = root;
            // Request files live under the workflow folder in the employee code padded to 7 digits
            // and the second number padded to 3, so 1234 and 7 give 0001234/007.
            Directory.CreateDirectory(Path.Combine(root, "WF", "0001234", "007"));
            File.WriteAllText(Path.Combine(root, "WF", "0001234", "007", "a.pdf"), "pdf");
            File.WriteAllText(Path.Combine(root, "WF", "secret.txt"), "secret");
            Directory.CreateDirectory(Path.Combine(root, "ArchiveEmployee", "0000042"));
            File.WriteAllText(Path.Combine(root, "ArchiveEmployee", "0000042", "cv"), "cv");
            // With this setting at False the files are read from the local folders created above.
            SetConfig(ConfigParametersKeys.WFWorkedAzure, "False");
            var service = CreateService();

            Assert.Equal(Convert.ToBase64String("pdf"u8.ToArray()), await service.GetRequstFile(1234, "a.pdf", 7, 0));
            // A name that climbs out of the request folder gives an empty string instead of the
            // file, while a missing file gives null.
            Assert.Equal("", await service.GetRequstFile(1234, "../../secret.txt", 7, 0));
            Assert.Null(await service.GetRequstFile(1234, "missing.pdf", 7, 0));
            // The archive lookup returns the file stored as "cv" when asked for "cv.pdf", from the
            // employee's 7-digit folder.
            Assert.Equal(Convert.ToBase64String("cv"u8.ToArray()), service.GetAttachmentFile(42, "cv.pdf", (int)BLL.Workflow.Helper.MenuItem.ArchiveEmployee));
            Directory.Delete(root, true);
        }
    }
}
