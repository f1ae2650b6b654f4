/*
 * Posts RFID events to the pushnotification endpoint and checks the result for each employee, the
 * messages written as JSON files in the run folder "fcm", and the branch's notification list.
 * Event builds the one payload every test sends, varying only the transaction number, the tag and
 * the RFID type. Each test makes a new transaction number, so a lookup by it finds just that
 * event. Two tests first register a device for E100 through the user service, and the push results
 * for E100 depend on that device and on its saved notification setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// RFID events and push notifications (eTransactionService.svc over 018 PushNotificationManager): an RFID
    /// check-in at a branch is recorded, the branch's employees with a registered device are told through FCM
    /// (stubs/Fcm, which keeps each message in .run/fcm/), and the branch's RFID events are listed for an
    /// employee; a device saved for E100 gets them as its notification setting decides. Employees E100 and E200 of
    /// branch SC1 (company 100) and E200's device are reference rows of db/24_einspection_inspections.sql.
    /// </summary>
    [Collection("Unit U1100")]
    public class PushTests
    {
        /// <summary>
        /// Builds the payload with rfidtype defaulting to 4, the type the first test expects pushed
        /// with the title "RFID CHECK-IN" and listed under rfidtype 4. Unit, serial number, model,
        /// branch, sequence and transaction time are fixed.
        /// </summary>
        private static object Event(string transactionno, string tag, int rfidtype = 4)
        {
            return new
            {
                equipmentdetails = new { UnitNo = InspectionTests.Unit, SerialNo = "SN-1100", Model = "DP25", Company = "100", RFIDTagNumber = tag },
                rfidtype, sequence = "2", branch = "SC1", transactionon = "2026-12-13 10:00:00", transactionno, userid = "1",
            };
        }

        [Fact]
        public void RfidCheckInIsPushedToTheBranchAndListed()
        {
            // Twelve hex characters of a new GUID make the transaction number unique, so the
            // Single lookup in the notification list below matches only this event.
            string transaction = "T-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // The reply has one row per employee told. Single picks E200, whose registered device
            // is reference data.
            Dictionary<string, object> sent = ((object[])InspectionTests.Result(Service.Post(InspectionTests.Transactions + "pushnotification",
                Event(transaction, "TAG-1100")), "PushNotification")).Cast<Dictionary<string, object>>().Single(r => "E200".Equals(r["EmployeeNo"]));
            Assert.Equal(true, sent["isnotified"]);
            Assert.Equal("E200", sent["EmployeeNo"]);

            JavaScriptSerializer json = new JavaScriptSerializer();
            // Searches every kept file for a message to E200's device token whose nested
            // message.notification has the check-in title and a body that names the unit.
            Assert.Contains(Directory.GetFiles(InspectionTests.RunFolder("fcm"), "*.json")
                .Select(f => (Dictionary<string, object>)json.DeserializeObject(File.ReadAllText(f))), m =>
                    (string)m["to"] == "device-token-e200-0001"
                    && (string)((Dictionary<string, object>)((Dictionary<string, object>)m["message"])["notification"])["title"] == "RFID CHECK-IN"
                    && ((string)((Dictionary<string, object>)((Dictionary<string, object>)m["message"])["notification"])["body"]).Contains("Unit# " + InspectionTests.Unit));

            // The date window runs from yesterday to tomorrow. Quoting '/' keeps the slash literal
            // whatever the culture's date separator. E100 lists the event because it is an
            // employee of the branch.
            Dictionary<string, object> listed = ((object[])InspectionTests.Result(Service.Post(InspectionTests.Transactions + "getnotificationlist", new
            {
                accesstoken = "t", userid = "1", company = "100", employeeno = "E100", rfidtype = 4,
                startdate = DateTime.Now.AddDays(-1).ToString("MM'/'dd'/'yyyy"), enddate = DateTime.Now.AddDays(1).ToString("MM'/'dd'/'yyyy"),
            }), "GetNotificationList")).Cast<Dictionary<string, object>>().Single(n => (string)n["TransactionNO"] == transaction);
            Assert.Equal(InspectionTests.Unit, listed["UnitNo"]);
            Assert.Equal("SN-1100", listed["SerialNo"]);
        }

        [Fact]
        public void DeviceSavedForABranchEmployeeGetsThePushesItsSettingLeavesOn()
        {
            // A new token lets the file search below find this device's push alone.
            string token = "token-" + Guid.NewGuid().ToString("N");
            Assert.Equal(true, Service.Post(AccountSignInTests.Users + "device/save", new
            {
                accesstoken = "", devicetoken = token, employeeid = "E100", userid = 2, company = "100", devicetype = "android"
            }).Json["SaveDeviceDetailsResult"]);
            // With formmasterid 4 set to false, the next two pushes show the effect: a type 4
            // event is still sent to E100, and a type 5 event is refused with the setting's
            // message.
            Assert.Equal(true, Service.Post(AccountSignInTests.Users + "notificationsetting/save", new { accesstoken = "", userid = "2", formmasterid = 4, notificationvalue = false })
                .Json["SaveUserNotificationSettingResult"]);
            // Posts an event and returns E100's row. Single fails if E100 is missing from the
            // reply or appears twice.
            Func<object, Dictionary<string, object>> E100 = body => ((object[])InspectionTests.Result(Service.Post(InspectionTests.Transactions + "pushnotification", body),
                "PushNotification")).Cast<Dictionary<string, object>>().Single(r => "E100".Equals(r["EmployeeNo"]));
            Assert.Equal(true, E100(Event("T-" + Guid.NewGuid().ToString("N").Substring(0, 12), "TAG-1100"))["isnotified"]);
            // Checks that a message to the new token was written to the fcm folder.
            Assert.Contains(Directory.GetFiles(InspectionTests.RunFolder("fcm"), "*.json"), f => File.ReadAllText(f).Contains(token));
            Assert.Equal("Notification is set off by User", E100(Event("T-" + Guid.NewGuid().ToString("N").Substring(0, 12), "TAG-1100", 5))["Message"]);
        }

        [Fact]
        public void PushToADeviceTheServiceRefusesIsNotReportedAsSent()
        {
            // "not a token" is no registration token: FCM answers with an error result (and a multicast_id).
            Assert.Equal(true, Service.Post(AccountSignInTests.Users + "device/save", new
            {
                accesstoken = "", devicetoken = "not a token", employeeid = "E100", userid = 2, company = "100", devicetype = "android"
            }).Json["SaveDeviceDetailsResult"]);
            // E100's device now carries the token saved above, so the push is attempted and FCM
            // refuses it.
            Dictionary<string, object> refused = ((object[])InspectionTests.Result(Service.Post(InspectionTests.Transactions + "pushnotification",
                Event("T-" + Guid.NewGuid().ToString("N").Substring(0, 12), "TAG-1100")), "PushNotification")).Cast<Dictionary<string, object>>().Single(r => "E100".Equals(r["EmployeeNo"]));

            // A refused push is reported as not notified, and the FCM error name appears in the
            // message.
            Assert.Equal(false, refused["isnotified"]);
            Assert.Contains("InvalidRegistration", (string)refused["Message"]);
        }

        [Fact]
        public void EventWithoutTagIsNotPushed()
        {
            // With an empty tag the reply holds a single row, and no per-employee results. Its
            // message names the missing RFIDTagNumber field.
            Dictionary<string, object> refused = ((object[])InspectionTests.Result(Service.Post(InspectionTests.Transactions + "pushnotification",
                Event("T-none", "")), "PushNotification")).Cast<Dictionary<string, object>>().Single();
            Assert.Equal(false, refused["isnotified"]);
            Assert.Contains("RFIDTagNumber", (string)refused["Message"]);
        }
    }
}
