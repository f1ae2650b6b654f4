using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// The switching customer jobs with CYRANIAIntegration false in 022/Web.config: they leave the ERP
    /// stand-in and call the stored procedures 014 ExtendDBProperties names. Only the parts invoice
    /// lines have a procedure name in stored-procedure mode; the others name none (a gap the README
    /// lists), so their call fails in the data layer and the service answers null.
    /// </summary>
    [Collection("eSales Web.config")]
    public class CustomerDatabasePathTests : IClassFixture<CyraniaIntegrationSwitchedOff>
    {
        private readonly CustomerSession session = new CustomerSession();

        [Fact]
        public void PartsInvoiceLinesComeFromTheDatabase()
        {
            var lines = session.Rows("partsinvoicelines", new { invoicenumber = "INV1002" });

            Assert.Equal(new[] { "1R-0750", "326-1643" }, lines.Select(l => (string)l["ItemCode"]));
            Assert.Equal(2.5m, System.Convert.ToDecimal(lines[1]["ItemECAmount"]));
        }

        [Fact]
        public void TheOtherSwitchingJobsNoLongerAnswerFromTheErp()
        {
            var customer = new { customercode = "C1001" };
            var paging = new { customercode = "C1001", pagestart = 1, rowcount = 10 };
            var calls = new Dictionary<string, object>
            {
                { "yearlysales", customer }, { "araginganalysis", customer }, { "receivables", customer },
                { "equipmentopenquotes", paging }, { "partsopenquotes", paging }, { "rentalopenquotes", paging }, { "serviceopenquotes", paging },
                { "equipmentopenquotelines", new { quoteno = "EQ1001" } }, { "serviceopenquotelines", new { quoteno = "SQ1001" } },
                { "equipmentorderhistory", paging }, { "rentalrecentsales", paging }, { "servicependingsales", paging },
                { "partsorderhistorylines", new { salesorderno = "PSO1001" } }, { "rentalrecentsaleslines", new { salesorderno = "RC1001" } },
                { "equipmentinvoicelines", new { invoicenumber = "INV1001" } }, { "serviceinvoicelines", new { invoicenumber = "INV1004" } },
                { "agedinvoices", new { customercode = "C1001", minvalue = 0, maxvalue = 120, pagestart = 1, rowcount = 10 } },
                { "receivableinvoicesbydept", new { customercode = "C1001", department = "Equipment", pagestart = 1, rowcount = 10 } },
            };

            foreach (var call in calls)
            {
                Assert.True(session.Call(call.Key, call.Value) == null, call.Key + " still answers");
            }
        }
    }
}
