/*
 * Business layer over the error-log store: it reads paged error records into ErrorInfo objects and
 * saves new error records. All methods share one data-layer object, held in a field and created by
 * whichever method runs first. Reading turns a where-clause list into an SQL filter fragment, maps
 * the rows of the first result table, and stamps each item with a total count taken from the
 * second table. Saving accepts either an Exception, which is converted to an ErrorInfo, or an
 * ErrorInfo, and passes its thirteen values to the data layer, which returns the error id as a
 * string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MELNELIN.ExceptionHandler.Data;
using MELNELIN.eSales.Entities;
using System.Data;

namespace MELNELIN.ExceptionHandler.Business
{
    public class ExceptionManager
    {
        /// <summary>
        /// Stays null until the first call to GetAllException or a SaveException overload, then is
        /// reused for the life of this manager.
        /// </summary>
        ExceptionHandler.Data.ExceptionHandler ExceptionData = null;

        public List<ErrorInfo> GetAllException(string pagenumber, string pagesize, WhereClauseList whereclause, string orderby)
        {
            List<ErrorInfo> exceptionList = null;
            DataSet ds = null;
            try
            {
                if (ExceptionData == null)
                    ExceptionData = new ExceptionHandler.Data.ExceptionHandler();
                ds = ExceptionData.GetAllException(pagenumber, pagesize, GetQueryString(whereclause), orderby);
                // If the first table has no rows, the method returns null rather than an empty
                // list, so callers must check for null.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    int totalRecords = 0;
                    // The second table's first cell is the total record count across all pages. It
                    // stays 0 when that table has no rows.
                    if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                        totalRecords = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                    exceptionList = new List<ErrorInfo>();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        ErrorInfo exc = new ErrorInfo();
                        // Columns are read by name and turned into strings, so a database null
                        // becomes an empty string.
                        exc.ErrorID = dr["ErrorID"].ToString();
                        exc.Referrer = dr["Referrer"].ToString();
                        exc.ReferrerFormData = dr["ReferrerFormData"].ToString();
                        exc.QueryStringData = dr["QueryStringData"].ToString();
                        exc.Source = dr["Source"].ToString();
                        exc.Message = dr["Message"].ToString();
                        exc.StackTrace = dr["StackTrace"].ToString();
                        exc.TargetSite = dr["TargetSite"].ToString();
                        exc.MsgType = dr["MsgType"].ToString();
                        exc.ExceptionType = dr["ExceptionType"].ToString();
                        exc.ApplicationLayer = dr["ApplicationLayer"].ToString();
                        exc.CreatedBy = dr["CreatedBy"].ToString();
                        exc.CreatedByUser = dr["CreatedByUser"].ToString();
                        exc.CreatedDate = dr["CreatedDate"].ToString();
                        // Every item carries the same total, so a caller can get the page count
                        // from any element.
                        exc.TotalRecords = totalRecords;
                        exceptionList.Add(exc);
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return exceptionList;
        }

        /// <summary>
        /// Passes the raw strings to the data layer in the same order and returns whatever id it
        /// gives back.
        /// </summary>
        public string SaveException(string errorid, string referrer, string referrerformdata, string querystringdata, string src, string msg, string stacktrace, string targetsite, string msgtype, string exceptiontype, string applicationlayer, string createdby, string createdon)
        {
            string errorID = string.Empty;
            try
            {
                if (ExceptionData == null)
                    ExceptionData = new ExceptionHandler.Data.ExceptionHandler();

                errorID = ExceptionData.SaveException(errorid, referrer, referrerformdata, querystringdata, src, msg, stacktrace, targetsite, msgtype, exceptiontype, applicationlayer, createdby, createdon);
            }
            catch (Exception excep)
            {
                throw excep;
            }
            return errorID;
        }

        /// <summary>
        /// Only the key "errorid", compared in lower case, adds a condition, and all other keys are
        /// ignored. For example, the value "5, x,7" gives " ErrorID IN ( 5,7 ) AND ". The final
        /// trim removes the last four characters ("AND "), which leaves a trailing space.
        /// </summary>
        private static string GetQueryString(WhereClauseList whereClause)
        {

            StringBuilder stbQueryString = new StringBuilder(string.Empty);

            if (whereClause != null
                && whereClause.whereclauselist != null
                && whereClause.whereclauselist.Length > 0)
            {

                foreach (WhereClause whereclause in whereClause.whereclauselist)
                {

                    if (whereclause.Key.ToLower() == "errorid")
                    {
                        // Values are rebuilt from parsed integers, so only digits, signs and
                        // commas reach the SQL text. If no part parses, nothing is appended.
                        string errorIds = GetNumericList(Convert.ToString(whereclause.Value));
                        if (errorIds.Length > 0)
                            stbQueryString.Append(" ErrorID IN ( " + errorIds + " ) AND ");
                    }

                }

            }

            if (stbQueryString.Length > 0)
                return stbQueryString.Remove(stbQueryString.Length - 4, 4).ToString();
            else
                return string.Empty;

        }

        /// <summary>
        /// Splits on commas, trims each part, and keeps only the parts that parse as a long,
        /// re-formatted in the invariant culture. For example, "12, abc, -3" becomes "12,-3". Null
        /// or empty input, or input where no part parses, gives an empty string.
        /// </summary>
        private static string GetNumericList(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            List<string> ids = new List<string>();
            foreach (string part in value.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    ids.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// Builds an ErrorInfo from the exception. ErrorID is "0", and the query string, message
        /// type and application layer are empty. The record is then saved through the ErrorInfo
        /// overload.
        /// </summary>
        public string SaveException(Exception excep, string referrer, string referrerFormData, int userid)
        {
            string errorID = string.Empty;
            try
            {
                ErrorInfo errInfo = new ErrorInfo();
                errInfo.ErrorID = "0";
                errInfo.Referrer = referrer;
                errInfo.ReferrerFormData = referrerFormData;
                errInfo.QueryStringData = "";
                errInfo.Source = excep.Source;
                errInfo.Message = excep.Message;
                errInfo.StackTrace = excep.StackTrace;
                errInfo.TargetSite = excep.TargetSite.ToString();
                errInfo.MsgType = "";
                errInfo.ExceptionType = excep.GetType().ToString();
                errInfo.ApplicationLayer = "";
                errInfo.CreatedBy = userid.ToString();
                // Uses local time on a 12-hour clock. The month abbreviation and AM/PM marker
                // follow the current culture.
                errInfo.CreatedDate = DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt");
                errorID = SaveException(errInfo);
            }
            catch (Exception excep1) 
            {
                throw excep1;
            }
            return errorID;
        }

        /// <summary>
        /// Maps each ErrorInfo property onto the data call in the same order as the string
        /// overload, with CreatedDate passed as the creation time.
        /// </summary>
        public string SaveException(ErrorInfo exception)
        {
            string errorID = string.Empty;
            try
            {
                if (ExceptionData == null)
                    ExceptionData = new ExceptionHandler.Data.ExceptionHandler();

                errorID = ExceptionData.SaveException(exception.ErrorID, exception.Referrer, exception.ReferrerFormData, exception.QueryStringData, exception.Source, exception.Message, exception.StackTrace, exception.TargetSite, exception.MsgType, exception.ExceptionType, exception.ApplicationLayer, exception.CreatedBy, exception.CreatedDate);
            }
            catch (Exception excep)
            {
                throw excep;
            }
            return errorID;
        }
    }
}
