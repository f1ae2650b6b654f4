/*
 * Provides database access for users, roles, role menus, access tokens, device and notification
 * settings, printer configuration and lookup lists. Each method fills a dictionary keyed by
 * ExtendDBParameters and runs a named procedure from ExtendDBProperties through a DataManager,
 * once per call or, in two methods, once per list entry. Reads come back as DataSets from GetData,
 * and writes go through SetData or SetDataByScalar and return a count, a scalar or a string. Most
 * calls use the SqlServer connection, while employee and service-centre lookups use the Extend
 * connection. The user, password, token-validation, device and notification methods log start and
 * end when trace logging is on, and always log failures before rethrowing; most other methods
 * catch only to rethrow.
 */
using MELNELIN.eInspection.Data.Entities;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MELNELIN.User.Data
{
    /// <summary>
    /// Holds one DataManager that is created on first use and then reused by every later call on
    /// the same instance, so a caller can make many calls through one object.
    /// </summary>
    public class User
    {
        #region Global Declaration
        /// <summary>
        /// Prefix for the log path, joined with the running method's name read through reflection;
        /// for example, ValidateUser logs under "UserValidateUser".
        /// </summary>
        static String className = "User";
        string displayifzero = string.Empty;
        /// <summary>
        /// Created on first use by whichever method runs first. Every method checks it for null
        /// before using it, so no constructor has to set it.
        /// </summary>
        DataManager DataManager;
        /// <summary>
        /// Reassigned with a fresh dictionary at the start of each method that uses it, so it holds
        /// only the most recent call's arguments. A few methods build local dictionaries instead
        /// and leave this field as it was.
        /// </summary>
        Dictionary<string, object> parameters;
        #endregion

        /// <summary>
        /// ValidateUser
        /// </summary>
        public DataSet ValidateUser(string username, string password, string adauthentication, string isprincipalname)
        {
            DataSet ds = null;
            String ApplicationLogPath = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string Param = string.Empty;
            string User = string.Empty;
            try
            {
                // The && short-circuits, so the per-user check in LogUtility runs only when
                // logging is enabled globally. The result is kept so that the start and end
                // entries follow the same decision.
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (traceLog)
                {
                    // The password text is never written to the log; a fixed row of asterisks
                    // stands in for it, while the user name and adauthentication are logged as
                    // given.
                    Param = "Parameters - username:" + username + Environment.NewLine + "password:********" + Environment.NewLine + "adauthentication:" + adauthentication + Environment.NewLine;
                    LogUtility.AddLogDetails(username, ApplicationLogPath, LoggingConstants.MSG_METHOD_START, Param, "", "", "");
                }
                // Created lazily, in the same way as in every other method, so only the first call
                // on an instance pays the construction cost.
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.VALIDATE_USER;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_NAME, username);
                parameters.Add(ExtendDBParameters.PASSWORD, password);
                parameters.Add(ExtendDBParameters.AD_AUTHENTICATION, adauthentication);
                // The current time is taken in UTC when the call is made and passed as a DateTime
                // value, not as text.
                parameters.Add(ExtendDBParameters.CURRENT_DATE, DateTime.UtcNow);
                parameters.Add(ExtendDBParameters.IS_PRINCIPLE_NAME, isprincipalname);
                // Returns whatever DataSet the procedure produces. This method adds no checks of
                // its own, so whether the credentials matched has to be read from the returned
                // tables by the caller.
                ds = DataManager.GetData(strStorProc, parameters, DataBaseType.SqlServer);
                if (traceLog)
                {
                    LogUtility.AddLogDetails(username, ApplicationLogPath, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception err)
            {
                // Param is still empty here when trace logging was off or the failure came before
                // it was built, so it is built now. This keeps the exception entry complete even
                // when the start entry was skipped.
                if (Param == string.Empty)
                {
                    Param = "Parameters - username:" + username + Environment.NewLine + "password:********" + Environment.NewLine + "adauthentication:" + adauthentication + Environment.NewLine;
                }
                // The exception entry is written whatever traceLog was, so failures are logged for
                // every user. The bare throw then rethrows with the original stack trace.
                LogUtility.AddLogDetails(username, ApplicationLogPath, LoggingConstants.MSG_METHOD_EXCEPTION, Param, "", err.Message, err.StackTrace);
                throw;
            }
            return ds;
        }

        /// <summary>
        /// The paging and filter strings are passed through exactly as received. This method does
        /// no parsing or checking, so their format is settled by the procedure.
        /// </summary>
        public DataSet GetAllUsers(string pagenumber, string pagesize, string whereclause, string orderby)
        {
            DataSet ds = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_ALL_USERS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pagenumber);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, pagesize);
                parameters.Add(ExtendDBParameters.WHERE_CLAUSE, whereclause);
                parameters.Add(ExtendDBParameters.ORDER_BY, orderby);
                ds = DataManager.GetData(strStorProc, parameters, DataBaseType.SqlServer);
            }
            catch (Exception)
            {
                // The catch only rethrows, so failures reach the caller with their stack trace
                // intact and nothing is logged here.
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Saves one user in a single call. Every field goes into the insert dictionary, the user
        /// id goes into a separate criteria dictionary, and the SetData result is turned into a
        /// string and returned.
        /// </summary>
        public String SaveUserDetails(UserInfo user)
        {
            String msg = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string Param = string.Empty;
            string Result = string.Empty;
            string User = string.Empty;
            try
            {
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(User);
                if (traceLog)
                {
                    Param = "Parameters - userid:" + user.UserName.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(User, msg, LoggingConstants.MSG_METHOD_START, Param, "", "", "");
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.SAVE_USER;
                // The values are kept apart from the UserId, which goes into the separate criteria
                // dictionary that this SetData overload takes.
                Dictionary<string, object> insert = new Dictionary<string, object>();
                Dictionary<string, object> criteria = new Dictionary<string, object>();
                insert.Add(ExtendDBParameters.FIRST_NAME, user.FirstName);
                insert.Add(ExtendDBParameters.LAST_NAME, user.LastName);
                insert.Add(ExtendDBParameters.USER_NAME, user.UserName);
                insert.Add(ExtendDBParameters.EMAIL_ID, user.EmailAddress);
                insert.Add(ExtendDBParameters.ROLE_ID, user.RoleId);
                insert.Add(ExtendDBParameters.IS_ACTIVE, user.IsActive);
                insert.Add(ExtendDBParameters.MODIFIED_BY, user.ModifiedBy);
                insert.Add(ExtendDBParameters.PASSWORD, user.Password);
                // Company names are sent as one comma-joined string; for example, ["A","B"]
                // becomes "A,B", and an empty list becomes an empty string.
                insert.Add(ExtendDBParameters.COMPANY_LIST, string.Join(",", user.CompanyList));
                insert.Add(ExtendDBParameters.CREATEDBY, user.CreatedBy);
                insert.Add(ExtendDBParameters.CREATEDDATE, user.CreatedDate);
                insert.Add(ExtendDBParameters.MODIFIEDON, user.ModifiedOn);
                insert.Add(ExtendDBParameters.SERVICECENTER, user.ServiceCenter);
                insert.Add(ExtendDBParameters.LANGUAGE,user.Language);
                insert.Add(ExtendDBParameters.DEALER_CODE, user.DealerCode);
                insert.Add(ExtendDBParameters.DEALER_NAME, user.DealerName);
                insert.Add(ExtendDBParameters.EMPLOYEENO, user.EmployeeNo);
                insert.Add(ExtendDBParameters.SERVICECENTER_CODE, user.ServiceCenterCode);
                insert.Add(ExtendDBParameters.SERVICECENTER_ADDRESS, user.ServiceCenterAddress);
                insert.Add(ExtendDBParameters.ISADUSER, user.IsADUser);
                insert.Add(ExtendDBParameters.USER_LANGUAGE, user.UserLanguage);
                insert.Add(ExtendDBParameters.EDITION, user.Edition);
                insert.Add(ExtendDBParameters.AUTHORZEFORMETERREPLACE, user.AuthorizedForReplaceMeter);
                insert.Add(ExtendDBParameters.IS_PRINCIPLE_NAME, user.PrincipalName);
                criteria.Add(ExtendDBParameters.USER_ID, user.UserId);
                // The SetData result, whatever its type, is converted with ToString and stored in
                // User. That value is both the return value and the id passed to the end-of-method
                // log entry.
                User = DataManager.SetData(strStorProc, insert, criteria,DataBaseType.SqlServer).ToString();
                if (traceLog)
                {
                    LogUtility.AddLogDetails(User, msg, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception err)
            {
                if (Param == string.Empty)
                {
                    Param = "Parameters - userid:" + user.UserName.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(User, msg, LoggingConstants.MSG_METHOD_EXCEPTION, Param, "", err.Message, err.StackTrace);
                throw;
            }
            return User;
        }

        /// <summary>
        /// Sends the user id, who made the change and the current UTC time to REMOVE_USER, and
        /// returns the integer from SetData. The starting -1 is never returned by a failed call,
        /// because failures are rethrown.
        /// </summary>
        public int RemoveUser(int userid, string modifiedby)
        {
            int result = -1;
            String msg = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string Param = string.Empty;
            string User = string.Empty;
            try
            {
                // Trace logging for this method is keyed on the numeric user id as text, so 42
                // becomes "42", rather than on a user name.
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid.ToString());
                if (traceLog)
                {
                    Param = "Parameters - modifiedby:" + modifiedby + Environment.NewLine + "userid:" + userid.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid.ToString(), msg, LoggingConstants.MSG_METHOD_START, Param, "", "", "");
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.REMOVE_USER;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_ID, userid);
                parameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
                // The timestamp is sent as text in the current culture's default format, whereas
                // ValidateUser passes a DateTime value.
                parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.UtcNow.ToString());
                result = DataManager.SetData(strStorProc, parameters, DataBaseType.SqlServer);
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid.ToString(), msg, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception err)
            {
                if (Param == string.Empty)
                {
                    Param = "Parameters - modifiedby:" + modifiedby + Environment.NewLine + "userid:" + userid.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid.ToString(), msg, LoggingConstants.MSG_METHOD_EXCEPTION, Param, "", err.Message, err.StackTrace);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Sends name, email, new password and the app-request flag to SETPASSWORD_IF_USER_EXISTS
        /// in one call. The integer returned comes from the scalar value that SetDataByScalar gives
        /// back.
        /// </summary>
        public int SetPasswordIfUserExists(string username, string emailid, string newpassword, bool apprequest)
        {
            int result = -1;
            Dictionary<string, object> param = new Dictionary<string, object>();
            String msg = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string Param = string.Empty;
            string User = string.Empty;
            try
            {
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (traceLog)
                {
                    // As in ValidateUser, the new password is replaced by asterisks in the log,
                    // while the email and apprequest are logged in full.
                    Param = "Parameters - username:" + username + Environment.NewLine + "emailid:" + emailid + Environment.NewLine + "newpassword:********" + Environment.NewLine + "apprequest:" + apprequest.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(username, msg, LoggingConstants.MSG_METHOD_START, Param, "", "", "");
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.SETPASSWORD_IF_USER_EXISTS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_NAME, username);
                parameters.Add(ExtendDBParameters.EMAILID, emailid);
                parameters.Add(ExtendDBParameters.NEW_PASSWORD, newpassword);
                parameters.Add(ExtendDBParameters.APP_REQUEST, apprequest);
                
                // Convert.ToInt16 turns a null scalar into 0 and throws OverflowException for
                // values outside -32768 to 32767. The short is then widened to int for the return
                // value.
                result = Convert.ToInt16(DataManager.SetDataByScalar(strStorProc, parameters, DataBaseType.SqlServer));
                if (traceLog)
                {
                    LogUtility.AddLogDetails(username, msg, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception err)
            {
                if (Param == string.Empty)
                {
                    Param = "Parameters - username:" + username + Environment.NewLine + "emailid:" + emailid + Environment.NewLine + "newpassword:********" + Environment.NewLine + "apprequest:" + apprequest.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(username, msg, LoggingConstants.MSG_METHOD_EXCEPTION, Param, "", err.Message, err.StackTrace);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Sends the user name with the current and new passwords to CHANGEPASSWORD_IF_USER_EXISTS
        /// and returns SetData's integer, or rethrows after logging on failure.
        /// </summary>
        public int ChangePasswordIfUserExists(string username, string currentpassword, string newpassword, List<string> companylist)
        {
            int result = -1;
            String msg = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string Param = string.Empty;
            string User = string.Empty;
            try
            {
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (traceLog)
                {
                    // companylist must be non-null and hold at least one entry whenever this text
                    // is built, here or in the exception path below, because its first entry is
                    // read for the log.
                    Param = "Parameters - username:" + username + Environment.NewLine + "currentpassword:********" + Environment.NewLine + "newpassword:********" + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(username, msg, LoggingConstants.MSG_METHOD_START, Param, "", "", "");
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.CHANGEPASSWORD_IF_USER_EXISTS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_NAME, username);
                parameters.Add(ExtendDBParameters.CURRENT_PASSWORD, currentpassword);
                parameters.Add(ExtendDBParameters.NEW_PASSWORD, newpassword);
                result = DataManager.SetData(strStorProc, parameters, DataBaseType.SqlServer);
                if (traceLog)
                {
                    LogUtility.AddLogDetails(username, msg, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception err)
            {
                if (Param == string.Empty)
                {
                    Param = "Parameters - username:" + username + Environment.NewLine + "currentpassword:********" + Environment.NewLine + "newpassword:********" + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(username, msg, LoggingConstants.MSG_METHOD_EXCEPTION, Param, "", err.Message, err.StackTrace);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Returns the DataSet from CHECK_USER_EXISTS for the name, with isPrincipleName passed
        /// through as text. This method does not read the result, so deciding existence from the
        /// rows is left to the caller.
        /// </summary>
        public DataSet IsUserExists(string userName,string isPrincipleName)
        {
            DataSet ds = null;
            String msg = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string Param = string.Empty;
            string User = string.Empty;
            try
            {
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userName);
                if (traceLog)
                {
                    // Only the user name goes into the log text; isPrincipleName is sent to the
                    // procedure but not logged.
                    Param = "Parameters - userName:" + userName + Environment.NewLine;
                    LogUtility.AddLogDetails(userName, msg, LoggingConstants.MSG_METHOD_START, Param, "", "", "");
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.CHECK_USER_EXISTS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_NAME, userName);
                parameters.Add(ExtendDBParameters.IS_PRINCIPLE_NAME, isPrincipleName);
                ds = DataManager.GetData(strStorProc, parameters, DataBaseType.SqlServer);
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userName, msg, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception err)
            {
                if (Param == string.Empty)
                {
                    Param = "Parameters - Username:" + userName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userName, msg, LoggingConstants.MSG_METHOD_EXCEPTION, Param, "", err.Message, err.StackTrace);
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Unlike the user queries above, this one runs against the Extend connection, filtered by
        /// company name and service-centre code.
        /// </summary>
        public DataSet GetExtendUsers(string companyname, string servicecentercode)
        {
            DataSet ds = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_EXTEND_USERS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                parameters.Add(ExtendDBParameters.SERVICECENTER_CODE, servicecentercode);
                ds = DataManager.GetData(strStorProc, parameters, DataBaseType.Extend);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Sends the user id and token, together with a third dictionary holding IS_VALID, through
        /// the same three-dictionary SetData overload that GenerateAccesstoken uses for its output.
        /// Returns the call's result converted to a string.
        /// </summary>
        public String ValidateAccessToken(int userid, String accesstoken)
        {
            Dictionary<String, Object> param;
            Dictionary<String, Object> criteria;
            String ApplicationLogPath = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string Param = string.Empty;
            string User = string.Empty;
            String result = string.Empty;
            try
            {
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid.ToString());
                if (traceLog)
                {
                    // The token is masked in the log in the same way as passwords, so only the
                    // user id is recorded in readable form.
                    Param = "Parameters - accesstoken:********" + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid.ToString(), ApplicationLogPath, LoggingConstants.MSG_METHOD_START, Param, "", "", "");
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.VALIDATE_ACCESSTOKEN;
                param = new Dictionary<string, object>();
                criteria = new Dictionary<String, Object>();
                param.Add(ExtendDBParameters.USER_ID, Convert.ToInt32(userid));
                param.Add(ExtendDBParameters.ACCESS_TOKEN, accesstoken);
                // 0 is the starting value sent under IS_VALID. What comes back is decided by the
                // procedure, and this method only returns SetData's result as text.
                criteria.Add(ExtendDBParameters.IS_VALID, 0);
                result = DataManager.SetData(strStorProc, param, criteria, DataBaseType.SqlServer).ToString();
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid.ToString(), ApplicationLogPath, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception err)
            {
                if (Param == string.Empty)
                {
                    Param = "Parameters - accesstoken:********" + Environment.NewLine + "userid:" + userid.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid.ToString(), ApplicationLogPath, LoggingConstants.MSG_METHOD_EXCEPTION, Param, "", err.Message, err.StackTrace);
                throw;
            }
            return result;
        }

        /// <summary>
        /// A new access token for the user, from the procedure's output.
        /// </summary>
        public String GenerateAccesstoken(int userid)
        {
            // There is no try block and no logging here, so any failure reaches the caller
            // directly, without an exception entry.
            if (DataManager == null)
            {
                DataManager = new DataManager();
            }
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.USER_ID, userid);
            Dictionary<String, Object> output = new Dictionary<String, Object>();
            // The third dictionary is seeded with ACCESS_TOKEN set to an empty string. The token
            // is taken from the SetData result and converted with ToString.
            output.Add(ExtendDBParameters.ACCESS_TOKEN, string.Empty);
            return DataManager.SetData(ExtendDBProperties.GEN_ACCESSTOKEN, parameters, output, DataBaseType.SqlServer).ToString();
        }

        /// <summary>
        /// Deletes the user's access token (sign-out); the rows the procedure changed.
        /// </summary>
        public int DeleteAccesstoken(int userid, String accesstoken)
        {
            // Like GenerateAccesstoken, this method has no handler, so failures reach the caller
            // without being logged.
            if (DataManager == null)
            {
                DataManager = new DataManager();
            }
            parameters = new Dictionary<string, object>();
            parameters.Add(ExtendDBParameters.USER_ID, userid);
            parameters.Add(ExtendDBParameters.ACCESS_TOKEN, accesstoken);
            // Uses the two-dictionary SetData overload, which returns an int directly, so no
            // conversion is needed.
            return DataManager.SetData(ExtendDBProperties.DEL_ACCESSTOKEN, parameters, DataBaseType.SqlServer);
        }

        /// <summary>
        /// Takes the same four paging and filter strings as GetAllUsers and passes them unchanged
        /// to GET_ROLES.
        /// </summary>
        public DataSet GetRoles(String pagenumber, String pagesize, String whereclause, String orderby)
        {
            DataSet ds = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_ROLES;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pagenumber);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, pagesize);
                parameters.Add(ExtendDBParameters.WHERE_CLAUSE, whereclause);
                parameters.Add(ExtendDBParameters.ORDER_BY, orderby);
                ds = DataManager.GetData(strStorProc, parameters, DataBaseType.SqlServer);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Mirrors RemoveUser for roles, with the same text timestamp in UTC, but writes no log
        /// entries; the catch only rethrows.
        /// </summary>
        public int RemoveRole(int roleid, String modifiedby)
        {
            int result = -1;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.REMOVE_ROLE;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.ROLE_ID, roleid);
                parameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
                parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.UtcNow.ToString());
                result = DataManager.SetData(strStorProc, parameters, DataBaseType.SqlServer);
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Returns the raw DataSet of one role's menu rows from GET_ROLE_MENU, looked up by role
        /// id.
        /// </summary>
        public DataSet GetRoleMenuById(int roleid)
        {
            List<MenuInfo> menuinfo = new List<MenuInfo>();
            DataSet ds = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_ROLE_MENU;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.ROLE_ID, roleid);
                ds = DataManager.GetData(strStorProc, parameters, DataBaseType.SqlServer);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Saves a role through the values-plus-criteria SetData overload, with RoleId alone in the
        /// criteria dictionary, and returns the result as a string. The created and modified dates
        /// come from the role object rather than from the clock.
        /// </summary>
        public String SaveRoleDetails(UserRole role)
        {
            String result = string.Empty;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.SAVE_ROLE_DETAILS;
                Dictionary<String, Object> param = new Dictionary<string, object>();
                Dictionary<String, Object> criteria = new Dictionary<string, object>();
                param.Add(ExtendDBParameters.ROLE_NAME, role.RoleName);
                param.Add(ExtendDBParameters.ROLE_DESC, role.RoleDescription);
                param.Add(ExtendDBParameters.IS_ACTIVE, role.IsActive);
                param.Add(ExtendDBParameters.MODIFIED_BY, role.ModifiedBy);
                param.Add(ExtendDBParameters.CREATEDBY, role.CreatedBy);
                param.Add(ExtendDBParameters.CREATEDDATE, role.CreatedOn);
                param.Add(ExtendDBParameters.MODIFIEDON, role.ModifiedOn);
                criteria.Add(ExtendDBParameters.ROLE_ID, role.RoleId);
                result = DataManager.SetData(strStorProc, param, criteria, DataBaseType.SqlServer).ToString();
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Links one menu to one role, with RoleMenuId alone in the criteria dictionary. Unlike
        /// SaveRoleDetails, both dates are stamped from the UTC clock as text when the call is
        /// made.
        /// </summary>
        public String SaveRoleMenuMap(MenuInfo menu)
        {
            String result = string.Empty;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.SAVE_ROLE_MENU_MAP;
                Dictionary<String, Object> param = new Dictionary<string, object>();
                Dictionary<String, Object> criteria = new Dictionary<string, object>();
                param.Add(ExtendDBParameters.ROLE_ID, menu.RoleId);
                param.Add(ExtendDBParameters.MENU_ID, menu.MenuId);
                param.Add(ExtendDBParameters.IS_VIEW, menu.isView);
                param.Add(ExtendDBParameters.MODIFIED_BY, menu.ModifiedBy);
                param.Add(ExtendDBParameters.CREATEDBY, menu.CreatedBy);
                param.Add(ExtendDBParameters.CREATEDDATE, DateTime.UtcNow.ToString());
                param.Add(ExtendDBParameters.MODIFIEDON, DateTime.UtcNow.ToString());
                criteria.Add(ExtendDBParameters.ROLE_MENU_ID, menu.RoleMenuId);
                result = DataManager.SetData(strStorProc, param, criteria, DataBaseType.SqlServer).ToString();
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Returns the DataSet from CHECK_ROLE_EXISTS for the role name. As with IsUserExists,
        /// judging existence from the rows is left to the caller.
        /// </summary>
        public DataSet IsRoleExists(string roleName)
        {
            DataSet ds = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.CHECK_ROLE_EXISTS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.ROLE_NAME, roleName);
                ds = DataManager.GetData(strStorProc, parameters, DataBaseType.SqlServer);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// The procedure is called with an empty dictionary, so no arguments are sent, and the full
        /// menu DataSet is returned.
        /// </summary>
        public DataSet GetAllMenus()
        {
            DataSet ds = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_ALL_MENUS;
                parameters = new Dictionary<string, object>();
                ds = DataManager.GetData(strStorProc, parameters, DataBaseType.SqlServer);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// The paging and filter strings go through unchanged, as in GetAllUsers and GetRoles, here
        /// to GET_EDITION.
        /// </summary>
        public DataSet GetEdition(String pagenumber, String pagesize, String whereclause, String orderby)
        {
            DataSet ds = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_EDITION;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pagenumber);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, pagesize);
                parameters.Add(ExtendDBParameters.WHERE_CLAUSE, whereclause);
                parameters.Add(ExtendDBParameters.ORDER_BY, orderby);
                ds = DataManager.GetData(strStorProc, parameters, DataBaseType.SqlServer);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Fetches the template DataSet for one template code, which is passed exactly as given.
        /// </summary>
        public DataSet GetEmailTemplate(String code)
        {
            DataSet ds = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_EMAIL_TEMPLATE;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.EmailTemplateCode, code);
                ds = DataManager.GetData(strStorProc, parameters, DataBaseType.SqlServer);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Stores one device token against a user id, employee number, company and device type in a
        /// single call, and returns SetData's integer. result starts at 0, is overwritten on
        /// success and is never returned on failure.
        /// </summary>
        public int SaveDeviceDetails(String devicetoken, String employeeid, int userid, String company, String devicetype)
        {
            int result = 0;
            String msg = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string Param = string.Empty;
            string User = string.Empty;
            try
            {
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid.ToString());
                if (traceLog)
                {
                    Param = "Parameters - devicetoken:" + devicetoken + Environment.NewLine + "userid:" + userid.ToString() + Environment.NewLine + "employeeid:" + employeeid + Environment.NewLine + "employeeid:" + employeeid + Environment.NewLine + "devicetype:" + devicetype + Environment.NewLine;
                    LogUtility.AddLogDetails(userid.ToString(), msg, LoggingConstants.MSG_METHOD_START, Param, "", "", "");
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.SAVE_DEVICE_DETAILS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DEVICE_TOKEN, devicetoken);
                parameters.Add(ExtendDBParameters.EMPLOYEENO, employeeid);
                parameters.Add(ExtendDBParameters.USER_ID, userid);
                parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                parameters.Add(ExtendDBParameters.DEVICE_TYPE, devicetype);
                result = DataManager.SetData(strStorProc, parameters, DataBaseType.SqlServer);
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid.ToString(), msg, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception err)
            {
                if (Param == string.Empty)
                {
                    Param = "Parameters - devicetoken:" + devicetoken + Environment.NewLine + "userid:" + userid.ToString() + Environment.NewLine + "employeeid:" + employeeid + Environment.NewLine + "employeeid:" + employeeid + Environment.NewLine + "devicetype:" + devicetype + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid.ToString(), msg, LoggingConstants.MSG_METHOD_EXCEPTION, Param, "", err.Message, err.StackTrace);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Stores one on/off notification value for one user and form. userid arrives as a string
        /// and is passed as such both to trace logging and to the procedure.
        /// </summary>
        public int SaveUserNotificationSetting(String userid, int formmasterid, Boolean notificationvalue)
        {
            int result = 0;
            String msg = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string Param = string.Empty;
            string User = string.Empty;
            try
            {
                bool traceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceLog)
                {
                    Param = "Parameters - formmasterid:" + formmasterid.ToString() + Environment.NewLine + "userid:" + userid.ToString() + Environment.NewLine + "notificationvalue:" + notificationvalue.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, msg, LoggingConstants.MSG_METHOD_START, Param, "", "", "");
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.SAVE_USER_NOTIFICATION_SETTING;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_ID, userid);
                parameters.Add(ExtendDBParameters.FORMMASTERID, formmasterid);
                parameters.Add(ExtendDBParameters.NOTIFICATION_VALUE, notificationvalue);
                result = DataManager.SetData(strStorProc, parameters, DataBaseType.SqlServer);
                if (traceLog)
                {
                    LogUtility.AddLogDetails(userid, msg, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception err)
            {
                if (Param == string.Empty)
                {
                    Param = "Parameters - formmasterid:" + formmasterid.ToString() + Environment.NewLine + "userid:" + userid.ToString() + Environment.NewLine + "notificationvalue:" + notificationvalue.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, msg, LoggingConstants.MSG_METHOD_EXCEPTION, Param, "", err.Message, err.StackTrace);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Runs GET_SERVICE_CENTERS on the Extend connection, with the employee id under USER_ID
        /// and the whole companylist string as a single company name value.
        /// </summary>
        public DataSet GetServiceCenterDetails(String accesstoken, String extendemployeeid, String companylist)
        {
            DataSet ds = null; DataSet temp;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_SERVICE_CENTERS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_ID, extendemployeeid);
                parameters.Add(ExtendDBParameters.COMPANY_NAME, companylist);
                if (ds == null)
                {
                    ds = DataManager.GetData(strStorProc, parameters, DataBaseType.Extend);
                }
                else
                {
                    temp = DataManager.GetData(strStorProc, parameters, DataBaseType.Extend);
                    ds.Merge(temp);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Looks up printer settings by printer name and dealer code on the SqlServer connection
        /// and returns the DataSet.
        /// </summary>
        public DataSet GetPrinterConfiguration(string printername, String dealercode)
        {
            DataSet ds = null; DataSet temp;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_PRINTER_CONFIGURATION;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.PRINTERNAME, printername);
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                if (ds == null)
                {
                    ds = DataManager.GetData(strStorProc, parameters, DataBaseType.SqlServer);
                }
                else
                {
                    temp = DataManager.GetData(strStorProc, parameters, DataBaseType.SqlServer);
                    ds.Merge(temp);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Saves each printer entry with its own SetData call, in list order. The per-call counts
        /// are discarded, and the method returns 1 once all calls finish, or 0 for a null or empty
        /// list.
        /// </summary>
        public int SavePrinterConfiguration(List<PrinterConfig> printerconfiglist)
        {
            int result = 0;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.SAVE_PRINTINFORMATION;
                if (printerconfiglist != null && printerconfiglist.Count > 0)
                {
                    foreach (PrinterConfig printer in printerconfiglist)
                    {
                        // A new dictionary is built for each entry, so no value from the previous
                        // printer carries over into the next call.
                        parameters = new Dictionary<string, object>();
                        parameters.Add(ExtendDBParameters.DEALER_CODE, Convert.ToString(printer.DealerCode));
                        parameters.Add(ExtendDBParameters.PRINTERNAME, Convert.ToString(printer.PrinterName));
                        parameters.Add(ExtendDBParameters.PLATFORM, Convert.ToString(printer.Platform));
                        parameters.Add(ExtendDBParameters.ISACTIVE, Convert.ToBoolean(printer.IsActive));
                        // If a call throws partway, the earlier entries have already been sent.
                        // The exception then leaves the loop before result is set, so nothing is
                        // returned.
                        DataManager.SetData(strStorProc, parameters, DataBaseType.SqlServer);
                    }
                    result = 1;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Queries service centres once per company and merges the results. For ["A","B"], the
        /// first call's DataSet becomes the result, and the second call's tables are merged into it
        /// with DataSet.Merge, which matches tables by name and, where a primary key is set,
        /// updates rows with the same key instead of adding them. A null or empty list means no
        /// query runs and null is returned.
        /// </summary>
        public DataSet GetServiceCenters(String accesstoken, String extendemployeeid, List<String> companylist)
        {
            DataSet ds = null; DataSet temp;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_SERVICE_CENTERS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_ID, extendemployeeid);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (String company in companylist)
                    {
                        // The first company adds the COMPANY_NAME entry, and later companies
                        // overwrite the value stored under the literal "@CompanyName" key. One
                        // dictionary is therefore reused across all iterations.
                        if (!parameters.ContainsKey("@CompanyName"))
                        {
                            parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                        }
                        else
                        {
                            parameters["@CompanyName"] = company;
                        }
                        if (ds == null)
                        {
                            ds = DataManager.GetData(strStorProc, parameters, DataBaseType.Extend);
                        }
                        else
                        {
                            temp = DataManager.GetData(strStorProc, parameters, DataBaseType.Extend);
                            ds.Merge(temp);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Passes the employee list as one string, exactly as received, together with the company
        /// name to the Extend connection.
        /// </summary>
        public DataSet NonServiceOfficeEmployees(String list, String company)
        {
            DataSet ds = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_NONSERVICEOFFICE_EMPLOYEES;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                parameters.Add(ExtendDBParameters.EMPLOYEELIST, list);
                ds = DataManager.GetData(strStorProc, parameters, DataBaseType.Extend);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Fetches the address rows for one branch of one company from the Extend connection. The
        /// branch id is sent under the service-centre code parameter.
        /// </summary>
        public DataSet GetServiceCenterAddress(String company, String branchid)
        {
            DataSet ds = null; DataSet temp;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_SERVICECENTER_ADDRESS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.SERVICECENTER_CODE, branchid);
                parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                if (ds == null)
                {
                    ds = DataManager.GetData(strStorProc, parameters, DataBaseType.Extend);
                }
                else
                {
                    temp = DataManager.GetData(strStorProc, parameters, DataBaseType.Extend);
                    ds.Merge(temp);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Takes no arguments and passes null for the parameter dictionary, where GetAllMenus
        /// passes an empty one.
        /// </summary>
        public DataSet GetLanguages()
        {
            DataSet ds = null; DataSet temp;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string strStorProc = ExtendDBProperties.GET_LANGUAGES;
                if (ds == null)
                {
                    ds = DataManager.GetData(strStorProc, null, DataBaseType.SqlServer);
                }
                else
                {
                    temp = DataManager.GetData(strStorProc, null, DataBaseType.SqlServer);
                    ds.Merge(temp);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }

    }
}
