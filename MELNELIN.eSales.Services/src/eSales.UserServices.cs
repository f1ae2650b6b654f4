/*
 * Serves the user, role, menu, application-configuration, Key Vault and Azure AD operations of the
 * IUser contract by handing each call to a business-layer manager and returning its result. Almost
 * every method has the same shape. It creates the needed manager in an instance field on first
 * use, checks the caller's id and access token with Authentication.ValidateAccessToken, then
 * delegates. On any exception it logs the raw request message, the request path and a user id
 * through ExceptionManager.SaveException instead of rethrowing. Because exceptions are swallowed,
 * a caller sees failure only as the method's starting value: null, an empty string, 0, an empty
 * list or a preset list. GetLinks is the one method that rethrows instead of logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Web;

using MELNELIN.User.Business;
using MELNELIN.eSales.Entities;

namespace MELNELIN.eSales.Services
{
    /// <summary> 
    /// Class that contains all User methods.
    /// </summary>
    public class eSalesUserServices : IUser
    {
        /// <summary>
        /// Profile manager shared by the profile, user-list, company, role-lookup, language,
        /// edition, link, existence-check and Key Vault methods. It is created on first use and
        /// reused by later calls on the same instance. RemoveUser builds its own local manager
        /// instead of using this field.
        /// </summary>
        private UserProfileManager UserProfile = null;
        /// <summary>
        /// Result holder shared by ValidateUser, GetUserProfileDetails, UpdateUserDetails and
        /// GetUserDetails, each of which assigns it and then returns it. If the business call
        /// throws before the assignment, the method returns whatever the field already held, which
        /// is null on a new instance.
        /// </summary>
        private UserInfo UserDetails = null;
        /// <summary>
        /// Token checker, also used for access-token deletion and Azure AD lookups. It is created
        /// on first use by whichever method needs it first. ValidateUser does not use it and builds
        /// a local instance instead.
        /// </summary>
        private Authentication authentication = null;
        /// <summary>
        /// Role manager used only by SaveRoleDetails, GetAllMenus, SaveRoleMenuMap and
        /// GetRoleMenuById. It is created on first use.
        /// </summary>
        private RoleManager rolemanager = null;

        /// <summary>
        ///  ValidateUser is to login user.
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="menucode">returns menu access information for a user</param>
        /// <param name="source">if login from mobile send as WP7,if from web send as WEB</param>
        /// <returns>UserInfo</returns>
        public UserInfo ValidateUser(string username, string password, string menucode, string source, bool isAzureLogin, string token)
        {
            // Login runs without any token check, since it is the call that produces a session.
            // Every argument, including the Azure login flag and token, is passed unchanged to
            // Authentication.ValidateUser.
            try
            {
                Authentication loginAuthentication = new Authentication();
                UserDetails = loginAuthentication.ValidateUser(username, password, menucode, source, isAzureLogin, token);
            }
            catch (Exception ex)
            {
                // Every catch in this class follows this pattern. It records the full incoming
                // message text and the path and query of the To header, so the log shows which
                // operation failed and with what input. Reading OperationContext.Current means the
                // method must run inside a WCF operation. Here the failure is logged against user
                // id 0.
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, 0);
            }
            // Returns the shared field, so a failed login returns its previous contents rather
            // than a new empty UserInfo.
            return UserDetails;
        }

        /// <summary>
        ///  To get user profile details.
        /// </summary>
        /// <param name="accessToken">accessToken</param>
        /// <param name="username">username</param>
        /// <returns>UserInfo</returns>
        public UserInfo GetUserProfileDetails(string accessToken, string username)
        {
            // No token check is made at this layer. The access token and user name go to the
            // profile manager, which does the lookup.
            try
            {
                if (UserProfile == null) UserProfile = new UserProfileManager();
                // The manager's result replaces the shared UserDetails field, which is also what
                // the method returns.
                UserDetails = UserProfile.GetUserProfileDetails(accessToken, username);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, 0);
            }
            return UserDetails;
        }

        /// <summary>
        ///  To update user details.
        /// </summary>
        /// <param name="accessToken">Access Token</param>
        /// <param name="username">username</param>
        /// <param name="searchradius">Search radius</param>
        /// <param name="distanceunit">Distance unit</param>
        /// <returns>UserInfo</returns>
        public UserInfo UpdateUserDetails(string accessToken, string username, int searchradius, string distanceunit,
            string companylist)
        {
            // No token check is made here either. The search radius, distance unit and company
            // list are forwarded unchanged along with the token.
            try
            {
                if (UserProfile == null) UserProfile = new UserProfileManager();
                UserDetails = UserProfile.UpdateUserDetails(accessToken, username, searchradius, distanceunit, companylist);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, 0);
            }
            return UserDetails;
        }

        /// <summary>
        ///  To save user details.
        /// </summary>
        /// <param name="accesstoken"> AccessToken </param>
        /// <param name="firstname"> FirstName </param>
        /// <param name="lastname"> LastName </param>
        /// <param name="username"> User name </param>
        /// <param name="emailid">Email id</param>
        /// <param name="roleid">Role Id </param>
        /// <param name="isactive"> Is Active </param>
        /// <param name="modifiedby"> Modified by </param>
        /// <param name="userid"> UserId </param>
        /// <param name="companylist">Company List</param>
        /// <param name="usercompanylist">User Company List</param>
        /// <param name="userlanguage">User Language</param>
        /// <param name="edition">Edition</param>
        /// <returns> List of string </returns>
        public List<string> SaveUserDetails(string accesstoken, string firstname,
            string lastname, string username, string emailid, string roleid, string isactive,
            string modifiedby, string userid, string companylist, string usercompanylist,
            string userlanguage, string datalanguage, string edition, string oldedition)
        {
            // The result list starts as ["false"], so a rejected token returns a one-element
            // failure list.
            List<string> li = new List<string>();
            li.Add("false");
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                // modifiedby is the id checked against the token. Convert.ToInt32 turns a null
                // string into 0 and throws FormatException for text such as "abc", and the catch
                // logs that exception.
                if (!authentication.ValidateAccessToken(Convert.ToInt32(modifiedby), accesstoken))
                    return li;

                if (UserProfile == null) UserProfile = new MELNELIN.User.Business.UserProfileManager();
                // The manager receives every field except the access token and returns a list
                // whose first element reports success.
                li = UserProfile.SaveUserDetails(firstname, lastname, username, emailid, roleid, isactive, modifiedby, userid, companylist, usercompanylist, userlanguage, datalanguage, edition, oldedition);
                // A first element of "false" is turned into an exception carrying li[1] as its
                // message, so the failure is logged. li still holds the manager's list, so the
                // caller gets the manager's reply unchanged.
                if (li[0] == "false")
                    throw new Exception(li[1]);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                // The failure is logged against userid, the user being saved, rather than
                // modifiedby, after converting it from a string.
                exp.SaveException(ex, webMethod, faildRequest, Convert.ToInt32(userid));
            }
            return li;
        }

        /// <summary>
        ///  To get User Details.
        /// </summary>
        /// <param name="pagenumber"></param>
        /// <param name="pagesize"></param>
        /// <param name="whereclause"> Where clauses to apply</param>
        /// <param name="orderby"> Order By </param>
        /// <returns> List of userInfo </returns>
        public List<UserInfo> GetUsers(int userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause,
            string orderby)
        {
            // Starts as an empty list, so a thrown exception yields an empty list while a rejected
            // token yields null.
            List<UserInfo> UserList = new List<UserInfo>();
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                // The caller's numeric id and token must match before any user data is read.
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;

                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // Paging values stay as strings and the where-clause list is passed through
                // untouched. Interpreting them is left to the manager.
                UserList = UserProfile.GetUsers(pagenumber, pagesize, whereclause, orderby);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return UserList;
        }

        /// <summary>
        ///  To get User Details.
        /// </summary>
        /// <param name="userid"> User id </param>
        /// <param name="accesstoken"> Access Token </param>
        /// <param name="editeduserid"> Id of the user to get </param>
        /// <returns> UserInfo </returns>
        public UserInfo GetUserDetails(int userid, string accesstoken, int editeduserid)
        {
            // Returns null for a rejected token. On an exception it returns the shared field's
            // previous value.
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;

                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                string whereclause = string.Empty;
                // The filter is built as text from the requested id. For example, editeduserid 42
                // gives "U.UserId=42", and the manager resolves that to one user.
                whereclause = "U.UserId=" + editeduserid.ToString();
                UserDetails = UserProfile.GetUserDetails(whereclause);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return UserDetails;
        }

        /// <summary>
        /// To Delete Access Token.
        /// </summary>
        /// <param name="accesstoken">Access Token</param>
        /// <param name="userid">User id</param>
        /// <returns>String result</returns>
        public string DeleteAccessToken(string accesstoken, string userid)
        {
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                // userid is overwritten with the manager's reply, and that reply is the return
                // value. If the call throws, the caller's own userid string comes back instead.
                userid = authentication.DeleteAccessToken(accesstoken, userid);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                // The original or replaced userid is converted for logging.
                exp.SaveException(ex, webMethod, faildRequest, Convert.ToInt32(userid));
            }
            return userid;
        }

        public int ChangePassword(string accesstoken, string username, string oldpassword, string newpassword)
        {
            try
            {
                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // The manager's integer result is returned directly. The access token argument is
                // not passed on.
                return UserProfile.ChangePassword(username, oldpassword, newpassword);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, 0);
            }
            // Reached only after an exception, so 0 signals a failed call.
            return 0;
        }

        public string ForgotPassword(string username)
        {
            // Empty string is the reply after an exception.
            string result = string.Empty;
            try
            {
                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // Runs without a token check and needs only the user name.
                result = UserProfile.ForgotPassword(username);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, 0);
            }
            return result;
        }

        /// <summary>
        ///  To get the list of companies assigned for the authenticated user.
        /// </summary>
        /// <param name="userid"> User id </param>
        /// <param name="accesstoken"> accesstoken </param>
        /// <returns> List of companies</returns>
        public List<string> GetCompanyList(string userid, string accesstoken)
        {
            List<string> li = new List<string>();
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                // The string userid is converted for the token check. Convert.ToInt32 throws on
                // non-numeric text, and that exception is caught and logged.
                if (!authentication.ValidateAccessToken(Convert.ToInt32(userid), accesstoken))
                    return null;

                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // The company list is looked up by the access token, not the user id.
                li = UserProfile.GetCompanyList(accesstoken);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, Convert.ToInt32(userid));
            }
            // Empty list after an exception, null for a rejected token.
            return li;
        }

        /// <summary>
        ///  To get User Roles.
        /// </summary>
        /// <param name="pagenumber"></param>
        /// <param name="pagesize"></param>
        /// <param name="whereclause"> Where clauses to apply</param>
        /// <param name="orderby"> Order By </param>
        /// <returns> List of UserRole </returns>
        public List<UserRole> GetRoles(int userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause,
            string orderby)
        {
            // Starts null, so both a rejected token and an exception return null.
            List<UserRole> RolesList = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                // userid is already an int here; Convert.ToInt32 leaves it unchanged.
                if (!authentication.ValidateAccessToken(Convert.ToInt32(userid), accesstoken))
                    return null;

                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                RolesList = UserProfile.GetRoles(pagenumber, pagesize, whereclause, orderby);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return RolesList;
        }

        /// <summary>
        ///  To save role details.
        /// </summary>
        /// <param name="roleid"> Role Id</param>
        /// <param name="rolename"> Role Name </param>
        /// <param name="roledescription"> Role Description </param>
        /// <param name="isactive"> Is Active </param>
        /// <param name="modifiedby"> Modified by </param>
        /// <returns> Int value </returns>
        public int SaveRoleDetails(string userid, string accesstoken, int roleid, string rolename,
            string roledescription, bool isactive, int modifiedby)
        {
            // 0 is returned both for a rejected token and after an exception.
            int res = 0;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(Convert.ToInt32(userid), accesstoken))
                    return 0;

                if (rolemanager == null)
                    rolemanager = new RoleManager();
                // The manager's integer reply is returned as-is. modifiedby is passed separately
                // from the validated userid.
                res = rolemanager.SaveRoleDetails(roleid, rolename, roledescription, isactive, modifiedby);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, Convert.ToInt32(userid));
            }
            return res;
        }

        /// <summary>
        ///  To get all menus.
        /// </summary>
        /// <param name="accesstoken">Access Token</param>
        /// <param name="userid">User Id</param>
        /// <returns>list of menuinfo</returns>
        public List<MenuInfo> GetAllMenus(string userid, string accesstoken)
        {
            // Empty list after an exception, null for a rejected token.
            List<MenuInfo> li = new List<MenuInfo>();
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(Convert.ToInt32(userid), accesstoken))
                    return null;

                if (rolemanager == null)
                    rolemanager = new RoleManager();
                // Returns every menu, not only those of the caller's role.
                li = rolemanager.GetAllMenus();
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, Convert.ToInt32(userid));
            }
            return li;
        }

        /// <summary>
        ///  To save the menus mapped to a role.
        /// </summary>
        /// <param name="accesstoken"> Access Token </param>
        /// <param name="userid"> User Id </param>
        /// <param name="menuinfolist"> Menu Info List </param>
        /// <returns> String result </returns>
        public string SaveRoleMenuMap(string accesstoken, int userid, MenuInfoList menuinfolist)
        {
            // Empty string after an exception, null for a rejected token.
            string res = string.Empty;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(Convert.ToInt32(userid), accesstoken))
                    return null;

                if (rolemanager == null)
                    rolemanager = new RoleManager();
                // The whole menu list is handed to the role manager, whose string reply is
                // returned.
                res = rolemanager.SaveRoleMenuMap(menuinfolist);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return res;
        }

        /// <summary>
        /// Lists the menus mapped to roleid, returning null for a rejected token and an empty list
        /// after an exception.
        /// </summary>
        public List<MenuInfo> GetRoleMenuById(string userid, string accesstoken, int roleid)
        {
            List<MenuInfo> li = new List<MenuInfo>();
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(Convert.ToInt32(userid), accesstoken))
                    return null;

                if (rolemanager == null)
                    rolemanager = new RoleManager();
                li = rolemanager.GetRoleMenuById(roleid);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, Convert.ToInt32(userid));
            }
            return li;
        }

        /// <summary>
        /// Reads the application links with no token check. Unlike the other methods, it does not
        /// log failures.
        /// </summary>
        public ApplicationConfig GetLinks()
        {
            ApplicationConfig li = null;
            try
            {
                if (UserProfile == null)
                    UserProfile = new UserProfileManager ();
                li = UserProfile.GetLinks();
            }
            catch (Exception ex)
            {
                // Rethrows instead of logging, so any failure reaches the WCF layer as a fault.
                throw ex;
            }
            return li;
        }

        /// <summary>
        /// Saves the posted application configuration and returns the manager's reply as text. It
        /// returns null for a rejected token and an empty string after an exception.
        /// </summary>
        public string SaveApplicationConfig(int userid, string accesstoken, ApplicationConfig appConfig)
        {
            string result = string.Empty;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;

                // A new configuration manager is created for each call rather than being kept in a
                // field.
                ApplicationConfigManager configManager = new ApplicationConfigManager();

                result = configManager.SaveApplicationConfig(appConfig).ToString();
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return result;
        }

        /// <summary>
        /// Returns the application configuration after a token check. It returns null both for a
        /// rejected token and after an exception.
        /// </summary>
        public ApplicationConfig GetApplicationConfig(int userid, string accesstoken)
        {
            ApplicationConfig result = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;

                ApplicationConfigManager configManager = new ApplicationConfigManager();

                result = configManager.GetApplicationConfig();
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return result;
        }

        /// <summary>
        /// Same read as GetApplicationConfig but with no token check. Failures are logged against
        /// user id 1.
        /// </summary>
        public ApplicationConfig GetApplicationConfiguration()
        {
            ApplicationConfig result = null;
            try
            {
                ApplicationConfigManager configManager = new ApplicationConfigManager();

                result = configManager.GetApplicationConfig();
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, 1);
            }
            return result;
        }

        /// <summary>
        /// Resends the registration email to emailuserid once the caller's token is valid. The
        /// manager's reply is returned as text, null for a rejected token and an empty string after
        /// an exception.
        /// </summary>
        public string ResendRegEmail(int userid, string accesstoken, int emailuserid)
        {
            string ret = string.Empty;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if ((!authentication.ValidateAccessToken(userid, accesstoken)))
                    return null;

                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // emailuserid, not the caller's id, picks the user whose email is sent.
                ret = UserProfile.ResendRegEmail(emailuserid).ToString();
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return ret;
        }

        /// <summary>
        /// Checks whether newUserName is already taken and returns the manager's reply as text,
        /// such as "True" or "False" if it returns a bool.
        /// </summary>
        public string IsUserExists(int userid, string accesstoken, string newUserName)
        {
            string ret = string.Empty;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;

                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // The name goes to the manager unchanged; any trimming or case handling happens
                // there.
                ret = UserProfile.IsUserExists(newUserName).ToString();
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return ret;
        }

        /// <summary>
        /// Checks whether newRoleName already exists. The result, null or empty-string conventions
        /// match IsUserExists.
        /// </summary>
        public string IsRoleExists(int userid, string accesstoken, string newRoleName)
        {
            string ret = string.Empty;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;

                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // The role lookup lives on the profile manager, not on the role manager.
                ret = UserProfile.IsRoleExists(newRoleName).ToString();
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return ret;
        }

        public List<string> RemoveUser(string accesstoken, int userid, int selecteduserid)
        {
            // The reply starts as ["0", "", ""]. A rejected token returns it unchanged, and an
            // exception puts its message in the second element.
            List<string> ret = new List<string>();
            ret.Add("0");
            ret.Add("");
            ret.Add("");
            // This local list hides the UserDetails field inside this method, so removal never
            // touches the shared field.
            List<UserInfo> UserDetails = new List<UserInfo>();
            UserProfileManager uprofile = new UserProfileManager();
            
            List<MELNELIN.eSales.Entities.WhereClause> whereclauselst = new List<MELNELIN.eSales.Entities.WhereClause>();
            WhereClauseList whereclauses = new WhereClauseList();
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return ret;
                if (uprofile == null)
                    uprofile = new UserProfileManager();
                // Two filters select the user to remove: U.UserId equal to selecteduserid and
                // U.IsActive equal to "1". Only an active user with that id can match.
                MELNELIN.eSales.Entities.WhereClause whereclause1 = new MELNELIN.eSales.Entities.WhereClause();
                whereclause1.Key = "U.UserId";
                whereclause1.Value = selecteduserid.ToString();
                whereclauselst.Add(whereclause1);
                MELNELIN.eSales.Entities.WhereClause whereclause2 = new MELNELIN.eSales.Entities.WhereClause();
                whereclause2.Key = "U.IsActive";
                whereclause2.Value = "1";
                whereclauselst.Add(whereclause2);
                if (whereclauselst != null && whereclauselst.Count > 0)
                {
                    // The filters become the array inside WhereClauseList that GetUsers expects.
                    whereclauses.whereclauselist = whereclauselst.ToArray();
                }
                if (uprofile == null)
                    uprofile = new UserProfileManager();
                // Paging "0"/"0" and a single-space order-by are passed with the two filters. The
                // first returned user is the one removed.
                UserDetails = uprofile.GetUsers("0", "0", whereclauses, " ");
                // If no active user matched, UserDetails[0] throws ArgumentOutOfRangeException.
                // The catch then logs it and stores its message in ret[1]. The caller's id is
                // passed as text, and its list reply replaces ret.
                ret = uprofile.RemoveUser(UserDetails[0], userid.ToString());
               
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
                // ret is still the three-element starting list whenever this runs, because the
                // assignment above is the last step in the try. That guarantees index 1 exists.
                ret[1] = ex.Message;
            }
           
            return ret;

        }

        /// <summary>
        /// Lists languages for the given paging, filters and order after a token check. callFrom is
        /// passed through to the manager, and null is returned for a rejected token or after an
        /// exception.
        /// </summary>
        public List<UserLanguage> GetLanguages(int userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause,
           string orderby, string callFrom)
        {
            List<UserLanguage> UsLan = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(Convert.ToInt32(userid), accesstoken))
                    return null;

                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // The manager method is GetLanguage, singular, and it receives all five query
                // arguments.
                UsLan = UserProfile.GetLanguage(pagenumber, pagesize, whereclause, orderby, callFrom);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return UsLan;
        }

        /// <summary>
        /// Returns the edition name/value pairs. It makes no token check even though it takes
        /// userid and accesstoken, and userid is used only for logging.
        /// </summary>
        public Dictionary<string, string> GetEdition(int userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause,
            string orderby)
        {
            Dictionary<string, string> UsLan = null;
            try
            {
                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                UsLan = UserProfile.GetEdition(pagenumber, pagesize, whereclause, orderby);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return UsLan;
        }

        #region Azure Key Vault and Azure AD import
        // The admin site's /azurevault/* and /azureadimport/* calls, handed on to 021.

        /// <summary>
        /// Names of the keys held in the Azure Key Vault.
        /// </summary>
        public List<string> GetAzureVaultKeys(int userid, string accesstoken)
        {
            // Starts null, so a rejected token and an exception both return null.
            List<string> result = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;
                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // The profile manager returns the key names; no arguments are passed to it.
                result = UserProfile.GetAzureVaultKeys();
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return result;
        }

        /// <summary>
        /// The Azure Key Vault connection settings.
        /// </summary>
        public KeyVaultInfo GetAzureVaultConfig(int userid, string accesstoken)
        {
            KeyVaultInfo result = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;
                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // The caller's id and token are passed on again, after this layer has already
                // checked them.
                result = UserProfile.GetAzureVaultConfig(userid, accesstoken);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return result;
        }

        /// <summary>
        /// Saves the Azure Key Vault connection settings; "true" or "false".
        /// </summary>
        public string SaveAzureVaultConfig(int userid, string accesstoken, bool enableKeyVault, string keyValueUrl, string clientId, string clientSecret, string tenantId, string createdBy)
        {
            string result = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;
                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // All connection settings, including the client secret, go to the manager. Its
                // result is converted with ToString, so a bool reply becomes "True" or "False".
                result = UserProfile.SaveAzureVaultConfig(userid, accesstoken, enableKeyVault, keyValueUrl, clientId, clientSecret, tenantId, createdBy).ToString();
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return result;
        }

        /// <summary>
        /// Reloads the settings held from the Key Vault. The admin site sends no body.
        /// </summary>
        public void RefreshSettings()
        {
            // Has no token check and no arguments, so any caller can trigger a reload.
            try
            {
                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                UserProfile.RefreshSettings();
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                // Failures are logged against user id 1, as in GetApplicationConfiguration.
                exp.SaveException(ex, webMethod, faildRequest, 1);
            }
        }

        /// <summary>
        /// Encrypts or decrypts a string (conversionType) on the server.
        /// </summary>
        public string EncryptDecryptString(int userid, string accesstoken, string conversionType, string data)
        {
            string result = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;
                if (UserProfile == null)
                    UserProfile = new UserProfileManager();
                // conversionType and data are forwarded with the caller's id and token. The
                // manager decides which conversion to run and returns the resulting string.
                result = UserProfile.EncryptDecryptString(userid, accesstoken, conversionType, data);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return result;
        }

        /// <summary>
        /// Azure AD users to import, by user name or by group.
        /// </summary>
        public List<AzureADUsers> GetAzureADUserList(int userid, string accesstoken, string filterbytype, string filterbygroup, string searchuser)
        {
            List<AzureADUsers> result = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;
                // The Azure AD query runs on the same Authentication object that validated the
                // token. The type, group and search text filters are passed unchanged.
                result = authentication.GetAzureADUserList(filterbytype, filterbygroup, searchuser);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return result;
        }

        /// <summary>
        /// Azure AD groups whose name matches searchgroup.
        /// </summary>
        public List<AzureADGroups> GetAzureAdGroups(int userid, string accesstoken, string searchgroup)
        {
            List<AzureADGroups> result = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                    return null;
                // Group search also runs on the Authentication object. It returns null for a
                // rejected token or after an exception.
                result = authentication.GetAzureAdGroups(searchgroup);
            }
            catch (Exception ex)
            {
                string faildRequest = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string webMethod = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionHandler.Business.ExceptionManager exp = new ExceptionHandler.Business.ExceptionManager();
                exp.SaveException(ex, webMethod, faildRequest, userid);
            }
            return result;
        }
        #endregion Azure Key Vault and Azure AD import
    }
}
