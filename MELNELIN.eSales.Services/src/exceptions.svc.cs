/*
 * Exposes two service operations over stored error records, one that reads a page of them and one
 * that saves a new one, and both hand the real work to ExceptionManager. The read operation checks
 * the user id and access token with Authentication before any lookup and returns null when the
 * check fails. Both helper objects are created on first use and then kept in fields, so later
 * calls on the same instance reuse them. Exceptions raised by the helpers are rethrown to the
 * caller.
 */
namespace MELNELIN.eSales.Services
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using MELNELIN.eSales.Entities;
    using MELNELIN.ExceptionHandler.Business;
    using MELNELIN.User.Business;

    public class eSalesExceptionServices : IException
    {
        /// <summary>
        /// Stays null until either operation first runs, then is reused by every later call on this
        /// instance.
        /// </summary>
        private ExceptionManager ExceptionHandler = null;
        /// <summary>
        /// Created on first use like the manager, but only GetAllException calls it.
        /// </summary>
        private Authentication authentication = null;

        /// <summary>
        /// Get all exception header list.
        /// </summary>
        public List<ErrorInfo> GetAllException(int userid, string accesstoken, string pagenumber, string pagesize, WhereClauseList whereclause, string orderby)
        {

            // Remains null when the token check fails, so callers get null rather than an empty
            // list for a rejected token.
            List<ErrorInfo> AllErrorList = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Runs before the manager is created, so a rejected token returns without creating
                // or calling ExceptionManager.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (ExceptionHandler == null) ExceptionHandler = new ExceptionManager();
                // Paging and ordering values are passed on as strings, and the manager decides how
                // to read them.
                AllErrorList = ExceptionHandler.GetAllException(pagenumber, pagesize, whereclause, orderby);
            }
            catch (Exception rex)
            {
                throw rex;
            }
            return AllErrorList;
        }



        /// <summary>
        /// Save custom error.
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="userid">userid</param>
        /// <param name="errorid">Error id</param>
        /// <param name="referrer">Refrrer</param>
        /// <param name="referrerformdata">Refrrer formdata</param>
        /// <param name="querystringdata">Query string data</param>
        /// <param name="src">Source</param>
        /// <param name="msg">msg</param>
        /// <param name="stacktrace">Stack trace</param>
        /// <param name="targetsite">Target site</param>
        /// <param name="msgtype">Message type</param>
        /// <param name="exceptiontype">Type of exception</param>
        /// <param name="applicationlayer">Application layer</param>
        /// <param name="createdby">Created by user</param>
        /// <param name="createdon">Created date</param>
        /// <returns></returns>
        public string SaveException(string accesstoken, string userid, string errorid, string referrer, string referrerformdata, string querystringdata,
            string src, string msg, string stacktrace, string targetsite, string msgtype, string exceptiontype,
            string applicationlayer, string createdby, string createdon)
        {
            // Starts empty and is replaced by whatever status string the manager returns.
            string savestatus = string.Empty;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (ExceptionHandler == null) ExceptionHandler = new ExceptionManager();
                // Only the error details are passed on; the access token and user id do not reach
                // the manager.
                savestatus = ExceptionHandler.SaveException(errorid, referrer, referrerformdata, querystringdata,
                    src, msg, stacktrace, targetsite, msgtype, exceptiontype, applicationlayer, createdby, createdon);
            }
            catch (Exception rex)
            {
                throw rex;
            }
            return savestatus;
        }
    }
}
