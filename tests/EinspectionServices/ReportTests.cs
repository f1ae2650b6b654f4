using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// The inspection report (eTransactionService.svc inspectionreport over 018 InspectionManager: the filled form
    /// laid out with 040 HTMLTemplates/InspectionReport.html, HTML to PDF through stubs/Pechkin and wkhtmltopdf,
    /// kept in the InspectionReport folder and the dealer's BHL folder, or in DraftedInspectionReport for a
    /// preview) and what is read back from it: the file, its link, the print data and the file names.
    /// </summary>
    [Collection("Unit U1100")]
    public class ReportTests
    {
        private const string Transactions = InspectionTests.Transactions;

        private static Dictionary<string, object> Report(int id, bool ispreview)
        {
            return ((object[])InspectionTests.Result(Service.Post(Transactions + "inspectionreport", new
            {
                accesstoken = "t", userid = "1", responselinesid = id.ToString(), productcategoryname = "", companylist = new[] { "100" },
                username = "admin", dealercode = "1001", isequipmentfound = true, clienttimezoneoffset = "0",
                isofflinesubmitted = false, offlinesubmittedtime = "", ispreview, isupdate = false,
            }), "InspectionReport")).Cast<Dictionary<string, object>>().Single();
        }

        [Fact]
        public void SubmittedInspectionIsReportedAsPdfAndReadBack()
        {
            int id = InspectionTests.Submit("4", true, "chk-" + Guid.NewGuid().ToString("N"), InspectionTests.Form("1450", "scratches"));

            Dictionary<string, object> report = Report(id, false);
            string file = (string)report["Key"];
            Assert.Equal("SC1_Checkout_SN_1100_U1100_" + id + ".pdf", file);

            Service.Reply pdf = Service.Get(Transactions + "inspectionreport?accesstoken=t&userid=1&reportpath=" + HttpUtility.UrlEncode(file));
            Assert.True(pdf.Status == HttpStatusCode.OK, pdf.Body);
            Assert.StartsWith("%PDF-", pdf.Body);

            // The link points at the copy in the dealer's BHL folder.
            Uri link = new Uri((string)report["Value"]);
            Service.Reply linked = Service.Get(Transactions + "inspection" + link.Query);
            Assert.True(linked.Status == HttpStatusCode.OK, linked.Body);
            Assert.StartsWith("%PDF-", linked.Body);

            object[] names = (object[])InspectionTests.Result(Service.Post(Transactions + "getfilename",
                new { responselinesid = id.ToString(), companylist = new[] { "100" }, username = "admin", dealercode = "1001" }), "GetFileName");
            Assert.Equal(new object[] { file }, names);

            Dictionary<string, object> print = (Dictionary<string, object>)InspectionTests.Result(Service.Post(Transactions + "getprintdata", new
            {
                accesstoken = "t", userid = "1", dealercode = "1001", username = "admin", responselinesid = id.ToString(),
                clienttimezoneoffset = "0", companylist = new[] { "100" },
            }), "GetPrintData");
            Assert.Equal(InspectionTests.Unit, print["UnitNo"]);
            Assert.Equal("SN-1100", print["SerialNo"]);
            Assert.Equal("1450", print["Hours"]);
            Assert.Equal("SC1", print["Branch"]);

            // The submitted inspection is now completed in the unit's history, with its report.
            Dictionary<string, object> history = HistoryTests.History(InspectionTests.Unit).Single(h => (int)h["ResponseLinesID"] == id);
            Assert.Equal(false, history["IsActive"]);
            Assert.Equal(file, history["Filename"]);
            Assert.Equal("Checkout Activity", history["ActivityName"]);
        }

        [Fact]
        public void PreviewIsADraftOutsideTheReportFolder()
        {
            int id = InspectionTests.Submit("4", true, "chk-" + Guid.NewGuid().ToString("N"));

            string draft = (string)Report(id, true)["Key"];
            Assert.StartsWith("Checkout_SN_1100_U1100_" + id + "_", draft);

            // A preview leaves the activity open and names no report.
            object[] names = (object[])InspectionTests.Result(Service.Post(Transactions + "getfilename",
                new { responselinesid = id.ToString(), companylist = new[] { "100" }, username = "admin", dealercode = "1001" }), "GetFileName");
            Assert.Empty(names);

            // The report download reads the InspectionReport folder only.
            Service.Reply outside = Service.Get(Transactions + "inspectionreport?accesstoken=t&userid=1&reportpath="
                + HttpUtility.UrlEncode("../DraftedInspectionReport/" + draft));
            Assert.Equal(HttpStatusCode.InternalServerError, outside.Status);
            Assert.Contains("The requested report is not available.", outside.Body);
        }
    }
}
