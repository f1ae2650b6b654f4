/*
 * Calls each field lookup of the template service and compares the bare reply with the values
 * seeded for fixed units. Lookup asserts HTTP 200 and deserializes the body into a string, a
 * dictionary or an object array. Pairs flattens key/value lists into "Key:Value" strings so their
 * order can be compared. One test books a meter reading before reading the meters, and two tests
 * first submit an inspection for a freshly named unit so the field-data lookup has a last activity
 * to read. The collection attribute keeps these tests from running alongside the equipment search
 * tests that share the data.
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
    /// The template field lookups (J15, eTemplateService; bare replies), one test per data path: the unit record, the
    /// unit's own ERP lookups and meters, organisation lookups, the ERP equipment transaction with purposes or addresses,
    /// the rental line's movement, rental offices, a field of the unit's last activity, and the fields that only echo
    /// (db/20_users.sql, db/21_templates.sql, db/22_einspection_equipment.sql, stubs/Erp; unit U1050 of company 100 on
    /// rental contract RC1050).
    /// </summary>
    [Collection(EquipmentSearchTests.SerialCollection)]
    public class TemplateLookupTests
    {
        /// <summary>
        /// Each test appends the lookup name, and sometimes path segments, to this prefix.
        /// </summary>
        private const string Template = "eInspectionServices/eTemplateService.svc/";

        /// <summary>
        /// Checks the status first, so a failed call reports its status code rather than a parse
        /// error. These replies are not wrapped in a result object, so the deserialized body is
        /// returned as it is: a JSON string gives a string, an object gives Dictionary&lt;string,
        /// object&gt; and an array gives object[].
        /// </summary>
        private static object Lookup(string path, object body)
        {
            Service.Reply reply = Service.Post(Template + path, body);
            Assert.Equal(System.Net.HttpStatusCode.OK, reply.Status);
            return new JavaScriptSerializer().DeserializeObject(reply.Body);
        }

        /// <summary>
        /// A Value may be a string or a list, and a list is joined with "|". For example, Key "A"
        /// with Value ["x","y"] gives "A:x|y". Rows and List come from EquipmentSearchTests through
        /// the static using.
        /// </summary>
        private static string[] Pairs(object json)
        {
            return Rows(json).Select(p => p["Key"] + ":" + (p["Value"] is string value ? value : string.Join("|", List(p["Value"])))).ToArray();
        }

        [Fact]
        public void UnitAndCustomerFieldsComeFromTheUnitRecord()
        {
            // Each key is both the lookup path and the entry the expected value is stored under,
            // so one request is made per key.
            var expected = new Dictionary<string, string>
            {
                { "model", "D6K" }, { "serialno", "SN-D6K-50" }, { "manufacturer", "CAT" }, { "modelyear", "2022" },
                { "hourmeter", "1234.57" }, { "stockstatus", "Rented" }, { "rfidnumber", "RF-1050" }, { "productcategory", "Dozers" },
                { "unitdesc", "Dozer D6K" }, { "oldunitno", "OLD-1050" }, { "customerunitno", "PB-7" }, { "customername", "Prairie Builders" },
                { "partsrep", "Paula Parts" }, { "servicerep", "Sam Service" }, { "customeraddress", "5 Lake Street,Springfield,IL" },
                { "customerphone", "555-0150" },
            };
            // The same body serves every path, with an empty customer code, so the values come
            // from the unit record.
            var body = new { accesstoken = "", userid = "1", unitno = "U1050", companylist = Company, customercode = "" };

            // Builds the actual dictionary in the key order of the expected one. A lookup that
            // returns anything other than a string fails the cast.
            Assert.Equal(expected, expected.Keys.ToDictionary(path => path, path => (string)Lookup(path, body)));
        }

        [Fact]
        public void ReceivedFromLocationAndMeterReadingsComeFromTheirOwnLookups()
        {
            var body = new { accesstoken = "", userid = "1", unitno = "U1050", companylist = Company };

            // The received-from and location lookups return plain strings.
            Assert.Equal("Prairie Builders yard", Lookup("receivedfrom", body));
            Assert.Equal("Bay 4", Lookup("location", body));
            var meters = Rows(Lookup("meterreading", body));
            // Hours meter: the latest reading is current, the readings add up to the total.
            Assert.Equal(new[] { "1:Hours:1234.5:2434.5", "2:Kilometres:880:880" },
                meters.Select(m => m["MeterNo"] + ":" + m["MeterType"] + ":" + m["CurrentReading"] + ":" + m["TotalReading"]));
        }

        /// <summary>The reading of inspection 9002 of unit U1100 (hour meter 1 read 1250, db/24_einspection_inspections.sql)
        /// booked through the ERP's REST endpoint is the unit's current reading in the meter lookup.</summary>
        [Fact]
        public void BookedMeterReadingIsTheCurrentOneInTheLookup()
        {
            // This must run before the meter lookup below, since it books activity 9002's reading
            // that the lookup is expected to show.
            Dictionary<string, object> booked = (Dictionary<string, object>)InspectionTests.Result(Service.Post(InspectionTests.Transactions + "updatemeter", new
            {
                responselinesid = "9002", userid = "1", username = "admin", unitno = "U1100", serialno = "SN-1100",
                employeeno = "E100", servicecenter = "SC1", modelcode = "DP25", dealercode = "1001", company = "100",
            }), "UpdateMeter");
            // Meters are read for U1100 only after the booking above.
            var meters = Rows(Lookup("meterreading", new { accesstoken = "", userid = "1", unitno = "U1100", companylist = Company }));

            // IsSaved confirms that the booking succeeded before the reading is compared.
            Assert.Equal(true, booked["IsSaved"]);
            // Single also asserts that U1100 has exactly one meter; meters[0] is that same row.
            Assert.Equal("1:Hours:1250", meters.Single()["MeterNo"] + ":" + meters[0]["MeterType"] + ":" + meters[0]["CurrentReading"]);
        }

        [Fact]
        public void ServiceCentersOfficesDepartmentAndEmployees()
        {
            // Service centers come back with each value as "name-code", in the order shown.
            Assert.Equal(new[] { "SC01:North Service Center-SC01", "SC02:South Service Center-SC02" },
                Pairs(Lookup("servicecenter", new { accesstoken = "", userid = "1", extendemployeeid = "", companylist = Company })));
            // Offices are filtered by the service center code passed in, here SC01.
            Assert.Equal(new[] { "EO1:North Yard", "EO2:North Workshop" },
                Pairs(Lookup("equipmentoffice", new { accesstoken = "", userid = "1", extendemployeeid = "", companylist = Company, servicecentercode = "SC01" })));
            // The department description is resolved from the employee id given.
            Assert.Equal("South Service Center",
                Lookup("departmentdescription", new { accesstoken = "", userid = "1", extendemployeeid = "E1003", companylist = Company }));
            // The employee asked for comes first.
            Assert.Equal("E1003:Maria Garcia",
                Pairs(Lookup("extendemployee", new { accesstoken = "", userid = "1", unitno = "U1050", extendemployeeid = "E1003", companylist = Company }))[0]);
        }

        /// <summary>
        /// Only the order changes with the transaction. All three purposes are still returned.
        /// </summary>
        [Fact]
        public void PurposeAndAddressesFollowTheErpEquipmentTransaction()
        {
            // The ERP's transaction of U1050 is a rental return: its purpose comes first.
            Assert.Equal(new[] { "2:Return from customer", "1:Delivery to customer", "3:Transfer between yards" },
                Pairs(Lookup("purpose", new { accesstoken = "", userid = "1", unitno = "U1050", dealercode = "1001", companylist = Company })));
            // Activity 4 ships to the transaction's ship-to address, activity 1 from its ship-from address.
            var shipTo = new { accesstoken = "", userid = "1", unitno = "U1050", companylist = Company, activitytype = "4" };
            // Differs from shipTo only in activitytype, which selects which of the transaction's
            // addresses is used.
            var shipFrom = new { accesstoken = "", userid = "1", unitno = "U1050", companylist = Company, activitytype = "1" };
            // shipto returns the whole address joined by commas, while city and state return
            // single parts.
            Assert.Equal("North Yard,Gate 2,Springfield,62701,IL,US", Lookup("shipto", shipTo));
            Assert.Equal("Decatur", Lookup("city", shipFrom));
            Assert.Equal("IL", Lookup("state", shipFrom));
        }

        [Fact]
        public void MovementFieldsComeFromTheRentalLine()
        {
            // As above, each key doubles as the lookup path.
            var expected = new Dictionary<string, string>
            {
                { "fromcompany", "Prairie Builders" }, { "tocompany", "MELNELIN Rental North" }, { "carrier", "Heavy Haul Ltd" },
                { "fromcity", "Decatur" }, { "fromstate", "IL" }, { "fromzip", "62521" }, { "fromaddress", "Lakeside site" },
                { "tocity", "Springfield" }, { "tostate", "IL" }, { "tozip", "62701" }, { "toaddress", "North Yard" },
            };
            // isrentalcontract is sent as the string "true", together with the contract and
            // position numbers.
            var rental = new { accesstoken = "", userid = "1", unitno = "U1050", companylist = Company, activitytype = "1", isrentalcontract = "true", rentalcontractno = "RC1050", rentalpositionno = "10" };
            // Same contract and position, with the flag false.
            var noRental = new { accesstoken = "", userid = "1", unitno = "U1050", companylist = Company, activitytype = "1", isrentalcontract = "false", rentalcontractno = "RC1050", rentalpositionno = "10" };

            // Every movement field is read from the rental line selected by contract RC1050,
            // position 10.
            Assert.Equal(expected, expected.Keys.ToDictionary(path => path, path => (string)Lookup(path, rental)));
            // The contract number is still sent, yet the result is empty, so the flag and not the
            // number decides whether the rental line is read.
            Assert.Equal("", Lookup("fromcompany", noRental));
        }

        [Fact]
        public void RentalOfficesPutTheUnitsOfficeFirstAndGiveAnOfficeAddress()
        {
            // Each office's value is a list of a name and an address, which Pairs joins with "|".
            var offices = Pairs(Lookup("rentalservicecenters", new { accesstoken = "", userid = "1", companylist = Company, unitno = "U1050", activitytype = "1", rentalcontractno = "RC1050", rentalpositionno = "10" }));
            // officeaddress returns the office's address parts as key/value pairs.
            var address = Pairs(Lookup("officeaddress", new { accesstoken = "", userid = "1", officecode = "RO1", companylist = Company }));

            // RO2 is expected ahead of RO1; per the test name, RO2 is taken as the unit's office
            // on this contract line.
            Assert.Equal(new[] { "RO2:Rental South-RO2|Lakeside site, Decatur, IL, 62521", "RO1:Rental North-RO1|Rental Office North, Springfield, IL, 62702" }, offices);
            // The address parts come in the order city, state, country, zip code and name.
            Assert.Equal(new[] { "city:Springfield", "state:IL", "country:US", "zipcode:62702", "Addressname:Rental Office North" }, address);
        }

        [Fact]
        public void OtherFieldValueComesFromTheUnitsLastSubmittedActivity()
        {
            // A submitted inspection (activity 2) of a unit of its own, whose field 7 holds 42.
            string unit = "UF" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            // The response text is a one-section form whose field 7 holds "42". The unit name and
            // checksum are new on each run, so no earlier activity of this unit exists.
            Service.Post("eInspectionServices/eTransactionService.svc/submitinspections", new
            {
                accesstoken = "", userid = "1", responselinesid = "0", formmasterid = "2", servicecenter = "SC01", model = "D6K",
                customercode = "C1050", serialno = "SN-" + unit, unitno = unit, baseunitno = unit, type = "Unit",
                responsetext = "{\"SectionInfo\":[{\"SectionName\":\"header\",\"FieldInfo\":[{\"FieldId\":\"7\",\"FieldName\":\"Hour meter\",\"FieldType\":\"textbox\",\"SelectedOption\":[\"42\"]}]}]}",
                isactive = false, createdby = "admin", modifiedby = "admin", companylist = Company, workflowid = "2", productcategory = "DOZ",
                equipmentfound = true, offlinecreatedutcdate = "", offlinemodifiedutcdate = "", useclientdatetime = false,
                isactivitysubmissionrestricted = false, rfidtransactionid = 0, rentalcontractno = "", rentalpositionno = "", oldunitno = "",
                transactionchecksum = unit
            });
            // The lookup body names the fresh unit, for dealer 1001 and model D6K.
            var body = new { accesstoken = "", userid = "1", unitno = unit, dealercode = "1001", companylist = Company, model = "D6K", oldunitno = "" };

            // The path is fielddata/{field}/{form}. Form 2 matches the submission's formmasterid
            // and gives "42", while form 1 finds no activity of this unit and gives an empty
            // string.
            Assert.Equal("42", Lookup("fielddata/7/2", body));
            Assert.Equal("", Lookup("fielddata/7/1", body));
        }

        [Fact]
        public void OtherFieldValueOfADropdownWhoseKeyHasNoOptionIsEmpty()
        {
            // Field 7 of the unit's submitted inspection is a dropdown whose selected key is none of its options.
            string unit = "UF" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            // The selected key "9" matches none of the dropdown's options, whose only key is "1".
            Service.Post("eInspectionServices/eTransactionService.svc/submitinspections", new
            {
                accesstoken = "", userid = "1", responselinesid = "0", formmasterid = "2", servicecenter = "SC01", model = "D6K",
                customercode = "C1050", serialno = "SN-" + unit, unitno = unit, baseunitno = unit, type = "Unit",
                responsetext = "{\"SectionInfo\":[{\"SectionName\":\"header\",\"FieldInfo\":[{\"FieldId\":\"7\",\"FieldName\":\"Fuel\",\"FieldType\":\"dropdown\",\"SelectedOption\":[\"9\"],\"Options\":[{\"Key\":\"1\",\"Value\":\"Full\"}]}]}]}",
                isactive = false, createdby = "admin", modifiedby = "admin", companylist = Company, workflowid = "2", productcategory = "DOZ",
                equipmentfound = true, offlinecreatedutcdate = "", offlinemodifiedutcdate = "", useclientdatetime = false,
                isactivitysubmissionrestricted = false, rfidtransactionid = 0, rentalcontractno = "", rentalpositionno = "", oldunitno = "",
                transactionchecksum = unit
            });

            // A key without a matching option gives an empty string rather than the raw key.
            Assert.Equal("", Lookup("fielddata/7/2", new { accesstoken = "", userid = "1", unitno = unit, dealercode = "1001", companylist = Company, model = "D6K", oldunitno = "" }));
        }

        [Fact]
        public void UnitNumberContractNumberAndDateAreEchoed()
        {
            // The unit number comes back exactly as it was sent.
            Assert.Equal("U1050", Lookup("unitno", new { accesstoken = "", userid = "1", unitno = "U1050", companylist = Company }));
            // The contract number is echoed only when isrentalcontract is "true"; the next line
            // gets an empty string with "false".
            Assert.Equal("RC1050", Lookup("rentalcontractno", new { accesstoken = "", userid = "1", unitno = "U1050", companylist = Company, isrentalcontract = "true", rentalcontractno = "RC1050" }));
            Assert.Equal("", Lookup("rentalcontractno", new { accesstoken = "", userid = "1", unitno = "U1050", companylist = Company, isrentalcontract = "false", rentalcontractno = "RC1050" }));
            // With offset 0 the first ten characters are today's UTC date as MM/dd/yyyy.
            string date = (string)Lookup("date", new { accesstoken = "", userid = "1", clienttimezoneoffset = "0", companylist = Company });
            Assert.Equal(System.DateTime.UtcNow.ToString("MM/dd/yyyy"), date.Substring(0, 10));
        }
    }
}
