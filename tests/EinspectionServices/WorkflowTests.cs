/*
 * Tests workflow and signature-structure configuration through the authorization and signature
 * services. The GetWorkflow helper unwraps the workflow result into rows. Each update test writes
 * under a new dealer code and then reads back, so the seeded dealer 1001 is left unchanged. The
 * path constants are also used by SignatureTests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Activity workflow and signature structure (eAuthorizationService.svc over 003
    /// AuthorizationManager and 004 Authorization.Data; eSignatureService.svc signature/signaturestructure
    /// over 018 SignatureManager and 026 Inspection.Data), kept in db/23_einspection_config.sql's tables.
    /// </summary>
    public class WorkflowTests
    {
        /// <summary>
        /// Internal so that other test classes can build their URLs from it.
        /// </summary>
        internal const string Authorization = "eInspectionServices/eAuthorizationService.svc/";
        internal const string Signature = "eInspectionServices/eSignatureService.svc/";
        private static readonly Random random = new Random();

        /// <summary>A numeric dealer code no earlier run used (026 reads the dealer code as a number).</summary>
        private static string NewNumericDealer()
        {
            // The lock is needed because Random is not thread-safe. The exclusive upper bound
            // keeps codes at 8 or 9 digits, below Int32.MaxValue, so they fit an int.
            lock (random) return random.Next(10000000, 999999999).ToString();
        }

        /// <summary>
        /// Unwraps the GetWorkFlowDetails array into dictionaries, kept in the order the service
        /// returns them.
        /// </summary>
        private static Dictionary<string, object>[] GetWorkflow(string dealercode)
        {
            return ((object[])ConfigurationTests.Result(Service.Post(Authorization + "workflow/get",
                new { accesstoken = "t", dealercode }), "GetWorkFlowDetails")).Cast<Dictionary<string, object>>().ToArray();
        }

        [Fact]
        public void WorkflowIsReadInSequenceAndUpdatedPerActivity()
        {
            // The seeded dealer 1001 is expected to list form ids 1 to 4 in order.
            Dictionary<string, object>[] seeded = GetWorkflow("1001");
            Assert.Equal(new object[] { 1, 2, 3, 4 }, seeded.Select(w => w["FormMasterID"]).ToArray());
            Assert.Equal("Checkin Activity", seeded[0]["ActivityName"]);
            Assert.Equal(true, seeded[0]["IsCompletionMandatory"]);

            // A new dealer, so the update cannot change the seeded rows read above.
            string dealer = ConfigurationTests.NewDealer();
            // The update sends form 3 with Sequence 1 and form 2 with Sequence 2. The reply is
            // cast to int, and the test asserts it is greater than zero.
            int updated = (int)ConfigurationTests.Result(Service.Post(Authorization + "workflow/update", new
            {
                accesstoken = "t", dealercode = dealer,
                workflowdetailslist = new[]
                {
                    new { FormMasterID = 3, Sequence = 1, IsCompletionMandatory = true, IDMSession = "true", ModifiedBy = "admin", ModifiedDate = "12/13/2026 10:00:00 PM" },
                    new { FormMasterID = 2, Sequence = 2, IsCompletionMandatory = false, IDMSession = "false", ModifiedBy = "admin", ModifiedDate = "12/13/2026 10:00:00 PM" },
                },
            }), "UpdateWorkFlowDetails");
            Dictionary<string, object>[] read = GetWorkflow(dealer);

            Assert.True(updated > 0);
            // The read order follows Sequence rather than FormMasterID, so form 3 comes before
            // form 2.
            Assert.Equal(new object[] { 3, 2 }, read.Select(w => w["FormMasterID"]).ToArray());
            Assert.Equal("InspectionOut Activity", read[0]["ActivityName"]);
            Assert.Equal(true, read[0]["IsCompletionMandatory"]);
            // IDMSession was sent as the string "true" and comes back as a string, not a boolean.
            Assert.Equal("true", read[0]["IDMSession"]);
            Assert.Equal(false, read[1]["IsCompletionMandatory"]);
        }

        [Fact]
        public void SignatureStructureIsUpdatedAndReadBackByActivity()
        {
            // A numeric dealer is required here, unlike the workflow test's dealer.
            string dealer = NewNumericDealer();
            // Four entries are sent: two for form 2, one of them inactive, one for form 1, and an
            // empty object.
            string updated = (string)ConfigurationTests.Result(Service.Post(Authorization + "signaturestructure/update", new
            {
                accesstoken = "t", dealercode = dealer, createdby = "admin", modifiedby = "admin",
                signaturemasterinfolist = new object[]
                {
                    new { SignatureMasterID = "1", FormMasterID = "2", IsMandatory = true, IsActive = true, DisplayType = "Signature" },
                    new { SignatureMasterID = "2", FormMasterID = "2", IsMandatory = false, IsActive = false, DisplayType = "Signature" },
                    new { SignatureMasterID = "3", FormMasterID = "1", IsMandatory = true, IsActive = true, DisplayType = "Signature" },
                    new { },
                },
            }), "UpdateSignatureMasterInfo");

            // Form id 2 should give its two entries, including the inactive one.
            object[] inspection = (object[])ConfigurationTests.Result(Service.Post(Signature + "signature/signaturestructure",
                new { accesstoken = "t", userid = "1", formmasterid = "2", dealercode = dealer, companylist = new[] { "100" } }), "GetSignatureMasterInfo");
            // Form id 0 asks for every form. The expected count of 3 means the empty entry adds no
            // row.
            object[] all = (object[])ConfigurationTests.Result(Service.Post(Signature + "signature/signaturestructure",
                new { accesstoken = "t", userid = "1", formmasterid = "0", dealercode = dealer, companylist = new[] { "100" } }), "GetSignatureMasterInfo");

            // The update result comes back as the string "true", not a boolean.
            Assert.Equal("true", updated);
            Assert.Equal(2, inspection.Length);
            // The first entry for form 2 is SignatureMasterID 1, and its names are expected from
            // the master data.
            Dictionary<string, object> customer = (Dictionary<string, object>)inspection[0];
            Assert.Equal("Customer", customer["SignatureName"]);
            Assert.Equal("Customer Signature", customer["DisplayName"]);
            Assert.Equal("InspectionIn Activity", customer["FormMasterName"]);
            Assert.Equal(true, customer["IsMandatory"]);
            // The second entry is kept in the result with IsActive false rather than being
            // dropped.
            Assert.Equal(false, ((Dictionary<string, object>)inspection[1])["IsActive"]);
            Assert.Equal(3, all.Length);
        }
    }
}
