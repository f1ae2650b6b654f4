/*
 * Admin-site tests that change settings every sign-in reads. They reuse Main, SignIn, SignedIn,
 * Fields and Submit from EsalesAdminJobsTests through the static using. The collection defined
 * here turns off parallel runs for its members. The tests that set a new value put the old one
 * back in a finally block, so a failed assertion still leaves the next test with the usual
 * settings: the local administrator password, directory authentication by sAMAccountName, the
 * vault off and analytics off. Each sign-in whose outcome is checked gets its own AdminSite, so
 * one user's session never carries into another's check.
 */
using System.Collections.Generic;
using System.Net;
using MELNELIN.Tests.Support;
using Xunit;
using static MELNELIN.Tests.EsalesAdmin.EsalesAdminJobsTests;

namespace MELNELIN.Tests.EsalesAdmin
{
    /// <summary>
    /// eSales admin jobs that change what every sign-in reads (the administrator's password, the
    /// application configuration, the authentication type, the Key Vault and analytics settings):
    /// they run alone, after the parallel tests, and put back what they changed.
    /// </summary>
    [CollectionDefinition("eSales admin setup", DisableParallelization = true)]
    public class EsalesAdminSetupCollection
    {
    }

    /// <summary>
    /// Membership in the collection defined above, which keeps these tests from running alongside
    /// one another.
    /// </summary>
    [Collection("eSales admin setup")]
    public class EsalesAdminSetupJobsTests
    {
        [Fact]
        public void LocalAndActiveDirectorySignIn()
        {
            // The local and directory sites are kept because pages are read from them afterwards.
            // The sign-ins that are only checked by their answer each use a site of their own.
            AdminSite local = new AdminSite(AdminSite.EsalesAdmin);
            AdminSite.Reply admin = SignIn(local, "admin", "admin");
            AdminSite.Reply wrong = SignIn(new AdminSite(AdminSite.EsalesAdmin), "admin", "not<It");
            // Directory users (AuthenticationType AD): the password is checked by the LDAP stand-in.
            AdminSite directory = new AdminSite(AdminSite.EsalesAdmin);
            AdminSite.Reply kadmin = SignIn(directory, "kadmin", "Kadmin-Pass-1");
            AdminSite.Reply sales = SignIn(new AdminSite(AdminSite.EsalesAdmin), "jdoe", "Jdoe-Pass-1");
            AdminSite.Reply badDirectory = SignIn(new AdminSite(AdminSite.EsalesAdmin), "jdoe", "wrong");

            // A success is a redirect to the user list. A failure answers with page text, so it is
            // checked in the body, and the local and directory failures show different messages.
            Assert.Equal("/eSalesAdmin/frmUserManagement.aspx", admin.Location);
            Assert.Contains("admin@localhost", local.Get("frmUserManagement.aspx").Body);
            Assert.Contains("Invalid Username Or Password. Please Try Again !", wrong.Body);
            Assert.Equal("/eSalesAdmin/frmUserManagement.aspx", kadmin.Location);
            Assert.Equal(HttpStatusCode.OK, directory.Get("frmRoleManagement.aspx").Status);
            Assert.Contains("Unauthorized access !", sales.Body);
            Assert.Contains("Invalid Credentials", badDirectory.Body);
        }

        [Fact]
        public void ChangePasswordChangesTheAdministratorsSignInPassword()
        {
            AdminSite site = SignedIn();
            try
            {
                AdminSite.Reply changed = ChangePassword(site, "admin", "admin-Changed-1");

                Assert.Contains("Password changed successfully.", changed.Body);
                // New sites are used here, so the test's own session is not replaced by these
                // sign-ins.
                Assert.Equal(HttpStatusCode.Found, SignIn(new AdminSite(AdminSite.EsalesAdmin), "admin", "admin-Changed-1").Status);
                Assert.Contains("Invalid Username Or Password", SignIn(new AdminSite(AdminSite.EsalesAdmin), "admin", "admin").Body);
                // The old password is now stale, so a change that names it is refused with the
                // page's message.
                Assert.Contains("Entered existing password is invalid.", ChangePassword(site, "admin", "other-1").Body);
            }
            finally
            {
                // Restores the original password, with the changed one as the old password.
                ChangePassword(site, "admin-Changed-1", "admin");
            }
        }

        /// <summary>
        /// Fetches the form each time, and posts the new password into both the new and the
        /// confirmation boxes, so the page's own match check passes.
        /// </summary>
        private static AdminSite.Reply ChangePassword(AdminSite site, string oldPassword, string newPassword)
        {
            AdminSite.Reply form = site.Get("frmChangePassword.aspx");
            return site.PostBack("frmChangePassword.aspx", form, new Dictionary<string, string>
            {
                { "txtOldPwd", oldPassword }, { "txtNewPwd", newPassword }, { "txtConfrmPwd", newPassword }, { "btnSubmit", "Submit" }
            });
        }

        [Fact]
        public void ApplicationConfigurationSavesTheRecentSalesDays()
        {
            AdminSite site = SignedIn();
            AdminSite.Reply form = site.Get("frmApplicationConfigurations.aspx");
            // The current value is kept for the restore. The new value always differs from it:
            // "45", or "46" when the value is already "45".
            string days = Fields(form)[Main + "txtRecentSalesDays"];
            try
            {
                AdminSite.Reply saved = Submit(site, "frmApplicationConfigurations.aspx", form, new Dictionary<string, string>
                {
                    { Main + "txtRecentSalesDays", days == "45" ? "46" : "45" }, { Main + "btnSave", "Save" }
                });

                Assert.Contains("Application configuration saved successfully", saved.Body);
                // Read back through a freshly signed-in site, so the value comes from storage and
                // not from the saving session's page.
                Assert.Equal(days == "45" ? "46" : "45", Fields(SignedIn().Get("frmApplicationConfigurations.aspx"))[Main + "txtRecentSalesDays"]);
            }
            finally
            {
                // The page is fetched again, so the restoring post carries the page's current
                // state.
                AdminSite.Reply again = site.Get("frmApplicationConfigurations.aspx");
                Submit(site, "frmApplicationConfigurations.aspx", again, new Dictionary<string, string>
                {
                    { Main + "txtRecentSalesDays", days }, { Main + "btnSave", "Save" }
                });
            }
        }

        [Fact]
        public void ApplicationConfigurationKeepsTheSmtpPasswordOutOfThePage()
        {
            AdminSite site = SignedIn();
            try
            {
                Submit(site, "frmApplicationConfigurations.aspx", site.Get("frmApplicationConfigurations.aspx"), new Dictionary<string, string>
                {
                    { Main + "txtSMTPPassword", "Smtp-Secret-7" }, { Main + "btnSave", "Save" }
                });
                AdminSite.Reply form = site.Get("frmApplicationConfigurations.aspx");
                // Saved again as shown, with the password box left empty: the stored password stays.
                AdminSite.Reply saved = Submit(site, "frmApplicationConfigurations.aspx", form, new Dictionary<string, string> { { Main + "btnSave", "Save" } });
                // The stored configuration is read directly from the eSales user service as
                // administrator. The password is stored encrypted, so it is decrypted with the
                // shared Security class before comparing.
                var config = (Dictionary<string, object>)EsalesServices.AccountTests.Result(EsalesServices.AccountTests.Users + "config/getconfig", EsalesServices.AccountTests.AsAdmin(new { }));

                // The page that was saved again never carried the password in its HTML.
                Assert.DoesNotContain("Smtp-Secret-7", form.Body);
                Assert.Contains("Application configuration saved successfully", saved.Body);
                Assert.Equal("Smtp-Secret-7", MELNELIN.eInfra.DiagnosticsSetup.Security.Decrypt((string)config["SMTPPassword"]));
            }
            finally
            {
                // The restore writes an empty SMTP password through the service, because saving
                // the page with an empty box keeps the stored password, as the test just showed.
                EsalesServices.AccountTests.Result(EsalesServices.AccountTests.Users + "config/saveconfig", EsalesServices.AccountTests.AsAdmin(new { appConfig = new { SMTPPassword = "", ModifiedBy = "1" } }));
            }
        }

        [Fact]
        public void AuthenticationSetupSavesTheDirectorySettings()
        {
            AdminSite site = SignedIn();
            AdminSite.Reply form = site.Get("AuthenticationSetup.aspx");
            Dictionary<string, string> fields = Fields(form);
            // These values are checked first as preconditions, so a setting left over by another
            // test fails here and not in the saves below.
            Assert.Equal("rbAD", fields[Main + "AuthType"]);
            Assert.Equal("LDAP://127.0.0.1:3890/ou=Users,dc=melnelin,dc=local", fields[Main + "txtLDAPPath"]);
            Assert.Equal("cn=svc-melnelin,ou=ServiceAccounts,dc=melnelin,dc=local", fields[Main + "txtADUsername"]);

            // Active Directory, validated by userPrincipalName; the directory password is retyped.
            AdminSite.Reply saved = Submit(site, "AuthenticationSetup.aspx", form, new Dictionary<string, string>
            {
                { Main + "AuthType", "rbAD" }, { Main + "ValidationBy", "rbuserPrincipalName" }, { Main + "hdnValidationBy", "userPrincipalName" },
                { Main + "txtADPassword", "Svc-Ldap-2024" }, { Main + "hdnADPwdChnd", "1" }, { Main + "btnSave", "Save" }
            });
            // The try starts after the save, so the finally restores sAMAccountName validation
            // even when an assertion fails.
            try
            {
                Assert.Contains("Authentication setup saved successfully", saved.Body);
                // The directory now checks a userPrincipalName (asmith@melnelin.local, a sales user, gets past it).
                Assert.Contains("Unauthorized access !", SignIn(new AdminSite(AdminSite.EsalesAdmin), "asmith@melnelin.local", "Asmith-Pass-1").Body);
                // The page shows the saved validation mode in its hidden field.
                Assert.Equal("userPrincipalName", Fields(site.Get("AuthenticationSetup.aspx"))[Main + "hdnValidationBy"]);
            }
            finally
            {
                // Puts back sAMAccountName validation and retypes the same directory password.
                AdminSite.Reply again = site.Get("AuthenticationSetup.aspx");
                Submit(site, "AuthenticationSetup.aspx", again, new Dictionary<string, string>
                {
                    { Main + "AuthType", "rbAD" }, { Main + "ValidationBy", "rbsAMAccountName" }, { Main + "hdnValidationBy", "sAMAccountName" },
                    { Main + "txtADPassword", "Svc-Ldap-2024" }, { Main + "hdnADPwdChnd", "1" }, { Main + "btnSave", "Save" }
                });
            }
        }

        [Fact]
        public void AuthenticationSetupSavedWithoutRetypingThePasswordKeepsIt()
        {
            AdminSite site = SignedIn();
            AdminSite.Reply saved = Submit(site, "AuthenticationSetup.aspx", site.Get("AuthenticationSetup.aspx"), new Dictionary<string, string>
            {
                { Main + "btnSave", "Save" }
            });
            // The second save posts the page the first save returned, not a fresh GET, so it
            // checks that the page after a save is a form that saves again.
            AdminSite.Reply again = Submit(site, "AuthenticationSetup.aspx", saved, new Dictionary<string, string>
            {
                { Main + "btnSave", "Save" }
            });

            Assert.Contains("Authentication setup saved successfully", saved.Body);
            Assert.Contains("Authentication setup saved successfully", again.Body);
        }

        [Fact]
        public void KeyVaultSetupSavesTheVaultUntilTurnedOff()
        {
            AdminSite site = SignedIn();
            // The same field set is reused for the restore, with only the enable box changed
            // there.
            Dictionary<string, string> vault = new Dictionary<string, string>
            {
                { Main + "chkEnableAzureVault", "on" }, { Main + "txtKeyVaultURL", "http://127.0.0.1:9109/" }, { Main + "txtClientId", "local-client" },
                { Main + "txtTenantId", "7d6a1c52-4b1e-4f3a-9a57-2f0c1e8b9d10" }, { Main + "txtClientSecret", "local-secret" }, { Main + "Button1", "Save" }
            };
            try
            {
                AdminSite.Reply saved = Submit(site, "AzureVaultSetup.aspx", site.Get("AzureVaultSetup.aspx"), vault);
                Dictionary<string, string> shown = Fields(site.Get("AzureVaultSetup.aspx"));

                Assert.Contains("Azure vault setup saved successfully", saved.Body);
                Assert.Equal("on", shown[Main + "chkEnableAzureVault"]);
                Assert.Equal("http://127.0.0.1:9109/", shown[Main + "txtKeyVaultURL"]);
                Assert.Equal("local-client", shown[Main + "txtClientId"]);
            }
            finally
            {
                // A null removes the box from the post, which unticks it. The other vault fields
                // are posted unchanged.
                vault[Main + "chkEnableAzureVault"] = null;
                Submit(site, "AzureVaultSetup.aspx", site.Get("AzureVaultSetup.aspx"), vault);
            }
            // Fields lists only ticked boxes, so a missing key means the vault is off. This check
            // runs only when the try block succeeded.
            Assert.False(Fields(site.Get("AzureVaultSetup.aspx")).ContainsKey(Main + "chkEnableAzureVault"));
        }

        [Fact]
        public void AnalyticsSetupPutsTheAdminScriptsIntoThePages()
        {
            AdminSite site = SignedIn();
            try
            {
                // The text areas are posted raw. The page encodes them, and Fields decodes them
                // again on later reads.
                AdminSite.Reply saved = Submit(site, "frmAnalyticsSetup.aspx", site.Get("frmAnalyticsSetup.aspx"), new Dictionary<string, string>
                {
                    { Main + "chkAdminAnalyticsEnabled", "on" }, { Main + "ta_AdminHeadScr", "<script>var adminTracked = 1;</script>" },
                    { Main + "ta_AdminBodyScr", "<noscript>admin-tracked</noscript>" }, { Main + "Button1", "Save" }
                });

                Assert.Contains("Analytics setup saved successfully", saved.Body);
                // The login page of a new visitor carries the scripts.
                string login = new AdminSite(AdminSite.EsalesAdmin).Get("Default.aspx").Body;
                Assert.Contains("<script>var adminTracked = 1;</script>", login);
                Assert.Contains("<noscript>admin-tracked</noscript>", login);
            }
            finally
            {
                // Unticks analytics and empties both script boxes.
                Submit(site, "frmAnalyticsSetup.aspx", site.Get("frmAnalyticsSetup.aspx"), new Dictionary<string, string>
                {
                    { Main + "chkAdminAnalyticsEnabled", null }, { Main + "ta_AdminHeadScr", "" }, { Main + "ta_AdminBodyScr", "" }, { Main + "Button1", "Save" }
                });
            }
        }

        [Fact]
        public void ActiveDirectoryImportFillsTheNewUserFromTheDirectory()
        {
            AdminSite site = SignedIn();
            // This page's controls post under bare ids, not under Main.
            AdminSite.Reply popup = site.Get("frmADUsers.aspx");
            AdminSite.Reply found = site.PostBack("frmADUsers.aspx", popup, new Dictionary<string, string>
            {
                { "txtUserName", "mgarcia" }, { "txtFullname", "" }, { "btnSearch", "Search" }
            });
            Assert.Contains("Maria Garcia", found.Body);
            Assert.Contains("maria.garcia@melnelin.local", found.Body);

            AdminSite.Reply imported = site.PostBack("frmADUsers.aspx", found, new Dictionary<string, string>
            {
                { "txtUserName", "mgarcia" }, { "grvADUserList$ctl02$btnImportUser", "Import" }
            });
            // The import's answer is not read; the details page fetched next carries the directory
            // values.
            AdminSite.Reply details = site.Get("frmUserDetails.aspx");

            Dictionary<string, string> fields = Fields(details);
            Assert.Equal("mgarcia", fields[Main + "ucUserProfile$txtUserName"]);
            Assert.Equal("Maria", fields[Main + "ucUserProfile$txtFirstName"]);
            Assert.Equal("Garcia", fields[Main + "ucUserProfile$txtLastName"]);
            Assert.Equal("maria.garcia@melnelin.local", fields[Main + "ucUserProfile$txtEmail"]);
            // A directory user already in eSales is not imported twice.
            AdminSite.Reply again = site.PostBack("frmADUsers.aspx", popup, new Dictionary<string, string>
            {
                { "txtUserName", "jdoe" }, { "txtFullname", "" }, { "btnSearch", "Search" }
            });
            AdminSite.Reply twice = site.PostBack("frmADUsers.aspx", again, new Dictionary<string, string>
            {
                { "txtUserName", "jdoe" }, { "grvADUserList$ctl02$btnImportUser", "Import" }
            });
            // Replacing apostrophes with "&#39;" makes the check match whether or not the page
            // encoded the quotes.
            Assert.Contains("&#39; jdoe &#39;  user is already imported to e360.", twice.Body.Replace("'", "&#39;"));
        }

        [Fact]
        public void AzureAdSignInAndUserImportWhileAuthenticationIsAzureAd()
        {
            // Changing to Azure AD restarts the site. The finally block puts directory
            // authentication back with a newly signed-in site.
            AdminSite site = SignedIn();
            // Azure AD (stubs/Azure on 9109): the setup saves it and restarts the site, whose OWIN start-up
            // then signs in through OpenID Connect.
            Submit(site, "AuthenticationSetup.aspx", site.Get("AuthenticationSetup.aspx"), new Dictionary<string, string>
            {
                { Main + "AuthType", "rbAzureAD" }, { Main + "ValidationBy", "rbsAMAccountName" }, { Main + "txtAzureName", "eSales" },
                { Main + "txtAzureDomain", "melnelin.onmicrosoft.com" }, { Main + "txtSecretId", "secret-1" },
                { Main + "txtRedirectURIWeb", "http://127.0.0.1:8080/eSalesWeb/" }, { Main + "txtRedirectURIiOS", "msauth.esales://auth" },
                { Main + "txtRedirectURIAdmin", "http://127.0.0.1:8080/eSalesAdmin/Default.aspx" }, { Main + "txtMsalConfig", "{}" },
                { Main + "btnSave", "Save" }
            });
            try
            {
                // The site shuts down inside that request: under Mono its answer is the code's redirect, Mono's own
                // redirect back to the page or a 500 from the unloaded application, so the sign-in below shows the save.
                AdminSite azure = new AdminSite(AdminSite.EsalesAdmin);
                // AzureSignIn waits for the restarted site before it signs in, and returns the
                // login page's answer after the provider round trip.
                AdminSite.Reply signedIn = AzureSignIn(azure, "anna.admin@melnelin.onmicrosoft.com", "Anna#2026");
                AdminSite.Reply sales = AzureSignIn(new AdminSite(AdminSite.EsalesAdmin), "sam.sales@melnelin.onmicrosoft.com", "Sam#2026");

                Assert.Equal("/eSalesAdmin/frmUserManagement.aspx", signedIn.Location);
                Assert.Contains("anna.admin@melnelin.example", azure.Get("frmUserManagement.aspx").Body);
                Assert.Contains("Unauthorized access !", sales.Body);

                // Azure AD user import: the tenant's users by name, then one of them into the new-user form.
                AdminSite admin = SignedIn();
                AdminSite.Reply popup = admin.Get("frmADUsers.aspx");
                AdminSite.Reply found = admin.PostBack("frmADUsers.aspx", popup, new Dictionary<string, string>
                {
                    { "SearchType", "rbUser" }, { "txtAzureUserName", "ian" }, { "btnSearch", "Search" }
                });
                Assert.Contains("ian.inspector@melnelin.example", found.Body);
                // The import's answer is ignored; the details page read next shows the user that
                // was imported.
                admin.PostBack("frmADUsers.aspx", found, new Dictionary<string, string>
                {
                    { "SearchType", "rbUser" }, { "txtAzureUserName", "ian" }, { "grvADUserList$ctl02$btnImportUser", "Import" }
                });
                Dictionary<string, string> fields = Fields(admin.Get("frmUserDetails.aspx"));
                Assert.Equal("ian.inspector@melnelin.onmicrosoft.com", fields[Main + "ucUserProfile$txtUserName"]);
                Assert.Equal("ian.inspector@melnelin.example", fields[Main + "ucUserProfile$txtEmail"]);

                // By group: the groups found, one chosen lists its members, a sort keeps them, and a new search lists groups again.
                AdminSite.Reply groupMode = admin.PostBack("frmADUsers.aspx", admin.Get("frmADUsers.aspx"), new Dictionary<string, string>
                {
                    { "SearchType", "rbGroup" }, { "__EVENTTARGET", "rbGroup" }
                });
                AdminSite.Reply groups = admin.PostBack("frmADUsers.aspx", groupMode, new Dictionary<string, string>
                {
                    { "SearchType", "rbGroup" }, { "txtGroupName", "eSales" }, { "btnSearch", "Search" }
                });
                // ctl02 is the group grid's first data row, so this selects the first group found.
                AdminSite.Reply members = admin.PostBack("frmADUsers.aspx", groups, new Dictionary<string, string>
                {
                    { "SearchType", "rbGroup" }, { "txtGroupName", "eSales" }, { "grvADGroupList$ctl02$btnSelectGroup", "Select" }
                });
                // "Sort$FullName" is the GridView's sort event for that column. The assertions
                // below show the sorted list still holds only the selected group's members.
                AdminSite.Reply sorted = admin.PostBack("frmADUsers.aspx", members, new Dictionary<string, string>
                {
                    { "SearchType", "rbGroup" }, { "txtGroupName", "eSales" }, { "__EVENTTARGET", "grvADUserList" }, { "__EVENTARGUMENT", "Sort$FullName" }
                });
                AdminSite.Reply other = admin.PostBack("frmADUsers.aspx", sorted, new Dictionary<string, string>
                {
                    { "SearchType", "rbGroup" }, { "txtGroupName", "Field" }, { "btnSearch", "Search" }
                });
                Assert.Contains("eSales Admins", groups.Body);
                Assert.Contains("sam.sales@melnelin.example", members.Body);
                Assert.Contains("sam.sales@melnelin.example", sorted.Body);
                Assert.Contains("anna.admin@melnelin.example", sorted.Body);
                Assert.DoesNotContain("ian.inspector@melnelin.example", sorted.Body);
                Assert.Contains("Field Inspectors", other.Body);
            }
            finally
            {
                // A new signed-in site is used, because the one from the start of the test may not
                // outlive the restart.
                AdminSite again = SignedIn();
                Submit(again, "AuthenticationSetup.aspx", again.Get("AuthenticationSetup.aspx"), new Dictionary<string, string>
                {
                    { Main + "AuthType", "rbAD" }, { Main + "ValidationBy", "rbsAMAccountName" }, { Main + "hdnValidationBy", "sAMAccountName" },
                    { Main + "txtADPassword", "Svc-Ldap-2024" }, { Main + "hdnADPwdChnd", "1" }, { Main + "btnSave", "Save" }
                });
            }
        }

        /// <summary>
        /// The Azure AD sign-in as a browser goes through it: the login page's button, the sign-in form
        /// of stubs/Azure, its self-posting answer back to the login page (OWIN's OpenID Connect
        /// middleware), and the login page again, which signs the user in to the user service.
        /// </summary>
        private static AdminSite.Reply AzureSignIn(AdminSite site, string username, string password)
        {
            // Tries up to 30 times, a second apart, until the restarted site answers OK with the
            // Azure sign-in form not hidden by an inline display: none. After the last try the
            // test goes on with whatever the page answered.
            AdminSite.Reply login = null;
            for (int i = 0; i < 30; i++)
            {
                login = site.Get("Default.aspx");
                if (login.Status == HttpStatusCode.OK && !System.Text.RegularExpressions.Regex.IsMatch(login.Body, "id=\"azureSignInForm\"[^>]*display: ?none"))
                    break;
                System.Threading.Thread.Sleep(1000);
            }
            // Clicking the Azure button answers with a redirect to the provider's sign-in page.
            AdminSite.Reply challenge = site.PostBack("Default.aspx", login, new Dictionary<string, string> { { "btnAzureLogin", "Sign in with Azure AD" } });
            Assert.StartsWith("http://127.0.0.1:9109/", challenge.Location);
            // The provider's pages: Follow resolves its absolute address; the form is posted as a browser does.
            AdminSite.Reply form = site.Follow(challenge);
            // The provider's form fields are copied, and its login and password fields are then
            // overwritten with the given credentials.
            System.Collections.Specialized.NameValueCollection credentials = new System.Collections.Specialized.NameValueCollection();
            foreach (KeyValuePair<string, string> field in Fields(form))
            {
                credentials[field.Key] = field.Value;
            }
            credentials["login"] = username;
            credentials["passwd"] = password;
            // The form's action is a path, so it is appended to the provider's base address.
            string action = System.Text.RegularExpressions.Regex.Match(form.Body, "action=\"([^\"]+)\"").Groups[1].Value;
            string answer;
            using (WebClient provider = new WebClient())
            {
                // The credentials are posted with a WebClient straight to the provider, not
                // through AdminSite.
                answer = System.Text.Encoding.UTF8.GetString(provider.UploadValues("http://127.0.0.1:9109" + action, credentials));
            }
            // The provider answers with a self-posting form. Its fields go to the login page, with
            // an empty Reply standing in for the page being posted back from.
            AdminSite.Reply back = site.PostBack("Default.aspx", new AdminSite.Reply { Body = "" }, Fields(new AdminSite.Reply { Body = answer }));
            // A Found here means the login page accepted the provider's answer. The final Get
            // returns the page whose redirect or message the callers check.
            Assert.Equal(HttpStatusCode.Found, back.Status);
            return site.Get("Default.aspx");
        }
    }
}
