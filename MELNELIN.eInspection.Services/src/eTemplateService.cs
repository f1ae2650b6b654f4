/*
 * Exposes a set of WCF REST operations that look up inspection-template data (template objects,
 * service centers, offices, purposes, unit attributes, customer and rental-route details, meter
 * readings) by delegating to Template.Business.Template. Nearly every operation runs the same
 * wrapper: it decides once whether tracing is on for the caller, logs a masked parameter dump and
 * a start marker, creates a new business-layer Template, forwards the arguments in that method's
 * own order, then logs an end marker. On any exception it logs the parameters with the message and
 * stack trace, builds an ExceptionInfo through ExceptionManager, and throws it as a
 * WebFaultException with HTTP 500. GetUnitNo, GetDate and GetRentalContractNo compute their
 * answers locally and skip this wrapper. getOtherFieldValue calls GetModel on this same class
 * before it calls the business layer.
 */
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// Implements ITemplate. The only state shared between calls is the static className prefix;
    /// each operation otherwise builds its own locals and its own business-layer object, so calls
    /// share no per-request data.
    /// </summary>
    public class eTemplateService : ITemplate
    {
        /// <summary>
        /// Prefix that is joined directly to the reflected method name to form the key used in
        /// every log entry. There is no separator, so GetTemplate logs as
        /// "eTemplateServiceGetTemplate".
        /// </summary>
        static string className = "eTemplateService";

        /// <summary>
        /// Returns the full TemplateObject for a response line and template type. It takes the
        /// widest parameter set in the class and is the only operation here that receives
        /// isrentalcontract as a real bool instead of the string "true". Every argument goes
        /// straight to the business layer; this method only adds tracing and fault conversion
        /// around that call.
        /// </summary>
        public TemplateObject GetTemplate(string accesstoken, string userid, string responselineid, string templatetype, string dealercode, string unitno, string clienttimezoneoffset,
            string productcategoryname, List<string> companylist, string username, string refreshconfiguration, string extendemployeeid, string customercode, bool isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            // Starts as an empty TemplateObject, not null, so the return value is non-null unless
            // the business call itself returns null.
            TemplateObject objTemplateInfo = new TemplateObject();
            // Declared outside the try so its scope matches the other locals; it is assigned
            // inside the try and never reused after the call.
            Template.Business.Template objTemp = null;
            // MethodBase.GetCurrentMethod().Name yields the bare method name, e.g. "GetTemplate",
            // so methodName becomes "eTemplateServiceGetTemplate".
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            // Holds the parameter dump. The catch block tests it against string.Empty to learn
            // whether tracing already built it, so it must start empty.
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                // Tracing needs both the global switch and the per-user check. Because &&
                // short-circuits, LogUtility.GetEmpForTraceLog is consulted only when
                // LoggingConstants.EnableLog is true, and the result is reused for both the start
                // and end markers.
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // The access token is written as a fixed "****" so the real token never
                    // reaches the log. Each value sits on its own line separated by
                    // Environment.NewLine. Only the first company in companylist is written, which
                    // requires the list to hold at least one entry whenever this line runs.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselineid:" + responselineid + Environment.NewLine + "templatetype:" + templatetype + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "productcategoryname:" + productcategoryname + Environment.NewLine + "username:" + username + Environment.NewLine + "refreshconfiguration:" + refreshconfiguration + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    // Start marker for this call, carrying the parameter dump; the three trailing
                    // empty strings are the slots that the exception path fills with the message
                    // and stack trace.
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                // objTemp is always null at this point, so a new business-layer Template is
                // created for this request.
                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // The business call takes its arguments in a different order from this method:
                // clienttimezoneoffset moves after username, and productcategoryname and
                // companylist move ahead of it. Keep this order in mind when adding parameters,
                // since all of these are strings and a swap would still compile.
                objTemplateInfo = objTemp.GetTemplate(accesstoken, userid, responselineid, templatetype, dealercode, unitno, productcategoryname, companylist, username, clienttimezoneoffset, refreshconfiguration, extendemployeeid, customercode, isrentalcontract, rentalcontractno, rentalpositionno);

                // The end marker is written only after the business call returns normally. A
                // thrown exception skips it, so a start entry without an end entry in the log
                // marks a failed call.
                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                // If tracing was on, the dump built before the call is reused. Otherwise it is
                // built here, so the exception log carries the parameters whether or not tracing
                // was enabled.
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselineid:" + responselineid + Environment.NewLine + "templatetype:" + templatetype + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "productcategoryname:" + productcategoryname + Environment.NewLine + "username:" + username + Environment.NewLine + "refreshconfiguration:" + refreshconfiguration + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                // The exception entry records the message and stack trace in the last two slots
                // and is written regardless of the trace switch.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                // Converts any failure into an HTTP 500 fault whose body is whatever
                // ExceptionManager.AddErrorDetails returns. The call reads
                // OperationContext.Current and WebOperationContext.Current for the raw request
                // message and the User-Agent header, so it depends on running inside a WCF web
                // request. The original exception type name and target site are passed as text,
                // and the exception itself is not rethrown.
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }

            // Reached only when no exception occurred, because every catch path ends in a throw.
            return objTemplateInfo;
        }

        /// <summary>
        /// Returns service centers as a string-to-string dictionary for an employee within the
        /// given companies. The result is whatever the business layer returns and stays null if
        /// that call returns null.
        /// </summary>
        public Dictionary<string, string> GetServiceCenters(string accesstoken, string userid, string extendemployeeid, List<string> companylist)
        {
            // Starts as null, unlike GetTemplate's pre-built object, so a null from the business
            // layer reaches the client unchanged.
            Dictionary<string, string> objDistServiceCenter = null;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                // Same two-part trace decision as GetTemplate. The per-user check is keyed on
                // userid, not on extendemployeeid, even though the lookup itself is driven by
                // extendemployeeid.
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // Dump of the four inputs with the token masked. companylist[0] makes a
                    // non-empty company list a precondition whenever tracing is on.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // The business signature takes extendemployeeid and companylist before userid, so
                // userid moves from second position here to last position there.
                objDistServiceCenter = objTemp.GetServiceCenters(accesstoken, extendemployeeid, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    // Rebuilt on the exception path only when tracing had not already produced it,
                    // so the exception entry and the start entry list the same fields.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                // Same fault conversion as GetTemplate: the failure is returned to the client as
                // HTTP 500 carrying ExceptionManager's ExceptionInfo, while the full stack trace
                // stays in the log.
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }

            return objDistServiceCenter;
        }

        /// <summary>
        /// Returns equipment offices for a service center as a string-to-string dictionary.
        /// servicecentercode is the only input that sets this apart from GetServiceCenters and is
        /// forwarded last.
        /// </summary>
        public Dictionary<string, string> GetEquipmentOffice(string accesstoken, string userid, string extendemployeeid, List<string> companylist, string servicecentercode)
        {
            Dictionary<string, string> officeList = null;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // The traced dump includes servicecentercode after companylist, so a trace
                    // shows which center was queried.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine + "servicecentercode:" + servicecentercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Argument order for the business call: token, employee, companies, user, then
                // servicecentercode.
                officeList = objTemp.GetEquipmentOffice(accesstoken, extendemployeeid, companylist, userid, servicecentercode);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    // This rebuilt dump lists userid, extendemployeeid and companylist only;
                    // servicecentercode appears in the exception log only if tracing had already
                    // produced the fuller dump.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }

            return officeList;
        }

        /// <summary>
        /// Returns the purpose list for a unit and dealer as a string-to-string dictionary. Both
        /// unitno and dealercode are forwarded unchanged.
        /// </summary>
        public Dictionary<string, string> GetPurposeMaster(string accesstoken, string userid, string unitno, string dealercode, List<string> companylist)
        {
            Dictionary<string, string> objPurposeList = null;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // The dump orders unitno before dealercode, matching the method signature,
                    // which makes traces easy to line up with requests.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // userid moves to the end of the business call's arguments; unitno, dealercode and
                // companylist keep their relative order.
                objPurposeList = objTemp.GetPurposeMaster(accesstoken, unitno, dealercode, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }

            return objPurposeList;
        }

        /// <summary>
        /// Returns the unit's model as a single string. getOtherFieldValue also calls this method,
        /// so a trace of that operation shows a nested eTemplateServiceGetModel start and end pair.
        /// </summary>
        public string GetModel(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            // Defaults to string.Empty so a successful call that assigns nothing would still
            // return an empty string rather than null.
            string model = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // The unit-attribute lookups share the shape (token, unitno, companylist, userid)
                // on the business side, so userid is always passed last.
                model = objTemp.GetModel(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                // When this method runs inside getOtherFieldValue, the WebFaultException thrown
                // here propagates into that method's catch, which logs it again and wraps it in a
                // second fault.
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }

            return model;
        }

        /// <summary>
        /// Returns the unit's serial number. The service operation name uses a lowercase "no" while
        /// the business method it calls is GetSerialNo.
        /// </summary>
        public string GetSerialno(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string serialno = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // The parameter dump matches the other unit lookups: masked token, userid,
                    // unitno and the first company.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Forwards to GetSerialNo with userid moved last; the string result is returned
                // unchanged.
                serialno = objTemp.GetSerialNo(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }

            return serialno;
        }

        /// <summary>
        /// Returns the unit's manufacturer text from the business layer, keyed only by unitno
        /// within the given companies.
        /// </summary>
        public string GetManufacturer(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string Manufacturer = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Same argument order as GetModel and GetSerialno; only the business method
                // differs.
                Manufacturer = objTemp.GetManufacturer(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            // Empty string is returned only if the business call itself produced one; an exception
            // never reaches this line.
            return Manufacturer;
        }

        /// <summary>
        /// Echoes unitno back without consulting the business layer, logging anything or using the
        /// token, userid or companylist. Null in gives null out.
        /// </summary>
        public string GetUnitNo(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            return unitno;
        }

        /// <summary>
        /// Returns the unit's model year as a string; any numeric parsing or formatting is left to
        /// the business layer and to the client.
        /// </summary>
        public string GetModelYear(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string ModelYear = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Same four-argument pattern as the other unit-attribute lookups with userid last.
                ModelYear = objTemp.GetModelYear(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return ModelYear;
        }

        /// <summary>
        /// Returns the equipment hour-meter value as a string, taken as-is from the business layer;
        /// see GetMeterReading for the list form.
        /// </summary>
        public string GetEquipmentHourMeter(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string EquipmentHourMeter = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // The hour meter comes back as text, so no numeric range or unit is enforced here.
                EquipmentHourMeter = objTemp.GetEquipmentHourMeter(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return EquipmentHourMeter;
        }

        /// <summary>
        /// Returns the current time shifted by the client's offset and formatted as text. It has no
        /// tracing and no try/catch, so parse errors reach WCF as ordinary exceptions instead of
        /// the ExceptionManager fault used elsewhere. accesstoken, userid and companylist are
        /// accepted but not read.
        /// </summary>
        public string GetDate(string accesstoken, string userid, string clienttimezoneoffset, List<string> companylist)
        {
            // The offset is read as whole minutes, its sign is flipped and it is divided by 60.0
            // to get hours. For "300", the result is -300 / 60 = -5 hours, and for "-330" it is
            // 330 / 60 = 5.5 hours. Convert.ToInt32 returns 0 for a null string, giving UTC, and
            // throws FormatException for text such as "5.5" or "abc".
            double timeZoneOffset = (Convert.ToInt32(clienttimezoneoffset) * -1) / Convert.ToDouble(60);
            // The base is UTC, so the server's own time zone does not affect the result.
            DateTime utcTime = DateTime.UtcNow;
            // AddHours accepts fractional hours, so half-hour offsets work: 14:00 UTC with 5.5
            // becomes 19:30, and with -5 becomes 09:00.
            utcTime = utcTime.AddHours(timeZoneOffset);
            // The invariant culture fixes the month/day/year order and the "AM"/"PM" designator
            // regardless of server locale. Hours are 12-hour without a leading zero and minutes
            // are two digits, so 19:30 renders as "7:30 PM" after the date part.
            return utcTime.ToString("MM/dd/yyyy h:mm tt", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the "received from" text for a unit, forwarding unitno and companylist to the
        /// business layer.
        /// </summary>
        public string GetReceivedFrom(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string ReceivedFrom = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Business arguments follow the common unit-lookup order with userid last.
                ReceivedFrom = objTemp.GetReceivedFrom(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return ReceivedFrom;
        }

        /// <summary>
        /// Returns the unit's location string as produced by the business layer.
        /// </summary>
        public string GetLocation(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string Location = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Same argument order as the other unit lookups; no local post-processing is
                // applied to the result.
                Location = objTemp.GetLocation(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return Location;
        }

        /// <summary>
        /// Returns the unit's stock status text from the business layer.
        /// </summary>
        public string GetStockStatus(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string StockStatus = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Passes unitno and the whole company list; the result is returned verbatim.
                StockStatus = objTemp.GetStockStatus(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return StockStatus;
        }

        /// <summary>
        /// Returns the unit's RFID number. Unlike the other operations, its trace dump lists every
        /// company instead of only the first.
        /// </summary>
        public string GetRFIDNumber(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string RFIDNumber = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;
            // Accumulates the joined company list for the trace dump; it stays empty when tracing
            // is off.
            string strCompnaylist = string.Empty;
            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // The dump ends at the "companylist:" label, and the companies are appended
                    // after the loop without a closing Environment.NewLine.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:";
                    // Guarding on null and Count lets the trace path handle a missing or empty
                    // list by logging nothing after the label.
                    if (companylist != null && companylist.Count > 0)
                    {
                        foreach (string cmpy in companylist)
                        {
                            // Each company is followed by a comma, so ["A", "B"] becomes "A,B,"
                            // including a trailing comma.
                            strCompnaylist = strCompnaylist + cmpy + ",";
                        }
                    }
                    // Appends the joined list. For an empty list the log ends with "companylist:"
                    // and nothing after it.
                    log = log + strCompnaylist;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                RFIDNumber = objTemp.GetRFIDNumber(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    // The exception path does not use the loop and logs only companylist[0], so
                    // the start entry and the exception entry can differ for multi-company
                    // requests.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return RFIDNumber;
        }

        /// <summary>
        /// Returns the unit's product category name from the business layer.
        /// </summary>
        public string GetProductCategory(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string ProductCategory = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Standard unit-lookup argument order; the value is not checked against
                // GetTemplate's productcategoryname input.
                ProductCategory = objTemp.GetProductCategory(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return ProductCategory;
        }

        /// <summary>
        /// Returns the customer name for a unit. customercode is an extra key that is forwarded
        /// after userid.
        /// </summary>
        public string GetCustomerName(string accesstoken, string userid, string unitno, List<string> companylist, string customercode)
        {
            string CustomerName = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // customercode is logged between unitno and companylist so traces show which
                    // customer was requested.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Argument order: token, unitno, companylist, userid, customercode. The
                // customer-related lookups that follow share this shape.
                CustomerName = objTemp.GetCustomerName(accesstoken, unitno, companylist, userid, customercode);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return CustomerName;
        }

        /// <summary>
        /// Returns the parts representative for the unit and customer, using the same inputs as
        /// GetCustomerName.
        /// </summary>
        public string GetPartsRep(string accesstoken, string userid, string unitno, List<string> companylist, string customercode)
        {
            string PartsRep = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Same five-argument order as GetCustomerName with customercode last.
                PartsRep = objTemp.GetPartsRep(accesstoken, unitno, companylist, userid, customercode);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return PartsRep;
        }

        /// <summary>
        /// Returns the service representative for the unit and customer; its structure matches
        /// GetPartsRep.
        /// </summary>
        public string GetServiceRep(string accesstoken, string userid, string unitno, List<string> companylist, string customercode)
        {
            string ServiceRep = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // customercode stays last in the business call, after userid.
                ServiceRep = objTemp.GetServiceRep(accesstoken, unitno, companylist, userid, customercode);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return ServiceRep;
        }

        /// <summary>
        /// Returns the customer address as a single string, so any multi-line layout is set by the
        /// business layer.
        /// </summary>
        public string GetCustomerAddress(string accesstoken, string userid, string unitno, List<string> companylist, string customercode)
        {
            string CustomerAddress = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Same argument order as the other customer lookups.
                CustomerAddress = objTemp.GetCustomerAddress(accesstoken, unitno, companylist, userid, customercode);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return CustomerAddress;
        }

        /// <summary>
        /// Returns the customer phone number as text, unvalidated here.
        /// </summary>
        public string GetCustomerPhone(string accesstoken, string userid, string unitno, List<string> companylist, string customercode)
        {
            string CustomerPhone = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Forwards unitno, companylist, userid and customercode in the shared
                // customer-lookup order.
                CustomerPhone = objTemp.GetCustomerPhone(accesstoken, unitno, companylist, userid, customercode);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return CustomerPhone;
        }

        /// <summary>
        /// Returns a department description for an employee. Its key is extendemployeeid, not
        /// unitno.
        /// </summary>
        public string GetDepartmentDescription(string accesstoken, string userid, string extendemployeeid, List<string> companylist)
        {
            string DepartmentDescription = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // The dump logs extendemployeeid in the position where unit lookups log
                    // unitno.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // The business method takes extendemployeeid, companylist, then userid, matching
                // GetServiceCenters' order.
                DepartmentDescription = objTemp.GetDepartmentDescription(accesstoken, extendemployeeid, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return DepartmentDescription;
        }

        /// <summary>
        /// Returns a ship-to name for a unit. activitytype selects the variant and is forwarded
        /// ahead of userid.
        /// </summary>
        public string GetShipTo(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype)
        {
            string Name = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // activitytype is logged after unitno so traces show which variant was
                    // requested.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // In these activity-based calls, activitytype comes before userid, the reverse of
                // customercode's position in the customer lookups.
                Name = objTemp.GetShipTo(accesstoken, unitno, companylist, activitytype, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return Name;
        }

        /// <summary>
        /// Returns a city for the unit and activity type; the shape is the same as GetShipTo.
        /// </summary>
        public string GetCity(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype)
        {
            string City = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Forwards activitytype before userid, as in GetShipTo.
                City = objTemp.GetCity(accesstoken, unitno, companylist, activitytype, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return City;
        }

        /// <summary>
        /// Returns a state for the unit and activity type.
        /// </summary>
        public string GetState(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype)
        {
            string State = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Same argument order as GetCity.
                State = objTemp.GetState(accesstoken, unitno, companylist, activitytype, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return State;
        }

        /// <summary>
        /// Returns the unit's description text from the business layer.
        /// </summary>
        public string GetUnitDesc(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string UnitDesc = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Standard unit-lookup order with userid last.
                UnitDesc = objTemp.GetUnitDesc(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }

            return UnitDesc;
        }

        /// <summary>
        /// Returns the origin company for a unit move. It accepts isrentalcontract as a string and
        /// turns it into a bool before calling the business layer.
        /// </summary>
        public string GetFromCompany(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            string FromCompany = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // The dump records isrentalcontract exactly as received, so a trace shows a
                    // value such as "True" even though it is treated as false.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // The comparison is exact and case-sensitive: only "true" gives true, while
                // "True", "1", empty or null give false. Rental contract and position numbers are
                // forwarded regardless of that flag, ahead of userid.
                FromCompany = objTemp.GetFromCompany(accesstoken, unitno, companylist, activitytype, isrentalcontract == "true" ? true : false, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return FromCompany;
        }

        /// <summary>
        /// Returns the destination company, mirroring GetFromCompany, with the same string-to-bool
        /// handling of isrentalcontract.
        /// </summary>
        public string GetToCompany(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            string ToCompany = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Only the exact string "true" selects the rental path; the remaining arguments
                // keep GetFromCompany's order.
                ToCompany = objTemp.GetToCompany(accesstoken, unitno, companylist, activitytype, isrentalcontract == "true" ? true : false, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return ToCompany;
        }

        /// <summary>
        /// Returns the carrier for the move, using the same eight inputs as the from/to company
        /// lookups.
        /// </summary>
        public string GetCarrier(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            string carrier = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // The flag conversion and argument order match GetFromCompany, so these operations
                // stay interchangeable at the call site.
                carrier = objTemp.GetCarrier(accesstoken, unitno, companylist, activitytype, isrentalcontract == "true" ? true : false, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return carrier;
        }

        /// <summary>
        /// Returns rental offices as a dictionary of string keys to string lists. Optional
        /// parameters let callers omit unitno and the rental numbers (default empty) and
        /// activitytype (default "1"). It takes no rental-contract flag.
        /// </summary>
        public Dictionary<string, List<string>> GetRentalOffices(string accesstoken, string userid, List<string> companylist, string unitno = "", string activitytype = "1", string rentalcontractno = "", string rentalpositionno = "")
        {
            Dictionary<string, List<string>> RentalOffice = null;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // Default values are logged as-is, so an omitted unitno shows as "unitno:"
                    // with nothing after it.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // unitno moves after accesstoken, and activitytype plus the two rental numbers
                // precede userid in the business call.
                RentalOffice = objTemp.GetRentalOffices(accesstoken, unitno, companylist, activitytype, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return RentalOffice;
        }

        /// <summary>
        /// Returns the address parts for an office code as a string-to-string dictionary.
        /// officecode is the only lookup key besides the company list.
        /// </summary>
        public Dictionary<string, string> GetOfficeAddress(string accesstoken, string userid, string officecode, List<string> companylist)
        {
            Dictionary<string, string> OfficeAddress = null;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;


            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "officecode:" + officecode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // officecode takes the position that unitno holds in the unit lookups.
                OfficeAddress = objTemp.GetOfficeAddress(accesstoken, officecode, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "officecode:" + officecode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return OfficeAddress;
        }

        /// <summary>
        /// Returns the origin city for a move; it is the city counterpart of GetFromCompany and
        /// uses the same inputs.
        /// </summary>
        public string GetFromCity(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            string FromCity = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // The exact "true" match decides the rental flag; rentalcontractno and
                // rentalpositionno follow, then userid.
                FromCity = objTemp.GetFromCity(accesstoken, unitno, companylist, activitytype, isrentalcontract == "true" ? true : false, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return FromCity;
        }

        /// <summary>
        /// Returns the origin state, built on the same pattern as GetFromCity.
        /// </summary>
        public string GetFromState(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            string FromState = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Same flag conversion and argument order as the other From lookups.
                FromState = objTemp.GetFromState(accesstoken, unitno, companylist, activitytype, isrentalcontract == "true" ? true : false, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return FromState;
        }

        /// <summary>
        /// Returns the origin address line. The service name ends in "Line", but the business
        /// method it calls is GetFromAddress.
        /// </summary>
        public string GetFromAddressLine(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            string FromAddressLine = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Calls GetFromAddress; "True" or other casings fall to the non-rental path.
                FromAddressLine = objTemp.GetFromAddress(accesstoken, unitno, companylist, activitytype, isrentalcontract == "true" ? true : false, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return FromAddressLine;
        }

        /// <summary>
        /// Returns the origin ZIP code as text; format checks are left to the business layer.
        /// </summary>
        public string GetFromZip(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            string FromZip = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Same eight-argument pattern as the other From lookups, with userid last.
                FromZip = objTemp.GetFromZip(accesstoken, unitno, companylist, activitytype, isrentalcontract == "true" ? true : false, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return FromZip;
        }

        /// <summary>
        /// Returns the destination city; it mirrors GetFromCity on the destination side.
        /// </summary>
        public string GetToCity(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            string ToCity = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // The flag conversion and argument order mirror GetFromCity.
                ToCity = objTemp.GetToCity(accesstoken, unitno, companylist, activitytype, isrentalcontract == "true" ? true : false, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return ToCity;
        }

        /// <summary>
        /// Returns the destination state.
        /// </summary>
        public string GetToState(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            string ToState = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Same pattern as GetFromState on the destination side.
                ToState = objTemp.GetToState(accesstoken, unitno, companylist, activitytype, isrentalcontract == "true" ? true : false, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return ToState;
        }

        /// <summary>
        /// Returns the destination address line by calling the business method GetToAddress.
        /// </summary>
        public string GetToAddressLine(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            string ToAddressLine = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Destination counterpart of the GetFromAddress call, with identical argument
                // order.
                ToAddressLine = objTemp.GetToAddress(accesstoken, unitno, companylist, activitytype, isrentalcontract == "true" ? true : false, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return ToAddressLine;
        }

        /// <summary>
        /// Returns the destination ZIP code.
        /// </summary>
        public string GetToZip(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno)
        {
            string ToZip = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Same argument order and flag conversion as the other To lookups.
                ToZip = objTemp.GetToZip(accesstoken, unitno, companylist, activitytype, isrentalcontract == "true" ? true : false, rentalcontractno, rentalpositionno, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract + Environment.NewLine + "rentalcontractno:" + rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return ToZip;

        }
        /// <summary>
        /// Returns the rental contract number only when the request is flagged as a rental
        /// contract; it has no tracing or fault wrapper and ignores the token, userid, unitno and
        /// companylist.
        /// </summary>
        public string GetRentalContractNo(string accesstoken, string userid, string unitno, List<string> companylist, string isrentalcontract, string rentalcontractno)
        {
            // The exact, case-sensitive "true" is required, as in the From/To lookups. With "true"
            // and "RC1" the result is "RC1"; with "True" or null it is an empty string, never
            // null.
            if (isrentalcontract == "true")
            {
                return rentalcontractno;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns extended-employee entries as a string-to-string dictionary keyed from both
        /// unitno and extendemployeeid.
        /// </summary>
        public Dictionary<string, string> GetExtendEmployee(string accesstoken, string userid, string unitno, string extendemployeeid, List<string> companylist)
        {
            Dictionary<string, string> extendEmpList = null;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // Both unitno and extendemployeeid are logged because both are forwarded as
                    // lookup keys.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Argument order: token, unitno, extendemployeeid, companylist, userid.
                extendEmpList = objTemp.GetExtendEmployee(accesstoken, unitno, extendemployeeid, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return extendEmpList;
        }

        /// <summary>
        /// Returns the unit's old unit number. getOtherFieldValue accepts an oldunitno that callers
        /// may supply from this lookup.
        /// </summary>
        public string GetOldUnitNo(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string OldUnitNo = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Standard unit-lookup order; the value is returned as produced.
                OldUnitNo = objTemp.GetOldUnitNo(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }

            return OldUnitNo;
        }

        /// <summary>
        /// Returns the customer's own unit number for a unit.
        /// </summary>
        public string GetCustomerUnitNo(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            string CustomerUnitNo = string.Empty;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Same argument shape as GetOldUnitNo, with userid last.
                CustomerUnitNo = objTemp.GetCustomerUnitNo(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }

            return CustomerUnitNo;
        }

        /// <summary>
        /// Returns the value of a mapped field for an activity. The caller's model argument is
        /// replaced by a fresh lookup before the business call, so it affects only the start log.
        /// oldunitno and dealercode are forwarded as received.
        /// </summary>
        public string getOtherFieldValue(string accesstoken, string userid, string mapid, string activityid, string unitno, string dealercode, List<string> companylist, string model = "", string oldunitno = "")
        {
            Template.Business.Template objTemp = null;
            string fieldvalue = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    // This dump logs model before it is overwritten, so a trace shows the caller's
                    // value, e.g. "" when the default is used, not the looked-up model.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "mapid:" + mapid + Environment.NewLine + "activityid:" + activityid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "model:" + model + Environment.NewLine + "oldunitno:" + oldunitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                // The business object is created before the nested GetModel call, which builds and
                // uses its own separate instance.
                if (objTemp == null)
                    objTemp = new Template.Business.Template();

                // Calls this class's own GetModel, which runs its own trace decision and logging
                // under eTemplateServiceGetModel. If that lookup fails, its WebFaultException is
                // caught by the catch block below, logged again under this method's name and
                // wrapped in a new fault.
                model = GetModel(accesstoken, userid, unitno, companylist);

                // The business call takes model before dealercode and oldunitno after it, which
                // differs from this method's parameter order; userid goes last.
                fieldvalue = objTemp.getOtherFieldValue(accesstoken, mapid, activityid, unitno, model, dealercode, oldunitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    // On this path model holds the looked-up value if GetModel succeeded, or the
                    // caller's value if the failure came first, so the exception log can differ
                    // from the start log.
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "mapid:" + mapid + Environment.NewLine + "activityid:" + activityid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "model:" + model + Environment.NewLine + "oldunitno:" + oldunitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return fieldvalue;
        }

        /// <summary>
        /// Returns the unit's meter readings as a list of MeterReadingInfo. It is the
        /// list-returning counterpart of GetEquipmentHourMeter and uses the same inputs.
        /// </summary>
        public List<MeterReadingInfo> GetMeterReading(string accesstoken, string userid, string unitno, List<string> companylist)
        {
            // Starts null; an empty list or null from the business layer passes to the client
            // unchanged.
            List<MeterReadingInfo> objMeterReadingInfo = null;
            Template.Business.Template objTemp = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string log = string.Empty;
            string headerLog = string.Empty;

            try
            {
                bool enableTrace = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableTrace)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, log, string.Empty, string.Empty, string.Empty);
                }

                if (objTemp == null)
                    objTemp = new Template.Business.Template();
                // Standard unit-lookup order with userid last; no sorting or filtering is applied
                // here.
                objMeterReadingInfo = objTemp.GetMeterReading(accesstoken, unitno, companylist, userid);

                if (enableTrace)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                if (log == string.Empty)
                {
                    log = "Parameters - accesstoken:****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, log, string.Empty, ex.Message, ex.StackTrace);
                ExceptionInfo objException = new ExceptionInfo();
                throw new WebFaultException<ExceptionInfo>(new Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return objMeterReadingInfo;
        }
    }
}
