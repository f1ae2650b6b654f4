/*
 * Sends mail and SMS through the mailer service and checks what was delivered. Mail is read back
 * through Mailbox.WaitFor, and SMS messages through SmsTo, which scans JSON files in an "sms"
 * folder beside the mail folder. The first and third tests use a random recipient address or
 * number, so messages from earlier runs never match. The report test instead gets its recipients,
 * subject and template from the database through the get/mail and report/sendmail endpoints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Script.Serialization;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Mail and SMS on demand (eInspectionMailerService.svc over 010 EmailManager): mail through the
    /// SMTP stand-in (stubs/Smtp, kept under .run/mail/), SMS through the SMS gateway stand-in
    /// (stubs/Sms, kept under .run/sms/).
    /// </summary>
    public class MailTests
    {
        /// <summary>The messages the SMS stand-in kept for a number, waiting up to 10 s.</summary>
        private static List<Dictionary<string, object>> SmsTo(string number)
        {
            // The SMS folder is a sibling of the mail folder: the parent of Mailbox.Folder joined
            // with "sms".
            string folder = Path.Combine(Path.GetDirectoryName(Mailbox.Folder), "sms");
            // There are 40 polls 250 ms apart, so about 10 s before an empty list is returned. The
            // method returns at the first poll that finds any message.
            for (int i = 0; i < 40; i++)
            {
                // Every file is parsed on each poll, and each must have a string "to" entry, or
                // the cast throws.
                List<Dictionary<string, object>> found = Directory.GetFiles(folder, "*.json")
                    .Select(f => new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(File.ReadAllText(f)))
                    .Where(m => (string)m["to"] == number).ToList();
                // Any match ends the wait, so a second message still on its way at that moment is
                // not counted.
                if (found.Count > 0) return found;
                Thread.Sleep(250);
            }
            return new List<Dictionary<string, object>>();
        }

        [Fact]
        public void MailIsDeliveredToTheSmtpServerWithItsRecipients()
        {
            // Eight hex characters of a new GUID give an address such as "mail-1a2b3c4d@localhost"
            // that no earlier run used.
            string to = "mail-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@localhost";
            // The SendEmail result must be a JSON boolean for the cast to succeed.
            bool sent = (bool)ConfigurationTests.Result(Service.Post(ConfigurationNotificationTests.Mailer + "sendmail", new
            {
                smtp = new { Server = "127.0.0.1", Username = "einspection", Password = "Smtp-Pass-1" },
                emailTo = new[] { to },
                ccTo = new[] { "copy@localhost" },
                subject = "Unit 4711 inspected",
                body = "<p>See the report.</p>",
                emailFrom = "einspection@localhost",
                userid = "1",
            }), "SendEmail");

            // Waits for delivery before checking the reply, so both the service's answer and the
            // delivered message are checked.
            Dictionary<string, object> mail = Mailbox.WaitFor(to);
            Assert.True(sent);
            Assert.NotNull(mail);
            Assert.Equal("Unit 4711 inspected", mail["subject"]);
            Assert.Equal("einspection@localhost", mail["from"]);
            // The CC address is looked for in the "to" list, so that field holds every recipient,
            // CC included.
            Assert.Contains("copy@localhost", ((object[])mail["to"]).Cast<string>());
            Assert.Contains("See the report.", (string)mail["html"]);
        }

        /// <summary>
        /// The report of check-in 9001 (unit U100, db/24_einspection_inspections.sql) goes to the check-in
        /// recipients of dealer 1001 in db/23_einspection_config.sql (no recipients for its company and
        /// service centre, so the dealer-wide ones), with the dealer's Receiving_Report template.
        /// </summary>
        [Fact]
        public void ReportMailGoesToTheActivitysRecipientsFromTheDatabase()
        {
            // The same request object is posted to both endpoints, so the preview and the sent
            // mail refer to one activity and file.
            var request = new { accesstoken = "t", dealercode = "1001", responselinesid = "9001", username = "admin", filename = new[] { "Check_SN_4711_U100_9001.pdf" }, companylist = new[] { "100" } };
            Dictionary<string, object> info = (Dictionary<string, object>)ConfigurationTests.Result(
                Service.Post(ConfigurationNotificationTests.Mailer + "get/mail", request), "GetMailinformation");
            // SendReportMail reports the send, and the mail itself is checked below.
            bool sent = (bool)ConfigurationTests.Result(Service.Post(ConfigurationNotificationTests.Mailer + "report/sendmail", request), "SendReportMail");

            Assert.Equal(new object[] { "checkin-desk@localhost" }, info["MailTo"]);
            Assert.Equal(new object[] { "service-manager@localhost" }, info["MailCC"]);
            Assert.Equal("Receiving report U100", info["MailSubject"]);
            Assert.True(sent);
            // The subject filter "U100" picks this report among other mail to the same desk
            // address.
            Dictionary<string, object> mail = Mailbox.WaitFor("checkin-desk@localhost", subject: "U100");
            Assert.NotNull(mail);
            // The sent subject is longer than the MailSubject from get/mail, because it also has
            // the service centre and model, and Trim drops any surrounding whitespace.
            Assert.Equal("Receiving report SC1 - U100 DP25", ((string)mail["subject"]).Trim());
            Assert.Equal("einspection@localhost", mail["from"]);
            Assert.Contains("service-manager@localhost", ((object[])mail["to"]).Cast<string>());
            Assert.Contains("Check_SN_4711_U100_9001.pdf", (string)mail["html"]);
        }

        [Fact]
        public void SmsGoesToTheGatewayWhichReportsEachNumber()
        {
            // Random.Next(1000000, 9999999) gives seven digits, for example "+15551234567", so
            // earlier runs' files don't match.
            string number = "+1555" + new Random().Next(1000000, 9999999);
            Dictionary<string, object> reply = (Dictionary<string, object>)ConfigurationTests.Result(Service.Post(ConfigurationNotificationTests.Mailer + "sendsms", new
            {
                PhoneNumbers = new[] { number, "12ab" },
                body = "Unit 4711 is ready",
                fileurl = "http://127.0.0.1:8080/report.pdf",
                isjson = true,
                userid = "1",
            }), "SendSMS");

            // The statuses come back in the order of PhoneNumbers, which is why the array
            // comparison below can be exact.
            Dictionary<string, object>[] statuses = ((object[])reply["messageStatus"]).Cast<Dictionary<string, object>>().ToArray();
            Assert.Equal(new[] { number, "12ab" }, statuses.Select(s => (string)s["receiverNumber"]).ToArray());
            // An empty message marks a number that was accepted; "12ab" gets a refusal text
            // instead.
            Assert.Equal("", statuses[0]["message"]);
            Assert.Equal("Invalid mobile number", statuses[1]["message"]);
            // Single requires exactly one kept message for the number, so a duplicate send would
            // fail here.
            Dictionary<string, object> kept = SmsTo(number).Single();
            Assert.Equal("Unit 4711 is ready", kept["text"]);
            Assert.Equal("http://127.0.0.1:8080/report.pdf", kept["url"]);
        }
    }
}
