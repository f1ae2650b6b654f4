/*
 * Wraps mail, report-mail, notification-authorization and SMS operations behind one service type.
 * Every public method follows the same sequence: optional start trace, a call into the
 * EmailManager held in the email field (created on first use and reused by later calls on the same
 * instance), optional end trace, and on any exception an exception log entry followed by a
 * WebFaultException with HTTP 500. SendReportMail and GetMailinformation first query active users
 * by dealer code and user name, then pass the matching UserInfo on to EmailManager. They also use
 * that user's UserId for logging, where the other methods use the userid argument as given. Access
 * tokens are written to the log only as "[hidden]".
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.User.Business;

namespace MELNELIN.eInspection.Services {
    
    /// <summary>
    /// Service implementation of IMailer. Each operation is a thin logging and fault-translation
    /// layer over EmailManager, so business rules live in that class rather than here.
    /// </summary>
    public class eInspectionMailerService : global::MELNELIN.eInspection.Services.IMailer {
        // Business object classes
        private static string className = "eInspectionMailerService";
        /// <summary>
        /// Null until the first operation runs; each method checks it and creates one, so every
        /// later call on this instance reuses the same EmailManager.
        /// </summary>
        private global::MELNELIN.Email.Business.EmailManager email;

        /// <summary>
        /// Forwards all arguments to EmailManager.SendEmail, adding a fixed null and false after
        /// the attachments, and returns its result unchanged.
        /// </summary>
        public bool SendEmail(global::MELNELIN.eInspection.Entities.MailCredentials smtp, global::System.Collections.Generic.List<string> emailTo, global::System.Collections.Generic.List<string> ccTo, string subject, string body, string emailFrom, global::System.Collections.Generic.List<global::MELNELIN.eInspection.Entities.FileAttachment> attachments, string userid) {
            // The catch block always throws, so the value returned is always the one EmailManager
            // produced, never this initial false.
            bool functionReturnValue = false;
            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string start_message_params = string.Empty;
            string end_message_params = string.Empty;
            try {
                // Log begin
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                // The && short-circuits, so GetEmpForTraceLog is called only when
                // LoggingConstants.EnableLog is true; both must be true for start and end traces
                // to be written.
                if (isTraceEnabled) {
                    // The subject, user id, full body and sender go into the trace; recipient
                    // lists, CC list and attachments are not logged.
                    start_message_params = "Parameters - subject:" + subject + Environment.NewLine + "userid:" + userid + Environment.NewLine + "body:" + body + Environment.NewLine + "emailFrom:" + emailFrom + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, start_message_params);
                }
                // Log end

                if (email == null)
                    email = new MELNELIN.Email.Business.EmailManager();
                // The two extra arguments (null, false) are fixed here and cannot be set by
                // callers of this service.
                functionReturnValue = email.SendEmail(smtp, emailTo, ccTo, subject, body, emailFrom, attachments, null, false, userid);
                // Log the method end
                if (isTraceEnabled)
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
            } catch (System.Exception ex) {
                // An empty string means tracing was off or the exception came before the
                // parameters were built. Rebuilding them here means the exception log always
                // carries the call's parameters.
                if (start_message_params == string.Empty)
                    start_message_params = "Parameters - subject:" + subject + Environment.NewLine + "userid:" + userid + Environment.NewLine + "body:" + body + Environment.NewLine + "emailFrom:" + emailFrom + Environment.NewLine;
                // Log the exception
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, start_message_params, string.Empty, ex.Message, ex.StackTrace);

                MELNELIN.eInspection.Entities.ExceptionInfo e = new MELNELIN.eInspection.Entities.ExceptionInfo();
                // ExceptionManager.AddErrorDetails receives the exception's message, stack trace,
                // source, target site and type name, the user id, the incoming request message
                // text, the fixed value "Service" and the User-Agent header. Its result becomes
                // the fault detail sent with status 500. Both values are read from the current WCF
                // operation and web contexts, so this path expects to run inside a service
                // request.
                throw new WebFaultException<MELNELIN.eInspection.Entities.ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), System.Net.HttpStatusCode.InternalServerError);
                //when an exception occurs, the response message will contain the specified HTTP status code and a response body corresponding to the serialized faultDetail
            }

            // Reached only when EmailManager returned without throwing.
            return functionReturnValue;
        }

        /// <summary>
        /// Resolves the calling user from dealer code and user name before delegating. isresend
        /// defaults to false and is passed through untouched.
        /// </summary>
        public bool SendReportMail(string accesstoken, string dealercode, string responselinesid, string username, global::System.Collections.Generic.List<string> filename, global::System.Collections.Generic.List<string> companylist, bool isresend = false) {
            bool functionReturnValue = false;
            List<UserInfo> UserList = new List<UserInfo>();
            UserProfileManager userManager = new UserProfileManager();
            List<WhereClause> userWhereClauses = new List<WhereClause>();
            WhereClauseList userWhereClauseList = new WhereClauseList();
            WhereClause UserWhereClause = null;

            string client_ip = string.Empty;
            // Stays this default-constructed UserInfo if the lookup finds no exact name match;
            // that empty object is then used for logging and passed to EmailManager.
            UserInfo userInfoObject = new UserInfo();
            string authorization = string.Empty;
            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string start_message_params = string.Empty;
            string end_message_params = string.Empty;
            try {
                // Three filters are built in order: dealer code, user name, and IsActive set to
                // "1", so only active users of that dealer with that name are requested.
                UserWhereClause = new MELNELIN.eInspection.Entities.WhereClause();
                UserWhereClause.Key = "U.DealerCode";
                UserWhereClause.Value = dealercode;
                userWhereClauses.Add(UserWhereClause);

                UserWhereClause = new MELNELIN.eInspection.Entities.WhereClause();
                UserWhereClause.Key = "U.UserName";
                UserWhereClause.Value = username;
                userWhereClauses.Add(UserWhereClause);

                UserWhereClause = new MELNELIN.eInspection.Entities.WhereClause();
                UserWhereClause.Key = "U.IsActive";
                UserWhereClause.Value = "1";
                userWhereClauses.Add(UserWhereClause);

                if (userWhereClauses != null && userWhereClauses.Count > 0)
                    userWhereClauseList.whereclauselist = userWhereClauses.ToArray();

                if (userManager == null)
                    userManager = new UserProfileManager();
                // The filter list goes to GetUsers together with two fixed "0" arguments; any
                // empty or null result leaves userInfoObject at its default.
                UserList = userManager.GetUsers("0", "0", userWhereClauseList);

                if (UserList != null && UserList.Count > 0) {
                    foreach (UserInfo userInfo in UserList) {
                        // String == is an exact, case-sensitive comparison. This re-checks the
                        // names returned by the query and stops at the first exact match, so with
                        // duplicate names the earliest entry in UserList is used.
                        if ((userInfo.UserName == username)) {
                            userInfoObject = userInfo;
                            break;
                        }
                    }
                }

                // Log begin
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userInfoObject.UserId.ToString());
                if (isTraceEnabled) {
                    // Only the first file name and first company are logged. Both lists need at
                    // least one element here, because indexing an empty list throws.
                    start_message_params = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userInfoObject.UserId.ToString() + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username + Environment.NewLine + "filename:" + filename[0].ToString() + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userInfoObject.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_START, start_message_params);
                }
                // Log end

                if (email == null)
                    email = new MELNELIN.Email.Business.EmailManager();
                // The resolved UserInfo is passed in place of the raw username, together with the
                // access token, dealer code, response line id, both lists and the resend flag.
                functionReturnValue = email.SendReportMail(accesstoken, dealercode, responselinesid, userInfoObject, filename, companylist, isresend);
                // Log the method end
                if (isTraceEnabled)
                    LogUtility.AddLogDetails(userInfoObject.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_END);
            } catch (System.Exception ex) {
                // Rebuilt only when tracing did not already build it. The same first-element
                // indexing of filename and companylist applies here.
                if (start_message_params == string.Empty)
                    start_message_params = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userInfoObject.UserId.ToString() + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username + Environment.NewLine + "filename:" + filename[0].ToString() + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                // Log the exception
                LogUtility.AddLogDetails(userInfoObject.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_EXCEPTION, start_message_params, string.Empty, ex.Message, ex.StackTrace);

                MELNELIN.eInspection.Entities.ExceptionInfo e = new MELNELIN.eInspection.Entities.ExceptionInfo();
                // The user id in the fault comes from the resolved UserInfo. If the lookup failed
                // or never ran, it comes from the default UserInfo created at the top.
                throw new WebFaultException<MELNELIN.eInspection.Entities.ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userInfoObject.UserId.ToString(), ex.GetType().ToString(), Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), System.Net.HttpStatusCode.InternalServerError);
                //when an exception occurs, the response message will contain the specified HTTP status code and a response body corresponding to the serialized faultDetail
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Uses the same user lookup as SendReportMail and returns the MailInfo built by
        /// EmailManager.GetMailinformation. The result stays null only if that call itself returns
        /// null.
        /// </summary>
        public global::MELNELIN.eInspection.Entities.MailInfo GetMailinformation(string accesstoken, string dealercode, string responselinesid, string username, global::System.Collections.Generic.List<string> filename, global::System.Collections.Generic.List<string> companylist) {
            MELNELIN.eInspection.Entities.MailInfo functionReturnValue = null;
            List<UserInfo> UserList = new List<UserInfo>();
            UserProfileManager userManager = new UserProfileManager();
            List<WhereClause> userWhereClauses = new List<WhereClause>();
            WhereClauseList userWhereClauseList = new WhereClauseList();
            WhereClause UserWhereClause = null;

            string client_ip = string.Empty;
            UserInfo userInfoObject = new UserInfo();
            string authorization = string.Empty;
            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string start_message_params = string.Empty;
            string end_message_params = string.Empty;
            try {
                // Same three filters as SendReportMail: dealer code, user name, and active flag
                // "1".
                UserWhereClause = new MELNELIN.eInspection.Entities.WhereClause();
                UserWhereClause.Key = "U.DealerCode";
                UserWhereClause.Value = dealercode;
                userWhereClauses.Add(UserWhereClause);

                UserWhereClause = new MELNELIN.eInspection.Entities.WhereClause();
                UserWhereClause.Key = "U.UserName";
                UserWhereClause.Value = username;
                userWhereClauses.Add(UserWhereClause);

                UserWhereClause = new MELNELIN.eInspection.Entities.WhereClause();
                UserWhereClause.Key = "U.IsActive";
                UserWhereClause.Value = "1";
                userWhereClauses.Add(UserWhereClause);

                if (userWhereClauses != null && userWhereClauses.Count > 0)
                    userWhereClauseList.whereclauselist = userWhereClauses.ToArray();

                if (userManager == null)
                    userManager = new UserProfileManager();
                // GetUsers receives the same fixed "0" arguments and filter list as in
                // SendReportMail.
                UserList = userManager.GetUsers("0", "0", userWhereClauseList);

                if (UserList != null && UserList.Count > 0) {
                    foreach (UserInfo userInfo in UserList) {
                        // There is no break here, so every exact match overwrites the previous one
                        // and the last matching entry in UserList wins. SendReportMail keeps the
                        // first; the two agree whenever at most one entry matches.
                        if ((userInfo.UserName == username))
                            userInfoObject = userInfo;
                    }
                }

                // Log begin
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userInfoObject.UserId.ToString());
                if (isTraceEnabled) {
                    // Logs only the first element of filename and companylist, so both lists must
                    // be non-empty.
                    start_message_params = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userInfoObject.UserId.ToString() + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username + Environment.NewLine + "filename:" + filename[0].ToString() + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userInfoObject.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_START, start_message_params);
                }
                // Log end

                if (email == null)
                    email = new MELNELIN.Email.Business.EmailManager();
                // Unlike SendReportMail, there is no resend flag; the resolved UserInfo is passed
                // with the other request values.
                functionReturnValue = email.GetMailinformation(accesstoken, dealercode, responselinesid, userInfoObject, filename, companylist);
                // Log the method end
                if (isTraceEnabled)
                    LogUtility.AddLogDetails(userInfoObject.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_END);
            } catch (System.Exception ex) {
                // Rebuilds the same parameter text for the exception log when tracing was off or
                // failed before building it.
                if (start_message_params == string.Empty)
                    start_message_params = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userInfoObject.UserId.ToString() + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "username:" + username + Environment.NewLine + "filename:" + filename[0].ToString() + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                // Log the exception
                LogUtility.AddLogDetails(userInfoObject.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_EXCEPTION, start_message_params, string.Empty, ex.Message, ex.StackTrace);

                MELNELIN.eInspection.Entities.ExceptionInfo e = new MELNELIN.eInspection.Entities.ExceptionInfo();
                // The fault's user id is again taken from the resolved or default UserInfo rather
                // than an argument.
                throw new WebFaultException<MELNELIN.eInspection.Entities.ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userInfoObject.UserId.ToString(), ex.GetType().ToString(), Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), System.Net.HttpStatusCode.InternalServerError);
                //when an exception occurs, the response message will contain the specified HTTP status code and a response body corresponding to the serialized faultDetail
            }

            return functionReturnValue;
        }

        /// <summary>
        /// authorizedperson and activity are optional and default to null. Only dealercode, userid
        /// and those two are forwarded; accesstoken and username appear only in the logs.
        /// </summary>
        public global::System.Collections.Generic.List<MELNELIN.eInspection.Entities.NotificationAuthorization> GetNotificationAuthorization(string accesstoken, string dealercode, string username, string userid, string authorizedperson = null, string activity = null) {
            List<MELNELIN.eInspection.Entities.NotificationAuthorization> functionReturnValue = null;
            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string start_message_params = string.Empty;
            string end_message_params = string.Empty;
            try {
                // Log begin
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled) {
                    // A null authorizedperson or activity is concatenated as empty text, so a call
                    // without them logs "authorizedperson:" and "activity:" with nothing after
                    // them.
                    start_message_params = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "username:" + username + Environment.NewLine + "authorizedperson:" + authorizedperson + Environment.NewLine + "activity:" + activity + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, start_message_params);
                }
                // Log end

                if (email == null)
                    email = new MELNELIN.Email.Business.EmailManager();

                // Argument order on EmailManager is dealer code, user id, authorized person,
                // activity.
                functionReturnValue = email.GetNotificationAuthorization(dealercode, userid, authorizedperson, activity);
                // Log the method end
                if (isTraceEnabled)
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
            } catch (System.Exception ex) {
                // Same parameter text as the start trace, rebuilt for the exception log when
                // needed.
                if (start_message_params == string.Empty)
                    start_message_params = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "username:" + username + Environment.NewLine + "authorizedperson:" + authorizedperson + Environment.NewLine + "activity:" + activity + Environment.NewLine;
                // Log the exception
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, start_message_params, string.Empty, ex.Message, ex.StackTrace);

                MELNELIN.eInspection.Entities.ExceptionInfo e = new MELNELIN.eInspection.Entities.ExceptionInfo();
                throw new WebFaultException<MELNELIN.eInspection.Entities.ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), System.Net.HttpStatusCode.InternalServerError);
                //when an exception occurs, the response message will contain the specified HTTP status code and a response body corresponding to the serialized faultDetail
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns the integer produced by EmailManager.SaveNotificationAuthorization. The 0
        /// default is never returned after an exception, because the catch always throws.
        /// </summary>
        public int SaveNotificationAuthorization(string accesstoken, string dealercode, string username, global::System.Collections.Generic.List<MELNELIN.eInspection.Entities.NotificationAuthorization> notificationauthorization, string userid) {
            int functionReturnValue = 0;
            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string start_message_params = string.Empty;
            string end_message_params = string.Empty;
            try {
                // Log begin
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled) {
                    // The notificationauthorization list itself is not written to the trace, only
                    // the identifying strings.
                    start_message_params = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "username:" + username + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, start_message_params);
                }
                // Log end

                if (email == null)
                    email = new MELNELIN.Email.Business.EmailManager();

                // The order differs from this method's own parameters: dealer code, the
                // authorization list, username, then userid. The access token is not forwarded.
                functionReturnValue = email.SaveNotificationAuthorization(dealercode, notificationauthorization, username, userid);
                // Log the method end
                if (isTraceEnabled)
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
            } catch (System.Exception ex) {
                // Rebuilds the parameter text for the exception log when tracing did not already
                // build it.
                if (start_message_params == string.Empty)
                    start_message_params = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "username:" + username + Environment.NewLine;
                // Log the exception
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, start_message_params, string.Empty, ex.Message, ex.StackTrace);

                MELNELIN.eInspection.Entities.ExceptionInfo e = new MELNELIN.eInspection.Entities.ExceptionInfo();
                throw new WebFaultException<MELNELIN.eInspection.Entities.ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), System.Net.HttpStatusCode.InternalServerError);
                //when an exception occurs, the response message will contain the specified HTTP status code and a response body corresponding to the serialized faultDetail
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Delegates to EmailManager.SendSMS and returns its ResonseMessages result.
        /// </summary>
        public global::MELNELIN.eInspection.Entities.ResonseMessages SendSMS(global::System.Collections.Generic.List<string> PhoneNumbers, string body, string fileurl, bool isjson, string userid) {
            // This fresh instance is replaced by EmailManager's result on success. On failure the
            // method throws instead of returning it.
            MELNELIN.eInspection.Entities.ResonseMessages functionReturnValue = new MELNELIN.eInspection.Entities.ResonseMessages();
            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;

            string start_message_params = string.Empty;
            string end_message_params = string.Empty;
            try {
                // Log begin
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled) {
                    // userid appears twice in the traced text. isjson is rendered as "True" or
                    // "False", and the phone numbers are not logged.
                    start_message_params = "Parameters -userid:" + userid + Environment.NewLine + "body:" + body + Environment.NewLine + "fileurl:" + fileurl + Environment.NewLine + "isjson:" + isjson + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, start_message_params);
                }
                // Log end

                if (email == null)
                    email = new MELNELIN.Email.Business.EmailManager();

                // Phone numbers, body, file URL, JSON flag and user id are passed through in the
                // same order they arrive.
                functionReturnValue = email.SendSMS(PhoneNumbers, body, fileurl, isjson, userid);
                // Log the method end
                if (isTraceEnabled)
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
            } catch (System.Exception ex) {
                // Same parameter text as the start trace, including the duplicated userid, rebuilt
                // for the exception log when needed.
                if (start_message_params == string.Empty)
                    start_message_params = "Parameters -userid:" + userid + Environment.NewLine + "body:" + body + Environment.NewLine + "fileurl:" + fileurl + Environment.NewLine + "isjson:" + isjson + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                // Log the exception
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, start_message_params, string.Empty, ex.Message, ex.StackTrace);

                MELNELIN.eInspection.Entities.ExceptionInfo e = new MELNELIN.eInspection.Entities.ExceptionInfo();
                // The fault detail is built the same way as in the other operations, keyed by the
                // userid argument.
                throw new WebFaultException<MELNELIN.eInspection.Entities.ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty), System.Net.HttpStatusCode.InternalServerError);
                //when an exception occurs, the response message will contain the specified HTTP status code and a response body corresponding to the serialized faultDetail
            }

            // Returns EmailManager's result. A default ResonseMessages would only come back if
            // SendSMS itself returned one.
            return functionReturnValue;
        }
    }
}
