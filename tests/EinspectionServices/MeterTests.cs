using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Meter readings and cycle counts to the ERP (eTransactionService.svc over 018 InspectionManager): the
    /// readings of an inspection with a service order posted as JSON to the ERP's REST endpoint (stubs/ErpRest,
    /// kept in .run/erprest/meters.json), and a cycle count booked in the ERP's tables. Inspection 9002 of unit
    /// U1100 (hour meter 1 read 1250, service order SO-9001) is a reference row of db/24_einspection_inspections.sql.
    /// </summary>
    [Collection("Unit U1100")]
    public class MeterTests
    {
        [Fact]
        public void MeterReadingOfTheInspectionIsBookedInTheErp()
        {
            Dictionary<string, object> result = (Dictionary<string, object>)InspectionTests.Result(Service.Post(InspectionTests.Transactions + "updatemeter", new
            {
                responselinesid = "9002", userid = "1", username = "admin", unitno = InspectionTests.Unit, serialno = "SN-1100",
                employeeno = "E100", servicecenter = "SC1", modelcode = "DP25", dealercode = "1001", company = "100",
            }), "UpdateMeter");
            Assert.Equal(true, result["IsSaved"]);
            Assert.Null(result["Message"]);

            Dictionary<string, object> meters = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(
                File.ReadAllText(Path.Combine(InspectionTests.RunFolder("erprest"), "meters.json")));
            Dictionary<string, object> meter = (Dictionary<string, object>)meters["100|" + InspectionTests.Unit + "|1"];
            Assert.Equal(1250m, System.Convert.ToDecimal(meter["reading"]));
        }

        [Fact]
        public void CycleCountIsSaved()
        {
            object saved = InspectionTests.Result(Service.Post(InspectionTests.Transactions + "savecyclecountdata", new
            {
                unitno = InspectionTests.Unit, erpowneroffice = "EO1", erpcurrentoffice = "EO1", appcurrentoffice = "EO2",
                serialno = "SN-1100", cyclecountno = "CC-1", userid = "1", companylist = new[] { "100" },
            }), "SaveCycleCountData");
            Assert.Equal(true, saved);
        }
    }
}
