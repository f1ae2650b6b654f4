/*
 * Drives the admin sign-in page. On the first load it fetches the application configuration from
 * the user service, caches it in SessionHandler.AppConfigs, and uses it to choose between the
 * local username/password form and the Azure AD button. Both sign-in paths post to the service's
 * /login endpoint. A reply with a positive UserId is stored in SessionHandler.CurrentUser, exposed
 * to client script, and followed by a redirect to frmUserManagement.aspx. Azure sign-in spans two
 * requests: the button issues an OpenID Connect challenge, and a later non-postback load that
 * arrives authenticated completes the login with the access_token claim.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELNELIN.eSales.Entities;
using eSales.Admin.UI.Web.App_Code;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.IdentityModel.Tokens;
using System.Linq;
using System.Security.Claims;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin.Security.OpenIdConnect;
using Microsoft.Owin.Security;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using System.Security.Principal;

namespace eSales.Admin.UI.Web
{
    public partial class Default : System.Web.UI.Page
    {
        #region PAGE EVENTS

        /// <summary>
        /// Runs on every request, postbacks included, before any click handler. The config fetch
        /// and the Azure completion happen only on a non-postback load, and any exception here is
        /// logged rather than shown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Publishes the AppVersion app setting to client script as a global. A missing key
                // makes ToString throw, which ends in the catch below.
                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Script", "javascript:AppVersion ='" + ConfigurationManager.AppSettings["AppVersion"].ToString() + "';", true);

                // Hidden on each load so a message from a previous request does not persist;
                // ShowMessage and the branches below make it visible again.
                divMessage.Visible = false;
                if (!IsPostBack)
                {
                    // Must run before the Azure check below, which reads the
                    // SessionHandler.AppConfigs that this call fills.
                    GetApplicationConfigurations();

                    // The SessionExpired query key is tested only for presence and its value is
                    // ignored. The early return skips the Azure completion.
                    if (Request.QueryString["SessionExpired"] != null)
                    {
                        divMessage.Visible = true;
                        lblShowMessage.Visible = true;
                        lblShowMessage.InnerHtml = "Session Expired. Please Re-login to Proceed.";
                        return;
                    }
                    else if(Request.IsAuthenticated && SessionHandler.AppConfigs.AuthenticationType.ToLower() == "azuread")
                    {
                        var claimsIdentity = User.Identity as ClaimsIdentity;
                        string username = claimsIdentity?.Claims.FirstOrDefault(c => c.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name")?.Value;
                        // Null when there is no claims identity or no access_token claim; it is
                        // passed on to the service as is.
                        string accessToken = claimsIdentity?.Claims.FirstOrDefault(c => c.Type == "access_token")?.Value;

                        username = User.Identity.Name;
                        // Reached when the browser comes back from the OpenID Connect challenge
                        // already authenticated. AzureLoginSuccess exchanges that identity for an
                        // application user.
                        AzureLoginSuccess(username, accessToken);
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Posts the trimmed form credentials to the user service. Success stores the user in
        /// session and redirects, any other reply shows a message, and exceptions are only logged.
        /// </summary>
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                #region Parameters

                UserInfo objUserInfo = new UserInfo();
                var clientData = new Dictionary<string, string>
                            {
                               { "username", txtUser.Text.ToString().Trim() },
                               { "password", txtPassword.Text.ToString().Trim() },
                               { "menucode", "ADMIN" },
                               { "source",  "ADMIN" }
                            };
                string clientInfo = JSONHelper.DictionaryToJson(clientData);
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, clientInfo, "/login");
                string response = restClient.MakeRequest();
                if(response != "")
                {
                    objUserInfo = JSONHelper.JsonDeserialize<UserInfo>(response);
                }
                else
                {
                    objUserInfo = null;
                }
                                 
                #endregion

                // With a null objUserInfo this falls to the else branch, which shows a fixed
                // message in place of the service's.
                if (objUserInfo != null && objUserInfo.UserId> 0)
                {
                    // Stored before the redirect so the target page can read the signed-in user
                    // from the session.
                    SessionHandler.CurrentUser = objUserInfo;
                    
                    // JavaScriptStringEncode escapes quotes and control characters so the user
                    // name stays inside the single-quoted literal; UserId is numeric and emitted
                    // bare.
                    ScriptManager.RegisterClientScriptBlock(this, GetType(), "Script", "javascript:SignedInUser =" + objUserInfo.UserId.ToString() + ";SignedInUsername ='" + HttpUtility.JavaScriptStringEncode(objUserInfo.UserName) + "';", true);
                    // Passing false skips ending the response, which would otherwise raise a
                    // ThreadAbortException inside this try block and be logged by the catch.
                    Response.Redirect("frmUserManagement.aspx", false);
                }
                else
                {
                    ShowMessage(objUserInfo?.ErrorMessage ?? "Error occured. Please try again later");
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Sends only the username to /user/forgotpassword and shows whatever string the service
        /// returns, whether it reports success or failure.
        /// </summary>
        protected void ForgetPwd_Click(object sender, EventArgs e)
        {
            try
            {
                var strErrMessageByAPI = "";

                // Stops before calling the service when the box is empty and shows the prompt in
                // the message area.
                if (txtUser.Text == string.Empty)
                {
                    divMessage.Visible = true;
                    lblShowMessage.Visible = true;
                    lblShowMessage.InnerHtml = "Please enter username";
                    return;
                }
                else
                {
                    #region PASSWORD RESET

                    var clientData = new Dictionary<string, string>
                            {
                               { "username", txtUser.Text.ToString().Trim() }
                            };
                    string clientInfo = JSONHelper.DictionaryToJson(clientData);
                    RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, clientInfo, "/user/forgotpassword");
                    string response = restClient.MakeRequest();
                    if(response != "")
                    {
                        // The body is a JSON-encoded string, so it is deserialized to a string
                        // before display rather than shown raw with its quotes.
                        strErrMessageByAPI = JSONHelper.JsonDeserialize<string>(response);
                    }                    
                    else
                    {
                        strErrMessageByAPI = "Error occured. Please try again later";
                    }
                   

                    ShowMessage(strErrMessageByAPI);
                    #endregion

                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
                
        /// <summary>
        /// Has no try block, so anything AzureSignIn throws, including exceptions rethrown by
        /// GetApplicationConfigurations, propagates out of the handler.
        /// </summary>
        protected void btnAzureLogin_Click(object sender, EventArgs e)
        {
            AzureSignIn();
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Fetches the configuration with an empty POST to /config/getappconfig and applies it to
        /// the page: the forgot-password link, the username placeholder, the analytics scripts,
        /// which sign-in form is visible, and the version label. An empty reply sets
        /// SessionHandler.AppConfigs to null, which callers test for.
        /// </summary>
        private void GetApplicationConfigurations()
        {
            try
            {
                #region Get Application config
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, "", "/config/getappconfig");
                string response = restClient.MakeRequest();
                if (response != "")
                {
                    ApplicationConfig objConfig = JSONHelper.JsonDeserialize<ApplicationConfig>(response);
                #endregion
                   
                    // Password reset is offered only for local accounts. The comparison ignores
                    // case, so "Local" also matches.
                    if (objConfig != null && objConfig.AuthenticationType.ToLower() == "local")
                    {
                        ForgetPwd.Visible = true;
                    }
                    else
                    {
                        ForgetPwd.Visible = false;
                    }

                    // ValidationBy is compared case-sensitively, unlike AuthenticationType. The
                    // hint appears only for exactly "userPrincipalName" combined with AD
                    // authentication.
                    if (objConfig != null && objConfig.ValidationBy == "userPrincipalName" && objConfig.AuthenticationType.ToLower() == "ad")
                    {
                        txtUser.Attributes.Add("placeholder", "Username@domain.com");
                    }

                    // Matches the exact string "true", so "True" leaves analytics off. The head
                    // script goes into the server-side header, and the body script is appended
                    // after the page's other controls.
                    if (objConfig != null && objConfig.IsAnalyticsEnabled_Admin == "true")
                    {
                        this.Page.Header.Controls.Add(new LiteralControl(objConfig.AnalyticsScript_AdminHead));
                        this.Page.Controls.Add(new LiteralControl(objConfig.AnalyticsScript_AdminBody));
                    }

                    if (objConfig.AuthenticationType.ToLower() == "azuread")
                    {
                        // code to hide sign in form and show azure login button
                        signInForm.Style.Add("display", "none");
                        // The required attributes are dropped because the hidden fields share the
                        // form with the Azure button, and browser validation would otherwise block
                        // its submission.
                        azureSignInForm.Style.Add("display", "");
                        txtUser.Attributes.Remove("required");
                        txtPassword.Attributes.Remove("required");
                    }
                    else
                    {

                        signInForm.Style.Add("display", "");
                        azureSignInForm.Style.Add("display", "none");
                        // Re-added in this branch so browser validation applies to the visible
                        // fields again.
                        txtUser.Attributes.Add("required", "");
                        txtPassword.Attributes.Add("required", "");
                    }

                    if (objConfig != null)
                    {
                        // The label is the AppVersion setting followed by the environment code in
                        // parentheses; version "A" with code "B" gives "A (B)".
                        lblversion.Text = ConfigurationManager.AppSettings["AppVersion"].ToString() + " (" + objConfig.LMSEnvironmentCode + ")";
                        // Cached in session so AzureSignIn, Page_Load on later requests and the
                        // analytics blocks of other pages reuse it without another service call.
                        SessionHandler.AppConfigs = objConfig;
                    }
                }
                else
                {
                    SessionHandler.AppConfigs = null;
                }

            }
            catch (Exception ex)
            {
                // Only exceptions carrying a "Message" entry in Data become an on-page message.
                // Anything else is rethrown to the caller, where Page_Load logs it.
                if (ex.Data.Count > 0 && ex.Data.Contains("Message"))
                {
                    // An innerException entry containing AZUREKEYVAULT_MISSING marks a missing Key
                    // Vault secret, whose name is carried in the Message entry.
                    if (ex.Data["innerException"].ToString().Contains("AZUREKEYVAULT_MISSING"))
                    {
                        ShowMessage("Azure key vault setup has a missing key named : " + ex.Data["Message"].ToString());
                    }
                    else
                    {
                        ShowMessage(ex.Data["Message"].ToString());
                    }
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Uses InnerText, so the message is HTML-encoded and service-supplied text is displayed
        /// literally instead of being parsed as markup.
        /// </summary>
        private void ShowMessage(string message)
        {
            divMessage.Visible = true;
            lblShowMessage.Visible = true;
            lblShowMessage.InnerText = message;
        } 

        /// <summary>
        /// Starts the OpenID Connect sign-in only for unauthenticated requests; an authenticated
        /// request does nothing here.
        /// </summary>
        public void AzureSignIn()
        {
            if (!Request.IsAuthenticated)
            {
                if (SessionHandler.AppConfigs == null)
                {
                    // Refetched when the session cache is empty. The second check covers a fetch
                    // that returned nothing.
                    GetApplicationConfigurations();
                }
                if (SessionHandler.AppConfigs == null)
                {
                    ShowMessage("Error occured. Please try again later");
                    return;
                }

                var owinctx = HttpContext.Current.GetOwinContext();
                // Challenge only records the request. The OWIN OpenID Connect middleware turns the
                // response into a redirect to the identity provider, which later returns the
                // browser to RedirectURI_Admin.
                owinctx.Authentication.Challenge(
                    new Microsoft.Owin.Security.AuthenticationProperties { RedirectUri = SessionHandler.AppConfigs.RedirectURI_Admin },
                        new string[] { "OpenIdConnect" });
            }
        }

        /// <summary>
        /// Logs in to the user service with the Azure identity instead of a password. The password
        /// is empty, isAzureLogin carries Request.IsAuthenticated as "true" or "false", and the
        /// access token claim is forwarded. The reply is handled as in btnLogin_Click, but without
        /// a try block.
        /// </summary>
        public void AzureLoginSuccess(string username, string accessToken)
        {
            UserInfo objUserInfo = new UserInfo();
            var clientData = new Dictionary<string, string>
                            {
                               { "username", username },
                               { "password", string.Empty },
                               { "menucode", "ADMIN" },
                               { "source", "ADMIN" },
                               { "isAzureLogin", Request.IsAuthenticated.ToString().ToLower() },
                               { "token", accessToken }
                            };
            string clientInfo = JSONHelper.DictionaryToJson(clientData);

            RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, clientInfo, "/login");
            string response = restClient.MakeRequest();
            if (response != "")
            {
                objUserInfo = JSONHelper.JsonDeserialize<UserInfo>(response);
            }
            else
            {
                objUserInfo = null;
            }
            

            if (objUserInfo != null && objUserInfo.UserId > 0)
            {
                SessionHandler.CurrentUser = objUserInfo;

                ScriptManager.RegisterClientScriptBlock(this, GetType(), "Script", "javascript:SignedInUser =" + objUserInfo.UserId.ToString() + ";SignedInUsername ='" + HttpUtility.JavaScriptStringEncode(objUserInfo.UserName) + "';", true);
                Response.Redirect("frmUserManagement.aspx", false);
            }
            else
            {
                ShowMessage(objUserInfo?.ErrorMessage ?? "Error occured. Please try again later");
            }
        }

        #endregion
    }
}
