/*
 * Lets an admin view, edit and save the vault connection settings, which are an enable flag, vault
 * URL, client id, tenant id and client secret, through the user service reached with RestClient.
 * On the first request and on Cancel, BindConfigurations posts the session user's id and access
 * token to getconfigdetails and copies the returned KeyVaultInfo into the form controls. Save
 * checks that all four text fields are filled when the checkbox is ticked, posts them to
 * saveconfigdetails, and reports the service's boolean reply in the shared message div. Refresh
 * posts to refreshconfig, binds the form again and sets the session's cached AppConfigs to null.
 */
using MELNELIN.eSales.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace eSales.Admin.UI.Web
{
    public partial class AzureVaultSetup : App_Code.BasePage
    {
        #region EVENTS

        /// <summary>
        /// Fires on Page load
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArg e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The message div is hidden at the start of every request so that a message from
                // an earlier postback does not stay on screen; ShowErrorMessage and
                // ShowSuccessMessage make it visible again.
                divMessage.Visible = false;
                // Binding runs only on the first request, so on postbacks the values the user
                // typed are kept instead of being replaced by the saved ones.
                if (!this.IsPostBack)
                {
                    btndiv.Style.Add("display", "none");
                    BindConfigurations();
                }
            }
            catch (Exception ex)
            {
                // Load errors are logged but not shown, and the page renders with whatever was
                // bound before the failure.
                App_Code.ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Reload the saved configurations on btnCancel click
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel drops unsaved edits by fetching the stored settings again and writing
                // them over the checkbox and text boxes.
                BindConfigurations();
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);
            }
        }

        #endregion

        #region METHODS
        #region buttonclick
        /// <summary>
        /// save data to table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The session user supplies the id, token and name sent below; if it is null, the
                // dereference throws and the catch block shows the exception message.
                UserInfo _CurrentUser = App_Code.SessionHandler.CurrentUser;
                ApplicationConfig AppConfig = new ApplicationConfig();
                AppConfig.EnableAzureVault = chkEnableAzureVault.Checked ? "true" : "false";
                AppConfig.ClientId = txtClientId.Text;
                AppConfig.TenantId = txtTenantId.Text;
                AppConfig.KeyVaultURL = txtKeyVaultURL.Text;
                AppConfig.ClientSecret = txtClientSecret.Text;
                AppConfig.ModifiedBy = _CurrentUser.UserId.ToString();
                // When the box is ticked, all four fields must be non-empty; when it is unticked,
                // the condition is always true, so the vault can be switched off with blank
                // fields. Example: ticked with an empty tenant id leads to "Kindly enter all the
                // configurations."
                if (chkEnableAzureVault.Checked ? (!string.IsNullOrEmpty(txtKeyVaultURL.Text) && !string.IsNullOrEmpty(txtClientId.Text) && !string.IsNullOrEmpty(txtClientSecret.Text) && !string.IsNullOrEmpty(txtTenantId.Text)) : true)
                {
                    // The key names are the ones the service reads, and the vault URL is sent
                    // under the key keyValueUrl.
                    var dictionary = new Dictionary<string, string>
                    {
                        {"userid", _CurrentUser.UserId.ToString()},
                        {"accesstoken", _CurrentUser.AccessToken},
                        {"enableKeyVault", chkEnableAzureVault.Checked ?"true" :"false"},
                        {"keyValueUrl", txtKeyVaultURL.Text},
                        {"clientId", txtClientId.Text},
                        {"clientSecret", txtClientSecret.Text},
                        {"tenantId", txtTenantId.Text},
                        { "createdBy", _CurrentUser.UserName }
                    };
                    string reqvalue = JSONHelper.DictionaryToJson(dictionary);
                    RestClient client = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, reqvalue, "/azurevault/saveconfigdetails");
                    var response = client.MakeRequest();
                    bool retval = false;
                    // An empty reply counts as failure. Otherwise the body is deserialized as a
                    // JSON string and parsed with Convert.ToBoolean, which accepts "true" or
                    // "false" in any case; any other text throws FormatException, and the catch
                    // block reports it.
                    if (response != "")
                    {
                        retval = Convert.ToBoolean(JSONHelper.JsonDeserialize<string>(response));
                    }
                    else
                    {
                        retval = false;
                    }
                    if (retval)
                    {
                        ShowSuccessMessage("Azure vault setup saved successfully");
                    }
                    else
                    {
                        ShowErrorMessage("Azure vault setup couldn't be saved, Please try again!");
                    }
                }
                else
                {
                    ShowErrorMessage("Kindly enter all the configurations.");
                }
            }
            catch (Exception ex)
            {
                // The raw exception message is shown in the error style, and the exception is also
                // logged.
                ShowErrorMessage(ex.Message);
                App_Code.ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Get values from table and bind to page
        /// </summary>
        private void BindConfigurations()
        {
            try
            {
                // Both the session user and its access token must be non-null here, because
                // ToString on a null token throws.
                var _CurrentUser = App_Code.SessionHandler.CurrentUser;
                KeyVaultInfo _Config = null;
                var dictionary = new Dictionary<string, string>
                            {
                                {"userid", _CurrentUser.UserId.ToString()},
                                {"accesstoken", _CurrentUser.AccessToken.ToString()},
                            };
                string reqvalue = JSONHelper.DictionaryToJson(dictionary);
                RestClient client = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, reqvalue, "/azurevault/getconfigdetails");
                var response = client.MakeRequest();
                // An empty reply leaves _Config null, so the form is not touched and keeps its
                // current values.
                if (response != "")
                {
                    _Config = JSONHelper.JsonDeserialize<KeyVaultInfo>(response);
                }
                else
                {
                    _Config = null;
                }
                if (_Config != null)
                {
                    // The stored flag goes through Convert.ToBoolean, so a string value that is
                    // not true or false throws to the caller.
                    chkEnableAzureVault.Checked = Convert.ToBoolean(_Config.EnableKeyVault);
                    txtKeyVaultURL.Text = _Config.KeyVaultURL;
                    txtClientId.Text = _Config.ClientID;
                    txtClientSecret.Text = _Config.ClientSecret;
                    txtTenantId.Text = _Config.TenantID;
                }
            }
            catch (Exception ex)
            {
                // Rethrown so that the caller decides the outcome: Page_Load and btnCancel_Click
                // log it, and Refresh_Click throws it on.
                throw;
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
                // Shows the div with the error CSS class and the cross icon, then puts the text in
                // the status literal.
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

        #endregion
        /// <summary>
        /// Asks the service to reload its configuration, then shows the stored values again and
        /// sets the session's cached AppConfigs to null.
        /// </summary>
        protected void Refresh_Click(object sender, EventArgs e)
        {
            try
            {
                UserInfo _CurrentUser = App_Code.SessionHandler.CurrentUser;
                // Unlike the other calls, this request has an empty body and carries no user id or
                // access token.
                RestClient client = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, string.Empty, "/azurevault/refreshconfig");
                // The reply is discarded, so the success message appears whenever no exception is
                // thrown.
                client.MakeRequest();
                BindConfigurations();
                // This runs after BindConfigurations, so the session's AppConfigs are set to null
                // only if the rebind did not throw.
                App_Code.SessionHandler.AppConfigs = null;
                ShowSuccessMessage("Settings refreshed successfully.");
            }
            catch (Exception ex)
            {
                // Exceptions here are rethrown and not logged by this page.
                throw;
            }

        }
    }
}
