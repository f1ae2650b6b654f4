using System.Collections.Generic;
using System.Net;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EsalesAdmin
{
    /// <summary>
    /// The eSales admin site (023) as ./start.sh serves it, on the paths that need no eSales
    /// service: the session guard of the pages behind the login, and the change-password form's own
    /// check of its fields.
    /// </summary>
    public class EsalesAdminPageTests
    {
        [Fact]
        public void PageBehindLoginRedirectsToLoginWithSessionExpired()
        {
            AdminSite site = new AdminSite(AdminSite.EsalesAdmin);

            AdminSite.Reply reply = site.Get("frmUserManagement.aspx");

            Assert.Equal(HttpStatusCode.Found, reply.Status);
            Assert.EndsWith("/eSalesAdmin/Default.aspx?SessionExpired=true", reply.Location);
        }

        [Fact]
        public void ChangePasswordWithEmptyConfirmationShowsMismatchMessage()
        {
            AdminSite site = new AdminSite(AdminSite.EsalesAdmin);
            AdminSite.Reply form = site.Get("frmChangePassword.aspx");
            Assert.Equal(HttpStatusCode.OK, form.Status);

            AdminSite.Reply reply = site.PostBack("frmChangePassword.aspx", form, new Dictionary<string, string>
            {
                { "txtOldPwd", "old-secret" },
                { "txtNewPwd", "new-secret" },
                { "txtConfrmPwd", "" },
                { "btnSubmit", "Submit" }
            });

            Assert.Equal(HttpStatusCode.OK, reply.Status);
            Assert.Contains("New Password & Re-entered Password do not match.", reply.Body);
            Assert.Contains("error-msg", reply.Body);
        }
    }
}
