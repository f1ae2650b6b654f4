using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// Log in, passwords, users, roles and menus, devices, printers and employees (eInspectionUserService).
    /// Paths and body keys are those the eInspection admin site sends.
    /// </summary>
    [ServiceContract]
    public interface IUser
    {
        /// <summary>
        /// Validates the user.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "login")]
        UserInfo ValidateUser(string username, string password);

        /// <summary>
        /// Signs the user out: its access token is deleted.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "logout")]
        string DeleteAccessToken(string userid, string accesstoken);

        /// <summary>
        /// Gets the users.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="pagenumber">The pagenumber.</param>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="whereclause">The whereclause.</param>
        /// <param name="orderby">The orderby.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/get")]
        List<UserInfo> GetUsers(string userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause, string orderby);

        /// <summary>
        /// Gets the roles.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="pagenumber">The pagenumber.</param>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="whereclause">The whereclause.</param>
        /// <param name="orderby">The orderby.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "roles")]
        List<UserRole> GetRoles(string userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause, string orderby);

        /// <summary>
        /// Gets the user details.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="editeduserid">The editeduserid.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user")]
        UserInfo GetUserDetails(string userid, string accesstoken, int editeduserid);

        /// <summary>
        /// Saves the user details.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="firstname">The firstname.</param>
        /// <param name="lastname">The lastname.</param>
        /// <param name="username">The username.</param>
        /// <param name="emailid">The emailid.</param>
        /// <param name="roleid">The roleid.</param>
        /// <param name="isactive">The isactive.</param>
        /// <param name="modifiedby">The modifiedby.</param>
        /// <param name="selecteduserid">The selecteduserid.</param>
        /// <param name="companylist">The companylist.</param>
        /// <param name="servicecentercode">The servicecentercode.</param>
        /// <param name="language">The language.</param>
        /// <param name="createdby">The createdby.</param>
        /// <param name="createddate">The createddate.</param>
        /// <param name="modifieddate">The modifieddate.</param>
        /// <param name="dealercode">The dealercode.</param>
        /// <param name="dealername">The dealername.</param>
        /// <param name="employeeno">The employeeno.</param>
        /// <param name="isaduser">The isaduser.</param>
        /// <param name="userlanguage">The userlanguage.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/save")]
        List<string> SaveUserDetails(string accesstoken, string userid, string firstname, string lastname, string username, string emailid, string roleid, string isactive , string modifiedby, string selecteduserid, string companylist, string servicecentercode, string language, string createdby, string createddate, string modifieddate , string dealercode, string dealername, string employeeno, string isaduser, string userlanguage, string authorizereplacemeter, string edition, string oldedition, string principalname);

        /// <summary>
        /// Determines whether the specified userid is exists.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="newUserName">New name of the user.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/userexist")]
        string IsUserExists(string userid, string accesstoken, string newUserName);

        /// <summary>
        /// Forgots the password.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="emailid">The emailid.</param>
        /// <param name="apprequest">if set to <c>true</c> [apprequest].</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "forgotpassword")]
        int ForgotPassword(string username, string emailid, bool apprequest);

        /// <summary>
        /// Gets all menus.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "menus")]
        List<MenuInfo> GetAllMenus(string userid, string accesstoken);

        /// <summary>
        /// Gets the role menu by id.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="roleid">The roleid.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "role/menu/getmap")]
        List<MenuInfo> GetRoleMenuById(string userid, string accesstoken, int roleid);

        /// <summary>
        /// Saves the role details.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="roleid">The roleid.</param>
        /// <param name="rolename">The rolename.</param>
        /// <param name="roledescription">The roledescription.</param>
        /// <param name="isactive">if set to <c>true</c> [isactive].</param>
        /// <param name="modifiedby">The modifiedby.</param>
        /// <param name="createdby">The createdby.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "role/save")]
        int SaveRoleDetails(string userid, string accesstoken, int roleid, string rolename, string roledescription, bool isactive, string modifiedby, string createdby);

        /// <summary>
        /// Saves the role menu map.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="menuinfolist">The menuinfolist.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "role/menu/setmap")]
        string SaveRoleMenuMap(string accesstoken, string userid, MenuInfoList menuinfolist);

        /// <summary>
        /// Determines whether the specified role name exists.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="newRoleName">New name of the role.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/roleexist")]
        string IsRoleExists(string userid, string accesstoken, string newRoleName);

        /// <summary>
        /// Removes the user.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="selecteduserid">The selecteduserid.</param>
        /// <param name="dealercode">The dealercode.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/remove")]
        List<string> RemoveUser(string accesstoken, string userid, int selecteduserid, string modifiedby, string dealercode);

        /// <summary>
        /// Removes the role.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="roleid">The roleid.</param>
        /// <param name="modifiedby">The modifiedby.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "role/remove")]
        bool RemoveRole(string accesstoken, string userid, int roleid, string modifiedby);

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="companylist">The companylist.</param>
        /// <param name="currentpassword">The currentpassword.</param>
        /// <param name="newpassword">The newpassword.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "changepassword")]
        bool ChangePassword(string username, string accesstoken, string userid, List<string> companylist, string currentpassword, string newpassword);

        /// <summary>
        /// Sends the registration mail.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="registereduserid">The registereduserid.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/sendregemail")]
        bool SendRegistrationMail(string userid, string accesstoken, int registereduserid);

        /// <summary>
        /// Sends the test mail.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="dealercode">The dealercode.</param>
        /// <param name="testemail">The testemail.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "user/sendtestemail")]
        bool SendTestMail(string userid, string dealercode, string testemail);

        /// <summary>
        /// Get Extend Employees
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "extendemployees")]
        List<ExtendEmployee> GetExtendEmployees(string accesstoken, string userid, string companyname, string servicecentercode);

        /// <summary>
        /// Save Device Details
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "device/save")]
        bool SaveDeviceDetails(string accesstoken, string devicetoken, string employeeid, int userid, string company, string devicetype);

        /// <summary>
        /// Save User Notification Setting
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "notificationsetting/save")]
        bool SaveUserNotificationSetting(string accesstoken, string userid, int formmasterid, bool notificationvalue);

        /// <summary>
        /// Get Printer Configuration
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "printerconfig/get")]
        List<PrinterConfig> GetPrinterConfiguration(string accesstoken, string userid, string dealercode, string printername);

        /// <summary>
        /// Saves the printer configuration.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="printerconfiglist">The printerconfiglist.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "printerconfig/save")]
        string SavePrinterConfiguration(string accesstoken, string userid, List<PrinterConfig> printerconfiglist);

        /// <summary>
        /// Verify Employees Dept
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "employeesdept/verify")]
        List<UserInfo> VerifyEmployeesDept(string accesstoken, WhereClauseList whereclause, string dealercode);

        /// <summary>
        /// Gets the language list.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "languages")]
        List<Language> GetLanguages(string accesstoken, string userid);

        /// <summary>
        /// Get Extend User Department Info
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getemployeedept")]
        string GetExtendUserDepartmentInfo(string accesstoken, string empid, string company);

        /// <summary>
        /// Get Edition
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "Edition")]
        Dictionary<string, string> GetEdition(string userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause, string orderby);
    }
}
