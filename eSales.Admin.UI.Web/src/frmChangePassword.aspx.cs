/*
 * Lets the signed-in user change their password through the user service. On every request,
 * Page_Load adds the admin analytics head and body scripts from the session's AppConfigs when they
 * are enabled. Submit first checks that the new password and the confirmation are the same, then
 * posts the user name with the trimmed old and new passwords to /user/changepassword. Any reply
 * other than a JSON true is reported as an invalid existing password, and the password boxes are
 * cleared after each attempt.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MELNELIN.eSales.Entities;
namespace eSales.Admin.UI.Web
{
    /// <summary>
    /// This is for change password
    /// </summary>
    public partial class frmChangePassword : System.Web.UI.Page
    {
        #region EVENTS
        /// <summary>
        /// Page on page-load event
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs object</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included. When AppConfigs is null nothing is added,
            // and the flag must be exactly the lower-case string "true".
            if (App_Code.SessionHandler.AppConfigs != null)
            {
                if (App_Code.SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
                {
                    // The head script is added to the page Header's controls and the body script
                    // to the end of the page's control tree, both as literal markup.
                    this.Page.Header.Controls.Add(
                        new LiteralControl(App_Code.SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                    this.Page.Controls.Add(new LiteralControl(App_Code.SessionHandler.AppConfigs.AnalyticsScript_AdminBody));

                }
            }
        }
        /// <summary>
        /// event to submit the changed password
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs object</param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // The comparison uses the raw text, before the trimming applied to the values sent
                // below, so "abc " and "abc" count as different here.
                if (txtNewPwd.Text == txtConfrmPwd.Text)
                {
                    // A null session user makes the UserName access throw, which the catch block
                    // logs and shows.
                    UserInfo userinfo = App_Code.SessionHandler.CurrentUser;
                    Literal2.Text = "";
                    
                    string reqvalue = JSONHelper.DictionaryToJson(new Dictionary<string, string>
                                {
                                    {"username", userinfo.UserName},
                                    {"oldpassword", txtOldPwd.Text.Trim()},
                                    {"newpassword", txtNewPwd.Text.Trim()}
                                });
                    RestClient _client = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, reqvalue, "/user/changepassword");
                    var jsonString = _client.MakeRequest();
                    bool retvalue = false;
                    // An empty reply gives false; otherwise the body must deserialize as a JSON
                    // boolean, and a non-boolean body throws into the catch block.
                    if (jsonString != "")
                    {
                        retvalue = JSONHelper.JsonDeserialize<bool>(jsonString);
                    }
                    else
                    {
                        retvalue = false;
                    }
                    // A false result, including one from an empty reply, shows the
                    // invalid-existing-password message.
                    if (retvalue)
                    {
                        ShowSuccessMessage("Password changed successfully.");
                    }
                    else
                    {
                        ShowErrorMessage("Entered existing password is invalid.");
                    }
                    // All three boxes are cleared after the service call, whatever its result.
                    txtConfrmPwd.Text ="";
                    txtNewPwd.Text ="";
                    txtOldPwd.Text ="";
                }
                else
                {
                    // On a mismatch only the new and confirm boxes are cleared; the old password
                    // box is left as entered.
                    txtConfrmPwd.Text ="";
                    txtNewPwd.Text ="";
                    ShowErrorMessage("New Password & Re-entered Password do not match.");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged first, then its message is shown in the error style.
                App_Code.ExceptionHandler.LogException(ex);
                ShowErrorMessage(ex.Message);
            }
        }
        #endregion
        #region DISPLAY MESSAGES

        /// <summary>
        /// Display the Error Message
        /// </summary>
        /// <param name="errorMessage">errorMessage</param>
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                // Shows the div with the error CSS class and the cross icon.
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                lblStatusMessage.Text = errorMessage;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Display the Success Message
        /// </summary>
        /// <param name="successMessage">successMessage</param>
        private void ShowSuccessMessage(string successMessage)
        {
            try
            {
                // Same controls as the error variant, but with the success CSS class and the check
                // icon.
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "success-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");
                lblStatusMessage.Text = successMessage;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

       
    }
}
