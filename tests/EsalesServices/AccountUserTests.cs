/*
 * Tests the user administration calls on the database's existing users, signing in afresh for each
 * admin call. The save test writes a random first name into user 4, so the reread proves this
 * run's write, and the refused-save test checks that its own name never lands. The licence manager
 * refuses every request, so a new user and a removal stop with its message and user 4 stays in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// User administration (eSalesUserServices.svc over 021 UserProfileManager, 047 eSales User.Data and
    /// db/40_esales_users.sql). The licence manager (stubs/Licence) refuses every request: saves that set an
    /// edition and removals stop there; saves that keep the edition go on to the database.
    /// </summary>
    public class AccountUserTests
    {
        private const string Users = AccountTests.Users;
        /// <summary>
        /// The licence manager's failure text, expected verbatim as the second element of the save
        /// and remove replies.
        /// </summary>
        private const string LicenceMessage = "e-Fenrerix License Manage services are currently unavailable. Please try again later.";

        /// <summary>
        /// editeduserid selects the user to read, while userid in the body is the admin's own id.
        /// </summary>
        private static Dictionary<string, object> Details(int editeduserid)
        {
            return (Dictionary<string, object>)AccountTests.Result(Users + "user", AccountTests.AsAdmin(new { editeduserid }));
        }

        [Fact]
        public void UserListIsFilteredPagedAndCounted()
        {
            // Both where entries must match. Two users qualify (TotalRecords 2), and page 2 of
            // size 1 returns the second in user-name order, so pages count from 1.
            object[] page = (object[])AccountTests.Result(Users + "user/get", AccountTests.AsAdmin(new
            {
                pagenumber = "2", pagesize = "1", orderby = "U.UserName",
                whereclause = new { whereclauselist = new[] { new { Key = "U.UserName", Value = "sales" }, new { Key = "U.RoleId", Value = "2" } } }
            }));
            Dictionary<string, object> user = (Dictionary<string, object>)page.Single();

            Assert.Equal("sam.sales@melnelin.onmicrosoft.com", user["UserName"]);
            // TotalRecords carries the full match count on each row, not the size of the page.
            Assert.Equal(2, user["TotalRecords"]);
            Assert.Equal("Sales", user["RoleName"]);
            Assert.Equal("System Administrator", user["CreatedByUser"]);
            Assert.Equal("Enterprise", user["EditionName"]);
        }

        [Fact]
        public void SaveKeepingTheEditionUpdatesTheUserBehindTheLicenceCheck()
        {
            string firstname = "Mia" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // userid "4" updates an existing user, and because edition equals oldedition the
            // licence request is skipped.
            object saved = AccountTests.Result(Users + "user/save", AccountTests.AsAdmin(new
            {
                firstname, lastname = "Sales", username = "msales", emailid = "msales@localhost", roleid = "2", isactive = "true",
                modifiedby = "1", userid = "4", companylist = "100,200", usercompanylist = "100", userlanguage = "en",
                datalanguage = "de", edition = "Web", oldedition = "Web"
            }));
            Dictionary<string, object> user = Details(4);

            // On success the reply is three strings: "true", then two empty fields.
            Assert.Equal(new object[] { "true", "", "" }, saved);
            Assert.Equal(firstname, user["FirstName"]);
            Assert.Equal("de", user["DataLanguageCode"]);
            // CompanyList comes from companylist ("100,200") and not from usercompanylist ("100").
            Assert.Equal(new object[] { "100", "200" }, user["CompanyList"]);
            Assert.Equal("1", AccountTests.Result(Users + "user/userexist", AccountTests.AsAdmin(new { newUserName = "msales" })));
            Assert.Equal("0", AccountTests.Result(Users + "user/userexist", AccountTests.AsAdmin(new { newUserName = "nobody" })));
        }

        [Fact]
        public void SaveAndDetailsWithoutTheSignedInTokenAreRefused()
        {
            // No AsAdmin here: an empty token and no userid must stop the save before anything is
            // written.
            object saved = AccountTests.Result(Users + "user/save", new
            {
                accesstoken = "", firstname = "Nobody", lastname = "Sales", username = "msales", emailid = "msales@localhost", roleid = "2",
                isactive = "true", modifiedby = "1", userid = "4", companylist = "100,200", usercompanylist = "100", userlanguage = "en",
                datalanguage = "en", edition = "Web", oldedition = "Web"
            });

            // A refused save answers a one-element array, while a processed save answers three
            // elements.
            Assert.Equal(new object[] { "false" }, saved);
            Assert.Null(AccountTests.Result(Users + "user", new { userid = 1, accesstoken = "", editeduserid = 4 }));
            // A real admin read confirms that the refused save wrote nothing.
            Assert.NotEqual("Nobody", Details(4)["FirstName"]);
        }

        [Fact]
        public void NewUserAndRemovalAreRefusedByTheLicenceManager()
        {
            // The name is random so that no user from an earlier run can answer the userexist
            // check below.
            string username = "new" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // userid "0" with an empty oldedition makes this a new user whose edition changes, so
            // it goes to the licence manager.
            object saved = AccountTests.Result(Users + "user/save", AccountTests.AsAdmin(new
            {
                firstname = "New", lastname = "User", username, emailid = username + "@localhost", roleid = "2", isactive = "true",
                modifiedby = "1", userid = "0", companylist = "100", usercompanylist = "100", userlanguage = "en",
                datalanguage = "en", edition = "Web", oldedition = ""
            }));
            object removed = AccountTests.Result(Users + "user/remove", AccountTests.AsAdmin(new { selecteduserid = 4 }));

            Assert.Equal(new object[] { "false", LicenceMessage, "" }, saved);
            Assert.Equal("0", AccountTests.Result(Users + "user/userexist", AccountTests.AsAdmin(new { newUserName = username })));
            // A refused removal answers "0" with the same message, and user 4 remains readable
            // afterwards.
            Assert.Equal(new object[] { "0", LicenceMessage, "" }, removed);
            Assert.Equal("msales", Details(4)["UserName"]);
        }

        [Fact]
        public void LanguagesEditionsAndRegistrationMail()
        {
            object[] interfaceLanguages = (object[])AccountTests.Result(Users + "Languages", AccountTests.AsAdmin(new { pagenumber = "0", pagesize = "0", orderby = "", callFrom = "" }));
            // callFrom "data" switches to the data languages, which include nl in this database.
            object[] dataLanguages = (object[])AccountTests.Result(Users + "Languages", AccountTests.AsAdmin(new { pagenumber = "0", pagesize = "0", orderby = "", callFrom = "data" }));
            object[] editions = (object[])AccountTests.Result(Users + "Edition", AccountTests.AsAdmin(new { pagenumber = "0", pagesize = "0", orderby = "" }));
            object sent = AccountTests.Result(Users + "user/sendregemail", AccountTests.AsAdmin(new { emailuserid = 4 }));
            // The mail is found by user 4's stored address, the same one the save test writes.
            Dictionary<string, object> mail = Mailbox.WaitFor("msales@localhost");

            Assert.Equal(new[] { "de", "en" }, interfaceLanguages.Select(l => ((Dictionary<string, object>)l)["LanguageCode"]));
            Assert.Equal(new[] { "de", "en", "nl" }, dataLanguages.Select(l => ((Dictionary<string, object>)l)["LanguageCode"]));
            Assert.Contains(editions, e => (string)((Dictionary<string, object>)e)["Key"] == "WithERP" && (string)((Dictionary<string, object>)e)["Value"] == "With ERP");
            Assert.Equal("1", sent);
            Assert.Equal("Your eSales account", mail["subject"]);
            Assert.Contains("msales", (string)mail["body"]);
        }
    }
}
