/*
 * Checks two kinds of notification settings. The application service saves recipients per activity
 * for a dealer, company and service office, and reads them back by activity. The mailer service
 * saves mail and SMS consents per activity for the customer and the user, and reads them back.
 * Each test starts from a fresh dealer code from ConfigurationTests.NewDealer, so rows from other
 * tests cannot change the counts. Each test reads results through ConfigurationTests.Result, which
 * asserts an OK status and unwraps the operation's Result member.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Notification recipients per activity (eApplicationService.svc notification/*) and who of the
    /// customer and the user is told (eInspectionMailerService.svc */notificationauthorization over
    /// 010 EmailManager and 011 EmailTemplate), kept in db/23_einspection_config.sql's tables.
    /// </summary>
    public class ConfigurationNotificationTests
    {
        /// <summary>
        /// Relative path of the mailer service; the operation path such as
        /// save/notificationauthorization is appended to it.
        /// </summary>
        internal const string Mailer = "eInspectionServices/eInspectionMailerService.svc/";

        [Fact]
        public void RecipientsAreSavedPerCompanyAndServiceOfficeAndReadBack()
        {
            string dealer = ConfigurationTests.NewDealer();
            // Saves two recipients, for activities 1 and 2; the second sends empty CC and SMS
            // values, which the service accepts, unlike leaving CC out as in the next test.
            string saved = (string)ConfigurationTests.Result(Service.Post(ConfigurationTests.Application + "notification/savenotificationinfo", new
            {
                accesstoken = "t", userid = "1", dealercode = dealer, company = "100", serviceofficecode = "SC1",
                createdby = "admin", modifiedby = "admin",
                notificationlist = new[]
                {
                    new { Activity = "1", EmailAddressTo = "in@localhost", EmailAddressCC = "cc@localhost", SMSNumber = "5551234567", CountryCode = "+1" },
                    new { Activity = "2", EmailAddressTo = "out@localhost", EmailAddressCC = "", SMSNumber = "", CountryCode = "+1" },
                },
            }), "SaveNotificationInfo");

            // Activity 0 returns every activity's rows for the office, here both saved rows, while
            // activity 2 returns only that activity's row.
            object[] all = (object[])ConfigurationTests.Result(Service.Post(ConfigurationTests.Application + "notification/getnotificationinfo",
                new { accesstoken = "t", userid = "1", dealercode = dealer, company = "100", serviceofficecode = "SC1", activity = "0" }), "GetNotificationInfo");
            object[] checkout = (object[])ConfigurationTests.Result(Service.Post(ConfigurationTests.Application + "notification/getnotificationinfo",
                new { accesstoken = "t", userid = "1", dealercode = dealer, company = "100", serviceofficecode = "SC1", activity = "2" }), "GetNotificationInfo");
            // Kept as object because a service office with no rows yields null rather than an
            // empty array.
            object otherOffice = ConfigurationTests.Result(Service.Post(ConfigurationTests.Application + "notification/getnotificationinfo",
                new { accesstoken = "t", userid = "1", dealercode = dealer, company = "100", serviceofficecode = "SC2", activity = "0" }), "GetNotificationInfo");

            // The application service answers a successful save with the string 1.
            Assert.Equal("1", saved);
            Assert.Equal(2, all.Length);
            // The activity 1 row is read at index 0, so this check depends on that row being
            // returned first.
            Dictionary<string, object> checkin = (Dictionary<string, object>)all[0];
            Assert.Equal("1", checkin["Activity"]);
            Assert.Equal("in@localhost", checkin["EmailAddressTo"]);
            Assert.Equal("cc@localhost", checkin["EmailAddressCC"]);
            Assert.Equal("5551234567", checkin["SMSNumber"]);
            // Company comes back on each row although it was sent only at the request level.
            Assert.Equal("100", checkin["Company"]);
            Assert.Equal("out@localhost", ((Dictionary<string, object>)checkout.Single())["EmailAddressTo"]);
            Assert.Null(otherOffice);
        }

        [Fact]
        public void ARecipientWithoutItsCcListIsRefusedWithAFault()
        {
            // The single recipient leaves out EmailAddressCC entirely; the test expects a 500
            // reply whose body names NullReferenceException.
            Service.Reply reply = Service.Post(ConfigurationTests.Application + "notification/savenotificationinfo", new
            {
                accesstoken = "t", userid = "1", dealercode = ConfigurationTests.NewDealer(), company = "100", serviceofficecode = "SC1",
                createdby = "admin", modifiedby = "admin",
                notificationlist = new[] { new { Activity = "1", EmailAddressTo = "in@localhost", SMSNumber = "", CountryCode = "+1" } },
            });

            Assert.Equal(HttpStatusCode.InternalServerError, reply.Status);
            Assert.Contains("NullReferenceException", reply.Body);
        }

        [Fact]
        public void CustomerAndUserMailAndSmsConsentsAreSavedAndReadBackThroughTheMailer()
        {
            string dealer = ConfigurationTests.NewDealer();
            // Unlike the application service, the mailer answers a save with the number 1, hence
            // the int cast.
            int saved = (int)ConfigurationTests.Result(Service.Post(Mailer + "save/notificationauthorization", new
            {
                accesstoken = "t", dealercode = dealer, username = "admin", userid = "1",
                notificationauthorization = new[]
                {
                    new { Activity = "2", AuthorizedPerson = "Customer", IsAllowToGetMail = true, IsAllowToGetSMS = false },
                    new { Activity = "2", AuthorizedPerson = "User", IsAllowToGetMail = false, IsAllowToGetSMS = true },
                },
            }), "SaveNotificationAuthorization");

            // Without authorizedperson and activity the get returns all of the dealer's consents;
            // with both it narrows the result to the matching row.
            object[] all = (object[])ConfigurationTests.Result(Service.Post(Mailer + "get/notificationauthorization",
                new { accesstoken = "t", dealercode = dealer, username = "admin", userid = "1" }), "GetNotificationAuthorization");
            object[] users = (object[])ConfigurationTests.Result(Service.Post(Mailer + "get/notificationauthorization",
                new { accesstoken = "t", dealercode = dealer, username = "admin", userid = "1", authorizedperson = "User", activity = "2" }), "GetNotificationAuthorization");

            Assert.Equal(1, saved);
            Assert.Equal(2, all.Length);
            // The customer row is picked by AuthorizedPerson rather than by position, so this
            // check does not depend on row order.
            Dictionary<string, object> customer = all.Cast<Dictionary<string, object>>().Single(a => (string)a["AuthorizedPerson"] == "Customer");
            Assert.Equal("2", customer["Activity"]);
            // Consent flags come back as JSON booleans, so they are compared with true and false,
            // not with strings.
            Assert.Equal(true, customer["IsAllowToGetMail"]);
            Assert.Equal(false, customer["IsAllowToGetSMS"]);
            Dictionary<string, object> user = (Dictionary<string, object>)users.Single();
            Assert.Equal(false, user["IsAllowToGetMail"]);
            Assert.Equal(true, user["IsAllowToGetSMS"]);
        }
    }
}
