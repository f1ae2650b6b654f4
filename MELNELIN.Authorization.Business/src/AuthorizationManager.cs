/*
 * Delegates workflow and signature-master reads and updates to a data-access object, adding
 * optional per-user trace logging around each call. Every public method follows the same path: it
 * logs a start entry with its parameters when tracing is on, ensures the shared data-access field
 * exists, calls the matching data method, and logs an end entry. On any exception it logs the
 * parameters, message and stack trace, then rethrows. The read method also maps the first returned
 * table into WorkFlowInfo objects, forcing two flags for rental contracts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

using MELNELIN.Authorization.Data;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;

namespace MELNELIN.Authorization.Business
{
    public class AuthorizationManager
    {
        #region Private Attributes

        /// <summary>
        /// Created on first use by whichever public method runs first, then reused by every later
        /// call on this instance.
        /// </summary>
        private Data.Authorization authorization;
        /// <summary>
        /// Concatenated with the reflected method name and no separator, so log entries read like
        /// "AuthorizationManagerGetWorkFlowDetails".
        /// </summary>
        private static string className = "AuthorizationManager";

        #endregion

        #region Public Methods

        // Method to get List of Form Work Flow details
        public List<WorkFlowInfo> GetWorkFlowDetails(string dealercode, bool isrentalcontract,string userid)
        {
            // Stays null unless the first table has at least one row, so callers get null rather
            // than an empty list when nothing is found.
            List<WorkFlowInfo> workflowdetailslist = null;
            DataSet Form = null;
            string MethodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            try
            {
                // Tracing needs both the global switch and the per-user check; the && skips the
                // per-user lookup when the switch is off.
                bool Log = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Log)
                {
                    // Built only when tracing, so it stays empty otherwise; the catch block relies
                    // on that to know it must build the text itself.
                    parameters = "Parameters - " + "userid:" + userid + System.Environment.NewLine +
                        "dealercode:" + dealercode + System.Environment.NewLine + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine;
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (authorization == null)
                    authorization = new Data.Authorization();

                // Only the dealer code reaches the data layer; the rental flag and user id are
                // used only in this method.
                Form = authorization.GetWorkFlowDetails(dealercode);

                // Guards against a null result, no tables or zero rows; any tables after the first
                // are ignored.
                if (Form != null && Form.Tables.Count > 0 && Form.Tables[0].Rows.Count > 0)
                { 
                    workflowdetailslist = new List<WorkFlowInfo>();

                    foreach (DataRow dr in Form.Tables[0].Rows)
                    {
                        WorkFlowInfo workflowinfo = new WorkFlowInfo();
                        // A DBNull value becomes "" through ToString, which Convert.ToInt32
                        // rejects with a FormatException; that reaches the catch, is logged and
                        // rethrown.
                        workflowinfo.WorkFlowMasterID = Convert.ToInt32(dr["WorkFlowMasterID"].ToString());
                        workflowinfo.FormMasterID = Convert.ToInt32(dr["FormMasterID"].ToString());
                        workflowinfo.Sequence = Convert.ToInt32(dr["Sequence"].ToString());
                        // For rental contracts the two flags are fixed (not mandatory, reperform
                        // allowed) and their columns are not read at all.
                        if (isrentalcontract)
                        {
                            workflowinfo.IsCompletionMandatory = false;
                            workflowinfo.AllowReperform = true;
                        }
                        else
                        {
                            // Convert.ToBoolean on a string accepts only "True" or "False" in any
                            // case, so a column holding "1" or "0" would throw.
                            workflowinfo.IsCompletionMandatory = Convert.ToBoolean(dr["IsCompletionMandatory"].ToString());
                            workflowinfo.AllowReperform = Convert.ToBoolean(dr["AllowReperform"].ToString());
                        }
                        // DBNull columns turn into empty strings here, and the date fields are
                        // kept as whatever text ToString produces.
                        workflowinfo.ActivityName = Convert.ToString(dr["ActivityName"].ToString());
                        workflowinfo.CreatedDate = Convert.ToString(dr["CreatedDate"].ToString());
                        workflowinfo.ModifiedDate = Convert.ToString(dr["ModifiedDate"].ToString());
                        workflowinfo.IDMSession = Convert.ToString(dr["IDMSession"].ToString());
                        // Taken from the argument, not from the row.
                        workflowinfo.DealerCode = dealercode;

                        workflowdetailslist.Add(workflowinfo);
                    }
                }

                if (Log)
                {
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception e)
            {
                // Empty means tracing was off or the failure came before the text was built;
                // rebuilding here ensures the exception entry always carries the parameters.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "userid:" + userid + System.Environment.NewLine +
                         "dealercode:" + dealercode + System.Environment.NewLine + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", e.Message, e.StackTrace);
                // A bare throw keeps the original stack trace, so the method never returns a value
                // after a failure.
                throw;
            }
            return workflowdetailslist;

        }

        // Method to update Form WorkFlow details
        public int UpdateWorkFlowDetails(string dealercode, List<WorkFlowInfo> workflowdetailslist,string userid)
        {
            // Holds the data layer's return value unchanged; its meaning is defined there.
            int success = 0;
            string MethodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            try
            {
                bool Log = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Log)
                {
                // The workflow list itself is not written to the log, only user and dealer code.
                parameters = "Parameters - " + "userid:" + userid + System.Environment.NewLine +
                    "dealercode:" + dealercode + System.Environment.NewLine;
                LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }    

                if (authorization == null)
                    authorization = new Data.Authorization();

                // The list is passed through without any checks in this layer.
                success = authorization.UpdateWorkFlowDetails(dealercode, workflowdetailslist, userid);

                if (Log)
                {
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception e)
            {
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - " + "userid:" + userid + System.Environment.NewLine +
                        "dealercode:" + dealercode + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", e.Message, e.StackTrace);
                throw;
            }
            return success;
        }

        // Method to update Signature master info
        public int UpdateSignatureMasterInfo(List<SignatureMasterInfo> signaturemasterinfolist, string dealercode, string createdby, string modifiedby, string userid)
        {
            int success = 0;
            string MethodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            try
            {
                bool Log = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Log)
                {
                    // The signature list is left out of the logged text; only the three user
                    // fields and dealer code appear.
                    parameters = "Parameters - " + "userid:" + userid + System.Environment.NewLine + "createdby:" + createdby + System.Environment.NewLine +
                        "modifiedby:" + modifiedby + System.Environment.NewLine + "dealercode:" + dealercode + System.Environment.NewLine;
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_START, parameters, "", "", "");
                }

                if (authorization == null)
                    authorization = new Data.Authorization();

                // The user id is forwarded to the data layer as well as being used for logging.
                success = authorization.UpdateSignatureMasterInfo(signaturemasterinfolist, dealercode, createdby, modifiedby, userid);
                if (Log)
                {
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception e)
            {
                if (parameters == string.Empty)
                {
                    // Rebuilt with the same layout as the tracing branch so start and exception
                    // entries can be compared.
                    parameters = "Parameters - " + "userid:" + userid + System.Environment.NewLine + "createdby:" + createdby + System.Environment.NewLine +
                        "modifiedby:" + modifiedby + System.Environment.NewLine+ "dealercode:" + dealercode + System.Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", e.Message, e.StackTrace);
                // Rethrown after logging, so callers must handle the failure themselves.
                throw;
            }
            return success;
        }

        #endregion
    }
}
