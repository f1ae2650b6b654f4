/*
 * Admin page that loads, shows, checks and saves the application's authentication settings for
 * three modes: local, AD and Azure AD. Every service call posts the session user's id and access
 * token as JSON to the user service endpoint. On first load the stored config fills the controls
 * and picks the mode. The key-vault details then decide whether AD fields held in the vault are
 * locked. Save validates the chosen mode, posts the full config, and on success copies it into the
 * session config and adjusts master-page links. The hidden fields hdnValidationBy,
 * HdnIsKeyVaultEnable and hdnADPwdChnd carry state between these steps and across postbacks.
 */
using MELNELIN.eSales.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MELNELIN.eInfra.DiagnosticsSetup;

namespace eSales.Admin.UI.Web
{
    public partial class AuthenticationSetup : App_Code.BasePage
    {
        /// <summary>
        /// Binding runs only on the first request; postbacks keep control state from view state.
        /// BindConfigurations must run before BindKeyVaultConfigurations, because the vault step
        /// can only disable controls that ShowSelectedSection has already enabled. The analytics
        /// literals are added on every request, postbacks included, because dynamically added
        /// controls are not kept between requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindConfigurations();
                BindKeyVaultConfigurations();
                // Hidden with an inline style rather than Visible, so the element is still
                // rendered to the browser.
                btndiv.Style.Add("display", "none");
            }
            if (App_Code.SessionHandler.AppConfigs != null)
            {
                // The flag is a string compared exactly, so a value such as "True" does not add
                // the scripts.
                if (App_Code.SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
                {
                    this.Page.Header.Controls.Add(new LiteralControl(App_Code.SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                    this.Page.Controls.Add(new LiteralControl(App_Code.SessionHandler.AppConfigs.AnalyticsScript_AdminBody));
                }
            }
        }

        /// <summary>
        /// Clears any earlier status message before the sections are switched for the newly checked
        /// mode.
        /// </summary>
        protected void rbAuthType_CheckedChanged(object sender, EventArgs e)
        {
            divMessage.Visible = false;
            ShowSelectedSection();
        }

        /// <summary>
        /// Applies the checked mode: it shows that mode's panel and enables only that mode's
        /// inputs. txtMsalConfig is an HTML control, so it uses Disabled, the inverse of Enabled.
        /// If no radio is checked, no branch runs and the controls keep their current state.
        /// </summary>
        private void ShowSelectedSection()
        {
            if (rbLocal.Checked)
            {
                ADSection.Visible = false;
                AzureADSection.Visible = false;

                #region AD
                txtLDAPPath.Enabled = false; txtADUsername.Enabled = false; txtADPassword.Enabled = false; rbuserPrincipalName.Enabled = false; rbsAMAccountName.Enabled = false;
                #endregion

                #region AzureAD
                txtAzureName.Enabled = false; txtTenantName.Enabled = false; txtTenantId.Enabled = false; txtAppName.Enabled = false; txtAzureDomain.Enabled = false;
                txtClientId.Enabled = false; txtInstanceURL.Enabled = false; txtSecretId.Enabled = false; txtSecretValue.Enabled = false; txtRedirectURIWeb.Enabled = false;
                txtRedirectURIiOS.Enabled = false; txtRedirectURIAdmin.Enabled = false; txtMsalConfig.Disabled = true;
                #endregion
            }
            else if (rbAD.Checked)
            {
                ADSection.Visible = true;
                AzureADSection.Visible = false;
                #region AD
                txtLDAPPath.Enabled = true; txtADUsername.Enabled = true; txtADPassword.Enabled = true; rbuserPrincipalName.Enabled = true; rbsAMAccountName.Enabled = true;
                #endregion

                #region AzureAD
                txtAzureName.Enabled = false; txtTenantName.Enabled = false; txtTenantId.Enabled = false; txtAppName.Enabled = false; txtAzureDomain.Enabled = false;
                txtClientId.Enabled = false; txtInstanceURL.Enabled = false; txtSecretId.Enabled = false; txtSecretValue.Enabled = false; txtRedirectURIWeb.Enabled = false;
                txtRedirectURIiOS.Enabled = false; txtRedirectURIAdmin.Enabled = false; txtMsalConfig.Disabled = true;
                #endregion

                // Only the AD branch re-applies the key-vault lock, because it has just re-enabled
                // every AD input and the vault lock affects only AD fields.
                BindKeyVaultConfigurations();
            }
            else if (rbAzureAD.Checked)
            {
                ADSection.Visible = false;
                AzureADSection.Visible = true;

                #region AD
                txtLDAPPath.Enabled = false; txtADUsername.Enabled = false; txtADPassword.Enabled = false; rbuserPrincipalName.Enabled = false; rbsAMAccountName.Enabled = false;
                #endregion

                #region AzureAD
                txtAzureName.Enabled = true; txtTenantName.Enabled = true; txtTenantId.Enabled = true; txtAppName.Enabled = true; txtAzureDomain.Enabled = true;
                txtClientId.Enabled = true; txtInstanceURL.Enabled = true; txtSecretId.Enabled = true; txtSecretValue.Enabled = true; txtRedirectURIWeb.Enabled = true;
                txtRedirectURIiOS.Enabled = true; txtRedirectURIAdmin.Enabled = true; txtMsalConfig.Disabled = false;
                #endregion
            }
        }

        /// <summary>
        /// Fetches the stored config from /config/getconfig. An empty response leaves every control
        /// as it is. Modes are matched case-sensitively against "local", "ad" and "azuread". An
        /// unknown value unchecks all three radios, and ShowSelectedSection then changes nothing.
        /// </summary>
        private void BindConfigurations()
        {
            try
            {
                // If there is no session user, reading UserId throws a NullReferenceException, and
                // the catch below rethrows it to the caller.
                UserInfo loggedInUser = (UserInfo)App_Code.SessionHandler.CurrentUser;
                ApplicationConfig AuthSetup = null;
                Dictionary<string, string> postData = new Dictionary<string, string>
                {
                    {"userid", loggedInUser.UserId.ToString()},
                    {"accesstoken", loggedInUser.AccessToken.ToString()}
                };
                string data = JSONHelper.DictionaryToJson(postData);
                RestClient objServiceRequest = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, data, "/config/getconfig");
                var serviceResponse = objServiceRequest.MakeRequest();
                if (serviceResponse != "")
                {
                    AuthSetup = JSONHelper.JsonDeserialize<ApplicationConfig>(serviceResponse);
                }
                else
                {
                    AuthSetup = null;
                }
                if (AuthSetup != null)
                {
                    rbLocal.Checked = AuthSetup.AuthenticationType == "local" ? true : false;
                    rbAD.Checked = AuthSetup.AuthenticationType == "ad" ? true : false;
                    rbAzureAD.Checked = AuthSetup.AuthenticationType == "azuread" ? true : false;
                    // Runs after the radios are set and before the values are filled, so the
                    // enabled state matches the loaded mode.
                    ShowSelectedSection();

                    // Kept in a hidden field so btnSave_Click can restore the choice when neither
                    // radio reports Checked on postback.
                    hdnValidationBy.Value = AuthSetup.ValidationBy;
                    // Any value other than the sAMAccountName radio's text, null included, selects
                    // userPrincipalName.
                    if (AuthSetup.ValidationBy == rbsAMAccountName.Text)
                    {
                        rbsAMAccountName.Checked = true;
                    }
                    else
                    {
                        rbuserPrincipalName.Checked = true;
                    }

                    // The LDAP path and AD username are stored encrypted and are decrypted for
                    // display. The password stays encrypted and goes into the value attribute;
                    // hdnADPwdChnd later tells whether the box still holds this encrypted form.
                    txtLDAPPath.Text = Security.Decrypt(AuthSetup.LDAPPath);
                    txtADUsername.Text = Security.Decrypt(AuthSetup.ADUserId);
                    txtADPassword.Attributes.Add("value", AuthSetup.ADPassword);

                    txtAzureName.Text = AuthSetup.AzureServiceName;
                    txtTenantName.Text = AuthSetup.AzureTenantName;
                    txtTenantId.Text = AuthSetup.AzureTenantID;
                    txtAppName.Text = AuthSetup.AzureApplicationName;
                    txtAzureDomain.Text = AuthSetup.AzureDomain;
                    txtClientId.Text = AuthSetup.AzureClientID;
                    txtInstanceURL.Text = AuthSetup.InstanceURL;
                    txtSecretId.Text = AuthSetup.ClientSecretID;
                    txtSecretValue.Text = AuthSetup.ClientSecretValue;
                    txtRedirectURIWeb.Text = AuthSetup.RedirectURI_Web;
                    txtRedirectURIiOS.Text = AuthSetup.RedirectURI_iOS;
                    txtRedirectURIAdmin.Text = AuthSetup.RedirectURI_Admin;
                    txtMsalConfig.Value = AuthSetup.MSALConfiguration_Android;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches from /azurevault/getallkeys the names of the settings held in the key vault.
        /// Each AD input that is currently enabled is disabled when its key is in that list. For
        /// example, a list holding only "ADPassword" disables the password box while the LDAP path
        /// and username stay editable. An empty response or an empty list changes nothing.
        /// </summary>
        private void ShowAzureVaultSetupDisable()
        {
            try
            {
                UserInfo loggedInUser = (UserInfo)App_Code.SessionHandler.CurrentUser;
                List<string> KeyVaultItemsExist = null;
                Dictionary<string, string> postData = new Dictionary<string, string>
                {
                    {"userid", loggedInUser.UserId.ToString()},
                    {"accesstoken", loggedInUser.AccessToken.ToString()}
                };
                string data = JSONHelper.DictionaryToJson(postData);
                RestClient objServiceRequest = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, data, "/azurevault/getallkeys");
                var serviceResponse = objServiceRequest.MakeRequest();
                if (serviceResponse != "")
                {
                    KeyVaultItemsExist = JSONHelper.JsonDeserialize<List<string>>(serviceResponse);
                }
                else
                {
                    KeyVaultItemsExist = null;
                }
                if (KeyVaultItemsExist != null)
                {
                    // When the control is enabled, the result is "not in the vault"; when it is
                    // already disabled, it stays disabled, so this step never unlocks a field.
                    txtLDAPPath.Enabled = txtLDAPPath.Enabled ? !KeyVaultItemsExist.Contains("LDAPPath") && true : txtLDAPPath.Enabled;
                    txtADUsername.Enabled = txtADUsername.Enabled ? !KeyVaultItemsExist.Contains("ADUserId") && true : txtADUsername.Enabled;
                    txtADPassword.Enabled = txtADPassword.Enabled ? !KeyVaultItemsExist.Contains("ADPassword") && true : txtADPassword.Enabled;
                    // Both validation radios depend on the single "ValidationBy" key, so they are
                    // locked or left open together.
                    rbuserPrincipalName.Enabled = rbuserPrincipalName.Enabled ? !KeyVaultItemsExist.Contains("ValidationBy") && true : rbuserPrincipalName.Enabled;
                    rbsAMAccountName.Enabled = rbsAMAccountName.Enabled ? !KeyVaultItemsExist.Contains("ValidationBy") && true : rbsAMAccountName.Enabled;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches the vault settings from /azurevault/getconfigdetails and stores the enable flag
        /// in HdnIsKeyVaultEnable, which Validatedata reads on later postbacks. On an empty
        /// response the hidden field keeps its previous value. Only the value "true" triggers the
        /// per-field lock.
        /// </summary>
        private void BindKeyVaultConfigurations()
        {
            try
            {
                UserInfo loggedInUser = (UserInfo)App_Code.SessionHandler.CurrentUser;
                KeyVaultInfo KeyVaultPortal = null;
                Dictionary<string, string> postData = new Dictionary<string, string>
                {
                    {"userid", loggedInUser.UserId.ToString()},
                    {"accesstoken", loggedInUser.AccessToken.ToString()}
                };
                string data = JSONHelper.DictionaryToJson(postData);
                RestClient objServiceRequest = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, data, "/azurevault/getconfigdetails");
                var serviceResponse = objServiceRequest.MakeRequest();
                if (serviceResponse != "")
                {
                    KeyVaultPortal = JSONHelper.JsonDeserialize<KeyVaultInfo>(serviceResponse);
                }
                else
                {
                    KeyVaultPortal = null;
                }
                if (KeyVaultPortal != null)
                {
                    // bool.ToString gives "True" or "False", so lowercasing yields exactly "true"
                    // or "false" for the comparison below.
                    HdnIsKeyVaultEnable.Value = KeyVaultPortal.EnableKeyVault.ToString().ToLower();
                    if (HdnIsKeyVaultEnable.Value.ToString().ToLower() == "true")
                    {
                        ShowAzureVaultSetupDisable();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the shared status box in its error style. The class attribute is replaced, not
        /// appended, so a later success or error call overrides the earlier one.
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
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same status box as ShowErrorMessage, switched to the success style and check icon.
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
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Local mode always passes. In AD mode with the vault on, only the username is required,
        /// since other values may live in the vault. Without the vault, the path, username and
        /// password are all required and are then tried against the directory. In Azure AD mode
        /// every field except the application name is required. Any failure shows the
        /// required-fields message and returns false.
        /// </summary>
        private bool Validatedata()
        {
            bool RetVal = true;

            if (rbAD.Checked)
            {
                if (HdnIsKeyVaultEnable.Value.ToString().ToLower() == "true")
                {
                    if (txtADUsername.Text == string.Empty)                    
                        RetVal = false;
                }
                else if (txtADPassword.Text == string.Empty || txtADUsername.Text == string.Empty || txtLDAPPath.Text == string.Empty)
                {
                    RetVal = false;
                }
                else
                {
                    //Validate AD credentials
                    try
                    {
                        string pwd = string.Empty;
                        // "1" means the password was retyped as plain text. Otherwise the box
                        // still holds the encrypted value loaded by BindConfigurations, so it is
                        // decrypted before the bind.
                        if (hdnADPwdChnd.Value == "1")
                        {
                            pwd = txtADPassword.Text;
                        }
                        else
                        {
                            pwd = Security.Decrypt(txtADPassword.Text);
                        }
                        // A DirectoryEntry binds lazily; the FindOne call below forces the bind
                        // with Secure authentication. A wrong path, username or password therefore
                        // throws there and is caught below. Only whether the call throws matters;
                        // the search result is not used.
                        System.DirectoryServices.DirectoryEntry deLDAP = new System.DirectoryServices.DirectoryEntry(txtLDAPPath.Text.Trim(), txtADUsername.Text.Trim(), pwd);
                        deLDAP.AuthenticationType = System.DirectoryServices.AuthenticationTypes.Secure;
                        System.DirectoryServices.DirectorySearcher dsUsers = new System.DirectoryServices.DirectorySearcher(deLDAP);
                        dsUsers.Filter = "(&(objectClass=user)(objectCategory=person)(!(userAccountControl:1.2.840.113556.1.4.803:=2)))";
                        var s = dsUsers.FindOne();
                    }
                    catch (Exception)
                    {
                        ShowErrorMessage("Please enter valid AD details");
                        RetVal = false;
                        // This branch runs only with the vault flag off, so re-enabling every AD
                        // input cannot unlock a vault-held field.
                        txtLDAPPath.Enabled = true; txtADUsername.Enabled = true; txtADPassword.Enabled = true; rbuserPrincipalName.Enabled = true; rbsAMAccountName.Enabled = true;
                    }

                }
            }

            if (rbAzureAD.Checked)
            {
                // txtAppName is not in this list, so the application name may be left empty.
                if (txtAzureName.Text == string.Empty || txtTenantName.Text == string.Empty || txtTenantId.Text == string.Empty || txtAzureDomain.Text == string.Empty ||
                    txtClientId.Text == string.Empty || txtInstanceURL.Text == string.Empty || txtSecretId.Text == string.Empty || txtSecretValue.Text == string.Empty ||
                    txtRedirectURIWeb.Text == string.Empty || txtRedirectURIiOS.Text == string.Empty || txtRedirectURIAdmin.Text == string.Empty || txtMsalConfig.Value == string.Empty)
                {
                    RetVal = false;
                }
            }

            if (!RetVal)
            {
                ShowErrorMessage("Please fill all the required fields.");
            }
            return RetVal;
        }

        /// <summary>
        /// Stops at validation failure; otherwise it builds a full ApplicationConfig holding all
        /// fields, whatever the mode, and posts it. Any exception, including a failed service call,
        /// is shown as the status message and logged.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Validatedata())
                {
                    return;
                }
                UserInfo loggedInUser = (UserInfo)App_Code.SessionHandler.CurrentUser;
                var AuthSetup = new ApplicationConfig();

                // Any state other than local or AD checked, even none checked, is saved as
                // "azuread".
                AuthSetup.AuthenticationType = rbLocal.Checked ? "local" : rbAD.Checked ? "ad" : "azuread";
                AuthSetup.LDAPPath = Security.Encrypt(txtLDAPPath.Text.Trim());
                AuthSetup.ADUserId = Security.Encrypt(txtADUsername.Text.Trim());
                #region AD password encrypt
                // When the password was not retyped, the box still holds the loaded encrypted
                // value, which is saved and echoed back into the box as it is.
                if (hdnADPwdChnd.Value == "1")
                {
                    AuthSetup.ADPassword = Security.Encrypt(txtADPassword.Text);
                }
                else
                {
                    AuthSetup.ADPassword = txtADPassword.Text;
                }
                // Written back to both Text and the value attribute, so after this postback the
                // box holds the form that was saved, the encrypted one when the password was
                // retyped.
                txtADPassword.Text = AuthSetup.ADPassword;
                txtADPassword.Attributes.Add("value", AuthSetup.ADPassword);
                #endregion

                #region ValidationBy
                // When both radios report unchecked, the choice is taken from the value loaded
                // into hdnValidationBy. If that matches neither radio's text, both stay unchecked
                // and the line below falls through to the sAMAccountName text.
                if (!rbuserPrincipalName.Checked && !rbsAMAccountName.Checked)
                {
                    if (hdnValidationBy.Value == rbuserPrincipalName.Text)
                    {
                        rbuserPrincipalName.Checked = true;
                    }
                    else if (hdnValidationBy.Value == rbsAMAccountName.Text)
                    {
                        rbsAMAccountName.Checked = true;
                    }
                }
                AuthSetup.ValidationBy = rbuserPrincipalName.Checked ? rbuserPrincipalName.Text : rbsAMAccountName.Text;
                #endregion
                
                #region AzureAD
                AuthSetup.AzureServiceName = txtAzureName.Text;
                AuthSetup.AzureTenantName = txtTenantName.Text;
                AuthSetup.AzureTenantID = txtTenantId.Text;
                AuthSetup.AzureApplicationName = txtAppName.Text;
                AuthSetup.AzureDomain = txtAzureDomain.Text;
                AuthSetup.AzureClientID = txtClientId.Text;
                AuthSetup.InstanceURL = txtInstanceURL.Text;
                AuthSetup.ClientSecretID = txtSecretId.Text;
                AuthSetup.ClientSecretValue = txtSecretValue.Text;
                AuthSetup.RedirectURI_Web = txtRedirectURIWeb.Text;
                AuthSetup.RedirectURI_iOS = txtRedirectURIiOS.Text;
                AuthSetup.RedirectURI_Admin = txtRedirectURIAdmin.Text;
                AuthSetup.MSALConfiguration_Android = txtMsalConfig.Value;
                #endregion

                AuthSetup.ModifiedBy = loggedInUser.UserId.ToString();

                // appConfig is itself a JSON string nested inside the outer JSON object, so the
                // service receives it encoded twice.
                Dictionary<string, string> postData = new Dictionary<string, string>
                {
                    {"userid", loggedInUser.UserId.ToString()},
                    {"accesstoken", loggedInUser.AccessToken},
                    {"appConfig", JSONHelper.JsonSerializer<ApplicationConfig>(AuthSetup) }
                };
                string data = JSONHelper.DictionaryToJson(postData);
                RestClient objServiceRequest = new RestClient(App_Code.Constants.USER_SVC_EP, HttpVerb.POST, data, "/config/saveconfig");
                var serviceResponse = objServiceRequest.MakeRequest();
                bool IsSaved = false;
                if (serviceResponse != "")
                {
                    // The service answers with a JSON boolean; an empty response counts as not
                    // saved.
                    IsSaved = JSONHelper.JsonDeserialize<bool>(serviceResponse);
                }
                else
                {
                    IsSaved = false;
                }
                if (IsSaved)
                {
                    ShowSuccessMessage("Authentication setup saved successfully");

                    #region Set User configs
                    // Updates the session copy field by field, so other pages in this session see
                    // the new settings without reloading them from the service. ModifiedBy is not
                    // copied.
                    App_Code.SessionHandler.AppConfigs.AuthenticationType = AuthSetup.AuthenticationType;
                    App_Code.SessionHandler.AppConfigs.LDAPPath = AuthSetup.LDAPPath;
                    App_Code.SessionHandler.AppConfigs.ADUserId = AuthSetup.ADUserId;
                    App_Code.SessionHandler.AppConfigs.ADPassword = AuthSetup.ADPassword;
                    App_Code.SessionHandler.AppConfigs.ValidationBy = AuthSetup.ValidationBy;
                    #region AzureAD
                    App_Code.SessionHandler.AppConfigs.AzureServiceName = AuthSetup.AzureServiceName;
                    App_Code.SessionHandler.AppConfigs.AzureTenantName = AuthSetup.AzureTenantName;
                    App_Code.SessionHandler.AppConfigs.AzureTenantID = AuthSetup.AzureTenantID;
                    App_Code.SessionHandler.AppConfigs.AzureApplicationName = AuthSetup.AzureApplicationName;
                    App_Code.SessionHandler.AppConfigs.AzureDomain = AuthSetup.AzureDomain;
                    App_Code.SessionHandler.AppConfigs.AzureClientID = AuthSetup.AzureClientID;
                    App_Code.SessionHandler.AppConfigs.InstanceURL = AuthSetup.InstanceURL;
                    App_Code.SessionHandler.AppConfigs.ClientSecretID = AuthSetup.ClientSecretID;
                    App_Code.SessionHandler.AppConfigs.ClientSecretValue = AuthSetup.ClientSecretValue;
                    App_Code.SessionHandler.AppConfigs.RedirectURI_Web = AuthSetup.RedirectURI_Web;
                    App_Code.SessionHandler.AppConfigs.RedirectURI_iOS = AuthSetup.RedirectURI_iOS;
                    App_Code.SessionHandler.AppConfigs.RedirectURI_Admin = AuthSetup.RedirectURI_Admin;
                    App_Code.SessionHandler.AppConfigs.MSALConfiguration_Android = AuthSetup.MSALConfiguration_Android;
                    #endregion
                    HtmlAnchor lnkChangePassword = (HtmlAnchor)Master.FindControl("lnkChangePassword");
                    HtmlGenericControl imgLink = (HtmlGenericControl)Master.FindControl("imglink");
                    // The change-password link appears only in local mode, where passwords are
                    // kept by the application itself.
                    if (App_Code.SessionHandler.AppConfigs != null && App_Code.SessionHandler.AppConfigs.AuthenticationType.ToLower() == "local")
                    {
                        lnkChangePassword.Visible = true;
                    }
                    else
                    {
                        lnkChangePassword.Visible = false;
                    }
                    // The image link is shown after every successful save, whatever the mode.
                    imgLink.Visible = true;
                    // Only saving in Azure AD mode restarts the application through
                    // RecycleAppPool.
                    if (App_Code.SessionHandler.AppConfigs != null && App_Code.SessionHandler.AppConfigs.AuthenticationType.ToLower() == "azuread")
                    {
                        RecycleAppPool();
                    }
                    #endregion
                }
                else
                {
                    ShowErrorMessage("Authentication setup couldn't be saved, Please try again!");
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                App_Code.ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Discards unsaved edits by reloading the stored config and vault lock, in the same order
        /// as the first load. Errors are logged only; no status message is shown.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                BindConfigurations();
                BindKeyVaultConfigurations();
            }
            catch (Exception ex)
            {
                App_Code.ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// InitiateShutdown asks ASP.NET to unload the application so it restarts on the next
        /// request. The session is cleared, and the redirect passes false so the current response
        /// is not ended and the rest of the page lifecycle still runs.
        /// </summary>
        private void RecycleAppPool()
        {
            try
            {
                System.Web.Hosting.HostingEnvironment.InitiateShutdown();
                Session.Clear();
                Response.Redirect("Default.aspx", false);
            }
            catch (Exception)
            {

            }
        }
    }
}
