extern alias eInspectionUserData;
using MELNELIN.Application.Business;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using InspectionUserData = eInspectionUserData::MELNELIN.User.Data.User;

namespace MELNELIN.User.Business
{
    using Exception = System.Exception;

    /// <summary>
    /// The eInspection side of the user profile manager: the members the eInspection services call, over the
    /// eInspection User.Data (027) and the eInspection entities. Members whose parameters match an eSales member
    /// of this class carry "Inspection" in their name.
    /// </summary>
    public partial class UserProfileManager
    {
        private InspectionUserData InspectionData
        {
            get { return inspectiondata ?? (inspectiondata = new InspectionUserData()); }
        }

        #region Users
        /// <summary>
        /// One page of users matching the where clause; each carries the total count of the second table.
        /// </summary>
        public List<UserInfo> GetUsers(string pagenumber, string pagesize, WhereClauseList whereclause, string orderby = "")
        {
            List<UserInfo> users = new List<UserInfo>();
            DataSet ds = InspectionData.GetAllUsers(pagenumber, pagesize, GetInspectionQueryString(whereclause), orderby);
            if (ds != null && ds.Tables.Count > 0)
            {
                int total = ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0 ? Convert.ToInt32(ds.Tables[1].Rows[0][0]) : 0;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    UserInfo u = ToInspectionUser(row);
                    u.TotalRecords = total;
                    users.Add(u);
                }
            }
            return users;
        }

        /// <summary>
        /// The first user matching a where clause such as "U.UserID=5"; an empty UserInfo when none matches.
        /// </summary>
        public UserInfo GetInspectionUserDetails(string whereClause)
        {
            DataSet ds = InspectionData.GetAllUsers("0", "0", whereClause, "");
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? ToInspectionUser(ds.Tables[0].Rows[0]) : new UserInfo();
        }

        /// <summary>
        /// Saves a user (selecteduserid "0" adds one, with a generated password, and sends it the registration mail)
        /// and returns ["true"/"false", message, error code] as the admin site reads it. When the dealer's
        /// configuration enables the licence manager, a new user or a changed edition is validated there first, as
        /// the eSales save does.
        /// </summary>
        public List<string> SaveUserDetails(string firstname, string lastname, string username, string emailid, string roleid, string isactive,
            string modifiedby, string selecteduserid, string companylist, string language, string createdby, string createddate, string modifieddate,
            string dealercode, string dealername, string employeeno, string isaduser, string userlanguage, string authorizereplacemeter, string edition,
            string oldedition, string servicecentercode, string servicecenter, string servicecenteraddress, string principalname)
        {
            List<string> result = new List<string> { "false", "", "" };
            try
            {
                UserInfo u = new UserInfo
                {
                    FirstName = firstname,
                    LastName = lastname,
                    UserName = username,
                    EmailAddress = emailid,
                    RoleId = Convert.ToInt32(roleid),
                    IsActive = Convert.ToBoolean(isactive),
                    ModifiedBy = modifiedby,
                    UserId = Convert.ToInt32(selecteduserid),
                    CompanyList = companylist,
                    Language = language,
                    CreatedBy = createdby,
                    CreatedDate = string.IsNullOrEmpty(createddate) ? DateTime.UtcNow.ToString() : createddate,
                    ModifiedOn = string.IsNullOrEmpty(modifieddate) ? DateTime.UtcNow.ToString() : modifieddate,
                    DealerCode = dealercode,
                    DealerName = dealername,
                    EmployeeNo = employeeno,
                    IsADUser = Convert.ToBoolean(string.IsNullOrEmpty(isaduser) ? "false" : isaduser),
                    UserLanguage = userlanguage,
                    AuthorizedForReplaceMeter = Convert.ToBoolean(string.IsNullOrEmpty(authorizereplacemeter) ? "false" : authorizereplacemeter),
                    Edition = edition,
                    ServiceCenterCode = servicecentercode,
                    ServiceCenter = servicecenter,
                    ServiceCenterAddress = servicecenteraddress,
                    PrincipalName = principalname,
                    Password = Security.Encrypt(GeneratePassword(8, 1)),
                    UserFullName = firstname + " " + lastname
                };
                bool isnewuser = u.UserId == 0;
                Action save = () =>
                {
                    u.UserId = Convert.ToInt32(InspectionData.SaveUserDetails(u));
                    if (isnewuser)
                    {
                        new Func<UserInfo, bool>(SendInspectionRegistrationMail).BeginInvoke(u, null, null);
                    }
                };
                if (IsInspectionLMSEnabled(modifiedby, dealercode) && edition != oldedition)
                {
                    Dictionary<string, string> request = isnewuser
                        ? new Dictionary<string, string> { { "EditionCode", edition }, { "RequestName", "Adduser" } }
                        : new Dictionary<string, string> { { "EditionCode", oldedition }, { "RequestName", "changelicensetype" }, { "NewEditionCode", edition } };
                    request.Add("AppUser", username);
                    return ValidateInspectionLicense(request, modifiedby, save, LicenceWarning);
                }
                save();
                result[0] = "true";
            }
            catch (Exception ex)
            {
                result[1] = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// The service centre (code, name, address) of a branch, from the ERP database.
        /// </summary>
        public UserInfo GetServiceCenterAddress(string companylist, string servicecentercode, string userid)
        {
            UserInfo user = new UserInfo { ServiceCenterCode = servicecentercode };
            DataSet ds = string.IsNullOrEmpty(servicecentercode) ? null : InspectionData.GetServiceCenterAddress(companylist, servicecentercode);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                user.ServiceCenter = Column(row, "ServiceCenter");
                user.ServiceCenterAddress = Column(row, "ServiceCenterAddress");
            }
            return user;
        }

        /// <summary>
        /// 1 when a user of that name exists, else 0.
        /// </summary>
        public int IsInspectionUserExists(string userName)
        {
            DataSet ds = InspectionData.IsUserExists(userName, "false");
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? 1 : 0;
        }

        /// <summary>
        /// Sets a new generated password when the user name and e-mail address match, and mails it.
        /// Returns the procedure's result (1 when the user was found).
        /// </summary>
        public int ForgotPassword(string username, string emailid, bool apprequest)
        {
            string password = GeneratePassword(8, 1);
            int result = InspectionData.SetPasswordIfUserExists(username, emailid, Security.Encrypt(password), apprequest);
            if (result == 1)
            {
                // MELNELIN.Email.Business sends the mail; it references this assembly (through Document.Business),
                // so it is reached late-bound here.
                Type mailer = Type.GetType("MELNELIN.Email.Business.EmailManager, MELNELIN.Email.Business", true);
                mailer.GetMethod("ForgotPasswordMail").Invoke(Activator.CreateInstance(mailer), new object[] { username, emailid, password });
            }
            return result;
        }

        /// <summary>
        /// Changes the password when the current one is right.
        /// </summary>
        public bool ChangePassword(string username, string accesstoken, List<string> companylist, string currentpassword, string newpassword)
        {
            DataSet ds = InspectionData.ValidateUser(username, currentpassword, "false", "false");
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            string stored = ds.Tables[0].Rows[0]["Password"].ToString();
            if (Security.Decrypt(stored) != currentpassword)
            {
                return false;
            }
            return InspectionData.ChangePasswordIfUserExists(username, stored, Security.Encrypt(newpassword), companylist) > 0;
        }

        /// <summary>
        /// Removes (deactivates) a user; returns ["true"/"false", message, error code]. When the dealer's configuration
        /// enables the licence manager, the removal is validated there first (Inactivateuser), as the eSales remove does.
        /// </summary>
        public List<string> RemoveUser(UserInfo user, string dealercode, string modifiedby)
        {
            List<string> result = new List<string> { "false", "", "" };
            try
            {
                if (IsInspectionLMSEnabled(modifiedby, dealercode))
                {
                    Dictionary<string, string> request = new Dictionary<string, string>
                    {
                        { "EditionCode", user.Edition },
                        { "RequestName", "Inactivateuser" },
                        { "AppUser", user.UserName }
                    };
                    return ValidateInspectionLicense(request, modifiedby, () => InspectionData.RemoveUser(user.UserId, modifiedby), string.Empty);
                }
                InspectionData.RemoveUser(user.UserId, modifiedby);
                result[0] = "true";
            }
            catch (Exception ex)
            {
                result[1] = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Users of the where clause whose employee numbers the ERP lists as outside a service office.
        /// </summary>
        public List<UserInfo> VerifyEmployeesDept(WhereClauseList whereclause, string dealercode)
        {
            List<UserInfo> users = GetUsers("0", "0", whereclause);
            HashSet<string> employees = new HashSet<string>();
            // The ERP is asked company by company, for the companies of the dealer's configuration.
            foreach (string company in (new ApplicationConfiguration().GetApplicationConfiguration(string.Empty, dealercode).CompanyList ?? string.Empty).Split(','))
            {
                DataSet ds = InspectionData.NonServiceOfficeEmployees(string.Join(",", users.Select(u => u.EmployeeNo)), company.Trim());
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        employees.Add(Column(row, "EmployeeNo"));
                    }
                }
            }
            return users.Where(u => employees.Contains(u.EmployeeNo)).ToList();
        }

        /// <summary>
        /// The ERP employees of a company and service centre.
        /// </summary>
        public List<ExtendEmployee> GetExtendUsers(string companyname, string servicecentercode)
        {
            List<ExtendEmployee> employees = new List<ExtendEmployee>();
            DataSet ds = InspectionData.GetExtendUsers(companyname, servicecentercode);
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    employees.Add(new ExtendEmployee
                    {
                        EmployeeNo = Column(row, "EmployeeNo"),
                        EmployeeName = Column(row, "EmployeeName")
                    });
                }
            }
            return employees;
        }
        #endregion

        #region Licence, registration mail
        private const string LicenceUnavailable = "e-Fenrerix License Manage services are currently unavailable. Please try again later.";
        private const string LicenceWarning = "User was created successfully, but you have exceeded the Contract (Bought) license count!<br>&nbsp&nbsp&nbsp Please contact your account manager to avoid issues with billing.";

        /// <summary>
        /// True when the dealer's configuration (IsLMSEnabled) enables the licence manager.
        /// </summary>
        private static bool IsInspectionLMSEnabled(string userid, string dealercode)
        {
            return string.Equals(new ApplicationConfiguration().GetApplicationConfiguration(userid, dealercode).IsLMSEnabled, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Asks the licence manager (ValidateLicense) for a user change, as the eSales save and remove do, and makes the
        /// change when it lets it ("do not validate", "warn" or no validation type; a "warn" answers the warning); a
        /// change that fails gives the licence back (RevertValidatedLicense). The manager's address and codes are the
        /// licence settings of the application configuration (ApplicationConfigManager). Returns ["true"/"false",
        /// message, error code]: a refusal carries the manager's message and code, a manager that answers nothing or
        /// cannot be reached the "unavailable" message.
        /// </summary>
        private List<string> ValidateInspectionLicense(Dictionary<string, string> request, string modifiedby, Action change, string warning)
        {
            List<string> result = new List<string> { "false", "", "" };
            try
            {
                MELNELIN.eSales.Entities.ApplicationConfig appConfig = new ApplicationConfigManager().GetApplicationConfig();
                request.Add("CustomerCode", appConfig.LMSCustomerCode);
                request.Add("EnvironmentCode", appConfig.LMSEnvironmentCode);
                request.Add("ApplicationCode", appConfig.LMSApplicationCode);
                request.Add("RequestBy", modifiedby);
                string jsonstringdata = JSONHelper.DictionaryToJson(request);
                string jsonresult = new RestClient(appConfig.LMSservice, HttpVerb.POST, jsonstringdata, "ValidateLicense").MakeRequest();
                LMSResponse response = jsonresult != "" ? JSONHelper.JsonDeserialize<LMSResponse>(jsonresult) : null;
                string validationtype = response == null ? null : (response.validationType ?? string.Empty).ToLower();
                if (response == null)
                {
                    result[1] = LicenceUnavailable;
                }
                else if (response.result == 1 && (validationtype == "do not validate" || validationtype == "warn" || validationtype == ""))
                {
                    try
                    {
                        change();
                        result[0] = "true";
                        result[1] = validationtype == "warn" ? warning : "";
                    }
                    catch (Exception ex)
                    {
                        result[1] = ex.Message;
                        new RestClient(appConfig.LMSservice, HttpVerb.POST, jsonstringdata, "RevertValidatedLicense").MakeRequest();
                    }
                }
                else
                {
                    result[1] = response.errorMessage;
                    result[2] = response.errorCode;
                }
            }
            catch (Exception)
            {
                if (result[1] == "")
                {
                    result[1] = LicenceUnavailable;
                }
            }
            return result;
        }

        /// <summary>
        /// Sends a new user the registration mail (user name and password), as the eSales save does in the background.
        /// MELNELIN.Email.Business sends it; it references this assembly, so it is reached late-bound, as in ForgotPassword.
        /// </summary>
        private static bool SendInspectionRegistrationMail(UserInfo user)
        {
            Type mailer = Type.GetType("MELNELIN.Email.Business.EmailManager, MELNELIN.Email.Business", true);
            return (bool)mailer.GetMethod("SendUserRegistrationMail").Invoke(Activator.CreateInstance(mailer), new object[] { user });
        }
        #endregion

        #region Roles
        public List<UserRole> GetRoles(string pagenumber, string pagesize, WhereClauseList whereclause, string orderby)
        {
            List<UserRole> roles = new List<UserRole>();
            DataSet ds = InspectionData.GetRoles(pagenumber, pagesize, GetInspectionQueryString(whereclause), orderby);
            if (ds != null && ds.Tables.Count > 0)
            {
                int total = ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0 ? Convert.ToInt32(ds.Tables[1].Rows[0][0]) : 0;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    roles.Add(new UserRole
                    {
                        RoleId = Convert.ToInt32(row["RoleId"]),
                        RoleName = Column(row, "RoleName"),
                        RoleDescription = Column(row, "RoleDescription"),
                        IsActive = Convert.ToBoolean(row["IsActive"]),
                        CreatedBy = Column(row, "CreatedBy"),
                        CreatedByUser = Column(row, "CreatedByUser"),
                        ModifiedBy = Column(row, "ModifiedBy"),
                        ModifiedByUser = Column(row, "ModifiedByUser"),
                        CreatedOn = Column(row, "CreatedOn"),
                        ModifiedOn = Column(row, "ModifiedOn"),
                        TotalRecords = total
                    });
                }
            }
            return roles;
        }

        /// <summary>
        /// 1 when a role of that name exists, else 0.
        /// </summary>
        public int IsInspectionRoleExists(string roleName)
        {
            DataSet ds = InspectionData.IsRoleExists(roleName);
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? 1 : 0;
        }

        public bool RemoveRole(int roleid, string modifiedby)
        {
            return InspectionData.RemoveRole(roleid, modifiedby) > 0;
        }
        #endregion

        #region Devices, notifications, printers
        public bool SaveDeviceDetails(string accesstoken, string devicetoken, string employeeid, int userid, string company, string devicetype)
        {
            return InspectionData.SaveDeviceDetails(devicetoken, employeeid, userid, company, devicetype) > 0;
        }

        public bool SaveUserNotificationSetting(string accesstoken, string userid, int formmasterid, bool notificationvalue)
        {
            return InspectionData.SaveUserNotificationSetting(userid, formmasterid, notificationvalue) > 0;
        }

        public List<PrinterConfig> GetPrinterConfiguration(string printername, string dealercode, string userid)
        {
            List<PrinterConfig> printers = new List<PrinterConfig>();
            DataSet ds = InspectionData.GetPrinterConfiguration(printername, dealercode);
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    printers.Add(new PrinterConfig
                    {
                        PrinterName = Column(row, "PrinterName"),
                        PrinterId = Column(row, "PrinterId"),
                        Platform = Column(row, "Platform"),
                        IsActive = Convert.ToBoolean(row["IsActive"]),
                        DealerCode = Column(row, "DealerCode")
                    });
                }
            }
            return printers;
        }

        public bool SavePrinterConfiguration(List<PrinterConfig> printerconfiglist, string userid)
        {
            return InspectionData.SavePrinterConfiguration(printerconfiglist) == 1;
        }
        #endregion

        #region Lists
        public List<Language> GetLanguages()
        {
            List<Language> languages = new List<Language>();
            DataSet ds = InspectionData.GetLanguages();
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    languages.Add(new Language
                    {
                        LanguageId = Column(row, "LanguageId"),
                        LanguageName = Column(row, "LanguageName"),
                        ShowLanguageName = Column(row, "ShowLanguageName"),
                        LanguageCode = Column(row, "LanguageCode")
                    });
                }
            }
            return languages;
        }

        /// <summary>
        /// Edition code to name.
        /// </summary>
        public Dictionary<string, string> GetEdition(string pagenumber, string pagesize, WhereClauseList whereclause, string orderby)
        {
            Dictionary<string, string> editions = new Dictionary<string, string>();
            DataSet ds = InspectionData.GetEdition(pagenumber, pagesize, GetInspectionQueryString(whereclause), orderby);
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    editions.Add(Column(row, "Code"), Column(row, "Name"));
                }
            }
            return editions;
        }
        #endregion

        #region Helpers
        private static string Column(DataRow row, string name)
        {
            return row.Table.Columns.Contains(name) && row[name] != DBNull.Value ? row[name].ToString() : string.Empty;
        }

        private static bool Flag(DataRow row, string name)
        {
            string value = Column(row, name);
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// An eInspection user from a row of the user procedures (absent columns stay empty).
        /// </summary>
        internal static UserInfo ToInspectionUser(DataRow row)
        {
            UserInfo u = new UserInfo
            {
                UserId = Convert.ToInt32(row["UserID"]),
                UserName = Column(row, "UserName"),
                Password = Column(row, "Password"),
                FirstName = Column(row, "FirstName"),
                LastName = Column(row, "LastName"),
                EmailAddress = Column(row, "EmailId"),
                RoleId = Convert.ToInt32(row["RoleId"]),
                RoleName = Column(row, "RoleName"),
                IsActive = Flag(row, "IsActive"),
                CompanyList = Column(row, "CompanyList"),
                UserCompanyList = Column(row, "UserCompanyList"),
                DealerCode = Column(row, "DealerCode"),
                DealerName = Column(row, "DealerName"),
                PrincipalName = Column(row, "PrincipalName"),
                EmployeeNo = Column(row, "EmployeeNo"),
                IsADUser = Flag(row, "IsADUser"),
                Language = Column(row, "Language"),
                UserLanguage = Column(row, "UserLanguage"),
                Edition = Column(row, "Edition"),
                AuthorizedForReplaceMeter = Flag(row, "AuthorizedForReplaceMeter"),
                CanDelete = Flag(row, "CanDelete"),
                ServiceCenter = Column(row, "ServiceCenter"),
                ServiceCenterCode = Column(row, "ServiceCenterCode"),
                // the service office the admin site's user profile selects
                DepartmentCode = Column(row, "ServiceCenterCode"),
                ServiceCenterAddress = Column(row, "ServiceCenterAddress"),
                LastLoggedIn = Column(row, "LastLoggedInTime"),
                LastLoggedOut = Column(row, "LastLoggedOutTime"),
                CreatedBy = Column(row, "CreatedBy"),
                CreatedByUser = Column(row, "CreatedByUser"),
                CreatedDate = Column(row, "CreatedOn"),
                ModifiedBy = Column(row, "ModifiedBy"),
                ModifiedByUser = Column(row, "ModifiedByUser"),
                ModifiedOn = Column(row, "ModifiedOn")
            };
            u.UserFullName = u.FirstName + " " + u.LastName;
            return u;
        }

        /// <summary>
        /// The SQL condition for the eInspection filters: id and flag keys take integer lists, name keys are
        /// matched as quoted text; of the raw "aditional" conditions only the one the admin pages send (no
        /// service centre) is taken.
        /// </summary>
        private static string GetInspectionQueryString(WhereClauseList whereClause)
        {
            StringBuilder condition = new StringBuilder();
            if (whereClause != null && whereClause.whereclauselist != null)
            {
                foreach (WhereClause wc in whereClause.whereclauselist)
                {
                    string key = (wc.Key ?? string.Empty).ToLower();
                    if (key == "u.isactive" || key == "r.isactive" || key == "u.roleid" || key == "r.roleid" || key == "u.userid")
                    {
                        condition.Append(" " + wc.Key + " IN ( " + ToIntegerList(wc.Value) + " ) AND ");
                    }
                    else if (key == "u.dealercode" || key == "u.principalname")
                    {
                        condition.Append(" " + wc.Key + " = '" + EscapeQuotes(wc.Value) + "' AND ");
                    }
                    else if (key == "u.username")
                    {
                        condition.Append(" U.UserName like LOWER('%" + EscapeQuotes(wc.Value) + "%') AND ");
                    }
                    else if (key == "u.name")
                    {
                        condition.Append("( LOWER(U.FirstName) Like LOWER('%" + EscapeQuotes(wc.Value) + "%') OR LOWER(U.LastName) Like LOWER('%" + EscapeQuotes(wc.Value) + "%')) AND ");
                    }
                    else if (key == "aditional" && (wc.Value ?? string.Empty).Trim().ToLower() == "u.servicecentercode is null")
                    {
                        condition.Append(" U.ServiceCenterCode IS NULL AND ");
                    }
                }
            }
            return condition.Length > 0 ? condition.Remove(condition.Length - 4, 4).ToString() : string.Empty;
        }
        #endregion
    }
}
