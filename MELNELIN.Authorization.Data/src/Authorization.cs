/*
 * Reads and writes dealer-specific workflow and signature settings by running stored procedures
 * through a DataManager that is created on first use. The read method passes only the dealer code
 * and returns the DataSet from GetData as it is. The two update methods loop over a list, build a
 * fresh parameter dictionary for each item and make one SetData call per item. They write start
 * and end trace entries only when tracing applies, and on any exception they log the parameter
 * summary before rethrowing.
 */
using MELNELIN.eInspection.Data.Entities;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using System;
using System.Collections.Generic;
using System.Data;

namespace MELNELIN.Authorization.Data
{
    public class Authorization
    {
        /// <summary>
        /// Created by whichever of the three methods runs first on this instance, then reused by
        /// later calls.
        /// </summary>
        DataManager DataManager;
        /// <summary>
        /// Replaced on each call to GetWorkFlowDetails and for each item in UpdateWorkFlowDetails;
        /// UpdateSignatureMasterInfo declares a local of the same name and leaves this field alone.
        /// </summary>
        Dictionary<string, object> parameters;
        /// <summary>
        /// Joined to the method name with no separator, giving log names such as
        /// "AuthorizationUpdateWorkFlowDetails".
        /// </summary>
        private static string className = "Authorization";

        /// <summary>
        /// Has no logging of its own; any exception reaches the caller unchanged.
        /// </summary>
        public DataSet GetWorkFlowDetails(string dealercode)
        {
            
            DataSet vehicledetails = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                
                string selectquery = ExtendDBProperties.GET_WORKFLOW_DETAILS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                vehicledetails = DataManager.GetData(selectquery, parameters, DataBaseType.FW_SP);

            }
            catch (Exception)
            {
                throw;
            }
            return vehicledetails;
        }

        /// <summary>
        /// Returns only the result of the last SetData call, not a total. For example, three items
        /// that each affect 1 row give 1, and an empty list gives 0 with no database call. The
        /// userid is used only for logging; the modifier and date stored come from each item.
        /// </summary>
        public int UpdateWorkFlowDetails(string dealercode,List<WorkFlowInfo> workflowdetailslist,
            string userid)
        {
            int rowEffected = 0;
            string strMethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strParameters = string.Empty;

            try
            {
                // Tracing needs both the global flag and the per-user check; when EnableLog is
                // false, the && skips the GetEmpForTraceLog call.
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceLog)
                {
                    strParameters = "Parameters - userid:" + userid + Environment.NewLine +
                "dealercode:" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_START, strParameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string selectquery = ExtendDBProperties.UPDATE_WORKFLOW_DETAILS;
                // Items are sent one at a time, so if item three throws, items one and two have
                // already been passed to SetData and this method does not undo them. A null list
                // throws here and goes through the logging catch.
                foreach (WorkFlowInfo WFinfo in workflowdetailslist)
                {
                    parameters = new Dictionary<string, object>();
                    parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                    parameters.Add(ExtendDBParameters.FORMMASTERID, WFinfo.FormMasterID);
                    parameters.Add(ExtendDBParameters.SEQUENCE, WFinfo.Sequence);
                    parameters.Add(ExtendDBParameters.IS_COMPLETION_MANDATORY, WFinfo.IsCompletionMandatory);
                    parameters.Add(ExtendDBParameters.MODIFIED_BY, WFinfo.ModifiedBy);
                    parameters.Add(ExtendDBParameters.MODIFIEDON, WFinfo.ModifiedDate);
                    parameters.Add(ExtendDBParameters.IDMSession, WFinfo.IDMSession);
                    rowEffected = DataManager.SetData(selectquery, parameters, DataBaseType.FW_SP);
                }
                
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_END,string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception ex)
            {
                // strParameters is filled on entry only when tracing, so it is built here to make
                // sure the exception entry always carries the parameters.
                if (strParameters == string.Empty)
                {
                    strParameters = "Parameters - userid:" + userid + Environment.NewLine +
                "dealercode:" + dealercode + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, strMethodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return rowEffected;
        }

        /// <summary>
        /// Ignores what SetData returns. It returns 1 once at least one item has been processed
        /// without an exception, and 0 for an empty list. The createdby and modifiedby values apply
        /// to every item.
        /// </summary>
        public int UpdateSignatureMasterInfo(List<SignatureMasterInfo> signaturemasterinfolist ,string dealercode,string createdby, string modifiedby
            ,string userid)
        {
            int rowEffected = 0;
            Dictionary<string, object> parameters;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string strParameters = string.Empty;

            try
            {
                bool isTraceLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceLog)
                {
                    strParameters = "Parameters - userid:" + userid + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strParameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }

                string selectquery = ExtendDBProperties.SAVE_SIGNATURE_INFO;
                foreach (SignatureMasterInfo signaturemasterinfo in signaturemasterinfolist)
                {
                    parameters = new Dictionary<string, object>();
                    parameters.Add(ExtendDBParameters.SIGNATURE_MASTER_ID, signaturemasterinfo.SignatureMasterID);
                    parameters.Add(ExtendDBParameters.FORMMASTERID, signaturemasterinfo.FormMasterID);
                    parameters.Add(ExtendDBParameters.ISMANDATORY, signaturemasterinfo.IsMandatory);
                    parameters.Add(ExtendDBParameters.ISACTIVE, signaturemasterinfo.IsActive);
                    parameters.Add(ExtendDBParameters.DISPLAY_TYPE, signaturemasterinfo.DisplayType);

                    parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                    parameters.Add(ExtendDBParameters.CREATEDBY, createdby);
                    // Both date values are separate DateTime.UtcNow readings turned into text with
                    // ToString, which uses the current culture format, so they may differ by a
                    // tick and their text depends on the server culture.
                    parameters.Add(ExtendDBParameters.CREATEDDATE, DateTime.UtcNow.ToString());
                    parameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);
                    parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.UtcNow.ToString());

                    DataManager.SetData(selectquery, parameters, DataBaseType.FW_SP);
                    rowEffected = 1;
                    
                }
                
                if (isTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

            }
            catch (Exception ex)
            {
                if (strParameters == string.Empty)
                {
                    strParameters = "Parameters - userid:" + userid + Environment.NewLine +
                        "createdby:" + createdby + Environment.NewLine +
                        "modifiedby:" + modifiedby + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParameters, string.Empty, ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            return rowEffected;
        }
    }
}
