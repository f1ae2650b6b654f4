/*
 * Writes one error-log record to a SQL database through a stored procedure and returns the
 * procedure's result as an integer. The exception and request details go in as values, while the
 * error ID travels separately as a search-criteria parameter.
 */
using System;
using System.Collections.Generic;
using MELNELIN.eInspection.Data.Entities;

namespace MELNELIN.Exception.Data
{
    public class ExceptionDBHelper
    {
        /// <summary>
        /// Created on the first call and then reused by later calls on the same helper instance.
        /// </summary>
        private DataManager DataManager;
        private Dictionary<string, object> parameters;

        public int AddErrorDetails(string ErrorID, string ExceptionMessage, string ExceptionStackTrace, string ExceptionSource,
            string ExceptionTargetSite, string userid, string ExceptionType, string ReferrerFormData, string Source,
            string DealerCode, string UserAgent, string Referrer, string QueryStringData)
        {
            string execOutput = string.Empty;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                

                string storedProc = ExtendDBProperties.SAVE_ERROR_LOG;

                Dictionary<string, object> parameters = new Dictionary<string, object>();
                Dictionary<string, object> searchCriteriaParameters = new Dictionary<string, object>();

                parameters.Add(ExtendDBParameters.REFERRER, Referrer);
                parameters.Add(ExtendDBParameters.REFERRER_FORM_DATA, ReferrerFormData);
                parameters.Add(ExtendDBParameters.QUERY_STRING_DATA, QueryStringData);

                parameters.Add(ExtendDBParameters.SOURCE, ExceptionSource);
                parameters.Add(ExtendDBParameters.MESSAGE, ExceptionMessage);
                parameters.Add(ExtendDBParameters.STACK_TRACE, ExceptionStackTrace);
                parameters.Add(ExtendDBParameters.TARGET_SITE, ExceptionTargetSite);
                parameters.Add(ExtendDBParameters.MSG_TYPE, ExceptionType);
                // The same ExceptionType value is sent under both the message-type and
                // exception-type keys.
                parameters.Add(ExtendDBParameters.EXCEPTION_TYPE, ExceptionType);
                parameters.Add(ExtendDBParameters.APPLICATION_LAYER, Source);
                parameters.Add(ExtendDBParameters.DEALER_CODE, DealerCode);
                parameters.Add(ExtendDBParameters.CREATEDBY, userid);
                // The creation time is taken here in UTC, not supplied by the caller.
                parameters.Add(ExtendDBParameters.CREATEDDATE, DateTime.UtcNow);
                parameters.Add(ExtendDBParameters.USER_AGENT, UserAgent);

                // ErrorID is kept out of the value set and passed as the criteria argument of
                // SetData.
                searchCriteriaParameters.Add(ExtendDBParameters.ERROR_ID, ErrorID);

                object results = DataManager.SetData(storedProc, parameters, searchCriteriaParameters, DataBaseType.SQL);

                // A null result would throw here, before any conversion.
                execOutput = results.ToString();
            }
            catch (System.Exception)
            {
                // Rethrowing keeps the original stack trace, so database failures reach the caller
                // unchanged.
                throw;
            }
            // A result whose text is not an integer, such as "abc", makes Convert.ToInt32 throw
            // FormatException.
            return Convert.ToInt32(execOutput);
        }

    }
}
