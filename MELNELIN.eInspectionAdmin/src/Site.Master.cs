/*
 * Master page shared by the portal's pages; it relies on SessionHandler.CurrentUser, which is set
 * at login. On the first request of a page it loads the application configuration into
 * SessionHandler.AppConfigs, but only if the session does not hold it yet. It then sets the
 * change-password link and fills the header with the user's name, email and login name. Sign-out
 * posts a logout call to the user service, then clears the session and returns to the login page.
 * Edit-profile stores an edit marker and the user's own id in the session before opening
 * UserDetails.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    public partial class Site : System.Web.UI.MasterPage
    {
        #region PageEvents


        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!this.IsPostBack)
                {
                    // The configuration is cached in the session, so the service is called once
                    // per session until Session.Clear in sign-out.
                    if (SessionHandler.AppConfigs == null)
                    {
                        // With no CurrentUser this throws a NullReferenceException. It is rethrown
                        // and logged by the catch below, which skips the link and header setup.
                        GetApplicationConfigurations();
                    }

                    // Defaulting to "false" keeps the ToLower below from throwing. It is written
                    // into the cached object, so later pages see "false" too.
                    if (SessionHandler.AppConfigs != null && SessionHandler.AppConfigs.ADAuthentication == null)
                    {
                        SessionHandler.AppConfigs.ADAuthentication = "false";
                    }

                    //if Login type is AD login(true) then replace the change password
                    if (SessionHandler.AppConfigs != null && SessionHandler.AppConfigs.ADAuthentication.ToLower() == "false")
                    {
                        lnkChangePassword.Visible = true;
                    }
                    else
                    {
                        // Also reached when the config is null or ADAuthentication is anything but
                        // "false" in any casing, e.g. "true" or "".
                        lnkChangePassword.Visible = false;
                    }

                    SetLoggedInUserValues();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// The session is cleared and the user redirected whatever the logout reply, also when the
        /// logout call fails; any other exception skips that, leaving the session in place.
        /// </summary>
        protected void lnkSignOut_Click(object sender, EventArgs e)
        {
            try
            {
                UserInfo userinfo = SessionHandler.CurrentUser;
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                // Logout is keyed by the user id and access token from the login reply. A null
                // CurrentUser throws here, inside the try.
                parameters.Add("userid", userinfo.UserId.ToString());
                parameters.Add("accesstoken", userinfo.AccessToken.ToString());

                string inputJSON = JSONHelper.DictionaryToJson(parameters);
                RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, inputJSON, "/logout");
                string strresponse = client.MakeRequest();

                if (strresponse != "")
                {
                    // The reply is parsed as a string and then ignored; its content does not
                    // change what follows.
                    var reset = JSONHelper.JsonDeserialize<string>(strresponse);

                }
                else
                {
                    // Only clears the local variable; the session still holds the user until the
                    // next line.
                    userinfo = null;
                }
                // Drops CurrentUser and AppConfigs together, so the next login fetches a fresh
                // configuration.
                Session.Clear();
                Response.Redirect("Default.aspx", false);
            }
            catch (System.Net.WebException webex)
            {
                ExceptionHandler.GetExceptionInfo(webex);
                Session.Clear();
                Response.Redirect("Default.aspx", false);
            }
            catch (Exception ex)
            {
              ExceptionHandler.LogException(ex);
            }

        }

        /// <summary>
        /// Opening your own profile is expressed as an edit with EditedID set to your own UserId.
        /// </summary>
        protected void editprofile_ServerClick(object sender, EventArgs e)
        {
            if (SessionHandler.CurrentUser == null)
            {
                // The SessionExpired flag makes the login page show its expired notice.
                Response.Redirect("~/Default.aspx?SessionExpired=true", false);
            }
            else
            {
                SessionHandler.CallFor = "edit";
                SessionHandler.EditedID = SessionHandler.CurrentUser.UserId;
                Response.Redirect("UserDetails.aspx", false);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Any failure, such as a null CurrentUser, is logged and leaves the literals with their
        /// markup text.
        /// </summary>
        private void SetLoggedInUserValues()
        {
            try
            {
                UserInfo loggedUser = SessionHandler.CurrentUser;
                litUserName.Text = loggedUser.UserFullName;
                litUserEmail.Text = loggedUser.EmailAddress;
                litLoginName.Text = loggedUser.UserName;
            }
            catch (Exception ex)
            {
               ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Unlike the login page, this sends the user's real dealer code and token. An empty reply
        /// stores null, so the next first-load retries.
        /// </summary>
        private void GetApplicationConfigurations()
        {
            try
            {
                UserInfo userInfo = SessionHandler.CurrentUser;
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("userid", userInfo.UserId.ToString());
                parameters.Add("accesstoken", userInfo.AccessToken.ToString());
                parameters.Add("dealercode", userInfo.DealerCode);

                string inputJSON = JSONHelper.DictionaryToJson(parameters);
                RestClient client = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, inputJSON, "/applicationconfiguration");
                string strresponse = client.MakeRequest();

                if (strresponse != "")
                {
                    SessionHandler.AppConfigs = JSONHelper.JsonDeserialize<ApplicationConfig>(strresponse);
                }
                else
                {
                    SessionHandler.AppConfigs = null;
                }
            }
            catch (Exception )
            {
                // Rethrown so the failure reaches Page_Load's catch, which logs it and skips the
                // rest of that setup.
                throw;
            }
        }
        #endregion




    }
}
