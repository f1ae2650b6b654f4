using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eSales.Entities;

namespace MELNELIN.eSales.Services
{
    /// <summary>
    /// Log in and out, own profile, passwords, users, roles and menus, application configuration,
    /// Azure Key Vault settings and Azure AD import (eSalesUserServices). Paths and body keys are
    /// those the eSales admin site sends.
    /// </summary>
    [ServiceContract]
    public interface IUser
    {
        /// <summary>
        ///  ValidateUser is to login user.
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="menucode">returns menu access information for a user</param>
        /// <param name="source">if login from mobile send as WP7,if from web send as WEB</param>
        /// <returns>UserInfo</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "login")]
        UserInfo ValidateUser(string username, string password, string menucode, string source, bool isAzureLogin, string token);

        /// <summary>
        ///  To get user profile details.
        /// </summary>
        /// <param name="accessToken">accessToken</param>
        /// <param name="username">username</param>
        /// <returns>UserInfo</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/profile")]
        UserInfo GetUserProfileDetails(string accessToken, string username);

        /// <summary>
        ///  To update user details.
        /// </summary>
        /// <param name="accessToken">Access Token</param>
        /// <param name="username">username</param>
        /// <param name="searchradius">Search radius</param>
        /// <param name="distanceunit">Distance unit</param>
        /// <returns>UserInfo</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/update")]
        UserInfo UpdateUserDetails(string accessToken, string username, int searchradius, string distanceunit, string companylist);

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
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/save")]
        List<string> SaveUserDetails(string accesstoken, string firstname, string lastname, string username, string emailid, string roleid, string isactive, string modifiedby, string userid, string companylist, string usercompanylist, string userlanguage, string datalanguage, string edition, string oldedition);

        /// <summary>
        ///  To get User Details.
        /// </summary>
        /// <param name="pagenumber"></param>
        /// <param name="pagesize"></param>
        /// <param name="whereclause"> Where clauses to apply</param>
        /// <param name="orderby"> Order By </param>
        /// <returns> List of userInfo </returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/get")]
        List<UserInfo> GetUsers(int userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause, string orderby);

        /// <summary>
        ///  To get User Details.
        /// </summary>
        /// <param name="userid"> User id </param>
        /// <param name="accesstoken"> Access Token </param>
        /// <param name="editeduserid"> Id of the user to get </param>
        /// <returns> UserInfo </returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user")]
        UserInfo GetUserDetails(int userid, string accesstoken, int editeduserid);

        /// <summary>
        /// To Delete Access Token.
        /// </summary>
        /// <param name="accesstoken">Access Token</param>
        /// <param name="userid">User id</param>
        /// <returns>String result</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "logout")]
        string DeleteAccessToken(string accesstoken, string userid);

        /// <summary>
        /// Change Password
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/changepassword")]
        int ChangePassword(string accesstoken, string username, string oldpassword, string newpassword);

        /// <summary>
        /// Forgot Password
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/forgotpassword")]
        string ForgotPassword(string username);

        /// <summary>
        ///  To get the list of companies assigned for the authenticated user.
        /// </summary>
        /// <param name="userid"> User id </param>
        /// <param name="accesstoken"> accesstoken </param>
        /// <returns> List of companies</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "companylist")]
        List<string> GetCompanyList(string userid, string accesstoken);

        /// <summary>
        ///  To get User Roles.
        /// </summary>
        /// <param name="pagenumber"></param>
        /// <param name="pagesize"></param>
        /// <param name="whereclause"> Where clauses to apply</param>
        /// <param name="orderby"> Order By </param>
        /// <returns> List of UserRole </returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "roles")]
        List<UserRole> GetRoles(int userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause, string orderby);

        /// <summary>
        ///  To save role details.
        /// </summary>
        /// <param name="roleid"> Role Id</param>
        /// <param name="rolename"> Role Name </param>
        /// <param name="roledescription"> Role Description </param>
        /// <param name="isactive"> Is Active </param>
        /// <param name="modifiedby"> Modified by </param>
        /// <returns> Int value </returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "role/save")]
        int SaveRoleDetails(string userid, string accesstoken, int roleid, string rolename, string roledescription, bool isactive, int modifiedby);

        /// <summary>
        ///  To get all menus.
        /// </summary>
        /// <param name="accesstoken">Access Token</param>
        /// <param name="userid">User Id</param>
        /// <returns>list of menuinfo</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "menus")]
        List<MenuInfo> GetAllMenus(string userid, string accesstoken);

        /// <summary>
        ///  To save the menus mapped to a role.
        /// </summary>
        /// <param name="accesstoken"> Access Token </param>
        /// <param name="userid"> User Id </param>
        /// <param name="menuinfolist"> Menu Info List </param>
        /// <returns> String result </returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "role/menu/setmap")]
        string SaveRoleMenuMap(string accesstoken, int userid, MenuInfoList menuinfolist);

        /// <summary>
        /// Get Role Menu By Id
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "role/menu/getmap")]
        List<MenuInfo> GetRoleMenuById(string userid, string accesstoken, int roleid);

        /// <summary>
        /// Get Links
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "config/getlinks")]
        ApplicationConfig GetLinks();

        /// <summary>
        /// Save Application Config
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "config/saveconfig")]
        string SaveApplicationConfig(int userid, string accesstoken, ApplicationConfig appConfig);

        /// <summary>
        /// Get Application Config
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "config/getconfig")]
        ApplicationConfig GetApplicationConfig(int userid, string accesstoken);

        /// <summary>
        /// Get Application Configuration
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "config/getappconfig")]
        ApplicationConfig GetApplicationConfiguration();

        /// <summary>
        /// Resend Reg Email
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/sendregemail")]
        string ResendRegEmail(int userid, string accesstoken, int emailuserid);

        /// <summary>
        /// Is User Exists
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/userexist")]
        string IsUserExists(int userid, string accesstoken, string newUserName);

        /// <summary>
        /// Is Role Exists
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/roleexist")]
        string IsRoleExists(int userid, string accesstoken, string newRoleName);

        /// <summary>
        /// Remove User
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/remove")]
        List<string> RemoveUser(string accesstoken, int userid, int selecteduserid);

        /// <summary>
        /// Get Languages
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "Languages")]
        List<UserLanguage> GetLanguages(int userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause, string orderby, string callFrom);

        /// <summary>
        /// Get Edition
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "Edition")]
        Dictionary<string, string> GetEdition(int userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause, string orderby);

        /// <summary>
        /// Names of the keys held in the Azure Key Vault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "azurevault/getallkeys")]
        List<string> GetAzureVaultKeys(int userid, string accesstoken);

        /// <summary>
        /// The Azure Key Vault connection settings.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "azurevault/getconfigdetails")]
        KeyVaultInfo GetAzureVaultConfig(int userid, string accesstoken);

        /// <summary>
        /// Saves the Azure Key Vault connection settings; "true" or "false".
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "azurevault/saveconfigdetails")]
        string SaveAzureVaultConfig(int userid, string accesstoken, bool enableKeyVault, string keyValueUrl, string clientId, string clientSecret, string tenantId, string createdBy);

        /// <summary>
        /// Reloads the settings held from the Key Vault. The admin site sends no body.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "azurevault/refreshconfig")]
        void RefreshSettings();

        /// <summary>
        /// Encrypts or decrypts a string (conversionType) on the server.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "azurevault/encryptdecrypt")]
        string EncryptDecryptString(int userid, string accesstoken, string conversionType, string data);

        /// <summary>
        /// Azure AD users to import, by user name or by group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "azureadimport/getazureadusers")]
        List<AzureADUsers> GetAzureADUserList(int userid, string accesstoken, string filterbytype, string filterbygroup, string searchuser);

        /// <summary>
        /// Azure AD groups whose name matches searchgroup.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "azureadimport/getazureadgroups")]
        List<AzureADGroups> GetAzureAdGroups(int userid, string accesstoken, string searchgroup);
    }
}
