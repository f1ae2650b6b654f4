/*
 * Login page for the admin portal. Each load fetches the application configuration anonymously and
 * uses it to choose the username placeholder and whether the change-password label shows. It also
 * shows a session-expired notice when asked to by the query string. On submit, the credentials are
 * posted to the user service's login endpoint. Only a reply with RoleId 1 is stored in the session
 * and sent on to UserManagement.aspx; any other outcome shows a message through ShowMessage.
 * Exceptions are logged rather than shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELNELIN.eInspection.Entities;
using System.Web.Services;
using System.Web.Configuration;
using System.Web.Security;

namespace MELNELIN.eInspectionAdmin
{
    public partial class _Default : System.Web.UI.Page
    {
        #region PageEvents

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                Page.Title = "eInspection - Login";
                // Hidden on every request, so a message shows only when this request sets it,
                // through the session-expired branch or ShowMessage.
                divMessage.Visible = false;
                ApplicationConfig appconfig = null;
                // Runs on postbacks too. A null result, from an empty reply or a logged failure,
                // gives the plain "Username" placeholder and a visible change-password label.
                appconfig = getApplicationConfig();
                // The match is exact and case-sensitive: "True" selects the plain placeholder. The
                // ADAuthentication check below lowercases first.
                if (appconfig != null && appconfig.IsPrincipalName == "true")
                {
                    txtUser.Attributes.Add("placeholder", "username@domain.com");
                }
                else
                {
                    txtUser.Attributes.Add("placeholder", "Username");
                }

                // Lowercased, so "True" and "TRUE" both hide the label. A null ADAuthentication
                // throws here, and the catch below logs it, which skips the session-expired check.
                if (appconfig != null && appconfig.ADAuthentication.ToString().ToLower() == "true")
                {
                    lblChangePassword.Visible = false;
                }
                else
                {
                    lblChangePassword.Visible = true;
                }

                // Only on the first request. Any value of SessionExpired counts, even "false";
                // Site.Master and frmChangePassword send "true".
                if ((!IsPostBack) && (Request.QueryString["SessionExpired"] != null))
                {
                    divMessage.Visible = true;
                    lblShowMessage.Visible = true;
                    lblShowMessage.Text = "Session Expired. Please Re-login to Proceed.";
                }
            }
            catch (Exception ex)
            {
                 ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Both fields are trimmed before sending, so "  admin " logs in as "admin".
        /// </summary>
        protected void btnLogin_Click(object sender, EventArgs e)
        {
                try
                {
                    UserInfo userinfo = new UserInfo();
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("username", txtUser.Text.ToString().Trim());
                    parameters.Add("password", txtPassword.Text.ToString().Trim());

                    string inputJSON = JSONHelper.DictionaryToJson(parameters);
                    RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, inputJSON, "/login");
                    // An empty reply is treated the same as rejected credentials.
                    string strresponse = client.MakeRequest();
                    if (strresponse != "")
                    {
                        userinfo = JSONHelper.JsonDeserialize<UserInfo>(strresponse);
                    }
                    else
                    {
                        userinfo = null;
                    }

                    if (userinfo != null)
                    {
                        //Check role id for Authorization
                        if (userinfo.RoleId == 1)
                        {
                            // Only role 1 is stored. Site.Master and the other pages read
                            // SessionHandler.CurrentUser for the user id, access token and dealer
                            // code.
                            SessionHandler.CurrentUser = userinfo;
                            // Passing false lets the request finish without Response.End's
                            // ThreadAbortException, which the generic catch below would otherwise
                            // log.
                            Response.Redirect("UserManagement.aspx", false);
                        }
                        else
                        {
                            ShowMessage("You are not authorized to access the admin portal.");
                        }
                    }
                    else
                    {
                        ShowMessage("Please enter the valid username and password.");
                    }
                }
                catch (System.Net.WebException webex)
                {
                    // The returned exception info is discarded, so a failed login call shows the
                    // user no message.
                    ExceptionHandler.GetExceptionInfo(webex);
                }
                catch (Exception ex)
                {
                     ExceptionHandler.LogException(ex);
                }


        }
        /// <summary>
        /// Sends a blank user id and token and dealer code "0", because no user is logged in yet.
        /// Returns null on an empty reply or on any exception, which is logged.
        /// </summary>
        private ApplicationConfig getApplicationConfig()
        {
            ApplicationConfig appconfig = null;
            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("userid", "");
                parameters.Add("accesstoken", "");
                parameters.Add("dealercode", "0");

                string inputJSON = JSONHelper.DictionaryToJson(parameters);
                RestClient client = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, inputJSON, "/applicationconfiguration");
                string strresponse = client.MakeRequest();

                if (strresponse != "")
                {
                    appconfig = JSONHelper.JsonDeserialize<ApplicationConfig>(strresponse);
                }
                else
                {
                    appconfig = null;
                }


            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
            return appconfig;
        }
        /// <summary>
        /// Reuses the same divMessage and label as the session-expired notice, so the last text set
        /// wins.
        /// </summary>
        private void ShowMessage(string message)
        {
            divMessage.Visible = true;
            lblShowMessage.Visible = true;
            lblShowMessage.Text = message;
        }


        #endregion

    }
}
