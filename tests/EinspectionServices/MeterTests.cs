using System;
using System.Collections.Generic;
using System.Linq;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Meter readings and cycle counts to the ERP (eTransactionService.svc over 018 InspectionManager): the
    /// readings of an inspection with a service order posted as JSON to the ERP's REST endpoint (stubs/ErpRest,
    /// which books them in the ERP's meter readings; TemplateLookupTests reads one back), and a cycle count booked
    /// in the ERP's tables.
    /// </summary>
    [Collection("Unit U1100")]
    public class MeterTests
    {
        [Fact]
        public void ReadingBelowTheErpsLastIsRefusedWithTheMetersName()
        {
            string form = "{\"SectionInfo\":[{\"SectionName\":\"header\",\"SectionId\":1,\"FieldInfo\":[{\"FieldId\":\"6\",\"FieldName\":\"Meter\","
                + "\"FieldType\":\"meterlist\",\"DataSource\":\"meterreading\",\"UDSelectedOption\":\"[{\\\"MeterNo\\\":1,\\\"PreviousReading\\\":1000,"
                + "\\\"CurrentReading\\\":1100,\\\"IsMeterReplaced\\\":false,\\\"LastReading\\\":1200}]\"}]}]}";
            int id = InspectionTests.Submit("2", false, "chk-" + Guid.NewGuid().ToString("N"), form);
            object unit = new
            {
                responselinesid = id.ToString(), userid = "1", username = "admin", unitno = InspectionTests.Unit, serialno = "SN-1100",
                employeeno = "E100", servicecenter = "SC1", modelcode = "DP25", dealercode = "1001", company = "100",
            };
            InspectionTests.Result(Service.Post(InspectionTests.Transactions + "generateserviceorder", unit), "GenerateServiceOrder");

            Dictionary<string, object> result = (Dictionary<string, object>)InspectionTests.Result(Service.Post(InspectionTests.Transactions + "updatemeter", unit), "UpdateMeter");
            Assert.Equal(false, result["IsSaved"]);
            Assert.StartsWith("Meter_1: Meter reading must be equal to or greater than 12", (string)((object[])result["Message"]).Single());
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
