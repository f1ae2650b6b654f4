/*
 * Turns each user, role, menu, token, setting and configuration request into one stored-procedure
 * call on the local database. Every public method builds its parameter dictionary, either in the
 * shared parameters field or through Paging, and hands it to one of three private runners. Get
 * returns a DataSet. The two-argument Set returns the int from SetData. The four-argument Set
 * returns one output parameter as text. All three create the DataManager on first use, log a
 * failure's message and rethrow it. SaveApplicationConfig alone loops: by reflection it turns one
 * ApplicationConfig into many single-row saves.
 */
#region Using Directives
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Data.Entities;
using MELNELIN.eSales.Entities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
#endregion

namespace MELNELIN.User.Data
{
    /// <summary>
    /// eSales data access for users, roles, menus, access tokens, default searches, app versions,
    /// languages, editions, e-mail templates and the application configuration. Every method calls
    /// a procedure of the local database through the eSales DataManager, created on first use and
    /// reused, so one instance should serve one call at a time.
    /// </summary>
    public class User
    {
        /// <summary>
        /// Created by whichever of Get or Set runs first, then kept for every later call on this
        /// instance. Nothing in this class disposes or resets it.
        /// </summary>
        private DataManager DataManager = null;
        /// <summary>
        /// Holds the values of the call in progress. Each public method, and SaveConfigValue once
        /// per saved row, replaces it with a new dictionary before adding values, so nothing
        /// carries over from an earlier call.
        /// </summary>
        private Dictionary<string, object> parameters = null;

        #region Users
        /// <summary>
        /// The user's row by user name (password, role, companies, languages, last log-in times).
        /// </summary>
        public DataSet ValidateUser(string username)
        {
            TraceUtils.TraceMethodEntry("ValidateUser_UserData");
            TraceUtils.TraceInformation("Parameters - username:" + username);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.USER_NAME, username);
            // Only the user name goes to the procedure; no password is part of this lookup.
            DataSet ds = Get(ExtendDBProperties.VALIDATE_USER, parameters);
            TraceUtils.TraceMethodExit("ValidateUser_UserData");
            return ds;
        }

        /// <summary>
        /// One page of users (Tables[0]) and the total (Tables[1]); "0","0" returns every row.
        /// </summary>
        public DataSet GetAllUsers(string pagenumber, string pagesize, string whereclause, string orderby)
        {
            TraceUtils.TraceMethodEntry("GetAllUsers_UserData");
            // Paging passes the four strings through unchanged, so whereclause and orderby reach
            // the procedure as raw text.
            DataSet ds = Get(ExtendDBProperties.GET_ALL_USERS, Paging(pagenumber, pagesize, whereclause, orderby));
            TraceUtils.TraceMethodExit("GetAllUsers_UserData");
            return ds;
        }

        /// <summary>
        /// Inserts (UserId 0) or updates a user; returns the user's id from the procedure's output.
        /// </summary>
        public string SaveUserDetails(UserInfo user)
        {
            TraceUtils.TraceMethodEntry("SaveUserDetails_UserData");
            TraceUtils.TraceInformation("Parameters - username:" + user.UserName + Environment.NewLine + "userid:" + user.UserId);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.FIRST_NAME, user.FirstName);
            parameters.Add(ExtendDBParameters.LAST_NAME, user.LastName);
            parameters.Add(ExtendDBParameters.USER_NAME, user.UserName);
            parameters.Add(ExtendDBParameters.EMAIL_ID, user.EmailId);
            // The password is sent exactly as the UserInfo holds it; this method neither hashes
            // nor encrypts it.
            parameters.Add(ExtendDBParameters.PASSWORD, user.Password);
            parameters.Add(ExtendDBParameters.ROLE_ID, user.RoleId);
            parameters.Add(ExtendDBParameters.IS_ACTIVE, user.IsActive);
            // A null list becomes an empty string; otherwise items are joined with commas and no
            // spaces, so ["A","B"] gives "A,B". An empty list also yields "".
            parameters.Add(ExtendDBParameters.COMPANY_LIST, user.CompanyList == null ? "" : string.Join(",", user.CompanyList));
            parameters.Add(ExtendDBParameters.USER_COMPANY_LIST, user.UserCompanyList == null ? "" : string.Join(",", user.UserCompanyList));
            parameters.Add(ExtendDBParameters.LANGUAGE_CODE, user.LanguageCode);
            parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, user.DataLanguageCode);
            parameters.Add(ExtendDBParameters.EDITION, user.Edition);
            parameters.Add(ExtendDBParameters.CREATEDBY, user.CreatedBy);
            parameters.Add(ExtendDBParameters.MODIFIED_BY, user.ModifiedBy);
            // UserId is the starting value of the USER_ID output parameter, so the procedure
            // receives 0 for a new user or the existing id for an update. The returned text is
            // whatever the procedure writes back into that parameter.
            string result = Set(ExtendDBProperties.SAVE_USER, parameters, ExtendDBParameters.USER_ID, user.UserId);
            TraceUtils.TraceMethodExit("SaveUserDetails_UserData");
            return result;
        }

        /// <summary>
        /// Removes a user; returns the rows the procedure changed.
        /// </summary>
        public int RemoveUser(int userid)
        {
            TraceUtils.TraceMethodEntry("RemoveUser_UserData");
            TraceUtils.TraceInformation("Parameters - userid:" + userid);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.USER_ID, userid);
            // The int from SetData is returned as is; this method does not turn it into success or
            // failure.
            int result = Set(ExtendDBProperties.DELETE_USER, parameters);
            TraceUtils.TraceMethodExit("RemoveUser_UserData");
            return result;
        }

        /// <summary>
        /// Stores a new (already encrypted) password for the user name; returns the rows changed.
        /// </summary>
        public int ChangePassword(string password, string username)
        {
            TraceUtils.TraceMethodEntry("ChangePassword_UserData");
            // Only the password is masked in the trace; the user name is written in full.
            TraceUtils.TraceInformation("Parameters - username:" + username + Environment.NewLine + "password:********");
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.PASSWORD, password);
            parameters.Add(ExtendDBParameters.USER_NAME, username);
            // The row is matched by user name alone, and this method checks no old password before
            // overwriting.
            int result = Set(ExtendDBProperties.UPDATE_PASSWORD, parameters);
            TraceUtils.TraceMethodExit("ChangePassword_UserData");
            return result;
        }

        public DataSet IsUserExists(string username)
        {
            TraceUtils.TraceMethodEntry("IsUserExists_UserData");
            TraceUtils.TraceInformation("Parameters - username:" + username);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.USER_NAME, username);
            // The DataSet is returned unread. Deciding from its rows whether the name is taken is
            // left to whoever calls this.
            DataSet ds = Get(ExtendDBProperties.CHECK_USER_EXISTS, parameters);
            TraceUtils.TraceMethodExit("IsUserExists_UserData");
            return ds;
        }
        #endregion

        #region Access tokens
        /// <summary>
        /// A new access token for the user, from the procedure's output.
        /// </summary>
        public string GenerateAccesstoken(int userid)
        {
            TraceUtils.TraceMethodEntry("GenerateAccesstoken_UserData");
            TraceUtils.TraceInformation("Parameters - userid:" + userid);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.USER_ID, userid);
            // Null is the starting value of the ACCESS_TOKEN output, so the token text comes
            // entirely from the procedure.
            string result = Set(ExtendDBProperties.GEN_ACCESSTOKEN, parameters, ExtendDBParameters.ACCESS_TOKEN, null);
            TraceUtils.TraceMethodExit("GenerateAccesstoken_UserData");
            return result;
        }

        /// <summary>
        /// "True" when the token is the user's live token, "False" otherwise.
        /// </summary>
        public string ValidateAccessToken(int userid, string accesstoken)
        {
            TraceUtils.TraceMethodEntry("ValidateAccessToken_UserData");
            // The token is masked in the trace, as in DeleteAccesstoken; the user id is written in
            // full.
            TraceUtils.TraceInformation("Parameters - userid:" + userid + Environment.NewLine + "accesstoken:********");
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.USER_ID, userid);
            parameters.Add(ExtendDBParameters.ACCESS_TOKEN, accesstoken);
            // false seeds the IS_VALID output parameter. The result is the text of what comes
            // back, so callers compare strings rather than a bool.
            string result = Set(ExtendDBProperties.VALIDATE_ACCESSTOKEN, parameters, ExtendDBParameters.IS_VALID, false);
            TraceUtils.TraceMethodExit("ValidateAccessToken_UserData");
            return result;
        }

        /// <summary>
        /// Ends the user's token (log out); returns the rows the procedure changed.
        /// </summary>
        public int DeleteAccesstoken(string userid, string accesstoken)
        {
            TraceUtils.TraceMethodEntry("DeleteAccesstoken_UserData");
            TraceUtils.TraceInformation("Parameters - userid:" + userid + Environment.NewLine + "accesstoken:********");
            parameters = new Dictionary<string, object>();
            // Here userid arrives as a string, while GenerateAccesstoken and ValidateAccessToken
            // take an int. It is passed on without conversion.
            parameters.Add(ExtendDBParameters.USER_ID, userid);
            parameters.Add(ExtendDBParameters.ACCESS_TOKEN, accesstoken);
            int result = Set(ExtendDBProperties.DEL_ACCESSTOKEN, parameters);
            TraceUtils.TraceMethodExit("DeleteAccesstoken_UserData");
            return result;
        }
        #endregion

        #region Roles and menus
        /// <summary>
        /// One page of roles and the total, built through Paging like GetAllUsers and GetEdition.
        /// </summary>
        public DataSet GetRoles(string pagenumber, string pagesize, string whereclause, string orderby)
        {
            TraceUtils.TraceMethodEntry("GetRoles_UserData");
            DataSet ds = Get(ExtendDBProperties.GET_ROLES, Paging(pagenumber, pagesize, whereclause, orderby));
            TraceUtils.TraceMethodExit("GetRoles_UserData");
            return ds;
        }

        /// <summary>
        /// Inserts (RoleId 0) or updates a role; returns the role's id from the procedure's output.
        /// </summary>
        public string SaveRoleDetails(UserRole role)
        {
            TraceUtils.TraceMethodEntry("SaveRoleDetails_UserData");
            TraceUtils.TraceInformation("Parameters - roleid:" + role.RoleId + Environment.NewLine + "rolename:" + role.RoleName);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.ROLE_NAME, role.RoleName);
            parameters.Add(ExtendDBParameters.ROLE_DESC, role.RoleDescription);
            parameters.Add(ExtendDBParameters.IS_ACTIVE, role.IsActive);
            parameters.Add(ExtendDBParameters.MODIFIED_BY, role.ModifiedBy);
            // RoleId seeds the ROLE_ID output in the same way UserId does in SaveUserDetails: 0
            // asks for a new role, an existing id updates it.
            string result = Set(ExtendDBProperties.SAVE_ROLE_DETAILS, parameters, ExtendDBParameters.ROLE_ID, role.RoleId);
            TraceUtils.TraceMethodExit("SaveRoleDetails_UserData");
            return result;
        }

        /// <summary>
        /// Inserts (RoleMenuId 0) or updates a role's right on a menu; returns the mapping's id.
        /// </summary>
        public string SaveRoleMenuMap(MenuInfo menu)
        {
            TraceUtils.TraceMethodEntry("SaveRoleMenuMap_UserData");
            TraceUtils.TraceInformation("Parameters - roleid:" + menu.RoleId + Environment.NewLine + "menuid:" + menu.MenuId);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.ROLE_ID, menu.RoleId);
            parameters.Add(ExtendDBParameters.MENU_ID, menu.MenuId);
            // isView is the only right on a menu that this method sends for the role.
            parameters.Add(ExtendDBParameters.IS_VIEW, menu.isView);
            parameters.Add(ExtendDBParameters.MODIFIED_BY, menu.ModifiedBy);
            // RoleMenuId seeds the output, so 0 asks the procedure to create a new mapping and
            // returns its id.
            string result = Set(ExtendDBProperties.SAVE_ROLE_MENU_MAP, parameters, ExtendDBParameters.ROLE_MENU_ID, menu.RoleMenuId);
            TraceUtils.TraceMethodExit("SaveRoleMenuMap_UserData");
            return result;
        }

        /// <summary>
        /// The menu rights mapped to one role, looked up by role id.
        /// </summary>
        public DataSet GetRoleMenuById(int roleid)
        {
            TraceUtils.TraceMethodEntry("GetRoleMenuById_UserData");
            TraceUtils.TraceInformation("Parameters - roleid:" + roleid);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.ROLE_ID, roleid);
            DataSet ds = Get(ExtendDBProperties.GET_ROLE_MENU, parameters);
            TraceUtils.TraceMethodExit("GetRoleMenuById_UserData");
            return ds;
        }

        /// <summary>
        /// Looks up a role name so the caller can tell from the returned rows whether it is already
        /// used.
        /// </summary>
        public DataSet IsRoleExists(string rolename)
        {
            TraceUtils.TraceMethodEntry("IsRoleExists_UserData");
            TraceUtils.TraceInformation("Parameters - rolename:" + rolename);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.ROLE_NAME, rolename);
            DataSet ds = Get(ExtendDBProperties.CHECK_ROLE_EXISTS, parameters);
            TraceUtils.TraceMethodExit("IsRoleExists_UserData");
            return ds;
        }

        public DataSet GetAllMenus()
        {
            TraceUtils.TraceMethodEntry("GetAllMenus_UserData");
            // An empty dictionary, rather than null, is passed, so the procedure is called with no
            // parameters.
            DataSet ds = Get(ExtendDBProperties.GET_ALL_MENUS, new Dictionary<string, object>());
            TraceUtils.TraceMethodExit("GetAllMenus_UserData");
            return ds;
        }
        #endregion

        #region Lists and settings
        /// <summary>
        /// One page of editions, built through Paging with the four strings passed through
        /// unchanged.
        /// </summary>
        public DataSet GetEdition(string pagenumber, string pagesize, string whereclause, string orderby)
        {
            TraceUtils.TraceMethodEntry("GetEdition_UserData");
            DataSet ds = Get(ExtendDBProperties.GET_EDITION, Paging(pagenumber, pagesize, whereclause, orderby));
            TraceUtils.TraceMethodExit("GetEdition_UserData");
            return ds;
        }

        /// <summary>
        /// One page of languages and the total; callFrom names the screen asking.
        /// </summary>
        public DataSet GetLanguages(string pagenumber, string pagesize, string whereclause, string orderby, string callFrom)
        {
            TraceUtils.TraceMethodEntry("GetLanguages_UserData");
            // Paging returns a fresh dictionary, so adding CALL_FROM below changes only this
            // call's values. The shared field then holds five entries.
            parameters = Paging(pagenumber, pagesize, whereclause, orderby);
            parameters.Add(ExtendDBParameters.CALL_FROM, callFrom);
            DataSet ds = Get(ExtendDBProperties.GET_LANGUAGES, parameters);
            TraceUtils.TraceMethodExit("GetLanguages_UserData");
            return ds;
        }

        /// <summary>
        /// The user's saved default searches of a type; getSysDefault asks for the system's.
        /// </summary>
        public DataSet GetUserDefaultSetup(string userid, string searchType, bool getSysDefault)
        {
            TraceUtils.TraceMethodEntry("GetUserDefaultSetup_UserData");
            TraceUtils.TraceInformation("Parameters - userid:" + userid + Environment.NewLine + "searchType:" + searchType);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.USER_ID, userid);
            parameters.Add(ExtendDBParameters.SEARCH_TYPE, searchType);
            // getSysDefault goes into the same RESET_TO_DEFAULT parameter that
            // SaveUserDefaultSetup fills from resetToDefault.
            parameters.Add(ExtendDBParameters.RESET_TO_DEFAULT, getSysDefault);
            DataSet ds = Get(ExtendDBProperties.GET_USER_DEFAULT_SETUP, parameters);
            TraceUtils.TraceMethodExit("GetUserDefaultSetup_UserData");
            return ds;
        }

        /// <summary>
        /// Stores one search query of a type for the user, together with the reset flag, and
        /// returns the int from SetData.
        /// </summary>
        public int SaveUserDefaultSetup(string userid, string searchType, string searchQuery, bool resetToDefault)
        {
            TraceUtils.TraceMethodEntry("SaveUserDefaultSetup_UserData");
            // The full search query text is written to the trace.
            TraceUtils.TraceInformation("Parameters - userid:" + userid + Environment.NewLine + "searchType:" + searchType + Environment.NewLine + "searchQuery:" + searchQuery);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.USER_ID, userid);
            parameters.Add(ExtendDBParameters.SEARCH_TYPE, searchType);
            parameters.Add(ExtendDBParameters.SEARCH_QUERY, searchQuery);
            parameters.Add(ExtendDBParameters.RESET_TO_DEFAULT, resetToDefault);
            int result = Set(ExtendDBProperties.SAVE_USER_DEFAULT_SETUP, parameters);
            TraceUtils.TraceMethodExit("SaveUserDefaultSetup_UserData");
            return result;
        }

        /// <summary>
        /// App versions for one platform. getActiveList is passed to the procedure as its
        /// GET_ACTIVE_LIST flag.
        /// </summary>
        public DataSet GetAppVersion(string platform, bool getActiveList)
        {
            TraceUtils.TraceMethodEntry("GetAppVersion_UserData");
            TraceUtils.TraceInformation("Parameters - platform:" + platform + Environment.NewLine + "getActiveList:" + getActiveList);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.PLATFORM, platform);
            parameters.Add(ExtendDBParameters.GET_ACTIVE_LIST, getActiveList);
            DataSet ds = Get(ExtendDBProperties.GET_APP_VERSIONS, parameters);
            TraceUtils.TraceMethodExit("GetAppVersion_UserData");
            return ds;
        }

        /// <summary>
        /// The e-mail template (Subject, Body) of a code.
        /// </summary>
        public DataSet GetEmailTemplate(string code)
        {
            TraceUtils.TraceMethodEntry("GetEmailTemplate_UserData");
            TraceUtils.TraceInformation("Parameters - code:" + code);
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.EmailTemplateCode, code);
            DataSet ds = Get(ExtendDBProperties.GET_EMAIL_TEMPLATE, parameters);
            TraceUtils.TraceMethodExit("GetEmailTemplate_UserData");
            return ds;
        }

        /// <summary>
        /// The configuration rows (ConfigurationKey, ConfigurationValue, IsKeyVault).
        /// </summary>
        public DataSet GetApplicationConfig()
        {
            TraceUtils.TraceMethodEntry("GetApplicationConfig_UserData");
            DataSet ds = Get(ExtendDBProperties.GET_APP_CONFIG, new Dictionary<string, object>());
            TraceUtils.TraceMethodExit("GetApplicationConfig_UserData");
            return ds;
        }

        /// <summary>
        /// Saves one row per non-null property (key = property name), and one per entry of each
        /// dictionary property; returns 1 when any row was written, else 0.
        /// </summary>
        public int SaveApplicationConfig(ApplicationConfig appConfig)
        {
            TraceUtils.TraceMethodEntry("SaveApplicationConfig_UserData");
            int result = 0;
            // GetProperties lists every public instance property, ModifiedBy included. A non-null
            // ModifiedBy is therefore also saved as a row under the key "ModifiedBy".
            foreach (PropertyInfo propertyInfo in appConfig.GetType().GetProperties())
            {
                object value = propertyInfo.GetValue(appConfig, null);
                // A null property writes nothing, so any stored row for that key stays as it was.
                if (value == null)
                    continue;
                // Any IDictionary value is cast to Dictionary<string, string>, so a dictionary
                // property must be of exactly that type or the cast throws. Each entry is saved
                // under its own key, not under the property's name.
                if (value is IDictionary)
                {
                    foreach (KeyValuePair<string, string> entry in (Dictionary<string, string>)value)
                        result |= SaveConfigValue(entry.Key, entry.Value, appConfig.ModifiedBy);
                }
                else
                {
                    // Other values are passed as objects under the property's name. The OR keeps
                    // result at 1 once any save reports a change: saves returning 0, 1, 0 leave
                    // result 1.
                    result |= SaveConfigValue(propertyInfo.Name, value, appConfig.ModifiedBy);
                }
            }
            TraceUtils.TraceMethodExit("SaveApplicationConfig_UserData");
            return result;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Saves one key and value with the modifier, then reduces SetData's int to a 0 or 1 flag
        /// for SaveApplicationConfig's OR.
        /// </summary>
        private int SaveConfigValue(string key, object value, string modifiedby)
        {
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.CONFIG_KEY, key);
            parameters.Add(ExtendDBParameters.CONFIG_VALUE, value);
            parameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
            // Anything above zero becomes 1, and zero or less becomes 0. So 3 rows changed gives
            // 1, and 0 gives 0.
            return Set(ExtendDBProperties.SAVE_APP_CONFIGS, parameters) > 0 ? 1 : 0;
        }

        /// <summary>
        /// Static, and builds a new dictionary each time, so callers may add more entries without
        /// touching another call's parameters.
        /// </summary>
        private static Dictionary<string, object> Paging(string pagenumber, string pagesize, string whereclause, string orderby)
        {
            Dictionary<string, object> paging = new Dictionary<string, object>();
            paging.Add(ExtendDBParameters.PAGE_NUMBER, pagenumber);
            paging.Add(ExtendDBParameters.PAGE_SIZE, pagesize);
            paging.Add(ExtendDBParameters.WHERE_CLAUSE, whereclause);
            paging.Add(ExtendDBParameters.ORDER_BY, orderby);
            return paging;
        }

        /// <summary>
        /// Runs a reading procedure and returns its DataSet as DataManager.GetData produces it.
        /// </summary>
        private DataSet Get(string procedure, Dictionary<string, object> values)
        {
            try
            {
                // Lazy creation: the first Get or Set on an instance makes the DataManager, and
                // later calls reuse it.
                if (DataManager == null)
                    DataManager = new DataManager();
                return DataManager.GetData(procedure, values, DataBaseType.LOCAL);
            }
            catch (Exception ex)
            {
                // Only the message is traced. The bare throw rethrows the same exception with its
                // original stack trace, so callers see the real failure.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Runs a writing procedure with input parameters only and returns the int from SetData.
        /// </summary>
        private int Set(string procedure, Dictionary<string, object> values)
        {
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                return DataManager.SetData(procedure, values, DataBaseType.LOCAL);
            }
            catch (Exception ex)
            {
                // Same handling as Get: trace the message, then rethrow unchanged.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Runs the procedure and returns its output parameter as text.
        /// </summary>
        private string Set(string procedure, Dictionary<string, object> values, string output, object outputValue)
        {
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                // The outputs dictionary holds one entry, the output parameter's name and its
                // starting value, which the procedure may overwrite.
                Dictionary<string, object> outputs = new Dictionary<string, object>();
                outputs.Add(output, outputValue);
                // The result is turned into text here, so an id of 42 comes back as "42" and the
                // public methods return strings.
                return DataManager.SetData(procedure, values, outputs, DataBaseType.LOCAL).ToString();
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
        }
        #endregion
    }
}
