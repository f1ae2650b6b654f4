/*
 * Records client-reported exception details through ExceptionManager and returns the resulting
 * ExceptionInfo. The method logs its inputs when tracing applies, calls AddErrorDetails once with
 * the caller's values, and logs an end marker on success. If that call throws, the failure is
 * logged and recorded as a second error tagged "Service", no exception is thrown, and the method
 * returns null.
 */
namespace MELNELIN.eInspection.Services
{
    using System;
    using MELNELIN.eInspection.Entities;

    /// <summary>
    /// Holds no instance state; each call creates its own ExceptionManager.
    /// </summary>
    public class eExcpetionService : IExceptionService
    {
        private static string className = "eExcpetionService";

        /// <summary>
        /// All values are forwarded as given; the referrer error data string is passed in the
        /// request-message position and null fills the slot after it.
        /// </summary>
        public ExceptionInfo AddExceptionDetails(string accesstoken, string exceptionmessage, string exceptionstacktrace, string exceptionsource, string exceptiontargetsite, String userid, String exceptiontype,
         String referrerrormData, String applicationlayer, String dealercode, String useragent, String referrer, String querystringdata)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logContent = String.Empty, strMessages = String.Empty;
            ExceptionInfo response = null;

            try
            {
                // The same trace rule as the equipment service: global switch on and the user
                // selected for tracing.
                var isTrace = (LoggingConstants.EnableLog == true && MELNELIN.eInspection.Utilities.LogUtility.GetEmpForTraceLog(userid));
                if (isTrace)
                {
                    // Token masked as asterisks; every other parameter except exceptiontargetsite
                    // is written, so the log can be large when a stack trace is passed in.
                    logContent = "Parameters - " +
                                        "accesstoken:***" + Environment.NewLine +
                                        "exceptionmessage:" + exceptionmessage + Environment.NewLine +
                                        "exceptionstacktrace:" + exceptionstacktrace + Environment.NewLine +
                                        "exceptionsource:" + exceptionsource + Environment.NewLine +
                                        "userid:" + userid + Environment.NewLine +
                                        "exceptiontype:" + exceptiontype + Environment.NewLine +
                                        "referrerrormData:" + referrerrormData + Environment.NewLine +
                                        "applicationlayer:" + applicationlayer + Environment.NewLine +
                                        "dealercode:" + dealercode + Environment.NewLine +
                                        "useragent:" + useragent + Environment.NewLine +
                                        "referrer:" + referrer + Environment.NewLine +
                                        "querystringdata:" + querystringdata + Environment.NewLine;

                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, logContent, "", "", "");
                }

                var exceptionmanager = new MELNELIN.Exception.Business.ExceptionManager();
                // The eighth argument is null and applicationlayer is forwarded as given, so the
                // caller decides which layer the error is attributed to.
                response = exceptionmanager.AddErrorDetails(exceptionmessage, exceptionstacktrace, exceptionsource, exceptiontargetsite,
                    userid, exceptiontype, referrerrormData, null, applicationlayer, dealercode, useragent, referrer,
                    querystringdata);

                if (isTrace)
                {
                    MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Builds the parameter text if tracing was off, so the failure entry always lists
                // what the caller sent.
                if (logContent == String.Empty)
                {
                    logContent = "Parameters - " +
                                                    "accesstoken:***" + Environment.NewLine +
                                                    "exceptionmessage:" + exceptionmessage + Environment.NewLine +
                                                    "exceptionstacktrace:" + exceptionstacktrace + Environment.NewLine +
                                                    "exceptionsource:" + exceptionsource + Environment.NewLine +
                                                    "userid:" + userid + Environment.NewLine +
                                                    "exceptiontype:" + exceptiontype + Environment.NewLine +
                                                    "referrerrormData:" + referrerrormData + Environment.NewLine +
                                                    "applicationlayer:" + applicationlayer + Environment.NewLine +
                                                    "dealercode:" + dealercode + Environment.NewLine +
                                                    "useragent:" + useragent + Environment.NewLine +
                                                    "referrer:" + referrer + Environment.NewLine +
                                                    "querystringdata:" + querystringdata + Environment.NewLine;
                }

                // Written regardless of the trace flag.
                MELNELIN.eInspection.Utilities.LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, logContent, "", ex.Message, ex.StackTrace);

                ExceptionInfo exceptioninfo = new ExceptionInfo();
                // Records the failure of this method as its own error, mixing this exception's
                // details with the caller's dealercode, user agent, referrer and query string; the
                // returned ExceptionInfo is discarded and nothing is rethrown.
                new MELNELIN.Exception.Business.ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid,
                    ex.GetType().ToString(), Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null,
                    "Service", dealercode, useragent, referrer, querystringdata);
               
            }
            // Null when the first AddErrorDetails call threw, otherwise that call's result;
            // callers must check for null.
            return response;
        }

      
    }
}
