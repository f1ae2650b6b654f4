/*
 * Supplies the helpers that the other service test classes use, and tests sign-in, refusals and
 * logout. Result posts a body and unwraps the reply's single member. Login builds on Result, and
 * AsAdmin merges a fresh administrator's id and token with an anonymous object's fields.
 * AzureSignIn takes a token from the authority's authorize endpoint without going through the
 * service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// eSales sign-in and session (eSalesUserServices.svc over 021 Authentication, 047 eSales User.Data and
    /// db/40_esales_users.sql: admin / admin, a local user named in AppUsers; directory users through stubs/Ldap
    /// while AuthenticationType is AD; the Azure AD sign-in is in AccountSetupTests).
    /// </summary>
    public class AccountTests
    {
        /// <summary>
        /// This path is relative to the base address that Service.Post uses.
        /// </summary>
        internal const string Users = "eSalesServices/eSalesUserServices.svc/";

        /// <summary>Signs in through the service for a menu; the UserInfo reply.</summary>
        internal static Dictionary<string, object> Login(string username, string password, string menucode = "ADMIN")
        {
            return (Dictionary<string, object>)Result(Users + "login", new { username, password, menucode, source = "WEB" });
        }

        /// <summary>Posts the body; the reply's one "XResult" member (status 200 asserted).</summary>
        internal static object Result(string path, object body)
        {
            // Any non-200 status fails with the reply body as the message, so the server's error
            // text shows.
            Service.Reply reply = Service.Post(path, body);
            Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
            // Returns the first value of the reply object, which is its only member; an empty
            // object gives null.
            foreach (object value in reply.Json.Values)
                return value;
            return null;
        }

        /// <summary>userid and accesstoken of a fresh administrator sign-in, plus the given fields.</summary>
        internal static Dictionary<string, object> AsAdmin(object fields)
        {
            // Signs in again on every call, so each admin request carries a new token and no token
            // is kept between calls.
            Dictionary<string, object> admin = Login("admin", "admin");
            Dictionary<string, object> body = new Dictionary<string, object> { { "userid", admin["UserId"] }, { "accesstoken", admin["AccessToken"] } };
            // Copies each public property by name and overwrites userid or accesstoken when the
            // caller also passes one; e.g. new { userid = "1" } replaces the admin's numeric id
            // with the string "1".
            foreach (var field in fields.GetType().GetProperties())
                body[field.Name] = field.GetValue(fields, null);
            return body;
        }

        [Fact]
        public void LocalLoginGivesATokenThatOpensTheCompanyListUntilLogOut()
        {
            Dictionary<string, object> user = Login("admin", "admin");
            string token = (string)user["AccessToken"];
            object companies = Result(Users + "companylist", new { userid = "1", accesstoken = token });

            Assert.Equal(1, user["UserId"]);
            Assert.Equal("System Administrator", user["UserFullName"]);
            Assert.Contains("ADMIN", Array.ConvertAll((object[])user["AccessControlList"], m => ((Dictionary<string, object>)m)["MenuCode"]));
            Assert.Equal(new object[] { "100", "200" }, companies);

            Result(Users + "logout", new { accesstoken = token, userid = "1" });
            // The same token gives null after logout, so logout invalidates it on the server side.
            Assert.Null(Result(Users + "companylist", new { userid = "1", accesstoken = token }));
        }

        [Fact]
        public void WrongPasswordUnknownUserAndMissingMenuRightAreRefused()
        {
            Dictionary<string, object> wrong = Login("admin", "not-admin");
            Dictionary<string, object> unknown = Login("nobody", "x");
            // A valid directory login that lacks the ADMIN menu right is refused with code 1001,
            // which differs from the 1000 of a wrong directory password below.
            Dictionary<string, object> noRight = Login("jdoe", "Jdoe-Pass-1", "ADMIN");

            Assert.Equal("Invalid Username Or Password. Please Try Again !", wrong["ErrorMessage"]);
            Assert.Null(wrong["AccessToken"]);
            Assert.Equal("User is inactive or user not found. Please Try Again !", unknown["ErrorMessage"]);
            Assert.Equal("Unauthorized access !", noRight["ErrorMessage"]);
            Assert.Equal(1001, noRight["ErrorCode"]);
        }

        [Fact]
        public void DirectoryUserSignsInWithTheDirectoryPassword()
        {
            Dictionary<string, object> directory = Login("jdoe", "Jdoe-Pass-1", "CUSTOMER");
            Dictionary<string, object> wrong = Login("jdoe", "wrong", "CUSTOMER");
            Assert.Equal(2, directory["UserId"]);
            Assert.Equal(36, ((string)directory["AccessToken"]).Length);
            Assert.Null(wrong["AccessToken"]);
            Assert.Equal(1000, wrong["ErrorCode"]);
        }

        /// <summary>
        /// Signs in at the Azure AD stand-in (stubs/Azure) as the eSales admin app registration does in a browser;
        /// the access token it hands back for the app.
        /// </summary>
        internal static string AzureSignIn(string login, string password)
        {
            const string tenant = "7d6a1c52-4b1e-4f3a-9a57-2f0c1e8b9d10";
            // An implicit-grant request (response_type=token) with the credentials posted as form
            // fields; the redirect URI is escaped because it contains a colon and slashes.
            string form = "client_id=3f9c2a1e-8b7d-4c6e-a5f4-1d2e3c4b5a69&response_type=token&scope=openid"
                + "&redirect_uri=" + Uri.EscapeDataString("http://127.0.0.1:8080/eSalesAdmin/Default.aspx")
                + "&login=" + Uri.EscapeDataString(login) + "&passwd=" + Uri.EscapeDataString(password);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:9109/" + tenant + "/oauth2/authorize");
            request.Method = "POST";
            // Redirects must not be followed, because the token is read from the Location header
            // of the redirect reply itself.
            request.AllowAutoRedirect = false;
            request.ContentType = "application/x-www-form-urlencoded";
            using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                writer.Write(form);
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                // The token is in the URL fragment after '#', as key=value pairs joined by '&';
                // e.g. ...Default.aspx#access_token=abc&token_type=Bearer yields "abc". A Location
                // without '#' throws IndexOutOfRangeException.
                foreach (string pair in response.Headers["Location"].Split('#')[1].Split('&'))
                {
                    if (pair.StartsWith("access_token="))
                        return Uri.UnescapeDataString(pair.Substring("access_token=".Length));
                }
                // null when the fragment has no access_token pair.
                return null;
            }
        }
    }
}
