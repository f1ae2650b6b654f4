/*
 * Drives the admin site as a browser would. Each test builds an AdminSite, signs in through the
 * Default.aspx form, then fetches pages and posts them back with chosen form fields. It asserts on
 * status codes, redirect locations and page text. SignIn and Search wrap the fetch-then-postback
 * pattern, since PostBack is given the page reply it posts against. Some checks reach past the
 * site: mail is awaited through Mailbox, users are created and read through AccountSignInTests'
 * service helpers, and access tokens are counted straight from MariaDB. The tests rely on one
 * AdminSite keeping its session across calls, so a test's steps run in order on the same instance.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Text.RegularExpressions;
using MELNELIN.Tests.EinspectionServices;
using MELNELIN.Tests.Support;
using MySqlConnector;
using Xunit;

namespace MELNELIN.Tests.EinspectionAdmin
{
    /// <summary>
    /// The eInspection admin site's user jobs from the started program, through the eInspection user
    /// service and MariaDB (db/20_users.sql, db/27_einspection_admin.sql) and the LDAP stand-in: sign-in and
    /// sign-out, the user list with search, resend mail and delete, AD import, and a user's details edited.
    /// </summary>
    public class EinspectionAdminUserJobsTests
    {
        /// <summary>
        /// Prefix that ASP.NET gives to controls inside the master page's MainContent placeholder.
        /// Content-page fields need it, but the login form, the directory popup and the master
        /// page's own sign-out link post without it.
        /// </summary>
        internal const string Main = "ctl00$MainContent$";

        /// <summary>Signs in through the login form; the reply is the login page's answer.</summary>
        internal static AdminSite.Reply SignIn(AdminSite site, string user, string password)
        {
            // The login page is fetched first because PostBack builds its request from a served
            // page reply.
            AdminSite.Reply form = site.Get("Default.aspx");
            // Posting btnLogin with its caption tells ASP.NET which button was clicked; without it
            // no login handler would run.
            return site.PostBack("Default.aspx", form, new Dictionary<string, string>
            {
                { "txtUser", user }, { "txtPassword", password }, { "btnLogin", "Login" }
            });
        }

        /// <summary>A site signed in as the given administrator.</summary>
        internal static AdminSite SignedIn(string user = "admin", string password = "admin")
        {
            AdminSite site = new AdminSite(AdminSite.EinspectionAdmin);
            // A good sign-in answers 302 Found, while a refused one answers 200 with a message.
            // This assert therefore stops a test at once when its credentials fail.
            Assert.Equal(HttpStatusCode.Found, SignIn(site, user, password).Status);
            return site;
        }

        /// <summary>
        /// Search posts the list page's search box with btnSearch and returns the filtered list.
        /// Matching is by containment, so "adm.re" finds both adm.remove and adm.resend.
        /// </summary>
        private static AdminSite.Reply Search(AdminSite site, string userName)
        {
            AdminSite.Reply list = site.Get("UserManagement.aspx");
            return site.PostBack("UserManagement.aspx", list, new Dictionary<string, string>
            {
                { Main + "txtboxSrchbyUsername", userName }, { Main + "btnSearch", "Search" }
            });
        }

        [Fact]
        public void OnlyAnAdministratorSignsIn()
        {
            // Each sign-in below gets its own AdminSite so none starts from another's session;
            // only this first site is used again, to follow its redirect.
            AdminSite site = new AdminSite(AdminSite.EinspectionAdmin);

            AdminSite.Reply admin = SignIn(site, "admin", "admin");
            // Valid credentials for a user who is not an administrator: the page answers 200 with
            // a refusal instead of redirecting.
            AdminSite.Reply inspector = SignIn(new AdminSite(AdminSite.EinspectionAdmin), "adm.inspector", "Inspector-Pass-1");
            AdminSite.Reply wrong = SignIn(new AdminSite(AdminSite.EinspectionAdmin), "admin", "not<Admin");

            Assert.Equal(HttpStatusCode.Found, admin.Status);
            Assert.EndsWith("/eInspectionAdmin/UserManagement.aspx", admin.Location);
            // Follow loads the redirect target on the same session; the list must show the admin's
            // own row.
            AdminSite.Reply users = site.Follow(admin);
            Assert.Contains("System Administrator", users.Body);
            Assert.Contains("admin@localhost", users.Body);
            Assert.Equal(HttpStatusCode.OK, inspector.Status);
            Assert.Contains("You are not authorized to access the admin portal.", inspector.Body);
            Assert.Contains("Please enter the valid username and password.", wrong.Body);
        }

        [Fact]
        public void UsersAreSearchedSentTheirMailAgainAndDeleted()
        {
            AdminSite site = SignedIn();

            AdminSite.Reply found = Search(site, "adm.re");
            // rows in user-name order: adm.remove (ctl02), adm.resend (ctl03)
            AdminSite.Reply resent = site.PostBack("UserManagement.aspx", found, new Dictionary<string, string>
            {
                { Main + "txtboxSrchbyUsername", "adm.re" }, { Main + "grvUserList$ctl03$btnSend", "Resend" }
            });
            // Waits for the registration mail to the resent user's address; its body must name
            // that user.
            Dictionary<string, object> mail = Mailbox.WaitFor("adm.resend@localhost");
            // Posts against the search reply again, not the resend reply. The adm.remove row
            // (ctl02) is ticked with "on" before Delete is clicked.
            AdminSite.Reply deleted = site.PostBack("UserManagement.aspx", found, new Dictionary<string, string>
            {
                { Main + "txtboxSrchbyUsername", "adm.re" }, { Main + "grvUserList$ctl02$chkUser", "on" }, { Main + "btnDelete", "Delete" }
            });

            // Whitespace is stripped from the page so that the user name, however the grid cell
            // wraps it, can be matched as the whole text of one element.
            Assert.Contains(">adm.remove<", found.Body.Replace("\n", "").Replace("\r", "").Replace("\t", "").Replace(" ", ""));
            Assert.Contains("adm.resend", found.Body);
            Assert.DoesNotContain("adm.inspector", found.Body);
            Assert.Contains("Registration email resent successfully", resent.Body);
            Assert.NotNull(mail);
            Assert.Contains("adm.resend", (string)mail["body"]);
            Assert.Contains("Selected Users deleted successfully.", deleted.Body);
            // A fresh search after the delete proves the row is gone from the data, not just from
            // one page.
            Assert.DoesNotContain("adm.remove", Search(site, "adm.re").Body);
        }

        [Fact]
        public void DirectoryUserIsFoundImportedAndSaved()
        {
            AdminSite site = SignedIn();
            site.Get("UserManagement.aspx"); // loads the dealer's directory settings into the session

            // The directory popup is a page of its own, so its fields carry no Main prefix.
            AdminSite.Reply popup = site.Get("ADUser.aspx");
            AdminSite.Reply found = site.PostBack("ADUser.aspx", popup, new Dictionary<string, string>
            {
                { "txtUserName", "asmith" }, { "btnSearch", "Search" }
            });
            // Imports the first data row of the directory grid, which is ctl02 as in the user list
            // grid.
            AdminSite.Reply picked = site.PostBack("ADUser.aspx", found, new Dictionary<string, string>
            {
                { "txtUserName", "asmith" }, { "grvADUserList$ctl02$btnImportUser", "Import" }
            });
            // UserDetails.aspx is opened with no user named; it shows the imported directory user,
            // as the Anna and asmith field values below prove.
            AdminSite.Reply profile = site.Get("UserDetails.aspx");
            // Role 2 and edition STD are chosen in the profile user control, which nests its
            // controls under ucUserProfile.
            AdminSite.Reply saved = site.PostBack("UserDetails.aspx", profile, new Dictionary<string, string>
            {
                { Main + "ucUserProfile$ddlRole", "2" }, { Main + "ucUserProfile$ddlEditions", "STD" }, { Main + "ucUserProfile$btnSave", "Save" }
            });

            Assert.Contains("asmith", found.Body);
            // jdoe's absence shows the directory search filters by the name sent.
            Assert.DoesNotContain("jdoe", found.Body);
            Assert.Contains("closePopup();", picked.Body);
            Assert.Contains("value=\"Anna\"", profile.Body);
            Assert.Contains("value=\"asmith\"", profile.Body);
            // Saving redirects; the success message appears on the page the redirect leads to.
            Assert.Equal(HttpStatusCode.Found, saved.Status);
            AdminSite.Reply list = site.Follow(saved);
            Assert.Contains("User details saved successfully", list.Body);
            Assert.Contains("asmith", Search(site, "asmith").Body);
        }

        [Fact]
        public void UserDetailsAreOpenedFromTheListAndSavedKeepingTheOffice()
        {
            string name = AccountSignInTests.CreateUser("2"); // office SC01
            AdminSite site = SignedIn();
            AdminSite.Reply found = Search(site, name);

            // The edit link is a LinkButton, so it is posted as __EVENTTARGET instead of a button
            // name. Row ctl02 is the only match for the unique name.
            AdminSite.Reply edit = site.PostBack("UserManagement.aspx", found, new Dictionary<string, string>
            {
                { Main + "txtboxSrchbyUsername", name }, { "__EVENTTARGET", Main + "grvUserList$ctl02$lnkEditUser" }
            });
            AdminSite.Reply details = site.Follow(edit);
            // Only the first name is posted among the profile fields. The last assert checks that
            // service center SC01 survives the save.
            AdminSite.Reply saved = site.PostBack("UserDetails.aspx", details, new Dictionary<string, string>
            {
                { Main + "ucUserProfile$txtFirstName", "Ivo" }, { Main + "ucUserProfile$btnSave", "Save" }
            });

            Assert.EndsWith("/eInspectionAdmin/UserDetails.aspx", edit.Location);
            Assert.Contains("value=\"Test\"", details.Body);
            Assert.Contains("value=\"" + name + "@localhost\"", details.Body);
            // Role 2 and office SC01 must both come preselected in their dropdowns.
            Assert.True(Regex.IsMatch(details.Body, "<option selected=\"selected\" value=\"2\">"));
            Assert.True(Regex.IsMatch(details.Body, "<option selected=\"selected\" value=\"SC01\">"));
            Assert.Equal(HttpStatusCode.Found, saved.Status);
            Assert.Contains("User details saved successfully", site.Follow(saved).Body);
            // The list shows the new first name, whitespace, then the name, which CreateUser also
            // used as the last name.
            Assert.True(Regex.IsMatch(Search(site, name).Body, "Ivo\\s+" + name));
            Assert.Equal("SC01", ((Dictionary<string, object>)AccountSignInTests.FindUsers(name)[0])["ServiceCenterCode"]);
        }

        [Fact]
        public void SignOutDeletesTheTokenAndAsksForSignInAgain()
        {
            string name = AccountSignInTests.CreateUser("1");
            // The password is read from the registration mail. The lazy group stops at the first
            // "</p>", so "Password: abc</p>" gives "abc".
            string password = Regex.Match((string)Mailbox.WaitFor(name + "@localhost")["body"], "Password: (.*?)</p>").Groups[1].Value;
            // This new user with role 1 must be let in, because SignedIn asserts the redirect.
            AdminSite site = SignedIn(name, password);
            AdminSite.Reply users = site.Get("UserManagement.aspx");
            // Sign-in must have left exactly one token row for the user, as asserted below.
            long before = Tokens(name);

            // The sign-out link belongs to the master page, so its event target has no Main
            // prefix.
            AdminSite.Reply signedOut = site.PostBack("UserManagement.aspx", users, new Dictionary<string, string> { { "__EVENTTARGET", "ctl00$lnkSignOut" } });

            Assert.Equal(1, before);
            Assert.Equal(HttpStatusCode.Found, signedOut.Status);
            Assert.EndsWith("/eInspectionAdmin/Default.aspx", signedOut.Location);
            Assert.Equal(0, Tokens(name));
            // After sign-out the list page redirects again instead of showing users.
            Assert.Equal(HttpStatusCode.Found, site.Get("UserManagement.aspx").Status);
        }

        /// <summary>The access token rows of a user, read from MariaDB.</summary>
        private static long Tokens(string username)
        {
            // Reads the same database the site uses, through the BaanDBConnectionString entry in
            // the test configuration.
            using (MySqlConnection db = new MySqlConnection(ConfigurationManager.ConnectionStrings["BaanDBConnectionString"].ConnectionString))
            using (MySqlCommand count = new MySqlCommand("SELECT COUNT(*) FROM eInspection_AccessTokens T JOIN eInspection_Users U ON U.UserID = T.UserId WHERE U.UserName = @name", db))
            {
                db.Open();
                count.Parameters.AddWithValue("@name", username);
                // MySqlConnector returns COUNT(*) as a 64-bit integer, which the long cast
                // requires.
                return (long)count.ExecuteScalar();
            }
        }
    }
}
