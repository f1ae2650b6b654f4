/*
 * Posts to eEquipmentService as user 1 for company "100" and turns each JSON result into rows with
 * Rows. Rows, Equipment and Company come from EquipmentSearchTests through the static import. The
 * shared serial collection keeps these tests from running at the same time as the other equipment
 * and template tests. The last test first saves a draft inspection through the transaction service
 * under a unique user name. It then asks for that user's unsubmitted equipment, so the draft must
 * be stored before the query.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using MELNELIN.Tests.Support;
using Xunit;
using static MELNELIN.Tests.EinspectionServices.EquipmentSearchTests;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Equipment details and lookups (J12, eEquipmentService): the configuration of a unit with the customer of its ERP
    /// equipment transaction (stubs/Erp), unit configuration lines, product categories, job codes and the equipment of a
    /// user's unsubmitted inspections (db/22_einspection_equipment.sql).
    /// </summary>
    [Collection(EquipmentSearchTests.SerialCollection)]
    public class EquipmentConfigurationTests
    {
        [Fact]
        public void ConfigurationOfAUnitWithItsAttachmentsAndTheErpCustomer()
        {
            // For unit U1050 the configuration gives a row for the unit and one for its
            // attachment.
            var equipment = Rows(Service.Post(Equipment + "equipment/configuration", new { accesstoken = "", userid = "1", unitnumber = "U1050", companylist = Company })
                .Json["GetEquipmentConfigurationResult"]);

            // Model first, then attachments; the unit's rent-ready flag (1) on every row.
            Assert.Equal(new[] { "U1050", "U1050-A1" }, equipment.Select(e => (string)e["UnitNo"]));
            Assert.Equal(new[] { "Model", "Attachment" }, equipment.Select(e => (string)e["EquipmentType"]));
            // RentReady comes back as the string "true", not a boolean.
            Assert.All(equipment, e => Assert.Equal("true", e["RentReady"]));
            // The ERP transaction names customer C1050 (the master still holds C0990).
            Assert.All(equipment, e => Assert.Equal("C1050", e["CustomerCode"]));
            // The address joins street, city and state with commas and no spaces.
            Assert.Equal("5 Lake Street,Springfield,IL", equipment[0]["CustomerAddress"]);
            // The old unit number shows for the trade-in unit only.
            Assert.Equal(new[] { "OLD-1050", "" }, equipment.Select(e => (string)e["OldUnitNo"]));
        }

        [Fact]
        public void UnitConfigurationLinesProductCategoriesAndJobCodes()
        {
            // This reply is read from its body below, not through Json; its top level must be the
            // array itself for Rows to read it.
            Service.Reply lines = Service.Post(Equipment + "unit/configuration", new { accesstoken = "", userid = "1", unitno = "U1050", companylist = Company });
            var categories = Rows(Service.Post(Equipment + "equipment/prodcutcategory", new { accesstoken = "", userid = "1", companylist = Company })
                .Json["GetProductCategoryResult"]);
            // Job codes take a user name and a single company string instead of a company list.
            var jobs = Rows(Service.Post(Equipment + "jobcodes", new { accesstoken = "", userid = "1", username = "admin", company = "100" })
                .Json["GetJobCodesResult"]);

            var configuration = Rows(new JavaScriptSerializer().DeserializeObject(lines.Body));
            // Each configuration line is joined as unit:serial:RFID tag for one comparison.
            Assert.Equal(new[] { "U1050:SN-D6K-50:RF-1050", "U1050-A1:SN-MSR-51:RF-1051" },
                configuration.Select(c => c["UnitNo"] + ":" + c["SerialNo"] + ":" + c["RFIDTagNumber"]));
            // Categories come back in code order, ATT before DOZ.
            Assert.Equal(new[] { "ATT:Attachments", "DOZ:Dozers" }, categories.Select(c => c["ProductCategory"] + ":" + c["ProductCategoryDesc"]));
            // The expected values show the join leaving out a missing part: code and description,
            // description only, then code only.
            Assert.Equal(new[] { "J10 - Pre-delivery inspection", "Wash and clean", "J30" }, jobs.Select(j => (string)j["JobcodeAndDescription"]));
        }

        [Fact]
        public void EquipmentOfTheUsersUnsubmittedInspections()
        {
            // A draft (still active) inspection of unit U1050 saved by a user of its own.
            string user = "draft-" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            // With isactive true the inspection stays a draft. The checksum is the unique user
            // name, and the result is the new ResponseLinesID checked below.
            object saved = Service.Post("eInspectionServices/eTransactionService.svc/submitinspections", new
            {
                accesstoken = "", userid = "1", responselinesid = "0", formmasterid = "2", servicecenter = "SC01", model = "D6K",
                customercode = "C1050", serialno = "SN-D6K-50", unitno = "U1050", baseunitno = "U1050", type = "Unit", responsetext = "{\"SectionInfo\":[]}",
                isactive = true, createdby = user, modifiedby = user, companylist = Company, workflowid = "2", productcategory = "DOZ",
                equipmentfound = true, offlinecreatedutcdate = "", offlinemodifiedutcdate = "", useclientdatetime = false,
                isactivitysubmissionrestricted = false, rfidtransactionid = 0, rentalcontractno = "", rentalpositionno = "", oldunitno = "",
                transactionchecksum = user
            }).Json["SubmitInspectionsResult"];

            var equipment = Rows(Service.Post(Equipment + "unsubmittedinspection/get", new { accesstoken = "", userid = "1", username = user, companylist = Company })
                .Json["GetUnsubmittedInspectionEqpConfigResult"]);

            // Single() requires exactly one draft for the fresh user, and its id must match the
            // one the submit call returned.
            Assert.Equal(saved.ToString(), equipment.Single()["ResponseLinesID"]);
            Assert.Equal("U1050:SN-D6K-50:D6K", equipment[0]["UnitNo"] + ":" + equipment[0]["SerialNo"] + ":" + equipment[0]["Model"]);
        }
    }
}
