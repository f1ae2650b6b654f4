#region PageInfo
/// <summary>
///  Page Name   : frmApplicationConfigurations
///  Created On  : 23 April 2018
///  Description : This is the application Configurations page , This page has the features to set up the application default settings.
/// </summary>

using MELNELIN.eInspection.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web;
using Newtonsoft.Json;
using System.IO;
using System.Text.RegularExpressions;
using System.DirectoryServices;
#endregion PageInfo
namespace MELNELIN.eInspectionAdmin
{
    public partial class frmApplicationConfigurations : BasePage, IRequiresSessionState
    {

        /// <summary>
        /// Loads a dealer's application settings from the application service, shows them in the
        /// page's controls, and posts edits back when Save is pressed. getApplicationConfig fetches
        /// the settings and also stores them in SessionHandler.AppConfigs. BindConfigurations fills
        /// the controls, then calls BindCompany, BindBHLPath, BindServiceCenters (which calls
        /// BindCompanyHeaderLogo) and, when printing is on, BindPrinter. Save runs Validatedata and
        /// then posts the settings, the report logo and the printer rows as separate requests; it
        /// reports success only when all three return true. The configs field caches the fetched
        /// settings for BindBHLPath within one request, because the page object is new on each
        /// request.
        /// </summary>
        private ApplicationConfig configs;
        /// <summary>
        /// Holds the last logo response from BindCompanyHeaderLogo, or null when the service
        /// returned an empty body.
        /// </summary>
        private ApplicationLogo applogos;
        /// <summary>
        /// Holds the printer rows fetched by BindPrinter; bindplatform reads them to set the
        /// platform checkboxes for the selected printer.
        /// </summary>
        private List<PrinterConfig> printerconfiglist;
        private List<JobInfo> jobs;

        #region Page Events
        /// <summary>
        /// Name: Page_Load
        /// Description: This event helps to set the page's properties and bind the configurations to controls.
        /// Params: object sender, EventArgs e.
        /// Return: NA.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any exception here is only logged, so the page still renders with whatever the
            // controls already hold.
            try
            {
                Page.Title = "eInspection - Application configuration";
                // Hidden at the start of every request so a message from an earlier postback
                // disappears; a handler that runs later in the same request can show it again
                // through ShowErrorMessage or ShowSuccessMessage.
                divMessage.Visible = false;
                // Controls are filled from the service only on the first request. On postbacks
                // they keep their posted and view-state values, so edits survive until Save or
                // Cancel rebinds them.
                if (!IsPostBack)
                {
                    BindConfigurations();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        protected void Page_PreInit(Object sender, EventArgs e)
        {
            string c = txtCompanyList.Text;
        }

        protected void Page_Init(Object sender, EventArgs e)
        {

            string c = txtCompanyList.Text;
        }

        protected void Page_InitComplete(Object sender, EventArgs e)
        {

            string c = txtCompanyList.Text;
        }

        protected void Page_PreLoad(Object sender, EventArgs e)
        {

            string c = txtCompanyList.Text;
        }
        protected void Page_LoadComplete(Object sender, EventArgs e)
        {

            string c = txtCompanyList.Text;
        }
        protected void Page_PreRender(Object sender, EventArgs e)
        {

            string c = txtCompanyList.Text;
        }
        protected void Page_SaveStateComplete(Object sender, EventArgs e)
        {
            string c = txtCompanyList.Text;
        }

        protected void Page_Render(Object sender, EventArgs e)
        {
            string c = txtCompanyList.Text;
        }
        protected void Page_UnLoad(Object sender, EventArgs e)
        {
            string c = txtCompanyList.Text;
        }
        #endregion Page Events

        #region Button Click Events
        /// <summary>
        /// Name: btnSave_Click
        /// Description: This event triggers when user click on Save button
        /// Params: object sender, EventArgs e.
        /// Return: NA.
        /// </summary>

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // When Validatedata returns false it has already shown its own message, so the
                // handler stops without contacting any service.
                if (!Validatedata())
                {
                    return;
                }
                // The session user supplies the id, access token, dealer code and name for the
                // request; a null session user throws, and the general catch below shows and logs
                // the error.
                UserInfo user = SessionHandler.CurrentUser;
                ApplicationConfig objConfigs = new ApplicationConfig();

                // Checkbox states are sent as bool.ToString(), that is "True" or "False".
                // BindConfigurations reads them back with Convert.ToBoolean, which accepts either
                // case.
                objConfigs.CompanyList = txtCompanyList.Text;
                objConfigs.ReportSendingOption = drpreportoptions.SelectedValue;
                objConfigs.IsImageMandatory = chkImageMandatoy.Checked.ToString();
                objConfigs.IsReportSend = chkPDFSend.Checked.ToString();
                objConfigs.IsReportView = chkPDFView.Checked.ToString();
                objConfigs.GenerateServiceOrder = chkServiceOrder.Checked.ToString();

                objConfigs.SubmitInspectionInExtend = chkSubmitInspection.Checked.ToString();
                objConfigs.BranchRestriction = chkbranchrestriction.Checked.ToString();

                objConfigs.ShowRentReady = chkrentready.Checked.ToString();

                objConfigs.RentalContract = chkrentalcontract.Checked.ToString();
                objConfigs.EnableRentalContractUpdation = chkretalstatusupdate.Checked.ToString();

                objConfigs.IsIDMEnabled = chkidm.Checked.ToString();
                objConfigs.EnableIDMUploadByJob = chkidmuploadbyjob.Checked.ToString();

                objConfigs.IsMeterUpdate = chkmeterupdate.Checked.ToString();
                objConfigs.IsCycleCount = chkcyclecount.Checked.ToString();

                // Value "0" is the Default entry that BindCompany puts at the top of ddlCompany.
                // For a real company, each path key gets the company code as a suffix: company 101
                // gives "CheckinImagesPathinExtend_101". These are the same keys BindBHLPath looks
                // up when it shows the paths.
                if (ddlCompany.SelectedItem.Value.ToString() != "0")
                {
                    objConfigs.CheckinImagesPathinExtend = new Dictionary<string, string> { { "CheckinImagesPathinExtend_" + ddlCompany.SelectedItem.Value.ToString(), txtcheckinimg.Text } };
                    objConfigs.CheckinReportPathinExtend = new Dictionary<string, string> { { "CheckinReportPathinExtend_" + ddlCompany.SelectedItem.Value.ToString(), txtcheckinreport.Text } };
                    objConfigs.InspectionReportPathinExtend = new Dictionary<string, string> { { "InspectionReportPathinExtend_" + ddlCompany.SelectedItem.Value.ToString(), txtinspectionreport.Text } };
                    objConfigs.InspectionImagesPathinExtend = new Dictionary<string, string> { { "InspectionImagesPathinExtend_" + ddlCompany.SelectedItem.Value.ToString(), txtinspectionimg.Text } };
                    objConfigs.CheckoutReportPathinExtend = new Dictionary<string, string> { { "CheckoutReportPathinExtend_" + ddlCompany.SelectedItem.Value.ToString(), txtcheckoutreport.Text } };
                    objConfigs.CheckoutImagesPathinExtend = new Dictionary<string, string> { { "CheckoutImagesPathinExtend_" + ddlCompany.SelectedItem.Value.ToString(), txtcheckoutimg.Text } };
                    objConfigs.CheckoutImagesPathinExtend = new Dictionary<string, string> { { "CheckoutImagesPathinExtend_" + ddlCompany.SelectedItem.Value.ToString(), txtcheckoutimg.Text } };

                }
                else // if index is 0 then selected company as DEFAULT, hence no details for that company and saving according to the configuration API.
                {
                    // The Default entry uses the bare key names with no suffix; BindBHLPath reads
                    // these when ddlCompany is on Default.
                    objConfigs.CheckinImagesPathinExtend = new Dictionary<string, string> { { "CheckinImagesPathinExtend", txtcheckinimg.Text } };
                    objConfigs.CheckinReportPathinExtend = new Dictionary<string, string> { { "CheckinReportPathinExtend", txtcheckinreport.Text } };
                    objConfigs.InspectionReportPathinExtend = new Dictionary<string, string> { { "InspectionReportPathinExtend", txtinspectionreport.Text } };
                    objConfigs.InspectionImagesPathinExtend = new Dictionary<string, string> { { "InspectionImagesPathinExtend", txtinspectionimg.Text } };
                    objConfigs.CheckoutReportPathinExtend = new Dictionary<string, string> { { "CheckoutReportPathinExtend", txtcheckoutreport.Text } };
                    objConfigs.CheckoutImagesPathinExtend = new Dictionary<string, string> { { "CheckoutImagesPathinExtend", txtcheckoutimg.Text } };

                }

                objConfigs.ShowExpiredUnit = chkexpiredunits.Checked.ToString();

                objConfigs.CheckoutRestrictOnMissingAttachments = chkProceedCheckout.Checked.ToString();
                objConfigs.CheckinRestrictOnMissingAttachments = chkProceedCheckin.Checked.ToString();

                objConfigs.ShowConfigurationLookup = chkconfiglookup.Checked.ToString();

                // ConfirmServiceOrderGeneration is filled only while service orders are enabled;
                // otherwise it keeps whatever a new ApplicationConfig holds.
                if (chkServiceOrder.Checked)
                {
                    objConfigs.ConfirmServiceOrderGeneration = chkConfirmServiceOrder.Checked.ToString();
                }

                // Stored as lowercase "true"/"false", unlike the flags above. Convert.ToBoolean on
                // the next line parses either form.
                objConfigs.ADAuthentication = chkEnableADAuthentication.Checked ? "true" : "false";

                if (Convert.ToBoolean(objConfigs.ADAuthentication))
                {
                    objConfigs.LDAPPath = txtLDAPPath.Text.Trim();
                    objConfigs.ADUserId = txtADUsername.Text.Trim();
                    // When the flag is not "1", ADPassword is not set here, so the value of the
                    // new object is sent for it. The flag goes back to "0" after a successful
                    // save.
                    if (hdnADPwdChnd.Value == "1") //Added for Password Encryption.
                    {
                        objConfigs.ADPassword = Security.Encrypt(txtADPassword.Text);
                    }
                    
                    // The radio buttons choose the kind of AD login name: "true" for the
                    // user-principal-name button, "false" for the other.
                    if (rbuserPrincipalName.Checked)
                    {
                        objConfigs.IsPrincipalName = "true";
                    }
                    else
                    {
                        objConfigs.IsPrincipalName = "false";
                    }

                }
                else
                {
                    // With AD off, the stored connection details are blanked and the AD inputs are
                    // locked and emptied in the same request. This matches what
                    // chkEnableADAuthentication_CheckedChanged does when the box is cleared.
                    objConfigs.LDAPPath = string.Empty;
                    objConfigs.ADUserId = string.Empty;
                    objConfigs.ADPassword = string.Empty;

                    txtLDAPPath.Enabled = false;
                    txtADUsername.Enabled = false;
                    txtADPassword.Enabled = false;

                    txtLDAPPath.Text = string.Empty;
                    txtADUsername.Text = string.Empty;
                    // The password box is filled and cleared through its value attribute, the same
                    // way BindConfigurations fills it.
                    txtADPassword.Attributes.Add("value", string.Empty);

                    rbuserPrincipalName.Enabled = false;
                    rbsAMAccountName.Enabled = false;

                    objConfigs.IsPrincipalName = "false";
                }

                // A blank box is sent as "0". BindConfigurations swaps in the defaults only when
                // the stored text is exactly empty, so after saving a blank field the page shows
                // 0, not the default.
                objConfigs.MinResolutionEdge = txtMinResolution.Text.Trim() == string.Empty ? "0" : txtMinResolution.Text.Trim();
                objConfigs.ImgScalingFactor = txtImgScalingFactor.Text.Trim() == string.Empty ? "0" : txtImgScalingFactor.Text.Trim();

                // Request body for /config/saveconfig: the user id and access token, the dealer
                // code, creator and modifier names, and the serialized settings under appConfig.
                Dictionary<string, string> obj = new Dictionary<string, string>();
                obj.Add("userid", user.UserId.ToString());
                obj.Add("accesstoken", user.AccessToken);
                obj.Add("appConfig", JSONHelper.JsonSerializer<ApplicationConfig>(objConfigs));
                obj.Add("dealercode", user.DealerCode);
                obj.Add("createdby", user.UserName.ToString());
                obj.Add("modifiedby", user.UserName.ToString());
                // Replace removes each double quote that directly follows a closing brace. Where
                // the serialized appConfig value appears as a quoted string, its closing quote is
                // dropped. SaveApplicationLogo and chkbranchrestriction_CheckedChanged build their
                // bodies the same way.
                string sJSON = JSONHelper.DictionaryToJson(obj).Replace("}\"", "}");
                RestClient _restclient = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, sJSON, "/config/saveconfig");
                string response = _restclient.MakeRequest();
                bool result = false;
                // An empty response counts as failure; any other response must deserialize to a
                // bool.
                if (response != "")
                {
                    result = JSONHelper.JsonDeserialize<bool>(response);
                }
                else
                {
                    result = false;
                }

                // The logo and printer saves run even when the settings save failed, so one part
                // can be stored while the page reports an error.
                bool result1 = SaveApplicationLogo();

                bool result2 = SavePrinterConfig();

                // Success needs all three results to be true; result1 != false and result2 !=
                // false are the same as testing for true.
                if (result == true && result1 != false && result2 != false)
                {
                    // Refreshes SessionHandler.AppConfigs from the service; BindConfigurations
                    // then fetches again to rebind the controls.
                    getApplicationConfig();
                    ShowSuccessMessage("Application configuration saved successfully");

                    BindConfigurations();
                    // After the reset, the next save or validation treats the password box as
                    // holding the stored value again, not a newly typed one.
                    hdnADPwdChnd.Value = "0"; //Added for Password Encryption.

                    // Copies the saved AD switch into the session settings. The change-password
                    // link on the master page is hidden whenever AD authentication is on.
                    SessionHandler.AppConfigs.ADAuthentication = objConfigs.ADAuthentication;
                    HtmlAnchor lnkchangepassword = (HtmlAnchor)Master.FindControl("lnkChangePassword");
                    lnkchangepassword.Visible = !Convert.ToBoolean(objConfigs.ADAuthentication);


                }
                else
                {
                    ShowErrorMessage("Application configuration couldn't be saved, Please try again!");
                }
            }
            catch (System.Net.WebException webException)
            {
                // Web failures from the REST calls show the message taken from
                // ExceptionHandler.GetExceptionInfo and are not logged; other exceptions are both
                // shown and logged.
                ExceptionInfo error = ExceptionHandler.GetExceptionInfo(webException);
                ShowErrorMessage(error.ExceptionMessage);

            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Name: btnCancel_Click
        /// Description: This event triggers when user click on cancel button
        /// Params: object sender, EventArgs e.
        /// Return: NA.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Re-reads the saved settings and rebinds, which discards unsaved edits.
                // BindCompany does not rebuild the company drop-downs here because they already
                // have a selection, so the current company choice stays and the paths shown follow
                // it.
                BindConfigurations();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        #endregion Button Click Events

        #region Drop Down Index Change Events
        protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            string company = string.Empty;
            try
            {
                // Shows the six report and image paths stored for the newly chosen company, or the
                // bare default keys when Default is chosen.
                company = ddlCompany.SelectedItem.Value.ToString();
                BindBHLPath(company);
                txtinspectionreport.Focus();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        protected void ddlCompanyForLogo_SelectedIndexChanged(object sender, EventArgs e)
        {
            string company = string.Empty;
            try
            {
                company = ddlCompanyForLogo.SelectedItem.Value.ToString();

                // Service offices are offered only for a real company. For Default the list is
                // hidden, and BindServiceCenters resets it to a lone Default entry.
                if (company == "0")
                {
                    ddlserviceoffice.Enabled = false;
                    ddlserviceoffice.Visible = false;
                    lblservicecenterdropdown.Visible = false;
                }
                else
                {
                    ddlserviceoffice.Visible = true;
                    ddlserviceoffice.Enabled = true;
                    lblservicecenterdropdown.Visible = true;
                }
                // Also reloads the report header logo for this company and for whichever office
                // ends up selected.
                BindServiceCenters(company);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        protected void ddlchargableseg_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void ddlnonchargableseg_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion Drop Down Index Change Events

        #region CheckBox Change Events
        protected void chkServiceOrder_CheckedChanged(object sender, EventArgs e)
        {

            // selectedlist holds the companies from the last fetched settings; totallist holds the
            // companies currently typed in the box.
            List<string> selectedlist = new List<string>();
            List<string> totallist = new List<string>(); //check the newly added companies are configured for Job Code or not

            // Service orders can be turned on only when every company now in the text box is
            // already in SessionHandler.AppConfigs, meaning the company list has been saved first.
            if (chkServiceOrder.Checked)
            {
                // Checks whether newly added company is for job code setup or not
                if (txtCompanyList.Text.ToString() != null)
                {
                    // An empty box splits into one empty entry, which matches no saved company and
                    // so fails the check below.
                    totallist = txtCompanyList.Text.Split(',').ToList();
                }

                if ((SessionHandler.AppConfigs.CompanyList != null) && (SessionHandler.AppConfigs.CompanyList.ToString() != ""))
                {
                    // checks whether newly added company is saved in db or not, if yes then record exist in db
                    selectedlist = SessionHandler.AppConfigs.CompanyList.Split(',').ToList();
                    // count rises by one for each match. reccount keeps the count from before each
                    // company is checked, so an unchanged count means that company was not found.
                    // Example: box "101,102", saved "101": 101 raises count from 0 to 1, 102
                    // leaves it at 1, and 1 <= 1 shows the error and unchecks the box.
                    int count = 0;
                    int reccount = 0;
                    foreach (string comp1 in totallist)
                    {
                        reccount = count;
                        foreach (string comp in selectedlist)
                        {

                            if (comp1 == comp)
                            {
                                count++;
                            }

                        }
                        if (count <= reccount)
                        {
                            ShowErrorMessage("First Save CompanyList for job code configuration");
                            chkServiceOrder.Checked = false;
                            chkConfirmServiceOrder.Enabled = false;
                            chkConfirmServiceOrder.Checked = false;

                            // -1 marks failure for the test after the loop, so the company script
                            // is not started.
                            count = -1;
                            break;
                        }
                    }
                    if (count != -1)
                    {
                        // Every typed company was found, so the client-side showcompany() script
                        // is started when the page loads.
                        ScriptManager.RegisterStartupScript(Page, GetType(), "showcompany", "showcompany();", true);
                        return;
                    }
                }


                else
                {
                    // Without a saved company list, service orders cannot be enabled at all.
                    ShowErrorMessage("Add Alteast one company in CompanyList and save before enable service order ");
                    chkServiceOrder.Checked = false;
                    chkConfirmServiceOrder.Enabled = false;
                    chkConfirmServiceOrder.Checked = false;
                    return;
                }

            }
            else
            {
                // Turning service orders off also clears and locks the confirmation option.
                chkConfirmServiceOrder.Enabled = false;
                chkConfirmServiceOrder.Checked = false;
            }

        }

        protected void chkbranchrestriction_CheckedChanged(object sender, EventArgs e)
        {
            //Description: When branch restriction is enabled, the active users without a service branch are shown so that one can be assigned to them.
            if (chkbranchrestriction.Checked)
            {
                // Looks up the current dealer's active users with role id 2 and a null
                // ServiceCenterCode. The request sets pagenumber and pagesize to "0" and leaves
                // orderby blank.
                UserInfo user = SessionHandler.CurrentUser;
                List<UserInfo> userlist = null;

                List<WhereClause> wherclauselist = new List<WhereClause>();
                WhereClauseList wcl = new WhereClauseList();
                WhereClause whereclause = null;

                whereclause = new WhereClause();
                whereclause.Key = "U.IsActive";
                whereclause.Value = "1";
                wherclauselist.Add(whereclause);
                WhereClause whereclausedealer = new WhereClause();
                whereclausedealer.Key = "U.DealerCode";
                whereclausedealer.Value = user.DealerCode;
                wherclauselist.Add(whereclausedealer);

                WhereClause whereclauserole = new WhereClause();
                whereclauserole.Key = "U.RoleId";
                whereclauserole.Value = "2";
                wherclauselist.Add(whereclauserole);

                WhereClause whereclauseboth = new WhereClause();
                // The "aditional" key carries a condition text instead of a column and value pair;
                // the user service receives it as written.
                whereclauseboth.Key = "aditional";
                whereclauseboth.Value = " U.ServiceCenterCode is NULL ";
                wherclauselist.Add(whereclauseboth);

                wcl.whereclauselist = wherclauselist.ToArray();
                Dictionary<string, string> obj = new Dictionary<string, string>();
                obj.Add("userid", user.UserId.ToString());
                obj.Add("accesstoken", user.AccessToken.ToString());
                obj.Add("pagenumber", "0");
                obj.Add("pagesize", "0");
                obj.Add("whereclause", JSONHelper.JsonSerializer<WhereClauseList>(wcl));
                obj.Add("orderby", " ");
                string sJSON = JSONHelper.DictionaryToJson(obj).Replace("}\"", "}");
                RestClient _restclient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, sJSON, "/user/get");
                String response = _restclient.MakeRequest();
                // An empty response is treated as no users found.
                if (response != "")
                {
                    userlist = JSONHelper.JsonDeserialize<List<UserInfo>>(response);
                }
                else
                {
                    userlist = null;
                }
                // If any such user exists, the client-side showusers() script is started and the
                // box is unchecked again. Branch restriction therefore stays off while such users
                // exist; when none are found the box stays checked.
                if (userlist != null && userlist.Count > 0)
                {
                    ScriptManager.RegisterStartupScript(Page, GetType(), "showusers", "showusers();", true);
                    chkbranchrestriction.Checked = false;
                }
            }

        }

        protected void chkSubmitInspection_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSubmitInspection.Checked)
            {
                // Rent-ready can be chosen only while inspection submission is on, and turning
                // submission off also clears it. BindConfigurations applies the same rule after
                // loading.
                chkrentready.Enabled = true;

            }
            else
            {
                chkrentready.Enabled = false;
                chkrentready.Checked = false;
            }
        }

        protected void chkidm_CheckedChanged(object sender, EventArgs e)
        {
            // Locks or unlocks the path boxes to match the IDM switch.
            switchIDMtoBHL();    
        }

        protected void chkrentalcontract_CheckedChanged(object sender, EventArgs e)
        {
            // Rental status updates depend on rental contracts: turning contracts off also clears
            // and locks the update option.
            if (chkrentalcontract.Checked)
            {
                chkretalstatusupdate.Enabled = true;

            }
            else
            {
                chkretalstatusupdate.Enabled = false;
                chkretalstatusupdate.Checked = false;

            }
        }
        protected void ddlserviceoffice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the header logo for the chosen company and office. Both values come from the
            // logo section's drop-downs, not from ddlCompany.
            string selectedCompany = ddlCompanyForLogo.SelectedItem.Value.ToString();
            string selectedserviceOffice = ddlserviceoffice.SelectedItem.Value.ToString();
            BindCompanyHeaderLogo(selectedCompany, selectedserviceOffice);
        }

        #endregion CheckBox Change Events

        #region Application Configuration Methods And Events
        /// <summary>
        /// Fetches the settings through getApplicationConfig, which also refreshes the session
        /// copy, and copies them into the controls; a null fetch changes nothing. Each flag goes
        /// through Convert.ToBoolean: null gives false, but text other than true or false throws.
        /// That exception lands in the catch and leaves the later controls unbound.
        /// </summary>
        private void BindConfigurations()
        {

            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                ApplicationConfig objSettings = null;
                objSettings = getApplicationConfig();

                if (objSettings != null)
                {
                    txtCompanyList.Text = objSettings.CompanyList;
                    chkImageMandatoy.Checked = Convert.ToBoolean(objSettings.IsImageMandatory);
                    chkmeterupdate.Checked = Convert.ToBoolean(objSettings.IsMeterUpdate);
                    chkcyclecount.Checked = Convert.ToBoolean(objSettings.IsCycleCount);
                    drpreportoptions.SelectedValue = objSettings.ReportSendingOption;
                    chkPDFSend.Checked = Convert.ToBoolean(objSettings.IsReportSend);
                    chkPDFView.Checked = Convert.ToBoolean(objSettings.IsReportView);
                    chkServiceOrder.Checked = Convert.ToBoolean(objSettings.GenerateServiceOrder);

                    chkSubmitInspection.Checked = Convert.ToBoolean(objSettings.SubmitInspectionInExtend);


                    // Order matters: BindCompany must fill ddlCompany before BindBHLPath reads its
                    // selected value. If the list has no items, SelectedItem is null and the rest
                    // of the binding stops in the catch.
                    BindCompany(objSettings.CompanyList);
                    BindBHLPath(ddlCompany.SelectedItem.Value.ToString());

                    chkexpiredunits.Checked = Convert.ToBoolean(objSettings.ShowExpiredUnit);

                    chkProceedCheckout.Checked = Convert.ToBoolean(objSettings.CheckoutRestrictOnMissingAttachments);
                    chkProceedCheckin.Checked = Convert.ToBoolean(objSettings.CheckinRestrictOnMissingAttachments);

                    chkconfiglookup.Checked = Convert.ToBoolean(objSettings.ShowConfigurationLookup);

                    // Loads the service offices, and through them the header logo, for the company
                    // chosen in the logo section.
                    BindServiceCenters(ddlCompanyForLogo.SelectedItem.Value.ToString());

                    chkEnableADAuthentication.Checked = Convert.ToBoolean(objSettings.ADAuthentication);
                    if (chkEnableADAuthentication.Checked)
                    {
                        // Only one of the two radio buttons is set here; neither is touched when
                        // AD is off.
                        if (Convert.ToBoolean(objSettings.IsPrincipalName))
                        {
                            rbuserPrincipalName.Checked = true;
                        }
                        else
                        {
                            rbsAMAccountName.Checked = true;
                        }
                    }
                    // The confirmation option can be used only while service orders are on; its
                    // checked state is set further down.
                    chkConfirmServiceOrder.Enabled = Convert.ToBoolean(objSettings.GenerateServiceOrder);
                    chkbranchrestriction.Checked = Convert.ToBoolean(objSettings.BranchRestriction);

                    chkrentready.Checked = Convert.ToBoolean(objSettings.ShowRentReady);

                    chkrentalcontract.Checked = Convert.ToBoolean(objSettings.RentalContract);
                    chkretalstatusupdate.Checked = Convert.ToBoolean(objSettings.EnableRentalContractUpdation);

                    chkidm.Checked = Convert.ToBoolean(objSettings.IsIDMEnabled);
                    chkidmuploadbyjob.Checked = Convert.ToBoolean(objSettings.EnableIDMUploadByJob);

                    // Must run after chkidm and chkidmuploadbyjob are loaded: with IDM off it
                    // clears chkidmuploadbyjob, replacing the stored value.
                    switchIDMtoBHL();

                    // Applies the same rule as chkSubmitInspection_CheckedChanged, so a stored
                    // rent-ready flag is dropped when submission is off.
                    if (chkSubmitInspection.Checked)
                    {
                        chkrentready.Enabled = true;
                    }
                    else
                    {
                        chkrentready.Enabled = false;
                        chkrentready.Checked = false;
                    }

                    if (chkServiceOrder.Checked)
                    {
                        chkConfirmServiceOrder.Checked = Convert.ToBoolean(objSettings.ConfirmServiceOrderGeneration);
                    }
                    else
                    {
                        chkConfirmServiceOrder.Checked = false;
                    }

                    if (chkrentalcontract.Checked)
                    {
                        chkretalstatusupdate.Checked = Convert.ToBoolean(objSettings.EnableRentalContractUpdation);
                    }
                    else
                    {
                        chkretalstatusupdate.Checked = false;
                    }



                    // With printing on, BindPrinter lists the printers and ticks the platform
                    // boxes, then the iOS and Windows boxes are locked, leaving only Android
                    // editable. With printing off, a "-Select-" placeholder is added if nothing is
                    // selected and then chosen; SavePrinterConfig skips the printer save on that
                    // value.
                    if (Convert.ToBoolean(objSettings.IsPrintEnabled))
                    {
                        BindPrinter();
                        chkIOS.Enabled = false;
                        chkWindows.Enabled = false;
                    }
                    else
                    {
                        if (ddlPrinter.SelectedItem == null)
                        {
                            ddlPrinter.Items.Insert(0, new ListItem("-Select-", "-Select-"));
                        }
                        ddlPrinter.SelectedIndex = 0;
                        ddlPrinter.Enabled = false;

                        chkAndroid.Enabled = false;
                        chkIOS.Enabled = false;
                        chkWindows.Enabled = false;
                    }
                    // With AD on, the stored LDAP path, user name and password go back into the
                    // inputs. The password goes into the value attribute, and Validatedata
                    // decrypts that text when the password was not changed.
                    if (chkEnableADAuthentication.Checked)
                    {
                        txtLDAPPath.Enabled = true;
                        txtADUsername.Enabled = true;
                        txtADPassword.Enabled = true;

                        rbuserPrincipalName.Enabled = true;
                        rbsAMAccountName.Enabled = true;

                        txtLDAPPath.Text = objSettings.LDAPPath;
                        txtADUsername.Text = objSettings.ADUserId;
                        txtADPassword.Attributes.Add("value", objSettings.ADPassword);

                    }
                    else
                    {
                        txtLDAPPath.Enabled = false;
                        txtADUsername.Enabled = false;
                        txtADPassword.Enabled = false;

                        rbuserPrincipalName.Enabled = false;
                        rbsAMAccountName.Enabled = false;

                        txtLDAPPath.Text = string.Empty;
                        txtADUsername.Text = string.Empty;
                        txtADPassword.Attributes.Add("value", string.Empty);
                    }
                    // A stored value of exactly empty shows the service's default value instead.
                    txtImgScalingFactor.Text = objSettings.ImgScalingFactor == string.Empty ? objSettings.DefaultImgScalingFactor : objSettings.ImgScalingFactor;
                    txtMinResolution.Text = objSettings.MinResolutionEdge == string.Empty ? objSettings.DefaultMinResolutionEdge : objSettings.MinResolutionEdge;

                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }

        }
        /// <summary>
        /// Builds both company drop-downs from the comma-separated list. Each starts with a Default
        /// entry of value "0", and the first real company is preselected. A list is rebuilt only
        /// while it has no selected item, so later calls keep the lists and selection. Example:
        /// "101,102" gives Default(0), 101 and 102, with 101 selected.
        /// </summary>
        private void BindCompany(string companies)
        {

            try
            {
                this.ViewState["k"] = 10;
                List<string> complist = new List<string>();
                if (ddlCompany.SelectedItem == null)
                {
                    ddlCompany.Items.Clear();
                    // A null list throws here after ddlCompany was cleared; the exception is only
                    // logged and both drop-downs stay empty.
                    complist = companies.Split(',').ToList();
                    ddlCompany.DataSource = complist;
                    ddlCompany.DataBind();
                    ddlCompany.Items.Insert(0, new ListItem("Default", "0"));
                    if (complist.Count > 0)
                    {
                        ddlCompany.SelectedIndex = 1;
                    }
                    else
                    {
                        ddlCompany.SelectedIndex = 0;
                    }
                }
                // complist is filled only inside the first block. If ddlCompany already had a
                // selection, this list would get just the Default entry.
                if (ddlCompanyForLogo.SelectedItem == null)
                {
                    ddlCompanyForLogo.Items.Clear();
                    ddlCompanyForLogo.DataSource = complist;
                    ddlCompanyForLogo.DataBind();
                    ddlCompanyForLogo.Items.Insert(0, new ListItem("Default", "0"));
                    if (complist.Count > 0)
                    {
                        ddlCompanyForLogo.SelectedIndex = 1;
                    }
                    else
                    {
                        ddlCompanyForLogo.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Fills the six path boxes for a company code. It uses the value under
        /// "&lt;name&gt;_&lt;company&gt;" when that key exists, otherwise the bare "&lt;name&gt;"
        /// key when ddlCompany is on Default, and otherwise leaves the box empty. It also
        /// re-applies the AD enable state, as BindCompanyHeaderLogo and
        /// chkEnableADAuthentication_CheckedChanged do.
        /// </summary>
        private void BindBHLPath(string company)
        {
            string defcheckinimagepath = string.Empty;
            string defcheckinreportpath = string.Empty;

            string definspectionimagepath = string.Empty;
            string definspectionreportpath = string.Empty;

            string defcheckoutimagepath = string.Empty;
            string defcheckoutreportpath = string.Empty;




            try
            {
                // configs starts as null on every request because the page object is new each
                // time. The first call in a request fetches the settings, and later calls in that
                // request reuse them.
                if (configs == null)
                {
                    UserInfo user = SessionHandler.CurrentUser;
                    configs = getApplicationConfig();
                }

                if (chkEnableADAuthentication.Checked)
                {
                    txtLDAPPath.Enabled = true;
                    txtADUsername.Enabled = true;
                    txtADPassword.Enabled = true;

                    rbuserPrincipalName.Enabled = true;
                    rbsAMAccountName.Enabled = true;
                }
                else
                {
                    txtLDAPPath.Enabled = false;
                    txtADUsername.Enabled = false;
                    txtADPassword.Enabled = false;

                    // With AD off, the password box's value attribute is emptied so the stored
                    // password is not written back into the page.
                    txtADPassword.Attributes.Add("value", string.Empty);

                    rbuserPrincipalName.Enabled = false;
                    rbsAMAccountName.Enabled = false;
                }


                // Example: company 101 looks for "InspectionReportPathinExtend_101"; for Default,
                // company "0", the bare "InspectionReportPathinExtend" key is read instead. The
                // Default test reads ddlCompany, not the company argument, which is the same value
                // when called from ddlCompany_SelectedIndexChanged.
                if (configs.InspectionReportPathinExtend != null && configs.InspectionReportPathinExtend.ContainsKey("InspectionReportPathinExtend_" + company))
                {
                    configs.InspectionReportPathinExtend.TryGetValue("InspectionReportPathinExtend_" + company, out definspectionreportpath);
                }
                else if (ddlCompany.SelectedItem.Value.ToString() == "0")
                {
                    configs.InspectionReportPathinExtend.TryGetValue("InspectionReportPathinExtend", out definspectionreportpath);
                }
                // The local starts out empty, so a company with no stored path clears the box
                // instead of keeping the previous company's text.
                txtinspectionreport.Text = definspectionreportpath;
                if (configs.InspectionImagesPathinExtend != null && configs.InspectionImagesPathinExtend.ContainsKey("InspectionImagesPathinExtend_" + company))
                {
                    configs.InspectionImagesPathinExtend.TryGetValue("InspectionImagesPathinExtend_" + company, out definspectionimagepath);
                }
                else if (ddlCompany.SelectedItem.Value.ToString() == "0")
                {
                    configs.InspectionImagesPathinExtend.TryGetValue("InspectionImagesPathinExtend", out definspectionimagepath);
                }
                txtinspectionimg.Text = definspectionimagepath;

                if (configs.CheckinReportPathinExtend != null && configs.CheckinReportPathinExtend.ContainsKey("CheckinReportPathinExtend_" + company))
                {
                    configs.CheckinReportPathinExtend.TryGetValue("CheckinReportPathinExtend_" + company, out defcheckinreportpath);
                }
                else if (ddlCompany.SelectedItem.Value.ToString() == "0")
                {
                    configs.CheckinReportPathinExtend.TryGetValue("CheckinReportPathinExtend", out defcheckinreportpath);
                }
                txtcheckinreport.Text = defcheckinreportpath;

                if (configs.CheckinImagesPathinExtend != null && configs.CheckinImagesPathinExtend.ContainsKey("CheckinImagesPathinExtend_" + company))
                {
                    configs.CheckinImagesPathinExtend.TryGetValue("CheckinImagesPathinExtend_" + company, out defcheckinimagepath);
                }
                else if (ddlCompany.SelectedItem.Value.ToString() == "0")
                {
                    configs.CheckinImagesPathinExtend.TryGetValue("CheckinImagesPathinExtend", out defcheckinimagepath);
                }
                txtcheckinimg.Text = defcheckinimagepath;


                if (configs.CheckoutReportPathinExtend != null && configs.CheckoutReportPathinExtend.ContainsKey("CheckoutReportPathinExtend_" + company))
                {
                    configs.CheckoutReportPathinExtend.TryGetValue("CheckoutReportPathinExtend_" + company, out defcheckoutreportpath);
                }
                else if (ddlCompany.SelectedItem.Value.ToString() == "0")
                {
                    configs.CheckoutReportPathinExtend.TryGetValue("CheckoutReportPathinExtend", out defcheckoutreportpath);
                }
                txtcheckoutreport.Text = defcheckoutreportpath;

                if (configs.CheckoutImagesPathinExtend != null && configs.CheckoutImagesPathinExtend.ContainsKey("CheckoutImagesPathinExtend_" + company))
                {
                    configs.CheckoutImagesPathinExtend.TryGetValue("CheckoutImagesPathinExtend_" + company, out defcheckoutimagepath);
                }
                else if (ddlCompany.SelectedItem.Value.ToString() == "0")
                {
                    configs.CheckoutImagesPathinExtend.TryGetValue("CheckoutImagesPathinExtend", out defcheckoutimagepath);
                }
                txtcheckoutimg.Text = defcheckoutimagepath;

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }

        }
        /// <summary>
        /// Asks the application service for the Report logo of a company and service office, and
        /// shows its "INSPECTIONIN" entry in imgInspectionLogo as a base64 JPEG data URI.
        /// SaveApplicationLogo later reads that Src back, so a logo shown here is sent again on
        /// save when no new file is uploaded.
        /// </summary>
        private void BindCompanyHeaderLogo(string company, string servicecenter)
        {
            string imageSource = string.Empty;
            string hederLogo = string.Empty;
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                Dictionary<string, string> obj = new Dictionary<string, string>();
                obj.Add("userid", user.UserId.ToString());
                obj.Add("accesstoken", user.AccessToken.ToString());
                obj.Add("dealercode", user.DealerCode);
                obj.Add("company", company);
                obj.Add("servicecenter", servicecenter);
                obj.Add("logotype", "Report");
                string sJSON = JSONHelper.DictionaryToJson(obj);
                RestClient _restclient = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, sJSON, "/logo/getlogo");
                String response = _restclient.MakeRequest();
                // applogos keeps the last response. An empty response sets it to null, and the
                // image is then left unchanged.
                if (response != "")
                {
                    applogos = JSONHelper.JsonDeserialize<ApplicationLogo>(response);

                }
                else
                {
                    applogos = null;
                }

                if (chkEnableADAuthentication.Checked)
                {
                    txtLDAPPath.Enabled = true;
                    txtADUsername.Enabled = true;
                    txtADPassword.Enabled = true;

                    rbuserPrincipalName.Enabled = true;
                    rbsAMAccountName.Enabled = true;
                }
                else
                {
                    txtLDAPPath.Enabled = false;
                    txtADUsername.Enabled = false;
                    txtADPassword.Enabled = false;

                    txtADPassword.Attributes.Add("value", string.Empty);

                    rbuserPrincipalName.Enabled = false;
                    rbsAMAccountName.Enabled = false;
                }
                if (applogos != null)
                {
                    if (applogos.InspectionHeaderLogo != null && applogos.InspectionHeaderLogo.ContainsKey("INSPECTIONIN"))
                    {
                        applogos.InspectionHeaderLogo.TryGetValue("INSPECTIONIN", out hederLogo);
                    }

                    // When the key is missing, the image source is cleared, and
                    // SaveApplicationLogo then has no shown logo to send again.
                    if (hederLogo != "")
                    {
                        // This prefix must match the text that SaveApplicationLogo strips to get
                        // the base64 back.
                        imageSource = "data:image/jpg;base64," + hederLogo;
                        imgInspectionLogo.Src = imageSource;
                    }
                    else
                    {
                        imgInspectionLogo.Src = "";
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        private void BindServiceCenters(string company)
        {
            //Description	: this method will invoke the service and shows the Service Centers dropdown

            try
            {
                // Company "0", Default, needs no service call: the office list is reset to a lone
                // Default entry and selected.
                if (company != "0")
                {
                    UserInfo user = SessionHandler.CurrentUser;
                    // A missing session user is replaced by an empty UserInfo so the request can
                    // still be built.
                    if (user == null)
                    {
                        user = new UserInfo();
                    }
                    List<ServiceCenter> serviceCenter = null;
                    List<String> companylist = new List<string>();
                    companylist.Add(company);
                    Dictionary<string, string> obj = new Dictionary<string, string>();
                    obj = new Dictionary<string, string>();
                    obj.Add("accesstoken", user.AccessToken);
                    obj.Add("userid", user.UserId.ToString());
                    obj.Add("extendemployeeid", String.Empty);
                    // The single company is sent as a serialized one-element list.
                    obj.Add("companylist", JSONHelper.JsonSerializer<List<string>>(companylist));
                    string sJSON = JSONHelper.DictionaryToJson(obj);
                    RestClient _restclient = new RestClient(Constants.TEMPLATE_SVC_EP, HttpVerb.POST, sJSON, "/servicecenter");
                    String response = _restclient.MakeRequest();
                    if (response != "")
                    {
                        serviceCenter = JsonConvert.DeserializeObject<List<ServiceCenter>>(response);
                    }
                    else
                    {
                        serviceCenter = null;
                    }

                    // On an empty response the office list is left as it was. Otherwise it is
                    // rebuilt with Default first, each item shows Value and carries Key, and the
                    // first real office is selected when at least one came back.
                    if (serviceCenter != null)
                    {

                        ddlserviceoffice.Items.Clear();
                        ddlserviceoffice.Items.Insert(0, new ListItem("Default", "0"));
                        foreach (ServiceCenter item in serviceCenter)
                        {
                            ddlserviceoffice.Items.Add(new ListItem(item.Value, item.Key));
                        }

                        if (serviceCenter.Count > 0)
                        {
                            ddlserviceoffice.SelectedIndex = 1;
                        }


                    }
                }
                else
                {
                    ddlserviceoffice.Items.Clear();
                    ddlserviceoffice.Items.Insert(0, new ListItem("Default", "0"));
                    ddlserviceoffice.SelectedIndex = 0;
                }

                // Runs after either branch with the office now selected. If the list has no items,
                // SelectedItem is null and the exception is only logged.
                BindCompanyHeaderLogo(company, ddlserviceoffice.SelectedItem.Value.ToString());


            }

            catch (System.Net.WebException webException)
            {
                ExceptionInfo error = ExceptionHandler.GetExceptionInfo(webException);

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Error and success messages share one div and label, so whichever is called last in a
        /// request is what the user sees.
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
        /// <summary>
        /// Checks the company list format and, when AD is on, tries the entered AD details against
        /// the directory. A failed first check does not stop the second. Both checks write to the
        /// same label, so when both fail only "Please enter valid AD details" shows.
        /// </summary>
        private bool Validatedata()
        {
            bool status = true;
            //To validate company list data
            var regEx = "^[0-9]{3}(\\,[0-9]{3})*$";

            // The pattern needs one or more three-digit codes separated by single commas:
            // "101,102" passes, while "101, 102", "1010" and an empty box fail.
            Match match = Regex.Match(txtCompanyList.Text, regEx);

            if (!match.Success)
            {
                ShowErrorMessage("Please enter valid Company List");
                status = false;
            }

            if (chkEnableADAuthentication.Checked)
            {
                try
                {
                    // With the flag at "1" the box holds a newly typed plain password. Otherwise
                    // it holds the stored value that BindConfigurations put there, which is
                    // decrypted first; a failed decrypt also ends in the catch below.
                    string password = string.Empty;

                    //Added for Password Encryption.
                    if (this.hdnADPwdChnd.Value == "1")
                    {
                        password = txtADPassword.Text;
                    }
                    else
                    {
                        password = Security.Decrypt(txtADPassword.Text);
                    }

                    DirectoryEntry entry = new DirectoryEntry(txtLDAPPath.Text.Trim(), txtADUsername.Text.Trim(), password);
                    entry.AuthenticationType = AuthenticationTypes.Secure;

                    DirectorySearcher dirSearch = new DirectorySearcher(entry);
                    dirSearch.Filter = "(&(objectClass=user)(objectCategory=person)(!(userAccountControl:1.2.840.113556.1.4.803:=2)))";
                    // FindOne makes the directory bind with these credentials, so a wrong path,
                    // user name or password throws and is reported by the catch.
                    SearchResult sr = dirSearch.FindOne();
                }
                catch (Exception)
                {
                    ShowErrorMessage("Please enter valid AD details");
                    status = false;

                    // The AD inputs are enabled again so the user can correct them on the returned
                    // page.
                    txtLDAPPath.Enabled = true;
                    txtADUsername.Enabled = true;
                    txtADPassword.Enabled = true;

                    rbuserPrincipalName.Enabled = true;
                    rbsAMAccountName.Enabled = true;
                }
            }

            return status;
        }
        /// <summary>
        /// Sends the inspection header logo for the company and office chosen in the logo
        /// drop-downs. A newly uploaded file is used first; otherwise the logo currently shown is
        /// sent again after stripping the data-URI prefix. With neither there is nothing to send
        /// and the method returns true. Any exception leaves the result false.
        /// </summary>
        private bool SaveApplicationLogo()
        {
            bool result = false;
            UserInfo userInfo = SessionHandler.CurrentUser;
            ApplicationLogo objApplicationLogo = new ApplicationLogo();

            try
            {

                Dictionary<string, string> obj = new Dictionary<string, string>();
                objApplicationLogo.InspectionHeaderLogo = new Dictionary<string, string>();
                if (fuInspectionLogo.HasFile)
                {
                    BinaryReader b = new BinaryReader(fuInspectionLogo.PostedFile.InputStream);
                    // Reads exactly ContentLength bytes and stores them base64-encoded under
                    // INSPECTIONIN, the key that BindCompanyHeaderLogo reads back.
                    byte[] binData = b.ReadBytes(fuInspectionLogo.PostedFile.ContentLength);
                    objApplicationLogo.InspectionHeaderLogo.Add("INSPECTIONIN", Convert.ToBase64String(binData));
                }
                else if (imgInspectionLogo.Src != "")
                {
                    objApplicationLogo.InspectionHeaderLogo.Add("INSPECTIONIN", imgInspectionLogo.Src.Replace("data:image/jpg;base64,", ""));
                }

                if (objApplicationLogo.InspectionHeaderLogo.Count > 0)
                {
                    obj.Add("userid", userInfo.UserId.ToString());
                    obj.Add("accesstoken", userInfo.AccessToken);
                    obj.Add("applogo", JSONHelper.JsonSerializer<ApplicationLogo>(objApplicationLogo));
                    obj.Add("dealercode", userInfo.DealerCode);
                    obj.Add("createdby", userInfo.UserName.ToString());
                    obj.Add("modifiedby", userInfo.UserName.ToString());
                    obj.Add("company", ddlCompanyForLogo.SelectedItem.Value.ToString());
                    // Office value "0" is the Default entry that BindServiceCenters puts first.
                    obj.Add("servicecenter", ddlserviceoffice.SelectedItem.Value.ToString());
                    obj.Add("logotype", "Report");
                    string sJSON = JSONHelper.DictionaryToJson(obj).Replace("}\"", "}");
                    RestClient _restclient = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, sJSON, "/logo/savelogo");
                    String response = _restclient.MakeRequest();
                    // An empty response means failure; any other response must deserialize to a
                    // bool.
                    if (response != "")
                    {
                        result = JSONHelper.JsonDeserialize<bool>(response);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception)
            {

            }
            return result;
        }
        /// <summary>
        /// Fetches the dealer's printer rows with a blank printer name and fills ddlPrinter with
        /// each distinct name once. bindplatform then ticks the platform boxes for the printer now
        /// selected. The rows stay in printerconfiglist for bindplatform.
        /// </summary>
        private void BindPrinter()
        {
            UserInfo user = SessionHandler.CurrentUser;
            Dictionary<string, string> obj = new Dictionary<string, string>();

            try
            {

                obj.Add("userid", user.UserId.ToString());
                obj.Add("accesstoken", user.AccessToken.ToString());
                obj.Add("dealercode", user.DealerCode);
                obj.Add("printername", " ");
                string sJSON = JSONHelper.DictionaryToJson(obj);
                RestClient _restclient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, sJSON, "/printerconfig/get");
                String response = _restclient.MakeRequest();
                if (response != "")
                {
                    printerconfiglist = JSONHelper.JsonDeserialize<List<PrinterConfig>>(response);
                }
                else
                {
                    printerconfiglist = null;
                }

                // An empty response leaves ddlPrinter as it was, and bindplatform is not called.
                if (printerconfiglist != null)
                {
                    List<string> plist = new List<string>();
                    // Rows can share a printer name, one per platform, so the names are
                    // de-duplicated before binding.
                    plist = printerconfiglist.Select(o => o.PrinterName).Distinct().ToList();
                    ddlPrinter.DataSource = plist;
                    ddlPrinter.DataBind();
                    bindplatform();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Sets the Android, iOS and Windows boxes from the rows whose name matches the selected
        /// printer, comparing platform names in lowercase. A platform with no matching row keeps
        /// its current box state. printerconfiglist must be non-null; BindPrinter checks this
        /// before calling.
        /// </summary>
        private void bindplatform()
        {
            for (int i = 0; i < printerconfiglist.Count; i++)
            {
                if (printerconfiglist[i].PrinterName == ddlPrinter.SelectedValue.ToString())
                {
                    if (printerconfiglist[i].Platform.ToString().ToLower() == "android")
                    {
                        chkAndroid.Checked = Convert.ToBoolean(printerconfiglist[i].IsActive);
                    }
                    if (printerconfiglist[i].Platform.ToString().ToLower() == "ios")
                    {
                        chkIOS.Checked = Convert.ToBoolean(printerconfiglist[i].IsActive);
                    }
                    if (printerconfiglist[i].Platform.ToString().ToLower() == "windows")
                    {
                        chkWindows.Checked = Convert.ToBoolean(printerconfiglist[i].IsActive);
                    }
                }
            }
        }

        /// <summary>
        /// Sends three rows for the selected printer, in the fixed order Android, IOS, Windows.
        /// Each row carries that platform's checkbox state. With only the "-Select-" placeholder
        /// listed nothing is sent and the result is true. Any exception leaves the result false.
        /// </summary>
        private bool SavePrinterConfig()
        {

            bool result = false;
            UserInfo userInfo = SessionHandler.CurrentUser;
            UserInfo loginUser = SessionHandler.CurrentUser;
            // One row per platform; the fixed indexes 0, 1 and 2 below depend on this count.
            int defcount = 3;
            try
            {
                // Printing is disabled: there is no printer to save.
                if (ddlPrinter.SelectedValue == "-Select-")
                {
                    return true;
                }
                List<PrinterConfig> lstPrinterconfig = new List<PrinterConfig>();
                for (int i = 0; i < defcount; i++)
                {
                    PrinterConfig pc = new PrinterConfig();
                    pc.DealerCode = loginUser.DealerCode;
                    pc.PrinterName = ddlPrinter.SelectedValue.ToString();
                    lstPrinterconfig.Add(pc);
                }
                lstPrinterconfig[0].IsActive = Convert.ToBoolean(chkAndroid.Checked);
                lstPrinterconfig[0].Platform = "Android";
                lstPrinterconfig[1].IsActive = Convert.ToBoolean(chkIOS.Checked);
                lstPrinterconfig[1].Platform = "IOS";
                lstPrinterconfig[2].IsActive = Convert.ToBoolean(chkWindows.Checked);
                lstPrinterconfig[2].Platform = "Windows";

                Dictionary<string, string> obj = new Dictionary<string, string>();
                // save the printer configuration
                obj.Add("userid", userInfo.UserId.ToString());
                obj.Add("accesstoken", userInfo.AccessToken);
                obj.Add("printerconfiglist", JSONHelper.JsonSerializer<List<PrinterConfig>>(lstPrinterconfig));
                // Where the serialized list sits inside quotes as "[...]", both quotes are removed
                // so printerconfiglist is sent as a JSON array.
                string sJSON = JSONHelper.DictionaryToJson(obj).Replace("]\"", "]").Replace("\"[", "[");
                RestClient _restclient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, sJSON, "/printerconfig/save");
                String response = _restclient.MakeRequest();
                if (response != "")
                {
                    result = Convert.ToBoolean(JSONHelper.JsonDeserialize<string>(response)); // the service answers "True" or "False"
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception)
            {

            }
            return result;

        }

        /// <summary>
        /// With IDM on, the six path boxes are locked and the upload-by-job option becomes
        /// available. With IDM off, the paths can be edited again and upload-by-job is cleared and
        /// locked.
        /// </summary>
        private void switchIDMtoBHL()
        {

            if (chkidm.Checked)
            {
                txtinspectionreport.Enabled = false;
                txtinspectionimg.Enabled = false;
                txtcheckinreport.Enabled = false;
                txtcheckinimg.Enabled = false;
                txtcheckoutreport.Enabled = false;
                txtcheckoutimg.Enabled = false;
                chkidmuploadbyjob.Enabled = true;
            }
            else
            {
                txtinspectionreport.Enabled = true;
                txtinspectionimg.Enabled = true;
                txtcheckinreport.Enabled = true;
                txtcheckinimg.Enabled = true;
                txtcheckoutreport.Enabled = true;
                txtcheckoutimg.Enabled = true;
                chkidmuploadbyjob.Checked = false;
                chkidmuploadbyjob.Enabled = false;
            }
        }

        /// <summary>
        /// Unchecks service orders when a company in the stored list lacks a non-empty ID under
        /// "ChargeableJobCodeID_&lt;company&gt;" or "NonChargeableJobCodeID_&lt;company&gt;"; it
        /// never checks the box. Example: list "101,102" with both IDs for 101 but no chargeable
        /// entry for 102 unchecks at 102 and stops. The confirmation option then follows the
        /// service-order box.
        /// </summary>
        protected void serviceordercheck(object sender, EventArgs e)
        {

            try
            {
                List<string> res = new List<string>();
                UserInfo user = SessionHandler.CurrentUser;
                ApplicationConfig objSettings = null;
                objSettings = getApplicationConfig();

                // A null settings fetch skips the company check; only the confirmation sync below
                // runs.
                if (objSettings != null)
                {
                    if (objSettings.CompanyList != null)
                    {
                        res = objSettings.CompanyList.Split(',').ToList();
                    }
                    foreach (string company in res)
                    {

                        string defchargablejobcodeid = string.Empty;
                        if ((objSettings.ChargeableJobCodeID != null) && (objSettings.ChargeableJobCodeID.ContainsKey("ChargeableJobCodeID_" + company)))
                        {
                            objSettings.ChargeableJobCodeID.TryGetValue("ChargeableJobCodeID_" + company, out defchargablejobcodeid);
                            if ((defchargablejobcodeid == null) || (defchargablejobcodeid == ""))
                            {
                                chkServiceOrder.Checked = false;
                                break;
                            }
                        }
                        else
                        {
                            chkServiceOrder.Checked = false;
                            break;
                        }



                        string defnonchargablejobcodeid = string.Empty;
                        if ((objSettings.NonChargeableJobCodeID != null) && (objSettings.NonChargeableJobCodeID.ContainsKey("NonChargeableJobCodeID_" + company)))
                        {
                            objSettings.NonChargeableJobCodeID.TryGetValue("NonChargeableJobCodeID_" + company, out defnonchargablejobcodeid);
                            if ((defnonchargablejobcodeid == null) || (defnonchargablejobcodeid == ""))
                            {
                                chkServiceOrder.Checked = false;
                                break;
                            }
                        }
                        else
                        {
                            chkServiceOrder.Checked = false;
                            break;
                        }

                    }
                }
                if (chkServiceOrder.Checked)
                {
                    chkConfirmServiceOrder.Enabled = true;
                }
                else
                {
                    chkConfirmServiceOrder.Enabled = false;
                    chkConfirmServiceOrder.Checked = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// Fetches the dealer's settings and, on a non-empty response, also stores them in
        /// SessionHandler.AppConfigs, which chkServiceOrder_CheckedChanged and btnSave_Click depend
        /// on. Returns null for an empty response or any exception, and in that case leaves the
        /// session copy untouched.
        /// </summary>
        private ApplicationConfig getApplicationConfig()
        {
            UserInfo user = SessionHandler.CurrentUser;
            ApplicationConfig objSettings = null;
            try
            {
                Dictionary<string, string> obj = new Dictionary<string, string>();
                // A null session user throws here; the catch logs it and the method returns null.
                obj.Add("userid", user.UserId.ToString());
                obj.Add("accesstoken", user.AccessToken.ToString());
                obj.Add("dealercode", user.DealerCode);
                string sJSON = JSONHelper.DictionaryToJson(obj);
                RestClient _restclient = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, sJSON, "/applicationconfiguration");
                String response = _restclient.MakeRequest();
                if (response != "")
                {
                    objSettings = JSONHelper.JsonDeserialize<ApplicationConfig>(response);
                    SessionHandler.AppConfigs = objSettings;

                }
                else
                {
                    objSettings = null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
            return objSettings;
        }
        #endregion Application Configuration Methods And Events

        /// <summary>
        /// Turning AD off locks the LDAP path, user name and password and also empties them.
        /// Turning it on only unlocks them, so earlier text returns only when the page is rebound
        /// from the stored settings.
        /// </summary>
        protected void chkEnableADAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnableADAuthentication.Checked)
            {
                txtLDAPPath.Enabled = true;
                txtADUsername.Enabled = true;
                txtADPassword.Enabled = true;

                rbuserPrincipalName.Enabled = true;
                rbsAMAccountName.Enabled = true;
            }
            else
            {
                txtLDAPPath.Enabled = false;
                txtADUsername.Enabled = false;
                txtADPassword.Enabled = false;

                rbuserPrincipalName.Enabled = false;
                rbsAMAccountName.Enabled = false;

                txtLDAPPath.Text = string.Empty;
                txtADUsername.Text = string.Empty;
                txtADPassword.Attributes.Add("value", string.Empty);
            }
        }
    }
}
