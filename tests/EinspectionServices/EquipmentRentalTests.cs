using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using MELNELIN.Tests.Support;
using Xunit;
using static MELNELIN.Tests.EinspectionServices.EquipmentSearchTests;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Rent-ready flag and rental contract of a unit (J13, eEquipmentService): the flag in the equipment master, the
    /// unit's rental availability (db/22_einspection_equipment.sql) and its contract's header and lines from the ERP's
    /// order history and order lines (stubs/Erp, contract RC1050 of customer C1050).
    /// </summary>
    [Collection(EquipmentSearchTests.SerialCollection)]
    public class EquipmentRentalTests
    {
        private static object RentReady(string unit)
        {
            return Service.Post(Equipment + "rentready/get", new { accesstoken = "", userid = "1", username = unit, company = Company }).Json["GetRentReadyResult"];
        }

        private static object SaveRentReady(string unit, string rentready)
        {
            return Service.Post(Equipment + "rentready/save", new { accesstoken = "", unitno = unit, rentready, companylist = Company, userid = "1" })
                .Json["SaveRentReadyResult"];
        }

        [Fact]
        public void RentReadyIsSavedAndReadBackForTheUnitNumberSent()
        {
            Assert.Equal(true, SaveRentReady("U1051", "true"));
            Assert.Equal("true", RentReady("U1051"));
            Assert.Equal(true, SaveRentReady("U1051", "no"));
            Assert.Equal("false", RentReady("U1051"));
            // No such unit: nothing saved.
            Assert.Equal(false, SaveRentReady("U9999", "true"));
        }

        [Fact]
        public void RentalDetailsAndTheContractFromTheErp()
        {
            var details = Service.Post(Equipment + "rentalcontractno/get", new { accesstoken = "", userid = "1", unitnumber = "U1050", companylist = Company })
                .Json["GetRentalDetailsResult"] as Dictionary<string, object>;
            string reply = Service.Post(Equipment + "rentalcontractinfo", new { accesstoken = "", userid = "1", dealercode = "1001", unitnumber = "U1050", companylist = Company }).Body;
            // (dates come as "\/Date(ms+zone)\/", which JavaScriptSerializer does not read)
            var contract = (Dictionary<string, object>)((Dictionary<string, object>)new JavaScriptSerializer()
                .DeserializeObject(Regex.Replace(reply, @"\\/Date\([^)]*\)\\/", "")))["GetRentalContractInfoResult"];

            // The line out with the customer (return status 70) wins over the first line.
            Assert.Equal("RC1050", details["RentalContractNo"]);
            Assert.Equal("C1050", details["CustomerCode"]);
            var header = Rows(contract["rentalorderheader"]).Single();
            Assert.Equal("RC1050:Active:Prairie Builders", header["ContractNo"] + ":" + header["Status"] + ":" + header["CustomerName"]);
            // Model and attachment lines only (the delivery charge line is left out), each with its unit's configuration.
            var lines = Rows(contract["rentalorderlines"]);
            Assert.Equal(new[] { "U1050:Model:Dozers", "U1050-A1:Attachment:Attachments" },
                lines.Select(l => l["StockNo"] + ":" + l["ItemType"] + ":" + l["ProductCategoryDesc"]));
        }
    }
}
