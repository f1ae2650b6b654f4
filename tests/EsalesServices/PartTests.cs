using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// The parts jobs (eSalesPartServices.svc over 039 PartManager, 038 Part.Data, db/43_esales_parts.sql
    /// and the ERP stand-in's part prices).
    /// </summary>
    public class PartTests
    {
        private const string Parts = "eSalesServices/eSalesPartServices.svc/part/";

        private static object Call(string operation, object fields)
        {
            return EquipmentTests.Call(Parts + operation, fields);
        }

        /// <summary>
        /// Always asks for the first 10 rows sorted by PartCode ascending for customer C1001, so
        /// results come in a stable order.
        /// </summary>
        private static object Search(string partcode, string partdescription, string[] manufacturers, bool instockstatus)
        {
            return Call("searchparts", new
            {
                pagestart = 0, rowcount = 10, sortby = "PartCode", sortdirection = "ASC", businesspartnerid = "C1001",
                partcode, partdescription, partmanufacturercode = manufacturers, instockstatus, userculture = "en"
            });
        }

        [Fact]
        public void SearchGivesMatchingPartsWithErpPricesAndAnUnmatchedSearchIsEmpty()
        {
            var byCode = EquipmentTests.Rows(Search("1R-07", "", new string[0], false));
            // This search filters by description, manufacturer CAT and stock at once, and only
            // 326-1643 passes all three.
            var inStock = EquipmentTests.Rows(Search("", "injector", new[] { "CAT" }, true));

            Assert.Equal(new object[] { "1R-0750", "1R-0751" }, byCode.Select(p => p["PartCode"]));
            // TotalRecords is repeated on each row and counts every match, not just the rows on
            // this page.
            Assert.Equal(2, byCode[0]["TotalRecords"]);
            // AlternatePartCount comes back as text, so "1" is compared as a string.
            Assert.Equal("1", byCode[0]["AlternatePartCount"]);
            Assert.Equal(26, ((Dictionary<string, object>)byCode[0]["Price"])["ListPrice"]);
            Assert.Equal(31, ((Dictionary<string, object>)byCode[1]["Price"])["YourPrice"]);
            Assert.Equal(new object[] { "326-1643" }, inStock.Select(p => p["PartCode"]));
            // An unmatched code gives an empty list, not null or an error.
            Assert.Empty(EquipmentTests.Items(Search("NO-SUCH-PART", "", new string[0], false)));
        }

        [Fact]
        public void AutoSuggestListsPartCodesContainingTheKey()
        {
            // The key "1r" finds upper-case codes, so matching ignores case; "zz" matches nothing
            // and gives an empty list.
            Assert.Equal(new object[] { "1R-0750", "1R-0751" }, EquipmentTests.Items(Call("partsforautosuggest", new { businesspartnerid = "C1001", partcode = "1r", userculture = "en" })));
            Assert.Empty(EquipmentTests.Items(Call("partsforautosuggest", new { businesspartnerid = "C1001", partcode = "zz", userculture = "en" })));
        }

        [Fact]
        public void DetailCarriesTheErpListPriceAndAnUnknownPartHasNone()
        {
            var part = (Dictionary<string, object>)Call("partdetails", new { partcode = "326-1643", businesspartnerid = "C1001" });

            Assert.Equal("Fuel Injector", part["PartDescription"]);
            Assert.Equal(5, part["Availability"]);
            Assert.Equal(450, ((Dictionary<string, object>)part["Price"])["ListPrice"]);
            // An unknown part code answers a null result rather than a failure status.
            Assert.Null(Call("partdetails", new { partcode = "NO-SUCH-PART", businesspartnerid = "C1001" }));
        }

        [Fact]
        public void PriceAddsTheOrderAndPartDiscounts()
        {
            var price = (Dictionary<string, object>)Call("partprice", new { partcode = "1R-0750", businesspartnerid = "C1001" });

            Assert.Equal(26, price["ListPrice"]);
            // 26 − 2.08 = 23.92: the gross amount is the list price less the discounts, 8% of 26
            // in all, whereas the database path in CustomerDatabasePathTests puts 23.92 in
            // TotalGrossDiscount.
            Assert.Equal(23.92m, price["TotalGrossAmount"]);
            Assert.Equal(2.08m, price["TotalGrossDiscount"]);
        }

        [Fact]
        public void ReplacementAndAlternatePartsOfAPart()
        {
            var replacements = EquipmentTests.Rows(Call("replacementpartdetails",
                new { partcode = "10R-7224", businesspartnerid = "C1001", manufacturercode = "CAT", userculture = "en" }));
            var alternates = EquipmentTests.Rows(Call("alternatepartdetails",
                new { partcode = "1R-0750", businesspartnerid = "C1001", manufacturercode = "CAT", userculture = "en" }));

            // 10R-7224 is replaced by 326-1643, and the availability shown is the replacement's,
            // the same 5 that partdetails gives.
            Assert.Equal("326-1643", replacements.Single()["ReplacedPartCode"]);
            Assert.Equal(5, replacements.Single()["Availability"]);
            Assert.Equal("1R-0751", alternates.Single()["AlternatePartCode"]);
            Assert.Equal("Fuel Filter, High Efficiency", alternates.Single()["PartDescription"]);
            Assert.Equal(1, alternates.Single()["DisplayDetail"]);
        }

        [Fact]
        public void AvailabilityByWarehouseIsOnHandLessAllocated()
        {
            var warehouses = EquipmentTests.Rows(Call("availabilitybywarehouse", new { partcode = "1R-0750" }));

            Assert.Equal(new object[] { "DAL-BR", "HOU-MAIN" }, warehouses.Select(w => w["WarehouseCode"]));
            // The assertion expects DAL-BR before HOU-MAIN; HOU-MAIN has 34 available and 10 on
            // order, and the on-order stock is kept out of Available.
            Assert.Equal(new object[] { 10, 34 }, warehouses.Select(w => w["Available"]));
            Assert.Equal(10, warehouses[1]["OnOrder"]);
        }
    }
}
