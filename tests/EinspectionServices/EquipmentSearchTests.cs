using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Finding equipment (J11, eEquipmentSearchService) over HTTP: the ERP equipment master of db/22_einspection_equipment.sql
    /// (dozer U1050 with ripper U1050-A1, expired dozer U1051, company 100; dealer 1001 hides expired units) and the
    /// inspected units U100 and U1100, the latter in the ERP's cycle count CC-1100 (db/24_einspection_inspections.sql).
    /// </summary>
    [Collection(EquipmentSearchTests.SerialCollection)]
    public class EquipmentSearchTests
    {
        /// <summary>
        /// These classes run one after another: Mono's WCF host queues the requests of one service in an unguarded
        /// queue, and requests arriving at the same service at once were seen to break it for the process' life.
        /// </summary>
        internal const string SerialCollection = "eInspection equipment and template services";

        internal const string Search = "eInspectionServices/eEquipmentSearchService.svc/";
        internal const string Equipment = "eInspectionServices/eEquipmentService.svc/";
        internal static readonly string[] Company = { "100" };

        /// <summary>A JSON array of the reply as items (the serializer gives object[] or ArrayList).</summary>
        internal static object[] List(object json)
        {
            return json == null ? null : ((IEnumerable)json).Cast<object>().ToArray();
        }

        internal static Dictionary<string, object>[] Rows(object json)
        {
            return json == null ? null : List(json).Cast<Dictionary<string, object>>().ToArray();
        }

        [Fact]
        public void FindsAUnitByItsNumberAndByItsSerialNumber()
        {
            var byUnit = Rows(Service.Post(Search + "equipment/unit", new { accesstoken = "", userid = "1", unitnumber = "U1050", companylist = Company })
                .Json["GetEquipmentByUnitNumberResult"]);
            var bySerial = Rows(Service.Post(Search + "equipment/serialno", new { accesstoken = "", userid = "1", serialno = "SN-MSR-51", cyclecountno = "", companylist = Company })
                .Json["GetEquipmentBySerialNoResult"]);

            Assert.Equal("U1050", byUnit.Single()["UnitNo"]);
            Assert.Equal("D6K", byUnit[0]["Model"]);
            Assert.Equal("Dozers", byUnit[0]["ProductCategoryDesc"]);
            Assert.Equal("Caterpillar", byUnit[0]["ManufacturerDesc"]);
            Assert.Equal("U1050-A1", bySerial.Single()["UnitNo"]);
            Assert.Equal("U1050", bySerial[0]["ParentUnit"]);
            Assert.Equal("Attachment", bySerial[0]["EquipmentType"]);
        }

        [Fact]
        public void InspectedUnitsAreFoundByNumberAndTheUnitsOfACycleCountByItsNumber()
        {
            var byUnit = Rows(Service.Post(Search + "equipment/unit", new { accesstoken = "", userid = "1", unitnumber = "U100", companylist = Company })
                .Json["GetEquipmentByUnitNumberResult"]);
            var byCount = Rows(Service.Post(Search + "equipment/serialno", new { accesstoken = "", userid = "1", serialno = "", cyclecountno = "CC-1100", companylist = Company })
                .Json["GetEquipmentBySerialNoResult"]);

            Assert.Equal("U100", byUnit.Single()["UnitNo"]);
            Assert.Equal("U1100", byCount.Single()["UnitNo"]);
        }

        [Fact]
        public void SuggestionsLeaveOutExpiredUnits()
        {
            object units = Service.Post(Search + "equipment/unit/autosuggest", new { accesstoken = "", userid = "1", searchtext = "U105", companylist = Company })
                .Json["GetSuggestionsForUnitNumberResult"];
            object serials = Service.Post(Search + "equipment/serialno/autosuggest", new { accesstoken = "", userid = "1", searchtext = "SN-D6K", companylist = Company })
                .Json["GetSuggestionsForSerialNoResult"];

            Assert.Equal(new object[] { "U1050", "U1050-A1" }, List(units));
            Assert.Equal(new object[] { "SN-D6K-50" }, List(serials));
        }

        [Fact]
        public void AnUnknownUnitNumberFindsNoEquipment()
        {
            Service.Reply found = Service.Post(Search + "equipment/unit", new { accesstoken = "", userid = "1", unitnumber = "U9999", companylist = Company });
            Service.Reply configuration = Service.Post(Equipment + "equipment/configuration", new { accesstoken = "", userid = "1", unitnumber = "U9999", companylist = Company });
            Service.Reply rentReady = Service.Post(Equipment + "rentready/get", new { accesstoken = "", userid = "1", username = "U9999", company = Company });

            Assert.Equal(HttpStatusCode.OK, found.Status);
            Assert.Empty(List(found.Json["GetEquipmentByUnitNumberResult"]));
            // The ERP knows no transaction for the unit (its fault is passed over) and the master has no rows.
            Assert.Equal(HttpStatusCode.OK, configuration.Status);
            Assert.Null(configuration.Json["GetEquipmentConfigurationResult"]);
            Assert.Equal("", rentReady.Json["GetRentReadyResult"]);
        }
    }
}
