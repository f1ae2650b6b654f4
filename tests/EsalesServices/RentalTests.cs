/*
 * Checks the rental operations against the seeded D6T units and their contracts: availability by
 * model and by rental category over a date range, unit details, rate lists and the auto-suggest
 * lookups. Calls go through EquipmentTests.Call with optional company codes. Per-unit contract
 * data such as customer, contract number and unavailable dates comes back as separate lists, read
 * with EquipmentTests.Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// The rental jobs (eSalesRentalServices.svc over 032 RentalManager, 033 Rental.Data and
    /// db/31_rental.sql with the units and rental contracts of db/42_esales_equipment.sql).
    /// </summary>
    public class RentalTests
    {
        private const string Rental = "eSalesServices/eSalesRentalServices.svc/rental/";

        /// <summary>
        /// With no companies given, params passes an empty array on to EquipmentTests.Call; only
        /// the attachment suggestion passes 100 and 200.
        /// </summary>
        private static object Call(string operation, object fields, params string[] companies)
        {
            return EquipmentTests.Call(Rental + operation, fields, companies);
        }

        /// <summary>A reply date (UTC) as a day.</summary>
        private static DateTime Day(object json)
        {
            // Only the day is compared, so a time part in the reply date does not affect the
            // assertions.
            return ((DateTime)json).Date;
        }

        [Fact]
        public void AvailabilityByModelListsTheContractsThatOverlapThePeriodAsked()
        {
            // Asks for D6T units from any office for 10 to 20 December 2026.
            var units = EquipmentTests.Rows(Call("rentalavailabilitybymodel", new
            {
                modelcode = "D6T", manufacturer = "CAT", currequipoffice = "", rentalstartdate = "2026-12-10", rentalenddate = "2026-12-20"
            }));

            Assert.Equal(new object[] { "U1001", "U1003" }, units.Select(u => u["UnitNumber"]));
            // U1001's contract RC1001 starts on 1 December, before the period, yet it counts
            // because it overlaps the period.
            Assert.Equal(new object[] { "RC1001" }, EquipmentTests.Items(units[0]["RentalContractNo"]));
            Assert.Equal(new DateTime(2026, 12, 1), Day(EquipmentTests.Items(units[0]["UnavailableStartDate"]).Single()));
            // U1003 has no contract in the period, so its unavailable dates are empty, but the
            // unit is still listed.
            Assert.Empty(EquipmentTests.Items(units[1]["UnavailableStartDate"]));
            Assert.Equal("DAL", units[1]["CurrentEquipmentOffice"]);
        }

        [Fact]
        public void AvailabilityByModelNamesNoCustomerForAContractOutsideThePeriod()
        {
            var units = EquipmentTests.Rows(Call("rentalavailabilitybymodel", new
            {
                modelcode = "D6T", manufacturer = "CAT", currequipoffice = "", rentalstartdate = "2026-12-10", rentalenddate = "2026-12-20"
            }));

            // U1003's only contract (January 2027) lies outside the period: no period, so no customer.
            Assert.Empty(EquipmentTests.Items(units[1]["Customer"]));
            Assert.Empty(EquipmentTests.Items(units[1]["RentalContractNo"]));
        }

        [Fact]
        public void AvailabilityByRentalCategoryIsPagedByUnit()
        {
            // Paging fields are sent as text; with page 1 of size 1 for January 2027, one unit
            // comes back while TotalRecords, also text, counts the category's 2 units.
            var page = EquipmentTests.Rows(Call("rentalavailabilitybyrentalcategory", new
            {
                categorycode = "RC-DOZ", currequipoffice = "", pageindex = "1", pagesize = "1",
                rentalstartdate = "2027-01-01", rentalenddate = "2027-01-31"
            }));

            Assert.Equal("U1003", page.Single()["UnitNumber"]);
            Assert.Equal("2", page.Single()["TotalRecords"]);
            // U1003's January 2027 contract ends on 20 January, inside the period asked.
            Assert.Equal(new DateTime(2027, 1, 20), Day(EquipmentTests.Items(page.Single()["UnavailableEndDate"]).Single()));
        }

        [Fact]
        public void UnitDetailsCarryTheUnitsOfItsConfiguration()
        {
            // The period runs into January 2027 and covers RC1001, so the customer and contract
            // lists are filled.
            var unit = (Dictionary<string, object>)Call("rentalunitdetails", new { unitnumber = "U1001", startdate = "2026-12-10", enddate = "2027-01-15" });

            Assert.Equal("D6T", unit["ModelCode"]);
            Assert.Equal(new object[] { "Gulf Coast Earthworks" }, EquipmentTests.Items(unit["Customer"]));
            Assert.Equal(new object[] { "RC1001" }, EquipmentTests.Items(unit["RentalContractNo"]));
            // Configuration is a list of rows, and for U1001 it holds only the unit itself.
            Assert.Equal(new object[] { "U1001" }, EquipmentTests.Rows(unit["Configuration"]).Select(c => c["UnitNumber"]));
        }

        [Fact]
        public void PricingListsTheRatesValidInThePeriod()
        {
            var pricing = EquipmentTests.Rows(Call("rentalpricing", new { unitnumber = "U1001", startdate = "2026-12-10", enddate = "2026-12-20", ratetype = "Daily" }));
            // A 2029 period has no valid rate, and the answer is an empty list rather than null.
            object none = Call("rentalpricing", new { unitnumber = "U1001", startdate = "2029-01-01", enddate = "2029-01-10", ratetype = "Daily" });

            // ratetype Daily still returns all three bases, with the rates in the same order as
            // RateBasis.
            Assert.Equal(new object[] { "Daily", "Weekly", "Monthly" }, EquipmentTests.Items(pricing.Single()["RateBasis"]));
            Assert.Equal(new object[] { 850, 3400, 9800 }, EquipmentTests.Items(pricing.Single()["RentalRate"]));
            Assert.Empty(EquipmentTests.Items(none));
        }

        [Fact]
        public void AutoSuggestsForUnitsCategoriesModelsAndDepartments()
        {
            // Lower-case "a1" finds codes ending in -A1, so matching ignores case; the two company
            // codes are passed for this call only.
            Assert.Equal(new object[] { "U1004-A1", "U2001-A1" }, EquipmentTests.Items(Call("suggestionsforunitattachment", new { searchkey = "a1" }, "100", "200")));
            // No unit component matches "u10" when no company codes are passed, so the reply is
            // empty.
            Assert.Empty(EquipmentTests.Items(Call("suggestionsforunitcomponent", new { searchkey = "u10" })));
            Assert.Equal(new object[] { "U1003" }, EquipmentTests.Items(Call("suggestionsforunit", new { searchkey = "u1003" })));
            Assert.Equal("Rental Dozers", EquipmentTests.Rows(Call("suggestionsforrentalcategory", new { searchkey = "doz" })).Single()["RentalCategoryDescription"]);
            // The key "tractor" does not appear in the code D6T, so the model is found through
            // another field.
            Assert.Equal("D6T", EquipmentTests.Rows(Call("suggestionsforrentalmodel", new { searchkey = "tractor" })).Single()["Code"]);
            var departments = EquipmentTests.Items(Call("departmentsautosuggest", new { searchkey = "rental" }));
            // Each department comes back as a list holding one key/value row, and its Key is the
            // office code.
            Assert.Equal(new object[] { "DAL", "HOU" }, departments.Select(d => EquipmentTests.Rows(d).Single()["Key"]));
        }
    }
}
