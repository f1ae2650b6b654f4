/*
 * Reads and writes dealer-level application settings, logos, notification recipients and lookup
 * lists through a DataManager that is created on first use. Each public method picks an
 * ExtendDBProperties constant, fills a dictionary keyed by ExtendDBParameters names, and calls
 * GetData for reads or SetData for saves. Most methods also trace: when LoggingConstants.EnableLog
 * is on and LogUtility.GetEmpForTraceLog(userid) returns true, start and end entries are written.
 * Whether or not tracing is on, any exception logs the inputs with the message and stack trace and
 * is then rethrown. Save methods make one SetData call per key, dictionary entry or list item, and
 * return 1 if at least one call was made.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using MELNELIN.eInspection.Utilities;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Data.Entities;

namespace MELNELIN.Application.Data
{
    public class ApplicationConfiguration
    {
        /// <summary>
        /// Created by the first method that needs it and reused for the life of this instance. The
        /// field has the same name as its type, so `new DataManager()` below still refers to the
        /// type.
        /// </summary>
        DataManager DataManager;
        /// <summary>
        /// Parameter set used by the read methods. Each read assigns a fresh dictionary, so keys
        /// from an earlier call never carry into a later one. The save methods use locals instead.
        /// </summary>
        private Dictionary<string, object> parameters;
        /// <summary>
        /// Prefix for log entries, joined to the method name with no separator, for example
        /// "ApplicationConfigurationGetDealerCode".
        /// </summary>
        private static string className = "ApplicationConfiguration";
        /// <summary>
        /// Fetches the configuration rows for one dealer. Only dealercode is sent to the query;
        /// userid only decides whether tracing is on and tags the log entries.
        /// </summary>
        public DataSet GetApplicationConfiguration(string userid, string dealercode)
        {
            DataSet dataset = null;
            string methodBaseName = className + MethodBase.GetCurrentMethod().Name;
            // Stays empty unless tracing builds it. The catch block tests for empty so the text is
            // built at most once per call.
            string parameter = string.Empty;
            string stepNo = string.Empty;
            try
            {
                // Evaluated inside the try, so a failure in GetEmpForTraceLog is also logged and
                // rethrown. Because && short-circuits, GetEmpForTraceLog is not called at all when
                // EnableLog is false.
                bool enableDetailedLogLine = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableDetailedLogLine)
                {
                    parameter = "Parameters - dealercode:" + dealercode + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_START, parameter, string.Empty, string.Empty, string.Empty);
                }
                // Lazy creation: the first call on an instance pays for constructing the
                // DataManager, and later calls reuse it.
                if (DataManager == null) DataManager = new DataManager();
                var dbProperty = ExtendDBProperties.GET_APPLICATIONCONFIGURATION;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                // The DataSet from GetData is returned unchanged. This method adds no check for
                // empty tables or a null result.
                dataset = DataManager.GetData(dbProperty, parameters);
                if (enableDetailedLogLine)
                {
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                // If tracing already built the parameter text, reuse it. Otherwise build it here,
                // so exception entries carry the inputs even when detailed logging is off.
                if (parameter == string.Empty)
                {
                    parameter = "Parameters - dealercode:" + dealercode + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine;
                }
                // Exception entries are written regardless of enableDetailedLogLine, so failures
                // are always recorded for every user.
                LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_EXCEPTION, parameter, string.Empty, ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace. The caller sees the DataManager
                // exception, and the return below is not reached.
                throw;
            }

            return dataset;

        }
        /// <summary>
        /// Saves every non-null public property of appConfig as key/value rows for one dealer.
        /// Returns 1 if at least one SetData call completed and 0 if nothing was sent, for example
        /// when all properties are null. Failures are rethrown, not returned as 0.
        /// </summary>
        public int SaveApplicationConfig(ApplicationConfig appConfig, string dealercode, string createdby, string modifiedby,string userid)
        {
            int retVal = 0;
            Dictionary<string, object> objParameters;
            string methodBaseName = className + MethodBase.GetCurrentMethod().Name;
            string parameter = string.Empty;
            string stepNo = string.Empty;
            try
            {
                bool enableDetailedLogLine = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableDetailedLogLine)
                {
                    parameter = "Parameters - dealercode:" + dealercode + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "createdby:" + createdby + System.Environment.NewLine +
                    "modifiedby:" + modifiedby + System.Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_START, parameter, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null) DataManager = new DataManager();
                var dbProperty = ExtendDBProperties.SAVE_APP_CONFIGS;
                // GetProperties gives the public properties of the runtime type of appConfig, in
                // no guaranteed order. A null appConfig throws here and goes to the catch block.
                foreach (PropertyInfo propertyInfo in appConfig.GetType().GetProperties())
                {
                    // Properties whose value is null produce no SetData call, so nothing is
                    // written for them.
                    if (propertyInfo.GetValue(appConfig, null) != null)
                    {
                        objParameters = new Dictionary<string, object>();

                        // A dictionary-valued property is flattened: each entry becomes its own
                        // row keyed by the entry key, not the property name. For example, a
                        // property holding {"A":"1","B":"2"} makes two SetData calls with
                        // CONFIG_KEY "A" and then "B". The cast on the next line requires exactly
                        // Dictionary<string,string>; any other dictionary type throws there, and
                        // the save aborts through the catch block.
                        if (typeof(IDictionary).IsAssignableFrom(propertyInfo.GetValue(appConfig, null).GetType()))
                        {
                            foreach (KeyValuePair<string, string> value in (Dictionary<string, string>)propertyInfo.GetValue(appConfig, null))
                            {
                                // A new dictionary for each entry is needed because Dictionary.Add
                                // throws on a key that is already present.
                                objParameters = new Dictionary<string, object>();
                                objParameters.Add(ExtendDBParameters.CONFIG_KEY, value.Key);
                                objParameters.Add(ExtendDBParameters.CONFIG_VALUE, value.Value);
                                objParameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
                                objParameters.Add(ExtendDBParameters.CREATEDBY, createdby);
                                // Both timestamps come from separate UtcNow reads formatted by
                                // ToString with the current culture, so the text format depends on
                                // the thread culture. The two values can differ by a few ticks.
                                objParameters.Add(ExtendDBParameters.CREATEDDATE, System.DateTime.UtcNow.ToString());
                                objParameters.Add(ExtendDBParameters.MODIFIEDON, System.DateTime.UtcNow.ToString());
                                objParameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                                // Each entry is a separate SetData call. If a later call throws,
                                // this method does nothing to undo rows already sent.
                                DataManager.SetData(dbProperty, objParameters);
                                retVal = 1;
                            }
                        }
                        else
                        {
                            // For a scalar property, the property name becomes the key and the raw
                            // value object is passed through unconverted. For example, a property
                            // named Timeout holding 30 sends CONFIG_KEY "Timeout" and CONFIG_VALUE
                            // 30 as an int.
                            objParameters.Add(ExtendDBParameters.CONFIG_KEY, propertyInfo.Name);
                            objParameters.Add(ExtendDBParameters.CONFIG_VALUE, propertyInfo.GetValue(appConfig, null));
                            objParameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
                            objParameters.Add(ExtendDBParameters.CREATEDBY, createdby);
                            objParameters.Add(ExtendDBParameters.CREATEDDATE, System.DateTime.UtcNow.ToString());
                            objParameters.Add(ExtendDBParameters.MODIFIEDON, System.DateTime.UtcNow.ToString());
                            objParameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                            DataManager.SetData(dbProperty, objParameters);
                            // Set after each successful call, so retVal becomes 1 as soon as any
                            // row is sent. It stays 0 only if every property was null or every
                            // dictionary was empty.
                            retVal = 1;
                        }
                    }
                }
                if (enableDetailedLogLine)
                {
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (parameter == string.Empty)
                {
                    parameter = "Parameters - dealercode:" + dealercode + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "createdby:" + createdby + System.Environment.NewLine +
                    "modifiedby:" + modifiedby + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_EXCEPTION, parameter, string.Empty, ex.Message, ex.StackTrace);
                retVal = 0;
                throw;
            }
            return retVal;
        }
        /// <summary>
        /// Saves logo images for one dealer, company, service center and logo type. Only dictionary
        /// properties of appLogo are written, with one row per entry, and each entry value is
        /// decoded from Base64 into bytes. Returns 1 if any row was sent and 0 otherwise.
        /// </summary>
        public int SaveApplicationLogo(ApplicationLogo appLogo, string dealercode, string company, string createdby, string modifiedby,string servicecenter, string logotype,string userid)
        {
            int retVal = 0;
            Dictionary<string, object> objParameters;
            string methodBaseName = className + MethodBase.GetCurrentMethod().Name;
            string parameter = string.Empty;
            string stepNo = string.Empty;
            try
            {
                bool enableDetailedLogLine = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableDetailedLogLine)
                {
                    parameter = "Parameters - userid:" + userid + System.Environment.NewLine +
                    "dealercode:" + dealercode + System.Environment.NewLine +
                    "createdby:" + createdby + System.Environment.NewLine +
                    "modifiedby:" + modifiedby + System.Environment.NewLine +
                    "company:" + company + System.Environment.NewLine +
                    "servicecenter:" + servicecenter + System.Environment.NewLine +
                    "logotype:" + logotype + System.Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_START, parameter, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null) DataManager = new DataManager();
                var dbProperty = ExtendDBProperties.SAVE_APP_LOGOS;
                foreach (PropertyInfo propertyInfo in appLogo.GetType().GetProperties())
                {
                    if (propertyInfo.GetValue(appLogo, null) != null)
                    {
                        objParameters = new Dictionary<string, object>();
                        // Only a runtime type of exactly Dictionary<string,string> passes, because
                        // the equality test is decisive. Scalar properties, other dictionary types
                        // and subclasses are all skipped with no error.
                        if (typeof(IDictionary).IsAssignableFrom(propertyInfo.GetValue(appLogo, null).GetType()) &&
                            propertyInfo.GetValue(appLogo, null).GetType() == typeof(Dictionary<string, string>))
                        {
                            foreach (KeyValuePair<string, string> value in (Dictionary<string, string>)propertyInfo.GetValue(appLogo, null))
                            {
                                objParameters = new Dictionary<string, object>();
                                objParameters.Add(ExtendDBParameters.LOGO_KEY, value.Key);
                                // GetBytes turns the Base64 text into a byte array. A null or
                                // empty value stores null, and invalid Base64 throws a
                                // FormatException that goes to the catch block, leaving earlier
                                // entries already sent.
                                objParameters.Add(ExtendDBParameters.LOGO_VALUE, GetBytes(value.Value));
                                objParameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
                                objParameters.Add(ExtendDBParameters.CREATEDBY, createdby);
                                objParameters.Add(ExtendDBParameters.CREATEDDATE, System.DateTime.UtcNow.ToString());
                                objParameters.Add(ExtendDBParameters.MODIFIEDON, System.DateTime.UtcNow.ToString());
                                objParameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                                // Company, logo type and service center are the same for every
                                // entry in this call. These are the same keys GetApplicationLogo
                                // filters on.
                                objParameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                                objParameters.Add(ExtendDBParameters.LOGO_TYPE, logotype);
                                objParameters.Add(ExtendDBParameters.SERVICECENTER_CODE, servicecenter);
                                DataManager.SetData(dbProperty, objParameters);
                                retVal = 1;
                            }
                        }
                    }
                }
                if (enableDetailedLogLine)
                {
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (parameter == string.Empty)
                {
                    parameter = "Parameters - userid:" + userid + System.Environment.NewLine +
                    "dealercode:" + dealercode + System.Environment.NewLine +
                    "createdby:" + createdby + System.Environment.NewLine +
                    "modifiedby:" + modifiedby + System.Environment.NewLine +
                    "company:" + company + System.Environment.NewLine +
                    "servicecenter:" + servicecenter + System.Environment.NewLine +
                    "logotype:" + logotype + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_EXCEPTION, parameter, string.Empty, ex.Message, ex.StackTrace);
                retVal = 0;
                throw;
            }
            return retVal;
        }
        /// <summary>
        /// Looks up the dealer code rows linked to a user id. Here the id is both the query
        /// parameter and the tracing key.
        /// </summary>
        public DataSet GetDealerCode(string userid)
        {
            DataSet dataset = null;
            string methodBaseName = className + MethodBase.GetCurrentMethod().Name;
            string parameter = string.Empty;
            string stepNo = string.Empty;
            try
            {
                bool enableDetailedLogLine = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableDetailedLogLine)
                {
                    parameter = "Parameters - userid:" + userid + System.Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_START, parameter, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null) DataManager = new DataManager();
                var dbProperty = ExtendDBProperties.GET_DEALERCODEBYUSERID;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_ID, userid);
                dataset = DataManager.GetData(dbProperty, parameters);
                if (enableDetailedLogLine)
                {
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (parameter == string.Empty)
                {
                    parameter = "Parameters - userid:" + userid + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_EXCEPTION, parameter, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return dataset;

        }

        /// <summary>
        /// Reads the form master list with no parameters and no logging. The catch only rethrows,
        /// so errors reach the caller without a log entry.
        /// </summary>
        public DataSet GetFormMasterData()
        {
            DataSet dataset = null;
            try
            {
                if (DataManager == null) DataManager = new DataManager();
                var dbProperty = ExtendDBProperties.GET_FORM_MASTER;
                dataset = DataManager.GetData(dbProperty);

            }
            catch (Exception)
            {
                throw;
            }

            return dataset;

        }
        /// <summary>
        /// Reads logos by the same dealer, company, logo type and service center keys that
        /// SaveApplicationLogo writes. userid is used only for tracing.
        /// </summary>
        public DataSet GetApplicationLogo(string dealercode, string company, string servicecenter, string logotype,string userid)
        {
            DataSet dataset = null;
            string methodBaseName = className + MethodBase.GetCurrentMethod().Name;
            string parameter = string.Empty;
            string stepNo = string.Empty;
            try
            {
                bool enableDetailedLogLine = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableDetailedLogLine)
                {
                    parameter = "Parameters - dealercode:" + dealercode + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "company:" + company + System.Environment.NewLine +
                    "servicecenter:" + servicecenter + System.Environment.NewLine +
                    "logotype:" + logotype + System.Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_START, parameter, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null) DataManager = new DataManager();
                var dbProperty = ExtendDBProperties.GET_APPLICATIONLOGO;
                // A fresh dictionary replaces the shared field, so no parameters from an earlier
                // read are sent with this one.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                parameters.Add(ExtendDBParameters.LOGO_TYPE, logotype);
                parameters.Add(ExtendDBParameters.SERVICECENTER_CODE, servicecenter);
                dataset = DataManager.GetData(dbProperty, parameters);
                if (enableDetailedLogLine)
                {
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (parameter == string.Empty)
                {
                    parameter = "Parameters - dealercode:" + dealercode + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "company:" + company + System.Environment.NewLine +
                    "servicecenter:" + servicecenter + System.Environment.NewLine +
                    "logotype:" + logotype + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_EXCEPTION, parameter, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }

            return dataset;

        }
        /// <summary>
        /// Reads application information for a dealer and company. Like GetFormMasterData, it has
        /// no tracing, and errors are rethrown without being logged.
        /// </summary>
        public DataSet GetAppInformation(string dealercode, string company)
        {
            DataSet dataset = null;
            try
            {
                if (DataManager == null) DataManager = new DataManager();
                var dbProperty = ExtendDBProperties.GET_APP_INFORMATION;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                dataset = DataManager.GetData(dbProperty, parameters);
            }
            catch (Exception)
            {
                throw;
            }

            return dataset;

        }
        /// <summary>
        /// Reads notification settings. activityid is sent as FORMMASTERID and serviceofficecode as
        /// SERVICECENTER_CODE, the same keys SaveNotificationInfo fills from Notification.Activity
        /// and its serviceofficecode argument.
        /// </summary>
        public DataSet GetNotificationInfo(string dealercode, string company, string activityid, string serviceofficecode, string userid)
        {
            DataSet dataset = null;
            string methodBaseName = className + MethodBase.GetCurrentMethod().Name;
            string parameter = string.Empty;
            string stepNo = string.Empty;
            try
            {
                bool enableDetailedLogLine = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableDetailedLogLine)
                {
                    parameter = "Parameters - dealercode:" + dealercode + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "company:" + company + System.Environment.NewLine +
                    "Activityid:" + activityid + System.Environment.NewLine +
                    "serviceofficecode:" + serviceofficecode + System.Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_START, parameter, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null) DataManager = new DataManager();
                var dbProperty = ExtendDBProperties.GET_NOTIFICATION_INFO;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                parameters.Add(ExtendDBParameters.FORMMASTERID, activityid);
                parameters.Add(ExtendDBParameters.SERVICECENTER_CODE, serviceofficecode);
                dataset = DataManager.GetData(dbProperty, parameters);
                if (enableDetailedLogLine)
                {
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (parameter == string.Empty)
                {
                    parameter = "Parameters - dealercode:" + dealercode + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "company:" + company + System.Environment.NewLine +
                    "Activityid:" + activityid + System.Environment.NewLine +
                    "serviceofficecode:" + serviceofficecode + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_EXCEPTION, parameter, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return dataset;

        }
        /// <summary>
        /// Writes one notification row per list item, each tagged with the dealer, company, service
        /// office and audit fields. Returns 1 if at least one row was sent. A null or empty list
        /// sends nothing and returns 0.
        /// </summary>
        public int SaveNotificationInfo(List<Notification> notificationlist, string dealercode, string createdby, string modifiedby, string company, string serviceofficecode, string userid)
        {
            int retVal = 0;
            Dictionary<string, object> objParameters;
            string methodBaseName = className + MethodBase.GetCurrentMethod().Name;
            string parameter = string.Empty;
            string stepNo = string.Empty;
            try
            {
                bool enableDetailedLogLine = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableDetailedLogLine)
                {
                    parameter = "Parameters - userid:" + userid + System.Environment.NewLine +
                    "dealercode:" + dealercode + System.Environment.NewLine +
                    "createdby:" + createdby + System.Environment.NewLine +
                    "modifiedby:" + modifiedby + System.Environment.NewLine +
                    "company:" + company + System.Environment.NewLine +
                    "serviceofficecode:" + serviceofficecode + System.Environment.NewLine; 
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_START, parameter, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null) DataManager = new DataManager();
                var dbProperty = ExtendDBProperties.SAVE_NOTIFICATION_INFO;
                // A null list is treated like an empty one: the loop is skipped and retVal stays
                // 0.
                if (notificationlist != null)
                {
                    foreach (Notification notification in notificationlist)
                    {
                        objParameters = new Dictionary<string, object>();
                        // EmailAddressTo, EmailAddressCC and SMSNumber each have ToString called
                        // on them, so each must be non-null. A null one throws, which is logged
                        // and rethrown, after earlier items in the list have already been sent.
                        objParameters.Add(ExtendDBParameters.EMAIL_TO, notification.EmailAddressTo.ToString());
                        objParameters.Add(ExtendDBParameters.EMAIL_CC, notification.EmailAddressCC.ToString());
                        objParameters.Add(ExtendDBParameters.SMS_NUMBER, notification.SMSNumber.ToString());
                        // Activity is stored under FORMMASTERID, which links each notification to
                        // a form. This is the value GetNotificationInfo filters on through
                        // activityid.
                        objParameters.Add(ExtendDBParameters.FORMMASTERID, notification.Activity);
                        objParameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
                        objParameters.Add(ExtendDBParameters.CREATEDBY, createdby);
                        objParameters.Add(ExtendDBParameters.CREATEDDATE, System.DateTime.UtcNow.ToString());
                        objParameters.Add(ExtendDBParameters.MODIFIEDON, System.DateTime.UtcNow.ToString());
                        objParameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                        objParameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                        objParameters.Add(ExtendDBParameters.SERVICECENTER_CODE, serviceofficecode);
                        // CountryCode is passed as is, without ToString, unlike the three address
                        // fields above.
                        objParameters.Add(ExtendDBParameters.COUNTRY_CODE, notification.CountryCode);
                        DataManager.SetData(dbProperty, objParameters);
                        retVal = 1;
                    }                   
                }
                if (enableDetailedLogLine)
                {
                    LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (parameter == string.Empty)
                {
                    parameter = "Parameters - userid:" + userid + System.Environment.NewLine +
                    "dealercode:" + dealercode + System.Environment.NewLine +
                    "createdby:" + createdby + System.Environment.NewLine +
                    "modifiedby:" + modifiedby + System.Environment.NewLine +
                    "company:" + company + System.Environment.NewLine +
                    "serviceofficecode:" + serviceofficecode + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodBaseName, LoggingConstants.MSG_METHOD_EXCEPTION, parameter, string.Empty, ex.Message, ex.StackTrace);
                retVal = 0;
                throw;
            }
            return retVal;
        }
        /// <summary>
        /// Reads the country dialing code list with no parameters and no logging. Exceptions are
        /// rethrown unchanged.
        /// </summary>
        public DataSet GetAllCountryCode()
        {
            DataSet dataset = null;
            try
            {
                if (DataManager == null) DataManager = new DataManager();
                var dbProperty = ExtendDBProperties.GET_COUNTRYDAILING_CODE;
                dataset = DataManager.GetData(dbProperty);
            }
            catch (Exception)
            {
                throw;
            }

            return dataset;

        }
        /// <summary>
        /// Decodes Base64 text into raw bytes. For example, "AQID" gives {1, 2, 3}.
        /// </summary>
        private static byte[] GetBytes(string str)
        {
            // Null and "" both map to null instead of an empty array, so a missing logo is stored
            // as null. Any other text must be valid Base64, or FromBase64String throws a
            // FormatException.
            if (str != null && str != "")
                return System.Convert.FromBase64String(str);
            else
                return null;
        }
    }
}
