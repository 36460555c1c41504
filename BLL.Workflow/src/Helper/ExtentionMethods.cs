using DAL.Workflow.ApplicationContext;
using Models.Workflow;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace BLL.Workflow.Helper
{
    /// <summary>
    /// Sending of the workflow's notification mails and WhatsApp messages, with the server settings
    /// of AppConfiguration. requestType, trackCode, requestId, userId and branchId name the request
    /// step a message belongs to; the messages themselves do not carry them.
    /// </summary>
    public static partial class ExtentionMethods
    {
        // An inline image written as a data URI: <img src="data:image/png;base64,...">.
        private static readonly Regex DataUriImage = new Regex("src\\s*=\\s*[\"']data:(image/[a-zA-Z0-9.+-]+);base64,([^\"']+)[\"']", RegexOptions.Compiled);

        /// <summary>
        /// Mails the HTML body to the employees' addresses (those without one are skipped), with the cc
        /// employees and the files as attachments. Inline data-URI images become embedded images. Nothing
        /// is sent when isSendMail is false or no address remains.
        /// </summary>
        public static Task SendMailWithEmbeddedImagesAsync(RequestType requestType, int trackCode, List<EmployeeDto> toList, List<EmployeeDto> ccList, List<string> attachmentFiles,
            string subject, string body, long requestId, int userId, bool isSendMail, int branchId)
        {
            // Callers do not await it: a failure stays in the returned task rather than stopping the
            // step's other notifications.
            return SendMailAsync(toList, ccList, attachmentFiles, subject, body, isSendMail);
        }

        private static async Task SendMailAsync(List<EmployeeDto> toList, List<EmployeeDto> ccList, List<string> attachmentFiles, string subject, string body, bool isSendMail)
        {
            var to = MailAddresses(toList);
            if (!isSendMail || to.Count == 0)
                return;

            using (var message = new MailMessage())
            {
                message.From = new MailAddress(AppConfiguration.MailFrom);
                to.ForEach(p => message.To.Add(p));
                MailAddresses(ccList).ForEach(p => message.CC.Add(p));
                message.Subject = subject;
                message.SubjectEncoding = Encoding.UTF8;
                message.IsBodyHtml = true;

                var images = new List<LinkedResource>();
                var html = DataUriImage.Replace(body ?? string.Empty, match =>
                {
                    var image = new LinkedResource(new MemoryStream(Convert.FromBase64String(match.Groups[2].Value)), match.Groups[1].Value)
                    {
                        ContentId = "image" + (images.Count + 1)
                    };
                    images.Add(image);
                    return "src=\"cid:" + image.ContentId + "\"";
                });
                var view = AlternateView.CreateAlternateViewFromString(html, Encoding.UTF8, MediaTypeNames.Text.Html);
                images.ForEach(p => view.LinkedResources.Add(p));
                message.AlternateViews.Add(view);
                (attachmentFiles ?? new List<string>()).ForEach(p => message.Attachments.Add(new Attachment(p)));

                using (var client = CreateSmtpClient())
                    await client.SendMailAsync(message);
            }
        }

        /// <summary>
        /// Posts the message to the WhatsApp gateway for each employee with a mobile number, only when
        /// isSendMail is true, whatsAppSetting is 1 (the SendWhatsAppMessageSetting config value), there
        /// is a message and AppConfiguration.WhatsAppGatewayUrl names the gateway.
        /// </summary>
        public static void SendWhatsAppMessage(RequestType requestType, int trackCode, List<EmployeeDto> toList, string message, long requestId, int userId, bool isSendMail, int whatsAppSetting, int branchId = 0)
        {
            if (!isSendMail || whatsAppSetting != 1 || string.IsNullOrEmpty(message) || toList == null || string.IsNullOrEmpty(AppConfiguration.WhatsAppGatewayUrl))
                return;

            using (var client = new RestClient(AppConfiguration.WhatsAppGatewayUrl))
            {
                foreach (var mobile in toList.Where(p => p != null && !string.IsNullOrWhiteSpace(p.Mobile)).Select(p => p.Mobile))
                {
                    var request = new RestRequest(string.Empty, Method.Post).AddJsonBody(new { phone = mobile, message });
                    client.Execute(request);
                }
            }
        }

        // An address field may hold several addresses separated by ';' or ','.
        private static List<MailAddress> MailAddresses(List<EmployeeDto> employees)
        {
            return (employees ?? new List<EmployeeDto>())
                .Where(p => p != null && !string.IsNullOrWhiteSpace(p.EMail))
                .SelectMany(p => p.EMail.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                .Select(p => new MailAddress(p))
                .ToList();
        }

        private static SmtpClient CreateSmtpClient()
        {
            if (!string.IsNullOrEmpty(AppConfiguration.MailPickupDirectory))
            {
                Directory.CreateDirectory(AppConfiguration.MailPickupDirectory);
                return new SmtpClient
                {
                    DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory,
                    PickupDirectoryLocation = AppConfiguration.MailPickupDirectory
                };
            }

            var client = new SmtpClient(AppConfiguration.SmtpHost, AppConfiguration.SmtpPort) { EnableSsl = AppConfiguration.SmtpEnableSsl };
            if (!string.IsNullOrEmpty(AppConfiguration.SmtpUserName))
                client.Credentials = new NetworkCredential(AppConfiguration.SmtpUserName, AppConfiguration.SmtpPassword);
            return client;
        }
    }
}
