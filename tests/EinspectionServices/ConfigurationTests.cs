/*
 * Tests the dealer configuration service. It reads the seeded dealer 1001's settings and company
 * list, saves settings for a fresh dealer and reads them back, and reads application information
 * and dialling codes. It also saves a logo and reads it back per company, service centre and logo
 * type. The file holds helpers the other test classes here use: the Application path, NewDealer
 * for a fresh code, Result to assert an OK reply and unwrap it, and Pairs to turn a Key/Value
 * array into a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Dealer configuration (eApplicationService.svc over 036/030 ApplicationConfiguration and
    /// db/23_einspection_config.sql): the settings rows, company list, application information,
    /// dialling codes and the dealer logo.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// Relative path of the application service; operations are appended to it, as in
        /// Application + "companylist".
        /// </summary>
        internal const string Application = "eInspectionServices/eApplicationService.svc/";

        /// <summary>A dealer code no earlier run used.</summary>
        internal static string NewDealer()
        {
            // Twelve characters: H9 followed by the first 10 of the 32 hex digits of a new GUID.
            return "H9" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        internal static object Result(Service.Reply reply, string operation)
        {
            // The assertion message carries the operation, status and body, so a failed call shows
            // the server's reply.
            Assert.True(reply.Status == HttpStatusCode.OK, operation + ": " + reply.Status + " " + reply.Body);
            // The reply wraps the return value in a member named after the operation plus Result,
            // e.g. GetCompanyList gives GetCompanyListResult.
            return reply.Json[operation + "Result"];
        }

        internal static Dictionary<string, string> Pairs(object keyValueArray)
        {
            // Expects an object[] whose items each have string Key and Value members; a null
            // argument or a repeated Key throws.
            return ((object[])keyValueArray).Cast<Dictionary<string, object>>().ToDictionary(p => (string)p["Key"], p => (string)p["Value"]);
        }

        private static Dictionary<string, object> GetConfiguration(string dealercode)
        {
            // The configuration comes back as one JSON object, read here as a dictionary from
            // property name to value.
            return (Dictionary<string, object>)Result(Service.Post(Application + "applicationconfiguration",
                new { accesstoken = "t", userid = "1", dealercode }), "GetApplicationConfiguration");
        }

        [Fact]
        public void ConfigurationAndCompanyListComeFromTheDealersRowsWithTheSmtpPasswordDecrypted()
        {
            // Dealer 1001 has seeded rows; its stored SMTP password comes back as plain text.
            Dictionary<string, object> config = GetConfiguration("1001");
            object[] companies = (object[])Result(Service.Post(Application + "companylist",
                new { accesstoken = "t", userid = "1", dealercode = "1001" }), "GetCompanyList");

            Assert.Equal("127.0.0.1", config["SMTPServer"]);
            Assert.Equal("Smtp-Pass-1", config["SMTPPassword"]);
            Assert.Equal("einspection@localhost", config["FromEmailAddress"]);
            Assert.Equal("1001", config["DealerCode"]);
            // Activity is a Key/Value array; the seeded row maps INSPECTIONIN to the string 2.
            Assert.Equal("2", Pairs(config["Activity"])["INSPECTIONIN"]);
            // The company list comes back as an array of strings, compared element by element in
            // order.
            Assert.Equal(new object[] { "100", "200" }, companies);
        }

        [Fact]
        public void SavedConfigurationIsStoredOneRowPerPropertyAndReadBack()
        {
            string dealer = NewDealer();
            // The password is sent already encrypted with Security.Encrypt, and the read below
            // expects the plain text back.
            string saved = (string)Result(Service.Post(Application + "config/saveconfig", new
            {
                userid = "1",
                accesstoken = "t",
                dealercode = dealer,
                createdby = "admin",
                modifiedby = "admin",
                appConfig = new
                {
                    CompanyList = "300,400",
                    SMTPServer = "mail.example.test",
                    SMTPPassword = Security.Encrypt("Saved-Pass-2"),
                    IsPrintEnabled = "true",
                    Activity = new[] { new { Key = "CHECKIN", Value = "1" }, new { Key = "CHECKOUT", Value = "2" } },
                },
            }), "SaveApplicationConfig");

            // Read from the fresh dealer, so only the rows just saved are present.
            Dictionary<string, object> config = GetConfiguration(dealer);
            Assert.Equal("1", saved);
            Assert.Equal("mail.example.test", config["SMTPServer"]);
            Assert.Equal("Saved-Pass-2", config["SMTPPassword"]);
            Assert.Equal("true", config["IsPrintEnabled"]);
            Assert.Equal(new Dictionary<string, string> { { "CHECKIN", "1" }, { "CHECKOUT", "2" } }, Pairs(config["Activity"]));

            // Saving again replaces the dealer's value of a key; keys not sent stay as they were.
            Result(Service.Post(Application + "config/saveconfig", new
            {
                userid = "1", accesstoken = "t", dealercode = dealer, createdby = "admin", modifiedby = "admin",
                appConfig = new { CompanyList = "500" },
            }), "SaveApplicationConfig");
            // The second save sent only CompanyList, so the list is now just 500, while the SMTP
            // server from the first save is still there.
            object[] companies = (object[])Result(Service.Post(Application + "companylist",
                new { accesstoken = "t", userid = "1", dealercode = dealer }), "GetCompanyList");
            Assert.Equal(new object[] { "500" }, companies);
            Assert.Equal("mail.example.test", GetConfiguration(dealer)["SMTPServer"]);
        }

        [Fact]
        public void AppInformationAndCountryCodesComeFromTheDatabase()
        {
            // This operation takes no access token or user, only dealer and company.
            Dictionary<string, object> info = (Dictionary<string, object>)Result(Service.Post(Application + "app/getinformation",
                new { dealercode = "1001", company = "100" }), "GetAppInformation");
            // A dealer with no rows yields null rather than an empty object.
            object unknown = Result(Service.Post(Application + "app/getinformation",
                new { dealercode = NewDealer(), company = "100" }), "GetAppInformation");
            // Country codes need no request fields, so an empty body is posted.
            object[] countries = (object[])Result(Service.Post(Application + "get/countrycode", new { }), "GetAllCountryCode");

            Assert.Equal("1001", info["DealerCode"]);
            Assert.Equal("2.0.0", info["Version"]);
            Assert.Equal("Local", info["Environment"]);
            // These flags come back as the strings true or false, not as booleans.
            Assert.Equal("false", info["ADAuthentication"]);
            Assert.Equal("false", info["IsPrincipalName"]);
            Assert.Null(unknown);
            Assert.Contains(countries.Cast<Dictionary<string, object>>(), c => (string)c["CountryName"] == "India" && (string)c["DailingCode"] == "91");
        }

        [Fact]
        public void DealerLogoIsSavedAndReadBackForItsCompanyServiceCentreAndType()
        {
            string dealer = NewDealer();
            // Arbitrary bytes, including 0 and values above 127, sent as Base64 so the round trip
            // is checked byte for byte.
            string logo = Convert.ToBase64String(new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3, 250, 251, 0 });
            // The logo is stored under company 100, service centre SC1 and type header, as a
            // Key/Value list under InspectionHeaderLogo.
            string saved = (string)Result(Service.Post(Application + "logo/savelogo", new
            {
                userid = "1", accesstoken = "t", dealercode = dealer, createdby = "admin", modifiedby = "admin",
                company = "100", servicecenter = "SC1", logotype = "header",
                applogo = new { InspectionHeaderLogo = new[] { new { Key = "INSPECTIONIN", Value = logo } } },
            }), "SaveApplicationLogo");

            Dictionary<string, object> read = (Dictionary<string, object>)Result(Service.Post(Application + "logo/getlogo",
                new { accesstoken = "t", userid = "1", dealercode = dealer, company = "100", servicecenter = "SC1", logotype = "header" }), "GetApplicationLogo");
            Dictionary<string, object> otherCentre = (Dictionary<string, object>)Result(Service.Post(Application + "logo/getlogo",
                new { accesstoken = "t", userid = "1", dealercode = dealer, company = "100", servicecenter = "SC2", logotype = "header" }), "GetApplicationLogo");

            Assert.Equal("1", saved);
            Assert.Equal(logo, Pairs(read["InspectionHeaderLogo"])["INSPECTIONIN"]);
            // Logo properties that were never saved come back null.
            Assert.Null(read["CheckinHeaderLogo"]);
            // Reading with service centre SC2 still returns an object, but its logo is null, which
            // shows that logos are kept per service centre.
            Assert.Null(otherCentre["InspectionHeaderLogo"]);
        }
    }
}
