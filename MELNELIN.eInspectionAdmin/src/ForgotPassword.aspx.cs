/*
 * Handles the admin password-reset form without a signed-in user, since the class derives from
 * Page rather than BasePage and so skips the session redirect. When both boxes are filled, the
 * username and email go to the user service's /forgotpassword route through RestClient, and the
 * integer reply is mapped to a message. ShowErrorMessage and ShowSuccessMessage both write the
 * same message area (divMessage, imgStatusMsg, lblStatusMessage) and differ only in CSS classes
 * and text. A service fault arrives as WebException and shows the fault text read back by
 * ExceptionHandler; any other exception is logged to the error service and its message shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    public partial class ForgotPassword : System.Web.UI.Page
    {
        #region PageEvents

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Works without a session, since the user is resetting a forgotten password; the session
        /// user read below is never used.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // This compares the text with "" without trimming, so input made only of spaces
                // passes and is sent to the service.
                if (txtUserName.Text != "" && txtEmailId.Text != "")
                {
                    UserInfo userinfo = SessionHandler.CurrentUser;
                    Literal2.Text = "";
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("username", txtUserName.Text.ToString());
                    parameters.Add("emailid", txtEmailId.Text.ToString());
                    // "false" marks the request as coming from the admin portal, not the app.
                    parameters.Add("apprequest", "false");
                    string inputJSON = JSONHelper.DictionaryToJson(parameters);
                    RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, inputJSON, "/forgotpassword");
                    string strresponse = client.MakeRequest();

                    int result = 0;
                    if (strresponse != "")
                    {
                        // A non-numeric reply throws and its message is shown to the user.
                        result = JSONHelper.JsonDeserialize<int>(strresponse);
                    }
                    else
                    {
                        // An empty reply is treated like the service's -1 and shown as invalid
                        // details.
                        result = -1;
                    }


                    // Codes: 1 reset and mailed, 0 not allowed from admin, -1 invalid details, 2
                    // an AD account. Any other code shows no message but still clears the fields.
                    if (result == 1)
                    {
                        ShowSuccessMessage("Password changed successfully.Check your mail for the new password.");
                    }
                    else if (result == 0)
                    {
                        ShowErrorMessage("You are not authorized to reset the password from admin.");
                    }
                    else if (result == -1)
                    {
                        ShowErrorMessage("Entered details are invalid.");
                    }
                    else if (result == 2)
                    {
                        ShowErrorMessage("You can not reset the AD credentials from the admin.");

                    }
                    // Both boxes are cleared after every reply, success or failure, so a retry
                    // means typing both values again.
                    txtUserName.Text = string.Empty;
                    txtEmailId.Text = string.Empty;
                }
                else
                {
                    // Whichever box was filled is cleared as well, so the form always starts empty
                    // after this message.
                    txtUserName.Text = "";
                    txtEmailId.Text = "";
                    ShowErrorMessage("Please enter your User Name and email address below .");

                }
            }
            catch (System.Net.WebException webex)
            {
                // This catch comes before the general one, so a service fault shows the service's
                // own message and is not sent to the error service.
                ExceptionInfo exinfo = ExceptionHandler.GetExceptionInfo(webex);
                ShowErrorMessage(exinfo.ExceptionMessage);
            }
            catch (Exception ex)
            {
                // LogException catches its own failures, so the message below is still shown when
                // the error service cannot be reached.
                ExceptionHandler.LogException(ex);
                ShowErrorMessage(ex.Message);
            }
        }

        #endregion

        #region Methods
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                divMessage.Visible = true;
                // The same three controls carry both outcomes; ShowSuccessMessage sets success and
                // check-circle classes where this sets error and times-circle.
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                lblStatusMessage.Text = errorMessage;
            }
            catch (Exception ex)
            {
                // A failure while showing the message is only logged, so the click handler never
                // receives it.
                ExceptionHandler.LogException(ex);
            }
        }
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
