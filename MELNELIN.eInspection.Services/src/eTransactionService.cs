/*
 * Exposes inspection transaction operations as a WCF web service whose public methods trace their
 * parameters, forward them to a business manager and return that manager's result. Each follows
 * one shape: decide once whether tracing is on for the caller, write a start entry, create the
 * manager field on first use, call it, write an end entry, and on any exception log the parameters
 * and throw a WebFaultException<ExceptionInfo> with status 500. The manager fields and
 * _templatemessage are instance state that later calls reuse. GetInspectionReport and
 * GetReportLink instead open files from disk and return them as streams, setting headers on the
 * current WebOperationContext.
 */
using System;
using System.Web;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Document.Business;
using MELNELIN.Inspection.Business;
using MELNELIN.Email.Business;
using MELNELIN.Exception.Business;
using MELNELIN.Application.Business;
using MELNELIN.Equipment.Business;
using System.Configuration;
using System.Web.Hosting;
using System.IO;
using System.Security.Principal;
using System.Reflection;
using MELNELIN.Picture.Business;
using MELNELIN.Authorization.Business;
using MELNELIN.Template.Business;
using MELNELIN.User.Business;
using System.Collections.Generic;

namespace MELNELIN.eInspection.Services
{
    //MOD.DFUAT-802 - Productivity workflow mod
    public class eTransactionService : ITransactionService
    {
        /// <summary>
        /// InspectionManager shared by most public methods. Each method checks it for null and
        /// creates it on first use, so it lives as long as this service instance, and every later
        /// call on the same instance goes through the same object rather than a new one.
        /// </summary>
        InspectionManager _inspmanager;
        /// <summary>
        /// Holds the TemplateMessage produced by IsActivityInProgress, GetWorkFlowAuthorization or
        /// ActivityWorkFlowAuthorization. Each of them overwrites it with the manager's answer and
        /// then returns the field, so after a successful call it holds that call's result and keeps
        /// it until one of the three runs again on this instance.
        /// </summary>
        TemplateMessage _templatemessage;

        //DFINT-209
        string result = string.Empty;

        /// <summary>
        /// Submits Inspections
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="responselinesid"></param>
        /// <param name="formmasterid"></param>
        /// <param name="servicecenter"></param>
        /// <param name="model"></param>
        /// <param name="customercode"></param>
        /// <param name="serialno"></param>
        /// <param name="unitno"></param>
        /// <param name="baseunitno"></param>
        /// <param name="type"></param>
        /// <param name="responsetext"></param>
        /// <param name="isactive"></param>
        /// <param name="createdby"></param>
        /// <param name="modifiedby"></param>
        /// <param name="companylist"></param>
        /// <param name="workflowid"></param>
        /// <param name="productcategory"></param>
        /// <param name="equipmentfound"></param>
        /// <param name="offlinecreatedutcdate"></param>
        /// <param name="offlinemodifiedutcdate"></param>
        /// <returns></returns>
        //MOD.DFUAT-845 - Adding isactivitysubmissionrestricted flag for version2. 
        //MOD.DFUAT-939 - Client date time instead of UTC date.
        //MOD.DFUAT-959, DFUAT-962, DFUAT-968
        public int SubmitInspections(string accesstoken, string userid, string responselinesid, string formmasterid, string servicecenter, string model, string customercode, string serialno, string unitno, string baseunitno, string type, string responsetext, bool isactive, string createdby, string modifiedby, List<string> companylist, string workflowid, string productcategory, bool equipmentfound, string offlinecreatedutcdate,
            string offlinemodifiedutcdate, bool useclientdatetime, bool isactivitysubmissionrestricted, int rfidtransactionid, string rentalcontractno, string rentalpositionno, string oldunitno, string transactionchecksum)
        {
            string errorcode = Constants.NO_ERROR_CODE;
            // Builds the name used in trace and exception entries by joining the static className
            // with the running method's name and no separator; for example eTransactionService
            // plus SubmitInspections gives eTransactionServiceSubmitInspections. Every public
            // method computes it the same way, so entries for different operations can be told
            // apart by this prefix.
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            // Stays empty unless tracing is on for this user. The catch block tests for empty to
            // decide whether it must build the parameter text itself, because the tracing flag is
            // declared inside the try and is out of scope there.
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            // Returned as is after the manager call. The catch block always ends in a throw, so
            // the initial 0 never reaches the caller through a failure; a returned value is always
            // the one the manager produced, which may itself be 0.
            int responseid = 0;
            try
            {
                // Writes the start marker of a performance trace to the transaction file under the
                // configured check path. The matching end marker is written only when the call
                // gets through without an exception, so a start with no end in that file means the
                // call left through the catch block.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Start Method: SubmitInspections, Layer: SERVICE : ", 1);
                #region Logging
                // Evaluated once per call: tracing happens only when logging is enabled globally
                // and the user is selected for trace logging. The && skips the per-user lookup
                // entirely when global logging is off. The same flag gates both the start and the
                // end entries, so a successful traced call writes exactly one of each.
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    // Parameter text for the trace entry, one name:value pair per line. The access
                    // token goes through MaskAccessToken so its value never reaches the log, and
                    // only the first entry of companylist is written, so companylist must be
                    // non-null with at least one element; both this text and the catch block's
                    // copy index it.
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "model:" + model + Environment.NewLine +
                        "customercode:" + customercode + Environment.NewLine +
                        "serialno:" + serialno + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "baseunitno:" + baseunitno + Environment.NewLine +
                        "type:" + type + Environment.NewLine +
                        "responsetext:" + responsetext + Environment.NewLine +
                        "isactive:" + isactive + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "workflowid:" + workflowid + Environment.NewLine +
                        "productcategory:" + productcategory + Environment.NewLine +
                        "equipmentfound:" + equipmentfound + Environment.NewLine +
                        "offlinecreatedutcdate:" + offlinecreatedutcdate + Environment.NewLine +
                        "offlinemodifiedutcdate:" + offlinemodifiedutcdate + Environment.NewLine +
                        "useclientdatetime:" + useclientdatetime + Environment.NewLine +
                        "isactivitysubmissionrestricted:" + isactivitysubmissionrestricted + Environment.NewLine +
                        "rfidtransactionid:" + rfidtransactionid + Environment.NewLine +
                        "rentalcontractno:" + rentalcontractno + Environment.NewLine +
                        "rentalpositionno:" + rentalpositionno + Environment.NewLine +
                        "oldunitno:" + oldunitno + Environment.NewLine +
                        "transactionchecksum:" + transactionchecksum + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    // Start entry carrying the full parameter text; the end entry written after
                    // the manager call carries only the method name and the end marker.
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                // The manager receives the same values in a different order: userid moves from
                // second place to just after equipmentfound, and the access token stays first.
                // Keep the two signatures lined up by name rather than by position when a
                // parameter is added, since most of them are strings and a shifted argument still
                // compiles.
                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }

                //MOD.DFUAT-637, DFUAT-677, DFUAT-608
                //MOD.DFUAT-959, DFUAT-962, DFUAT-968
                //MOD.DFUAT-972 - Submitting CC even if activity failed in SAP and activity submitted offline later.
                responseid = _inspmanager.SubmitInspections(accesstoken, responselinesid, formmasterid, servicecenter, model, customercode, serialno, unitno,
                baseunitno, type, responsetext, isactive, createdby, modifiedby, companylist, workflowid,
                productcategory, equipmentfound, userid, offlinecreatedutcdate,
                offlinemodifiedutcdate, useclientdatetime, isactivitysubmissionrestricted, rfidtransactionid, rentalcontractno, rentalpositionno, oldunitno, transactionchecksum);

                #region Logging
                // Closes the trace pair opened by the start entry; nothing is written here when
                // tracing is off for this user.
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion

                // End marker is written only on the success path and after the end trace entry;
                // together with the start marker it brackets the manager call in the performance
                // file.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "End Method: SubmitInspections, Layer: SERVICE : ", 0);
            }

            catch (System.Exception exception)
            {
                // Rebuilds the same parameter text when tracing was off or the failure came before
                // the text was built, so the exception entry carries the parameters whatever the
                // per-user setting is.
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                    "userid:" + userid + Environment.NewLine +
                    "responselinesid:" + responselinesid + Environment.NewLine +
                    "formmasterid:" + formmasterid + Environment.NewLine +
                    "servicecenter:" + servicecenter + Environment.NewLine +
                    "model:" + model + Environment.NewLine +
                    "customercode:" + customercode + Environment.NewLine +
                    "serialno:" + serialno + Environment.NewLine +
                    "unitno:" + unitno + Environment.NewLine +
                    "baseunitno:" + baseunitno + Environment.NewLine +
                    "type:" + type + Environment.NewLine +
                    "responsetext:" + responsetext + Environment.NewLine +
                    "isactive:" + isactive + Environment.NewLine +
                    "createdby:" + createdby + Environment.NewLine +
                    "modifiedby:" + modifiedby + Environment.NewLine +
                    "workflowid:" + workflowid + Environment.NewLine +
                    "productcategory:" + productcategory + Environment.NewLine +
                    "equipmentfound:" + equipmentfound + Environment.NewLine +
                    "offlinecreatedutcdate:" + offlinecreatedutcdate + Environment.NewLine +
                    "offlinemodifiedutcdate:" + offlinemodifiedutcdate + Environment.NewLine +
                    "useclientdatetime:" + useclientdatetime + Environment.NewLine +
                    "isactivitysubmissionrestricted:" + isactivitysubmissionrestricted + Environment.NewLine +
                    "rfidtransactionid:" + rfidtransactionid + Environment.NewLine +
                    "rentalcontractno:" + rentalcontractno + Environment.NewLine +
                    "rentalpositionno:" + rentalpositionno + Environment.NewLine +
                    "oldunitno:" + oldunitno + Environment.NewLine +
                    "transactionchecksum:" + transactionchecksum + Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                // The exception entry is written regardless of the tracing flag, so failures are
                // logged for every user. It carries the parameter text, the exception message and
                // the stack trace, keyed by userid like the start entry.
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                // ExceptionManager.AddErrorDetails turns the exception into the ExceptionInfo
                // payload sent to the client. It receives the message, stack trace, source, target
                // site and type name, the caller's id, the raw request message text, the literal
                // "Service" and the User-Agent header of the incoming request.
                ExceptionManager exmgr = new ExceptionManager();

                // WebFaultException<ExceptionInfo> makes WCF answer with HTTP 500 and the
                // serialized ExceptionInfo as the body, so the original exception type never
                // reaches the client and callers must read the fault body instead.
                // OperationContext.Current and WebOperationContext.Current are read here, so this
                // path expects to run inside a WCF web request.
                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }

            return responseid;
        }

        /// <summary>
        /// To display a message whether an activity is in Progress
        /// </summary> 
        /// <returns></returns>
        //MOD.DFUAT-357 Alert user when an activity is in Progress much before SAP FLow Creation
        //MOD.DFUAT-392 - Reassigned an ACtivity
        //MOD.DFUAT-802 - Productivity Workflow Authorization
        public TemplateMessage IsActivityInProgress(string accesstoken, string userid,
            string formmasterid, string model, string unitno, string baseunitno,
            string type, List<string> companylist, string username)
        {
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            
            try
            {
                #region Logging
                // Same per-user tracing switch as in SubmitInspections; unlike that method, no
                // performance markers are written for this operation.
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    // Traces the lookup values with the masked token; companylist must hold at
                    // least one entry because only its first element is written.
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "formmasterid:" + formmasterid + Environment.NewLine +
                                        "model:" + model + Environment.NewLine +
                                        "unitno:" + unitno + Environment.NewLine +
                                        "baseunitno:" + baseunitno + Environment.NewLine +
                                        "type:" + type + Environment.NewLine +
                                        "username:" + username + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                // Gives _templatemessage a fresh object before the call; the manager's answer then
                // replaces it, and that answer, null included if the manager returns null, is what
                // the method returns.
                if (_templatemessage == null)
                {
                    _templatemessage = new TemplateMessage();
                }

                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                // InspectionManager decides whether an activity is in progress for this form,
                // model, unit, base unit and type within the given companies; the TemplateMessage
                // it returns is stored in the shared field and read back from that field at the
                // end.
                _templatemessage = _inspmanager.IsActivityInProgress(accesstoken, userid,
                                                            formmasterid, model, unitno,
                                                            baseunitno, type, companylist,
                                                            username);

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                // Rebuilds the lookup parameters for the exception entry when tracing was off; the
                // list again needs at least one company for this text to be built.
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "formmasterid:" + formmasterid + Environment.NewLine +
                                    "model:" + model + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "baseunitno:" + baseunitno + Environment.NewLine +
                                    "type:" + type + Environment.NewLine +
                                    "username:" + username + Environment.NewLine +
                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION,
                    logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            // Returns the shared field rather than a local, so the same result also stays on the
            // instance after the call.
            return _templatemessage;
        }

        //MOD.DFUAT-802 - Productivity Workflow Authorization
        public TemplateMessage GetWorkFlowAuthorization(string accesstoken, string userid,  string formmasterid , string model , string unitno , string baseunitno , string type , List<string> companylist, string username, string dealercode, string formmastersequence, string oldunitno)
        {
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    // Adds dealercode, formmastersequence and oldunitno to the trace compared with
                    // IsActivityInProgress, matching the extra values this operation sends to the
                    // manager.
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "formmasterid:" + formmasterid + Environment.NewLine +
                        "model:" + model + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "baseunitno:" + baseunitno + Environment.NewLine +
                        "type:" + type + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "formmastersequence:" + formmastersequence + Environment.NewLine +
                        "oldunitno:" + oldunitno + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                if (_templatemessage == null)
                {
                    _templatemessage = new TemplateMessage();
                }

                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                // Passes all twelve values to the manager in the order they arrive; the result
                // replaces _templatemessage, as in the other two methods that use that field.
                _templatemessage = _inspmanager.GetWorkFlowAuthorization(accesstoken, userid, formmasterid, model, unitno, baseunitno, type, companylist, username, dealercode, formmastersequence, oldunitno);

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                    "userid:" + userid + Environment.NewLine +
                    "formmasterid:" + formmasterid + Environment.NewLine +
                    "model:" + model + Environment.NewLine +
                    "unitno:" + unitno + Environment.NewLine +
                    "baseunitno:" + baseunitno + Environment.NewLine +
                    "type:" + type + Environment.NewLine +
                    "username:" + username + Environment.NewLine +
                    "dealercode:" + dealercode + Environment.NewLine +
                    "formmastersequence:" + formmastersequence + Environment.NewLine +
                    "oldunitno:" + oldunitno + Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, 
                    logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return _templatemessage;
        }
        
        /// <summary>
        /// To generate the Inspection Report
        /// </summary> 
        /// <returns></returns>
        //MOD.DFUAT-892
        public Dictionary<string, string> InspectionReport(string accesstoken, string userid, string responselinesid,
            string productcategoryname, List<string> companylist, string username, string dealercode, 
            bool isequipmentfound, string clienttimezoneoffset, bool isofflinesubmitted, string offlinesubmittedtime, bool ispreview, bool isupdate)
        {
            Dictionary<string,string> ResultData = new Dictionary<string,string>();
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            // Result holder; it is returned as null only if the manager returns null, since any
            // failure leaves through the catch block instead.
            Dictionary<string, string> IsSuccess = null;
            try
            {
                // Performance markers bracket this operation, as they do for SubmitInspections;
                // the end marker below is written only on success.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Start Method: InspectionReport, Layer: SERVICE : ", 1);
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "productcategoryname:" + productcategoryname + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "isequipmentfound:" + isequipmentfound + Environment.NewLine +
                        "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine +
                        "isofflinesubmitted:" + isofflinesubmitted + Environment.NewLine +
                        "ispreview:" + ispreview + Environment.NewLine +
                        "isupdate:" + isupdate + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
               
                // The report needs the caller's full UserInfo record, so before calling the
                // manager the method looks users up through UserProfileManager with three filters
                // and then picks the entry whose UserName matches the given username.
                List<UserInfo> userinfo = new List<UserInfo>();
                UserProfileManager usermanager = new UserProfileManager();
                List<WhereClause> whereclauselist = new List<WhereClause>();
                WhereClauseList whereclause = new WhereClauseList();
                // Default when no matching user is found: an empty UserInfo, not null, is what the
                // manager then receives.
                UserInfo user = new UserInfo();
                // First filter restricts the lookup to the caller's dealer; the Key strings are
                // passed to the user query as they stand, so they must match what
                // UserProfileManager expects.
                WhereClause whereclauses = new WhereClause
                {
                    Key = "U.DealerCode",
                    Value = dealercode
                };
                whereclauselist.Add(whereclauses);

                whereclauses = new WhereClause();
                whereclauses.Key = "U.UserId";
                // userid must not be null here: calling ToString on a null reference throws, and
                // that failure ends in the 500 fault.
                whereclauses.Value = userid.ToString();
                whereclauselist.Add(whereclauses);

                // Third filter keeps only active users; the value is given as text because every
                // filter value is carried as a string.
                whereclauses = new WhereClause
                {
                    Key = "U.IsActive",
                    Value = "1"// true as a bit as string
                };
                whereclauselist.Add(whereclauses);

                // With three clauses added above, the list is not empty at this point, so the
                // array is set before GetUsers is called.
                if (whereclauselist != null && whereclauselist.Count > 0)
                {
                    whereclause.whereclauselist = whereclauselist.ToArray();
                }
                if (usermanager == null)
                {
                    usermanager = new UserProfileManager();
                }
                // The two "0" arguments and the single-space last argument are passed as they
                // stand. The returned list may be null or empty; both cases skip the loop and
                // leave the default empty user in place.
                userinfo = usermanager.GetUsers("0", "0", whereclause, " "); //User Name
                if (userinfo != null && userinfo.Count > 0)
                {
                    foreach (UserInfo userdetail in userinfo)
                    {
                        // The match is exact, case-sensitive string equality on UserName. The
                        // first match wins and the loop stops, so if several returned records
                        // share a user name only the first one is used.
                        if (userdetail.UserName == username)
                        {
                            user = userdetail;
                            break; ;
                        }
                    }
                }

                // The manager gets the resolved UserInfo instead of userid and username, together
                // with the reporting options: equipment found, client time zone offset, offline
                // flag and time, preview and update flags. offlinesubmittedtime is sent here but
                // is not written to the trace. The returned dictionary goes back to the caller
                // unchanged.
                IsSuccess = _inspmanager.InspectionReport(accesstoken, responselinesid, productcategoryname, companylist, user, dealercode, 
                    isequipmentfound, clienttimezoneoffset, isofflinesubmitted, offlinesubmittedtime, ispreview, isupdate);

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "End Method: InspectionReport, Layer: SERVICE : ", 0);
            }

            catch (System.Exception exception)
            {
                // The rebuilt exception text lists the same values as the start trace, so
                // offlinesubmittedtime is again absent from it.
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "productcategoryname:" + productcategoryname + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "isequipmentfound:" + isequipmentfound + Environment.NewLine +
                        "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine +
                        "isofflinesubmitted:" + isofflinesubmitted + Environment.NewLine +
                        "ispreview:" + ispreview + Environment.NewLine +
                        "isupdate:" + isupdate + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo exinfo = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return IsSuccess;
        }

        /// <summary>
        /// To get the Inspection Report
        /// </summary>
        /// <param name="reportpath"></param>
        /// <param name="userid"></param>

        //MOD.DFUAT-875 Pushing File to Server.
        public Stream GetInspectionReport(string accesstoken, string reportpath, string userid)
        {
            // reportpath is treated as relative to the configured report folder; FilePath is the
            // same string and is also used to derive the download file name.
            string FilePath = reportpath;
            // Stays null when no access token is given, in which case the method returns null
            // without touching the file system or the response headers.
            Stream obj = null;
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            try
            {
                #region Logging
                // Tracing here uses userid; only the token, userid and reportpath are recorded
                // because those are the only inputs.
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "reportpath:" + reportpath + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                // A null or empty access token skips the whole download; only the presence of a
                // token is checked here, not its value.
                if (accesstoken != "" && accesstoken != null)
                {

                    // Base folder comes from the InspectionReport app setting. When the setting is
                    // missing, reportfolder is null and the path is combined with an empty string,
                    // which leaves reportpath unchanged.
                    string reportfolder = System.Configuration.ConfigurationManager.AppSettings["InspectionReport"];
                    // Path.Combine joins the two parts, but if reportpath is rooted, for example
                    // D:\Other\r.pdf, it returns reportpath alone; the result is therefore checked
                    // against the folder before anything is opened.
                    string fullreportpath = Path.Combine(reportfolder ?? string.Empty, FilePath);
                    // IsWithinFolder resolves .. segments before comparing, so with folder
                    // D:\Reports the path A\r.pdf resolves to D:\Reports\A\r.pdf and passes, while
                    // ..\x.pdf resolves to D:\x.pdf and is refused. When the setting is missing,
                    // the check is made against the process's current directory.
                    if (!IsWithinFolder(fullreportpath, reportfolder))
                    {
                        // Thrown inside the try, so it is logged and reaches the client as the
                        // same 500 fault as any other error rather than as a separate status code.
                        throw new UnauthorizedAccessException("The requested report is not available.");
                    }
                    // Takes the text after the last backslash as the download name: A\B\r.pdf
                    // gives r.pdf. With no backslash, LastIndexOf returns -1, the +1 makes it 0,
                    // and the whole reportpath is used; forward slashes are not treated as
                    // separators here.
                    string Get_FileName = FilePath.Substring(FilePath.LastIndexOf('\\') + 1);
                    // Marks the response as an attachment carrying that file name, so clients save
                    // the body as a file; the name is inserted into the header as it is, without
                    // quotes.
                    string content = "attachment; filename=" + Get_FileName;
                    // Headers are set on the current web response before the file is opened, and
                    // the content type is the generic binary type whatever the file's extension
                    // is.
                    WebOperationContext.Current.OutgoingResponse.Headers["Content-Disposition"] = content;
                    WebOperationContext.Current.OutgoingResponse.ContentType = "application/octet-stream";
                    // Opens the file read-only and hands the open stream to the caller as the
                    // response body. A missing file makes OpenRead throw, which ends in the 500
                    // fault like the other failures.
                    obj = File.OpenRead(fullreportpath);
                }

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion

            }
            catch (System.Exception exception)
            {
                // Only three values exist here, so the rebuilt text is short; the token is masked
                // as everywhere else.
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "reportpath:" + reportpath + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo exinfo = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return obj;

        }
        //MOD.DFUAT-802 - Productivity Workflow Authorization
        /// <summary>
        /// To path get from link to the System
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private string HttpToFilePathConvertor(string filename)
        {
            // virtual path from link ..... return physical path
            try
            {
                // Writes into the instance field filepath rather than a local, so the combined
                // path stays on the instance after the call and is also what the method returns.
                filepath = System.Configuration.ConfigurationManager.AppSettings["InspectionReport"];
                // Joins folder and name with a literal backslash: folder D:\Reports and name a.pdf
                // give D:\Reports\a.pdf. When the setting is missing, the null folder concatenates
                // as an empty string and the result is \a.pdf.
                filepath = filepath + "\\" + filename;
            }
            catch (System.Exception exception)
            {
                ExceptionInfo exinfo = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                // Unlike the public methods, nothing is logged before the fault is thrown, and the
                // user id slot of the error details is passed as null.
                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), null, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);
            }
            //DFINT-209
            //MOD.DFUAT-875
            return filepath;
        }

        //MOD.DFUAT-802 - Productivity Workflow Authorization
        //MOD.DFUAT-1104 - Get History across Companies
        public List<InspectionInfo> GetEquipmentHistory(string accesstoken, string userid, string username, string baseunitno, string oldparentunit, string unitno,
            List<string> companylist, string clienttimezoneoffset, string dealercode)
        {
            // Collects the history of the current unit; entries for the old parent unit, when one
            // is given, are appended to this same list.
            List<InspectionInfo> list_Equipment_History = new List<InspectionInfo>();
            // Second list, used only when oldparentunit is given; it starts empty so a skipped
            // lookup contributes nothing.
            List<InspectionInfo> list_Equipment_History_Oldparentunit = new List<InspectionInfo>(); //new list for get history ond baseunit
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine + 
                        "username:" + username + Environment.NewLine + 
                        "baseunitno:" + baseunitno + Environment.NewLine + 
                        "oldparentunit:" + oldparentunit + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine + 
                        "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + 
                        "dealercode:" + dealercode + Environment.NewLine + 
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                // First lookup uses baseunitno and unitno as given. The manager takes userid last,
                // after dealercode, and does not receive oldparentunit.
                list_Equipment_History = _inspmanager.GetEquipmentHistory(accesstoken, username, baseunitno, unitno, companylist, clienttimezoneoffset, dealercode, userid);

                // Both null and empty oldparentunit skip the second lookup, so only the current
                // unit's history is returned.
                if (oldparentunit != "" && oldparentunit != null)
                {
                    // For the old parent the same value fills both the base unit and the unit
                    // arguments, so its history is fetched as if it were its own base unit.
                    list_Equipment_History_Oldparentunit = _inspmanager.GetEquipmentHistory(accesstoken, username, oldparentunit, oldparentunit, companylist, clienttimezoneoffset, dealercode, userid);
                    if (list_Equipment_History_Oldparentunit != null)
                    {
                        // The old parent's entries follow the current unit's entries; nothing is
                        // re-sorted and no duplicates are removed, so an entry returned for both
                        // units appears twice. The first lookup must return a list, not null, for
                        // this append to run.
                        list_Equipment_History.AddRange(list_Equipment_History_Oldparentunit);

                    }
                }
                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "baseunitno:" + baseunitno + Environment.NewLine +
                        "oldparentunit:" + oldparentunit + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return list_Equipment_History;
        }

        //MOD.DFUAT-802 - Productivity Workflow Authorization
        public List<InspectionInfo> GetRentalEquipmentHistory(string accesstoken, string userid, string username, string baseunitno, string unitno,
            List<string> rentallines, List<string> companylist, string clienttimezoneoffset, string dealercode)
        {
            List<InspectionInfo> list_Equipment_History = new List<InspectionInfo>();
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    // unitno is written to the trace but is not sent to the manager, while
                    // rentallines is sent to the manager but not traced.
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "baseunitno:" + baseunitno + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion
                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                // History is looked up by base unit and the list of rental lines; the manager's
                // list is returned as is, null included.
                list_Equipment_History = _inspmanager.GetRentalEquipmentHistory(accesstoken, username, baseunitno, rentallines, companylist, clienttimezoneoffset, dealercode, userid);
                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                // Like the start trace, the rebuilt text leaves out rentallines and keeps unitno.
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine + 
                    "userid:" + userid + Environment.NewLine +
                    "username:" + username + Environment.NewLine +
                    "baseunitno:" + baseunitno + Environment.NewLine +
                    "unitno:" + unitno + Environment.NewLine +
                    "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine +
                    "dealercode:" + dealercode + Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);
            }
            return list_Equipment_History;
        }

        /// <summary>
        /// For service order Generation
        /// </summary>
        /// <param name="responselinesid"></param>
        /// <param name="userid"></param>
        /// <param name="username"></param>
        /// <param name="unitno"></param>
        /// <param name="serialno"></param>
        /// <param name="servicecenter"></param>
        /// <param name="modelcode"></param>
        /// <param name="dealercode"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        /// 

        ServiceOrderManager _serviceordermgr;
        // DFUAT - 921
        public ServiceOrderDetails GenerateServiceOrder(string responselinesid, string userid, string username, string unitno, string serialno, string servicecenter,
            string modelcode, string dealercode, string company)
        {
            string companyid = string.Empty;
            ServiceOrderDetails Service_Order_Response = null;

            // Same user lookup objects as in InspectionReport, created before the try so they
            // exist on every path through the method.
            List<UserInfo> userinfo = new List<UserInfo>();
            UserProfileManager usermanager = new UserProfileManager();
            List<WhereClause> whereclauselist = new List<WhereClause>();
            WhereClauseList whereclause = new WhereClauseList();
            UserInfo user = new UserInfo();


            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            try
            {

                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    // No access token is taken by this operation, so the trace starts with
                    // responselinesid instead of the masked token.
                    logdescription = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "serialno:" + serialno + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "modelcode:" + modelcode + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "company:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion


                // Filters by dealer, user id and active flag exactly as InspectionReport does; a
                // null userid throws on the ToString call below.
                WhereClause whereclauses = new WhereClause
                {
                    Key = "U.DealerCode",
                    Value = dealercode
                };
                whereclauselist.Add(whereclauses);

                whereclauses = new WhereClause();
                whereclauses.Key = "U.UserId";
                whereclauses.Value = userid.ToString();
                whereclauselist.Add(whereclauses);

                whereclauses = new WhereClause
                {
                    Key = "U.IsActive",
                    Value = "1"// true as a bit as string
                };
                whereclauselist.Add(whereclauses);

                if (whereclauselist != null && whereclauselist.Count > 0)
                {
                    whereclause.whereclauselist = whereclauselist.ToArray();
                }
                if (usermanager == null)
                {
                    usermanager = new UserProfileManager();
                }
                // The caller's record is chosen by exact UserName match in the loop that follows;
                // if none matches, an empty UserInfo goes to the service order manager.
                userinfo = usermanager.GetUsers("0", "0", whereclause, " "); //User Name
                if (userinfo != null && userinfo.Count > 0)
                {
                    foreach (UserInfo userdetail in userinfo)
                    {
                        if (userdetail.UserName == username)
                        {
                            user = userdetail;
                            break; ;
                        }
                    }
                }

                // ServiceOrderManager is shared with CheckIfServiceOrderExists through the
                // _serviceordermgr field declared just above this method, and is created on first
                // use by whichever of the two runs first.
                if (_serviceordermgr == null)
                { _serviceordermgr = new ServiceOrderManager(); }
                // Argument order differs from this method's signature: unitno comes before
                // username, and userid plus the resolved UserInfo go last. Keep this mapping by
                // name when either side changes, since the string arguments would not be caught by
                // the compiler if shifted.
                Service_Order_Response = _serviceordermgr.GenerateServiceOrder(responselinesid, unitno, username, serialno, servicecenter, modelcode, dealercode, company, 	userid, user);

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                // The rebuilt text starts with responselinesid because there is no token to mask
                // in this operation.
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "serialno:" + serialno + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "modelcode:" + modelcode + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                // dealercode is passed into the error details here, in the slot where most other
                // methods pass null.
                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return Service_Order_Response;
        }

        /// <summary>
        /// Returns the activities the manager reports as not yet submitted for this user, dealer
        /// and company, with times handled using the client's time zone offset; the access token is
        /// traced in masked form but is not passed on.
        /// </summary>
        public List<ResponseLines> GetUnsubmittedActivities(string accesstoken, string userid, string username, string dealercode, string company, string clienttimezoneoffset)
        {
            List<ResponseLines> responselines = null;
            string companyid = string.Empty;
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion
                //DFUAT-637
                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                responselines = _inspmanager.GetUnsubmittedActivities(userid, username, dealercode, company, clienttimezoneoffset);
                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return responselines;
        }

        /// <summary>
        /// To save the cycle count data
        /// </summary>
        public bool SaveCycleCountData(string unitno, string erpowneroffice, string erpcurrentoffice,
                    string appcurrentoffice, string serialno, string cyclecountno, string userid, List<string> companylist)
        {
            // False until the manager reports its outcome; a failure never returns false but
            // throws the fault instead.
            bool isSuccess = false;
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;

            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    // No access token here, so the trace begins with unitno; each of the three
                    // office values is traced separately because the manager receives each one.
                    logdescription = "Parameters - unitno:" + unitno + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "erpowneroffice:" + erpowneroffice + Environment.NewLine +
                                        "erpcurrentoffice:" + erpcurrentoffice + Environment.NewLine +
                                        "appcurrentoffice:" + appcurrentoffice + Environment.NewLine +
                                        "serialno:" + serialno + Environment.NewLine +
                                        "cyclecountno:" + cyclecountno + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                // Manager arguments keep the signature's order, with companylist last and userid
                // just before it.
                isSuccess = _inspmanager.SaveCycleCountData(unitno, erpowneroffice,
                                                            erpcurrentoffice, appcurrentoffice,
                                                            serialno, cyclecountno, userid, companylist);
                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - unitno:" + unitno + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "erpowneroffice:" + erpowneroffice + Environment.NewLine +
                                        "erpcurrentoffice:" + erpcurrentoffice + Environment.NewLine +
                                        "appcurrentoffice:" + appcurrentoffice + Environment.NewLine +
                                        "serialno:" + serialno + Environment.NewLine +
                                        "cyclecountno:" + cyclecountno + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return isSuccess;
        }

        /// <summary>
        /// To Delete activity
        /// </summary>
        /// <modification_ID>DFT_2623</modification_ID>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="username"></param>
        /// <param name="responselinesid"></param>
        /// <param name="dealercode"></param>
        /// <param name="transactionchecksum"></param>
        /// <returns></returns>
        //MOD.DFUAT-939 Deleting Transaction.
        public bool DeleteActivity(string accesstoken, string userid, string username,string responselinesid, string dealercode
            , string transactionchecksum)
        {
            // The local result hides the string field of the same name, so this method reads and
            // writes only the local bool.
            bool result = false;
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;

            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "transactionchecksum:" + transactionchecksum + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }

                // The access token is not forwarded; deletion is identified by responselinesid
                // together with the user id, user name, dealer and transaction checksum.
                result = _inspmanager.DeleteActivity(userid, username, responselinesid, dealercode, transactionchecksum);

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion

            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                    "transactionchecksum:" + transactionchecksum + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription,
                    string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return result;
        }

        /// <summary>
        /// To save Audit Trail
        /// </summary>
        /// <modification_ID>DFT_2623</modification_ID>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="AuditTrailList"></param>
        /// <param name="dealercode"></param>
        /// <returns></returns>
        //MOD.DFUAT-939 Audit trail
        public bool SaveAuditTrail(string accesstoken, string userid, List<AuditInfo> AuditTrailList,string dealercode)
        {
            bool result=false;
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;

            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    // Only the token, user and dealer are traced; the audit entries themselves are
                    // not written to the log.
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion
                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                // The access token and the whole AuditTrailList go to the manager along with user
                // and dealer; the returned flag is passed back unchanged.
                result = _inspmanager.SaveAuditTrail(accesstoken, userid, AuditTrailList,dealercode);

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                    "userid:" + userid + Environment.NewLine +
                    "dealercode:" + dealercode + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return result;
            
        }

        /// <summary>
        /// ActivityWorkFlowAuthorization
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="formmasterid"></param>
        /// <param name="model"></param>
        /// <param name="unitno"></param>
        /// <param name="baseunitno"></param>
        /// <param name="type"></param>
        /// <param name="companylist"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        ///MOD.DFUAT-802 - Productivity Workflow Authorization
        public TemplateMessage ActivityWorkFlowAuthorization(string accesstoken, string userid,
            string formmasterid, string model, string unitno, string baseunitno,
            string type, List<string> companylist, string username, string dealercode,
            string formmastersequence, string oldunitno,bool isrentalcontract=false)
        {
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;

            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    // Traces the isrentalcontract flag under the label rentalcontract; a C# caller
                    // that omits the argument gets false.
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "formmasterid:" + formmasterid + Environment.NewLine +
                                        "model:" + model + Environment.NewLine +
                                        "unitno:" + unitno + Environment.NewLine +
                                        "baseunitno:" + baseunitno + Environment.NewLine +
                                        "type:" + type + Environment.NewLine +
                                        "username:" + username + Environment.NewLine +
                                        "dealercode:" + dealercode + Environment.NewLine +
                                        "formmastersequence:" + formmastersequence + Environment.NewLine +
                                        "oldunitno:" + oldunitno + Environment.NewLine +
                                        "rentalcontract:" + isrentalcontract + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString();
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                if (_templatemessage == null)
                {
                    _templatemessage = new TemplateMessage();
                }

                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                // Same inputs as GetWorkFlowAuthorization plus isrentalcontract, passed in the
                // same order; the answer replaces the shared _templatemessage and is returned from
                // it.
                _templatemessage = _inspmanager.ActivityWorkFlowAuthorization(accesstoken, userid, formmasterid, model, unitno,
                    baseunitno, type, companylist, username, dealercode, formmastersequence, oldunitno,isrentalcontract);

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "formmasterid:" + formmasterid + Environment.NewLine +
                                        "model:" + model + Environment.NewLine +
                                        "unitno:" + unitno + Environment.NewLine +
                                        "baseunitno:" + baseunitno + Environment.NewLine +
                                        "type:" + type + Environment.NewLine +
                                        "username:" + username + Environment.NewLine +
                                        "dealercode:" + dealercode + Environment.NewLine +
                                        "formmastersequence:" + formmastersequence + Environment.NewLine +
                                        "oldunitno:" + oldunitno + Environment.NewLine +
                                        "rentalcontract:" + isrentalcontract + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return _templatemessage;
        }

        /// <summary>
        /// For Push Notifications
        /// </summary>
        /// <returns></returns>
        /// 

        // MOD-2178-CH - RFID Integration
        PushNotificationManager _pushnotificationmgr;
        /// <summary>
        /// Forwards an RFID transaction to PushNotificationManager and returns the notification
        /// results it produces. There is no access token, and the EquipmentInfo argument is passed
        /// on but not traced.
        /// </summary>
        public List<NotificationResult> PushNotification(EquipmentInfo equipmentdetails, int rfidtype, string sequence, string branch, string transactionon,
            string transactionno, string userid)
        {
            // Stays null unless the manager returns a list; failures throw the fault, so null here
            // can only come from the manager.
            List<NotificationResult> vetting_FAC_PushNotificationMessage = null;
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            
            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    // rfidtype is an int and is traced as its number; the equipment details are
                    // not part of this text.
                    logdescription = "Parameters - rfidtype:" + rfidtype + Environment.NewLine +
                        
                        "userid:" + userid +Environment.NewLine +
                        "sequence:" + sequence + Environment.NewLine + 
                        "transactionon:" + transactionon + Environment.NewLine +
                        "transactionno:" + transactionno + Environment.NewLine +
                        "branch:" + branch + Environment.NewLine ;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                // PushNotificationManager is created on first use and shared with
                // GetNotificationList on the same instance.
                if (_pushnotificationmgr == null)
                {
                    _pushnotificationmgr = new PushNotificationManager();
                }

                // FOR - RFID_INTEG
                vetting_FAC_PushNotificationMessage = _pushnotificationmgr.PushNotification(equipmentdetails,rfidtype, sequence, branch, transactionon,
                                                            transactionno, userid);
                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                // The rebuilt text matches the start trace in content; the equipment details are
                // again left out.
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - rfidtype:" + rfidtype + Environment.NewLine +
                        //MOD.DFUAT-939
                        "userid:" + userid + Environment.NewLine +
                        "sequence:" + sequence + Environment.NewLine +
                        "transactionon:" + transactionon + Environment.NewLine +
                        "transactionno:" + transactionno + Environment.NewLine +
                        "branch:" + branch + Environment.NewLine;
                }

                
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return vetting_FAC_PushNotificationMessage;
        }

        //MOD-2178-CH - RFID Integration
        public List<RFIDNotification> GetNotificationList(string accesstoken, string userid, string company, string  employeeno, int rfidtype, string startdate, string enddate)
        {
            List<RFIDNotification> vetting_FAC_Notifications = null;
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;

            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    // rfidtype is traced as its number; startdate and enddate stay strings here
                    // and are passed to the manager without being parsed by this method.
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "employeeno:" + employeeno + Environment.NewLine +
                        "rfidtype:" + rfidtype + Environment.NewLine + 
                        "startdate:" + startdate + Environment.NewLine +
                        "enddate:" + enddate + Environment.NewLine;
                    
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                         
                if (_pushnotificationmgr == null)
                {
                    _pushnotificationmgr = new PushNotificationManager();
                }

                // Arguments go to the manager in the signature's order, including the access
                // token.
                vetting_FAC_Notifications = _pushnotificationmgr.GetNotificationList(accesstoken, userid, company, employeeno,
                                                            rfidtype, startdate, enddate);
                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "employeeno:" + employeeno + Environment.NewLine +
                        "rfidtype:" + rfidtype + Environment.NewLine +
                        "startdate:" + startdate + Environment.NewLine +
                        "enddate:" + enddate + Environment.NewLine ;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return vetting_FAC_Notifications;
        }

        // Get Service Order
        public ServiceOrderDetails CheckIfServiceOrderExists(string unitno, string serialno, string servicecenter,
            string modelcode, string company, string userid, string dealercode)
        {
            ServiceOrderDetails Service_Order_Response = null;
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - unitno:" + unitno + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "serialno:" + serialno + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "modelcode:" + modelcode + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion
                // Reuses the ServiceOrderManager that GenerateServiceOrder may already have
                // created on this instance, or creates it here.
                if (_serviceordermgr == null)
                {
                    _serviceordermgr = new ServiceOrderManager();
                    
                }
                // Looks an existing order up by unit, serial number, service center, model and
                // company; the result is returned as is, null included.
                Service_Order_Response = _serviceordermgr.CheckIfServiceOrderExists(unitno, serialno, servicecenter, modelcode, company, userid, dealercode);
                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - unitno:" + unitno + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "serialno:" + serialno + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "modelcode:" + modelcode + Environment.NewLine +
                        "company:" + company + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return Service_Order_Response;
        }

        //MOD.DFUAT-1014 To get activity report data
        public PrintData GetPrintData(string accesstoken, string userid, string dealercode, 
            string username, string responselinesid, string clienttimezoneoffset,
            List<string> companylist)
        {
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            // Starts as an empty PrintData, but the manager's result replaces it, so a null from
            // the manager is returned as null.
            PrintData printdata = new PrintData();

            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "dealercode:" + dealercode + Environment.NewLine +
                                        "username:" + username + Environment.NewLine +
                                        "responselinesid:" + responselinesid + Environment.NewLine +
                                        "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion
                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                // The access token is not forwarded, and userid moves to the last position in the
                // manager call.
                printdata = _inspmanager.GetPrintData(dealercode, username, responselinesid, clienttimezoneoffset, companylist, userid);

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return printdata;
        }

        /// <summary>
        /// To get the Activity a report
        /// </summary>
        /// <param name="path"></param>
        /// <param name="username"></param>
        //MOD.DFUAT-1014
        public Stream GetReportLink(string accesstoken, string path, string username)
        {
            // Stays null when the file does not exist, so the caller gets an empty result with no
            // error and no content type set.
            Stream sq = null;
            // The Domain, UID and PWD app settings are read on every call; a missing setting
            // becomes an empty string, which later decides whether the file is read inside the
            // Impersonator scope.
            string domain = System.Configuration.ConfigurationManager.AppSettings["Domain"] != null ? System.Configuration.ConfigurationManager.AppSettings["Domain"] : string.Empty;
            string userId = System.Configuration.ConfigurationManager.AppSettings["UID"] != null ? System.Configuration.ConfigurationManager.AppSettings["UID"] : string.Empty;
            string password = System.Configuration.ConfigurationManager.AppSettings["PWD"] != null ? System.Configuration.ConfigurationManager.AppSettings["PWD"] : string.Empty;
            string ReportTypeResponse = string.Empty;

            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            
            try
            {
                #region Logging
                // Tracing is keyed by username here, since this operation receives no user id; the
                // same value identifies the caller in the exception entry.
                bool loginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (loginfoPerEmployee)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                                        "path:" + path + Environment.NewLine +
                                        "username:" + username + Environment.NewLine;
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion
                // The extension is the text after the last dot and is compared case-sensitively,
                // so report.PDF is refused. A path with no dot yields the whole path, which
                // matches no type and is refused too. A refusal throws inside the try and reaches
                // the client as the 500 fault.
                string Report_Type = path.Substring(path.LastIndexOf('.') + 1);

                // Image types map to image/ plus the extension, for example photo.jpg gives
                // image/jpg.
                if (Report_Type == "jpg" || Report_Type == "jpeg" || Report_Type == "png")
                {
                    ReportTypeResponse = "image/" + Report_Type;
                }
                else if (Report_Type == "mp4" || Report_Type == "mov" || Report_Type == "m4a" || Report_Type == "3gp")
                {
                    // The four listed media extensions all map to video/ plus the extension, m4a
                    // included, so clip.mov gives video/mov.
                    ReportTypeResponse = "video/" + Report_Type;
                }
                else if (Report_Type == "pdf")
                {
                    // Only pdf maps to an application type, giving application/pdf.
                    ReportTypeResponse = "application/" + Report_Type;
                }
                else
                {
                    // Links point into the report, picture and video folders and the dealer's
                    // configured folders, so only these file types are served.
                    throw new UnauthorizedAccessException("The requested report is not available.");
                }

                // Impersonator is used only when all three settings are non-empty; if any one of
                // them is missing, the file is checked and opened without it.
                if (domain != string.Empty && userId != string.Empty && password != string.Empty)
                {
                    // The existence check and the open both run inside the Impersonator scope,
                    // which ends when the using block closes right after the stream is opened.
                    using (new Impersonator(userId, domain, password))
                    {
                        // File.Exists returns false rather than throwing for missing or unreadable
                        // paths, so such paths yield a null stream instead of a fault.
                        if (File.Exists(path))
                        {
                            sq = File.OpenRead(path);
                            // The content type is set only after the file opened, so a missing
                            // file leaves the response type untouched.
                            WebOperationContext.Current.OutgoingResponse.ContentType = ReportTypeResponse;
                        }
                    }
                }
                else
                {
                    if (File.Exists(path))
                    {
                        sq = File.OpenRead(path);
                        WebOperationContext.Current.OutgoingResponse.ContentType = ReportTypeResponse;
                    }
                }
                #region Logging
                if (loginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "path:" + path + Environment.NewLine +
                        "username:" + username + Environment.NewLine;
                }
                LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_EXCEPTION,
                    logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                // The fault carries username in the slot where other methods pass userid.
                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), username, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return sq;
        }

        //MOD.DFUAT-1048 To confirm extend
        public RentalInfo UpdateContractStatusInExtend(string accesstoken, string employeeno,
            string responselinesid, string customercode, string unitno, string rentalcontractno, 
            string rentalpositionno, string question, string answer, string questioncode,
            List<string> companylist, string dealercode)
        {
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;

            // The initial RentalInfo is replaced by the manager's answer; nothing in this method
            // reads it before that.
            RentalInfo rentelinfo = new RentalInfo();

            try
            {
                #region Logging
                // employeeno acts as the caller identity for tracing and for the fault details in
                // this operation.
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeeno);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "employeeno:" + employeeno + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine + 
                        "customercode:" + customercode + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "rentalcontractno:" + rentalcontractno + Environment.NewLine +
                        "rentalpositionno:" + rentalpositionno + Environment.NewLine + 
                        "question:" + question + Environment.NewLine + 
                        "answer:" + answer + Environment.NewLine + 
                        "questioncode:" + questioncode + Environment.NewLine + 
                        "dealercode:" + dealercode + Environment.NewLine + 
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(employeeno, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion
                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }

                // Argument order differs from the signature: the question, answer and question
                // code come right after responselinesid, the unit and contract values follow, then
                // customercode and companylist, with employeeno and dealercode last.
                rentelinfo = _inspmanager.UpdateContractStatusInExtend(responselinesid, question, answer, questioncode, unitno, rentalcontractno, rentalpositionno,
                                                                        customercode, companylist, employeeno, dealercode);

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(employeeno, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "employeeno:" + employeeno + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "customercode:" + customercode + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "rentalcontractno:" + rentalcontractno + Environment.NewLine +
                        "rentalpositionno:" + rentalpositionno + Environment.NewLine +
                        "question:" + question + Environment.NewLine +
                        "answer:" + answer + Environment.NewLine +
                        "questioncode:" + questioncode + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeeno, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription,
                    string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), employeeno, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return rentelinfo;
        }

        //MOD.DFUAT-1109
        public List<string> GetFileName(string responselinesid, List<string> companylist, string username, string dealercode)
        {
            List<string> fileidlist = null;
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;

            try
            {
                #region Logging
                // Keyed by username, as this operation has no user id or access token.
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion
                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }

                // Returns the manager's list for the activity unchanged, null included.
                fileidlist = _inspmanager.GetFileName(responselinesid, companylist, username, dealercode);

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription,
                    string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), username, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return fileidlist;
        }

        //MOD.DFUAT-637, DFUAT-677, DFUAT-608
        public bool GetIDMUploadStatusbyTransation(string responselinesid, string username)
        {
            // False unless the manager reports otherwise; failures throw the fault rather than
            // returning false.
            bool _isfilesuploaded = false;            
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            
            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                    "username:" + username + Environment.NewLine;
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion
                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                // Keyed by responselinesid and username only; the flag from the manager is
                // returned as is.
                _isfilesuploaded = _inspmanager.GetIDMUploadStatusbyTransation(responselinesid, username);
                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                    "username:" + username + Environment.NewLine;
                }
                LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription,
                    string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), username, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return _isfilesuploaded;
        }

        /// <summary>
        /// Unlike the other operations, this one neither traces nor raises a fault: any exception
        /// is swallowed and the method returns null, so a caller cannot tell a failure from a
        /// manager that returned null.
        /// </summary>
        public Dictionary<string, List<string>> GetNotUploadedFiles(string dealercode, int startday, int priorday)
        {
            // Stays null if the manager call throws, since the empty catch leaves it untouched.
            Dictionary<string, List<string>> _notuploadedfileslist = null;
            try
            {
                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                // dealercode, startday and priorday are passed through unchanged; the dictionary
                // maps string keys to lists of strings as built by the manager.
                _notuploadedfileslist = _inspmanager.GetNotUploadedFiles(dealercode, startday, priorday);

            }
            catch
            {
            }
            return _notuploadedfileslist;
        }


        //MOD.DFUAT-1326 Update the rental contract office based on actvity type.
        public bool UpdateRentalContractOffice(string accesstoken, string userid, string unitno, string responselinesid,
            string username, string dealercode, List<string> companylist, string activitytype, string rentalcontractno, string rentalpositionno)
        {
            // False until the manager answers; failures throw the 500 fault instead of returning
            // false.
            bool is_Sucess = false;
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;  
            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "activitytype:" + activitytype + Environment.NewLine +
                        "rentalcontractno:" + rentalcontractno + Environment.NewLine +
                        "rentalpositionno:" + rentalpositionno + Environment.NewLine +
                        "companylist:" + companylist[0].ToString();
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion

                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }

                // The access token is not forwarded; userid goes last, after rentalpositionno,
                // while the other values keep the signature's order.
                is_Sucess = _inspmanager.UpdateRentalContractOffice(unitno, responselinesid, username, dealercode, companylist, activitytype, rentalcontractno, rentalpositionno, userid);

                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion

            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - accesstoken:" + MaskAccessToken(accesstoken) + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "activitytype:" + activitytype + Environment.NewLine +
                        "rentalcontractno:" + rentalcontractno + Environment.NewLine +
                        "rentalpositionno:" + rentalpositionno + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription,
                    string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return is_Sucess;
        }

        //MOD.DFUAT-1477 Allow user to update forklift meter
        public GeneralResponseObject UpdateMeter(string responselinesid, string userid, string username, string unitno,
        string serialno,  string employeeno, string servicecenter, string modelcode, string dealercode, string company)
        {
            GeneralResponseObject meterupdateresponse = null;
            string errorcode = Constants.NO_ERROR_CODE;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string logdescription = string.Empty;
            string logmessage = string.Empty;
            try
            {
                #region Logging
                bool LoginfoPerEmployee = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (LoginfoPerEmployee)
                {
                    logdescription = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "serialno:" + serialno + Environment.NewLine +
                        "employeeno:" + employeeno + Environment.NewLine + 
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "modelcode:" + modelcode + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "company:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, logdescription);
                }
                #endregion
 

                if (_inspmanager == null)
                {
                    _inspmanager = new InspectionManager();
                }
                // Signature order is kept except for userid, which moves to the end of the manager
                // call.
                meterupdateresponse = _inspmanager.UpdateMeter(responselinesid, username, 
                    unitno, serialno, employeeno, servicecenter, modelcode, 
                    dealercode, company, userid); 
                #region Logging
                if (LoginfoPerEmployee)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                if (logdescription == string.Empty)
                {
                    logdescription = "Parameters - responselinesid:" + responselinesid + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine +
                        "unitno:" + unitno + Environment.NewLine +
                        "serialno:" + serialno + Environment.NewLine +
                        "employeeno:" + employeeno + Environment.NewLine +
                        "servicecenter:" + servicecenter + Environment.NewLine +
                        "modelcode:" + modelcode + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, logdescription, string.Empty, exception.Message, exception.StackTrace);

                ExceptionInfo wex = new ExceptionInfo();
                ExceptionManager exmgr = new ExceptionManager();

                // As in GenerateServiceOrder, dealercode is included in the fault details.
                throw new WebFaultException<ExceptionInfo>(exmgr.AddErrorDetails(exception.Message, exception.StackTrace, exception.Source,
                    exception.TargetSite.ToString(), userid, exception.GetType().ToString(),
                    Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", dealercode, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]),
                    string.Empty, null),
                  HttpStatusCode.InternalServerError);

            }
            return meterupdateresponse;
        }

        #region "PRIVATE METHODS"
        /// <summary>
        /// Backing field written by HttpToFilePathConvertor; because it is instance state, its
        /// value persists between calls on the same instance.
        /// </summary>
        private string filepath = string.Empty;
        /// <summary>
        /// Prefix for every methodname value; it is a fixed string, so it stays the same even if
        /// the class is renamed.
        /// </summary>
        private static string className = "eTransactionService";

        /// <summary>
        /// Hides the access token in log entries
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <returns></returns>
        private static string MaskAccessToken(string accesstoken)
        {
            // Returns null or empty input unchanged and any other token as four asterisks, so logs
            // show whether a token was sent without showing its value or length; for example
            // abc123 becomes ****, and a null token concatenates into the log text as nothing.
            return string.IsNullOrEmpty(accesstoken) ? accesstoken : "****";
        }

        /// <summary>
        /// Checks whether a path resolves to a location inside the given folder
        /// </summary>
        private static bool IsWithinFolder(string path, string folder)
        {
            // Normalises the folder to its full path with exactly one trailing separator:
            // D:\Reports and D:\Reports\ both become D:\Reports\. The trailing separator stops a
            // sibling such as D:\Reports2\x.pdf from passing a plain prefix test. A null or empty
            // folder falls back to the current directory.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            // Compares the fully resolved path against that root ignoring case. GetFullPath throws
            // for paths it cannot resolve, and in GetInspectionReport that exception also ends in
            // the fault.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        #endregion "PRIVATE METHODS"
    }
}
