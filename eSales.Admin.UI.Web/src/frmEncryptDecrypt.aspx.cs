/*
 * Sends a single text value to the service's encryptdecrypt endpoint and shows the converted
 * result. The hidden field hdnConversionType carries the mode. It is set from rbEncrypt's Value
 * attribute on the first load and in ResetPage, and it is recomputed from whichever radio button
 * is checked when rbDecrypt's CheckedChanged fires. btnConvert posts the user id, token, mode and
 * data, then fills the output box, or resets the page and shows a message when the reply is empty.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELNELIN.eSales.Entities;

namespace eSales.Admin.UI.Web
{
    public partial class frmEncryptDecrypt : App_Code.BasePage
    {
        #region EVENTS
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Attributes["Value"] reads a markup attribute named Value; if the markup has no
                // such attribute, the field gets null.
                hdnConversionType.Value = rbEncrypt.Attributes["Value"];
            }
        }

        protected void rbDecrypt_CheckedChanged(object sender, EventArgs e)
        {
            // The mode is taken from whichever button is now checked, and both boxes are emptied
            // so that output from the previous mode is not left next to new input.
            hdnConversionType.Value = rbEncrypt.Checked ? rbEncrypt.Attributes["Value"] : rbDecrypt.Attributes["Value"];
            txtConverteddata.Value = string.Empty;
            txtdata.Value = string.Empty;
        }

        protected void btnConvert_Click(object sender, EventArgs e)
        {
            try
            {
                UserInfo currentUser = App_Code.SessionHandler.CurrentUser;
                // A missing session user is replaced by a fresh UserInfo, so the request is still
                // built and carries that object's default id and token.
                if (currentUser == null)
                {
                    currentUser = new UserInfo();
                }
                var dictionary = new Dictionary<string, string>
                            {
                                {"userid", currentUser.UserId.ToString()},
                                {"accesstoken", currentUser.AccessToken},
                                {"conversionType", hdnConversionType.Value},
                                {"data", txtdata.Value },

                            };
                // The replacements remove the quotes around any value that starts with [ or ends
                // with ], so such a value is sent as raw JSON instead of a string; this also
                // applies to text typed into the data box.
                string request = JSONHelper.DictionaryToJson(dictionary).Replace("\"[", "[").Replace("]\"", "]");
                RestClient client = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, request, "/azurevault/encryptdecrypt");
                var response = client.MakeRequest();
                // An empty reply resets the page and shows "Try again later."; otherwise the body
                // is read as a JSON string.
                if (response != "")
                {
                    var dataRaw= JSONHelper.JsonDeserialize<string>(response);
                    // A null or empty converted value also resets the page, but its "No data
                    // present." text is shown in the success style.
                    if (!string.IsNullOrEmpty(dataRaw))
                    {
                        txtConverteddata.Value = dataRaw;
                    }
                    else
                    {
                        ResetPage();
                        ShowSuccessMessage("No data present.");
                    }
                }
                else
                {
                    ResetPage();
                    ShowErrorMessage("Try again later.");
                }
            }
            catch (Exception)
            {
                // Exceptions are rethrown and not logged or shown by this handler.
                throw;
            }
        }
        #endregion EVENTS

        #region METHODS
        /// <summary>
        /// Puts the page back into its first-load state: encrypt mode selected, both boxes empty
        /// and the hidden mode matching rbEncrypt.
        /// </summary>
        public void ResetPage()
        {
            rbEncrypt.Checked = true;
            txtdata.Value = string.Empty;
            txtConverteddata.Value = string.Empty;
            hdnConversionType.Value = rbEncrypt.Attributes["Value"];
        }
        #endregion METHODS

        #region Display Messages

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
