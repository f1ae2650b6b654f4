/*
 * An admin page that loads, edits and saves analytics script settings through a remote user
 * service, sending the session user's id and access token in every JSON request. On first load it
 * fills two checkboxes and four text areas from the stored config, then reads key vault settings
 * and, when the vault is enabled, locks the fields whose keys the vault holds. Saving posts the
 * whole config and, on a true reply, copies it into the session's cached config. Each load reads
 * that cache to inject the admin head and body scripts into the page.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using eSales.Admin.UI.Web.App_Code;
using MELNELIN.eSales.Entities;

namespace eSales.Admin.UI.Web
{
    public partial class frmAnalyticsSetup : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                // Hidden on every request so a status from an earlier postback does not linger;
                // the button handlers run after Page_Load and can show it again.
                divMessage.Visible = false;
                if (!IsPostBack)
                {
                    // Order matters: binding sets each text area's Disabled from its checkbox, and
                    // the vault step after it can override those values for vault-held keys.
                    BindConfigurations();
                    //Added to disable fields in case of Azure Vault settings are enabled
                    BindKeyVaultConfigurations();
                }

                if (SessionHandler.AppConfigs != null)
                {
                    // The comparison is exact and case-sensitive, matching the "true"/"false"
                    // strings written by btnSave_Click; any other casing skips injection.
                    if (SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true" )
                    {
                        // The stored script text is added as-is. The head script goes into the
                        // header, and the body script is appended after the page's other top-level
                        // controls, so it renders at the end.
                        this.Page.Header.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                        this.Page.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminBody));
                    }
                   
                   
                }
            }
            catch (Exception exp)
            {
                // Errors are only logged, so the page still renders, without scripts or freshly
                // bound values.
                ExceptionHandler.LogException(exp);
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Discards unsaved edits by reloading the stored values. The vault lockout is not
                // rerun, so text areas follow only their checkboxes.
                BindConfigurations();
            }
            catch (Exception exp)
            {
                ExceptionHandler.LogException(exp);
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // If there is no current user, the dereferences below throw, and the catch shows
                // that message to the user.
                UserInfo WebUser = SessionHandler.CurrentUser;
                ApplicationConfig configs = new ApplicationConfig();
                configs.AnalyticsScript_AdminHead = ta_AdminHeadScr.Value;
                configs.AnalyticsScript_AdminBody = ta_AdminBodyScr.Value;
                configs.AnalyticsScript_WebHead = ta_WebHeadScr.Value;
                configs.AnalyticsScript_WebBody = ta_WebBodyScr.Value;
                // Flags are stored as the strings "true"/"false", the forms read by Page_Load and
                // by Convert.ToBoolean in BindConfigurations.
                configs.IsAnalyticsEnabled_Admin = chkAdminAnalyticsEnabled.Checked ? "true" : "false";
                configs.IsAnalyticsEnabled_Web = chkWebAnalyticsEnabled.Checked ? "true" : "false";
                configs.ModifiedBy = WebUser.UserId.ToString();

                // The config is serialized on its own first, so it travels as a string value
                // nested inside the outer request object.
                string requestJson = JSONHelper.DictionaryToJson(new Dictionary<string, string> {
                    { "userid", WebUser.UserId.ToString() },
                    { "accesstoken", WebUser.AccessToken },
                    { "appConfig", JSONHelper.JsonSerializer(configs) }
                });
                RestClient adminRest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, requestJson, "/config/saveconfig");

                string responseJson = adminRest.MakeRequest();
                bool resBln = false;
                // An empty reply counts as failure; any other reply must deserialize to a bool.
                if (responseJson != "")
                {
                     resBln = JSONHelper.JsonDeserialize<bool>(responseJson);
                }
                else
                {
                    resBln = false;
                }

                if (resBln)
                {
                    ShowSuccessMessage("Analytics setup saved successfully");
                    // Updating the session copy lets later loads inject the new admin scripts
                    // without fetching again. The success message is set first, so an exception
                    // here replaces it with the catch's error text.
                    SessionHandler.AppConfigs.AnalyticsScript_AdminHead = configs.AnalyticsScript_AdminHead;
                    SessionHandler.AppConfigs.AnalyticsScript_AdminBody = configs.AnalyticsScript_AdminBody;
                    SessionHandler.AppConfigs.AnalyticsScript_WebHead = configs.AnalyticsScript_WebHead;
                    SessionHandler.AppConfigs.AnalyticsScript_WebBody = configs.AnalyticsScript_WebBody;
                
                    SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin = configs.IsAnalyticsEnabled_Admin;
                    SessionHandler.AppConfigs.IsAnalyticsEnabled_Web = configs.IsAnalyticsEnabled_Web;
                }
                else
                {
                    ShowErrorMessage("Analytics setup couldn't be saved, Please try again!");
                }
            }
            catch (Exception exp)
            {
                // The raw exception message is shown to the user as well as logged.
                ShowErrorMessage(exp.Message);
                ExceptionHandler.LogException(exp);
            }
        }

        /// <summary>
        /// Fetches the stored config and copies it into the form. An empty reply leaves the
        /// controls unchanged.
        /// </summary>
        private void BindConfigurations()
        {
            try
            {
                UserInfo WebUser = SessionHandler.CurrentUser;
                ApplicationConfig configs = null;
                string requestJson = JSONHelper.DictionaryToJson(new Dictionary<string, string> {
                    { "userid", WebUser.UserId.ToString() }, { "accesstoken", WebUser.AccessToken.ToString() }
                });
                RestClient adminRest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, requestJson, "/config/getconfig");
                string responseJson = adminRest.MakeRequest();

                if (responseJson != "")
                {
                    configs = JSONHelper.JsonDeserialize<ApplicationConfig>(responseJson);
                }
                else
                {
                    configs = null;
                }

                if (configs != null)
                {
                    // Convert.ToBoolean returns false for null and reads "true"/"false" in any
                    // case. Other text throws FormatException, which reaches the caller's catch.
                    chkAdminAnalyticsEnabled.Checked = (Convert.ToBoolean(configs.IsAnalyticsEnabled_Admin));
                    chkWebAnalyticsEnabled.Checked = (Convert.ToBoolean(configs.IsAnalyticsEnabled_Web));

                    ta_AdminHeadScr.Value = configs.AnalyticsScript_AdminHead;
                    ta_AdminBodyScr.Value = configs.AnalyticsScript_AdminBody;
                    ta_WebHeadScr.Value = configs.AnalyticsScript_WebHead;
                    ta_WebBodyScr.Value = configs.AnalyticsScript_WebBody;

                    // A section's script areas are disabled while its checkbox is unchecked. For
                    // example, admin unchecked and web checked disables only the two admin areas.
                    ta_AdminHeadScr.Disabled = !chkAdminAnalyticsEnabled.Checked;
                    ta_AdminBodyScr.Disabled = !chkAdminAnalyticsEnabled.Checked;
                    ta_WebHeadScr.Disabled = !chkWebAnalyticsEnabled.Checked;
                    ta_WebBodyScr.Disabled = !chkWebAnalyticsEnabled.Checked;
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack so the calling handler can log it.
                throw;
            }
        }

        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                divMessage.Visible = true;
                // Sets the error style on the message box and the cross icon, then the text.
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                lblStatusMessage.Text = errorMessage;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void ShowSuccessMessage(string successMessage)
        {
            try
            {
                divMessage.Visible = true;
                // Same layout as the error message, but with the success style and the check icon.
                divMessage.Attributes.Add("class", "success-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");
                lblStatusMessage.Text = successMessage;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches the names of the keys held in the vault and locks each matching control. Every
        /// text area is set both ways here, so this overrides BindConfigurations. For example, the
        /// list ["AnalyticsScriptAdminHead"] disables the admin head area and enables the other
        /// three areas even if their checkboxes are unchecked.
        /// </summary>
        private void ShowAzureVaultSetupDisable()
        {
            try
            {
                UserInfo WebUser = SessionHandler.CurrentUser;
                List<string> configs = null;
                string requestJson = JSONHelper.DictionaryToJson(new Dictionary<string, string> {
                    { "userid", WebUser.UserId.ToString() }, { "accesstoken", WebUser.AccessToken.ToString() }
                });
                RestClient adminRest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, requestJson, "/azurevault/getallkeys");
                string responseJson = adminRest.MakeRequest();

                if (responseJson != "")
                {
                    configs = JSONHelper.JsonDeserialize<List<string>>(responseJson);
                }
                else
                {
                    configs = null;
                }
                if (configs != null)
                {
                    // A checkbox stays editable only when the vault lacks its flag key.
                    chkAdminAnalyticsEnabled.Enabled = configs.Contains("IsAnalyticsEnabledAdmin") ? false : true;
                    chkWebAnalyticsEnabled.Enabled = configs.Contains("IsAnalyticsEnabledWeb") ? false : true;

                    ta_AdminHeadScr.Disabled = configs.Contains("AnalyticsScriptAdminHead") ? true : false;
                    ta_AdminBodyScr.Disabled = configs.Contains("AnalyticsScriptAdminBody") ? true : false;
                    ta_WebHeadScr.Disabled = configs.Contains("AnalyticsScriptWebHead") ? true : false;
                    ta_WebBodyScr.Disabled = configs.Contains("AnalyticsScriptWebBody") ? true : false;

                  
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void BindKeyVaultConfigurations()
        {
            try
            {
                UserInfo WebUser = SessionHandler.CurrentUser;
                KeyVaultInfo config = null;
                string requestJson = JSONHelper.DictionaryToJson(new Dictionary<string, string> {
                    { "userid", WebUser.UserId.ToString() }, { "accesstoken", WebUser.AccessToken.ToString() }
                });
                RestClient getAllkeyRest = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, requestJson, "/azurevault/getconfigdetails");
                string responseJson = getAllkeyRest.MakeRequest();

                if (responseJson != "")
                {
                    // An empty reply leaves the hidden field unset and skips the lockout.
                    config = JSONHelper.JsonDeserialize<KeyVaultInfo>(responseJson);
                }
                else
                {
                    config = null;
                }

                if (config != null)
                {
                    // A bool converts to "True" or "False", so it is lowercased. The hidden field
                    // also carries the value to the client.
                    HdnIsKeyVaultEnable.Value = Convert.ToString(config.EnableKeyVault).ToLower();
                    if (HdnIsKeyVaultEnable.Value.ToString().ToLower() == "true")
                    {
                        // Runs only when the vault is enabled, after BindConfigurations has set
                        // the form values.
                        ShowAzureVaultSetupDisable();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
