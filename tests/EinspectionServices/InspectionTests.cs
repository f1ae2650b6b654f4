/*
 * Drives the transaction service over HTTP and checks its JSON replies on the shared unit. A new
 * activity is submitted, then the tests assert the in-progress and workflow pre-checks, the
 * unsubmitted list with its checksum-guarded delete, and how the audit trail parses dates. Result
 * is the common reply reader for Submit, Check, every test here and the other test classes: it
 * asserts HTTP 200, drops the zone from dates and returns the "<operation>Result" member. Form
 * builds the form JSON that Submit sends unless a caller passes its own text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Submitting an inspection and its pre-checks, and the unsubmitted activities (eTransactionService.svc over
    /// 018 InspectionManager and 026 Inspection.Data), kept in db/24_einspection_inspections.sql's tables. Unit
    /// U1100 of company 100 (dealer 1001, user admin = 1) is a reference row of that file; its check-in 9003 is
    /// completed; the dealer's workflow (db/23_einspection_config.sql) is check-in (1, completion mandatory),
    /// inspection-in (2), inspection-out (3), check-out (4).
    /// </summary>
    // The activities of unit U1100 decide the pre-checks: the classes that add them run one at a time.
    [Collection("Unit U1100")]
    public class InspectionTests
    {
        /// <summary>
        /// Path prefix that operation names are appended to; the other test classes reuse it and
        /// Unit.
        /// </summary>
        internal const string Transactions = "eInspectionServices/eTransactionService.svc/";
        internal const string Unit = "U1100";

        /// <summary>The "&lt;Op&gt;Result" of a reply that must have succeeded.</summary>
        internal static object Result(Service.Reply reply, string operation)
        {
            // The body is the assertion message, so a failing call shows the server's error text.
            Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
            // Dates come as "\/Date(ms+zone)\/", which JavaScriptSerializer reads only without the zone.
            string body = Regex.Replace(reply.Body, @"\\/Date\((-?[0-9]+)[+-][0-9]{4}\)\\/", @"\/Date($1)\/");
            // MaxJsonLength is raised so large replies do not hit the serializer's default limit;
            // the cast expects a JSON object, and a reply without the member throws
            // KeyNotFoundException.
            return ((Dictionary<string, object>)new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.DeserializeObject(body))[operation + "Result"];
        }

        /// <summary>A filled form as the app sends it: unit number, hour meter and a remark.</summary>
        internal static string Form(string hours, string remark)
        {
            // Values are concatenated unescaped, so hours and remark must not contain quotes or
            // backslashes; a test further down edits the exact text "\"DataSource\":\"remarks\""
            // to add a validation rule.
            return "{\"SectionInfo\":[{\"SectionName\":\"header\",\"SectionId\":1,\"FieldInfo\":["
                + "{\"FieldId\":\"1\",\"FieldName\":\"Unit No\",\"FieldType\":\"textbox\",\"DataSource\":\"unitno\",\"SelectedOption\":[\"" + Unit + "\"]},"
                + "{\"FieldId\":\"3\",\"FieldName\":\"Hour meter\",\"FieldType\":\"textbox\",\"DataSource\":\"hourmeter\",\"SelectedOption\":[\"" + hours + "\"]},"
                + "{\"FieldId\":\"5\",\"FieldName\":\"Remarks\",\"FieldType\":\"textbox\",\"DataSource\":\"remarks\",\"SelectedOption\":[\"" + remark + "\"]}]}]}";
        }

        /// <summary>Submits a new activity of the form on unit U1100; returns its response line id.</summary>
        internal static int Submit(string formmasterid, bool isactive, string checksum, string responsetext = null)
        {
            // The cast expects the new response line id as a JSON number. Tests that look for an
            // open activity pass isactive true, and each caller sends a fresh checksum.
            return (int)Result(Service.Post(Transactions + "submitinspections", new
            {
                accesstoken = "t", userid = "1", responselinesid = "0", formmasterid, servicecenter = "SC1", model = "DP25",
                customercode = "C100", serialno = "SN-1100", unitno = Unit, baseunitno = Unit, type = "Unit",
                responsetext = responsetext ?? Form("1300", "ok"), isactive, createdby = "admin", modifiedby = "admin",
                companylist = new[] { "100" }, workflowid = "2", productcategory = "FORK", equipmentfound = true,
                useclientdatetime = false, isactivitysubmissionrestricted = false, rfidtransactionid = 0,
                rentalcontractno = "", rentalpositionno = "", oldunitno = "", transactionchecksum = checksum,
            }), "SubmitInspections");
        }

        /// <summary>The project root's .run/&lt;name&gt; folder (the stand-ins keep what they received there).</summary>
        internal static string RunFolder(string name)
        {
            // Walks up from the test binary's folder to the first ancestor holding start.sh, for
            // example from bin/Debug up to the project root.
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "start.sh")))
            {
                dir = dir.Parent;
            }
            // If no ancestor has start.sh, the path is built under the current directory ".".
            return Path.Combine(dir == null ? "." : dir.FullName, ".run", name);
        }

        /// <summary>
        /// The path uses the lower-cased name while the result member keeps its casing:
        /// "IsActivityInProgress" posts to ".../isactivityinprogress" and reads
        /// "IsActivityInProgressResult". Every test passes the same value as form id and sequence.
        /// </summary>
        private static Dictionary<string, object> Check(string operation, string formmasterid, string formmastersequence)
        {
            return (Dictionary<string, object>)Result(Service.Post(Transactions + operation.ToLowerInvariant(), new
            {
                accesstoken = "t", userid = "1", formmasterid, model = "DP25", unitno = Unit, baseunitno = Unit, type = "Unit",
                companylist = new[] { "100" }, username = "admin", dealercode = "1001", formmastersequence, oldunitno = "",
            }), operation);
        }

        [Fact]
        public void SubmittedActivityIsSeenInProgressByThePreChecks()
        {
            int id = Submit("3", true, "chk-" + Guid.NewGuid().ToString("N"));
            // The new line must be numbered after the unit's reference check-in 9003.
            Assert.True(id > 9003);

            Dictionary<string, object> inprogress = Check("IsActivityInProgress", "3", "3");
            Assert.Equal("lbl_currently_inprogress_wish_to_continue", inprogress["Message"]);
            // The open activity reported is the one just submitted; here the id comes back as a
            // number and compares with the int.
            Assert.Equal(id, inprogress["ResponseLinesID"]);
            Assert.Equal(true, inprogress["IsPartiallyFilled"]);

            // Workflow step 3 (form 3) holds the open activity: it may be continued.
            Dictionary<string, object> workflow = Check("GetWorkFlowAuthorization", "3", "3");
            Assert.Equal(true, workflow["IsActivityAllowed"]);
            Assert.Equal(id, workflow["ResponseLinesID"]);
            Assert.Equal("lbl_currently_inprogress_wish_to_continue", workflow["Message"]);

            // The check-in (form 1) was completed before (9003) and its completion is mandatory: not again.
            Dictionary<string, object> checkin = Check("GetWorkFlowAuthorization", "1", "1");
            Assert.Equal(false, checkin["IsActivityAllowed"]);
            Assert.Equal("lbl_cannot_perform_again", checkin["Message"]);

            // Asking about the completed check-in gives the re-use prompt rather than the continue
            // prompt.
            Dictionary<string, object> done = Check("IsActivityInProgress", "1", "1");
            Assert.Equal("lbl_previously_done_wish_to_re-use", done["Message"]);
            Assert.Equal(true, done["IsCompleted"]);

            // The third pre-check agrees with the workflow check for the step holding the open
            // activity.
            Dictionary<string, object> activity = Check("ActivityWorkFlowAuthorization", "3", "3");
            Assert.Equal(true, activity["IsActivityAllowed"]);
        }

        [Fact]
        public void UnsubmittedActivityIsListedThenDeletedOnlyWithItsChecksum()
        {
            string checksum = "chk-" + Guid.NewGuid().ToString("N");
            int id = Submit("4", true, checksum);
            // The same request is posted before and after the delete.
            object unsubmitted = new { accesstoken = "t", userid = "1", username = "admin", dealercode = "1001", company = "100", clienttimezoneoffset = "0" };

            // Single selects this test's activity among any others of the dealer; in this list
            // ResponseLinesID is a string, so it is compared with id.ToString().
            Dictionary<string, object> listed = ((object[])Result(Service.Post(Transactions + "getunsubmittedactivities", unsubmitted), "GetUnsubmittedActivities"))
                .Cast<Dictionary<string, object>>().Single(a => (string)a["ResponseLinesID"] == id.ToString());
            Assert.Equal(Unit, listed["UnitNo"]);
            // Form 4 is the check-out step of the dealer's workflow.
            Assert.Equal("Checkout Activity", listed["ActivityFullName"]);
            // The default form has no mandatory field, so it counts as filled.
            Assert.Equal(true, listed["IsMandatefieldsfilled"]);

            object delete = new { accesstoken = "t", userid = "1", username = "admin", responselinesid = id.ToString(), dealercode = "1001", transactionchecksum = "other" };
            // A wrong checksum must leave the activity in place and answer false.
            Assert.Equal(false, Result(Service.Post(Transactions + "deleteactivity", delete), "DeleteActivity"));
            delete = new { accesstoken = "t", userid = "1", username = "admin", responselinesid = id.ToString(), dealercode = "1001", transactionchecksum = checksum };
            // The checksum given at submit deletes it.
            Assert.Equal(true, Result(Service.Post(Transactions + "deleteactivity", delete), "DeleteActivity"));

            // with no unsubmitted activity left the list is null
            Assert.DoesNotContain(((object[])Result(Service.Post(Transactions + "getunsubmittedactivities", unsubmitted), "GetUnsubmittedActivities") ?? new object[0])
                .Cast<Dictionary<string, object>>(), a => (string)a["ResponseLinesID"] == id.ToString());
        }

        [Fact]
        public void UnsubmittedActivityWithAnEmptyMandatoryTextboxIsNotFilled()
        {
            string checksum = "chk-" + Guid.NewGuid().ToString("N");
            // The empty remark becomes mandatory by inserting ValidationType "Mandateon" after the
            // remarks data source.
            int id = Submit("4", true, checksum, Form("1300", "").Replace("\"DataSource\":\"remarks\"", "\"DataSource\":\"remarks\",\"ValidationType\":\"Mandateon\""));

            Dictionary<string, object> listed = ((object[])Result(Service.Post(Transactions + "getunsubmittedactivities", new { accesstoken = "t", userid = "1", username = "admin", dealercode = "1001", company = "100", clienttimezoneoffset = "0" }), "GetUnsubmittedActivities"))
                .Cast<Dictionary<string, object>>().Single(a => (string)a["ResponseLinesID"] == id.ToString());
            // The delete runs before the assertion so the activity is removed even when the
            // assertion fails.
            Assert.Equal(true, Result(Service.Post(Transactions + "deleteactivity", new { accesstoken = "t", userid = "1", username = "admin", responselinesid = id.ToString(), dealercode = "1001", transactionchecksum = checksum }), "DeleteActivity"));
            Assert.Equal(false, listed["IsMandatefieldsfilled"]);
        }

        [Fact]
        public void AuditTrailTakesTheAppsUtcTimesOnlyInItsFormat()
        {
            // Only the two UTC fields vary between the calls; the local times stay in the
            // month/day/year form.
            Func<string, object> entry = utc => new
            {
                accesstoken = "t", userid = "1", dealercode = "1001",
                AuditTrailList = new[]
                {
                    new { LocalAuditTrailID = "1", LocalResponseLinesID = "11", ResponseLinesID = "9001", Mode = "online", Event = "opened",
                          CreatedOn = "12/13/2026 10:00:00", CreatedOnUTC = utc, CreatedByID = "1", ModifiedOn = "12/13/2026 10:00:00", ModifiedOnUTC = utc },
                },
            };

            // A UTC time in the same month/day/year form is stored.
            Service.Reply saved = Service.Post(Transactions + "saveaudittrail", entry("12/13/2026 09:00:00"));
            Assert.Equal(true, Result(saved, "SaveAuditTrail"));

            // An ISO 8601 UTC time is rejected with HTTP 500 and the DateTime parse message.
            Service.Reply refused = Service.Post(Transactions + "saveaudittrail", entry("2026-12-13T09:00:00Z"));
            Assert.Equal(HttpStatusCode.InternalServerError, refused.Status);
            Assert.Contains("not recognized as a valid DateTime", refused.Body);
        }
    }
}
