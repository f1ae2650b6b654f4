/*
 * Exposes user, role, menu, mail, device, printer, language and edition operations through the
 * IUser contract by passing each call's arguments to business managers and returning their
 * replies. Most methods share one envelope: decide whether to trace for the calling user, log a
 * start entry with the parameter text, call the manager, log an end entry, and on any exception
 * log it, hand error details with the raw request and User-Agent to ExceptionManager, and throw a
 * WebFaultException with status 500. The managers live in instance fields that are built on first
 * use and reused by later calls on the same instance. UserDetails keeps the last user read by
 * ValidateUser or GetUserDetails. SaveUserDetails and RemoveUser do not throw a fault from their
 * catch; they return a three-slot string list whose first slot is "false" on failure.
 * VerifyEmployeesDept skips the trace entries altogether.
 */
using MELNELIN.Application.Business;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Email.Business;
using MELNELIN.Exception.Business;
using MELNELIN.Picture.Business;
using MELNELIN.User.Business;
using System;
using System.Collections.Generic;
using System.Web;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// No constructor sets any field, so each manager below stays null until the first method that
    /// needs it creates it. From then on every later call on the same instance reuses that manager
    /// and sees the UserDetails value the previous call left behind.
    /// </summary>
    public class eInspectionUserService : IUser
    {
        /// <summary>
        /// Prefix for the method labels written to the trace and error logs. It is joined to the
        /// method name with no separator, so ValidateUser is logged as
        /// eInspectionUserServiceValidateUser.
        /// </summary>
        static string className = "eInspectionUserService";

        /// <summary>
        /// Created on first need by DeleteAccessToken and reused after that. ValidateUser and
        /// GetExtendUserDepartmentInfo build their own Authentication objects instead, so they
        /// neither read nor set this field.
        /// </summary>
        Authentication authentication;
        /// <summary>
        /// Holds the last user read by ValidateUser or GetUserDetails. Both methods write the
        /// manager's reply here and then return the field, so the value persists on the instance
        /// until the next such call.
        /// </summary>
        UserInfo UserDetails;
        /// <summary>
        /// Profile manager shared by most user, role, device, printer, language and edition
        /// methods. Once a method creates it, every later call on the same instance reuses that
        /// object. RemoveUser declares a local of the same name and does not touch this field.
        /// </summary>
        UserProfileManager UserProfile;
        /// <summary>
        /// Mail manager, created on first use by SendRegistrationMail or SendTestMail and kept for
        /// later mail calls on this instance.
        /// </summary>
        EmailManager Email;
        /// <summary>
        /// Role and menu manager, created on first use by GetAllMenus, GetRoleMenuById,
        /// SaveRoleDetails or SaveRoleMenuMap. IsRoleExists and RemoveRole go through the profile
        /// manager instead.
        /// </summary>
        RoleManager rolemanager;

        #region User
        /// <summary>
        /// Validates the user.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        public UserInfo ValidateUser(string username, string password)
        {
            // The label comes from the class prefix plus the running method's name, read by
            // reflection, so the log label changes with the method name if the method is renamed.
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string accesstoken = string.Empty;
            try
            {
                // Tracing needs both the global switch and the per-user check on the given name.
                // When either is off, the start and end entries are skipped, but the catch block
                // still calls the logger without this check. The check runs inside the try, so if
                // it throws, the call ends as a fault.
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username));
                if (isTraceLog)
                {
                    // The password is replaced by asterisks, so only the username and a mask reach
                    // the trace text.
                    parameters = "Parameters - username:" + username + Environment.NewLine + "password:*****" + Environment.NewLine;
                    // The start entry carries the method label and the parameter text. The
                    // exception entry later uses the last two slots for the message and stack
                    // trace.
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // A fresh local Authentication handles each validation, so the authentication
                // field keeps whatever DeleteAccessToken set.
                Authentication authentication = new Authentication();
                // The reply is stored in the shared UserDetails field and returned from there
                // after the try block. If validation throws, the assignment never happens and the
                // field keeps its earlier value.
                UserDetails = authentication.ValidateUser(username, password);

                if (isTraceLog)
                {
                    // The end entry is written only after the manager returns, so a start entry
                    // with no matching end marks a call that left through the catch block.
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                // parameters is still empty when tracing was off or when the trace check itself
                // threw. It is built here so the exception entry always gets the same masked
                // parameter text.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - username:" + username + Environment.NewLine + "password:*****" + Environment.NewLine;
                }

                // The exception is passed to the logger first, before the fault detail is
                // assembled, so the log call happens even if building the fault throws.
                LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                // AddErrorDetails receives the message, stack, source, failing member, username,
                // exception type, the incoming request message as a string and the User-Agent
                // header. Whatever it returns becomes the fault detail, and the client gets that
                // detail with HTTP status 500 in place of a user object.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), username, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return UserDetails;
        }

        /// <summary>
        /// Signs the user out: its access token is deleted.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <returns></returns>
        public string DeleteAccessToken(string userid, string accesstoken)
        {
            // Empty until the manager answers. On failure the method throws a fault instead of
            // returning this value.
            string result = string.Empty;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // The authentication field is created once here and reused by later calls on this
                // instance.
                if (authentication == null)
                {
                    authentication = new Authentication();
                }
                // Arguments are passed token first and user id second, which is the reverse of
                // this method's own parameter order. The manager's string reply is returned
                // unchanged.
                result = authentication.DeleteInspectionAccessToken(accesstoken, userid);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                // The caller's user id, not the token, is attached to the error record. The client
                // receives a 500 fault instead of the string result.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;
        }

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
        public List<UserInfo> GetUsers(string userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause, string orderby)
        {
            // Starts as an empty list but is replaced by whatever the manager returns, so a null
            // reply reaches the caller as null.
            List<UserInfo> UserList = new List<UserInfo>();

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string employeeid = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    // The trace text covers token, user id, paging and ordering. whereclause is
                    // not written into it.
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pagenumber:" + pagenumber + Environment.NewLine + "pagesize:" + pagesize + Environment.NewLine + "orderby:" + orderby + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // Paging, filter and ordering are handed to the manager as received. pagenumber
                // and pagesize stay strings and are not parsed here, and the access token is only
                // logged, not forwarded.
                UserList = UserProfile.GetUsers(pagenumber, pagesize, whereclause, orderby);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pagenumber:" + pagenumber + Environment.NewLine + "pagesize:" + pagesize + Environment.NewLine + "orderby:" + orderby + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                // Any exception from the profile manager surfaces as a 500 fault carrying the
                // caller's user id, and no list is returned in that case.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
               , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return UserList;
        }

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
        public List<UserRole> GetRoles(string userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause, string orderby)
        {
            List<UserRole> RoleList = null;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string employeeid = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pagenumber:" + pagenumber + Environment.NewLine + "pagesize:" + pagesize + Environment.NewLine + "orderby:" + orderby + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // Same inputs and manager as GetUsers, but asking for roles. The list is returned
                // exactly as the manager gives it, including a null reply.
                RoleList = UserProfile.GetRoles(pagenumber, pagesize, whereclause, orderby);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pagenumber:" + pagenumber + Environment.NewLine + "pagesize:" + pagesize + Environment.NewLine + "orderby:" + orderby + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
               , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return RoleList;
        }

        /// <summary>
        /// Gets the user details.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="editeduserid">The editeduserid.</param>
        /// <returns></returns>
        public UserInfo GetUserDetails(string userid, string accesstoken, int editeduserid)
        {
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "editeduserid:" + editeduserid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // Shares the profile manager field with the other user methods, so a manager
                // created by an earlier call is reused here.
                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                string formname = string.Empty;
                // The filter is built as text from the integer id: for editeduserid 42 it becomes
                // U.UserID=42. Because the value is an int, only digits and a leading minus sign
                // can follow the equals sign.
                formname = "U.UserID=" + editeduserid.ToString();
                // The reply overwrites the shared UserDetails field, the same field ValidateUser
                // fills, and that field is what the method returns.
                UserDetails = UserProfile.GetInspectionUserDetails(formname);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "editeduserid:" + editeduserid + Environment.NewLine;
                    parameters = parameters + fileName;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                // The fault is thrown before the return, so on failure UserDetails keeps whatever
                // an earlier call stored there.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                      , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);

            }
            return UserDetails;
        }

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
        public List<string> SaveUserDetails(string accesstoken, string userid, string firstname, string lastname, string username, string emailid, string roleid, string isactive
            , string modifiedby, string selecteduserid, string companylist, string servicecentercode, string language, string createdby, string createddate, string modifieddate
            , string dealercode, string dealername, string employeeno, string isaduser, string userlanguage, string authorizereplacemeter, string edition, string oldedition, string principalname)
        {
            // Placeholder that the service-center lookup below replaces.
            UserInfo user = new UserInfo();
            // Result shape: slot 0 is a success flag as text, slot 1 a message, and slot 2
            // whatever the manager puts there. It starts as a failure with empty texts, so the
            // catch block always has slots to read and fill even if nothing below ran.
            List<string> obj_List = new List<string>();
            obj_List.Add("false");
            obj_List.Add("");
            obj_List.Add("");

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string formname = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "firstname:" + firstname + Environment.NewLine + "lastname:" + lastname
                        + Environment.NewLine + "username:" + username + Environment.NewLine + "emailid:" + emailid + Environment.NewLine + "roleid:" + roleid + Environment.NewLine + "isactive:" + isactive
                        + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "selecteduserid:" + selecteduserid + Environment.NewLine + "companylist:" + companylist
                        + Environment.NewLine + "servicecentercode:" + servicecentercode + Environment.NewLine + "language:" + language + Environment.NewLine + "createdby:" + createdby
                        + Environment.NewLine + "createddate:" + createddate + Environment.NewLine + "modifieddate:" + modifieddate + Environment.NewLine + "dealercode:" + dealercode
                        + Environment.NewLine + "dealername:" + dealername + Environment.NewLine + "employeeno:" + employeeno + Environment.NewLine + "isaduser:" + isaduser + Environment.NewLine + "userlanguage:" + userlanguage + Environment.NewLine + "authorizereplacemeter:" + authorizereplacemeter + Environment.NewLine + "edition:" + edition + Environment.NewLine 
                        + "oldedition:" + oldedition + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // The servicecentercode argument is used only for this lookup and for logging. The
                // code, name and address that are saved come from the returned UserInfo. If the
                // lookup yields null, reading those properties throws, and the catch turns that
                // into a failure list.
                user = UserProfile.GetServiceCenterAddress(companylist, servicecentercode, userid);
                // The manager's list replaces the initial one entirely. If this call throws, the
                // initial list of "false", "" and "" is still in place and is what the catch fills
                // in.
                obj_List = UserProfile.SaveUserDetails(firstname, lastname, username, emailid, roleid, isactive, modifiedby, selecteduserid, companylist
                 , language, createdby, createddate, modifieddate, dealercode, dealername, employeeno, isaduser, userlanguage, authorizereplacemeter, edition, oldedition, user.ServiceCenterCode
                 , user.ServiceCenter, user.ServiceCenterAddress, principalname);

                // The end entry is written before the flag is checked, so a failure reported by
                // the manager is traced both as a finished call and as an exception.
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
                // A "false" flag from the manager is turned into an exception carrying slot 1 as
                // its message, so reported failures and thrown errors leave through the same catch
                // path.
                if (obj_List[0] == "false")
                {
                    throw new System.Exception(obj_List[1]);
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "firstname:" + firstname + Environment.NewLine + "lastname:" + lastname
                        + Environment.NewLine + "username:" + username + Environment.NewLine + "emailid:" + emailid + Environment.NewLine + "roleid:" + roleid + Environment.NewLine + "isactive:" + isactive
                        + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "selecteduserid:" + selecteduserid + Environment.NewLine + "companylist:" + companylist
                        + Environment.NewLine + "servicecentercode:" + servicecentercode + Environment.NewLine + "language:" + language + Environment.NewLine + "createdby:" + createdby
                        + Environment.NewLine + "createddate:" + createddate + Environment.NewLine + "modifieddate:" + modifieddate + Environment.NewLine + "dealercode:" + dealercode
                        + Environment.NewLine + "dealername:" + dealername + Environment.NewLine + "employeeno:" + employeeno + Environment.NewLine + "isaduser:" + isaduser + Environment.NewLine + "userlanguage:" + userlanguage + Environment.NewLine + "authorizereplacemeter:" + authorizereplacemeter + Environment.NewLine + "edition:" + edition + Environment.NewLine + "oldedition:" + oldedition + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                // A message the manager already supplied is kept. The exception text is used only
                // when slot 1 is empty, as when an earlier step threw. Example: a manager reply of
                // "false", "name taken", "" raises an exception with message "name taken", and
                // slot 1 stays "name taken".
                if (obj_List[1] == "")
                {
                    obj_List[1] = ex.Message;
                }

                ExceptionInfo error = new ExceptionInfo();
                // The error is passed to ExceptionManager with the dealer code and the HTTP
                // referrer, but no fault is thrown. The caller gets the list with "false" in slot
                // 0 and a message in slot 1, so clients must test slot 0 instead of waiting for an
                // HTTP error.
                new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                      , dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), Convert.ToString(HttpContext.Current.Request.UrlReferrer), null);
            }
            // Returned on both paths. On success it is exactly the list the manager produced.
            return obj_List;
        }

        /// <summary>
        /// Determines whether the specified userid is exists.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="newUserName">New name of the user.</param>
        /// <returns></returns>
        public string IsUserExists(string userid, string accesstoken, string newUserName)
        {
            string reSult = string.Empty;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "newUserName:" + newUserName + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // Only newUserName reaches the manager; the caller's id and token are just logged.
                // The reply is turned into text with ToString, so the client receives a string
                // rather than the manager's own type.
                reSult = UserProfile.IsInspectionUserExists(newUserName).ToString();

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "newUserName:" + newUserName + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return reSult;
        }

        /// <summary>
        /// Forgots the password.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="emailid">The emailid.</param>
        /// <param name="apprequest">if set to <c>true</c> [apprequest].</param>
        /// <returns></returns>
        public int ForgotPassword(string username, string emailid, bool apprequest)
        {
            // -1 is only a starting value: the method either returns the manager's number or
            // throws a fault.
            int result = -1;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                // There is no caller id in this operation, so the trace check, the log entries and
                // the error record are all keyed by the username being reset.
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username));
                if (isTraceLog)
                {
                    parameters = "Parameters - emailid:" + emailid + Environment.NewLine + "username:" + username + Environment.NewLine + "apprequest:" + apprequest.ToString() + Environment.NewLine; ;
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // username, emailid and the apprequest flag pass straight through. Which number
                // comes back is decided by the manager, and this method returns it unchanged.
                result = UserProfile.ForgotPassword(username, emailid, apprequest);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - emailid:" + emailid + Environment.NewLine + "username:" + username + Environment.NewLine + "apprequest:" + apprequest.ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), username, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;
        }
        #endregion

        #region Menu
        /// <summary>
        /// Gets all menus.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <returns></returns>
        public List<MenuInfo> GetAllMenus(string userid, string accesstoken)
        {
            List<MenuInfo> resultList = new List<MenuInfo>();

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // The role manager is created on first use and shared with the other menu and role
                // methods on this instance.
                if (rolemanager == null)
                {
                    rolemanager = new RoleManager();
                }
                // The menu query takes no filter, so userid and accesstoken serve only the trace
                // and error records.
                resultList = rolemanager.GetInspectionMenus();

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return resultList;
        }

        /// <summary>
        /// Gets the role menu by id.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="roleid">The roleid.</param>
        /// <returns></returns>
        public List<MenuInfo> GetRoleMenuById(string userid, string accesstoken, int roleid)
        {
            List<MenuInfo> resultList = new List<MenuInfo>();

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "roleid:" + roleid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (rolemanager == null)
                {
                    rolemanager = new RoleManager();
                }
                // roleid is sent unchanged as an int, and the menus the manager returns for it are
                // passed back as they are.
                resultList = rolemanager.GetInspectionRoleMenuById(roleid);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "roleid:" + roleid + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return resultList;
        }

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
        public int SaveRoleDetails(string userid, string accesstoken, int roleid, string rolename, string roledescription, bool isactive, string modifiedby, string createdby)
        {
            // 0 is only the starting value: the manager's integer reply replaces it, or an
            // exception turns the call into a fault.
            int result = 0;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "roleid:" + roleid + Environment.NewLine + "rolename:" + rolename
                        + Environment.NewLine + "isactive:" + isactive + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "createdby:" + createdby + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (rolemanager == null)
                {
                    rolemanager = new RoleManager();
                }
                // Role id, name, description, active flag and the two audit names go to the role
                // manager as received; none of them is checked here.
                result = rolemanager.SaveRoleDetails(roleid, rolename, roledescription, isactive, modifiedby, createdby);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "roleid:" + roleid + Environment.NewLine + "rolename:" + rolename
                        + Environment.NewLine + "isactive:" + isactive + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "createdby:" + createdby + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;
        }

        /// <summary>
        /// Saves the role menu map.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="menuinfolist">The menuinfolist.</param>
        /// <returns></returns>
        public string SaveRoleMenuMap(string accesstoken, string userid, MenuInfoList menuinfolist)
        {
            string result = string.Empty;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    // The menu list is not written to the trace; only the token and user id appear
                    // in the parameter text.
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (rolemanager == null)
                {
                    rolemanager = new RoleManager();
                }
                // The whole MenuInfoList goes to the role manager in a single call, and its string
                // reply is returned unchanged.
                result = rolemanager.SaveRoleMenuMap(menuinfolist);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;
        }

        /// <summary>
        /// Determines whether the specified role name exists.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="newRoleName">New name of the role.</param>
        /// <returns></returns>
        public string IsRoleExists(string userid, string accesstoken, string newRoleName)
        {
            string reSult = string.Empty;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "newRoleName:" + newRoleName + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // Unlike the menu and role-save methods, this check runs through the profile
                // manager, not the role manager. Its reply is turned into text with ToString
                // before it is returned.
                reSult = UserProfile.IsInspectionRoleExists(newRoleName).ToString();

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "newRoleName:" + newRoleName + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return reSult;
        }

        /// <summary>
        /// Removes the user.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="selecteduserid">The selecteduserid.</param>
        /// <param name="dealercode">The dealercode.</param>
        /// <returns></returns>
        public List<string> RemoveUser(string accesstoken, string userid, int selecteduserid, string modifiedby, string dealercode)
        {
            // Same three-slot shape as SaveUserDetails: flag, message and a third value. It starts
            // as a failure with empty texts so the catch block can always fill slot 1.
            List<string> result = new List<string>();
            result.Add("false");
            result.Add("");
            result.Add("");
            List<UserInfo> UserRegInfo = new List<UserInfo>();
            // A new manager is created as a local on every call. It hides the UserProfile field,
            // so the null checks below test this local and the field is left as it was.
            UserProfileManager UserProfile = new UserProfileManager();
            // The filter is collected as a list of key/value clauses and later copied into the
            // array form that WhereClauseList carries.
            List<WhereClause> objWhereLst = new List<WhereClause>(); WhereClauseList objWhrCls = new WhereClauseList();

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "selecteduserid:" + selecteduserid + Environment.NewLine + "modifiedby:" + modifiedby
                        + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // Three conditions select the row to remove: the dealer code, the chosen user id
                // and an active flag of 1. For selecteduserid 17 and dealer code D01 the keys and
                // values are U.DealerCode and D01, U.UserId and 17, U.IsActive and 1.
                WhereClause w3 = new WhereClause(); w3.Key = "U.DealerCode"; w3.Value = dealercode; objWhereLst.Add(w3);
                WhereClause w2 = new WhereClause(); w2.Key = "U.UserId"; w2.Value = selecteduserid.ToString(); objWhereLst.Add(w2);
                WhereClause w4 = new WhereClause(); w4.Key = "U.IsActive"; w4.Value = "1"; objWhereLst.Add(w4);
                // Moves the collected clauses into the array that the lookup reads.
                if (objWhereLst != null && objWhereLst.Count > 0) { objWhrCls.whereclauselist = objWhereLst.ToArray(); }
                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // The lookup passes "0" for page number and page size and a single space for the
                // ordering, all as text. How those values are read is up to the manager.
                UserRegInfo = UserProfile.GetUsers("0", "0", objWhrCls, " ");
                // Only the first matching user is passed for removal. When the lookup returns no
                // rows, indexing element 0 throws, and the catch returns a failure list carrying
                // that exception's message in slot 1.
                result = UserProfile.RemoveUser(UserRegInfo[0], dealercode, modifiedby);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

                // A "false" flag from the manager is raised as an exception, so it takes the same
                // logging and error-recording path as a thrown error.
                if (result[0] == "false")
                {
                    throw new System.Exception(result[1]);
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "selecteduserid:" + selecteduserid + Environment.NewLine + "modifiedby:" + modifiedby
                        + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                // A manager message is kept. The exception text is used only when slot 1 is still
                // empty, as after a failed lookup.
                if (result[1] == "")
                {
                    result[1] = ex.Message;
                }

                ExceptionInfo error = new ExceptionInfo();
                // As in SaveUserDetails, the error goes to ExceptionManager with the dealer code
                // and referrer but nothing is thrown. Callers read the outcome from slot 0 of the
                // returned list.
                new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                      , dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), Convert.ToString(HttpContext.Current.Request.UrlReferrer), null);
            }
            return result;
        }

        /// <summary>
        /// Removes the role.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="roleid">The roleid.</param>
        /// <param name="modifiedby">The modifiedby.</param>
        /// <returns></returns>
        public bool RemoveRole(string accesstoken, string userid, int roleid, string modifiedby)
        {
            bool result = false;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "roleid:" + roleid + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // Only the role id and the modifiedby name reach the manager. Its boolean reply is
                // returned as it is; the initial false never comes back on its own, because a
                // failure throws a fault.
                result = UserProfile.RemoveRole(roleid, modifiedby);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "roleid:" + roleid + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;
        }

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="companylist">The companylist.</param>
        /// <param name="currentpassword">The currentpassword.</param>
        /// <param name="newpassword">The newpassword.</param>
        /// <returns></returns>
        public bool ChangePassword(string username, string accesstoken, string userid, List<string> companylist, string currentpassword, string newpassword)
        {
            bool result = false;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            // Comma-joined company names for the log. It is filled in whichever branch first
            // writes the parameter text, either the trace branch or the catch block.
            string companies = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    // Both passwords are masked, and the company names are appended after the
                    // final label.
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine
                     + "username:" + username + Environment.NewLine
                     + "currentpassword:*****" + Environment.NewLine
                     + "newpassword:*****" + Environment.NewLine
                     + "companylist:";
                    // Each company is followed by a comma, so a list of A and B gives "A,B,". A
                    // null or empty list leaves the label with nothing after it.
                    if (companylist != null && companylist.Count > 0)
                    {
                        foreach (string item in companylist)
                        {
                            companies = companies + item + ",";
                        }
                    }
                    parameters = parameters + companies;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // The username and access token go to the manager together with the companies and
                // both passwords. userid is used only for the trace check and the log and error
                // records.
                result = UserProfile.ChangePassword(username, accesstoken, companylist, currentpassword, newpassword);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                // Rebuilt only when the trace branch did not run. companies is still empty then,
                // so the loop below does not add names twice.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine
                     + "username:" + username + Environment.NewLine
                     + "currentpassword:*****" + Environment.NewLine
                     + "newpassword:*****" + Environment.NewLine
                     + "companylist:";
                    if (companylist != null && companylist.Count > 0)
                    {
                        foreach (string item in companylist)
                        {
                            companies = companies + item + ",";
                        }
                    }
                    parameters = parameters + companies;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;
        }
        #endregion

        #region Email
        /// <summary>
        /// Sends the registration mail.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="registereduserid">The registereduserid.</param>
        /// <returns></returns>
        public bool SendRegistrationMail(string userid, string accesstoken, int registereduserid)
        {
            bool result = false;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "registereduserid:" + registereduserid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // The mail manager is created on first use and shared with SendTestMail on this
                // instance.
                if (Email == null)
                {
                    Email = new EmailManager();
                }
                // Placeholder that the details lookup below replaces.
                UserInfo User = new UserInfo();

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                string formname = string.Empty;
                // Same text filter as GetUserDetails, for example U.UserID=42 when
                // registereduserid is 42.
                formname = "U.UserID=" + registereduserid.ToString();
                // The user is loaded into a local, so the shared UserDetails field is not changed.
                // The lookup must come first because the mail call receives this object.
                User = UserProfile.GetInspectionUserDetails(formname);
                // The mail manager's boolean reply becomes the method's result. An exception from
                // either the lookup or the mail call turns into a 500 fault.
                result = Email.SendUserRegistrationMail(User);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "registereduserid:" + registereduserid + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;
        }

        /// <summary>
        /// Sends the test mail.
        /// </summary>
        /// <param name="userid">The userid.</param>
        /// <param name="dealercode">The dealercode.</param>
        /// <param name="testemail">The testemail.</param>
        /// <returns></returns>
        public bool SendTestMail(string userid, string dealercode, string testemail)
        {
            bool result = false;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    // This operation takes no access token, so the trace text holds the dealer
                    // code, user id and test address.
                    parameters = "Parameters - dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine + "testemail:" + testemail + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (Email == null)
                {
                    Email = new EmailManager();
                }
                // The mail manager takes the dealer code, the test address and then the user id,
                // which differs from this method's parameter order.
                result = Email.SendTestMail(dealercode, testemail, userid);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine + "testemail:" + testemail + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;
        }
        #endregion

        #region Extend Employee

        /// <summary>
        /// Lists the extended employees the profile manager returns for a company name and
        /// service-center code, using the same trace and fault envelope as the user methods.
        /// </summary>
        public List<ExtendEmployee> GetExtendEmployees(string accesstoken, string userid, string companyname, string servicecentercode)
        {
            List<ExtendEmployee> extendEmployeesList = new List<ExtendEmployee>();

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string usedapplications = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companyname:" + companyname + Environment.NewLine + "servicecentercode:" + servicecentercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // Only companyname and servicecentercode reach the manager; the token and user id
                // are logged but not forwarded.
                extendEmployeesList = UserProfile.GetExtendUsers(companyname, servicecentercode);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companyname:" + companyname + Environment.NewLine + "servicecentercode:" + servicecentercode + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return extendEmployeesList;
        }

        /// <summary>
        /// Stores a device token for a user through the profile manager. Here userid is an int, so
        /// it is turned into text for the trace check, the log entries and the error record.
        /// </summary>
        public bool SaveDeviceDetails(string accesstoken, string devicetoken, string employeeid, int userid, string company, string devicetype)
        {
            bool result = false;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string formname = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid.ToString()));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "devicetoken:" + devicetoken + Environment.NewLine + "employeeid:" + employeeid + Environment.NewLine + "userid:" + userid + Environment.NewLine + "company:" + company
                        + Environment.NewLine + "devicetype:" + devicetype + Environment.NewLine;
                    LogUtility.AddLogDetails(userid.ToString(), methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // All six arguments, the access token included, are forwarded in the order
                // received, and the boolean reply is returned.
                result = UserProfile.SaveDeviceDetails(accesstoken, devicetoken, employeeid, userid, company, devicetype);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid.ToString(), methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "devicetoken:" + devicetoken + Environment.NewLine + "employeeid:" + employeeid + Environment.NewLine + "userid:" + userid + Environment.NewLine + "company:" + company
                        + Environment.NewLine + "devicetype:" + devicetype + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid.ToString(), methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid.ToString(), ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;
        }

        /// <summary>
        /// Saves one notification flag for a user and form id through the profile manager, inside
        /// the usual trace and fault envelope.
        /// </summary>
        public bool SaveUserNotificationSetting(string accesstoken, string userid, int formmasterid, bool notificationvalue)
        {
            bool result = false;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine
                        + "notificationvalue:" + notificationvalue.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // Token, user id, form id and flag are forwarded as received, and the boolean
                // reply is returned unchanged.
                result = UserProfile.SaveUserNotificationSetting(accesstoken, userid, formmasterid, notificationvalue);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine
                        + "notificationvalue:" + notificationvalue.ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;
        }


        #endregion

        #region Printer Configuration

        /// <summary>
        /// Reads printer settings for a dealer and printer name through the profile manager, with
        /// the usual trace and fault handling.
        /// </summary>
        public List<PrinterConfig> GetPrinterConfiguration(string accesstoken, string userid, string dealercode, string printername)
        {

            List<PrinterConfig> result = new List<PrinterConfig>();

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "printername:" + printername + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // The arguments are reordered for the manager: printer name first, then dealer
                // code, then user id.
                result = UserProfile.GetPrinterConfiguration(printername, dealercode, userid);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "printername:" + printername + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;

        }

        /// <summary>
        /// Saves the printer configuration.
        /// </summary>
        /// <param name="accesstoken">The accesstoken.</param>
        /// <param name="userid">The userid.</param>
        /// <param name="printerconfiglist">The printerconfiglist.</param>
        /// <returns></returns>
        public string SavePrinterConfiguration(string accesstoken, string userid, List<PrinterConfig> printerconfiglist)
        {
            string result = string.Empty;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    // The configuration list is not written to the trace; only the token and user
                    // id are.
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // The list and the user id go to the manager, and its reply is converted with
                // ToString before being returned, so the client always receives text.
                result = UserProfile.SavePrinterConfiguration(printerconfiglist, userid).ToString();

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return result;
        }
        #endregion

        #region Employee Facility

        /// <summary>
        /// Checks employee departments for a filter and dealer code through the profile manager. It
        /// writes no trace entries, never uses the access token, and passes null as the user in the
        /// error record.
        /// </summary>
        public List<UserInfo> VerifyEmployeesDept(string accesstoken, WhereClauseList whereclause, string dealercode)
        {
            try
            {
                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // The manager's list is returned straight from inside the try, so no result
                // variable is needed.
                return UserProfile.VerifyEmployeesDept(whereclause, dealercode);
            }
            catch (System.Exception ex)
            {
                ExceptionInfo error = new ExceptionInfo();
                // Exceptions still become HTTP 500 faults with the request text and User-Agent,
                // but no log entry is written before that.
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), null, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
        }
        #endregion

        #region Language
        /// <summary>
        /// Gets the language list.
        /// </summary>
        /// <returns></returns>
        public List<Language> GetLanguages(string accesstoken, string userid)
        {
            List<Language> LanguageList = new List<Language>();

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string fileName = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // The language query takes no arguments, so the token and user id feed only the
                // trace and error records.
                LanguageList = UserProfile.GetLanguages();

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
               , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return LanguageList;
        }
        #endregion

        #region Common User Application Methods
        /// <summary>
        /// Returns, as a string, department information for an employee id and company from the
        /// authentication layer. Tracing and errors are keyed by the employee id rather than by a
        /// user id.
        /// </summary>
        public string GetExtendUserDepartmentInfo(string accesstoken, string empid, string company)
        {
            string empJson = string.Empty;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(empid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "empid:" + empid + Environment.NewLine + "company:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(empid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                // A new Authentication is created for this single call instead of reusing the
                // authentication field.
                empJson = new Authentication().GetExtendUserDepartmentInfo(empid,company);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(empid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "empid:" + empid + Environment.NewLine + "company:" + company + Environment.NewLine;
                }

                LogUtility.AddLogDetails(empid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), empid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return empJson;
        }
        #endregion

        #region PlatformMethods

        /// <summary>
        /// Returns a string-to-string map from the profile manager, given the same paging, filter
        /// and ordering inputs as GetUsers and GetRoles.
        /// </summary>
        public Dictionary<string, string> GetEdition(string userid, string accesstoken, string pagenumber, string pagesize,
            WhereClauseList whereclause, string orderby)
        {
            // Starts as null and is replaced by the manager's dictionary, so a null reply is
            // returned as null.
            Dictionary<string, string> EditionList = null;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string employeeid = string.Empty;
            string result = string.Empty;

            try
            {
                bool isTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isTraceLog)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pagenumber:" + pagenumber + Environment.NewLine + "pagesize:" + pagesize + Environment.NewLine + "orderby:" + orderby + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (UserProfile == null)
                {
                    UserProfile = new UserProfileManager();
                }
                // whereclause reaches the manager but is not traced. pagenumber and pagesize stay
                // text, as in the other paged queries.
                EditionList = UserProfile.GetEdition(pagenumber, pagesize, whereclause, orderby);

                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + accesstoken + Environment.NewLine + "userid:" + userid + Environment.NewLine + "pagenumber:" + pagenumber + Environment.NewLine + "pagesize:" + pagesize + Environment.NewLine + "orderby:" + orderby + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);

                ExceptionInfo error = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString((System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage)), null, "Service"
                    , null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), HttpStatusCode.InternalServerError);
            }
            return EditionList;
        }
        #endregion
    }
}
