/*
 * Exercises the equipment operations of the eSales equipment service over HTTP, signed in as the
 * administrator, and checks their answers against fixed seed data. Call and Search build each
 * request body from a single shared login, a company list, the data language and the operation's
 * own fields. Result asserts HTTP 200, normalises WCF dates and unwraps the reply's single member.
 * Items and Rows turn that member into an array of values or a list of row dictionaries for the
 * assertions. Codes, counts and prices asserted below are those of the seeded data, so changing
 * that data changes these expectations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// The equipment jobs (eSalesEquipmentServices.svc over 016 Equipment.Business, 012 Equipment.Data,
    /// db/42_esales_equipment.sql and the ERP stand-in's pricing, configuration, text and service-order data).
    /// </summary>
    public class EquipmentTests
    {
        /// <summary>
        /// Relative to Service.Root; each operation name is appended to it, e.g. Equipment +
        /// "productcategories".
        /// </summary>
        private const string Equipment = "eSalesServices/eSalesEquipmentServices.svc/equipment/";

        /// <summary>One sign-in of the administrator, shared by the equipment, part and rental tests.</summary>
        internal static readonly Lazy<Dictionary<string, object>> Admin =
            new Lazy<Dictionary<string, object>>(() => AccountTests.Login("admin", "admin"));

        /// <summary>
        /// Calls an operation as the signed-in administrator: userid, accesstoken, companylist (company 100
        /// unless given) and dataLanguageCode, plus the operation's own fields; the operation's result.
        /// </summary>
        internal static object Call(string path, object fields, params string[] companies)
        {
            // The login result must carry "UserId" and "AccessToken" keys, else the lookups below
            // throw KeyNotFoundException.
            Dictionary<string, object> user = Admin.Value;
            // With no companies passed the params array is empty and company 100 is sent;
            // Call(path, fields, "100", "200") sends both.
            Dictionary<string, object> body = new Dictionary<string, object>
            {
                { "userid", user["UserId"] },
                { "accesstoken", user["AccessToken"] },
                { "companylist", companies.Length > 0 ? companies : new[] { "100" } },
                { "dataLanguageCode", "en" }
            };
            // Each public property of the anonymous object becomes a JSON field under its exact
            // name; because the indexer assigns, a property named like a credential key replaces
            // it, and new { } adds nothing. fields must not be null, as GetType would throw.
            foreach (var field in fields.GetType().GetProperties())
                body[field.Name] = field.GetValue(fields, null);
            return Result(Service.Post(path, body));
        }

        /// <summary>
        /// The reply's one "XResult" member, parsed. WCF writes dates as "\/Date(ms+0000)\/", which the
        /// serializer reads only without the offset: it is dropped (the services answer in UTC).
        /// </summary>
        internal static object Result(Service.Reply reply)
        {
            // The reply body is the assertion message, so a failing call shows what the server
            // answered.
            Assert.True(reply.Status == System.Net.HttpStatusCode.OK, reply.Body);
            // Matches the backslash-escaped form in the raw JSON text: "\/Date(123+0200)\/"
            // becomes "\/Date(123)\/". The offset is discarded whatever its sign or value, never
            // applied; a leading minus on the milliseconds is kept.
            string body = Regex.Replace(reply.Body, @"\\/Date\((-?\d+)[+-]\d{4}\)\\/", @"\/Date($1)\/");
            // Single throws unless the reply object has exactly one member; that member's value is
            // returned as parsed: a dictionary, an array, a string, a number, a boolean or null.
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(body).Values.Single();
        }

        /// <summary>A JSON array's items.</summary>
        internal static object[] Items(object result)
        {
            // Works for whatever collection type the serializer produced for the array; a null
            // result makes Cast throw ArgumentNullException, and a string would enumerate its
            // characters.
            return ((IEnumerable)result).Cast<object>().ToArray();
        }

        internal static List<Dictionary<string, object>> Rows(object result)
        {
            // Each item must be a JSON object; any other item makes the cast throw when ToList
            // enumerates.
            return Items(result).Cast<Dictionary<string, object>>().ToList();
        }

        /// <summary>Every list filter of the search operations, empty (the mobile client sends them all).</summary>
        private static Dictionary<string, object> NoFilters()
        {
            // A new dictionary on each call, so one test's filter values never reach another's;
            // callers set the filters they need, e.g. productcategory to { "DOZ" }, and add paging
            // and search fields.
            return new[] { "productcategory", "manufacturer", "lineofbusiness", "unitnumber", "modelcode", "fleetstatus",
                "equipmentoffice", "physicalstatus", "equipmentstatus", "equipmenttype", "usedequipment", "rentalcategories" }
                .ToDictionary(name => name, name => (object)new string[0]);
        }

        /// <summary>
        /// Writes the credentials, company 100 and the language into the caller's dictionary
        /// itself, so that dictionary still holds them after the call; the company list is fixed
        /// here, unlike Call.
        /// </summary>
        private static object Search(string operation, Dictionary<string, object> fields)
        {
            Dictionary<string, object> user = Admin.Value;
            fields["userid"] = user["UserId"];
            fields["accesstoken"] = user["AccessToken"];
            fields["companylist"] = new[] { "100" };
            fields["dataLanguageCode"] = "en";
            return Result(Service.Post(Equipment + operation, fields));
        }

        [Fact]
        public void CatalogueBrowsesCategoriesThenModelsThenUnits()
        {
            // rowcount 2 returns the first page of two categories while each row's TotalRecords
            // still counts all four.
            var categories = Rows(Call(Equipment + "productcategories",
                new { pagestart = 0, rowcount = 2, imagesRequired = false, showProdCat = false, defProdCatList = "" }));
            // With rowcount 0 both DOZ models are returned, as the assertions below show.
            var models = Rows(Call(Equipment + "modelsbyproductcategory",
                new { productcategorycode = "DOZ", pagestart = 0, rowcount = 0, imagesRequired = false }));
            object units = Call(Equipment + "unitnumbersbymodel",
                new { modelcode = "D6T", manufacturer = "CAT", showProdCat = false, defProdCatList = "" });

            Assert.Equal(new object[] { "ATT", "DOZ" }, categories.Select(c => c["Code"]));
            Assert.Equal(4, categories[0]["TotalRecords"]);
            Assert.Equal(2, categories[1]["ModelCount"]);
            // imagesRequired is false here, so the URL names the NO_IMAGE.png image under the
            // company-100 screen code.
            Assert.Contains("screencode=ProductCategories_100&imgfile=NO_IMAGE.png", (string)categories[0]["ImageURL"]);
            Assert.Equal(new object[] { "D5", "D6T" }, models.Select(m => m["Code"]));
            Assert.Equal(new object[] { 1, 2 }, models.Select(m => m["UnitCount"]));
            Assert.Equal(new object[] { "U1001", "U1003" }, Items(units));
        }

        [Fact]
        public void UnitSearchPricesConfigurationsFromTheErpAndAnUnmatchedSearchFindsNothing()
        {
            Dictionary<string, object> dozers = NoFilters();
            dozers["productcategory"] = new[] { "DOZ" };
            // Sorting by UnitNo descending gives U1004, U1003, U1001, the order asserted below.
            dozers["pagestart"] = 0; dozers["rowcount"] = 10; dozers["sortby"] = "UnitNo"; dozers["sortdirection"] = "DESC";
            dozers["searchkey"] = ""; dozers["searchNokey"] = "";
            var units = Rows(Search("searchunits", dozers));

            // Only posted inside the assertion further down; a search key matching no unit yields
            // an empty array, not null.
            Dictionary<string, object> nothing = NoFilters();
            nothing["pagestart"] = 0; nothing["rowcount"] = 10; nothing["sortby"] = "UnitNo"; nothing["sortdirection"] = "ASC";
            nothing["searchkey"] = "no-such-unit"; nothing["searchNokey"] = "";

            Dictionary<string, object> modelSearch = NoFilters();
            modelSearch["pagestart"] = 0; modelSearch["rowcount"] = 10; modelSearch["searchkey"] = "dozer";
            modelSearch["imagesRequired"] = false; modelSearch["searchNokey"] = "";
            var models = Rows(Search("searchmodels", modelSearch));

            Assert.Equal(new object[] { "U1004", "U1003", "U1001" }, units.Select(u => u["UnitNumber"]));
            Assert.Equal(3, units[0]["TotalRecords"]);
            // The search returns the configuration price as the string "6500", while the pricing
            // operation returns the number 6500; U1003 has none and gets null.
            Assert.Equal("6500", units[0]["ConfigurationSalesPrice"]);
            Assert.Null(units[1]["ConfigurationSalesPrice"]);
            Assert.Equal("2450 Hours", units[2]["MeterReading"]);
            Assert.Empty(Items(Search("searchunits", nothing)));
            Assert.Equal(new object[] { "D5", "D6T" }, models.Select(m => m["Code"]));
            Assert.Equal(new object[] { 1, 2 }, models.Select(m => m["UnitCount"]));
        }

        [Fact]
        public void FilterListsComeFromTheCompanysMasterData()
        {
            var manufacturers = Rows(Call(Equipment + "manufacturers", new { }));
            var lines = Rows(Call(Equipment + "lineofbusiness", new { }));
            object offices = Call(Equipment + "equipmentoffices", new { });
            var models = Rows(Call(Equipment + "models", new { }));
            // Asked of company 200 only, whose rental categories hold the one key RC-DOZ.
            var rentalCategories = Rows(Call(Equipment + "rentalcategory", new { }, "200"));

            Assert.Equal(new object[] { "CAT", "KOM" }, manufacturers.Select(m => m["Key"]));
            Assert.Equal("Caterpillar", manufacturers[0]["Value"]);
            Assert.Equal(new object[] { "Construction", "Mining" }, lines.Select(l => l["Value"]));
            Assert.Equal(new object[] { "DAL", "HOU" }, Items(offices));
            // Models come back keyed by description with the model code as the value.
            Assert.Equal("D6T", models.Single(m => (string)m["Key"] == "Track-Type Tractor D6T")["Value"]);
            Assert.Equal(new object[] { "RC-DOZ" }, rentalCategories.Select(c => c["Key"]));
        }

        [Fact]
        public void AutoSuggestsMatchPartOfTheTypedKey()
        {
            var models = Rows(Call(Equipment + "autosuggest", new { searchkey = "d6", showProdCat = false, defProdCatList = "" }));
            var excavators = Rows(Call(Equipment + "autosuggest", new { searchkey = "320", showProdCat = false, defProdCatList = "" }));
            // Searched over companies 100 and 200, so the "-A1" match finds one unit in each.
            var units = Rows(Call(Equipment + "autosuggestunits", new { searchkey = "-A1", showProdCat = false, defProdCatList = "" }, "100", "200"));
            var manufacturers = Rows(Call(Equipment + "autosuggestmanufacture", new { searchkey = "pill", showProdCat = false, defProdCatList = "" }));
            var categories = Rows(Call(Equipment + "autosuggestproductcategory", new { searchkey = "exc", showProdCat = false, defProdCatList = "" }));
            // Prefix U100 matches the four U100x units and the U1004-A1 configuration unit.
            object allUnits = Call(Equipment + "suggestallunits", new { unitnumber = "U100" });

            Assert.Equal("D6T", models.Single()["Code"]);
            Assert.Equal("DOZ", models.Single()["ProductCategoryCode"]);
            Assert.Equal("320", excavators.Single()["Code"]);
            Assert.Equal(new object[] { "U1004-A1", "U2001-A1" }, units.Select(u => u["UnitNumber"]));
            Assert.Equal("MSR", units[0]["ModelCode"]);
            Assert.Equal("CAT", manufacturers.Single()["ManufacturerCode"]);
            Assert.Equal("Excavators", categories.Single()["Description"]);
            Assert.Equal(new object[] { "U1001", "U1002", "U1003", "U1004", "U1004-A1" }, Items(allUnits));
        }

        [Fact]
        public void UnitDetailHasItsConfigurationMetersOrdersRentalsAndPictures()
        {
            // The image file is written before the detail call so that the detail lists it as a
            // local image (IsImageFromIdm false) whose full path ends the URL; the folder and file
            // remain after the test.
            string folder = "/tmp/MELNELIN/eSalesServices/Images/EquipmentDetails/100/U1004";
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "U1004_front.png"), new byte[] { 137, 80, 78, 71 });

            var unit = (Dictionary<string, object>)Call(Equipment + "equipmentdetails", new { unitnumber = "U1004" });
            var meters = Rows(Call(Equipment + "equipmentmeters", new { unitnumber = "U1001" }));
            var orders = Rows(Call(Equipment + "equipmentlinkedsalesorders", new { unitnumber = "U1001" }));
            var rental = (Dictionary<string, object>)Call(Equipment + "rentaldetails", new { unitnumber = "U1001" });
            var configuration = Rows(Call(Equipment + "equipmentconfigurations", new { unitnumber = "U1004" }));

            Assert.Equal("SN-D5-02", unit["SerialNo"]);
            Assert.Equal("Dozers", unit["ProductCategory"]);
            // The configuration lists the base unit and its attachment unit.
            Assert.Equal(new object[] { "U1004", "U1004-A1" }, Rows(unit["Configuration"]).Select(c => c["UnitNumber"]));
            Assert.Equal(false, unit["IsImageFromIdm"]);
            Assert.EndsWith("screencode=EquipmentDetails_100&imgfile=" + folder + "/U1004_front.png", (string)Items(unit["ImageURL"]).Single());
            // U1001 has four meter rows; the last two are typed NA.
            Assert.Equal(new object[] { "Hours", "Odometer", "NA", "NA" }, meters.Select(m => m["MeterType"]));
            Assert.Equal("2450", meters[0]["MeterReading"]);
            Assert.Equal("ESO1001", orders.Single()["SalesOrderNo"]);
            Assert.Equal(199800.0, Convert.ToDouble(orders.Single()["Total"]));
            // Rental contract number and customer come back as arrays, one entry per rental.
            Assert.Equal(new object[] { "RC1001" }, Items(rental["RentalContractNo"]));
            Assert.Equal(new object[] { "Gulf Coast Earthworks" }, Items(rental["Customer"]));
            Assert.Equal(new object[] { "Base Model", "Attachment 1" }, configuration.Select(c => c["EquipmentType"]));
            Assert.Equal("USD", configuration[0]["Currency"]);
        }

        [Fact]
        public void PricingComesFromTheErp()
        {
            var pricing = (Dictionary<string, object>)Call(Equipment + "equipmentpricing", new { unitnumber = "U1004" });

            Assert.Equal("D5", pricing["ModelCode"]);
            // Whole prices here parse as int, so the int expectations match by value.
            Assert.Equal(98000, pricing["SalesPrice"]);
            Assert.Equal(6500, pricing["ConfigurationSalesPrice"]);
            Assert.Equal("USD", pricing["Currency"]);
        }

        [Fact]
        public void PricingAskedOfSeveralCompaniesIsThatOfTheUnitsCompany()
        {
            // Asked of companies 100 and 200, the price is still 98000, that of the unit's own
            // company.
            var pricing = (Dictionary<string, object>)Call(Equipment + "equipmentpricing", new { unitnumber = "U1004" }, "100", "200");

            Assert.Equal(98000, pricing["SalesPrice"]);
        }

        [Fact]
        public void TextsAreReadFromTheErpByTheUnitsTextNumbers()
        {
            object text = Call(Equipment + "equipmenttext", new { unitnumber = "U1004" });
            object optionText = Call(Equipment + "equipmentoptiontext", new { unitnumber = "U1004" });
            object noText = Call(Equipment + "equipmenttext", new { unitnumber = "U1001" });
            var serviceText = Rows(Call(Equipment + "equipment5cservicetext", new { ordernumber = "SSO1001", segmentnumber = "1", language = "2" }));

            // The unit's texts are joined without any separator between them.
            Assert.Equal("Machine comes with cab heater and LED work lights.Delivered with 2 buckets.", text);
            Assert.Equal("Option: rear ripper mount.", optionText);
            // A unit with no texts answers an empty string, not null.
            Assert.Equal("", noText);
            // Service text for order SSO1001, segment 1, language "2", comes back as Cause,
            // Complaint and Correction rows.
            Assert.Equal(new object[] { "Cause", "Complaint", "Correction" }, serviceText.Select(s => s["ServSegment"]));
            Assert.Equal("Worn track roller seals.", serviceText[0]["Text"]);
        }

        [Fact]
        public void LinkedServiceOrdersComeFromTheErp()
        {
            // Every filter and sort field is sent as an empty string, so only the unit number
            // narrows the orders.
            var orders = Rows(Call(Equipment + "equipmentlinkedserviceorders", new
            {
                unitnumber = "U1002", pagestart = 0, rowcount = 10, sortby = "", sortdirection = "",
                customercode = "", ordernumber = "", orderdate = "", status = ""
            }));

            Assert.Equal("SSO1001", orders.Single()["ServiceOrderNo"]);
            Assert.Equal("Gulf Coast Earthworks", orders.Single()["BusinessPartnerID"]);
            Assert.Equal(842.4, Convert.ToDouble(orders.Single()["Total"]));
        }

        [Fact]
        public void GridColumnOrderFallsBackToTheCompanyDefault()
        {
            // No column order is saved for the administrator here, so the five columns come back
            // in the company's default order.
            var columns = Rows(Call(Equipment + "getunitgridcolumnorder", new { }));

            Assert.Equal(new object[] { 1, 2, 3, 4, 5 }, columns.Select(c => c["ColumnOrder"]));
            // Visibility comes back per column: configurationsalesprice shown, historicalunitno
            // hidden.
            Assert.Equal(true, columns.Single(c => (string)c["ColumnValue"] == "configurationsalesprice")["Visibility"]);
            Assert.Equal(false, columns.Single(c => (string)c["ColumnValue"] == "historicalunitno")["Visibility"]);
        }

        [Fact]
        public void AnInvalidTokenGetsNoData()
        {
            // Posted directly rather than through Call, which always sends the administrator's
            // token; a fresh GUID stands for a token the service never issued.
            object unit = Result(Service.Post(Equipment + "equipmentdetails", new
            {
                userid = 1, accesstoken = Guid.NewGuid().ToString(), unitnumber = "U1004", companylist = new[] { "100" }, dataLanguageCode = "en"
            }));

            object serviceText = Result(Service.Post(Equipment + "equipment5cservicetext", new
            {
                userid = 1, accesstoken = Guid.NewGuid().ToString(), ordernumber = "SSO1001", segmentnumber = "1", language = "2", companylist = new[] { "100" }, dataLanguageCode = "en"
            }));
            object columns = Result(Service.Post(Equipment + "getunitgridcolumnorder", new
            {
                userid = 1, accesstoken = Guid.NewGuid().ToString(), companylist = new[] { "100" }, dataLanguageCode = "en"
            }));

            // The service still answers 200, since Result asserts OK, but each operation's result
            // member is null.
            Assert.Null(unit);
            Assert.Null(serviceText);
            Assert.Null(columns);
        }
    }
}
