/*
 * Tests the workflow service's shared request-form lookups against seeded rows, one test each for
 * per-type request bundles, promotion conditions with the penalty count, and signature
 * notifications. Each test seeds its rows, builds a fresh service, and only then calls the
 * service, so any configuration value must be set before the service is built. Expected values are
 * computed from the seeded rows rather than read back from the database.
 */
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AdministrativeRequests;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Entities.BasicData;
using System;
using System.Linq;
using Xunit;
using static Workflow.Tests.WfCommonLookupTests;

namespace Workflow.Tests
{
    public class WfCommonRequestFormTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this resets the static language and
        /// country before every test; English makes the penalty name come from Name rather than
        /// Arabic_Name.
        /// </summary>
        public WfCommonRequestFormTests(DatabaseFixture db)
        {
            AppConfiguration.CurrentLanguage = Languages.English;
            AppConfiguration.CountryCode = "SA";
        }

        [Fact]
        public void RequestsAllCommon_FillsOnlyTheTypesOwnBundle()
        {
            Seed(new SecurityUser { SecurityUserCode = 1, EmployeeCode = 10 },
                new Employee { EmployeeCode = 10, Name = "Omar", HrstatusCode = 1 },
                new PenaltyType { PenaltyCode = 3, Name = "Warning", Arabic_Name = "إنذار" },
                new BonusType { BonusTypeCode = 2, Name = "Yearly" });
            var service = CreateService();

            // Type 13 should fill only the penalty bundle and type 15 only the bonus bundle; 999
            // matches neither, so its penalty bundle stays null.
            var penalty = service.GetRequestsAllCommon(1, DateTime.Now, 13);
            var bonus = service.GetRequestsAllCommon(1, DateTime.Now, 15);

            // The display name is built as "(" + code + "_" + name + " )", which gives "(3_Warning
            // )" for penalty 3.
            Assert.Equal("(3_Warning )", penalty.PenaltyRequestAllCommonDto.PenaltiesListDto.Single(p => p.PenaltyCode == 3).Name);
            Assert.Null(penalty.BonusRequestAllCommonDto);
            Assert.Equal(2, bonus.BonusRequestAllCommonDto.BonusTypeDto.Single().BonusTypeCode);
            Assert.Null(bonus.PenaltyRequestAllCommonDto);
            Assert.Null(service.GetRequestsAllCommon(1, DateTime.Now, 999).PenaltyRequestAllCommonDto);
        }

        [Fact]
        public void PromotionConditions_SavedOnesFirstAndPenaltiesInsideTheWindow()
        {
            Seed(new ConditionCategory { ConditionCategoryCode = 1 },
                new Condition { ConditionCode = 1, Name = "Degree", ConditioncategoryCode = 1 }, new Condition { ConditionCode = 2, Name = "Course", ConditioncategoryCode = 1 },
                new PositionCondition { PositionConditionCode = 11, PositionCode = "P2", ConditionCode = 1, IsMandatory = true },
                new PositionCondition { PositionConditionCode = 12, PositionCode = "P2", ConditionCode = 2 },
                new PromotionRequestCondition { PromotionRequestCode = 5, PositionConditionCode = 12 },
                new PenaltyCategory { PenaltyCategoryCode = 1, Name = "Minor" },
                new PenaltyType { PenaltyCode = 7, PenaltyCategoryCode = 1 },
                new EmployeePenalty { EmployeePenaltyCode = 1, EmployeeCode = 40, PenaltyCode = 7, Date = DateTime.Now.AddMonths(-2) },
                new EmployeePenalty { EmployeePenaltyCode = 2, EmployeeCode = 40, PenaltyCode = 7, Date = DateTime.Now.AddMonths(-20) },
                new EmployeePenalty { EmployeePenaltyCode = 3, EmployeeCode = 41, PenaltyCode = 7, Date = DateTime.Now });
            // With the window set to 12, employee 40's penalty from two months back is counted and
            // the one from twenty months back is not. Employee 41's penalty belongs to someone
            // else, so the count for 40 is 1.
            SetConfig(ConfigParametersKeys.WFCalculatePenalitesCountForCategory, "12");
            var service = CreateService();

            // Request 5 saved condition 12, so it comes first and is marked selected even though
            // 11 is mandatory and has the lower code.
            var conditions = service.GetPromotionPositionCondition("P2", 5);
            Assert.Equal(new[] { (12, true, "Course"), (11, false, "Degree") }, conditions.Select(p => (p.PositionConditionCode, p.IsSelected, p.ConditionName)));
            // With no request code nothing is selected, and the conditions come back in code
            // order.
            Assert.Equal(new[] { 11, 12 }, service.GetPromotionPositionCondition("P2").Select(p => p.PositionConditionCode));
            Assert.Equal(1, service.GetPromotionPenalty(40).Single().PenaltiesCount);
        }

        [Fact]
        public void Notifications_CountWaitingSignaturesPerType()
        {
            Seed(new SecurityUser { SecurityUserCode = 3 },
                new WfRequestType { RequestTypeId = 2, RequestTypeNameEn = "Permission", IsMobile = true },
                new WfRequestType { RequestTypeId = 9, RequestTypeNameEn = "Loan", IsMobile = true },
                new WfRequestType { RequestTypeId = 26, RequestTypeNameEn = "New job", IsMobile = true, IsMasterRequest = true },
                new WfRequestType { RequestTypeId = 13, RequestTypeNameEn = "Penalty", IsMobile = false },
                new PermissionRequestSignature { PermissionRequestSignatureId = 1, UserId = 3 },
                new PermissionRequestSignature { PermissionRequestSignatureId = 2, UserId = 3, Turn = 1 },
                new PenaltyRequestSignature { PenaltyRequestSignatureId = 1, UserId = 3 },
                new WfMasterRequest { MasterRequestCode = 1, MasterRequestNo = "NJ-1", RequestTypeCode = 26 },
                new WfMasterRequestsSignature { MasterRequestsSignatureCode = 1, MasterRequestCode = 1, UserCode = 3 },
                new WfMasterRequestsSignature { MasterRequestsSignatureCode = 2, MasterRequestCode = 1, UserCode = 3 });
            var service = CreateService();

            var result = service.GetWorkFlowNotifications(3);

            // The master type 26 counts both of its signatures. Permission counts one of its two,
            // the one without a Turn value. Penalty is not mobile and Loan has no signatures, so
            // neither is listed.
            Assert.Equal(new[] { (26, 2, "New job"), (2, 1, "Permission") }, result.WorkFlowRequestTypesList.Select(p => (p.RequestTypeId, p.RequestTypeCount, p.RequestTypeName)));
            // Unlike the notification list, this returns all four types in id order, the
            // non-mobile one included.
            Assert.Equal(new[] { 2, 9, 13, 26 }, service.GetRequestTypes().Select(p => p.RequestTypeId));
            Assert.Equal("NJ-1", service.GetMasterRequestNumbersByRequestType(26).Single().MasterRequestNo);
        }
    }
}
