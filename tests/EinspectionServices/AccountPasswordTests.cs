/*
 * Creates an inspector and asks for a forgotten password three ways: with a wrong address, from
 * the app, and from the admin site. It reads the mailed password from the mailbox, signs in with
 * it, changes it, and checks that afterwards only the new password signs in.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MELNELIN.Tests.Support;
using Xunit;
using static MELNELIN.Tests.EinspectionServices.AccountSignInTests;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Forgot password (a new password mailed through the SMTP stand-in) and change password, over HTTP.
    /// </summary>
    public class AccountPasswordTests
    {
        /// <summary>
        /// Returns the integer result code: -1 for an address that does not match the user, 0 and 1
        /// as the assertions below show.
        /// </summary>
        private static int ForgotPassword(string username, string emailid, string apprequest)
        {
            return (int)Service.Post(Users + "forgotpassword", new { username, emailid, apprequest }).Json["ForgotPasswordResult"];
        }

        [Fact]
        public void ForgottenPasswordIsMailedAndCanBeChanged()
        {
            string name = CreateUser("2");
            string mailaddress = name + "@localhost";

            Assert.Equal(-1, ForgotPassword(name, "someone-else@localhost", "false"));
            Assert.Equal(0, ForgotPassword(name, mailaddress, "false")); // an inspector, not from the admin site
            Assert.Equal(1, ForgotPassword(name, mailaddress, "true"));

            // WaitFor picks the mail to this address whose subject contains "new password", so the
            // account mail sent on creation is not taken.
            Dictionary<string, object> mail = Mailbox.WaitFor(mailaddress, subject: "new password");
            Assert.NotNull(mail);
            Assert.Equal("eInspection: your new password", mail["subject"]);
            // The lazy group stops at the first </p> after the label; if the mail layout changes,
            // the group is empty and the sign-in below fails.
            string password = Regex.Match((string)mail["body"], "New password: (.*?)</p>").Groups[1].Value;
            Dictionary<string, object> user = Login(name, password);
            // 36 characters is the length of a Guid in its hyphenated text form.
            Assert.Equal(36, ((string)user["AccessToken"]).Length);

            object changed = Service.Post(Users + "changepassword", new
            {
                username = name, currentpassword = password, newpassword = "Changed-Pass-1", userid = user["UserId"].ToString(), accesstoken = user["AccessToken"]
            }).Json["ChangePasswordResult"];
            object refused = Service.Post(Users + "changepassword", new
            {
                username = name, currentpassword = "not-the-password", newpassword = "Other-Pass-2", userid = user["UserId"].ToString(), accesstoken = user["AccessToken"]
            }).Json["ChangePasswordResult"];

            Assert.Equal(true, changed);
            Assert.Equal(false, refused);
            // Login returns null for a refused sign-in, so the mailed password must no longer work
            // after the change.
            Assert.Null(Login(name, password));
            Assert.True(Login(name, "Changed-Pass-1").ContainsKey("AccessToken"));
        }
    }
}
