/*
 * Drives the eInspection admin site's setup pages as a browser would. Each test signs in, fetches
 * a page and posts it back with chosen form fields. It then checks the replies, the settings read
 * back through the web services, or mails caught by the mailbox helper. Every PostBack is handed
 * the earlier reply it answers, so the order of get, post and follow steps in each test matters.
 * Grid rows are addressed by their generated names, such as ctl02, so the tests depend on the row
 * order the pages render.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionAdmin
{
    /// <summary>
    /// The eInspection admin site's setup jobs from the started program, through the eInspection user,
    /// application, mail, authorization, signature and equipment services, MariaDB, the LDAP and SMTP
    /// stand-ins: roles with menu rights, application configuration with the LDAP test, notifications
    /// with a test mail, workflow and signatures, the job-code and branch popups, and the passwords.
    /// Jobs that write a dealer's settings work on dealer 1016 (db/27_einspection_admin.sql).
    /// </summary>
    public class EinspectionAdminSetupJobsTests
    {
        /// <summary>
        /// Prefix of the posted names of controls in the pages' main content, shared with the
        /// user-jobs tests so both build field names the same way; the job-code, password and
        /// forgot-password pages post names without it.
        /// </summary>
        private const string Main = EinspectionAdminUserJobsTests.Main;

        /// <summary>
        /// Returns the value of the index-th option, counting from 0, in the select of the given
        /// name. The select element is cut out first so that options of other lists are not
        /// counted. If the select is missing or has too few options, indexing the matches throws
        /// and the test fails there.
        /// </summary>
        private static string Option(string body, string select, int index)
        {
            // Singleline lets .*? cross line breaks, and being lazy it stops at this select's own
            // closing tag.
            Match list = Regex.Match(body, "<select name=\"" + Regex.Escape(select) + "\".*?</select>", RegexOptions.Singleline);
            return Regex.Matches(list.Value, "<option [^>]*value=\"([^\"]*)\"")[index].Groups[1].Value;
        }

        [Fact]
        public void RoleIsAddedWithMenuRightsShownAgainAndDeleted()
        {
            AdminSite site = EinspectionAdminUserJobsTests.SignedIn();
            // The name ends in the last six digits of the tick count, so a role left by an earlier
            // run seldom clashes with this one.
            string name = "Auditor" + DateTime.UtcNow.Ticks % 1000000;
            AdminSite.Reply roles = site.Get("RoleManagement.aspx");

            // Posting only __EVENTTARGET fires the add link's server event; its reply is then
            // followed to reach the role form.
            AdminSite.Reply add = site.PostBack("RoleManagement.aspx", roles, new Dictionary<string, string> { { "__EVENTTARGET", Main + "lnkAddMe" } });
            AdminSite.Reply form = site.Follow(add);
            // The name box as event target fires its change handler; the assertion on named
            // expects hdnValidRoleName to come back true before the save.
            AdminSite.Reply named = site.PostBack("frmRoleDetails.aspx", form, new Dictionary<string, string>
            {
                { Main + "txtRoleName", name }, { "__EVENTTARGET", Main + "txtRoleName" }
            });
            // Menu rows ctl02 and ctl04 are ticked, which is why the edit view later must show
            // exactly two checked boxes.
            AdminSite.Reply saved = site.PostBack("frmRoleDetails.aspx", named, new Dictionary<string, string>
            {
                { Main + "txtRoleName", name }, { Main + "txtRoleDesc", "Reads reports" },
                { Main + "grvRoleMenuMap$ctl02$menuCheckBox", "on" }, { Main + "grvRoleMenuMap$ctl04$menuCheckBox", "on" },
                { Main + "btnSave", "Save" }
            });
            AdminSite.Reply list = site.Follow(saved);
            // Captures the ctlNN of the chkRole box followed, within at most twelve more tags, by
            // the new role's name; with no match the group is empty, which the NotEqual check
            // catches.
            string row = Regex.Match(list.Body, "grvRoleList\\$(ctl\\d+)\\$chkRole\"[^<]*(<[^<]*){0,12}" + name).Groups[1].Value;
            AdminSite.Reply edit = site.PostBack("RoleManagement.aspx", list, new Dictionary<string, string>
            {
                { "__EVENTTARGET", Main + "grvRoleList$" + row + "$lnkEditRole" }
            });
            AdminSite.Reply shown = site.Follow(edit);
            // The delete answers the list reply, not the edit form, and ticks only the new role's
            // box.
            AdminSite.Reply deleted = site.PostBack("RoleManagement.aspx", list, new Dictionary<string, string>
            {
                { Main + "grvRoleList$" + row + "$chkRole", "on" }, { Main + "btnDelete", "Delete" }
            });

            Assert.Equal(6, Regex.Matches(form.Body, "menuCheckBox\"").Count);
            Assert.Contains("value=\"true\"", Regex.Match(named.Body, "<input[^>]*hdnValidRoleName[^>]*>").Value);
            Assert.Equal(HttpStatusCode.Found, saved.Status);
            Assert.Contains("Role details saved successfully", list.Body);
            Assert.NotEqual("", row);
            Assert.Contains("Reads reports", shown.Body);
            Assert.Equal(2, Regex.Matches(shown.Body, "menuCheckBox\"[^>]*checked=\"checked\"").Count);
            Assert.Contains("deleted successfully", deleted.Body);
            Assert.DoesNotContain(name, site.Get("RoleManagement.aspx").Body);
        }

        [Fact]
        public void ApplicationConfigurationChecksTheDirectoryAndSaves()
        {
            // Signed in as dealer 1016's admin, so the saved settings belong to that dealer.
            AdminSite site = EinspectionAdminUserJobsTests.SignedIn("adm.dealer1016", "Dealer-Pass-1");
            AdminSite.Reply page = site.Get("frmApplicationConfigurations.aspx");
            // Ticking the directory box as event target posts the page back; both saves below
            // answer this reply, not the first page.
            AdminSite.Reply ad = site.PostBack("frmApplicationConfigurations.aspx", page, new Dictionary<string, string>
            {
                { Main + "txtCompanyList", "100,200" }, { Main + "chkEnableADAuthentication", "on" }, { "__EVENTTARGET", Main + "chkEnableADAuthentication" }
            });
            // The same fields are posted twice, first with a wrong directory password to get the
            // refusal, then with the right one to save; hdnADPwdChnd is posted as 1 alongside the
            // password.
            Dictionary<string, string> fields = new Dictionary<string, string>
            {
                { Main + "txtCompanyList", "100,200" }, { Main + "chkEnableADAuthentication", "on" },
                { Main + "txtLDAPPath", "LDAP://127.0.0.1:3890/ou=Users,dc=melnelin,dc=local" },
                { Main + "txtADUsername", "cn=svc-melnelin,ou=ServiceAccounts,dc=melnelin,dc=local" },
                { Main + "txtADPassword", "wrong-password" }, { Main + "hdnADPwdChnd", "1" },
                { Main + "ValidationType", "rbsAMAccountName" }, { Main + "btnSave", "Save" }
            };

            AdminSite.Reply refused = site.PostBack("frmApplicationConfigurations.aspx", ad, fields);
            fields[Main + "txtADPassword"] = "Svc-Ldap-2024";
            AdminSite.Reply saved = site.PostBack("frmApplicationConfigurations.aspx", ad, fields);
            // A single space as printer name asks for dealer 1016's printer configuration; the
            // test expects the list to be empty.
            object[] printers = (object[])Service.Post("eInspectionServices/eInspectionUserService.svc/printerconfig/get",
                new { userid = "1", accesstoken = "t", dealercode = "1016", printername = " " }).Json["GetPrinterConfigurationResult"];
            // Reads the stored configuration back: directory sign-in on, the posted path, and
            // IsPrincipalName false for the sAMAccountName choice.
            Dictionary<string, object> config = (Dictionary<string, object>)Service.Post("eInspectionServices/eApplicationService.svc/applicationconfiguration",
                new { userid = "1", accesstoken = "t", dealercode = "1016" }).Json["GetApplicationConfigurationResult"];

            Assert.Contains("Please enter valid AD details", refused.Body);
            Assert.Contains("Application configuration saved successfully", saved.Body);
            Assert.Equal("true", config["ADAuthentication"]);
            Assert.Equal("LDAP://127.0.0.1:3890/ou=Users,dc=melnelin,dc=local", config["LDAPPath"]);
            Assert.Equal("false", config["IsPrincipalName"]);
            Assert.Empty(printers);
        }

        [Fact]
        public void NotificationSettingsAreSavedAndATestMailArrives()
        {
            AdminSite site = EinspectionAdminUserJobsTests.SignedIn("adm.dealer1016", "Dealer-Pass-1");
            AdminSite.Reply page = site.Get("NotificationManagement.aspx");

            // The test mail goes out before the settings are saved; both posts answer the first
            // page reply.
            AdminSite.Reply test = site.PostBack("NotificationManagement.aspx", page, new Dictionary<string, string>
            {
                { Main + "txtTestEmail", "adm.test@melnelin.local" }, { Main + "btnTestEmail", "Send test email" }
            });
            // WaitFor returns the caught mail as a dictionary; its body must name the test
            // address.
            Dictionary<string, object> mail = Mailbox.WaitFor("adm.test@melnelin.local");
            AdminSite.Reply saved = site.PostBack("NotificationManagement.aspx", page, new Dictionary<string, string>
            {
                { Main + "txtSMTPServer", "127.0.0.1" }, { Main + "txtSMTPPort", "2525" }, { Main + "txtSMTPUserName", "einspection" },
                { Main + "txtAdminEmail", "admin@localhost" }, { Main + "txtFromEmail", "einspection@localhost" },
                { Main + "txtcheckinemailto", "checkin.desk@melnelin.local" }, { Main + "btnSave", "Save" }
            });
            // A fresh GET shows that the check-in address was stored and reloaded, not just echoed
            // by the post.
            AdminSite.Reply again = site.Get("NotificationManagement.aspx");

            Assert.Contains("Test email sent successfully", test.Body);
            Assert.NotNull(mail);
            Assert.Contains("adm.test@melnelin.local", (string)mail["body"]);
            Assert.Contains("Notification Setting saved successfully", saved.Body);
            Assert.Contains("value=\"checkin.desk@melnelin.local\"", again.Body);
        }

        [Fact]
        public void WorkflowAndSignaturesAreShownAndSaved()
        {
            AdminSite site = EinspectionAdminUserJobsTests.SignedIn("adm.dealer1016", "Dealer-Pass-1");
            AdminSite.Reply page = site.Get("AuthorizationManagement.aspx");

            // activities in sequence: check-in (ctl02) … check-out (ctl05), inspection-in made mandatory;
            // signatures by activity: driver at check-in (ctl02), customer at inspection-in (ctl03) no longer mandatory
            AdminSite.Reply saved = site.PostBack("AuthorizationManagement.aspx", page, new Dictionary<string, string>
            {
                { Main + "grvActivity$ctl02$ctl00", "on" }, { Main + "grvActivity$ctl03$ctl00", "on" }, { Main + "grvActivity$ctl05$ctl00", "on" },
                { Main + "grvActivity$ctl02$drpidmsessionoptions", "RentalReturn" }, { Main + "grvActivity$ctl03$drpidmsessionoptions", "RentalContractLines" },
                { Main + "grvActivity$ctl04$drpidmsessionoptions", "RentalContractLines" }, { Main + "grvActivity$ctl05$drpidmsessionoptions", "RentalDelivery" },
                { Main + "grvSignature$ctl02$chkIsActive", "on" }, { Main + "grvSignature$ctl02$chkIsMandatory", "on" }, { Main + "grvSignature$ctl03$chkIsActive", "on" },
                { Main + "btnSave", "Save" }
            });
            AdminSite.Reply again = site.Get("AuthorizationManagement.aspx");

            Assert.Contains("Checkin Activity", page.Body);
            Assert.Contains("Driver", page.Body);
            Assert.Contains("Customer", page.Body);
            // Whitespace is collapsed first because . does not cross line breaks here; the pattern
            // checks that row ctl05 arrives with RentalDelivery selected.
            Assert.True(Regex.IsMatch(Regex.Replace(page.Body, "\\s+", " "), "grvActivity\\$ctl05\\$drpidmsessionoptions.*?<option selected=\"selected\" value=\"RentalDelivery\""));
            // Before the save the customer signature is mandatory; the post leaves that box out,
            // so afterwards it must be unchecked.
            Assert.True(Checked(page.Body, "grvSignature$ctl03$chkIsMandatory"));
            Assert.Contains("Saved Successfully", saved.Body);
            Assert.True(Checked(again.Body, "grvActivity$ctl03$ctl00"));
            // Row ctl04's box is not posted, and an unposted checkbox counts as cleared, so it
            // reads unchecked after the save.
            Assert.False(Checked(again.Body, "grvActivity$ctl04$ctl00"));
            Assert.True(Checked(again.Body, "grvSignature$ctl02$chkIsMandatory"));
            Assert.False(Checked(again.Body, "grvSignature$ctl03$chkIsMandatory"));
        }

        /// <summary>
        /// True when the input named Main plus name carries checked="checked" after its name
        /// attribute; a checked attribute written before the name would not match.
        /// </summary>
        private static bool Checked(string body, string name)
        {
            return Regex.IsMatch(body, "<input[^>]*name=\"" + Regex.Escape(Main + name) + "\"[^>]*checked=\"checked\"");
        }

        [Fact]
        public void JobCodeAndBranchPopupsShowAndSave()
        {
            AdminSite site = EinspectionAdminUserJobsTests.SignedIn("adm.dealer1016", "Dealer-Pass-1");
            AdminSite.Reply codes = site.Get("serviceorder.aspx");
            // Index 1 takes each company row's second chargeable option; ctl02 and ctl03 are the
            // two company rows.
            string chargeable = Option(codes.Body, "grvcompanylist$ctl02$ddlchargable", 1);
            string other = Option(codes.Body, "grvcompanylist$ctl03$ddlchargable", 1);

            // Only row ctl02 is filled, so the page refuses the save with the missing-code message
            // for company 200.
            AdminSite.Reply missing = site.PostBack("serviceorder.aspx", codes, new Dictionary<string, string>
            {
                { "grvcompanylist$ctl02$ddlchargable", chargeable }, { "grvcompanylist$ctl02$ddlnonchargable", chargeable }, { "btnsave", "Save" }
            });
            AdminSite.Reply saved = site.PostBack("serviceorder.aspx", codes, new Dictionary<string, string>
            {
                { "grvcompanylist$ctl02$ddlchargable", chargeable }, { "grvcompanylist$ctl02$ddlnonchargable", chargeable },
                { "grvcompanylist$ctl03$ddlchargable", other }, { "grvcompanylist$ctl03$ddlnonchargable", other }, { "btnsave", "Save" }
            });
            // ChargeableJobCodeID is serialized to JSON text below so a plain search can find
            // company 200's key.
            Dictionary<string, object> config = (Dictionary<string, object>)Service.Post("eInspectionServices/eApplicationService.svc/applicationconfiguration",
                new { userid = "1", accesstoken = "t", dealercode = "1016" }).Json["GetApplicationConfigurationResult"];
            // A user made through the sign-in tests' helper, whose name the branch page must not
            // list.
            string withCentre = EinspectionServices.AccountSignInTests.CreateUser("2");
            AdminSite.Reply branch = EinspectionAdminUserJobsTests.SignedIn().Get("branchrestriction.aspx");

            Assert.Contains("J10 - Pre-delivery inspection", codes.Body);
            Assert.Contains("J99 - Other company job", codes.Body);
            Assert.Contains("JobCode for 200 company.", missing.Body);
            Assert.DoesNotContain("couldn't be saved", saved.Body);
            Assert.Contains("ChargeableJobCodeID_200", new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(config["ChargeableJobCodeID"]));
            Assert.Equal(HttpStatusCode.OK, branch.Status);
            Assert.Contains("adm.field@localhost", branch.Body);
            Assert.DoesNotContain("admin@localhost", branch.Body);
            Assert.DoesNotContain(withCentre, branch.Body);
        }

        /// <summary>Dealer 1001's stored job codes of company 100 (db/24_einspection_inspections.sql) are the ones chosen.</summary>
        [Fact]
        public void JobCodePopupShowsTheStoredCodes()
        {
            string body = EinspectionAdminUserJobsTests.SignedIn().Get("serviceorder.aspx").Body;
            // Same select extraction as Option, but it picks the option marked selected; it gives
            // an empty string when none is.
            Func<string, string> selected = select => Regex.Match(Regex.Match(body, "<select name=\"" + Regex.Escape(select) + "\".*?</select>",
                RegexOptions.Singleline).Value, "<option selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;

            Assert.Equal("1", selected("grvcompanylist$ctl02$ddlchargable"));
            Assert.Equal("3", selected("grvcompanylist$ctl02$ddlnonchargable"));
        }

        [Fact]
        public void PasswordIsChangedAndAForgottenOneMailed()
        {
            // A user of its own, so changing the password leaves the other tests' sign-ins
            // untouched.
            AdminSite site = EinspectionAdminUserJobsTests.SignedIn("adm.chpwd", "Change-Pass-1");
            AdminSite.Reply form = site.Get("frmChangePassword.aspx");
            AdminSite.Reply changed = site.PostBack("frmChangePassword.aspx", form, new Dictionary<string, string>
            {
                { "txtOldPwd", "Change-Pass-1" }, { "txtNewPwd", "Changed-Pass-2" }, { "txtConfrmPwd", "Changed-Pass-2" }, { "btnSubmit", "Submit" }
            });
            // Each sign-in uses a new site with no session. The old password gets 200, the form
            // shown again, and the new one gets 302, the redirect after sign-in.
            AdminSite.Reply oldPassword = EinspectionAdminUserJobsTests.SignIn(new AdminSite(AdminSite.EinspectionAdmin), "adm.chpwd", "Change-Pass-1");
            AdminSite.Reply newPassword = EinspectionAdminUserJobsTests.SignIn(new AdminSite(AdminSite.EinspectionAdmin), "adm.chpwd", "Changed-Pass-2");

            AdminSite anonymous = new AdminSite(AdminSite.EinspectionAdmin);
            AdminSite.Reply forgot = anonymous.Get("ForgotPassword.aspx");
            // Both requests answer the same forgot-password reply: the inspector account is
            // refused, and the second account is sent a new password by mail.
            AdminSite.Reply inspector = anonymous.PostBack("ForgotPassword.aspx", forgot, new Dictionary<string, string>
            {
                { "txtUserName", "adm.inspector" }, { "txtEmailId", "adm.inspector@localhost" }, { "btnSubmit", "Submit" }
            });
            AdminSite.Reply reset = anonymous.PostBack("ForgotPassword.aspx", forgot, new Dictionary<string, string>
            {
                { "txtUserName", "adm.forgot" }, { "txtEmailId", "adm.forgot@melnelin.local" }, { "btnSubmit", "Submit" }
            });
            Dictionary<string, object> mail = Mailbox.WaitFor("adm.forgot@melnelin.local");

            Assert.Contains("Password changed successfully.", changed.Body);
            Assert.Equal(HttpStatusCode.OK, oldPassword.Status);
            Assert.Equal(HttpStatusCode.Found, newPassword.Status);
            Assert.Contains("You are not authorized to reset the password from admin.", inspector.Body);
            Assert.Contains("Check your mail for the new password.", reset.Body);
            Assert.NotNull(mail);
            Assert.Contains("adm.forgot", (string)mail["body"]);
        }
    }
}
