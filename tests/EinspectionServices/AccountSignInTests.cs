using System;
using System.Collections.Generic;
using System.Linq;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// eInspection sign-in over HTTP (eInspectionUserService.svc/login over 021 Authentication, 027 User.Data and
    /// db/20_users.sql: admin / admin), and the helpers the other Account* tests share.
    /// </summary>
    public class AccountSignInTests
    {
        internal const string Users = "eInspectionServices/eInspectionUserService.svc/";

        /// <summary>Signs in as the admin site does; the UserInfo reply.</summary>
        internal static Dictionary<string, object> Login(string username, string password)
        {
            return (Dictionary<string, object>)Service.Post(Users + "login", new { username, password }).Json["ValidateUserResult"];
        }

        /// <summary>Adds a user as the admin site's user profile page does (string values); returns its user name,
        /// which is also the local part of its mail address (name@localhost).</summary>
        internal static string CreateUser(string roleid, string employeeno = "E1001")
        {
            string name = "acct" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string token = (string)Login("admin", "admin")["AccessToken"];
            Service.Reply reply = Service.Post(Users + "user/save", new Dictionary<string, string>
            {
                { "oldedition", "" }, { "accesstoken", token }, { "userid", "1" }, { "selecteduserid", "0" },
                { "firstname", "Test" }, { "lastname", name }, { "username", name }, { "principalname", name + "@localhost" },
                { "emailid", name + "@localhost" }, { "roleid", roleid }, { "isactive", "true" }, { "modifiedby", "admin" },
                { "companylist", "100" }, { "servicecentercode", "SC01" }, { "language", "en-US" }, { "createdby", "admin" },
                { "dealercode", "1001" }, { "dealername", "Melnelin Equipment" }, { "employeeno", employeeno },
                { "isaduser", "false" }, { "userlanguage", "English" }, { "edition", "STD" }, { "authorizereplacemeter", "False" }
            });
            Assert.Equal(new object[] { "true", "", "" }, (object[])reply.Json["SaveUserDetailsResult"]);
            return name;
        }

        /// <summary>The users whose user name contains the text, as the user management page lists them.</summary>
        internal static object[] FindUsers(string username)
        {
            return (object[])Service.Post(Users + "user/get", new
            {
                userid = "1", accesstoken = "", pagenumber = "1", pagesize = "10", orderby = "U.UserName ASC",
                whereclause = new { whereclauselist = new[] { new { Key = "U.UserName", Value = username } } }
            }).Json["GetUsersResult"];
        }

        [Fact]
        public void LoginGivesTheUserWithATokenAndAWrongPasswordIsRefused()
        {
            Dictionary<string, object> user = Login("admin", "admin");
            Dictionary<string, object> wrong = Login("admin", "not-admin");

            Assert.Equal(1, user["UserId"]);
            Assert.Equal("Administrator", user["RoleName"]);
            Assert.Equal("1001", user["DealerCode"]);
            Assert.Equal(36, ((string)user["AccessToken"]).Length);
            Assert.False(user.ContainsKey("Password"));
            Assert.Null(wrong);
        }
    }
}
