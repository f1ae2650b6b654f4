/*
 * Reads email data for CMS screens from a database and saves notification authorization settings.
 * Each public method wraps one named query from ExtendDBProperties and runs the same steps: decide
 * whether to trace, create the shared DataManager if needed, fill a parameter dictionary, call
 * GetData or SetData against the Application or Default database, then log the end. The
 * DataManager and parameters fields are instance state, so calls on one instance reuse one
 * DataManager. Any exception is logged with the call's arguments and rethrown. The two
 * company-list methods run one query per company and merge the results into one DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using MELNELIN.eInspection.Data.Entities;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;

namespace MELNELIN.Email.Data
{
    /// <summary>
    /// Methods may be called in any order. The first call on an instance creates the DataManager,
    /// and later calls reuse it.
    /// </summary>
    public class EmailTemplate
    {
        #region<<<<Global Declaration>>>>
        /// <summary>
        /// Prefix for every log entry's method name. It is joined with no separator, so GetTemplate
        /// logs as "EmailTemplateGetTemplate".
        /// </summary>
        private static string className = "EmailTemplate";
        /// <summary>
        /// Created by the first method call that finds it null, then kept and reused for the life
        /// of this instance.
        /// </summary>
        private DataManager DataManager;
        /// <summary>
        /// Each read method replaces this with a fresh dictionary before its query.
        /// SaveNotificationAuthorization declares a local of the same name instead, so it never
        /// touches this field.
        /// </summary>
        Dictionary<string, object> parameters;
        #endregion
        #region methods

        /// <summary>
        /// Method used to Email Template Table (For CMS)
        /// </summary>
        /// <param name="string">body_type</param>
        /// <param name="string">body</param>
        /// <param name="string">dealercode</param>
        /// <returns>DataSet</returns>
        public DataSet GetTemplate(string body, string dealercode, string bodytype, string userid)
        {
            DataSet DataSetResult = null;
            // GetCurrentMethod reflects on the running method, so the logged name follows the
            // method's actual name, e.g. "EmailTemplate" + "GetTemplate".
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameterValue = string.Empty;
            string strIsMsg = string.Empty;
            try
            {
                // Tracing is on only when logging is enabled globally and this user is marked for
                // trace logging. Because of &&, GetEmpForTraceLog is not called when EnableLog is
                // false. The call sits inside try, so a failure there is logged and rethrown like
                // a query failure.
                bool traceflag = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceflag)
                {
                    // The parameter text is built only when tracing. The catch block rebuilds it
                    // if it is still empty.
                    parameterValue = "Parameters - body:" + body + Environment.NewLine
                       + "userid:" + userid + Environment.NewLine
                                                 + "dealercode:" + dealercode + Environment.NewLine
                                                 + "bodytype:" + bodytype + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValue, "", "", "");

                }
                // Every method repeats this null check, so any of them can safely be the first
                // call on a new instance.
                if (DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string SqlQuery = ExtendDBProperties.GET_EMAIL_TEMPLATE;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.BODY_CODE, body);
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                parameters.Add(ExtendDBParameters.BODY_TYPE, bodytype);
                // Sends the body, dealer code and body type as named parameters to the template
                // query on the Application database. The DataSet comes back as is, with no check
                // on its tables or rows.
                DataSetResult = DataManager.GetData(SqlQuery, parameters, DataBaseType.Application);
                if (traceflag)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (Exception oEx)
            {
                // parameterValue is still empty here when tracing was off or the failure came
                // before the start entry was built. Rebuilding it means every exception entry
                // carries the call's arguments.
                if (parameterValue == string.Empty)
                {
                    parameterValue = "Parameters - body:" + body + Environment.NewLine
                                                + "userid:" + userid + Environment.NewLine
                                                 + "dealercode:" + dealercode + Environment.NewLine
                                                 + "bodytype:" + bodytype + Environment.NewLine;

                }
                // Exception entries are written whether or not tracing is on, and they include the
                // message and stack trace.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterValue, "", oEx.Message, oEx.StackTrace);
                // A bare throw rethrows the original exception with its stack trace. The return
                // below is reached only on success, and the end entry is not logged on failure.
                throw;
            }

            return (DataSetResult);
        }
    /// <summary>
        /// Method used to DealerCode By Email(For CMS)
        /// </summary>
        /// <param name="string">username</param>
        /// <param name="string">email</param>
        /// <returns>DataSet</returns>
        public DataSet GetDealerCode(string username, string emailid)
        {
            DataSet DataSetResult = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameterValue = string.Empty;
            string strIsMsg = string.Empty;
            try
            {
                bool traceflag = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (traceflag)
                {
                    parameterValue = "Parameters - username:" + username + Environment.NewLine
                                                 + "emailid:" + emailid + Environment.NewLine;
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_START, parameterValue, "", "", "");

                }
                if (DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string SqlQuery = ExtendDBProperties.GET_DEALER_CODE;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_NAME, username);
                parameters.Add(ExtendDBParameters.EMAIL_ID, emailid);
                // Looks up by both user name and email id on the Application database. Both values
                // go into the dictionary as given, with no check first.
                DataSetResult = DataManager.GetData(SqlQuery, parameters, DataBaseType.Application);
                if (traceflag)
                {
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (Exception oEx)
            {
                if (parameterValue == string.Empty)
                {
                    parameterValue = "Parameters - username:" + username + Environment.NewLine
                                                  + "emailid:" + emailid + Environment.NewLine;

                }
                LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterValue, "", oEx.Message, oEx.StackTrace);
                throw;
            }

            return (DataSetResult);
        }
    /// <summary>
        /// Method used to get Employee Details (For CMS)
        /// </summary>
        /// <param name="string">username</param>
        /// <param name="string">dealercode</param>
        /// <returns>DataSet</returns>
        public DataSet GetEmployeeDetails(string username, string dealercode)
        {
            DataSet DataSetResult = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameterValue = string.Empty;
            string strIsMsg = string.Empty;
            try
            {
                 
                // The trace decision is keyed on username here, whereas the methods that take a
                // userid argument use that instead.
                bool traceflag = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (traceflag)
                {
                    parameterValue = "Parameters - username:" + username + Environment.NewLine
                                                 + "dealercode:" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_START, parameterValue, "", "", "");

                }
                if (DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string SqlQuery = ExtendDBProperties.GET_EMPLOYEEDETAILS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_NAME, username);
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                if (DataSetResult == null)
                {
                    DataSetResult = DataManager.GetData(SqlQuery, parameters, DataBaseType.Application);
                }
                if (traceflag)
                {
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (Exception oEx)
            {
                if (parameterValue == string.Empty)
                {
                    parameterValue = "Parameters - username:" + username + Environment.NewLine
                                                  + "dealercode:" + dealercode + Environment.NewLine;

                }
                LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterValue, "", oEx.Message, oEx.StackTrace);
                throw;
            }

            return (DataSetResult);
        }
        /// <summary>
        /// Method used to get Recipients.
        /// </summary>
        /// <param name="string">servicecenter</param>
        /// <returns>DataSet</returns>
        public DataSet GetRecipients(string servicecenter, List<string> companylist, string userid)
        {
            DataSet DataSetResult = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameterValue = string.Empty;
            string strIsMsg = string.Empty;
            try
            {
                 
                bool traceflag = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceflag)
                {
                    // Only the first company is written to the log. For example, a list of "A","B"
                    // logs "companylist:A", and a null or empty list logs an empty value.
                    parameterValue = "Parameters - servicecenter:" + servicecenter + Environment.NewLine
                     + "userid:" + userid + Environment.NewLine
                                                 + "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValue, "", "", "");

                }
                if (DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string SqlQuery = ExtendDBProperties.GET_MAIL_RECIPIENTS;
                parameters = new Dictionary<string, object>();
                // The employee number is always sent as an empty string. Only the service center
                // and the company vary between calls.
                parameters.Add(ExtendDBParameters.EMPLOYEENO, "");
                parameters.Add(ExtendDBParameters.SERVICECENTER, servicecenter);
                // With a null or empty company list no query runs, and the method returns null
                // rather than an empty DataSet, so callers must check for null.
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (var item in companylist)
                    {
                        // One dictionary is reused across iterations. When no "@CompanyName" entry
                        // exists, the current company is added under
                        // ExtendDBParameters.COMPANY_NAME; otherwise the "@CompanyName" entry is
                        // overwritten. The service center and employee number entries stay as set
                        // above.
                        if (!parameters.ContainsKey("@CompanyName"))
                        {
                            parameters.Add(ExtendDBParameters.COMPANY_NAME, item);
                        }
                        else
                        {
                            parameters["@CompanyName"] = item;
                        }
                        // The first company's result becomes the returned DataSet, and each later
                        // company's result is merged into it. For companies "A" and "B", the query
                        // runs twice on the Default database and B's tables are folded into A's.
                        if (DataSetResult == null)
                        {
                            DataSetResult = DataManager.GetData(SqlQuery, parameters, DataBaseType.Default);
                        }
                        else
                        {
                            // DataSet.Merge matches tables by name. Rows with matching primary
                            // keys are combined and other rows are appended, so recipients
                            // repeated across companies collapse only when the returned tables
                            // carry a primary key.
                            DataSetResult.Merge(DataManager.GetData(SqlQuery, parameters, DataBaseType.Default));
                        }
                    }

                   
                }
                if (traceflag)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (Exception oEx)
            {
                if (parameterValue == string.Empty)
                {
                    parameterValue = "Parameters - servicecenter:" + servicecenter + Environment.NewLine
                                                 + "userid:" + userid + Environment.NewLine
                                                 + "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;

                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterValue, "", oEx.Message, oEx.StackTrace);
                throw;
            }

            // Null when the company list was null or empty; otherwise the merged results of all
            // the per-company queries.
            return (DataSetResult);
        }

        public DataSet GetCustomerinfo(string customercode, List<string> companylist, string userid)
        {
            DataSet DataSetResult = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string  parameterValue = string.Empty;
            string strIsMsg = string.Empty;
            try
            {
                 
                bool traceflag = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceflag)
                {
                    parameterValue = "Parameters - customercode:" + customercode + Environment.NewLine
                    + "userid:" + userid + Environment.NewLine
                                            + "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValue, "", "", "");

                }
                if (DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string SqlQuery = ExtendDBProperties.GET_CUSTOMER_MAILID;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                // Same per-company loop as GetRecipients, but each query is keyed only by customer
                // code and company. A null or empty list leaves the result null.
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (var item in companylist)
                    {
                        if (!parameters.ContainsKey("@CompanyName"))
                        {
                            parameters.Add(ExtendDBParameters.COMPANY_NAME, item);
                        }
                        else
                        {
                            parameters["@CompanyName"] = item;
                        }
                        if (DataSetResult == null)
                        {
                            DataSetResult = DataManager.GetData(SqlQuery, parameters, DataBaseType.Default);
                        }
                        else
                        {
                            DataSetResult.Merge(DataManager.GetData(SqlQuery, parameters, DataBaseType.Default));
                        }
                    }
                }
                if (traceflag)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (Exception oEx)
            {
                if (parameterValue == string.Empty)
                {
                    parameterValue = "Parameters - customercode:" + customercode + Environment.NewLine
                            + "userid:" + userid + Environment.NewLine
                                            + "companylist:" + (companylist != null && companylist.Count > 0 ? companylist[0] : string.Empty) + Environment.NewLine;

                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterValue, "", oEx.Message, oEx.StackTrace);
                throw;
            }

            // Holds the customer rows merged across every listed company, or null if no company
            // was given.
            return (DataSetResult);
        }
        /// <summary>
        /// Method used to Notification List(For CMS)
        /// </summary>
        /// <param name="string">dealercode</param>
        /// <returns>DataSet</returns>
        public DataSet GetNotificationAuthorization(string dealercode, string athorizedperson, string activity, string userid)
        {
            DataSet DataSetResult = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameterValue = string.Empty;
            string strIsMsg = string.Empty;
            try
            {
                 

                bool traceflag = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (traceflag)
                {
                    parameterValue = "Parameters - dealercode:" + dealercode + Environment.NewLine
                + "userid:" + userid + Environment.NewLine
                                        + "authorizedperson:" + athorizedperson + Environment.NewLine
                                        + "activity:" + activity + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValue, "", "", "");

                }
                if (DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string SqlQuery = ExtendDBProperties.GET_NOTIFICATION_AUTHORIZATION;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                // The activity argument is sent under the FORMMASTERID parameter name. The
                // dictionary order (dealer, activity, authorized person) differs from the
                // signature's order.
                parameters.Add(ExtendDBParameters.FORMMASTERID, activity);
                parameters.Add(ExtendDBParameters.AUTHORIZED_PERSON, athorizedperson);
                if (DataSetResult == null)
                {
                    // A single query on the Application database, whose DataSet is returned as is.
                    DataSetResult = DataManager.GetData(SqlQuery, parameters, DataBaseType.Application);
                }
                else
                {
                    DataSetResult.Merge(DataManager.GetData(SqlQuery, parameters, DataBaseType.Application));
                }
                if (traceflag)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (Exception oEx)
            {
                if (parameterValue == string.Empty)
                {
                    parameterValue = "Parameters - dealercode:" + dealercode + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                        + "authorizedperson:" + athorizedperson + Environment.NewLine
                                        + "activity:" + activity + Environment.NewLine;

                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterValue, "", oEx.Message, oEx.StackTrace);
                throw;
            }

            return (DataSetResult);
        }
    /// <summary>
        /// Method used to save Notification Authorization (For CMS)
        /// </summary>
        /// <param name="string">dealercode</param>
        /// <param name="string">username</param>
        /// <returns>int</returns>
        public int SaveNotificationAuthorization(string dealercode, List<NotificationAuthorization> notificationauthorizationlist, string username)
        {
            int intvalue = 0;
            // This local hides the instance field of the same name, so saving never changes the
            // dictionary left behind by the read methods.
            Dictionary<string, object> parameters;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameterValue = string.Empty;
            string strIsMsg = string.Empty;
            try
            {
                 
                bool traceflag = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (traceflag)
                {
                    parameterValue = "Parameters - username:" + username + Environment.NewLine
                                                 + "dealercode:" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_START, parameterValue, "", "", "");

                }
                if (DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string SqlQuery = ExtendDBProperties.SAVE_NOTIFICATION_AUTHORIZATION;
                // A null list skips the loop, and so does an empty one; in both cases the method
                // returns 0 without touching the database.
                if (notificationauthorizationlist != null)
                {
                    // Each authorization item is written by its own SetData call, in list order. A
                    // failure on one item stops the loop and rethrows, and this method does
                    // nothing to undo the items already written.
                    foreach (NotificationAuthorization notificationauthorization in notificationauthorizationlist)
                    {
                        // A fresh dictionary per item keeps each row's values separate. Reusing
                        // one dictionary would make the repeated Add calls throw on duplicate
                        // keys.
                        parameters = new Dictionary<string, object>();
                        parameters.Add(ExtendDBParameters.FORMMASTERID, notificationauthorization.Activity);
                        parameters.Add(ExtendDBParameters.IS_ALLOW_TO_GET_MAIL, notificationauthorization.IsAllowToGetMail);
                        parameters.Add(ExtendDBParameters.IS_ALLOW_TO_GET_SMS, notificationauthorization.IsAllowToGetSMS);
                        parameters.Add(ExtendDBParameters.AUTHORIZED_PERSON, notificationauthorization.AuthorizedPerson);
                        parameters.Add(ExtendDBParameters.MODIFIED_BY, username);
                        // The caller's username is sent as both the creator and the modifier of
                        // every row.
                        parameters.Add(ExtendDBParameters.CREATEDBY, username);
                        // The timestamps are UTC, but ToString() formats them under the current
                        // culture, so the text format depends on the server's culture settings.
                        // Each line reads the clock separately, so the created and modified values
                        // can differ slightly.
                        parameters.Add(ExtendDBParameters.CREATEDDATE, DateTime.UtcNow.ToString());
                        parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.UtcNow.ToString());
                        parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                        DataManager.SetData(SqlQuery, parameters, DataBaseType.Application);
                        // Set after each successful write, so the result is 1 when at least one
                        // item was saved and 0 when the list was null or empty.
                        intvalue = 1;
                    }
                }
                if (traceflag)
                {
                    LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");

                }
            }
            catch (Exception oEx)
            {
                if (parameterValue == string.Empty)
                {
                    parameterValue = "Parameters - username:" + username + Environment.NewLine
                                                  + "dealercode:" + dealercode + Environment.NewLine;

                }
                LogUtility.AddLogDetails(username, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterValue, "", oEx.Message, oEx.StackTrace);
                intvalue = 0;
                throw;
            }

            // Returns 1 or 0 as above. On failure the exception propagates and no value is
            // returned.
            return (intvalue);
        }
        #endregion    
    }
}
