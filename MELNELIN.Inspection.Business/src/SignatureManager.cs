/*
 * Reads the signature definitions for a form and dealer from the inspection data layer and maps
 * each row to a SignatureMasterInfo. GetSignatureMasterInfo creates the data object lazily and
 * keeps it. On each call it builds the result list anew in a field and returns that field, so the
 * list from one call is replaced, not changed, by the next. Trace entries are written only when
 * tracing is on for the user, and exceptions are logged and rethrown.
 */
using MELNELIN.Inspection.Data;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace MELNELIN.Inspection.Business
{
    using Exception = System.Exception;
    public class SignatureManager
    {
        /// <summary>
        /// Result of the latest GetSignatureMasterInfo call; callers receive this same list object.
        /// </summary>
        private List<SignatureMasterInfo> signatureinfo;
        private MELNELIN.Inspection.Data.Inspection InspectionData;
        private static string className = "SignatureManager";

        /// <summary>Gets the signature master info.</summary>
        /// <param name="formmasterid">The formmasterid.</param>
        /// <param name="dealercode">The dealercode.</param>
        /// <param name="companylist">The companylist.</param>
        /// <param name="userid">The userid.</param>
        /// <returns>Returns the list of signatureMasterInfo</returns>
        public List<SignatureMasterInfo> GetSignatureMasterInfo(string formmasterid, string dealercode, List<string> companylist, string userid)
        {
            // Returns null when no rows are found. companylist feeds only the log text, and its
            // first entry is read there, so it needs at least one entry whenever tracing is on or
            // an exception is logged.
            string uiText = className + MethodBase.GetCurrentMethod().Name;
            string uiQuery = string.Empty;
            string exceptionQuery = string.Empty;
            try
            {
                bool blnconfigenable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (blnconfigenable)
                {
                    uiQuery = "Parameters - " + nameof(userid) + ":" + userid + Environment.NewLine + nameof(formmasterid) + ":" + formmasterid + Environment.NewLine + nameof(dealercode) + ":" + dealercode + Environment.NewLine + nameof(companylist) + ":" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_START, uiQuery, string.Empty, string.Empty, string.Empty);
                }

                if (this.InspectionData == null)
                {
                    this.InspectionData = new MELNELIN.Inspection.Data.Inspection();
                }

                // A call that finds no rows returns null, not the list of an earlier call.
                this.signatureinfo = null;
                // Rows are selected by form master id and dealer code; each row becomes one
                // SignatureMasterInfo, in the order the data layer returns them.
                DataSet dsTable = this.InspectionData.GetSignatureInfo(formmasterid, dealercode, userid);
                if (dsTable != null && dsTable.Tables[0].Rows.Count > 0)
                {
                    // The list is rebuilt from scratch on each call that finds rows.
                    this.signatureinfo = new List<SignatureMasterInfo>();

                    for (int i = 0; i < dsTable.Tables[0].Rows.Count; i++)
                    {
                        SignatureMasterInfo infos = new SignatureMasterInfo();
                        infos.SignatureMasterID = dsTable.Tables[0].Rows[i]["SignatureMasterID"].ToString();
                        infos.SignatureName = dsTable.Tables[0].Rows[i]["SignatureName"].ToString();
                        // IsActive and IsMandatory are parsed from text: "True" or "False" in any
                        // letter case works, while anything else, such as "1" or an empty value,
                        // throws a FormatException that is logged and rethrown.
                        infos.IsActive = Convert.ToBoolean(dsTable.Tables[0].Rows[i]["IsActive"].ToString());
                        infos.IsMandatory = Convert.ToBoolean(dsTable.Tables[0].Rows[i]["IsMandatory"].ToString());
                        infos.FormMasterID = dsTable.Tables[0].Rows[i]["FormMasterID"].ToString();
                        infos.DealerCode = dsTable.Tables[0].Rows[i]["DealerCode"].ToString();
                        infos.DisplayType = dsTable.Tables[0].Rows[i]["DisplayType"].ToString();
                        infos.DisplayName = dsTable.Tables[0].Rows[i]["DisplayName"].ToString();
                        // The result's FormMasterName is filled from the FormFullName column.
                        infos.FormMasterName = dsTable.Tables[0].Rows[i]["FormFullName"].ToString();
                        signatureinfo.Add(infos);
                    }
                }

                if (blnconfigenable)
                {
                    LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (uiQuery == string.Empty)
                {
                    uiQuery = "Parameters - " + nameof(userid) + ":" + userid + Environment.NewLine + nameof(formmasterid) + ":" + formmasterid + Environment.NewLine + nameof(dealercode) + ":" + dealercode + Environment.NewLine + nameof(companylist) + ":" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_EXCEPTION, uiQuery, string.Empty, ex.Message, ex.StackTrace);
                // After a failure inside the row loop, signatureinfo keeps the partly built list
                // until the next call.
                throw;
            }

            return this.signatureinfo;
        }
    }
}
