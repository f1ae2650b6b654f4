/*
 * Sends plain GETs and form postbacks to the admin site through AdminSite, then checks status
 * codes, redirect targets and text in the returned HTML. Each postback test first GETs the form
 * and passes that reply to PostBack, since a WebForms postback is built from the page it answers.
 * Redirects are not followed on their own: a 302 comes back as the reply, and Follow requests its
 * Location explicitly.
 */
using System.Collections.Generic;
using System.Net;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionAdmin
{
    /// <summary>
    /// The eInspection admin site (001/028/037) as ./start.sh serves it, on the paths that need no
    /// eInspection service: the login form, the session guard of the pages behind the login, the
    /// forgot- and change-password forms' own checks, and the error page.
    /// </summary>
    public class EinspectionAdminPageTests
    {
        [Fact]
        public void LoginPageShowsTheSignInForm()
        {
            AdminSite site = new AdminSite(AdminSite.EinspectionAdmin);

            AdminSite.Reply reply = site.Get("Default.aspx");

            Assert.Equal(HttpStatusCode.OK, reply.Status);
            // The checks match exact rendered attributes, so renaming a control or changing the
            // order of its attributes breaks them.
            Assert.Contains("name=\"txtUser\"", reply.Body);
            Assert.Contains("type=\"password\" name=\"txtPassword\"", reply.Body);
            Assert.Contains("name=\"btnLogin\"", reply.Body);
            Assert.Contains("ForgotPassword.aspx", reply.Body);
        }

        [Fact]
        public void PageBehindLoginRedirectsToLoginWhichSaysSessionExpired()
        {
            AdminSite site = new AdminSite(AdminSite.EinspectionAdmin);

            AdminSite.Reply reply = site.Get("UserManagement.aspx");

            // Found is HTTP 302, so the guard redirects instead of rendering the page.
            Assert.Equal(HttpStatusCode.Found, reply.Status);
            Assert.EndsWith("/eInspectionAdmin/Default.aspx?SessionExpired=true", reply.Location);
            // Following the redirect loads the login page with SessionExpired=true, and that query
            // value is what makes the page show the expiry message.
            AdminSite.Reply login = site.Follow(reply);
            Assert.Equal(HttpStatusCode.OK, login.Status);
            Assert.Contains("Session Expired. Please Re-login to Proceed.", login.Body);
        }

        [Fact]
        public void ForgotPasswordWithEmptyFieldsShowsItsOwnMessage()
        {
            AdminSite site = new AdminSite(AdminSite.EinspectionAdmin);
            AdminSite.Reply form = site.Get("ForgotPassword.aspx");
            Assert.Equal(HttpStatusCode.OK, form.Status);

            // Both fields are empty while btnSubmit is present, so the page's submit handler runs
            // and rejects the input with its own message, styled with the error-msg class.
            AdminSite.Reply reply = site.PostBack("ForgotPassword.aspx", form, new Dictionary<string, string>
            {
                { "txtUserName", "" },
                { "txtEmailId", "" },
                { "btnSubmit", "Submit" }
            });

            Assert.Equal(HttpStatusCode.OK, reply.Status);
            Assert.Contains("Please enter your User Name and email address below .", reply.Body);
            Assert.Contains("error-msg", reply.Body);
        }

        [Fact]
        public void ChangePasswordWithDifferentConfirmationShowsMismatchMessage()
        {
            AdminSite site = new AdminSite(AdminSite.EinspectionAdmin);
            AdminSite.Reply form = site.Get("frmChangePassword.aspx");
            Assert.Equal(HttpStatusCode.OK, form.Status);

            // The new and confirmation values differ, so the page rejects the change and answers
            // 200 with the mismatch text rather than redirecting.
            AdminSite.Reply reply = site.PostBack("frmChangePassword.aspx", form, new Dictionary<string, string>
            {
                { "txtOldPwd", "old-secret" },
                { "txtNewPwd", "new-secret" },
                { "txtConfrmPwd", "other-secret" },
                { "btnSubmit", "Submit" }
            });

            Assert.Equal(HttpStatusCode.OK, reply.Status);
            Assert.Contains("New Password & Re-entered Password do not match.", reply.Body);
        }

        [Fact]
        public void UnhandledErrorGoesToTheErrorPage()
        {
            AdminSite site = new AdminSite(AdminSite.EinspectionAdmin);

            // branchrestriction.aspx reads the signed-in user's dealer code unguarded; without a
            // session that throws, and customErrors sends the browser to Error.aspx.
            AdminSite.Reply reply = site.Get("branchrestriction.aspx");

            Assert.Equal(HttpStatusCode.Found, reply.Status);
            // Contains is used instead of EndsWith because ASP.NET's customErrors redirect can
            // append an aspxerrorpath query to Error.aspx.
            Assert.Contains("/eInspectionAdmin/Error.aspx", reply.Location);
            AdminSite.Reply error = site.Follow(reply);
            Assert.Equal(HttpStatusCode.OK, error.Status);
            Assert.Contains("Sorry, an error occurred.", error.Body);
        }
    }
}
