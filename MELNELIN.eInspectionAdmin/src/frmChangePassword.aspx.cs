/*
 * Change-password page. Page_Load sends the browser's parent window to the login page when there
 * is no session user. On submit, the new and confirmed passwords must match. The username, current
 * and new passwords, user id and token are then posted to the user service's /changepassword
 * endpoint. The boolean reply chooses between a success banner and an error banner, and service or
 * parsing failures show in the same banner.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELNELIN.eInspection.Entities;


namespace MELNELIN.eInspectionAdmin
{
    public partial class frmChangePassword : System.Web.UI.Page
    {
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            if (SessionHandler.CurrentUser == null)
            {
                // The redirect happens in the browser and targets the parent window, so a framed
                // page moves its whole window to login. Server processing of this request still
                // continues.
                ScriptManager.RegisterStartupScript(this, GetType(), "myUniqueKey", "self.parent.location='Default.aspx?SessionExpired=true';", true);
            }
        }
        #endregion

        #region PageEvents
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // An exact, case-sensitive comparison. On a mismatch the service is never called.
                if (txtNewPwd.Text == txtConfrmPwd.Text)
                {
                    UserInfo userinfo = SessionHandler.CurrentUser;

                    
                    Literal2.Text = "";
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("username", userinfo.UserName);
                    // The passwords are trimmed before sending.
                    parameters.Add("currentpassword", txtOldPwd.Text.Trim());
                    parameters.Add("newpassword", txtNewPwd.Text.Trim());
                    parameters.Add("userid", userinfo.UserId.ToString());
                    parameters.Add("accesstoken", userinfo.AccessToken.ToString());

                    string inputJSON = JSONHelper.DictionaryToJson(parameters);
                    RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, inputJSON, "/changepassword");
                    string strresponse = client.MakeRequest();

                    // An empty reply counts as failure and is reported as a wrong current
                    // password.
                    bool result = false;
                    if (strresponse != "")
                    {
                        // The reply must hold true or false; anything else throws a
                        // FormatException and its message is shown.
                        result = JSONHelper.JsonDeserialize<bool>(strresponse);
                    }
                    else
                    {
                        result = false;
                    }


                    if (result)
                    {
                        ShowSuccessMessage("Password changed successfully.");
                    }
                    else
                    {

                        // Any false reply is shown as a wrong existing password, whatever the
                        // service's reason.
                        ShowErrorMessage("Entered existing password is invalid.");

                    }
                    txtConfrmPwd.Text = string.Empty;
                    txtNewPwd.Text = string.Empty;
                    txtOldPwd.Text = string.Empty;
                }
                else
                {
                    // The old password box is left as it is; only the two new-password boxes are
                    // emptied.
                    txtConfrmPwd.Text = "";
                    txtNewPwd.Text = "";
                    ShowErrorMessage("New Password & Re-entered Password do not match.");
                }
            }
            catch (System.Net.WebException webex)
            {
                // Shows the message taken from the web exception instead of logging it.
                ExceptionInfo exinfo = ExceptionHandler.GetExceptionInfo(webex);
                ShowErrorMessage(exinfo.ExceptionMessage);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                // Any other exception's raw message is shown. For example, an expired session
                // gives a NullReferenceException when the user is read.
                ShowErrorMessage(ex.Message);
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Both helpers drive the same divMessage, icon and label and differ only in CSS classes:
        /// error-msg with a times-circle icon here, success-msg with a check-circle below.
        /// </summary>
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                lblStatusMessage.Text = errorMessage;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Same elements as ShowErrorMessage, with the success styling.
        /// </summary>
        private void ShowSuccessMessage(string successMessage)
        {
            try
            {
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "success-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");
                lblStatusMessage.Text = successMessage;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        #endregion
    }
}
