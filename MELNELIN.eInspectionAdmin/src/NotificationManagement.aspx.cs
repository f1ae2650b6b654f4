/*
 * Loads the stored notification settings from REST services into an admin web page and saves the
 * edited settings back. On first load, the application configuration fills the SMS and SMTP fields
 * and the company list. Binding the company list loads the service offices, then the To, CC and
 * SMS fields for check-in, inspection and check-out, and then the country-code list. The
 * authorization grid is bound from a separate mail service. The shared countrycode field carries
 * the dial code from the notification lookup to the country dropdown, so BindCountryCode must run
 * after bindnotificationdata to preselect an entry. Saving posts three separate payloads and
 * reports success only when all three replies are true.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Linq;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using Newtonsoft.Json;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    public partial class NotificationManagement : BasePage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// JSON request body shared by BindServiceCenters, bindgrid and btnSave_Click; each
        /// rebuilds it before its call, so it only ever holds the last body built.
        /// </summary>
        private string param = string.Empty;
        /// <summary>
        /// Parameter map reused the same way as param. bindnotificationdata, getApplicationConfig
        /// and btnTestEmail_Click declare their own local copies instead.
        /// </summary>
        Dictionary<string, string> inputParameters = null;
        string callfor = string.Empty;
        string userid = string.Empty;
        /// <summary>
        /// Dial code read from the notification records (for example "+44") and later matched
        /// against the country dropdown. btnSave_Click overwrites it with "+" and the selected
        /// dropdown value.
        /// </summary>
        string countrycode = string.Empty;

        protected DefaultProfile Profile
        {
            get
            {
                // The as cast yields null, not an exception, when the current profile is not a
                // DefaultProfile.
                return HttpContext.Current.Profile as DefaultProfile;
            }
        }

        protected HttpApplication ApplicationInstance
        {
            get { return this.Context.ApplicationInstance; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                Page.Title = "eInspection - Notification Setup";
                // Hidden on every request, so a status message appears only on the response to the
                // postback that set it.
                divMessage.Visible = false;
                // Binding runs only on the first request. On a postback the values the user typed
                // survive until the click handlers read them.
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

        /// <summary>
        /// This function will Bind configurations
        /// </summary>
        private void BindConfigurations()
        {
            // Any exception, including a failed Convert.ToBoolean on an unexpected text value, is
            // logged here. Fields after the failing line are then left unbound.
            try
            {
                UserInfo authenticatedUser = SessionHandler.CurrentUser;
                ApplicationConfig appConfig = null;
                // A null result, from an empty reply or a failed call, leaves every field and list
                // on the page untouched.
                appConfig = getApplicationConfig();

                if (appConfig != null)
                {
                    BindCompany(appConfig.CompanyList);
                    // Convert.ToBoolean reads "True" or "False" in any case and turns null into
                    // false. Any other text throws a FormatException.
                    chkissmssend.Checked = Convert.ToBoolean(appConfig.IsSMSSend);
                    txtSMTPServer.Text = appConfig.SMTPServer;
                    txtSMTPPort.Text = appConfig.SMTPPort;
                    chkSMTPSSLEnabled.Checked = Convert.ToBoolean(appConfig.SMTPSSLEnabled);
                    txtAdminEmail.Text = appConfig.AdminEmail;
                    txtSMTPUserName.Text = appConfig.SMTPUsername;
                    txtFromEmail.Text = appConfig.FromEmailAddress;
                    // The grid and the country list are bound only when a configuration came back.
                    // The country list was usually bound already through BindCompany, and this
                    // second pass rebuilds it.
                    bindgrid();
                    BindCountryCode();
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// This function will Bind Company
        /// </summary>
        private void BindCompany(string companies)
        {

            try
            {

                List<string> companylist = new List<string>();
                // BINDING COMPANY
                if (ddlCompany.SelectedItem == null)
                {
                    ddlCompany.Items.Clear();
                    // A comma-separated value such as "A,B" becomes ["A","B"]. A null value throws
                    // here, and the exception is logged in the catch below.
                    companylist = companies.Split(',').ToList<string>();
                    // BIND COMPANY NAMES
                    ddlCompany.DataSource = companylist;
                    ddlCompany.DataBind();
                    // "Default" with value "0" is added after DataBind so it stays at index 0. For
                    // "A,B" the list becomes Default, A, B.
                    ddlCompany.Items.Insert(0, new ListItem("Default", "0"));
                    if (companylist.Count > 0)
                    {
                        // Index 1 is the first real company, "A" in the example above, so the page
                        // opens on a company rather than on Default.
                        ddlCompany.SelectedIndex = 1;
                    }
                    else
                    {
                        ddlCompany.SelectedIndex = 0;
                    }

                    string company = ddlCompany.SelectedItem.Value.ToString();
                    BindServiceCenters(company);
                }


            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// This function will Bind Service Centers
        /// </summary>
        private void BindServiceCenters(string company)
        {
            try
            {

                // Value "0" is the Default entry, which has no service offices. The dropdown is
                // emptied, and the notification fields are still rebound below.
                if (company != "0")
                {

                    UserInfo authenticatedUser = SessionHandler.CurrentUser;
                    if (authenticatedUser == null)
                    {
                        // With no session user, an empty UserInfo is used so the request can still
                        // be built, carrying that object's default token and id.
                        authenticatedUser = new UserInfo();
                    }

                    List<ServiceCenter> serviceCenters = null;
                    string retJSON = string.Empty;
                    List<string> companies = new List<string>();
                    companies.Add(company);

                    inputParameters = new Dictionary<string, string>();
                    inputParameters.Add("accesstoken", authenticatedUser.AccessToken);
                    inputParameters.Add("userid", authenticatedUser.UserId.ToString());
                    inputParameters.Add("extendemployeeid", "");
                    // The one-company list is serialized to JSON text and stored as a string value
                    // inside the outer JSON body.
                    inputParameters.Add("companylist", JSONHelper.JsonSerializer<List<string>>(companies));
                    param = JSONHelper.DictionaryToJson(inputParameters);
                    RestClient restClient = new RestClient(Constants.TEMPLATE_SVC_EP, HttpVerb.POST, param, "/servicecenter");
                    retJSON = restClient.MakeRequest();

                    // An empty reply leaves serviceCenters null, and the existing dropdown items
                    // are kept unchanged.
                    if (retJSON != "")
                    {
                        serviceCenters = JsonConvert.DeserializeObject<List<ServiceCenter>>(retJSON);
                    }
                    else
                    {
                        serviceCenters = null;
                    }


                    if (serviceCenters != null)
                    {
                        ddlserviceoffice.Items.Clear();
                        foreach (ServiceCenter sc in serviceCenters)
                        {
                            // Each center shows its Value as the display text and submits its Key
                            // as the item value. That Key is later sent as serviceofficecode.
                            ddlserviceoffice.Items.Add(new ListItem(sc.Value, sc.Key));
                        }
                    }


                }
                else
                {
                    ddlserviceoffice.Items.Clear();
                }

                // Runs for both the Default and the company branch, so the notification fields
                // always follow the current company and service office.
                bindnotificationdata();

            }
            catch (WebException webEx)
            {
                ExceptionHandler.GetExceptionInfo(webEx);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        private void bindnotificationdata()
        {
            // These lookups run before the try block. If no item is selected, the exception goes
            // to the caller's handler. Example: company "0" sends serviceofficecode "0", while
            // company "A" sends the selected office's Key.
            String strcompany = ddlCompany.SelectedItem.Value.ToString();
            String strservicecenter="0";
            if (strcompany == "0")
            {
                strservicecenter = "0";
            }
            else
            {
                strservicecenter = ddlserviceoffice.SelectedItem.Value.ToString();
            }

            UserInfo authenticatedUser = SessionHandler.CurrentUser;
            List<Notification> noti = null;
            try
            {
                Dictionary<string, string> inputParameters = new Dictionary<string, string>();
                inputParameters.Add("userid", authenticatedUser.UserId.ToString());
                inputParameters.Add("accesstoken", authenticatedUser.AccessToken.ToString());
                inputParameters.Add("dealercode", authenticatedUser.DealerCode);
                inputParameters.Add("company", strcompany);
                inputParameters.Add("serviceofficecode", strservicecenter);

                string param=JSONHelper.DictionaryToJson(inputParameters);
                RestClient restClient = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, param, "/notification/getnotificationinfo");
                string retJSON = restClient.MakeRequest();

                if (retJSON != "")
                {
                    noti = JSONHelper.JsonDeserialize<List<Notification>>(retJSON);
                }
                else
                {
                    noti = null;
                }



                // Fields are cleared before a returned list is applied, so an activity missing
                // from the list shows empty fields.
                if (noti != null)
                {
                    txtcheckinemailto.Text = string.Empty;
                    txtcheckinemailcc.Text = string.Empty;
                    txtcheckinsms.Text = string.Empty;
                    txtinspectionemailto.Text = string.Empty;
                    txtinspectionemailcc.Text = string.Empty;
                    txtinspectionsms.Text = string.Empty;
                    txtcheckoutemailto.Text = string.Empty;
                    txtcheckoutemailcc.Text = string.Empty;
                    txtcheckoutsms.Text = string.Empty;
                    // Activities other than "1", "2" and "4" are ignored. When a code repeats, the
                    // later record overwrites the earlier one, and countrycode ends up with the
                    // last matched record's value.
                    foreach (Notification not in noti)
                    {
                        if (not.Activity == "1")
                        {
                            txtcheckinemailto.Text = not.EmailAddressTo.ToString();
                            txtcheckinemailcc.Text = not.EmailAddressCC.ToString();
                            txtcheckinsms.Text = not.SMSNumber.ToString();
                            countrycode = not.CountryCode.ToString();

                        }
                        if (not.Activity == "2")
                        {
                            txtinspectionemailto.Text = not.EmailAddressTo.ToString();
                            txtinspectionemailcc.Text = not.EmailAddressCC.ToString();
                            txtinspectionsms.Text = not.SMSNumber.ToString();
                            countrycode = not.CountryCode.ToString();
                        }
                        if (not.Activity == "4")
                        {
                            txtcheckoutemailto.Text = not.EmailAddressTo.ToString();
                            txtcheckoutemailcc.Text = not.EmailAddressCC.ToString();
                            txtcheckoutsms.Text = not.SMSNumber.ToString();
                            countrycode = not.CountryCode.ToString();
                        }
                    }
                }
                else
                {
                    // An empty reply clears all nine fields, the same as a reply with no matching
                    // activities.
                    txtcheckinemailto.Text = string.Empty;
                    txtcheckinemailcc.Text = string.Empty;
                    txtcheckinsms.Text = string.Empty;
                    txtinspectionemailto.Text = string.Empty;
                    txtinspectionemailcc.Text = string.Empty;
                    txtinspectionsms.Text = string.Empty;
                    txtcheckoutemailto.Text = string.Empty;
                    txtcheckoutemailcc.Text = string.Empty;
                    txtcheckoutsms.Text = string.Empty;
                }

                // The country list is rebuilt after countrycode has been updated, so the dropdown
                // preselects the dial code just loaded.
                BindCountryCode();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }


        }

        /// <summary>
        /// This function will Get Configurations
        /// </summary>
        private ApplicationConfig getApplicationConfig()
        {
            // Posts the user's id, token and dealer code and deserializes the reply. A non-empty
            // reply is also cached in SessionHandler.AppConfigs. The method returns null on an
            // empty reply or on any exception, which is logged, so callers must check the result.
            UserInfo authenticatedUser = SessionHandler.CurrentUser;

            ApplicationConfig appConfig = null;
            try
            {
                Dictionary<string, string> inputParameters = new Dictionary<string, string>();
                inputParameters.Add("userid", authenticatedUser.UserId.ToString());
                inputParameters.Add("accesstoken", authenticatedUser.AccessToken.ToString());
                inputParameters.Add("dealercode", authenticatedUser.DealerCode);

                string json = JSONHelper.DictionaryToJson(inputParameters);
                RestClient restClient = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, json, "/applicationconfiguration");
                string retJSON = restClient.MakeRequest();

                if (retJSON != "")
                {
                    appConfig = JSONHelper.JsonDeserialize<ApplicationConfig>(retJSON);
                    SessionHandler.AppConfigs = appConfig;
                }
                else
                {
                    appConfig = null;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
            return appConfig;


        }

        private void BindCountryCode()
        {
            List<NationInfo> nationList = new List<NationInfo>();
            try
            {
                // The request is sent with a null body.
                RestClient restClient = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, null, "/get/countrycode");
                string retJSON = restClient.MakeRequest();

                if (retJSON != "")
                {
                    nationList = JSONHelper.JsonDeserialize<List<NationInfo>>(retJSON);
                }
                else
                {
                    nationList = null;
                }

                if (nationList != null)
                {

                    ddlcountrycode.Items.Clear();
                    foreach (NationInfo n in nationList)
                    {
                        // Each entry shows "Name (+code)" and stores the bare code as its value.
                        // For example, "+44" appears as "... (+44)" with value "44".
                        ddlcountrycode.Items.Add(new ListItem(n.CountryName + " (+" + n.DailingCode + ")", n.DailingCode));

                        if (countrycode != null && countrycode != "")
                        {
                            // The leading "+" is stripped once, because the dropdown values have
                            // none. "+44" becomes "44", and later iterations see "44" unchanged.
                            if (countrycode[0].ToString() == "+")
                            {
                                countrycode = countrycode.Substring(1);
                            }
                            ddlcountrycode.Items.FindByValue(countrycode);
                            // Runs after each item is added, so the selection lands on the match
                            // as soon as it exists in the list and stays on it.
                            ddlcountrycode.SelectedIndex = ddlcountrycode.Items.IndexOf(ddlcountrycode.Items.FindByValue(countrycode));
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        private void bindgrid()
        {
            // Reads the authorization rows from the mail service and turns each activity code into
            // the label shown in the grid. btnSave_Click maps these labels back to codes when it
            // reads the grid.
            List<NotificationAuthorization> auth= new List<NotificationAuthorization>();
            List<NotificationAuthorization> ngv = new List<NotificationAuthorization>();
            try
            {
                UserInfo authenticatedUser = SessionHandler.CurrentUser;
                if (authenticatedUser == null)
                {
                    authenticatedUser = new UserInfo();
                }
                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", authenticatedUser.AccessToken);
                inputParameters.Add("username", authenticatedUser.UserName.ToString());
                inputParameters.Add("dealercode", authenticatedUser.DealerCode);
                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient restClient = new RestClient(Constants.MAIL_SVC_EP, HttpVerb.POST, param, "/get/notificationauthorization");
                string retJSON = restClient.MakeRequest();

                if (retJSON != "")
                {
                    auth = JSONHelper.JsonDeserialize<List<NotificationAuthorization>>(retJSON);
                }
                else
                {
                    auth = null;
                }

                if (auth != null)
                {
                    foreach (NotificationAuthorization not in auth)
                    {
                        // A fresh row is built instead of reusing the reply object. Codes other
                        // than "1", "2" and "4" leave Activity unset.
                        NotificationAuthorization n = new NotificationAuthorization();
                        if (not.Activity == "1")
                        {
                            n.Activity = "CHECKIN";
                        }
                        if (not.Activity == "2")
                        {
                            n.Activity = "INSPECTION";
                        }
                        if (not.Activity == "4")
                        {
                            n.Activity = "CHECKOUT";
                        }
                        n.AuthorizedPerson = not.AuthorizedPerson;
                        // Rows whose person is exactly "User" get Visibility false. Every other
                        // person gets true.
                        if (n.AuthorizedPerson == "User")
                        {
                            n.Visibility = false;
                        }
                        else
                        {
                            n.Visibility = true;
                        }
                        n.IsAllowToGetMail = not.IsAllowToGetMail;
                        n.IsAllowToGetSMS = not.IsAllowToGetSMS;
                        ngv.Add(n);
                    }
                    // The grid is rebound only when the reply is non-empty. Otherwise it keeps the
                    // rows it already had.
                    grvNotificationList.DataSource = ngv;
                    grvNotificationList.DataBind();
                }
            }
            catch (WebException webEx)
            {
                ExceptionHandler.GetExceptionInfo(webEx);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }




        /// <summary>
        /// This function will return the error messages
        /// </summary>
        /// <param name="errorMessage"></param>
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                divMessage.Visible = true;
                // Uses the error styling and a cross icon. ShowSuccessMessage uses the same
                // elements with success styling and a check icon.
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
        /// This function will return the success messages
        /// </summary>
        /// <param name="successMessage"></param>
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
        /// This function will bind the service centers of the selected company
        /// </summary>
        protected void ddlCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedCompany = string.Empty;
            try
            {
                selectedCompany = ddlCompany.SelectedItem.Value.ToString();
                // Choosing Default ("0") hides and disables the service-office dropdown, because
                // btnSave_Click and bindnotificationdata send "0" for the office in that case.
                if (selectedCompany == "0")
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
                // Reloads the offices for the new company, and through them the notification
                // fields and country list.
                BindServiceCenters(selectedCompany);
                txtinspectionemailto.Focus();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }

        /// <summary>
        /// This function will save notification setting
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            UserInfo authenticatedUser = SessionHandler.CurrentUser;
            bool result = false;
            bool res = false;
            bool resnotifpref = false;

            string company = string.Empty;
            string serviceCenter = string.Empty;

            List<Notification> notificationlist = new List<Notification>();
            List<NotificationAuthorization> notificationauthorizationlist = new List<NotificationAuthorization>();

            ApplicationConfig appConfig = null;
            // The configuration is fetched fresh, so the save sends the stored object with only
            // the page's fields replaced. A null result makes the next assignments throw, and the
            // exception is shown and logged.
            appConfig = getApplicationConfig();
            try
            {
                company = ddlCompany.SelectedItem.Value.ToString();
                if (company == "0")
                {
                    serviceCenter = "0";
                }
                else
                {
                    serviceCenter = ddlserviceoffice.SelectedItem.Value.ToString();
                }
                // The selected bare dial code gets a "+" prefix. The same value is sent for all
                // three activities.
                countrycode = "+" + ddlcountrycode.SelectedValue.ToString();
                appConfig.IsSMSSend = chkissmssend.Checked.ToString();
                appConfig.SMTPServer = txtSMTPServer.Text;
                appConfig.SMTPPort = txtSMTPPort.Text;
                appConfig.SMTPSSLEnabled = chkSMTPSSLEnabled.Checked.ToString();
                appConfig.AdminEmail = txtAdminEmail.Text;
                appConfig.SMTPUsername = txtSMTPUserName.Text;
                // An empty password box falls back to the password of the configuration just
                // fetched, or to an empty string. The chosen value is then passed through
                // Security.Encrypt before it is sent.
                string smtpPassword = string.IsNullOrEmpty(txtSMTPPassword.Text) ? (appConfig.SMTPPassword ?? string.Empty) : txtSMTPPassword.Text;
                appConfig.SMTPPassword = Security.Encrypt(smtpPassword);
                appConfig.FromEmailAddress = txtFromEmail.Text;


                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("userid", authenticatedUser.UserId.ToString());
                inputParameters.Add("accesstoken", authenticatedUser.AccessToken);
                inputParameters.Add("appConfig", JSONHelper.JsonSerializer<ApplicationConfig>(appConfig));
                inputParameters.Add("dealercode", authenticatedUser.DealerCode);
                inputParameters.Add("createdby", authenticatedUser.UserName.ToString());
                inputParameters.Add("modifiedby", authenticatedUser.UserName.ToString());

                param = JSONHelper.DictionaryToJson(inputParameters);
                RestClient restClient = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, param, "/config/saveconfig");
                string retJSON = restClient.MakeRequest();

                result = false;
                if (retJSON != "")
                {
                    // The reply must deserialize to a Boolean. Any other text throws and skips the
                    // remaining two saves.
                    result = JSONHelper.JsonDeserialize<Boolean>(retJSON);
                }
                else
                {
                    result = false;
                }

                // One record is built for each activity, always in the order check-in "1",
                // inspection "2", check-out "4", and each one takes its text from its own three
                // fields.
                Notification nott = new Notification();
                nott.EmailAddressTo = txtcheckinemailto.Text.ToString();
                nott.EmailAddressCC = txtcheckinemailcc.Text.ToString();
                nott.SMSNumber = txtcheckinsms.Text.ToString();
                nott.Activity = "1";
                nott.CountryCode = countrycode;
                notificationlist.Add(nott);

                Notification not1 = new Notification();
                not1.EmailAddressTo = txtinspectionemailto.Text.ToString();
                not1.EmailAddressCC = txtinspectionemailcc.Text.ToString();
                not1.SMSNumber = txtinspectionsms.Text.ToString();
                not1.Activity = "2";
                not1.CountryCode = countrycode;
                notificationlist.Add(not1);


                Notification not2 = new Notification();
                not2.EmailAddressTo = txtcheckoutemailto.Text.ToString();
                not2.EmailAddressCC = txtcheckoutemailcc.Text.ToString();
                not2.SMSNumber = txtcheckoutsms.Text.ToString();
                not2.Activity = "4";
                not2.CountryCode = countrycode;
                notificationlist.Add(not2);


                ApplicationConfig appconfig = new ApplicationConfig();
                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("userid", authenticatedUser.UserId.ToString());
                inputParameters.Add("accesstoken", authenticatedUser.AccessToken);
                inputParameters.Add("notificationlist", JSONHelper.JsonSerializer<List<Notification>>(notificationlist));
                inputParameters.Add("dealercode", authenticatedUser.DealerCode);
                inputParameters.Add("createdby", authenticatedUser.UserName.ToString());
                inputParameters.Add("modifiedby", authenticatedUser.UserName.ToString());
                inputParameters.Add("company", company);  
                // The company and service office set the scope for the saved records. With Default
                // selected, both are "0".
                inputParameters.Add("serviceofficecode", serviceCenter); 
                param = JSONHelper.DictionaryToJson(inputParameters);
                // DictionaryToJson stores the serialized list as a quoted string. Dropping the
                // quote before "[" and after "]" sends it as a raw JSON array instead.
                param=param.Replace("]\"","]").Replace("\"[","[");
                restClient = new RestClient(Constants.APPLICATION_SVC_EP, HttpVerb.POST, param, "/notification/savenotificationinfo");
                string theResult = restClient.MakeRequest();

                if (theResult != "")
                {
                    resnotifpref = JSONHelper.JsonDeserialize<Boolean>(theResult);
                }
                else
                {
                    resnotifpref = false;
                }

                // Rebuilds the authorization list from the grid's checkboxes and literals. The
                // labels CHECKIN, CHECKOUT and INSPECTION map back to the codes "1", "4" and "2".
                foreach (GridViewRow dr in grvNotificationList.Rows)
                {
                    if (dr.RowType == DataControlRowType.DataRow)
                    {
                        NotificationAuthorization notifauth = new NotificationAuthorization();
                        notifauth.IsAllowToGetMail = ((CheckBox)dr.FindControl("chkisallowtogetmail")).Checked;
                        notifauth.IsAllowToGetSMS = ((CheckBox)dr.FindControl("chkisallowtogetsms")).Checked;
                        notifauth.AuthorizedPerson = ((Literal)dr.FindControl("litperson")).Text.ToString();
                        string lblactivity = ((Literal)dr.FindControl("litactivity")).Text.ToString();
                        if (lblactivity == "CHECKIN")
                        {
                            notifauth.Activity = "1";
                        }
                        else if (lblactivity == "CHECKOUT")
                        {
                            notifauth.Activity = "4";
                        }
                        else if (lblactivity == "INSPECTION")
                        {
                            notifauth.Activity = "2";
                        }
                        notificationauthorizationlist.Add(notifauth);
                    }
                }

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("username", authenticatedUser.UserName.ToString());
                inputParameters.Add("accesstoken", authenticatedUser.AccessToken);
                inputParameters.Add("notificationauthorization", JSONHelper.JsonSerializer<List<NotificationAuthorization>>(notificationauthorizationlist));
                inputParameters.Add("dealercode", authenticatedUser.DealerCode);
                param = JSONHelper.DictionaryToJson(inputParameters);
                // The same unquoting as above turns the authorization list into a JSON array.
                param = param.Replace("]\"", "]").Replace("\"[", "[");
                restClient = new RestClient(Constants.MAIL_SVC_EP, HttpVerb.POST, param, "/save/notificationauthorization");
                string theResult2 = restClient.MakeRequest();

                if (theResult2 != "")
                {
                    res = JSONHelper.JsonDeserialize<Boolean>(theResult2);
                }
                else
                {
                    res = false;
                }
                // All three saves (configuration, notifications and authorizations) must return
                // true. Each one is posted even if an earlier one returned false.
                if (result && res != false && resnotifpref != false)
                {
                    // Refreshes the cached SessionHandler.AppConfigs with the saved values. The
                    // return value is not used.
                    getApplicationConfig(); //SessionHandler.AppConfigs

                    ShowSuccessMessage("Notification Setting saved successfully");

                    // Rebinds the SMTP fields, grid and country list from the services. The
                    // company list is kept because a company is already selected.
                    BindConfigurations();
                }
                else
                {
                    ShowErrorMessage("Notification Setting couldn't be saved, Please try again!");
                }
            }
            catch (WebException webEx)
            {
                MELNELIN.eInspection.Entities.ExceptionInfo exceptionInfo = ExceptionHandler.GetExceptionInfo(webEx);
                // Shows the message extracted from the web exception.
                ShowErrorMessage(exceptionInfo.ExceptionMessage);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }

        protected void ddlserviceoffice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the three activities' fields and the country list for the newly chosen
            // service office.
            bindnotificationdata();
        }
        /// <summary>
        /// This function will reload the setting page 
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Replaces the SMTP, SMS, grid and country fields with the stored values, which
                // discards unsaved edits to those fields.
                BindConfigurations();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }

        }

        /// <summary>
        /// This function will sent test email
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        protected void btnTestEmail_Click(object sender, EventArgs e)
        {
            try
            {
                // Only validators in the "TestEmail" group are checked, so the rest of the
                // settings form does not block a test send.
                Page.Validate("TestEmail");
                if (Page.IsValid)
                {
                    Button theEmailButton = (Button)sender;
                    UserInfo authenticatedUser = SessionHandler.CurrentUser;
                    bool result = false;

                    Dictionary<string, string> inputparam = new Dictionary<string, string>();
                    inputparam.Add("userid", authenticatedUser.UserId.ToString());
                    inputparam.Add("dealercode", authenticatedUser.DealerCode.ToString());
                    // The address is trimmed before sending. The stored configuration is not sent;
                    // only the user id, dealer code and address go to the user service.
                    inputparam.Add("testemail", txtTestEmail.Text.Trim());
                    
                    string param = JSONHelper.DictionaryToJson(inputparam);
                    RestClient restClient = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/user/sendtestemail");
                    string retJSON = restClient.MakeRequest();

                    if (retJSON != "")
                    {
                        // The reply is read as true or false. Any other reply throws
                        // and is only logged, with no message shown.
                        result = JSONHelper.JsonDeserialize<bool>(retJSON);
                    }
                    else
                    {
                        result = false;
                    }

                    // An empty reply counts as a failure and shows the error message.
                    if (result)
                    {
                        ShowSuccessMessage("Test email sent successfully");
                    }
                    else
                    {
                        ShowErrorMessage("Test email couldn't be sent, Please try again!");
                    }
                }
            }
            catch (WebException webEx)
            {
                ExceptionHandler.GetExceptionInfo(webEx);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }


    }
}
