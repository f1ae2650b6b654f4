/*
 * Exposes equipment, rental and job-code lookups plus a rent-ready save as service operations,
 * each forwarding its arguments to one EqpConfigurationManager and returning that manager's result
 * unchanged. Every method follows the same path: decide whether to trace the caller, log the
 * parameters and a start marker, create the manager on first use, call it, then log an end marker.
 * On any exception the method logs the parameters with the error message and stack trace, records
 * the error through ExceptionManager, and throws a WebFaultException carrying the recorded
 * ExceptionInfo with HTTP status 500. The only state shared between calls is the lazily created
 * manager field.
 */
namespace MELNELIN.eInspection.Services
{
    using MELNELIN.eInspection.Entities;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    /// <summary>
    /// Implements IEquipmentService. Each operation is a thin wrapper, so any business rule,
    /// filtering or data access lives in the manager it calls, not here.
    /// </summary>
    public class eEquipmentService : IEquipmentService
    {
        /// <summary>
        /// Starts as null and is created by whichever method runs first on this instance, then
        /// reused by every later call on the same instance. Every method checks it for null before
        /// use, so no method depends on another having run first.
        /// </summary>
        private MELNELIN.Equipment.Business.EqpConfigurationManager EquipmentConfig;
        /// <summary>
        /// Prefixed to each method name when logging, so log entries from this class can be told
        /// apart from same-named methods elsewhere.
        /// </summary>
        private static string className = "eEquipmentService";

        /// <summary>
        /// Returns the equipment list the manager finds for one unit across the given companies.
        /// When tracing is on, or when an exception is caught, companylist must be non-null and
        /// hold at least one entry, because its first entry is written into the log text.
        /// </summary>
        public List<EquipmentInfo> GetEquipmentConfiguration(string accesstoken, string userid, string unitnumber, List<string> companylist)
        {
            // Starts as an empty list, not null, but the failing path throws instead of returning,
            // so callers only ever see this default replaced by the manager's result.
            List<EquipmentInfo> response = new List<EquipmentInfo>();
            // Concatenated with no separator, e.g. className "eEquipmentService" plus
            // "GetEquipmentConfiguration" gives "eEquipmentServiceGetEquipmentConfiguration" as
            // the logged method name.
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            // An empty logContent is the signal the catch block uses to tell that the parameter
            // text was never built, which happens when tracing is off or the failure came before
            // the text was assembled.
            string logContent = String.Empty, strMessages = String.Empty;

            try
            {
                // Tracing needs both the global switch and a per-user check; because &&
                // short-circuits, GetEmpForTraceLog is not called at all when EnableLog is false.
                var isTrace = (LoggingConstants.EnableLog == true && MELNELIN.eInspection.Utilities.LogUtility.GetEmpForTraceLog(userid));
                if (isTrace)
                {
                    // The access token is written as three asterisks so its value never reaches
                    // the log, and only the first company is shown, e.g. companylist ["C1","C2"]
                    // is logged as "companylist:C1".
                    logContent = "Parameters - " +
                                        "accesstoken:***" + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "unitnumber:" + unitnumber + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    // Written before the manager call, so a trace always shows a start entry even
                    // when the call later fails.
                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, logContent, "", "", "");
                }

                // Lazy creation: the first call on this instance builds the manager and later
                // calls reuse it.
                if (this.EquipmentConfig == null)
                {
                    this.EquipmentConfig = new MELNELIN.Equipment.Business.EqpConfigurationManager();
                }

                // The fourth argument is passed as an empty string; the manager's list replaces
                // the empty default.
                response = this.EquipmentConfig.GetEquipmentConfiguration(userid, unitnumber, companylist, "");

                // Reached only when the manager returned without throwing, so a start entry with
                // no end entry in a trace marks a failed call.
                if (isTrace)
                {
                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the same parameter text when tracing was off, so the exception log
                // entry carries the inputs whether or not this user is traced.
                if (logContent == String.Empty)
                {
                    logContent = "Parameters - " +
                                                    "accesstoken:***" + Environment.NewLine +
                                                    "userid:" + userid + Environment.NewLine +
                                                    "unitnumber:" + unitnumber + Environment.NewLine +
                                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                // Unlike the start and end entries, this exception entry is written regardless of
                // the trace flag.
                MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContent, "", ex.Message, ex.StackTrace);

                ExceptionInfo exceptioninfo = new ExceptionInfo();
                // AddErrorDetails records the error with its message, stack trace, source, target
                // site, type, the current WCF request message as text and the User-Agent header,
                // and tags the layer as "Service"; the ExceptionInfo it returns becomes the fault
                // detail sent to the client with status 500.
                throw new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers.Get("User-Agent")), String.Empty, null), HttpStatusCode.InternalServerError);
            }

            // Only reached on success.
            return response;
        }

        /// <summary>
        /// Returns product categories for the given companies; there is no unit argument, so the
        /// lookup depends only on the company list and user.
        /// </summary>
        public List<ProductCategoryInfo> GetProductCategory(string accesstoken, string userid, List<string> companylist)
        {
            // Empty-list default, replaced by the manager's result on success.
            List<ProductCategoryInfo> response = new List<ProductCategoryInfo>();
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logContent = String.Empty, strMessages = String.Empty;

            try
            {
                var isTrace = (LoggingConstants.EnableLog == true && MELNELIN.eInspection.Utilities.LogUtility.GetEmpForTraceLog(userid));
                if (isTrace)
                {
                    logContent = "Parameters - " +
                                        "accesstoken:***" + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, logContent, "", "", "");
                }

                if (this.EquipmentConfig == null)
                {
                    this.EquipmentConfig = new MELNELIN.Equipment.Business.EqpConfigurationManager();
                }

                // The manager takes companylist before userid here, the reverse of the service
                // signature; keep that order when changing the call.
                response = this.EquipmentConfig.GetProductCategory(companylist, userid);

                if (isTrace)
                {
                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Same rebuild as in the other methods, without a unit field because this
                // operation takes none.
                if (logContent == String.Empty)
                {
                    logContent = "Parameters - " +
                                                    "accesstoken:***" + Environment.NewLine +
                                                    "userid:" + userid + Environment.NewLine +
                                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContent, "", ex.Message, ex.StackTrace);

                ExceptionInfo exceptioninfo = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers.Get("User-Agent")), String.Empty, null), HttpStatusCode.InternalServerError);
            }

            return response;
        }

        /// <summary>
        /// Returns the configuration entries for one unit number across the given companies, with
        /// the same logging and fault path as the other operations.
        /// </summary>
        public List<ConfigurationInfo> GetUnitConfiguration(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            List<ConfigurationInfo> response = new List<ConfigurationInfo>();
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logContent = String.Empty, strMessages = String.Empty;

            try
            {
                var isTrace = (LoggingConstants.EnableLog == true && MELNELIN.eInspection.Utilities.LogUtility.GetEmpForTraceLog(userid));
                if (isTrace)
                {
                    logContent = "Parameters - " +
                                        "accesstoken:***" + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "unitno:" + unitno + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, logContent, "", "", "");
                }

                if (this.EquipmentConfig == null)
                {
                    this.EquipmentConfig = new MELNELIN.Equipment.Business.EqpConfigurationManager();
                }

                // Argument order matches the service signature here: userid, unitno, companylist.
                response = this.EquipmentConfig.GetUnitConfiguration(userid, unitno, companylist);

                if (isTrace)
                {
                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the parameter text, including unitno, when tracing was off so the
                // exception entry still shows the inputs.
                if (logContent == String.Empty)
                {
                    logContent = "Parameters - " +
                                                    "accesstoken:***" + Environment.NewLine +
                                                    "userid:" + userid + Environment.NewLine +
                                                    "unitno:" + unitno + Environment.NewLine +
                                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContent, "", ex.Message, ex.StackTrace);

                ExceptionInfo exceptioninfo = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers.Get("User-Agent")), String.Empty, null), HttpStatusCode.InternalServerError);
            }

            return response;
        }

        /// <summary>
        /// Looks up equipment configuration keyed by username rather than by unit number; both
        /// userid and username appear in the trace.
        /// </summary>
        public List<EquipmentInfo> GetUnsubmittedInspectionEqpConfig(string accesstoken, string userid, string username, List<string> companylist)
        {
            List<EquipmentInfo> response = new List<EquipmentInfo>();
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logContent = String.Empty, strMessages = String.Empty;

            try
            {
                var isTrace = (LoggingConstants.EnableLog == true && MELNELIN.eInspection.Utilities.LogUtility.GetEmpForTraceLog(userid));
                if (isTrace)
                {
                    logContent = "Parameters - " +
                                        "accesstoken:***" + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "username:" + username + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, logContent, "", "", "");
                }

                if (this.EquipmentConfig == null)
                {
                    this.EquipmentConfig = new MELNELIN.Equipment.Business.EqpConfigurationManager();
                }

                // username goes first and userid last, so the manager receives the two user values
                // in different positions; swapping them would query by the wrong value.
                response = this.EquipmentConfig.GetUnsubmittedInspectionEqpConfig(username, companylist, userid);

                if (isTrace)
                {
                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the text with the username field so the exception entry matches the
                // trace format.
                if (logContent == String.Empty)
                {
                    logContent = "Parameters - " +
                                                    "accesstoken:***" + Environment.NewLine +
                                                    "userid:" + userid + Environment.NewLine +
                                                    "username:" + username + Environment.NewLine +
                                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContent, "", ex.Message, ex.StackTrace);

                ExceptionInfo exceptioninfo = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers.Get("User-Agent")), String.Empty, null), HttpStatusCode.InternalServerError);
            }

            return response;
        }

        /// <summary>
        /// Takes a single company string rather than a list, so unlike the other methods its
        /// logging does not index into a list and has no requirement on list length.
        /// </summary>
        public List<JobInfo> GetJobCodes(string accesstoken, string userid, string username, string company)
        {
            // Empty-list default for the job codes.
            List<JobInfo> response = new List<JobInfo>();
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logContent = String.Empty, strMessages = String.Empty;

            try
            {
                var isTrace = (LoggingConstants.EnableLog == true && MELNELIN.eInspection.Utilities.LogUtility.GetEmpForTraceLog(userid));
                if (isTrace)
                {
                    // username is logged here but not passed to the manager below; only company
                    // and userid reach the lookup.
                    logContent = "Parameters - " +
                                        "accesstoken:***" + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "username:" + username + Environment.NewLine +
                                        "company:" + company + Environment.NewLine;

                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, logContent, "", "", "");
                }

                if (this.EquipmentConfig == null)
                {
                    this.EquipmentConfig = new MELNELIN.Equipment.Business.EqpConfigurationManager();
                }

                // Company comes first, then userid.
                response = this.EquipmentConfig.GetJobCodes(company, userid);

                if (isTrace)
                {
                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logContent == String.Empty)
                {
                    // Same parameter text as the trace, with company written directly since it is
                    // already a string.
                    logContent = "Parameters - " +
                                                    "accesstoken:***" + Environment.NewLine +
                                                    "userid:" + userid + Environment.NewLine +
                                                    "username:" + username + Environment.NewLine +
                                                    "company:" + company + Environment.NewLine;
                }

                MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContent, "", ex.Message, ex.StackTrace);

                ExceptionInfo exceptioninfo = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers.Get("User-Agent")), String.Empty, null), HttpStatusCode.InternalServerError);
            }

            return response;
        }

        /// <summary>
        /// Returns the rent-ready value for one unit as a string; the value is passed through from
        /// the manager without parsing.
        /// </summary>
        public string GetRentReady(string accesstoken, string userid, string unitnumber, List<string> companylist)
        {
            // Defaults to an empty string, replaced by whatever string the manager returns.
            string response = string.Empty;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logContent = String.Empty, strMessages = String.Empty;

            try
            {
                var isTrace = (LoggingConstants.EnableLog == true && MELNELIN.eInspection.Utilities.LogUtility.GetEmpForTraceLog(userid));
                if (isTrace)
                {
                    logContent = "Parameters - " +
                                        "accesstoken:***" + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "unitnumber:" + unitnumber + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, logContent, "", "", "");
                }

                if (this.EquipmentConfig == null)
                {
                    this.EquipmentConfig = new MELNELIN.Equipment.Business.EqpConfigurationManager();
                }

                // Order is unitnumber, companylist, userid, with the user last as in the other
                // rent operations.
                response = this.EquipmentConfig.GetRentReady(unitnumber, companylist, userid);

                if (isTrace)
                {
                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logContent == String.Empty)
                {
                    // Rebuilt text includes unitnumber so the failing unit can be identified from
                    // the exception entry.
                    logContent = "Parameters - " +
                                                    "accesstoken:***" + Environment.NewLine +
                                                    "userid:" + userid + Environment.NewLine +
                                                    "unitnumber:" + unitnumber + Environment.NewLine +
                                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContent, "", ex.Message, ex.StackTrace);

                ExceptionInfo exceptioninfo = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers.Get("User-Agent")), String.Empty, null), HttpStatusCode.InternalServerError);
            }

            return response;
        }

        /// <summary>
        /// Saves a rent-ready value for one unit and returns the manager's boolean result; note
        /// userid is the last service parameter here, unlike the lookup methods.
        /// </summary>
        public bool SaveRentReady(string accesstoken, string unitno, string rentready, List<string> companylist, string userid)
        {
            // Defaults to false, replaced by the manager's result on success.
            bool response = false;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logContent = String.Empty, strMessages = String.Empty;

            try
            {
                var isTrace = (LoggingConstants.EnableLog == true && MELNELIN.eInspection.Utilities.LogUtility.GetEmpForTraceLog(userid));
                if (isTrace)
                {
                    // rentready is included in the trace, so a traced call records the value that
                    // was about to be saved.
                    logContent = "Parameters - " +
                                        "accesstoken:***" + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "unitno:" + unitno + Environment.NewLine +
                                        "rentready:" + rentready + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, logContent, "", "", "");
                }

                if (this.EquipmentConfig == null)
                {
                    this.EquipmentConfig = new MELNELIN.Equipment.Business.EqpConfigurationManager();
                }

                // The manager takes rentready after companylist, while the service signature has
                // it before; the positions must not be swapped when editing.
                response = this.EquipmentConfig.SaveRentReady(unitno, companylist, rentready, userid);

                if (isTrace)
                {
                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logContent == String.Empty)
                {
                    // Rebuilds the text with both unit and rent-ready value for the exception
                    // entry.
                    logContent = "Parameters - " +
                                                    "accesstoken:***" + Environment.NewLine +
                                                    "userid:" + userid + Environment.NewLine +
                                                    "unitno:" + unitno + Environment.NewLine +
                                                    "rentready:" + rentready + Environment.NewLine +
                                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContent, "", ex.Message, ex.StackTrace);

                ExceptionInfo exceptioninfo = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers.Get("User-Agent")), String.Empty, null), HttpStatusCode.InternalServerError);
            }

            return response;
        }

        /// <summary>
        /// Returns a single rental contract record for a dealer code and unit number across the
        /// given companies.
        /// </summary>
        public RentalContractInfo GetRentalContractInfo(string accesstoken, string userid, string dealercode, string unitnumber, List<string>
            companylist)
        {
            // Null default rather than an empty object, since the manager returns a single record
            // instead of a list.
            RentalContractInfo response = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logContent = String.Empty, strMessages = String.Empty;

            try
            {
                var isTrace = (LoggingConstants.EnableLog == true && MELNELIN.eInspection.Utilities.LogUtility.GetEmpForTraceLog(userid));
                if (isTrace)
                {
                    // dealercode is logged alongside the unit number so the traced lookup shows
                    // both keys.
                    logContent = "Parameters - " +
                                        "accesstoken:***" + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "dealercode:" + dealercode + Environment.NewLine +
                                        "unitnumber:" + unitnumber + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, logContent, "", "", "");
                }

                if (this.EquipmentConfig == null)
                {
                    this.EquipmentConfig = new MELNELIN.Equipment.Business.EqpConfigurationManager();
                }

                // Argument order matches the service signature: userid, dealercode, unitnumber,
                // companylist.
                response = this.EquipmentConfig.GetRentalContractInfo(userid, dealercode, unitnumber, companylist);

                if (isTrace)
                {
                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logContent == String.Empty)
                {
                    // Rebuilt text includes dealercode and unitnumber for the exception entry.
                    logContent = "Parameters - " +
                                                    "accesstoken:***" + Environment.NewLine +
                                                    "userid:" + userid + Environment.NewLine +
                                                    "dealercode:" + dealercode + Environment.NewLine +
                                                    "unitnumber:" + unitnumber + Environment.NewLine +
                                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContent, "", ex.Message, ex.StackTrace);

                ExceptionInfo exceptioninfo = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers.Get("User-Agent")), String.Empty, null), HttpStatusCode.InternalServerError);
            }

            return response;
        }

        /// <summary>
        /// Returns rental details for one unit; unlike the other list-taking methods, only one
        /// company is used for the lookup.
        /// </summary>
        public RentalInfo GetRentalDetails(string accesstoken, string userid, string unitnumber, List<string>
            companylist)
        {
            // Null default; replaced by the manager's single record on success.
            RentalInfo response = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logContent = String.Empty, strMessages = String.Empty;

            try
            {
                var isTrace = (LoggingConstants.EnableLog == true && MELNELIN.eInspection.Utilities.LogUtility.GetEmpForTraceLog(userid));
                if (isTrace)
                {
                    logContent = "Parameters - " +
                                        "accesstoken:***" + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "unitnumber:" + unitnumber + Environment.NewLine +
                                        "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, logContent, "", "", "");
                }

                if (this.EquipmentConfig == null)
                {
                    this.EquipmentConfig = new MELNELIN.Equipment.Business.EqpConfigurationManager();
                }

                // Passes only companylist[0], so any further companies in the list are ignored by
                // this lookup; an empty list throws here even when tracing is off.
                response = this.EquipmentConfig.GetRentalDetails(unitnumber, companylist[0], userid);

                if (isTrace)
                {
                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logContent == String.Empty)
                {
                    // Same parameter text as the trace, so the logged company is the one actually
                    // used for the lookup.
                    logContent = "Parameters - " +
                                                    "accesstoken:***" + Environment.NewLine +
                                                    "userid:" + userid + Environment.NewLine +
                                                    "unitnumber:" + unitnumber + Environment.NewLine +
                                                    "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContent, "", ex.Message, ex.StackTrace);

                ExceptionInfo exceptioninfo = new ExceptionInfo();
                // Same fault construction as the other operations; the client receives the
                // recorded ExceptionInfo as the fault detail with status 500.
                throw new WebFaultException<ExceptionInfo>(new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers.Get("User-Agent")), String.Empty, null), HttpStatusCode.InternalServerError);
            }

            return response;
        }
    }
}
