/*
 * Posts to the user service through the AccountTests helpers: it reads the configuration and
 * links, saves one value and reads it back, and lists directory groups and users. Each
 * administrator call goes through AsAdmin, which signs in afresh. The saved value is random, so
 * the reread proves the write made by this run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// Application configuration and links, and the Azure AD user import (/azureadimport/*, over the Graph of
    /// stubs/Azure): eSalesUserServices.svc over 021 ApplicationConfigManager / UserProfileManager / Authentication.
    /// </summary>
    public class AccountConfigurationTests
    {
        /// <summary>
        /// The service path is shared with AccountTests, so all these classes post to the same
        /// endpoint.
        /// </summary>
        private const string Users = AccountTests.Users;

        [Fact]
        public void ConfigurationRowsLinksAndASavedValue()
        {
            Dictionary<string, object> config = (Dictionary<string, object>)AccountTests.Result(Users + "config/getappconfig", new { });
            Dictionary<string, object> links = (Dictionary<string, object>)AccountTests.Result(Users + "config/getlinks", new { });
            // This gives "key-" plus eight hex characters of a new GUID, e.g. key-1a2b3c4d, so a
            // value left by an earlier run cannot satisfy the reread.
            string key = "key-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // saveconfig answers the string "1" on success.
            object saved = AccountTests.Result(Users + "config/saveconfig", AccountTests.AsAdmin(new { appConfig = new { GoogleAPIKey = key, ModifiedBy = "1" } }));
            Dictionary<string, object> reread = (Dictionary<string, object>)AccountTests.Result(Users + "config/getconfig", AccountTests.AsAdmin(new { }));

            Assert.Equal("100,200", config["CompanyList"]);
            Assert.Equal("sAMAccountName", config["ValidationBy"]);
            Assert.Equal("melnelin.onmicrosoft.com", config["AzureTenantName"]);
            Assert.DoesNotContain("LDAP://", (string)config["LDAPPath"]);
            Assert.Equal("http://127.0.0.1:8080/eSalesAdmin/ForgotPassword.aspx", links["ForgotPwdLink"]);
            Assert.Equal("http://127.0.0.1:8080/eSalesAdmin/frmChangePassword.aspx", links["ChangePwdLink"]);
            Assert.Equal("1", saved);
            Assert.Equal(key, reread["GoogleAPIKey"]);
            // A random token for user 1 gets null instead of the configuration, which shows that
            // getconfig checks the token and not just the user id.
            Assert.Null(AccountTests.Result(Users + "config/getconfig", new { userid = 1, accesstoken = Guid.NewGuid().ToString() }));
        }

        [Fact]
        public void AzureAdUsersAndGroupsAreReadFromTheDirectory()
        {
            // searchgroup filters the groups by name, and the ordered Assert.Equal below depends
            // on the order in which they come back.
            object[] groups = (object[])AccountTests.Result(Users + "azureadimport/getazureadgroups", AccountTests.AsAdmin(new { searchgroup = "eSales" }));
            object[] byName = (object[])AccountTests.Result(Users + "azureadimport/getazureadusers", AccountTests.AsAdmin(new { filterbytype = "user", filterbygroup = "", searchuser = "sam" }));
            // With filterbytype "group", the GUID selects the group whose members are listed and
            // searchuser stays empty; with "user", searchuser filters by name instead.
            object[] byGroup = (object[])AccountTests.Result(Users + "azureadimport/getazureadusers", AccountTests.AsAdmin(new
            {
                filterbytype = "group", filterbygroup = "5a4b3c2d-1e0f-4a9b-8c7d-6e5f4a3b2c01", searchuser = ""
            }));

            Assert.Equal(new[] { "eSales Users", "eSales Admins" }, groups.Select(g => ((Dictionary<string, object>)g)["groupName"]));
            Dictionary<string, object> sam = (Dictionary<string, object>)byName.Single();
            Assert.Equal("sam.sales@melnelin.onmicrosoft.com", sam["userName"]);
            Assert.Equal("sam.sales@melnelin.example", sam["emailId"]);
            // The group's members, with the members of its nested group (eSales Admins).
            Assert.Equal(new[] { "sam.sales@melnelin.onmicrosoft.com", "anna.admin@melnelin.onmicrosoft.com" },
                byGroup.Select(u => ((Dictionary<string, object>)u)["userName"]));
        }
    }
}
