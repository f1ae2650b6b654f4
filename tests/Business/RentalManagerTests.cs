/*
 * The constructor hands the eSales data layer its connections. The test then asks RentalManager
 * for unit, attachment and component suggestions across companies 100 and 200, comparing the exact
 * ordered lists.
 */
using System.Collections.Generic;
using MELNELIN.Rental.Business;
using MELNELIN.Tests.Data;
using Xunit;

namespace MELNELIN.Tests.Business
{
    /// <summary>
    /// RentalManager's unit suggestions over 033 Rental and MariaDB (db/31_rental.sql).
    /// </summary>
    [Collection("Database")]
    public class RentalManagerTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the connections are set before every test
        /// runs.
        /// </summary>
        public RentalManagerTests()
        {
            ESalesDatabase.Connect();
        }

        [Fact]
        public void UnitSuggestionsAreFilteredByEquipmentTypeAcrossCompanies()
        {
            var manager = new RentalManager();
            var companies = new List<string> { "100", "200" };

            // The lower-case text "a1" is expected to match upper-case attachment numbers from
            // both companies, so the matching must not depend on case.
            Assert.Equal(new[] { "U1004-A1", "U2001-A1" }, manager.GetSuggestionsForUnitAttachment("a1", companies));
            // "u10" matches units, yet no component is expected, so component suggestions must be
            // limited to that equipment type.
            Assert.Empty(manager.GetSuggestionsForUnitComponent("u10", companies));
            // The plain unit search is expected to include the attachment U1004-A1 as well, in
            // ascending order.
            Assert.Equal(new[] { "U1001", "U1002", "U1003", "U1004", "U1004-A1" }, manager.GetSuggestionsForUnit("U100", companies));
        }
    }
}
