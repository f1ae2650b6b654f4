/*
 * Checks a user's own profile and the password change and reminder calls, with mail checked by
 * polling the folder that Mailbox names. The password test is one sequence that ends by restoring
 * the starting password for later runs. A failure partway through leaves the password changed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// Own profile and passwords (eSalesUserServices.svc over 021 UserProfileManager; the user pchange of
    /// db/40_esales_users.sql, password Pwd-Change-1; mail through stubs/Smtp).
    /// </summary>
    public class AccountProfileTests
    {
        private const string Users = AccountTests.Users;

        [Fact]
        public void ProfileAndItsUpdateAnswerForTheUser()
        {
            Dictionary<string, object> admin = AccountTests.Login("admin", "admin");
            // The profile and update calls take the token and the username instead of a userid.
            Dictionary<string, object> profile = (Dictionary<string, object>)AccountTests.Result(Users + "user/profile",
                new { accessToken = admin["AccessToken"], username = "admin" });
            Dictionary<string, object> updated = (Dictionary<string, object>)AccountTests.Result(Users + "user/update",
                new { accessToken = admin["AccessToken"], username = "admin", searchradius = 50, distanceunit = "MI", companylist = "100,200" });

            Assert.Equal("admin", profile["UserName"]);
            Assert.Equal(admin["AccessToken"], profile["AccessToken"]);
            // This expects the stored radius of 30 from before this test's update to 50; the
            // update is not undone here.
            Assert.Equal(30, profile["SearchRadius"]);
            Assert.Equal(50, updated["SearchRadius"]);
            Assert.Equal("MI", updated["DistanceUnit"]);
            // The list goes in as the string "100,200" and comes back split into an array.
            Assert.Equal(new object[] { "100", "200" }, updated["CompanyList"]);
        }

        [Fact]
        public void PasswordChangesOnlyWithTheOldOneAndAForgottenOneIsMailed()
        {
            object changed = AccountTests.Result(Users + "user/changepassword",
                new { accesstoken = "", username = "pchange", oldpassword = "Pwd-Change-1", newpassword = "Pwd-Change-2" });
            // This reuses the old password, which is stale after the first change, so the service
            // answers 0 instead of 1.
            object refused = AccountTests.Result(Users + "user/changepassword",
                new { accesstoken = "", username = "pchange", oldpassword = "Pwd-Change-1", newpassword = "Pwd-Change-3" });
            object mailed = AccountTests.Result(Users + "user/forgotpassword", new { username = "pchange" });
            // The mail must hold the password set by the first change, so this check has to come
            // before the change back.
            bool passwordMailed = MailArrives("pchange@localhost", "Pwd-Change-2");
            object unknown = AccountTests.Result(Users + "user/forgotpassword", new { username = "nobody" });
            // This restores the starting password, so the next run begins from the same state.
            object back = AccountTests.Result(Users + "user/changepassword",
                new { accesstoken = "", username = "pchange", oldpassword = "Pwd-Change-2", newpassword = "Pwd-Change-1" });

            Assert.Equal(1, changed);
            Assert.Equal(0, refused);
            Assert.Equal("Password has been mailed to your registered email address.", mailed);
            Assert.True(passwordMailed);
            Assert.Equal("Invalid username, Please enter valid username.", unknown);
            Assert.Equal(1, back);
        }
    
        /// <summary>Whether a mail to the recipient whose text holds the given words arrives within 30 seconds
        /// (the password mails go out asynchronously, so the newest mail may be another one).</summary>
        private static bool MailArrives(string recipient, string words)
        {
            // 120 tries at 250 ms apart make up the 30-second limit.
            for (int i = 0; i < 120; i++)
            {
                // Every JSON mail file is scanned, not just the newest one, and a missing folder
                // counts as no mail yet.
                if (Directory.Exists(Mailbox.Folder) && Directory.GetFiles(Mailbox.Folder, "*.json").Any(f =>
                {
                    string text = File.ReadAllText(f);
                    return text.Contains(recipient) && text.Contains(words);
                }))
                    return true;
                Thread.Sleep(250);
            }
            return false;
        }
    }
}
