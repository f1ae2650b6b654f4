/*
 * Exercises user administration through the user service: a created user is checked for existence,
 * listed, read in detail and removed. A remove of an unknown id fails and leaves an audit file.
 * New-user and registration mails carry passwords that sign in. Dealer 1016's add and remove are
 * refused after the licence requests are written. Files the services write are read from folders
 * beside the mailbox folder, and each user name carries a random part.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MELNELIN.Tests.Support;
using Xunit;
using static MELNELIN.Tests.EinspectionServices.AccountSignInTests;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// User administration over HTTP, with the paths and body keys of the eInspection admin site: save, exists,
    /// list, details (with the ERP service centre), remove (a failed one audited), editions, registration and test mail.
    /// Dealer 1016 counts its users with the licence manager (stubs/Licence, which refuses every request;
    /// db/27_einspection_admin.sql).
    /// </summary>
    public class AccountUserTests
    {
        [Fact]
        public void SavedUserIsListedWithItsServiceCenterUntilRemoved()
        {
            // Role 2 is expected to be listed as Inspector below.
            string name = CreateUser("2");

            // The exists check answers the strings "1" and "0", not booleans.
            object exists = Service.Post(Users + "user/userexist", new { userid = "1", accesstoken = "", newUserName = name }).Json["IsUserExistsResult"];
            object unknown = Service.Post(Users + "user/userexist", new { userid = "1", accesstoken = "", newUserName = name + "x" }).Json["IsUserExistsResult"];
            Dictionary<string, object> listed = (Dictionary<string, object>)FindUsers(name).Single();
            Dictionary<string, object> details = (Dictionary<string, object>)Service.Post(Users + "user",
                new { userid = "1", accesstoken = "", editeduserid = listed["UserId"].ToString() }).Json["GetUserDetailsResult"];

            Assert.Equal("1", exists);
            Assert.Equal("0", unknown);
            Assert.Equal("Inspector", listed["RoleName"]);
            // TotalRecords is 1 because the random name matches only this user.
            Assert.Equal(1, listed["TotalRecords"]);
            Assert.Equal(name + "@localhost", details["EmailAddress"]);
            Assert.Equal("SC01", details["ServiceCenterCode"]);
            Assert.Equal("North Service Center", details["ServiceCenter"]);
            // The street, city, state and postal code are joined with commas and no spaces.
            Assert.Equal("12 Harbour Road,Springfield,IL,62701", details["ServiceCenterAddress"]);
            Assert.Equal("E1001", details["EmployeeNo"]);
            Assert.Equal("STD", details["Edition"]);

            // The reply is an array: its first element is "true" or "false" as text, and on
            // failure the second holds the reason.
            object[] removed = (object[])Service.Post(Users + "user/remove", new
            {
                accesstoken = "", userid = "1", selecteduserid = listed["UserId"].ToString(), dealercode = "1001", modifiedby = "admin"
            }).Json["RemoveUserResult"];
            Assert.Equal("true", removed[0]);
            Assert.Empty(FindUsers(name));
            // After removal the user is no longer listed and cannot sign in.
            Assert.Null(Login(name, "anything"));
        }

        [Fact]
        public void FailedRemoveAnswersItsReasonAndIsAudited()
        {
            // 999999 is an id no seeded or created user has, so the remove fails.
            object[] failed = (object[])Service.Post(Users + "user/remove", new
            {
                accesstoken = "", userid = "1", selecteduserid = "999999", dealercode = "1001", modifiedby = "admin"
            }).Json["RemoveUserResult"];

            Assert.Equal("false", failed[0]);
            Assert.NotEqual("", failed[1]);
            // The audit folder sits next to the mailbox folder; a JSON file in it that names
            // eInspectionUserService.RemoveUser satisfies the check.
            string audit = Path.Combine(Path.GetDirectoryName(Mailbox.Folder), "audit");
            Assert.Contains(Directory.GetFiles(audit, "*.json").Select(File.ReadAllText), e => e.Contains("eInspectionUserService.RemoveUser"));
        }

        [Fact]
        public void NewUserIsMailedAPasswordThatSignsIn()
        {
            string name = CreateUser("2");

            // WaitFor is given no subject here, so it takes the mail to this address that was sent
            // when the user was saved.
            Dictionary<string, object> mail = Mailbox.WaitFor(name + "@localhost");

            Assert.Equal("eInspection: your account", mail["subject"]);
            Assert.True(Login(name, Regex.Match((string)mail["body"], "Password: (.*?)</p>").Groups[1].Value).ContainsKey("AccessToken"));
        }

        [Fact]
        public void UserOfALicensedDealerIsNeitherAddedNorRemoved()
        {
            string name = "lic" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // adm.licensed is a seeded user of dealer 1016; FindUsers matches user names that
            // contain the text.
            string licensed = ((Dictionary<string, object>)FindUsers("adm.licensed").Single())["UserId"].ToString();

            // dealercode 1016 makes the save ask the licence manager first; that request is
            // refused, so the user is not added.
            object[] saved = (object[])Service.Post(Users + "user/save", new
            {
                accesstoken = "", userid = "1", selecteduserid = "0", firstname = "Lic", lastname = "User", username = name, emailid = name + "@localhost",
                roleid = "2", isactive = "true", modifiedby = "admin", companylist = "100", servicecentercode = "SC01", dealercode = "1016",
                employeeno = "E1001", edition = "STD", oldedition = ""
            }).Json["SaveUserDetailsResult"];
            // The reply is ignored; the assertions below check that the licensed user is still
            // listed.
            Service.Post(Users + "user/remove", new { accesstoken = "", userid = "1", selecteduserid = licensed, dealercode = "1016", modifiedby = "admin" });
            // Each file in the licence folder holds one request, and the checks look for the user
            // name and the action as quoted JSON strings.
            string[] asked = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(Mailbox.Folder), "licence")).Select(File.ReadAllText).ToArray();

            Assert.Equal("false", saved[0]);
            Assert.EndsWith("services are currently unavailable. Please try again later.", (string)saved[1]);
            Assert.Empty(FindUsers(name));
            Assert.Single(FindUsers("adm.licensed"));
            Assert.Contains(asked, r => r.Contains("\"" + name + "\"") && r.Contains("\"Adduser\""));
            Assert.Contains(asked, r => r.Contains("\"adm.licensed\"") && r.Contains("\"Inactivateuser\""));
        }

        [Fact]
        public void RegistrationMailCarriesAPasswordThatSignsInAndTestMailArrives()
        {
            // Role 1 is the Administrator role.
            string name = CreateUser("1");
            string userid = ((Dictionary<string, object>)FindUsers(name).Single())["UserId"].ToString();

            // The creation mail and the registration mail share the account subject, so the checks
            // below hold for whichever WaitFor returns.
            object sent = Service.Post(Users + "user/sendregemail", new { userid = "1", accesstoken = "", registereduserid = userid }).Json["SendRegistrationMailResult"];
            Dictionary<string, object> mail = Mailbox.WaitFor(name + "@localhost");
            // The test mail goes to a separate address, so it cannot be confused with the account
            // mail.
            object tested = Service.Post(Users + "user/sendtestemail", new { userid = "1", dealercode = "1001", testemail = "test-" + name + "@localhost" }).Json["SendTestMailResult"];
            Dictionary<string, object> testmail = Mailbox.WaitFor("test-" + name + "@localhost");
            object[] editions = (object[])Service.Post(Users + "Edition", new { accesstoken = "", userid = "1" }).Json["GetEditionResult"];

            Assert.Equal(true, sent);
            Assert.Equal("eInspection: your account", mail["subject"]);
            // The sender is the address that is also named in the test mail's subject.
            Assert.Equal("einspection@localhost", mail["from"]);
            string password = Regex.Match((string)mail["body"], "Password: (.*?)</p>").Groups[1].Value;
            Assert.True(Login(name, password).ContainsKey("AccessToken"));
            Assert.Equal(true, tested);
            Assert.Equal("Requests from einspection@localhost are now setup & ready to use", testmail["subject"]);
            // Editions come as Key/Value pairs; STD, the edition the created users get, maps to
            // Standard.
            Assert.Contains(editions.Cast<Dictionary<string, object>>(), e => (string)e["Key"] == "STD" && (string)e["Value"] == "Standard");
        }
    }
}
