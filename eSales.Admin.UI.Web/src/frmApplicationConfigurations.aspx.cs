/*
 * Shows the application settings from the user service in form controls and saves them back. On
 * the first request the page loads the settings from /config/getconfig, fetches the key-vault
 * details and, when the vault is enabled, disables each control whose setting name the vault
 * lists, then fills the company drop-down from the current user's companies and loads that
 * company's product categories from the equipment service. Saving validates two fields, builds an
 * ApplicationConfig, posts it to /config/saveconfig and, when the service answers true, copies the
 * values into SessionHandler.AppConfigs. That session object is shared state: the category binding
 * and the company-change handler read it to decide which categories are checked. txtProdCat holds
 * one company's categories as a comma-joined list of codes, and Check_Clicked keeps it in step
 * with the check list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MELNELIN.eSales.Entities;
using eSales.Admin.UI.Web.App_Code;
using System.Text.RegularExpressions;
using MELNELIN.eInfra.DiagnosticsSetup;
namespace eSales.Admin.UI.Web
{
    public partial class frmApplicationConfigurations : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
            try
            {
               // The message panel is hidden on every request, so a message shows only on the
               // request that set it.
               divMessage.Visible = false;
                // Binding runs only on the first request, so a postback does not overwrite what
                // the user typed. BindCompanyList must run before BindProductCategoryList because
                // it sets the selected company that call reads.
                if (!IsPostBack)
                {
                    BindConfigurations();
                    BindKeyVaultConfigurations();
                    BindCompanyList();
                    BindProductCategoryList(ddlCompLi.SelectedValue);
                }
                // The analytics scripts are added on every request, postbacks included, because
                // dynamically added controls are not recreated by ASP.NET on later requests.
                if (SessionHandler.AppConfigs != null && SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
                {
                    this.Page.Header.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                    this.Page.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminBody));
}

            }
            catch (Exception ex)
            {
                // Any failure while loading is shown in the message panel and logged, and the page
                // still renders.
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Validatedata writes its own error text, so a failed check needs only to stop
                // here.
                if (!Validatedata())
                {
                    return;
                }

                UserInfo user = SessionHandler.CurrentUser;
                ApplicationConfig saveconfigs = new ApplicationConfig();
                saveconfigs.CompanyList = txtCompanyList.Text;
                saveconfigs.RecentSalesDays = txtRecentSalesDays.Text;
                // bool.ToString gives "True" or "False", unlike the lowercase strings below.
                // Convert.ToBoolean in BindConfigurations accepts either case.
                saveconfigs.DisplayIfCountZero = chkDispayIfZero.Checked.ToString();
                // The SMTP server, user name and password are encrypted before sending and
                // decrypted again in BindConfigurations. The session copy keeps the encrypted
                // form. The password is not shown on the page, so an empty box is sent as null,
                // which the save skips, keeping the stored password.
                saveconfigs.SMTPServer = Security.Encrypt(txtSMTPServer.Text);
                saveconfigs.AdminEmail = txtAdminEmail.Text;
                saveconfigs.SMTPUsername = Security.Encrypt(txtSMTPUserName.Text);
                saveconfigs.SMTPPassword = txtSMTPPassword.Text == "" ? null : Security.Encrypt(txtSMTPPassword.Text);
                saveconfigs.IsIdmEnabled = chkIdmEnabled.Checked ? "true" : "false";
                saveconfigs.ShowProdCat = chkShowProdCat.Checked ? "true" : "false";
                saveconfigs.UseStagingForIdm = chkStagingForIdm.Checked ? "true" : "false";
                // An empty numeric box is sent as "0". Any other text is sent as typed.
                saveconfigs.ImgScalingFactor = string.IsNullOrEmpty(txtImgScalingFactor.Text) ? "0" : txtImgScalingFactor.Text;
                saveconfigs.MinResolutionEdge = string.IsNullOrEmpty(txtMinResolutionEdge.Text) ? "0" : txtMinResolutionEdge.Text;
                saveconfigs.MaxImageSelectionForUpload = string.IsNullOrEmpty(txtMaxImageSelectionForUpload.Text) ? "0" : txtMaxImageSelectionForUpload.Text;
                saveconfigs.MaxSizeOfImage = string.IsNullOrEmpty(txtMaxSizeOfImage.Text) ? "0" : txtMaxSizeOfImage.Text;
                saveconfigs.ReadImageFileTypes = txtReadImageFileTypes.Text;
                saveconfigs.WriteImageFileTypes = txtWriteImageFileTypes.Text;
                // The saved category map holds a single entry, for the company now selected. For
                // example, with company "101" selected and codes A and C ticked, it is
                // {"101":"A,C"}.
                saveconfigs.ProductCategoryList = new Dictionary<string, string>();
                saveconfigs.ProductCategoryList.Add(ddlCompLi.SelectedValue, txtProdCat.Text);
                saveconfigs.ModifiedBy = user.UserId.ToString();

                // The config is first serialized to JSON text and then passed as one string value
                // among the user id and access token.
                string data = JSONHelper.DictionaryToJson(new Dictionary<string, string>
                {
                    { "userid", user.UserId.ToString() },
                    { "accesstoken", user.AccessToken },
                    { "appConfig", JSONHelper.JsonSerializer<ApplicationConfig>(saveconfigs) }
                });
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, data, "/config/saveconfig");
                string responseData = restClient.MakeRequest();
                bool returnobj = false;
                // An empty response counts as a failed save. Any other response must deserialize
                // to a bool, or the exception reaches the catch below.
                if (responseData != "")
                {

                    returnobj = JSONHelper.JsonDeserialize<bool>(responseData);
                }
                else
                {
                    returnobj = false;
                }
                if (returnobj)
                {
                    ShowSuccessMessage("Application configuration saved successfully");
                    // The session copy is updated only after the service confirms the save, so it
                    // mirrors what was stored.
                    SessionHandler.AppConfigs.CompanyList = saveconfigs.CompanyList;
                    SessionHandler.AppConfigs.RecentSalesDays = saveconfigs.RecentSalesDays;
                    SessionHandler.AppConfigs.DisplayIfCountZero = saveconfigs.DisplayIfCountZero;
                    SessionHandler.AppConfigs.SMTPServer = saveconfigs.SMTPServer;
                    SessionHandler.AppConfigs.AdminEmail = saveconfigs.AdminEmail;
                    SessionHandler.AppConfigs.SMTPUsername = saveconfigs.SMTPUsername;
                    SessionHandler.AppConfigs.SMTPPassword = saveconfigs.SMTPPassword ?? SessionHandler.AppConfigs.SMTPPassword;
                    SessionHandler.AppConfigs.IsIdmEnabled = saveconfigs.IsIdmEnabled;
                    SessionHandler.AppConfigs.UseStagingForIdm = saveconfigs.UseStagingForIdm;
                    SessionHandler.AppConfigs.ImgScalingFactor = saveconfigs.ImgScalingFactor;
                    SessionHandler.AppConfigs.MinResolutionEdge = saveconfigs.MinResolutionEdge;
                    SessionHandler.AppConfigs.MaxImageSelectionForUpload = saveconfigs.MaxImageSelectionForUpload;
                    SessionHandler.AppConfigs.MaxSizeOfImage = saveconfigs.MaxSizeOfImage;
                    SessionHandler.AppConfigs.ReadImageFileTypes = saveconfigs.ReadImageFileTypes;
                    SessionHandler.AppConfigs.WriteImageFileTypes = saveconfigs.WriteImageFileTypes;
                    SessionHandler.AppConfigs.ShowProdCat = saveconfigs.ShowProdCat;

                    // The single saved entry is merged into the session map, and entries for other
                    // companies are kept. For example, {"101":"A","102":"B"} saved for 102 with
                    // "C" becomes {"101":"A","102":"C"}.
                    if (SessionHandler.AppConfigs.ProductCategoryList == null)
                    {
                        SessionHandler.AppConfigs.ProductCategoryList = new Dictionary<string, string>();
                    }

                    if (SessionHandler.AppConfigs.ProductCategoryList.ContainsKey(saveconfigs.ProductCategoryList.First().Key))
                    {
                        SessionHandler.AppConfigs.ProductCategoryList[saveconfigs.ProductCategoryList.First().Key] = saveconfigs.ProductCategoryList[saveconfigs.ProductCategoryList.First().Key];
                    }
                    else
                    {
                        SessionHandler.AppConfigs.ProductCategoryList.Add(saveconfigs.ProductCategoryList.First().Key, saveconfigs.ProductCategoryList.First().Value);
                    }

                    // After a save, the master page's change-password link is shown only when
                    // AuthenticationType is "local" in any letter case, and the image link is
                    // shown.
                    var lnkChangePassword = (HtmlAnchor)Master.FindControl("lnkChangePassword");
                    HtmlGenericControl divimgDoc = (HtmlGenericControl)Master.FindControl("imglink");

                    if (SessionHandler.AppConfigs != null && SessionHandler.AppConfigs.AuthenticationType.ToLower() == "local")
                    {  
                        lnkChangePassword.Visible = true;  
                    }  
                    else  
                    {
                        lnkChangePassword.Visible = false;  
                    }
                    
                    divimgDoc.Visible = true;
                }
                else
                {
                    ShowErrorMessage("Application configuration couldn't be saved, Please try again!");
                }


            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                BindConfigurations();
                // Cancel reloads the settings and vault locks, and reselects the first company,
                // whose categories BindConfigurations shows, rebinding its check list.
                BindKeyVaultConfigurations();
                ddlCompLi.SelectedValue = SessionHandler.CurrentUser.UserCompanyList.FirstOrDefault();
                // BindProductCategoryList appends items, so the list is cleared first to avoid
                // duplicate entries.
                chkListProdCat.Items.Clear();
                BindProductCategoryList(ddlCompLi.SelectedValue);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Rebuilds txtProdCat from every selected item, in list order, joined by commas with no
        /// spaces. For example, with A, B and C listed and A and C selected, the text is "A,C".
        /// When nothing is selected it is empty.
        /// </summary>
        protected void Check_Clicked(object sender, EventArgs e)
        {
            txtProdCat.Text = string.Empty;
            for (int i = 0; i < chkListProdCat.Items.Count; i++)
            {
                if (chkListProdCat.Items[i].Selected)
                {
                    txtProdCat.Text = string.IsNullOrEmpty(txtProdCat.Text) ? chkListProdCat.Items[i].Value : txtProdCat.Text + "," + chkListProdCat.Items[i].Value;
                }
            }
        }

        protected void chkShowProdCat_CheckedChanged(object sender, EventArgs e)
        {
            UpdateProductCategoryBlock();
        }

        /// <summary>
        /// The checked categories come from the session copy, not the service, so they include any
        /// save made earlier in this session.
        /// </summary>
        protected void ddlCompLi_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The check list is cleared because the rebind appends.
            chkListProdCat.Items.Clear();
            // This gives null when the session has no entry for the company, and an empty
            // string when there is no ProductCategoryList.
            txtProdCat.Text = SessionHandler.AppConfigs.ProductCategoryList == null ? string.Empty :
                SessionHandler.AppConfigs.ProductCategoryList.
                Where(a => a.Key == ddlCompLi.SelectedValue).Select(a => a.Value).
                FirstOrDefault();

            // The rebind ticks items from the session entry for this company, matching the text
            // set above.
            BindProductCategoryList(ddlCompLi.SelectedValue);
        }

        /// <summary>
        /// When "show product categories" is off, the company drop-down and category block get
        /// their dimmed styles, and every tick and the text are cleared, so a save then sends an
        /// empty category list for the selected company. When it is on, the class attributes set
        /// here are removed again.
        /// </summary>
        private void UpdateProductCategoryBlock()
        {
            if (!chkShowProdCat.Checked)
            {
                ddlCompLi.Attributes.Add("class", "disabled-input");
                ProdCatliBlock.Attributes.Add("class", "blur-effect");
                txtProdCat.Text = string.Empty;

                for (int i = 0; i < chkListProdCat.Items.Count; i++)
                {
                    chkListProdCat.Items[i].Selected = false;
                }
                return;
            }

            // Remove the class attribute
            ddlCompLi.Attributes.Remove("class");
            ProdCatliBlock.Attributes.Remove("class");
        }

        /// <summary>
        /// Posts the user id and access token to /config/getconfig. An empty response leaves every
        /// control as it was. The SMTP password box is never filled.
        /// </summary>
        private void BindConfigurations()
        {
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                ApplicationConfig configData = null;
                string data = JSONHelper.DictionaryToJson(new Dictionary<string, string>
                {
                    { "userid", user.UserId.ToString() },
                    { "accesstoken", user.AccessToken.ToString() }
                });
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, data, "/config/getconfig");
                string responseData = restClient.MakeRequest();
                if (responseData != "")
                {
                    
                    configData = JSONHelper.JsonDeserialize<ApplicationConfig>(responseData);
                }
                else
                {
                    configData = null;
                }
                
               
                if (configData != null)
                {
                    txtCompanyList.Text = configData.CompanyList;
                    txtRecentSalesDays.Text = configData.RecentSalesDays;
                    // Convert.ToBoolean gives false for null but throws for any text other than
                    // "true" or "false" in any case. The exception is rethrown to Page_Load, or
                    // btnCancel_Click, and shown there, which leaves the remaining fields unfilled.
                    chkDispayIfZero.Checked = Convert.ToBoolean(configData.DisplayIfCountZero);
                    // The SMTP server and user name are stored encrypted and are decrypted only
                    // for display.
                    txtSMTPServer.Text = Security.Decrypt(configData.SMTPServer);
                    txtAdminEmail.Text = configData.AdminEmail;
                    txtSMTPUserName.Text = Security.Decrypt(configData.SMTPUsername);
                    chkIdmEnabled.Checked = Convert.ToBoolean(configData.IsIdmEnabled);
                    chkShowProdCat.Checked = Convert.ToBoolean(configData.ShowProdCat);
                    // Category text is taken for the user's first company, the one BindCompanyList
                    // selects by default. For example, with {"101":"A,C"} and companies
                    // ["101","102"] it is "A,C". If the first company were 102, it would be empty.
                    txtProdCat.Text = configData.ProductCategoryList!=null ? 
                    configData.ProductCategoryList.ContainsKey(user.UserCompanyList.FirstOrDefault())
                    ? configData.ProductCategoryList.Where(a=> a.Key == user.UserCompanyList.FirstOrDefault()).Select(a=> a.Value).FirstOrDefault():string.Empty:string.Empty;
                    chkStagingForIdm.Checked = Convert.ToBoolean(configData.UseStagingForIdm);
                    txtImgScalingFactor.Text = configData.ImgScalingFactor;
                    txtMinResolutionEdge.Text = configData.MinResolutionEdge;
                    txtMaxImageSelectionForUpload.Text = configData.MaxImageSelectionForUpload;
                    txtMaxSizeOfImage.Text = configData.MaxSizeOfImage;
                    txtReadImageFileTypes.Text = configData.ReadImageFileTypes;
                    txtWriteImageFileTypes.Text = configData.WriteImageFileTypes;


                }
            }
            catch (Exception)
            {

                // The bare throw keeps the stack trace, and the caller's catch shows and logs the
                // error.
                throw;
            }
        }

        /// <summary>
        /// Fetches from /azurevault/getallkeys the names of the settings held in the vault and
        /// disables each matching control. Names are matched exactly and case-sensitively, so
        /// "companylist" would not lock txtCompanyList. This method only disables controls and
        /// never enables them. The category controls are not covered.
        /// </summary>
        private void ShowAzureVaultSetupDisable()
        {
            
            try
            {

                UserInfo user = SessionHandler.CurrentUser;
                List<string> configData = null;
                string data = JSONHelper.DictionaryToJson(new Dictionary<string, string>
                {
                    { "userid", user.UserId.ToString() },
                    { "accesstoken", user.AccessToken.ToString() }
                });
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, data, "/azurevault/getallkeys");
                string responseData = restClient.MakeRequest();
                if (responseData != "")
                {

                    configData = JSONHelper.JsonDeserialize<List<string>>(responseData);
                }
                else
                {
                    configData = null;
                }


                // An empty response leaves every control's enabled state unchanged.
                if (configData !=null)
                {
                    txtCompanyList.Enabled = !configData.Contains("CompanyList");
                    txtRecentSalesDays.Enabled = !configData.Contains("RecentSalesDays") ;
                    chkDispayIfZero.Enabled = !configData.Contains("DisplayIfCountZero");
                    txtSMTPServer.Enabled = !configData.Contains("SMTPServer");
                    txtAdminEmail.Enabled = !configData.Contains("AdminEmail");
                    txtSMTPUserName.Enabled = !configData.Contains("SMTPUsername");
                    txtSMTPPassword.Enabled =!configData.Contains("SMTPPassword");
                    chkIdmEnabled.Enabled = !configData.Contains("IsIdmEnabled");
                    chkShowProdCat.Enabled = !configData.Contains("ShowProdCat");
                    chkStagingForIdm.Enabled = !configData.Contains("UseStagingForIdm");
                    txtImgScalingFactor.Enabled = !configData.Contains("ImgScalingFactor");
                    txtMinResolutionEdge.Enabled = !configData.Contains("MinResolutionEdge");
                    txtMaxImageSelectionForUpload.Enabled = !configData.Contains("MaxImageSelectionForUpload");
                    txtMaxSizeOfImage.Enabled = !configData.Contains("MaxSizeOfImage");
                    txtReadImageFileTypes.Enabled = !configData.Contains("ReadImageFileTypes");
                    txtWriteImageFileTypes.Enabled = !configData.Contains("WriteImageFileTypes");
                    
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Fetches the key-vault details and writes the enable flag in lowercase into the hidden
        /// field. The controls are locked only when that value is "true".
        /// </summary>
        private void BindKeyVaultConfigurations()
        {
            
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                KeyVaultInfo keyVaultInfo = null;
                string data = JSONHelper.DictionaryToJson(new Dictionary<string, string>
                {
                    { "userid", user.UserId.ToString() },
                    { "accesstoken", user.AccessToken.ToString() }
                });
                RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, data, "/azurevault/getconfigdetails");
                string responseData = restClient.MakeRequest();
                if (responseData != "")
                {

                    keyVaultInfo = JSONHelper.JsonDeserialize<KeyVaultInfo>(responseData);
                }
                else
                {
                    keyVaultInfo = null;
                }
                // With no vault details, the hidden field keeps its previous value and no control
                // is locked.
                if (keyVaultInfo != null)
                {
                    HdnIsKeyVaultEnable.Value = keyVaultInfo.EnableKeyVault.ToString().ToLower();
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
        /// Requests the product categories for one company and appends one check item per category,
        /// ticking those listed in the session entry for that company.
        /// </summary>
        private void BindProductCategoryList(string company)
        {
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                List<ProductCategory> productCategories = new List<ProductCategory>();
                // The company list is serialized as JSON array text. The Replace calls remove any
                // quote directly before "[" or after "]" anywhere in the request, so that value
                // becomes a bare array instead of a quoted string.
                string data = JSONHelper.DictionaryToJson(new Dictionary<string, string>
                {
                    { "userid", user.UserId.ToString() },
                    { "accesstoken", user.AccessToken.ToString() },
                    { "pagestart", "0" },
                    { "rowcount", "0" },
                    { "companylist", JSONHelper.JsonSerializer(new List<string> { company }) },
                    { "dataLanguageCode", user.DataLanguageCode.ToString() },
                    { "imagesRequired", "false" }
                }).Replace("\"[", "[").Replace("]\"", "]");
                RestClient restClient = new RestClient(Constants.EQUIPMENT_SVC_EP, HttpVerb.POST, data, "/equipment/productcategories");
                string responseData = restClient.MakeRequest();
                // An empty response adds no items and skips the styling update below.
                if (responseData != "")
                {

                    productCategories = JSONHelper.JsonDeserialize<List<ProductCategory>>(responseData);
                }
                else
                {
                    productCategories = null;
                }
                if (productCategories != null)
                {
                    List<string> checkedCategories = new List<string>();

                    // The session entry is split on commas and codes are compared exactly. For
                    // example, "A,C" ticks the items with codes A and C. A company with no entry
                    // gets no ticks.
                    if (SessionHandler.AppConfigs.ProductCategoryList != null
                        && SessionHandler.AppConfigs.ProductCategoryList.ContainsKey(company))
                    {
                        checkedCategories = SessionHandler.AppConfigs.ProductCategoryList
                            .Where(a => a.Key == company).Select(a => a.Value).FirstOrDefault().Split(',').ToList();
                    }

                    foreach (var item in productCategories)
                    {
                        // Each item's text shows the description with its code in brackets, and
                        // its value is the code that Check_Clicked joins into txtProdCat.
                        chkListProdCat.Items.Add(new ListItem()
                        {
                            Text = item.Description + " (" + item.Code + ")",
                            Value = item.Code,
                            Selected = checkedCategories.Contains(item.Code)
                        });
                    }

                    // Runs after the items exist, so that with the option off their ticks are
                    // cleared as well.
                    UpdateProductCategoryBlock();
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Replaces the panel's class, icon and text, so only the last message on a request is
        /// shown.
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
        /// Mirrors ShowErrorMessage, with the success style and check icon in the same shared
        /// panel.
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
        /// Both checks always run. When both fail, the company-list message replaces the sales-days
        /// one in the shared panel.
        /// </summary>
        private bool Validatedata()
        {
            bool returnresult = true;

            int recentSalesDays;
            // Accepts only whole numbers above zero. For example, "30" passes, while "0", "-5" and
            // "abc" fail.
            if (!int.TryParse(txtRecentSalesDays.Text, out recentSalesDays) || recentSalesDays <= 0)
            {
                ShowErrorMessage("Please enter valid Recent Sales Days");
                returnresult = false;
            }
            // Requires one or more three-digit codes separated by commas with no spaces. "101,102"
            // passes, while "101, 102", "1010" and an empty box fail.
            var regMatch = Regex.Match(txtCompanyList.Text, @"^[0-9]{3}(\,[0-9]{3})*$");
            if (!regMatch.Success)
            {
                ShowErrorMessage("Please enter valid Company List");
                returnresult = false;
            }
                return returnresult;
        }
        /// <summary>
        /// Adds one drop-down entry per company of the current user, with the code as both text and
        /// value, and selects the first. It runs only on the first request, and ASP.NET view state
        /// keeps the items across postbacks.
        /// </summary>
        private void BindCompanyList()
        {
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                foreach (var item in user.UserCompanyList)
                {
                    ddlCompLi.Items.Add(new ListItem(item, item));
                }
                ddlCompLi.SelectedValue = user.UserCompanyList.FirstOrDefault();
            }
            catch (Exception)
            {

                throw;
            }
        }
         
     }
}
