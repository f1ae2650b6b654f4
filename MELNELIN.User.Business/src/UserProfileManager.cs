extern alias eInspectionUserData;
using MELNELIN.eInfra.DiagnosticsSetup;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Text;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using Newtonsoft.Json;
using MELNELIN.eSales.Utilities;
using MELNELIN.eSales.Entities;
using MELNELIN.Tenant.Data;
using System.Configuration;
using MELNELIN.User.Data;
using MELNELIN.ExceptionHandler.Business;
using InspectionUserData = eInspectionUserData::MELNELIN.User.Data.User;



namespace MELNELIN.User.Business
{
    public partial class UserProfileManager
    {
        private InspectionUserData inspectiondata;
        /// <summary>
        /// Data-access object shared by the user, role, edition, language and settings methods.
        /// Each of them creates it on first use, so one manager instance reuses a single Data.User
        /// across calls.
        /// </summary>
        private Data.User data;
        /// <summary>
        /// Tenant helper used by the key-vault methods and created on first use by whichever of
        /// them runs first; GetLinks builds its own local helper instead.
        /// </summary>
        private Tenant.Data.TenantDataHelper tenantdata;
        /// <summary>
        /// Profile object shared by GetUserProfileDetails and UpdateUserDetails. Both edit this one
        /// instance and return it, so values set by one call, such as FontSize or ServerUrl, stay
        /// visible in later results from the same manager.
        /// </summary>
        private UserInfo User;
        private int startrow;
        private int endrow;
        /// <summary>
        /// Creates a user when userid is "0" and updates that user otherwise, returning three
        /// strings: index 0 is "true" or "false", index 1 a message for the caller, and index 2 an
        /// error code from the license service. The numeric and boolean parameters arrive as
        /// strings and are parsed with Convert, so a non-numeric roleid, modifiedby or userid, or
        /// an isactive other than "true"/"false", throws and ends in the outer catch with index 0
        /// "false". companylist and usercompanylist are comma-separated, and an empty string yields
        /// a one-item list holding "".
        /// </summary>
        public List<string> SaveUserDetails(string firstname, string lastname, string username, string emailid, string roleid,
                                      string isactive, string modifiedby, string userid, string companylist, string usercompanylist, string userlanguage, string datalanguage, string edition ,string oldedition)
        {
            // Starts as ["false", "", ""]; later steps overwrite only the slots they set, so a
            // blank slot means no message or no code.
            List<string> errorOccured = new List<string>();
            errorOccured.Add("false");
            errorOccured.Add("");
            errorOccured.Add("");
            UserInfo u = new UserInfo();
            bool isnewuser = false;
            
             try
            {                ApplicationConfigManager appConfigMg = new ApplicationConfigManager();
                ApplicationConfig appConfig = appConfigMg.GetApplicationConfig();
                if (data == null)
                {
                    data = new Data.User();
                }

                // The id "0" marks a new user. It decides both the license request name and
                // whether a registration mail goes out.
                if (userid == "0") { isnewuser = true; }
                u.FirstName = firstname;
                u.LastName = lastname;
                u.UserName = username;
                u.EmailId = emailid;
                u.RoleId = Convert.ToInt32(roleid);
                u.IsActive = Convert.ToBoolean(isactive);
                u.ModifiedBy = Convert.ToInt32(modifiedby);
                u.CompanyList = companylist.Split(',').ToList();
                u.UserCompanyList = usercompanylist.Split(',').ToList();
                u.UserId = Convert.ToInt32(userid);
                // A fresh random password is generated and encrypted on every call, new user or
                // not. For a new user this is the value the registration mail later decrypts and
                // shows.
                u.Password = Security.Encrypt(GenerateNewPassword());
                u.UserFullName = u.FirstName + " " + u.LastName;
                u.LanguageCode = userlanguage;
                u.DataLanguageCode = datalanguage;
                u.Edition = edition;

                // The license service is consulted only when it is enabled in configuration and
                // the edition actually changes. IsLMSEnabled is compared as lower-cased text, so
                // only a value printing as "true" in any casing counts. When edition equals
                // oldedition, the user is saved directly even with the service enabled.
                if (appConfig.IsLMSEnabled.ToString().ToLower() == "true" && edition!=oldedition)
                {
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    // A new user asks for a seat in the given edition with request "Adduser". An
                    // existing user asks to move from oldedition to edition with
                    // "changelicensetype", so the service sees both codes.
                    if (isnewuser)
                    {
                        dictionary.Add("EditionCode", edition);
                        dictionary.Add("RequestName", "Adduser");
                    }
                    else
                    {
                        dictionary.Add("EditionCode", oldedition);
                        dictionary.Add("RequestName", "changelicensetype");
                        dictionary.Add("NewEditionCode", edition);
                    }
                    string LMSserviceUrl = appConfig.LMSservice.ToString();
                    // The common fields name the customer, environment and application from
                    // configuration, plus the user name and the acting user (modifiedby). The
                    // whole dictionary becomes one flat JSON object posted to the ValidateLicense
                    // operation.
                    dictionary.Add("CustomerCode", appConfig.LMSCustomerCode.ToString());
                    dictionary.Add("EnvironmentCode", appConfig.LMSEnvironmentCode.ToString());
                    dictionary.Add("ApplicationCode", appConfig.LMSApplicationCode.ToString());
                    dictionary.Add("AppUser", u.UserName);
                    dictionary.Add("RequestBy", modifiedby);
                    string jsonstringdata = JSONHelper.DictionaryToJson(dictionary);
                    RestClient restClient = new RestClient(LMSserviceUrl, HttpVerb.POST, jsonstringdata, "ValidateLicense");
                    LMSResponse response=new LMSResponse();
                    string jsonresult=restClient.MakeRequest();
                    // An empty reply counts as the service being unavailable. The message is set,
                    // but response stays the freshly constructed LMSResponse rather than null, so
                    // the checks below still run on that object.
                    if (jsonresult != "")
                    {
                        response = JSONHelper.JsonDeserialize<LMSResponse>(jsonresult);
                    }
                    else
                    {
                        // Both branches set the same text, so new and existing users see one
                        // message when the service gives no reply.
                        if (isnewuser)
                        {
                           
                            errorOccured[1] = "e-Fenrerix License Manage services are currently unavailable. Please try again later.";
                        }
                        else
                        {
                            errorOccured[1] = "e-Fenrerix License Manage services are currently unavailable. Please try again later.";
                        }
                    }
                    // Only a reply with result 1 can lead to a save. A null response can only come
                    // from JsonDeserialize returning null for a non-empty reply, because response
                    // starts out non-null.
                    if (response!=null && response.result == 1)
                    {
                        // "do not validate", "warn" and an empty type allow the save, compared
                        // without regard to case. Any other type returns the service's
                        // errorMessage and errorCode in slots 1 and 2 without touching the
                        // database. A null validationType throws here and lands in the outer
                        // catch.
                        if(response.validationType.ToLower() == "do not validate" || response.validationType.ToLower() == "warn" || response.validationType.ToLower() == "")
                        {
                            try
                            {
                                // The data layer returns the stored user's id. It replaces the
                                // parsed userid, so u holds the real id after a create.
                                u.UserId = Convert.ToInt32(data.SaveUserDetails(u));
                                errorOccured[0] = "true";
                                // With "warn" the save still counts as success, but slot 1 carries
                                // an over-the-contract warning that includes HTML line break and
                                // spacing markup for display.
                                if(response.validationType.ToLower() == "warn")
                                {
                                    errorOccured[1] = "User was created successfully, but you have exceeded the Contract (Bought) license count!<br>&nbsp&nbsp&nbsp Please contact your account manager to avoid issues with billing.";
                                }
                            }
                            catch (Exception ex)
                            {
                                // The seat was already validated before the save failed, so the
                                // same JSON is posted to RevertValidatedLicense to undo it. Slot 1
                                // keeps the database error unless the revert call gets no reply,
                                // in which case the service-unavailable text replaces it. Index 0
                                // stays "false".
                                errorOccured[1] = ex.Message;
                                RestClient revertRestClient=new RestClient(LMSserviceUrl, HttpVerb.POST, jsonstringdata, "RevertValidatedLicense");
                                jsonresult= revertRestClient.MakeRequest();
                                if (jsonresult != "")
                                {
                                    response = JSONHelper.JsonDeserialize<LMSResponse>(jsonresult);
                                }
                                else
                                {
                                    errorOccured[1] = "e-Fenrerix License Manage services are currently unavailable. Please try again later.";
                                }
                            }
                            // BeginInvoke runs SendRegistrationMails on a thread-pool thread and
                            // no EndInvoke is called, so this method returns without waiting. Mail
                            // errors are handled only inside SendRegistrationMails.
                            if(isnewuser)
                            {
                                SendMailAsync smail = new SendMailAsync(this.SendRegistrationMails);
                                smail.BeginInvoke(u, null, null);
                                
                            }
                            
                        }
                        else
                        {
                            errorOccured[1] = response.errorMessage;
                            errorOccured[2] = response.errorCode;
                        }
                    }
                    else if (response==null)
                    {
                        errorOccured[1] = "e-Fenrerix License Manage services are currently unavailable. Please try again later.";
                    }
                    else
                    {
                        errorOccured[1] = response.errorMessage;
                       
                        errorOccured[2] = response.errorCode;
                    }
                }
                else
                {
                    // Without the license check (service disabled, or edition unchanged), the user
                    // is saved directly, and a new user gets the registration mail in the same
                    // background way.
                    u.UserId = Convert.ToInt32(data.SaveUserDetails(u));

                    errorOccured[0] = "true";
                    if (isnewuser)
                    {
                        SendMailAsync smail = new SendMailAsync(this.SendRegistrationMails);
                        smail.BeginInvoke(u, null, null);
                    }
                }
             }
            catch (Exception ex)
            {
                // Any exception from parsing, the service call or the save ends here. Success is
                // forced to "false" and, if no message was set yet, the service-unavailable text
                // is used; this means a parse failure with the service disabled also reports that
                // text. Exception details are not kept.
                errorOccured[0] = "false";
                if(errorOccured[1] == "")
                {
                    errorOccured[1] = "e-Fenrerix License Manage services are currently unavailable. Please try again later.";
                }
            }

            return errorOccured;

        }
        /// <summary>
        /// Produces the plain-text initial password by calling GeneratePassword: 8 characters,
        /// exactly one of them taken from the special set. Exceptions pass straight to the caller.
        /// </summary>
        private String GenerateNewPassword()
        {
            string password = "";

            try
            {
                

                // Calling the function to Generate 8 character 
                // password with One Non Alphanumeric Character
                password = GeneratePassword(8, 1);

            }

            // if an exception occurred then catch it
            catch (Exception ex)
            {
                // throw the Exception
                throw;
                
            }
            return password;
        }

        /// <summary>
        /// Returns one page of users matching the filters. pagenumber, pagesize and orderby go to
        /// the data layer unchanged, while the filter list is first turned into SQL condition text.
        /// Every returned item carries the same TotalRecords, taken from the first cell of the
        /// second result table, so the caller can page without a separate count. No rows gives an
        /// empty list.
        /// </summary>
        public List<UserInfo> GetUsers(String pagenumber, String pagesize, WhereClauseList whereclause, String orderby)
        {
            List<UserInfo> users = new List<UserInfo>();

            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }

                DataSet ds = data.GetAllUsers(pagenumber, pagesize, GetQueryString(whereclause), orderby);

                // Table 0 holds the user rows. Table 1, when it has a row, holds the total count
                // across all pages; with no row the count stays 0.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    Int32 Count = 0;
                    if(ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                    {
                        Count = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                    }
                    for (int count = 0; count < ds.Tables[0].Rows.Count; count++)
                    {
                        UserInfo u = new UserInfo();

                        u.FirstName = ds.Tables[0].Rows[count]["FirstName"].ToString();
                        u.LastName = ds.Tables[0].Rows[count]["LastName"].ToString();
                        // Ids, role ids and flags go through ToString before Convert, so a DBNull
                        // in these columns becomes "" and throws a FormatException, which the
                        // catch rethrows. Only ModifiedBy maps DBNull and "" to 0.
                        u.UserId = Convert.ToInt32(ds.Tables[0].Rows[count]["UserID"].ToString());
                        u.UserName = ds.Tables[0].Rows[count]["UserName"].ToString();
                        u.IsActive = Convert.ToBoolean(ds.Tables[0].Rows[count]["IsActive"].ToString());
                        // Missing login and logout times become "" instead of the text of DBNull.
                        u.LastLoggedIn = ds.Tables[0].Rows[count]["LastLoggedInTime"] != DBNull.Value ? ds.Tables[0].Rows[count]["LastLoggedInTime"].ToString() : "";
                        u.LastLoggedOut = ds.Tables[0].Rows[count]["LastLoggedOutTime"] != DBNull.Value ? ds.Tables[0].Rows[count]["LastLoggedOutTime"].ToString() : "";
                        u.CreatedOn = ds.Tables[0].Rows[count]["CreatedOn"].ToString();
                        u.CreatedBy = Convert.ToInt32(ds.Tables[0].Rows[count]["CreatedBy"]);
                        u.CreatedByUser = ds.Tables[0].Rows[count]["CreatedByUser"].ToString();
                        u.ModifiedBy = ds.Tables[0].Rows[count]["ModifiedBy"] != DBNull.Value && ds.Tables[0].Rows[count]["ModifiedBy"].ToString() != String.Empty
                                      ? Convert.ToInt32(ds.Tables[0].Rows[count]["ModifiedBy"].ToString()) : 0;
                        u.ModifiedByUser = ds.Tables[0].Rows[count]["ModifiedByUser"].ToString();
                        u.ModifiedOn = ds.Tables[0].Rows[count]["ModifiedOn"].ToString();
                        u.EmailId = ds.Tables[0].Rows[count]["EmailId"].ToString();
                        u.RoleId = Convert.ToInt32(ds.Tables[0].Rows[count]["RoleId"].ToString());
                        u.RoleName = ds.Tables[0].Rows[count]["RoleName"].ToString();
                        // Comma-separated lists are split as stored, so an empty column gives a
                        // one-item list holding "".
                        u.CompanyList = ds.Tables[0].Rows[count]["CompanyList"].ToString().Split(',').ToList();
                        u.UserCompanyList = ds.Tables[0].Rows[count]["UserCompanyList"].ToString().Split(',').ToList();
                        u.UserFullName = u.FirstName + " " + u.LastName;
                        u.CanDelete = Convert.ToBoolean(ds.Tables[0].Rows[count]["CanDelete"].ToString());
                        u.TotalRecords = Count;
                        u.Edition = ds.Tables[0].Rows[count]["Edition"].ToString();
                        u.EditionName= ds.Tables[0].Rows[count]["EditionName"].ToString();
                        users.Add(u);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return users;

        }

        /// <summary>
        /// Looks up a single user by a raw SQL condition passed straight to the data layer, using
        /// page "0", size "0" and no ordering, and reads only the first matching row. Unlike
        /// GetUsers, it also returns the stored encrypted password and both language codes. When
        /// nothing matches, it returns an empty UserInfo rather than null, so callers test fields
        /// such as UserName.
        /// </summary>
        public UserInfo GetUserDetails(String whereClause)
        {
            UserInfo user = new UserInfo();

            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }
                DataSet ds = data.GetAllUsers("0", "0", whereClause, "");

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // An empty instance was already created above. This fresh one replaces it only
                    // when a row exists.
                    user = new UserInfo();
                    user.FirstName = ds.Tables[0].Rows[0]["FirstName"].ToString();
                    user.LastName = ds.Tables[0].Rows[0]["LastName"].ToString();
                    user.UserId = Convert.ToInt32(ds.Tables[0].Rows[0]["UserID"].ToString());
                    user.Password = ds.Tables[0].Rows[0]["Password"].ToString();
                    user.UserName = ds.Tables[0].Rows[0]["UserName"].ToString();
                    user.IsActive = Convert.ToBoolean(ds.Tables[0].Rows[0]["IsActive"].ToString());
                    user.CreatedBy = Convert.ToInt32(ds.Tables[0].Rows[0]["CreatedBy"].ToString());
                    user.CreatedByUser = ds.Tables[0].Rows[0]["CreatedByUser"].ToString();
                    user.CreatedOn = ds.Tables[0].Rows[0]["CreatedOn"].ToString();
                    user.ModifiedBy = ds.Tables[0].Rows[0]["ModifiedBy"] != DBNull.Value && ds.Tables[0].Rows[0]["ModifiedBy"].ToString() != String.Empty
                                      ? Convert.ToInt32(ds.Tables[0].Rows[0]["ModifiedBy"].ToString()) : 0;
                    user.ModifiedByUser = ds.Tables[0].Rows[0]["ModifiedByUser"].ToString();
                    user.ModifiedOn = ds.Tables[0].Rows[0]["ModifiedOn"].ToString();
                    user.LastLoggedIn = ds.Tables[0].Rows[0]["LastLoggedInTime"] != DBNull.Value ? ds.Tables[0].Rows[0]["LastLoggedInTime"].ToString() : "";
                    user.LastLoggedOut = ds.Tables[0].Rows[0]["LastLoggedOutTime"] != DBNull.Value ? ds.Tables[0].Rows[0]["LastLoggedOutTime"].ToString() : "";
                    user.EmailId = ds.Tables[0].Rows[0]["EmailId"].ToString();
                    user.RoleId = Convert.ToInt32(ds.Tables[0].Rows[0]["RoleId"].ToString());
                    user.RoleName = ds.Tables[0].Rows[0]["RoleName"].ToString();
                    user.CompanyList = ds.Tables[0].Rows[0]["CompanyList"].ToString().Split(',').ToList();
                    user.UserFullName = user.FirstName + " " + user.LastName;
                    user.UserCompanyList = ds.Tables[0].Rows[0]["UserCompanyList"].ToString().Split(',').ToList();
                    user.LanguageCode = ds.Tables[0].Rows[0]["LanguageCode"].ToString();
                    user.DataLanguageCode = ds.Tables[0].Rows[0]["DataLanguageCode"].ToString();
                    user.Edition= ds.Tables[0].Rows[0]["Edition"].ToString();
                    user.EditionName= ds.Tables[0].Rows[0]["EditionName"].ToString();
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return user;

        }

        /// <summary>
        /// Returns 1 when the user exists, the stored password decrypts to oldpassword, and the new
        /// one has been saved; otherwise returns 0, including for an unknown user. The user-name
        /// check ignores case, so "ADMIN" matches a stored "admin", and the update uses the stored
        /// spelling of the name. Exceptions from the data layer are not caught here.
        /// </summary>
        public Int32 ChangePassword(String username, String oldpassword, String newpassword)
        {
            Int32 out_result = 0;
            UserInfo u = new UserInfo();

            if (data == null)
            {
                data = new Data.User();
            }
            DataSet ds = data.ValidateUser(username);

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["UserName"].ToString().ToLower() == username.ToLower()
                    && Security.Decrypt(ds.Tables[0].Rows[0]["Password"].ToString()) == oldpassword)
                {
                    // The new password is stored encrypted, and the same encrypted value goes into
                    // u so the confirmation mail can decrypt and include it.
                    data.ChangePassword(Security.Encrypt(newpassword), ds.Tables[0].Rows[0]["UserName"].ToString());
                    u.UserName = username;
                    u.Password = Security.Encrypt(newpassword);
                    u.UserFullName = ds.Tables[0].Rows[0]["FirstName"].ToString() + " " + ds.Tables[0].Rows[0]["LastName"].ToString();
                    u.EmailId = ds.Tables[0].Rows[0]["EmailId"].ToString();
                    out_result = 1;
                }
                else
                    out_result = 0;

                // The confirmation mail goes out on a background thread only after a successful
                // change, and its outcome does not affect the returned 1.
                if (out_result == 1)
                {
                    SendMailAsync smail = new SendMailAsync(this.SendChangePWDMail);
                    smail.BeginInvoke(u, null, null);

                }

            }

            return out_result;

        }

        /// <summary>
        /// Mails the user's current password to the registered address and returns a message for
        /// display: success, mail failure, or invalid user name. The name is embedded in a SQL
        /// string literal with each single quote doubled, so ab'c becomes 'ab''c'. The stored
        /// password travels inside the UserInfo, and SendForgotPWDMail decrypts it. Exceptions are
        /// rethrown instead of being returned as text.
        /// </summary>
        public String ForgotPassword(String username)
        {
            String result = String.Empty;
            try
            {
                String odataFilter = String.Empty;
                odataFilter = "U.UserName = '" + username.Replace("'", "''") + "'";

                UserInfo u = GetUserDetails(odataFilter);

                // GetUserDetails never returns null, so an unknown name shows up as an empty
                // UserName.
                if (u.UserName != null && u.UserName != String.Empty)
                {

                    MailSender ms = new MailSender();
                    if (SendForgotPWDMail(u))
                    {                        
                        result = "Password has been mailed to your registered email address.";
                    }
                    else
                    {
                        result = "Mail couldn't be sent, Please try again!";
                    }

                }
                else
                    result = "Invalid username, Please enter valid username.";

                
            }
            catch (Exception ex)
            {
                result = ex.Message;
                throw;
            }

            return result;

        }

        /// <summary>
        /// Returns the configured company codes split on commas; an empty setting gives one ""
        /// entry. Exceptions from reading the configuration are rethrown.
        /// </summary>
        public List<String> GetCompanyList(String accesstoken)
        {
            List<String> cmplist = new List<String>();
            ApplicationConfigManager appConfigMg = new ApplicationConfigManager();

            try
            {
                cmplist = appConfigMg.GetApplicationConfig().CompanyList.Split(',').ToList();

              
            }
            catch (Exception ex)
            {
                throw;
            }

            return cmplist;

        }

        /// <summary>
        /// Pages through roles the same way GetUsers pages users: the filter list becomes SQL
        /// condition text, table 0 supplies the roles, and the first cell of table 1 supplies the
        /// total count copied onto each role. Creator and modifier ids stay as text here, so a
        /// DBNull becomes "" instead of failing.
        /// </summary>
        public List<UserRole> GetRoles(String pagenumber, String pagesize, WhereClauseList whereclause, String orderby)
        {
            List<UserRole> roles = new List<UserRole>();

            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }
                String queryString = GetQueryString(whereclause);
                DataSet ds = data.GetRoles(pagenumber, pagesize,queryString, orderby); 

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    Int32 Count = 0;
                    if(ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                    {
                        Count = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                    }
                    for (int count = 0; count < ds.Tables[0].Rows.Count; count++)
                    {
                        UserRole u = new UserRole();

                        u.RoleId = Convert.ToInt32(ds.Tables[0].Rows[count]["RoleId"].ToString());
                        u.RoleName = ds.Tables[0].Rows[count]["RoleName"].ToString();
                        u.RoleDescription = ds.Tables[0].Rows[count]["RoleDescription"].ToString();
                        u.CreatedBy = ds.Tables[0].Rows[count]["CreatedBy"].ToString();
                        u.CreatedByUser = ds.Tables[0].Rows[count]["CreatedByUser"].ToString();
                        u.ModifiedBy = ds.Tables[0].Rows[count]["ModifiedBy"].ToString();
                        u.ModifiedByUser = ds.Tables[0].Rows[count]["ModifiedByUser"].ToString();
                        u.CreatedOn = ds.Tables[0].Rows[count]["CreatedOn"].ToString();
                        u.ModifiedOn = ds.Tables[0].Rows[count]["ModifiedOn"].ToString();
                        u.IsActive = Convert.ToBoolean(ds.Tables[0].Rows[count]["IsActive"].ToString());
                        u.TotalRecords = Count;
                        roles.Add(u);
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }

            return roles;

        }

        /// <summary>
        /// Reads the forgot-password and change-password links. They come from the key-vault
        /// dictionary when key vault is enabled for the tenant, and from appSettings otherwise. A
        /// missing key throws: KeyNotFoundException from the dictionary, or NullReferenceException
        /// from appSettings. No other ApplicationConfig field is set.
        /// </summary>
        public ApplicationConfig GetLinks()
        {
            ApplicationConfig appconfig = new ApplicationConfig();

            try
            {
                Dictionary<string,string> keyvaultvalues = new Dictionary<string, string>();
                TenantDataHelper tenantData = new TenantDataHelper();
                bool keyvaultEnabled = tenantData.EnableKeyVault();
                if (keyvaultEnabled)
                {
                    keyvaultvalues = tenantData.GetKeyVaultAppConfig();
                }
                appconfig.ForgotPwdLink = keyvaultEnabled ? keyvaultvalues["ForgotPwdLink"] : ConfigurationManager.AppSettings["ForgotPwdLink"].ToString();
                appconfig.ChangePwdLink = keyvaultEnabled ? keyvaultvalues["ChangePwdLink"] : ConfigurationManager.AppSettings["ChangePwdLink"].ToString();
               
              
            }
            catch (Exception)
            {
                throw;
            }

            return appconfig;

        }

        /// <summary>
        /// Fills the shared User object with the given user name and access token plus fixed
        /// profile values: a fixed server URL, a 30 KM search radius, font size 10 and a single
        /// fixed company code. It then returns that same instance. Nothing is read from storage,
        /// and the trace masks the token.
        /// </summary>
        public UserInfo GetUserProfileDetails(String accesstoken, String username)
        {
            TraceUtils.TraceMethodEntry("GetUserProfileDetails_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - accesstoken:***" + Environment.NewLine
                                         + "username:" + username + Environment.NewLine);


            try
            {
                if (User == null)
                {
                    User = new UserInfo();
                }

                User.UserName = username;
                User.ServerUrl = "http://203.0.113.10:8100/";
                User.SearchRadius = 30; 
                User.DistanceUnit = "KM";
                User.FontSize = 10;
                User.AccessToken = accesstoken;
                User.CompanyList = "760".Split(',').ToList();

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetUserProfileDetails_UserProfileManager");

            return User;

        }
        /// <summary>
        /// Overwrites radius, unit, token, name and company list on the shared User object and
        /// returns it. Fields not passed in, such as FontSize or ServerUrl, keep whatever an
        /// earlier call set, or their defaults on a new instance. companylist is comma-separated,
        /// and a null value throws.
        /// </summary>
        public UserInfo UpdateUserDetails(String accesstoken, String username, Int32 searchradius, String distanceunit, String companylist)
        {
            TraceUtils.TraceMethodEntry("UpdateUserDetails_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - accesstoken:***" + Environment.NewLine+ "searchradius:" + searchradius + 
                                         Environment.NewLine + "distanceunit:" + distanceunit + Environment.NewLine + "companylist:" + companylist + Environment.NewLine);


            try
            {
                if (User == null)
                {
                    User = new UserInfo();
                }


                User.SearchRadius = searchradius;
                User.DistanceUnit = distanceunit;
                User.AccessToken = accesstoken;
                User.UserName = username;
                User.CompanyList = companylist.Split(',').ToList();
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("UpdateUserDetails_UserProfileManager");

            return User;

        }

        /// <summary>
        /// Resends the registration mail for a user id synchronously, returning 1 when
        /// SendRegistrationMails reports success and 0 otherwise. The id is an Int32, so the filter
        /// "U.UserId=" plus the number holds only digits and an optional sign. GetUserDetails
        /// returns an empty object rather than null, so an unknown id still reaches
        /// SendRegistrationMails with empty fields, and its true or false decides the result.
        /// </summary>
        public Int32 ResendRegEmail(Int32 emailemployeeid)
        {
            Int32 result = 0;
            TraceUtils.TraceMethodEntry("ResendRegEmail_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - username:" + emailemployeeid);


            try
            {
                String odataFilter = String.Empty;
                odataFilter = "U.UserId=" + emailemployeeid;

                UserInfo u = GetUserDetails(odataFilter);

                if (u != null)
                {
                    if (SendRegistrationMails(u))
                    {
                        result = 1;
                    }
                    else
                        result = 0;
                    
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                result = 0;
                throw;
            }

            TraceUtils.TraceMethodExit("GetUserProfileDetails_UserProfileManager");

            return result;

        }
        /// <summary>
        /// Returns 1 when the data layer finds at least one row for the user name and 0 otherwise.
        /// Exceptions are traced and rethrown.
        /// </summary>
        public Int32 IsUserExists(String userName)
        {
            Int32 result = 0;
            TraceUtils.TraceMethodEntry("ResendRegEmail_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - username:" + userName);

            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }
                DataSet ds = data.IsUserExists(userName);

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    result = 1;
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                result = 0;
                throw;
            }

            TraceUtils.TraceMethodExit("GetUserProfileDetails_UserProfileManager");

            return result;

        }
        /// <summary>
        /// Works like IsUserExists but for a role name: any row in the first table means 1.
        /// </summary>
        public Int32 IsRoleExists(String roleName)
        {
            Int32 result = 0;
            TraceUtils.TraceMethodEntry("IsRoleExists_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - rolename:" + roleName);

            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }
                DataSet ds = data.IsRoleExists(roleName);

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    result = 1;
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                result = 0;
                throw;
            }

            TraceUtils.TraceMethodExit("IsRoleExists_UserProfileManager");

            return result;

        }

        /// <summary>
        /// Removes a user and returns three strings: index 0 is "1" or "0", index 1 a message, and
        /// index 2 a license-service error code. With the license service enabled, an
        /// "Inactivateuser" request for the user's edition is validated first, and the row is
        /// removed only if the reply allows it. Every exception in that path, including one from a
        /// null reply, is replaced by a new exception carrying the service-unavailable text and
        /// rethrown, so callers get an exception rather than a "0" list.
        /// </summary>
        public List<String> RemoveUser(UserInfo user, string modifiedby)
        {
            List<String> errorOccured = new List<String>();
            errorOccured.Add("0");
            errorOccured.Add("");
            errorOccured.Add("");
            Int32 isSuccess = 0;
            // Stays -1 when no removal ran or the removal threw.
            Int32 rowsAffected = -1;

            TraceUtils.TraceMethodEntry("RemoveUser_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - selecteduserid:" + user.UserId + Environment.NewLine);

            try
            {
                ApplicationConfigManager appConfigMg = new ApplicationConfigManager();
                ApplicationConfig appConfig = appConfigMg.GetApplicationConfig();
                if (data == null)
                {
                    data = new Data.User();
                }

                if (appConfig.IsLMSEnabled.ToString().ToLower() == "true")
                {
                    try
                    {
                        string LMSserviceUrl = appConfig.LMSservice.ToString();
                        Dictionary<string, string> dictionary = new Dictionary<string, string>();
                        dictionary.Add("CustomerCode", appConfig.LMSCustomerCode.ToString());
                        dictionary.Add("EnvironmentCode", appConfig.LMSEnvironmentCode.ToString());
                        dictionary.Add("ApplicationCode", appConfig.LMSApplicationCode.ToString());
                        dictionary.Add("EditionCode", user.Edition);
                        dictionary.Add("RequestName", "Inactivateuser");
                        dictionary.Add("AppUser", user.UserName);
                        dictionary.Add("RequestBy", modifiedby);
                        string jsonstringdata = JSONHelper.DictionaryToJson(dictionary);
                        RestClient restClient = new RestClient(LMSserviceUrl, HttpVerb.POST, jsonstringdata, "ValidateLicense");
                        LMSResponse response=new LMSResponse();
                        string jsonresult=restClient.MakeRequest();
                        if (jsonresult != "")
                        {
                            response = JSONHelper.JsonDeserialize<LMSResponse>(jsonresult);
                        }
                        else
                        {
                            isSuccess = 0;
                            // An empty reply throws; the surrounding catch replaces this exception
                            // with one carrying the same text.
                            throw new Exception("e-Fenrerix License Manage services are currently unavailable. Please try again later.");
                        }
                        if (response != null && response.result == 1)
                        {
                            // Uses the same allow list as SaveUserDetails: "do not validate",
                            // "warn" or empty, ignoring case. Any other type, or a result other
                            // than 1, returns the service's message and code with index 0 "0".
                            if (response.validationType.ToLower() == "do not validate" || response.validationType.ToLower() == "warn" || response.validationType.ToLower() == "")
                            {
                                try
                                {
                                    // Success is set as soon as data.RemoveUser returns, whatever
                                    // row count it reports.
                                    rowsAffected = data.RemoveUser(user.UserId);
                                    isSuccess = 1;
                                }
                                catch (Exception)
                                {
                                   
                                    // The removal failed after the seat change was validated, so
                                    // the same JSON is posted to RevertValidatedLicense. A
                                    // non-empty revert reply is only parsed, and isSuccess stays 0
                                    // with no message, so the caller gets ["0", "", ""].
                                    RestClient revertRestClient = new RestClient(LMSserviceUrl, HttpVerb.POST, jsonstringdata, "RevertValidatedLicense");
                                    jsonresult = revertRestClient.MakeRequest();
                                    if (jsonresult != "")
                                    {
                                        response = JSONHelper.JsonDeserialize<LMSResponse>(jsonresult);
                                    }
                                    else
                                    {
                                        throw new Exception("e-Fenrerix License Manage services are currently unavailable. Please try again later.");
                                    }
                                }
                            }
                            else
                            {
                                errorOccured[1] = response.errorMessage;
                                errorOccured[2] = response.errorCode;
                            }
                        }
                        else
                        {
                            errorOccured[1] = response.errorMessage;
                            errorOccured[2] = response.errorCode;
                        }
                    }
                    catch
                    {
                        isSuccess = 0;
                        throw new Exception("e-Fenrerix License Manage services are currently unavailable. Please try again later.");
                    }
                }
                else
                {
                    // Without the license service, the removal counts as a success whenever
                    // data.RemoveUser returns, whatever count it reports.
                    rowsAffected = data.RemoveUser(user.UserId);
                    isSuccess = 1;
                }

                if (rowsAffected == 1)
                {
                    isSuccess = 1;
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                isSuccess = 0;
                throw;
            }

            TraceUtils.TraceMethodExit("RemoveUser_UserProfileManager");
            // The numeric flag is written into slot 0 only on a normal exit; a thrown exception
            // skips this step.
            errorOccured[0] = isSuccess.ToString();
            return errorOccured;
        }

        /// <summary>
        /// Returns edition codes mapped to their names for the filtered page. A duplicate code in
        /// the rows makes Dictionary.Add throw an ArgumentException, which is rethrown. No rows
        /// gives an empty dictionary.
        /// </summary>
        public Dictionary<string, string> GetEdition(String pagenumber, String pagesize, WhereClauseList whereclause, String orderby)
        {


            Dictionary<string, string> editions = new Dictionary<string, string>();

            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }
                String queryString = GetQueryString(whereclause);
                               
                DataSet ds = data.GetEdition(pagenumber, pagesize, queryString, orderby);

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    Int32 Count = 0;
                    if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                    {
                        Count = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                    }
                    for (int count = 0; count < ds.Tables[0].Rows.Count; count++)
                    {

                        string editioncode = Convert.ToString(ds.Tables[0].Rows[count]["Code"]);
                        string editionname = Convert.ToString(ds.Tables[0].Rows[count]["Name"]);
                        editions.Add(editioncode, editionname);
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }

            return editions;

        }
        /// <summary>
        /// Returns the languages for the filtered page and passes callFrom through to the data
        /// layer. ERPLanguageCode is read from the ERPCultureID column, and a DBNull IsActive
        /// throws on conversion.
        /// </summary>
        public List<UserLanguage> GetLanguage(String pagenumber, String pagesize, WhereClauseList whereclause, String orderby,String callFrom)
        {
            List<UserLanguage> langs = new List<UserLanguage>();

            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }
                String queryString = GetQueryString(whereclause);
               
                DataSet ds = data.GetLanguages(pagenumber, pagesize, queryString, orderby, callFrom);

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    if(ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                    {
                        Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                    }
                    for (int count = 0; count < ds.Tables[0].Rows.Count; count++)
                    {
                        UserLanguage u = new UserLanguage();
                        u.LanguageCode= ds.Tables[0].Rows[count]["LanguageCode"].ToString();
                        u.LanguageDesc = ds.Tables[0].Rows[count]["LanguageDesc"].ToString();
                        u.ERPLanguageCode= ds.Tables[0].Rows[count]["ERPCultureID"].ToString();
                        u.CreatedBy = ds.Tables[0].Rows[count]["CreatedBy"].ToString();
                        u.ModifiedBy = ds.Tables[0].Rows[count]["ModifiedBy"].ToString();
                        u.CreatedOn = ds.Tables[0].Rows[count]["CreatedOn"].ToString();
                        u.ModifiedOn = ds.Tables[0].Rows[count]["ModifiedOn"].ToString();
                        u.IsActive = Convert.ToBoolean(ds.Tables[0].Rows[count]["IsActive"].ToString());
                        langs.Add(u);
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }

            return langs;

        }
        


        /// <summary>
        /// Returns the saved default searches for a user and search type, with getSysDefault passed
        /// to the data layer unchanged. SearchId is converted from the raw value, so a DBNull there
        /// throws.
        /// </summary>
        public List<DefaultSearchMappings> GetUserDefaultSetup(string userid, string searchType, Boolean getSysDefault)
        {
            TraceUtils.TraceMethodEntry("GetUserDefaultSetup_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - userid:" + userid + Environment.NewLine + "searchType:" + searchType);

            List<DefaultSearchMappings> defaultSearchMappings = new List<DefaultSearchMappings>();
            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }
                DataSet ds = data.GetUserDefaultSetup(userid, searchType, getSysDefault);

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int count = 0; count < ds.Tables[0].Rows.Count; count++)
                    {
                        DefaultSearchMappings d = new DefaultSearchMappings();
                        d.SearchId = Convert.ToInt32(ds.Tables[0].Rows[count]["SearchId"]);
                        d.UserId = ds.Tables[0].Rows[count]["UserId"].ToString();
                        d.SearchType = ds.Tables[0].Rows[count]["SearchType"].ToString();
                        d.SearchQuery = ds.Tables[0].Rows[count]["SearchQuery"].ToString();
                        defaultSearchMappings.Add(d);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            TraceUtils.TraceMethodExit("GetUserDefaultSetup_UserProfileManager");

            return defaultSearchMappings;

        }
        /// <summary>
        /// Passes the user's default search query and the resetToDefault flag to the data layer in
        /// one call. Nothing is returned, and failures are rethrown.
        /// </summary>
        public void SaveUserDefaultSetup(string userid, string searchType,string searchQuery, Boolean resetToDefault)
        {
            TraceUtils.TraceMethodEntry("SaveUserDefaultSetup_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - userid:" + userid + Environment.NewLine + "searchType:" + searchType + "searchQuery:" + searchQuery);

            List<DefaultSearchMappings> defaultSearchMappings = new List<DefaultSearchMappings>();
            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }
                data.SaveUserDefaultSetup(userid, searchType,searchQuery, resetToDefault);
            }
            catch (Exception ex)
            {
                throw;
            }

            TraceUtils.TraceMethodExit("SaveUserDefaultSetup_UserProfileManager");

        }
        /// <summary>
        /// Lists app versions for a platform, with getActiveList passed to the data layer.
        /// UpdateDate is turned into text and parsed back with Convert.ToDateTime, both under the
        /// current culture; the default text form has no fractional seconds, so those are lost in
        /// the round trip.
        /// </summary>
        public List<AppVersion> GetAppVersion(String platform,Boolean getActiveList)
        {
            TraceUtils.TraceMethodEntry("GetAppVersion_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - platform:" + platform + Environment.NewLine + "activeList:" + getActiveList.ToString());

            List<AppVersion> appVersions = new List<AppVersion>();
            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }
                DataSet ds = data.GetAppVersion(platform, getActiveList);

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int count = 0; count < ds.Tables[0].Rows.Count; count++)
                    {
                        AppVersion appVer = new AppVersion();
                        appVer.AppVersionId = Convert.ToInt32(ds.Tables[0].Rows[count]["AppVersionId"]);
                        appVer.AppPlatform = ds.Tables[0].Rows[count]["AppPlatform"].ToString();
                        appVer.VersionId = ds.Tables[0].Rows[count]["VersionId"].ToString();
                        appVer.BuildNo = ds.Tables[0].Rows[count]["BuildNo"].ToString();
                        appVer.IsActive = Convert.ToBoolean(ds.Tables[0].Rows[count]["IsActive"].ToString());
                        appVer.UpdateDate = Convert.ToDateTime(ds.Tables[0].Rows[count]["UpdateDate"].ToString());
                        appVer.AppDownloadURL = ds.Tables[0].Rows[count]["AppDownloadURL"].ToString();
                        appVersions.Add(appVer);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            TraceUtils.TraceMethodExit("appVersions_UserProfileManager");

            return appVersions;

        }

        /// <summary>
        /// Reads the key-vault configuration for the product and environment named in appSettings,
        /// passing "0" and "" for the remaining arguments. userid and accesstoken appear only in
        /// the trace, where the token is masked.
        /// </summary>
        public KeyVaultInfo GetAzureVaultConfig(int userid, string accesstoken)
        {
            TraceUtils.TraceMethodEntry("GetAzureVaultConfig_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - userid:" + userid + Environment.NewLine + "accesstoken:***" + Environment.NewLine);

            KeyVaultInfo keyVaultInfo = new KeyVaultInfo();
            try
            {

                if(tenantdata == null)
                {
                    tenantdata = new Tenant.Data.TenantDataHelper();
                }
                string prodname = ConfigurationManager.AppSettings["ProductName"];
                string envname = ConfigurationManager.AppSettings["Environment"];
                keyVaultInfo = tenantdata.GetKeyVaultConfiguration(prodname, "0", envname, "");

            }
            catch (Exception ex)
            {
                throw;
            }

            TraceUtils.TraceMethodExit("GetAzureVaultConfig_UserProfileManager");

            return keyVaultInfo;

        }

        /// <summary>
        /// Stores key-vault connection settings for the configured product and environment and
        /// returns whether a save or update ran. When GetKeyVaultConfiguration returns null and a
        /// URL is given, a row is inserted only if enableKeyVault is true; if it is false, the
        /// method returns false and writes nothing. In every other case, including an empty URL,
        /// the configuration is updated with the flag passed as "True" or "False". The client
        /// secret is masked in the trace.
        /// </summary>
        public Boolean SaveAzureVaultConfig(int userid, string accesstoken, bool enableKeyVault, string keyValueUrl, string clientId, string clientSecret, string tenantId, string createdBy)
        {
            TraceUtils.TraceMethodEntry("SaveAzureVaultConfig_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - userid:" + userid + Environment.NewLine + 
                                         "accesstoken:***" + Environment.NewLine + 
                                         "enableKeyVault:" + enableKeyVault + Environment.NewLine +
                                         "keyValueUrl:" + keyValueUrl + Environment.NewLine +
                                         "clientId:" + clientId + Environment.NewLine +
                                         "clientSecret:***" + Environment.NewLine +
                                         "tenantId:" + tenantId + Environment.NewLine +
                                         "createdBy:" + createdBy + Environment.NewLine);

            Boolean isSuccess = false;
            try
            {

                if (tenantdata == null)
                {
                    tenantdata = new Tenant.Data.TenantDataHelper();
                }
                string prodname = ConfigurationManager.AppSettings["ProductName"];
                string envname = ConfigurationManager.AppSettings["Environment"];
                var dkc = tenantdata.GetKeyVaultConfiguration(prodname, "0", envname, "");
                if (dkc == null && !String.IsNullOrEmpty(keyValueUrl))
                {
                    if (enableKeyVault)
                    {
                        // The insert passes the literal "true" as its last argument, while the
                        // update below passes enableKeyVault.ToString(), which gives "True" or
                        // "False".
                        tenantdata.SaveKeyVaultConfiguration(keyValueUrl, clientId, clientSecret, tenantId, 
                                                        prodname, envname, 
                                                       createdBy,"", "0","","true");
                        isSuccess = true;
                    }
                }
                else
                {
                    tenantdata.UpdateKeyVaultConfiguration(keyValueUrl, clientId, clientSecret, tenantId,
                                                            prodname, envname, 
                                                           createdBy, "", "0", "", enableKeyVault.ToString());
                    isSuccess = true;


                }


            }
            catch (Exception ex)
            {
                throw;
            }

            TraceUtils.TraceMethodExit("SaveAzureVaultConfig_UserProfileManager");

            return isSuccess;

        }
        /// <summary>
        /// Encrypts data when conversionType contains "encrypt" in any casing and decrypts it
        /// otherwise. So "Encrypt" and "ENCRYPTVALUE" encrypt, while "Decrypt" or any unrelated
        /// word decrypts. Inside this method the parameter named data hides the data field. The
        /// value is masked in the trace.
        /// </summary>
        public String EncryptDecryptString(int userid, string accesstoken, string conversionType, String data)
        {
            TraceUtils.TraceMethodEntry("EncryptDecryptString_UserProfileManager");

            TraceUtils.TraceInformation("Parameters - userid:" + userid + Environment.NewLine +
                                         "accesstoken:***" + Environment.NewLine +
                                         "conversionType:" + conversionType + Environment.NewLine +
                                         "data:***" + Environment.NewLine);

            String DecryptEncryptValue = String.Empty;
            try
            {
                if (tenantdata == null)
                {
                    tenantdata = new Tenant.Data.TenantDataHelper();
                }

                if (conversionType.ToLower().Contains("encrypt"))
                {
                    DecryptEncryptValue = tenantdata.EncryptString(data);
                }
                else {
                    DecryptEncryptValue = tenantdata.DecryptString(data);
                }

            }
            catch (Exception ex)
            {
                throw;
            }

            TraceUtils.TraceMethodExit("EncryptDecryptString_UserProfileManager");

            return DecryptEncryptValue;

        }
        /// <summary>
        /// Asks the tenant helper to clear its key-vault dictionary, creating the helper first if
        /// this manager has none. Nothing else is reset.
        /// </summary>
        public void RefreshSettings()
        {
            TraceUtils.TraceMethodEntry("RefreshSettings_UserProfileManager");
            try
            {


                if (tenantdata == null)
                {
                    tenantdata = new Tenant.Data.TenantDataHelper();
                }

                tenantdata.ClearKeyVaultDictionary();
            }
            catch (Exception ex)
            {
                throw;
            }

            TraceUtils.TraceMethodExit("RefreshSettings_UserProfileManager");


        }
        /// <summary>
        /// Lists every key-vault secret with its value, and each item carries the total count.
        /// Paging only skips: (pagenumber - 1) * pagesize entries are dropped and everything after
        /// them is returned, so page 2 with size 10 on 25 secrets gives 15 items. Page "0" makes
        /// the skip count negative, so all items come back. Non-numeric paging text throws a
        /// FormatException.
        /// </summary>
        public List<AzureVaultSecretsInfo> GetAzureVaultSecrets(String pagenumber, String pagesize)
        {
            List<AzureVaultSecretsInfo> appconfig = new List<AzureVaultSecretsInfo>();
            TraceUtils.TraceMethodEntry("GetAzureVaultSecrets_UserProfileManager");


            try
            {
                Dictionary<string,string> keyVaultValues = new Dictionary<string, string>();

                if (tenantdata == null)
                {
                    tenantdata = new Tenant.Data.TenantDataHelper();
                }
                keyVaultValues = tenantdata.GetKeyVaultAppConfig();
                foreach (KeyValuePair<string, string> kvp in keyVaultValues)
                {
                    appconfig.Add(new AzureVaultSecretsInfo
                    {
                        SecretKey = kvp.Key,
                        SecretValue = kvp.Value,
                        TotalRecords = keyVaultValues.Count
                    });
                }
                
                appconfig = appconfig.Skip((Convert.ToInt32(pagenumber) - 1) * Convert.ToInt32(pagesize)).ToList();
               
            }
            catch (Exception)
            {
                throw;
            }

            TraceUtils.TraceMethodExit("GetAzureVaultSecrets_UserProfileManager");

            return appconfig;

        }

        /// <summary>
        /// Collects key names. First come the ConfigurationKey values of application configuration
        /// rows flagged IsKeyVault, with underscores removed (SMTP_Server becomes SMTPServer). Then
        /// come the '|'-separated entries of the KeyVaultBDEs and KeyVaultConfigs appSettings.
        /// Duplicates are kept, and a missing appSetting throws.
        /// </summary>
        public List<String> GetAzureVaultKeys()
        {
            List<String> keysList = new List<String>();
            TraceUtils.TraceMethodEntry("GetAzureVaultKeys_UserProfileManager");


            try
            {
                    DataSet ds = new DataSet();
                if (data == null)
                {
                    data = new Data.User();
                }

                ds = data.GetApplicationConfig();

                for(int count=0; count < ds.Tables[0].Rows.Count; count++)
                {
                    if(Convert.ToBoolean(ds.Tables[0].Rows[count]["IsKeyVault"]))
                    {
                        keysList.Add(ds.Tables[0].Rows[count]["ConfigurationKey"].ToString().Replace("_",""));
                    }
                }
                keysList.AddRange(ConfigurationManager.AppSettings["KeyVaultBDEs"].ToString().Split('|').ToList());
                keysList.AddRange(ConfigurationManager.AppSettings["KeyVaultConfigs"].ToString().Split('|').ToList());
            }
            catch (Exception)
            {
                throw;
            }

            TraceUtils.TraceMethodExit("GetAzureVaultKeys_UserProfileManager");

            return keysList;

        }

        /// <summary>
        /// Turns filter entries into the SQL condition text used by the list queries. Keys are
        /// matched without regard to case against u.isactive, r.roleid, u.roleid, u.username,
        /// u.name and u.userid, and any other key is ignored. Id and flag values go through
        /// ToIntegerList, and text values get quotes doubled by EscapeQuotes. Each fragment ends in
        /// " AND ", and the last four characters are cut off, leaving a trailing space: one
        /// u.roleid entry "2,3" yields " U.RoleId IN ( 2,3 ) ". No usable entries give "".
        /// </summary>
        private static string GetQueryString(WhereClauseList whereClause)
        {
            StringBuilder condition = new StringBuilder("");

            if (whereClause != null && whereClause.whereclauselist != null && whereClause.whereclauselist.Length != 0)
            {
                foreach (WhereClause wc in whereClause.whereclauselist)
                {
                    // A null Key throws here. IsActive values also go through the integer check,
                    // so "true" fails with a FormatException while "1,0" passes.
                    if (wc.Key.ToLower() == "u.isactive")
                    {
                        condition.Append(" U.IsActive IN ( " + ToIntegerList(wc.Value) + " ) AND ");
                    }
                    else if(wc.Key.ToLower() == "r.roleid")
                    {
                        condition.Append(" R.RoleId IN ( " + ToIntegerList(wc.Value) + " ) AND ");
                    }
                    else if (wc.Key.ToLower() == "u.roleid")
                    {
                        condition.Append(" U.RoleId IN ( " + ToIntegerList(wc.Value) + " ) AND ");
                    }
                    else if (wc.Key.ToLower() == "u.username")
                    {
                        // The value is wrapped in % wildcards for a contains match, and only the
                        // pattern side is lower-cased.
                        condition.Append(" U.UserName like LOWER('%" + EscapeQuotes(wc.Value) + "%') AND ");
                    }
                    else if (wc.Key.ToLower() == "u.name")
                    {
                        // u.name searches first and last names, both lower-cased. The two tests
                        // are joined with OR inside parentheses, so the AND chaining still applies
                        // to the pair as a whole.
                        condition.Append("( LOWER(U.FirstName) Like LOWER('%" + EscapeQuotes(wc.Value) + "%') OR LOWER(U.LastName) Like LOWER('%" + EscapeQuotes(wc.Value) + "%')) AND ");
                    }
                    // This test is a separate if rather than another else-if. The keys differ, so
                    // at most one fragment is added per entry either way.
                    if (wc.Key.ToLower() == "u.userid")
                    {
                        condition.Append(" U.UserId IN ( " + ToIntegerList(wc.Value) + " ) AND ");
                    }
                }
            }
            if (condition.Length > 0)
                return condition.Remove(condition.Length - 4, 4).ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a SQL string literal; for example,
        /// ab'c becomes ab''c. Null is returned as is and concatenates as empty text.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Trims each comma-separated part, parses it as a 64-bit integer under the invariant
        /// culture, and joins the results back: " 1, 02 ,-3" becomes "1,2,-3". An empty part or any
        /// non-integer text throws a FormatException, and a value beyond Int64 throws an
        /// OverflowException. Null is returned unchanged.
        /// </summary>
        private static string ToIntegerList(string value)
        {
            if (value == null)
                return value;
            return string.Join(",", value.Split(',')
                .Select(v => Int64.Parse(v.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Matches the mail senders' signature, so SaveUserDetails and ChangePassword can start
        /// them with BeginInvoke without waiting for the result.
        /// </summary>
        public delegate Boolean SendMailAsync(UserInfo userInfo);

        /// <summary>
        /// Sends the welcome mail to a user. Returns true once MailSender.SendMail returns, and
        /// false if the template is missing or anything throws. The placeholders
        /// &lt;%FullName%&gt;, &lt;%UserName%&gt; and &lt;%Password%&gt; are replaced, the last
        /// with the decrypted password from newUser. SMTP server, user name and password are held
        /// encrypted in configuration and decrypted for each mail. Failures are traced and also
        /// saved through ExceptionManager, which matters on the background-thread path, where the
        /// return value is discarded.
        /// </summary>
        private Boolean SendRegistrationMails(UserInfo newUser)
        {
            Boolean status = false;

            try
            {
                ApplicationConfigManager appConfigMg = new ApplicationConfigManager();
                ApplicationConfig appConfig = appConfigMg.GetApplicationConfig();

                MailSender ms = new MailSender();
                EmailTemplate et=null;

                // This is a substring test: any authentication type containing the letters "ad" in
                // any casing selects ADUSERREGMAIL; every other type gets USERREGMAIL.
                if (appConfig.AuthenticationType.ToLower().Contains("ad"))
                {
                    et = ms.GetEmailTemplate("ADUSERREGMAIL");
                    
                }
                else {
                    et = ms.GetEmailTemplate("USERREGMAIL");
                }

                if (et != null)
                {
                    string body = et.Body.Replace("<%FullName%>", newUser.UserFullName).Replace("<%UserName%>", newUser.UserName).Replace("<%Password%>", Security.Decrypt(newUser.Password));

                    MailSender.SendMail(Security.Decrypt(appConfig.SMTPServer), appConfig.AdminEmail, Security.Decrypt(appConfig.SMTPUsername),
                        Security.Decrypt(appConfig.SMTPPassword), newUser.EmailId, et.Subject, body);
                    status = true;
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                status = false;
                ExceptionManager exceptionManager = new ExceptionManager();
                exceptionManager.SaveException(ex, "", "", 0);
            }

            TraceUtils.TraceMethodExit("GetApplicationConfig_ApplicationConfigManager");
            return status;
        }

        /// <summary>
        /// Sends the forgot-password mail from template FRGTPWDUSERMAIL with the same placeholders,
        /// decrypting the stored password that GetUserDetails returned. It returns false on a
        /// missing template or on any exception, which is only traced, so ForgotPassword can show
        /// its retry message.
        /// </summary>
        private Boolean SendForgotPWDMail(UserInfo User)
        {
            Boolean status = false;

            try
            {
                ApplicationConfigManager appConfigMg = new ApplicationConfigManager();
                ApplicationConfig appConfig = appConfigMg.GetApplicationConfig();

                MailSender ms = new MailSender();
                EmailTemplate et = ms.GetEmailTemplate("FRGTPWDUSERMAIL");

                if (et != null)
                {
                    string body = et.Body.Replace("<%FullName%>", User.UserFullName).Replace("<%UserName%>", User.UserName).Replace("<%Password%>", Security.Decrypt(User.Password));

                    MailSender.SendMail(Security.Decrypt(appConfig.SMTPServer), appConfig.AdminEmail, Security.Decrypt(appConfig.SMTPUsername),
                        Security.Decrypt(appConfig.SMTPPassword), User.EmailId, et.Subject, body);
                    status = true;
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                status = false;
            }

            TraceUtils.TraceMethodExit("GetApplicationConfig_ApplicationConfigManager");

            return status;
        }

        /// <summary>
        /// Sends the password-change confirmation from template CHNGPWDUSERMAIL, filling the
        /// password placeholder by decrypting the new encrypted password that ChangePassword put in
        /// the UserInfo. It runs on a background thread, so its result is never read, and errors
        /// are only traced.
        /// </summary>
        private Boolean SendChangePWDMail(UserInfo User)
        {
            Boolean status = false;

            try
            {
                ApplicationConfigManager appConfigMg = new ApplicationConfigManager();
                ApplicationConfig appConfig = appConfigMg.GetApplicationConfig();

                MailSender ms = new MailSender();
                EmailTemplate et = ms.GetEmailTemplate("CHNGPWDUSERMAIL");

                if (et != null)
                {
                    string body = et.Body.Replace("<%FullName%>", User.UserFullName).Replace("<%UserName%>", User.UserName).Replace("<%Password%>", Security.Decrypt(User.Password));

                    MailSender.SendMail(Security.Decrypt(appConfig.SMTPServer), appConfig.AdminEmail, Security.Decrypt(appConfig.SMTPUsername),
                        Security.Decrypt(appConfig.SMTPPassword), User.EmailId, et.Subject, body);
                    status = true;
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                status = false;
            }

            TraceUtils.TraceMethodExit("GetApplicationConfig_ApplicationConfigManager");

            return status;
        }
        /// <summary>
        /// Builds a random password of Lenght characters. Before shuffling, the last
        /// NonAlphaNumericChars positions are drawn from the special set and the rest from letters
        /// and digits. Lenght must be positive and NonAlphaNumericChars must lie between 0 and
        /// Lenght; otherwise an ArgumentOutOfRangeException is thrown.
        /// </summary>
        private String GeneratePassword(Int32 Lenght, Int32 NonAlphaNumericChars)
        {

            // Define supported password characters divided into groups.
            String PASSWORD_CHARS_LCASE = "abcdefghijkmnopqrstuvwxyz";
            // The lowercase set leaves out l and the uppercase set leaves out I, so each has 25
            // letters.
            String PASSWORD_CHARS_UCASE = "ABCDEFGHJKLMNOPQRSTUVWXYZ";
            String PASSWORD_CHARS_NUMERIC = "0123456789";
            // The special set holds 26 characters.
            String PASSWORD_CHARS_SPECIAL = "!@#$%^&*()_-+=[{]};:<>|./?";


            // The general set joins lowercase letters, uppercase letters and digits, 60 characters
            // in all (25 + 25 + 10).
            String pwd_CharSet = PASSWORD_CHARS_LCASE + PASSWORD_CHARS_UCASE + PASSWORD_CHARS_NUMERIC;
            // A cryptographic generator supplies every random draw through NextRandom.
            RandomNumberGenerator random = RandomNumberGenerator.Create();

            if ((NonAlphaNumericChars > Lenght) || Lenght <= 0 || NonAlphaNumericChars < 0)
                throw new System.ArgumentOutOfRangeException();

            char[] chPassword = new char[Lenght];
            // chUsed becomes the shuffle order: entry i says which generated character lands at
            // position i.
            Int32[] chUsed = new int[Lenght];

            Int32 i = 0;
            Int32 j = 0;
            Int32 iRandom = 0;
            Boolean fUsed = false;

            // chUsed starts as all zeros, so 0 already counts as used. The loop keeps drawing
            // until slots 0 to Lenght-2 hold distinct values from 1 to Lenght-1, and the last slot
            // keeps 0. The result is a permutation of 0..Lenght-1; for Lenght 4 it could be
            // [3,1,2,0]. A draw that repeats a used value is discarded and drawn again.
            while (i < Lenght - 1)
            {
                j = 0;
                fUsed = false;

                iRandom = NextRandom(random, Lenght);

                for (j = 0; j < Lenght; j++)
                {
                    if (iRandom == chUsed[j])
                    {
                        fUsed = true;
                        // Setting j to Lenght ends the scan at the first match.
                        j = Lenght;
                    }
                }
                if (!fUsed)
                {
                    chUsed[i] = iRandom;
                    i = i + 1;
                }
            }

            i = 0;

            // Positions before Lenght - NonAlphaNumericChars get letters or digits; with 8 and 1,
            // that is positions 0 to 6.
            for (; i < Lenght - NonAlphaNumericChars; i++)
            {
                chPassword[i] = pwd_CharSet[NextRandom(random, pwd_CharSet.Length)];
            }

            i = Lenght - NonAlphaNumericChars;

            // The remaining positions get special characters; with 8 and 1, only position 7.
            for (; i < Lenght; i++)
            {
                chPassword[i] = PASSWORD_CHARS_SPECIAL[NextRandom(random, PASSWORD_CHARS_SPECIAL.Length)];
            }
            char[] strRndPass = new Char[Lenght];
            i = 0;
            // Reorders through chUsed: position i receives chPassword[chUsed[i]]. Because chUsed
            // ends in 0, the final character is always chPassword[0], which is a letter or digit
            // whenever NonAlphaNumericChars is below Lenght. With 8 and 1, the special character
            // lands in whichever of positions 0 to 6 holds the value 7.
            for (; i < Lenght; i++)
            {
                strRndPass[i] = chPassword[chUsed[i]];
            }
            return new String(strRndPass);
        }

        /// <summary>
        /// Draws four random bytes, reads them as an unsigned 32-bit number and returns its
        /// remainder by maxValue, giving a value from 0 to maxValue-1; for example, 1000 with
        /// maxValue 60 gives 40. maxValue must be positive, since 0 causes a division by zero.
        /// </summary>
        private static Int32 NextRandom(RandomNumberGenerator random, Int32 maxValue)
        {
            byte[] buffer = new byte[4];
            random.GetBytes(buffer);
            return (Int32)(BitConverter.ToUInt32(buffer, 0) % (UInt32)maxValue);
        }

    }
}
