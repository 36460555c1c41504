/*
 * Drives the client common app service's signature notifications against the database: mails at a
 * request's last step, WhatsApp messages, Firebase pushes and the signature link. The constructor
 * points the static configuration at branch 1 and a new temporary mail folder, clears recorded
 * pushes, empties the tables these tests seed, and adds three employees with users plus a user
 * without an employee. Dispose resets the branch, mail folder, gateway URL, publish URL and time
 * zone statics so later test classes do not inherit them. Each test reads its results from the
 * .eml files, the gateway recording or the recorded push list.
 */
using BLL.Workflow.AppServices;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.Notifications;
using Models.Workflow;
using SST.Encryption;
using SST.Exceptions;
using SST.Firebase;
using SST.WhatsApp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace Workflow.Tests
{
    // The mails (.eml files in a pickup folder), WhatsApp messages (a recording gateway) and
    // push messages (the recording Firebase stand-in) of a signature step.
    public class SignatureNotificationTests : IClassFixture<DatabaseFixture>, IDisposable
    {
        private const int Branch = 1;
        /// <summary>
        /// A new Guid per instance, and xUnit makes an instance per test, so each test starts with
        /// its own mail folder that does not exist yet.
        /// </summary>
        private readonly string mailFolder = Path.Combine(Path.GetTempPath(), "wf-mails-" + Guid.NewGuid().ToString("N"));

        public SignatureNotificationTests(DatabaseFixture db)
        {
            ConnectionManager.BranchId = Branch;
            AppConfiguration.MailFrom = "workflow@example.com";
            AppConfiguration.MailPickupDirectory = mailFolder;
            FirebaseNotification.ClearSentMessages();
            using (var context = new WorkflowContext())
            {
                // Each test seeds its own rows.
                context.Employees.RemoveRange(context.Employees);
                context.SecurityUser.RemoveRange(context.SecurityUser);
                context.SecurityUserMobileToken.RemoveRange(context.SecurityUserMobileToken);
                context.WF_RequestType.RemoveRange(context.WF_RequestType);
                context.WF_Track.RemoveRange(context.WF_Track);
                // Config rows are cleared too, so settings written by other test classes, such as
                // the WhatsApp switch, do not carry over.
                context.ConfigParameter.RemoveRange(context.ConfigParameter);
                context.SaveChanges();
            }
            // Request employee 100 (user 1), finance employee 200 (user 2, user type 3), creator 300 (user 3).
            WfCommonLookupTests.Seed(
                new Employee { EmployeeCode = 100, Name = "Sam", Email = "sam@example.com", Mobile = "+100" },
                new Employee { EmployeeCode = 200, Name = "Fin", Email = "finance@example.com", Mobile = "+200" },
                new Employee { EmployeeCode = 300, Name = "Cre", Email = "creator@example.com", Mobile = "+300" },
                new SecurityUser { SecurityUserCode = 1, EmployeeCode = 100, Active = true, MobileLang = "AR" },
                new SecurityUser { SecurityUserCode = 2, EmployeeCode = 200, Active = true, UserTypeCode = 3 },
                new SecurityUser { SecurityUserCode = 3, EmployeeCode = 300, Active = true, MobileLang = "en" },
                new SecurityUser { SecurityUserCode = 7, Active = true, MobileLang = "en" });
        }

        public void Dispose()
        {
            ConnectionManager.BranchId = 0;
            AppConfiguration.MailPickupDirectory = null;
            AppConfiguration.WhatsAppGatewayUrl = null;
            AppConfiguration.ErpPublishURL = null;
            AppConfiguration.ClientTimeZoneId = null;
        }

        private static WfClientCommonAppService CreateService()
        {
            return new WfClientCommonAppService(new UnitOfWork(new WorkflowContext()), WfCommonLookupTests.CreateMapper())
            {
                // Mail sending is switched on for every service these tests build.
                SendMailData = new SendMailData { IsSendMail = true }
            };
        }

        /// <summary>
        /// afterTrackUserTypes lists the user types mailed after the track: "3" matches user 2
        /// (finance) and "5" matches no user. SendEmailAfterTrack is the fixed extra address.
        /// </summary>
        private static void SeedTypeAndTrack(bool asyncWhatsApp, string afterTrackUserTypes, bool skip = false)
        {
            WfCommonLookupTests.Seed(
                new WfRequestType { RequestTypeId = 3, SendEmailNotification = true, AsyncWhatsAppMessage = asyncWhatsApp },
                new WfTrack { TrackId = 10, RequestTypeId = 3, SendEmailAfterTrackToUserTypes = afterTrackUserTypes, SkippSendEmailAfterTrack = skip, SendEmailAfterTrack = "archive@example.com" });
        }

        // The approved last step of employee 100's request, created by user 3 and signed by user 4.
        private static SignatureMailDto LastStep(int departmentApproval)
        {
            return new SignatureMailDto
            {
                EmployeeId = 100, RequestCreatedBy = 3, UserId = 4, RequestId = 55, TrackCode = 10, RequestTypeId = 3,
                Approved = 1, DepartmentApproval = departmentApproval,
                emailTemplate = new EmailTemplateDto { Subject = "Approved", Body = "<p>Approved</p>", MessageTemplate = "Approved message" },
                emailTemplateAfterTrack = new EmailTemplateDto { Subject = "Track done", Body = "<p>Done</p>" }
            };
        }

        // "recipient: subject" of each mail written.
        private List<string> Mails()
        {
            if (!Directory.Exists(mailFolder))
                return new List<string>();
            // To and Subject are read as header lines with a multiline regex, and the list is
            // sorted so the order the files were written in does not matter.
            return Directory.GetFiles(mailFolder, "*.eml").Select(File.ReadAllText)
                .Select(p => Regex.Match(p, "^To: (.*)$", RegexOptions.Multiline).Groups[1].Value.Trim() + ": " + Regex.Match(p, "^Subject: (.*)$", RegexOptions.Multiline).Groups[1].Value.Trim())
                .OrderBy(p => p).ToList();
        }

        [Fact]
        public void SendMail_ApprovedLastStep_MailsRequesterAndAfterTrackTypes_FixedAddressOnlyForDepartmentApproval1()
        {
            SeedTypeAndTrack(false, "3");
            // A UTC client zone still saves the notification date to the datetime column.
            AppConfiguration.ClientTimeZoneId = "UTC";

            var afterTrackUsers = CreateService().SendMail(LastStep(1), Branch);

            // The returned list holds the user codes mailed after the track, here only finance's
            // user 2.
            Assert.Equal(new[] { 2 }, afterTrackUsers);
            // Requester and creator get the step template; finance and the fixed archive address
            // get the after-track template.
            Assert.Equal(new[] { "archive@example.com: Track done", "creator@example.com: Approved", "finance@example.com: Track done", "sam@example.com: Approved" }, Mails());
            using (var context = new WorkflowContext())
                Assert.Contains(context.WorkFlowUserNotification, p => p.SecurityUserCode == 1 && p.RequestId == 55);

            // Deleting the folder leaves only the second call's mails to inspect.
            Directory.Delete(mailFolder, true);
            // With department approval 2 the fixed address is dropped, while the user-type
            // recipient is still mailed.
            CreateService().SendMail(LastStep(2), Branch);
            Assert.DoesNotContain(Mails(), p => p.StartsWith("archive@"));
            Assert.Contains("finance@example.com: Track done", Mails());
        }

        [Fact]
        public void SendMail_MissingAfterTrackRecipient_RefusedUnlessTheTrackAllowsSkipping()
        {
            SeedTypeAndTrack(false, "5");
            // No user has type 5, so the after-track mail has no recipient and the call throws.
            Assert.Throws<CustomException>(() => CreateService().SendMail(LastStep(1), Branch));

            using (var context = new WorkflowContext())
            {
                context.WF_Track.Single().SkippSendEmailAfterTrack = true;
                context.SaveChanges();
            }
            // Once the track allows skipping, the same case sends no after-track mails and returns
            // an empty list.
            Assert.Empty(CreateService().SendMail(LastStep(1), Branch));
        }

        [Fact]
        public void SendMail_SendsWhatsAppOnlyWhenTheRequestTypeEnablesIt()
        {
            // The WhatsApp setting is on, yet the first send below reaches the gateway with
            // nothing, because the request type has the flag off.
            WfCommonLookupTests.SetConfig(ConfigParametersKeys.SendWhatsAppMessageSetting, "1");
            using (var gateway = new WhatsAppGatewayStandIn())
            {
                AppConfiguration.WhatsAppGatewayUrl = gateway.Url;
                SeedTypeAndTrack(false, "3");
                var step = LastStep(2);
                step.emailTemplateAfterTrack.MessageTemplate = "Track done message";
                CreateService().SendMail(step, Branch);
                Assert.Empty(gateway.Received);

                using (var context = new WorkflowContext())
                {
                    context.WF_RequestType.Single().AsyncWhatsAppMessage = true;
                    context.SaveChanges();
                }
                CreateService().SendMail(step, Branch);
                // The gateway records raw JSON bodies with phone and message fields.
                var received = gateway.Received.Select(p => JsonDocument.Parse(p).RootElement)
                    .Select(p => p.GetProperty("phone").GetString() + ": " + p.GetProperty("message").GetString());
                // Requester and creator get the step's message template and finance the
                // after-track one.
                Assert.Equal(new[] { "+100: Approved message", "+200: Track done message", "+300: Approved message" }, received.OrderBy(p => p));
            }
        }

        /// <summary>
        /// Tokens for users 1, 3 and 7; the sender is user 3 and the employee 100 belongs to user
        /// 1.
        /// </summary>
        private static FirebaseNotificationCommenDto Push(int nextUserId)
        {
            WfCommonLookupTests.Seed(
                new SecurityUserMobileToken { SecurityUserCode = 1, FcmToken = "token-1" },
                new SecurityUserMobileToken { SecurityUserCode = 3, FcmToken = "token-3" },
                new SecurityUserMobileToken { SecurityUserCode = 7, FcmToken = "token-7" });
            return new FirebaseNotificationCommenDto
            {
                NextUserId = nextUserId, AddBy = 3, EmployeeCode = 100,
                MobileNotificationTemplate = new MobileNotificationTemplateDto { Title = "Signed", Body = "Request signed", Arabic_Title = "تم التوقيع", Arabic_Body = "تم توقيع الطلب" },
                FirebaseRequestDataDto = new FirebaseRequestDataDto { RequestId = 55, RequestType = 3 }
            };
        }

        [Fact]
        public void SendFirebaseNotificationSig_WithNextUser_SendsToThatUserAlone()
        {
            CreateService().SendFirebaseNotificationSig(Push(7), Branch);

            var message = Assert.Single(FirebaseNotification.SentMessages);
            Assert.Equal(new[] { "token-7" }, message.UserFcmTokenLst);
            Assert.Equal("Signed", message.Title);
            // The extra data sent with the push carries request status 4.
            Assert.Contains("\"RequestStatus\":4", message.MoreDataJson);
            // A lookup that fails, here for a branch without a connection string, reaches the caller.
            Assert.Throws<KeyNotFoundException>(() => CreateService().SendFirebaseNotificationSig(Push(7), 99));
        }

        [Fact]
        public void SendFirebaseNotificationSig_WithoutNextUser_SendsToSenderAndEmployeeUser_InTheirLanguage()
        {
            CreateService().SendFirebaseNotificationSig(Push(0), Branch);

            // Each message goes to a single token, so the messages can be keyed by it.
            var messages = FirebaseNotification.SentMessages.ToDictionary(p => p.UserFcmTokenLst.Single());
            Assert.Equal(new[] { "token-1", "token-3" }, messages.Keys.OrderBy(p => p));
            // User 1's mobile language is AR, so that user gets the Arabic title and body; user 3
            // (en) gets the English ones.
            Assert.Equal("تم التوقيع", messages["token-1"].Title);
            Assert.Equal("تم توقيع الطلب", messages["token-1"].Message);
            Assert.Equal("Signed", messages["token-3"].Title);
        }

        [Fact]
        public void GetSignatureLink_EmptyWithoutPublishUrl_ElseCarriesTheEncryptedBranchId()
        {
            var requestType = new WfRequestType { NotifSignCountArea = "Requests", NotifSignCountController = "OverTime", NotifSignCountAction = "Sign" };
            // With no publish URL the link is an empty string.
            Assert.Equal(string.Empty, CreateService().GetSignatureLink(requestType, 55, Branch));

            AppConfiguration.ErpPublishURL = "https://erp.example.com";
            EncryptionManager.Key = "test-key";
            WfCommonLookupTests.SetConfig(ConfigParametersKeys.RedirectLinkText, "Open");
            var link = CreateService().GetSignatureLink(requestType, 55, Branch);

            // The link is built from the area, controller and action of the request type, the
            // request id and the branch id, and the link text comes from RedirectLinkText.
            var match = Regex.Match(link, "^<a href='https://erp.example.com/Requests/OverTime/Sign\\?requestId=55&branchId=([^']+)'>Open</a>$");
            Assert.True(match.Success, link);
            // The branch id in the URL is encrypted, not plain, yet decrypts back to 1 with the
            // same key.
            Assert.NotEqual(Branch.ToString(), match.Groups[1].Value);
            Assert.Equal(Branch.ToString(), EncryptionManager.DecryptUrl(match.Groups[1].Value));
        }
    }
}
