using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// The switching customer, part and equipment jobs with CYRANIAIntegration false in 022/Web.config:
    /// they leave the ERP stand-in and call the stored procedures 014 ExtendDBProperties names (db/).
    /// </summary>
    [Collection("eSales Web.config")]
    public class CustomerDatabasePathTests : IClassFixture<CyraniaIntegrationSwitchedOff>
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test signs in afresh as admin when
        /// this field is set.
        /// </summary>
        private readonly CustomerSession session = new CustomerSession();

        [Fact]
        public void PartsInvoiceLinesComeFromTheDatabase()
        {
            // INV1002 is the invoice the fixture polls: two lines here prove the database side is
            // answering.
            var lines = session.Rows("partsinvoicelines", new { invoicenumber = "INV1002" });

            Assert.Equal(new[] { "1R-0750", "326-1643" }, lines.Select(l => (string)l["ItemCode"]));
            // Convert.ToDecimal accepts either the whole number or the decimal the JSON reader may
            // give; index 1 is the second line, 326-1643.
            Assert.Equal(2.5m, System.Convert.ToDecimal(lines[1]["ItemECAmount"]));
        }

        [Fact]
        public void TheOtherSwitchingJobsAnswerFromTheDatabase()
        {
            var customer = new { customercode = "C1001" };
            // Paged operations need the customer code with pagestart and rowcount, while the
            // unpaged ones reuse customer alone.
            var paging = new { customercode = "C1001", pagestart = 1, rowcount = 10 };
            var calls = new Dictionary<string, object>
            {
                { "yearlysales", customer }, { "araginganalysis", customer }, { "receivables", customer },
                { "equipmentopenquotes", paging }, { "partsopenquotes", paging }, { "rentalopenquotes", paging }, { "serviceopenquotes", paging },
                { "equipmentopenquotelines", new { quoteno = "EQ1001" } }, { "serviceopenquotelines", new { quoteno = "SQ1001" } },
                { "equipmentorderhistory", paging }, { "rentalorderhistory", paging }, { "servicependingsales", paging },
                { "partsorderhistorylines", new { salesorderno = "PSO1001" } }, { "rentalrecentsaleslines", new { salesorderno = "RC1001" } },
                { "equipmentinvoicelines", new { invoicenumber = "INV1001" } }, { "rentalinvoicelines", new { invoicenumber = "INV1003" } },
                { "agedinvoices", new { customercode = "C1001", minvalue = 0, maxvalue = 100000, pagestart = 1, rowcount = 10 } },
                { "receivableinvoicesbydept", new { customercode = "C1001", department = "Equipment", pagestart = 1, rowcount = 10 } },
            };

            // Each of the eighteen operations must answer at least one row, and the failure
            // message names the operation so a failing run shows which job gave nothing.
            foreach (var call in calls)
            {
                Assert.True(session.Rows(call.Key, call.Value).Count > 0, call.Key + " answers no rows");
            }
            // the year's invoices in MariaDB, not the ERP's sales figure
            Assert.Equal(144076m, System.Convert.ToDecimal(session.Map("yearlysales", customer)["2026"]));
        }

        [Fact]
        public void PartSearchDetailAndPriceComeFromTheDatabase()
        {
            const string Parts = "eSalesServices/eSalesPartServices.svc/part/";
            // The search is sorted by PartCode ascending, so found[0] is the lower of the matching
            // codes; prices sit in a nested Price object on each row.
            var found = EquipmentTests.Rows(EquipmentTests.Call(Parts + "searchparts", new { pagestart = 0, rowcount = 10, sortby = "PartCode",
                sortdirection = "ASC", businesspartnerid = "C1001", partcode = "1R-07", partdescription = "", partmanufacturercode = new string[0],
                instockstatus = false, userculture = "en" }));
            var part = (Dictionary<string, object>)EquipmentTests.Call(Parts + "partdetails", new { partcode = "326-1643", businesspartnerid = "C1001" });
            var price = (Dictionary<string, object>)EquipmentTests.Call(Parts + "partprice", new { partcode = "1R-0750", businesspartnerid = "C1001" });

            Assert.Equal(26, ((Dictionary<string, object>)found[0]["Price"])["ListPrice"]);
            Assert.Equal(450, ((Dictionary<string, object>)part["Price"])["ListPrice"]);
            // the database path gives the final amount as the gross discount
            Assert.Equal(23.92m, price["TotalGrossDiscount"]);
        }

        [Fact]
        public void PartSearchPricesEveryPartFoundFromTheDatabase()
        {
            var found = EquipmentTests.Rows(EquipmentTests.Call("eSalesServices/eSalesPartServices.svc/part/searchparts", new { pagestart = 0,
                rowcount = 10, sortby = "PartCode", sortdirection = "ASC", businesspartnerid = "C1001", partcode = "1R-07", partdescription = "",
                partmanufacturercode = new string[0], instockstatus = false, userculture = "en" }));

            // Every part the "1R-07" search finds must carry a list price, 26 and 31 in PartCode
            // order; the assertion expects them as boxed ints.
            Assert.Equal(new object[] { 26, 31 }, found.Select(p => ((Dictionary<string, object>)p["Price"])["ListPrice"]));
        }

        [Fact]
        public void EquipmentPricingComesFromTheDatabase()
        {
            // Equipment pricing takes only the unit number; no customer or company fields are
            // sent.
            var pricing = (Dictionary<string, object>)EquipmentTests.Call("eSalesServices/eSalesEquipmentServices.svc/equipment/equipmentpricing", new { unitnumber = "U1002" });

            // ModelCode comes back as text even though it is all digits, while BookValue comes
            // back as a whole number.
            Assert.Equal("320", pricing["ModelCode"]);
            Assert.Equal(118000, pricing["BookValue"]);
        }
    }
}
