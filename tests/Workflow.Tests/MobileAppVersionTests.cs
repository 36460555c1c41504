/*
 * Exercises the mobile app version check against the stored version table. Each case rewrites the
 * table and then calls the app service with an app and an API version number. The theory covers
 * both values of the enforce flag on the newest row, and the fact covers an empty table.
 */
using BLL.Workflow.AppServices;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using Models.Workflow.Resource;
using System.Net;
using Xunit;

namespace Workflow.Tests
{
    public class MobileAppVersionTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture _db;

        public MobileAppVersionTests(DatabaseFixture db)
        {
            _db = db;
        }

        private static MobileAppVersionAppService CreateService()
        {
            // A new context per service, so each call reads the rows the test just wrote.
            return new MobileAppVersionAppService(new UnitOfWork(new WorkflowContext()), WfCommonLookupTests.CreateMapper());
        }

        // The newest stored version (5) decides; an older row with the other flag must not. When it
        // enforces updates, the app version is compared with it.
        [Theory]
        [InlineData(true, 9, 4, HttpStatusCode.HttpVersionNotSupported, ValidationMessageRes.MsgCallTechnicalSupport)]
        [InlineData(true, 3, 4, HttpStatusCode.UpgradeRequired, ValidationMessageRes.MsgMobileAppNeedUpdate)]
        [InlineData(true, 5, 9, HttpStatusCode.OK, "")]
        [InlineData(false, 7, 3, HttpStatusCode.HttpVersionNotSupported, ValidationMessageRes.MsgCallTechnicalSupport)]
        [InlineData(false, 3, 7, HttpStatusCode.UpgradeRequired, ValidationMessageRes.MsgMobileAppNeedUpdate)]
        [InlineData(false, 4, 4, HttpStatusCode.OK, null)]
        public void CheckVersion_FollowsTheNewestStoredVersion(bool enforce, int app, int api, HttpStatusCode status, string message)
        {
            // The C# bool is written into the SQL as True or False, which PostgreSQL reads as
            // boolean literals.
            _db.Execute("delete from workflowmobileappversion;" +
                $"insert into workflowmobileappversion (versionnumber, isenforceupdate) values (5, {enforce}), (2, {!enforce});");

            var result = CreateService().CheckWorkFlowMobileAppVersionNumber(app, api);

            Assert.Equal(status, result.HttpStatusCode);
            Assert.Equal(message, result.Message);
            Assert.Equal(5, result.DbMaxVersionNumber);
            Assert.Equal(enforce, result.IsEnforceUpdate);
        }

        [Fact]
        public void CheckVersion_WithNoStoredVersion_ComparesAppWithApi()
        {
            // With no rows the newest version reads as 0, and the app (2), being below the API
            // (3), is told to update.
            _db.Execute("delete from workflowmobileappversion");

            var result = CreateService().CheckWorkFlowMobileAppVersionNumber(2, 3);

            Assert.Equal(HttpStatusCode.UpgradeRequired, result.HttpStatusCode);
            Assert.Equal(0, result.DbMaxVersionNumber);
        }
    }
}
