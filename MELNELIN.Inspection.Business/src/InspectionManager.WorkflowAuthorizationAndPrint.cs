/*
 * Decides whether a user may start an inspection activity on a unit, and builds the data for a
 * printed inspection slip. ActivityWorkFlowAuthorization loads the dealer's workflow and has
 * FormatWorkFlowStructure copy it with the requested activity flagged. It then asks
 * GetPreviousActivityInfo for the mandatory step that comes before that activity, compares it with
 * the activity rows stored for the unit, and ends most paths in OnWorkFlowSuccess or
 * OnWorkFlowFailure, which fill a TemplateMessage with a message key and placeholder pairs.
 * GetPrintData gathers the filled template, signature images as base64, the header logo and,
 * through GetServiceCenterAddress, the service center address. The class fields Inspection and
 * applicationconfiguration are created on first use and then shared by later calls. Each method
 * logs its start and end when tracing is on for the user, and logs and then rethrows any
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
using MELNELIN.Application.Business;
using MELNELIN.Authorization.Business;
using MELNELIN.Equipment.Business;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Email.Business;
using MELNELIN.Picture.Business;

namespace MELNELIN.Inspection.Business
{
    using Exception = System.Exception;
    public partial class InspectionManager
    {
        /// <summary>
        /// 1.Based on dealer code retrieves the full equipment workflow from database
        /// 2.Based on unit number retrieves all activity inspections done
        /// 3.Sequencially compares each activity done status with worflow master and sends appropriate response to UI
        /// </summary>
        /// <param name="accesstoken">Passed to authorization business</param>
        /// <param name="userid">user id</param>
        /// <param name="formmasterid">Form master ID for the inspection done</param>
        /// <param name="model">Model passed to equipment business</param>
        /// <param name="unitno">unit no passed to equipment business</param>
        /// <param name="baseunitno">base unit no passed to equipment business</param>
        /// <param name="type">type passed to equipment business</param>
        /// <param name="companylist">company list</param>
        /// <param name="username">username</param>
        /// <param name="dealercode">dealer code of login user</param>
        /// <param name="formmastersequence">form master sequence for the inspection done</param>
        /// <param name="oldunitno">oldunit no</param>
        /// <param name="isrentalcontract">checks whether the contract is rental contract or retail contract</param>
        /// <returns>Message telling whether the activity may be performed</returns>
        public TemplateMessage ActivityWorkFlowAuthorization(string accesstoken, string userid, String formmasterid, string model, string unitno,
                                            string baseunitno, string type, List<string> companylist, string username, string dealercode, string formmastersequence, string oldunitno, bool isrentalcontract = false)
        {
            // Starts as a default TemplateMessage. On paths where no branch below assigns a
            // response, this default is what is returned; one such path is a scan that finds no
            // relevant row while the unit has at least as many activity rows as workflow steps.
            TemplateMessage response = new TemplateMessage();
            // Source of the dealer's workflow master list; only GetWorkFlowDetails is called on
            // it.
            AuthorizationManager workflowlist = new AuthorizationManager();
            // Raw workflow as returned for the dealer; the third decision branch below reads this
            // list, not the flagged copy.
            List<WorkFlowInfo> workflowinfo = null;
            // Copy of the workflow in which the entries for the requested form carry
            // IsDesiredActivity = true.
            List<WorkFlowInfo> modifiedworkflow = null;
            // Nearest completion-mandatory step before the requested one, or null when there is
            // none.
            WorkFlowInfo lastactivity = null;
            DataSet responseline = null;
            // Form master ID of the mandatory predecessor. A value of 0 means there is none, and
            // it selects the permissive middle branch further down.
            int previousmandatoryid = 0;
            // Prefixed with className so log entries name both the class and the method.
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string message = string.Empty;
            try
            {
                // Tracing needs both the global switch and the per-user check, so start and end
                // entries are written only for selected users.
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogEnabled)
                {
                    // The access token is masked as *** and only the first company is written, so
                    // companylist must hold at least one entry for this line to succeed.
                    parameters = "Parameters - accesstoken:" + "***" +Environment.NewLine+ "userid:" + userid + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "model:" + model + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "baseunitno:" + baseunitno + Environment.NewLine + "type:" + type + Environment.NewLine + "username:" + username + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "formmastersequence:" + formmastersequence + Environment.NewLine + "oldunitno:" + oldunitno + Environment.NewLine + "rentalcontract:" + isrentalcontract + Environment.NewLine + "companylist:" + companylist[0].ToString();
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                // The workflow differs by dealer and by whether the contract is a rental one.
                workflowinfo = workflowlist.GetWorkFlowDetails(dealercode, isrentalcontract, userid);
                // Must run before GetPreviousActivityInfo, which only looks for entries whose
                // IsDesiredActivity flag was set here.
                modifiedworkflow = FormatWorkFlowStructure(workflowinfo, formmasterid, userid);
                // Walks backwards from the requested step, wrapping past the start of the list, to
                // the first mandatory step. It returns null when the form is not in the workflow,
                // the workflow has a single step, or no other step is mandatory.
                lastactivity = GetPreviousActivityInfo(modifiedworkflow, userid);
                
                if (lastactivity != null)
                {
                    // Only the predecessor's form ID is kept; its name is looked up again later
                    // when a failure message needs it.
                    previousmandatoryid = lastactivity.FormMasterID;
                }
                else
                {
                    previousmandatoryid = 0;
                }

                // Inspection is a class-level data-access field, created on first use and reused
                // by later calls, including GetServiceCenterAddress.
                if (Inspection == null)
                {
                    Inspection = new MELNELIN.Inspection.Data.Inspection();
                }
                // Loads the activity rows already recorded for the unit, with oldunitno also
                // passed. This method reads FormMasterID, IsActive, IsCompletionMandatory and
                // TransactionChecksum from them, and OnWorkFlowSuccess also reads UnitNo,
                // ModifiedOn and ResponseLinesID.
                responseline = Inspection.GetActivityInformation(model, unitno, companylist, dealercode, userid, oldunitno);
                // First case: a mandatory predecessor exists and the unit already has recorded
                // activities. Row 0 is checked first, and all rows are scanned only when row 0 is
                // neither the predecessor nor the requested form.
                if (previousmandatoryid != 0 && responseline != null && responseline.Tables.Count > 0 && responseline.Tables[0].Rows.Count > 0)
                {
                    // formmasterid is trimmed and parsed as an integer, so a non-numeric value
                    // throws here and is logged and rethrown. When the requested form is itself
                    // the predecessor, the else at the end of this block allows it at once.
                    if (previousmandatoryid != Convert.ToInt32(formmasterid.Trim()))
                    {
                        //Check forms been filled earlier are mandatory or not
                        if (previousmandatoryid == Convert.ToInt32(responseline.Tables[0].Rows[0]["FormMasterID"]))
                        {
                            // Row 0 is the predecessor. An IsActive row, which OnWorkFlowSuccess
                            // treats as unfinished, blocks the request; an inactive row lets it go
                            // ahead.
                            if (!(Convert.ToBoolean(responseline.Tables[0].Rows[0]["IsActive"].ToString())))
                            {
                                response = OnWorkFlowSuccess(responseline.Tables[0], formmasterid, unitno, userid);
                            }
                            else
                            {
                                // The predecessor ID differs from formmasterid here, so the
                                // message names the mandatory activity still to be completed.
                                response = OnWorkFlowFailure(formmasterid, Convert.ToString(previousmandatoryid), unitno, userid);
                            }
                        }

                        else if (responseline.Tables[0].Rows[0]["FormMasterID"].ToString().Trim() == formmasterid)
                        {

                            // Row 0 is the requested form; this comparison trims only the row
                            // value, not formmasterid. An active row passes straight to
                            // OnWorkFlowSuccess, which turns it into the prompt to continue the
                            // unfinished entry.
                            if (Convert.ToBoolean(responseline.Tables[0].Rows[0]["IsActive"]))
                            {
                                response = OnWorkFlowSuccess(responseline.Tables[0], formmasterid, unitno, userid);
                            }
                            else
                            {
                                // Find returns the first flagged entry. A finished form may be
                                // done again only when that entry has AllowReperform set.
                                WorkFlowInfo activity = modifiedworkflow.Find(x => x.IsDesiredActivity == true);
                                if (activity != null && activity.AllowReperform == true)
                                {
                                    response = OnWorkFlowSuccess(responseline.Tables[0], formmasterid, unitno, userid);
                                }
                                else
                                {
                                    // Passing formmasterid as both IDs makes OnWorkFlowFailure
                                    // choose the cannot-reperform message instead of the
                                    // mandatory-first one.
                                    response = OnWorkFlowFailure(formmasterid, formmasterid, unitno, userid);
                                }
                            }
                            //Assigning transaction Checksum to respoisneonly when re enter.
                            if (responseline.Tables[0].Rows[0]["TransactionChecksum"] != null)
                            {
                                // Set on this branch only, whatever the decision above was. A
                                // DBNull checksum becomes an empty string through ToString.
                                response.TransactionChecksum = responseline.Tables[0].Rows[0]["TransactionChecksum"].ToString().Trim();
                            }
                            else
                            {
                                response.TransactionChecksum = "";
                            }
                        }
                        else
                        {
                            // Row 0 matched neither form, so the rows are scanned in order and the
                            // first relevant row decides.
                            bool isformfilled = false;
                            // Example with predecessor 5 and requested 7, where row 9 is not
                            // completion-mandatory: rows [9, 5 inactive] succeed at j = 1, while
                            // rows [9, 7] fail at j = 1 before any row 5 is reached.
                            for (int j = 0; j < responseline.Tables[0].Rows.Count; j++)
                            {
                                // Predecessor row found. Setting isformfilled stops the fallback
                                // below from running.
                                if (previousmandatoryid == Convert.ToInt32(responseline.Tables[0].Rows[j]["FormMasterID"]))
                                {
                                    isformfilled = true;
                                    // Active means the predecessor is still unfinished, so the
                                    // request is refused; inactive means it is done, so the
                                    // request is allowed.
                                    if (Convert.ToBoolean(responseline.Tables[0].Rows[j]["IsActive"]))
                                    {
                                        response = OnWorkFlowFailure(formmasterid, Convert.ToString(previousmandatoryid), unitno, userid);
                                        break;
                                    }
                                    else
                                    {
                                        response = OnWorkFlowSuccess(responseline.Tables[0], formmasterid, unitno, userid);
                                        break;
                                    }

                                }
                                else if (responseline.Tables[0].Rows[j]["FormMasterID"].ToString().Trim() == formmasterid.Trim())
                                {
                                    // A row for the requested form seen before any predecessor row
                                    // refuses the request. isformfilled stays false, so the
                                    // fallback below still runs, but it finds this row too and
                                    // also ends in failure.
                                    response = OnWorkFlowFailure(formmasterid, Convert.ToString(previousmandatoryid), unitno, userid);
                                    break;
                                }
                                else if (Convert.ToBoolean(responseline.Tables[0].Rows[j]["IsCompletionMandatory"]))
                                {
                                    // Any other row flagged IsCompletionMandatory refuses the
                                    // request. The message still names the predecessor found from
                                    // the workflow, not this row's form.
                                    isformfilled = true;
                                    response = OnWorkFlowFailure(formmasterid, Convert.ToString(previousmandatoryid), unitno, userid);
                                    break;
                                }
                            }

                            // Reached when the scan stopped on the requested form or found no
                            // relevant row at all.
                            if (!isformfilled)
                            {
                                bool ismandatoryform = false;
                                bool isperformcurrentform = false;
                                // Number of recorded activities, compared next with the number of
                                // workflow steps.
                                int activitiescount = responseline.Tables[0].Rows.Count;
                                // The fallback decides only when the unit has fewer recorded
                                // activities than the workflow has steps. Otherwise the response
                                // stays as the scan set it, or as the default message when the
                                // scan set nothing.
                                if (activitiescount < modifiedworkflow.Count)
                                {
                                    for (int j = 0; j < activitiescount; j++)
                                    {
                                        // Unlike the scan above, these two loops look at every row
                                        // without stopping at other relevant rows, so a
                                        // predecessor or requested-form row later in the table is
                                        // still found.
                                        if (Convert.ToInt32(responseline.Tables[0].Rows[j]["FormMasterID"]) == previousmandatoryid)
                                        {
                                            ismandatoryform = true;
                                            break;
                                        }
                                    }
                                    for (int j = 0; j < activitiescount; j++)
                                    {
                                        if (responseline.Tables[0].Rows[j]["FormMasterID"].ToString().Trim() == formmasterid)
                                        {
                                            isperformcurrentform = true;
                                            break;
                                        }
                                    }
                                    // A recorded predecessor row and an existing row for the
                                    // requested form both lead to the same failure message.
                                    if (ismandatoryform)
                                    {
                                        response = OnWorkFlowFailure(formmasterid, Convert.ToString(previousmandatoryid), unitno, userid);
                                    }
                                    else if (isperformcurrentform)
                                    {
                                        response = OnWorkFlowFailure(formmasterid, Convert.ToString(previousmandatoryid), unitno, userid);
                                    }
                                    else
                                    {
                                        // With neither recorded, the request is allowed only when
                                        // its numeric form ID is below the predecessor's. For
                                        // example, requested 3 with predecessor 5 succeeds and
                                        // requested 7 with predecessor 5 fails; form IDs are
                                        // compared here, not workflow Sequence values.
                                        if (Convert.ToInt32(formmasterid.Trim()) < previousmandatoryid)
                                        {
                                            response = OnWorkFlowSuccess(responseline.Tables[0], formmasterid, unitno, userid);
                                        }
                                        else
                                        {
                                            response = OnWorkFlowFailure(formmasterid, Convert.ToString(previousmandatoryid), unitno, userid);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The requested form is its own predecessor entry, so it is allowed, and
                        // OnWorkFlowSuccess chooses between continue, re-use and fresh start from
                        // the rows.
                        response = OnWorkFlowSuccess(responseline.Tables[0], formmasterid, unitno, userid);
                    }
                }

                //##############################################################################################################//
                else if (previousmandatoryid == 0)
                {
                    // No mandatory predecessor means the activity is always allowed; the rows,
                    // when present, only choose the wording of the success message.
                    if (responseline != null && responseline.Tables.Count > 0 && responseline.Tables[0].Rows.Count > 0)
                    {
                        response = OnWorkFlowSuccess(responseline.Tables[0], formmasterid, unitno, userid);
                    }
                    else
                    {
                        // A null table makes OnWorkFlowSuccess return the plain allowed result
                        // with ResponseLinesID 0.
                        response = OnWorkFlowSuccess(null, formmasterid, unitno, userid);
                    }

                }
                //##############################################################################################################//
                else if (responseline == null || responseline.Tables.Count == 0 || responseline.Tables[0].Rows.Count == 0)
                {
                    // Third case: a predecessor exists but nothing is recorded for the unit. The
                    // request is compared by Sequence with the first completion-mandatory step of
                    // the raw workflow list. If no step matches, these freshly constructed objects
                    // are what take part in the comparison.
                    WorkFlowInfo mandataryactivity = new WorkFlowInfo();
                    WorkFlowInfo desiredactivity = new WorkFlowInfo();
                    // With a null workflow no branch assigns a response, so the default message is
                    // returned.
                    if (workflowinfo != null)
                    {
                        for (int i = 0; i < workflowinfo.Count; i++)
                        {
                            if (workflowinfo[i].IsCompletionMandatory)
                            {
                                // break keeps the earliest mandatory step in list order, not the
                                // one nearest the requested step.
                                mandataryactivity = workflowinfo[i];
                                break;
                            }
                        }
                        for (int i = 0; i < workflowinfo.Count; i++)
                        {
                            // There is no break, so when several entries share the form ID the
                            // last one wins.
                            if (Convert.ToInt32(formmasterid.Trim()) == workflowinfo[i].FormMasterID)
                            {
                                desiredactivity = workflowinfo[i];
                            }
                        }

                        // Example: the first mandatory step is at Sequence 2. A request at
                        // Sequence 1 or 2 succeeds with a null table, while one at Sequence 3
                        // fails and names the predecessor.
                        if (desiredactivity.Sequence <= mandataryactivity.Sequence)
                        {
                            response = OnWorkFlowSuccess(null, formmasterid, unitno, userid);
                        }
                        else
                        {
                            response = OnWorkFlowFailure(formmasterid, Convert.ToString(previousmandatoryid), unitno, userid);
                        }
                    }
                }


                //##############################################################################################################//

                if (isTraceLogEnabled)
                {
                    // Written only on normal completion; the catch below writes the exception
                    // entry instead.
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Parameters are built here only if tracing did not already build them, so the
                // exception entry carries the call arguments even when tracing was off.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - accesstoken:" + "***" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "formmasterid:" + formmasterid + Environment.NewLine + "model:" + model + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "baseunitno:" + baseunitno + Environment.NewLine + "type:" + type + Environment.NewLine + "username:" + username + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "formmastersequence:" + formmastersequence + Environment.NewLine + "oldunitno:" + oldunitno + Environment.NewLine + "rentalcontract:" + isrentalcontract + Environment.NewLine + "companylist:" + companylist[0].ToString();
                }
                // Logs the message and stack trace under the same method name used for the start
                // entry.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows with the original stack trace, so the caller still
                // receives the failure after it has been logged.
                throw;
            }
            // May be a decided success or failure message, or the untouched default on the paths
            // noted at the start.
            return response;
        }

        /// <summary>
        /// Gets information about previous activity done
        /// </summary>
        /// <param name="workflowdetails">Workflow master data</param>
        /// <param name="userid">userid</param>
        /// <returns>returns last activity's details</returns>
        private WorkFlowInfo GetPreviousActivityInfo(List<WorkFlowInfo> workflowdetails, string userid)
        {
            // Stays null when no entry is flagged, when the list has one entry, or when none of
            // the other entries is mandatory.
            WorkFlowInfo lastcompletedactivity = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string message = string.Empty;
            try
            {
                // Same per-user trace check as in the calling method.
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogEnabled)
                {
                    parameters = "Parameters - userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                // The outer loop visits every entry, so when several entries are flagged, the last
                // flagged one that finds a mandatory step sets the result.
                for (int i = 0; i < workflowdetails.Count; i++)
                {
                    if (workflowdetails[i].IsDesiredActivity == true)
                    {
                        // j only counts steps, Count − 1 of them, so each entry except the flagged
                        // one is checked at most once; k walks backwards from the entry just
                        // before the flagged one.
                        for (int j = 1, k = i - 1; j < workflowdetails.Count; j++)
                        {
                            // Wrap-around: stepping back from index 0 continues at the last entry.
                            // Example: in [D0, B1, M2] with D0 flagged and only M2 mandatory, k
                            // starts at −1, becomes 2 and returns M2.
                            if (k == -1)
                            {
                                k = workflowdetails.Count - 1;
                            }
                            // The first mandatory entry met while going backwards wins. For
                            // example, in [M0, B1, D2] with D2 flagged, k visits 1 and then 0 and
                            // returns M0.
                            if (workflowdetails[k].IsCompletionMandatory)
                            {
                                lastcompletedactivity = workflowdetails[k];
                                // break leaves only the inner loop; the outer loop keeps scanning
                                // for further flagged entries.
                                break;
                            }
                            // Decrements after the check, so k reaches −1 only after index 0 has
                            // been examined, and the wrap above then applies.
                            k--;
                        }
                    }
                }
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Parameters are rebuilt only when tracing did not build them, so the exception
                // entry still carries the user ID.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - userid:" + userid + Environment.NewLine;
                }
                // The exception is logged before being rethrown to ActivityWorkFlowAuthorization,
                // which logs it again under its own name.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            // The returned object is an entry of the flagged copy, so its IsDesiredActivity flag
            // reflects this call's formmasterid.
            return lastcompletedactivity;
        }

        /// <summary>
        /// Gets workflow structure from database without status and adds additional information required for helpin in sequence comparison logic of Activities inspection done with mandatory sequence
        /// </summary>
        /// <param name="workflowmasterdata">workflow data</param>
        /// <param name="formmasterid">activity for which sequential check needs to be done </param>
        /// <param name="userid">user id</param>
        /// <returns>Copy of the workflow with the desired activity marked</returns>
        private List<WorkFlowInfo> FormatWorkFlowStructure(List<WorkFlowInfo> workflowmasterdata, string formmasterid, string userid)
        {
            // Returned even when the input is null or empty, so callers get an empty list, never
            // null.
            List<WorkFlowInfo> formattedWorkflow = new List<WorkFlowInfo>();
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string message = string.Empty;
            try
            {
                // Same per-user trace check as in the other methods.
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogEnabled)
                {
                    parameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                // A null or empty workflow skips the copy and leaves the list empty.
                if (workflowmasterdata != null && workflowmasterdata.Count > 0)
                {
                    for (int i = 0; i < workflowmasterdata.Count; i++)
                    {

                        // A new object is built for each entry, so setting IsDesiredActivity
                        // changes only the copy, not the objects returned by GetWorkFlowDetails.
                        WorkFlowInfo newworkflowinfo = new WorkFlowInfo();

                        newworkflowinfo.ActivityName = workflowmasterdata[i].ActivityName;
                        newworkflowinfo.FormMasterID = workflowmasterdata[i].FormMasterID;
                        newworkflowinfo.IsCompletionMandatory = workflowmasterdata[i].IsCompletionMandatory;
                        newworkflowinfo.Sequence = workflowmasterdata[i].Sequence;
                        // Only ActivityName, FormMasterID, IsCompletionMandatory, Sequence and
                        // AllowReperform are copied; the flag starts false for each entry.
                        newworkflowinfo.IsDesiredActivity = false;
                        newworkflowinfo.AllowReperform = workflowmasterdata[i].AllowReperform;

                        // formmasterid is parsed once per entry, so a non-numeric value throws on
                        // the first entry and is logged and rethrown. Each entry with a matching
                        // ID is flagged, so duplicates are all marked.
                        if (newworkflowinfo.FormMasterID == Convert.ToInt32(formmasterid))
                        {
                            newworkflowinfo.IsDesiredActivity = true;
                        }
                        // Order is kept as returned, which GetPreviousActivityInfo relies on when
                        // it walks backwards by index.
                        formattedWorkflow.Add(newworkflowinfo);
                    }
                }

                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Parameters are rebuilt only when tracing did not build them.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Same length and order as the input, with the matching entries flagged.
            return formattedWorkflow;
        }

        /// <summary>
        /// To get the response message for a successful inspection
        /// </summary>
        /// <param name="responselinetbl">Response line details of the unit</param>
        /// <param name="formmasterid">Form master id of the inspection</param>
        /// <param name="unitno">Unit no of the unit</param>
        /// <param name="userid">userid</param>
        /// <returns>TemplateMessage </returns>
        private TemplateMessage OnWorkFlowSuccess(DataTable responselinetbl, string formmasterid, string unitno, string userid)
        {
            // Every branch sets IsActivityAllowed to true; the branches differ in message key,
            // ResponseLinesID and the completed and partially-filled flags.
            TemplateMessage templateMessage = new TemplateMessage();
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string message = string.Empty;
            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogEnabled)
                {
                    parameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                // The activity name is resolved first because two of the message branches use it
                // as a placeholder value.
                string activityname = GetActivityName(formmasterid);
                // A null table is what the caller passes when the unit has no recorded activities.
                if (responselinetbl != null)
                {
                    DataRow inspection = null;

                    //Getting the current activity row from the response line table
                    for (int i = 0; i < responselinetbl.Rows.Count; i++)
                    {
                        // There is no break, so when several rows carry the requested form ID the
                        // last one is used; only the row value is trimmed in this comparison.
                        if (formmasterid == responselinetbl.Rows[i]["FormMasterID"].ToString().Trim())
                        {
                            inspection = responselinetbl.Rows[i];
                        }
                    }

                    // No row for the requested form leads to the plain fresh-start result.
                    if (inspection != null)
                    {
                        // Setting the response as "unfinished activity not complete do you want to complete"
                        if (Convert.ToBoolean(inspection["IsActive"]))
                        {
                            // An active row is treated as an unfinished entry: partially filled
                            // and not completed, and the row's ResponseLinesID is returned with
                            // it.
                            templateMessage.IsCompleted = false;
                            templateMessage.IsPartiallyFilled = true;
                            // Each pair maps a placeholder to its value; the last pair maps the
                            // two-character sequence backslash-n to a real newline character.
                            List<KeyValuePair<string, string>> messageParam = new List<KeyValuePair<string, string>>()
                                                                        {
                                                                            new KeyValuePair<string,string>("<%UnitNo%>",unitno),
                                                                            new KeyValuePair<string,string>("<%ActivityName%>",activityname),
                                                                            new KeyValuePair<string, string>("\\n", "\n")
                                                                        };
                            templateMessage.MessageParameter = messageParam;
                            // A message key, not display text; the pairs above supply its
                            // placeholder values.
                            templateMessage.Message = "lbl_currently_inprogress_wish_to_continue";

                            // A DBNull ModifiedOn falls back to the current server time.
                            templateMessage.ModifiedOn = inspection["ModifiedOn"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(inspection["ModifiedOn"]);
                            // ResponseLinesID must hold a value convertible to int, because
                            // Convert.ToInt32 throws on DBNull.
                            templateMessage.ResponseLinesID = Convert.ToInt32(inspection["ResponseLinesID"]);
                            templateMessage.IsActivityAllowed = true;
                        }
                        // Setting the response as "Do you want to proceed to re-use the information from XXXXXX"
                        else if (inspection["UnitNo"].ToString() == unitno)
                        {
                            // A finished row for the same unit number is offered for re-use, with
                            // its ResponseLinesID and last modification date.
                            templateMessage.ResponseLinesID = Convert.ToInt32(inspection["ResponseLinesID"]);
                            templateMessage.ModifiedOn = inspection["ModifiedOn"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(inspection["ModifiedOn"]);
                            // The date placeholder is formatted with ToShortDateString, so it
                            // follows the current culture of the server.
                            List<KeyValuePair<string, string>> messageParam = new List<KeyValuePair<string, string>>()
                                                                        {

                                                                                new KeyValuePair<string,string>("<%ActivityName%>",activityname),
                                                                                new KeyValuePair<string,string>("<%ModifiedOn%>",templateMessage.ModifiedOn.ToShortDateString()),
                                                                                new KeyValuePair<string, string>("\\n", "\n")
                                                                        };
                            templateMessage.MessageParameter = messageParam;
                            templateMessage.Message = "lbl_previously_done_wish_to_re-use";
                            templateMessage.IsActivityAllowed = true;
                            templateMessage.IsPartiallyFilled = false;
                            // IsCompleted true with IsPartiallyFilled false separates this re-use
                            // case from the continue case above.
                            templateMessage.IsCompleted = true;
                        }
                        // Setting the other case (no data for the activity in responseline table) responses
                        else
                        {
                            // A finished row whose UnitNo differs from unitno is not offered for
                            // re-use; the activity starts fresh with ResponseLinesID 0 and no
                            // message.
                            templateMessage.ResponseLinesID = 0;
                            templateMessage.ModifiedOn = DateTime.Now;
                            templateMessage.Message = string.Empty;
                            templateMessage.IsActivityAllowed = true;
                            templateMessage.IsPartiallyFilled = false;
                            templateMessage.IsCompleted = false;
                        }
                    }
                    else
                    {
                        // No row for the requested form, so the result is the same as a fresh
                        // start.
                        templateMessage.ResponseLinesID = 0;
                        templateMessage.ModifiedOn = DateTime.Now;
                        templateMessage.Message = string.Empty;
                        templateMessage.IsActivityAllowed = true;
                        templateMessage.IsPartiallyFilled = false;
                        templateMessage.IsCompleted = false;
                    }

                }

                //Setting the other case (no data for the activity in responseline table) responses
                else
                {
                    // Reached with the null table passed when no activity rows exist for the unit.
                    templateMessage.ResponseLinesID = 0;
                    templateMessage.ModifiedOn = DateTime.Now;
                    templateMessage.Message = string.Empty;
                    templateMessage.IsActivityAllowed = true;
                    templateMessage.IsPartiallyFilled = false;
                    templateMessage.IsCompleted = false;
                }

                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Parameters are rebuilt only when tracing did not build them.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Returned to ActivityWorkFlowAuthorization, which may still add a TransactionChecksum
            // to it.
            return templateMessage;
        }

        /// <summary>
        /// To get the response message for a failure inspection
        /// </summary>
        /// <param name="formmasterid">Form master id of the inspection</param>
        /// <param name="previousmandatoryid">Form master id for the previous mandatory inspection</param>
        /// <param name="unitno">Unit no of the unit</param>   
        /// <param name="userid">userid</param>
        /// <returns>TemplateMessage</returns>
        private TemplateMessage OnWorkFlowFailure(string formmasterid, string previousmandatoryid, string unitno, string userid)
        {
            // IsActivityAllowed is set false on both branches; IsCompleted and IsPartiallyFilled
            // keep their defaults.
            TemplateMessage templateMessage = new TemplateMessage();
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string message = string.Empty;
            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogEnabled)
                {
                    parameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine + "userid:" + userid + Environment.NewLine + "previousmandatoryid:" + previousmandatoryid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }
                // Both names are looked up, although the reperform branch uses only this first
                // one.
                string activityname = GetActivityName(formmasterid);
                string mandatoryactivity = GetActivityName(previousmandatoryid);
                // This is a trimmed string comparison, so "5" and " 5" count as equal but "5" and
                // "05" do not. Different IDs mean a mandatory step is missing, and equal IDs mean
                // the form itself may not be done again.
                if (formmasterid.Trim() != previousmandatoryid.Trim())
                {
                    templateMessage.IsActivityAllowed = false;
                    // Includes the predecessor's name, unlike the reperform message below.
                    List<KeyValuePair<string, string>> messageParam = new List<KeyValuePair<string, string>>()
                                        {
                                            new KeyValuePair<string,string>("<%ActivityName%>",activityname),
                                            new KeyValuePair<string,string>("<%UnitNo%>",unitno),
                                            new KeyValuePair<string,string>("<%MandataryActivityName%>",mandatoryactivity),
                                            new KeyValuePair<string, string>("\\n", "\n")
                                        };
                    templateMessage.MessageParameter = messageParam;
                    // A message key; the pairs above fill its placeholders.
                    templateMessage.Message = "lbl_cannot_perform_first_complete_mandatory";


                    // No stored row is involved, so the current server time is used.
                    templateMessage.ModifiedOn = DateTime.Now;
                }
                else
                {
                    // Reached when the caller passes the same ID twice, as it does for a finished
                    // form whose workflow entry lacks AllowReperform.
                    templateMessage.IsActivityAllowed = false;
                    List<KeyValuePair<string, string>> messageParam = new List<KeyValuePair<string, string>>()
                                        {
                                            new KeyValuePair<string,string>("<%ActivityName%>",activityname),
                                            new KeyValuePair<string,string>("<%UnitNo%>",unitno),
                                            new KeyValuePair<string, string>("\\n", "\n")
                                        };
                    templateMessage.MessageParameter = messageParam;
                    // A message key whose placeholders are only the activity name and unit number.
                    templateMessage.Message = "lbl_cannot_reperform";


                    templateMessage.ModifiedOn = DateTime.Now;
                }

                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Parameters are rebuilt only when tracing did not build them.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine + "userid:" + userid + Environment.NewLine + "previousmandatoryid:" + previousmandatoryid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }

            // Always a refusal; callers rely on IsActivityAllowed being false here.
            return templateMessage;
        }

        /// <summary>
        /// Get complete filled template to print 
        /// </summary>
        /// <param name="dealercode">dealer code</param>
        /// <param name="username">user name</param>
        /// <param name="responselinesid">id of the response line</param>
        /// <param name="clienttimezoneoffset">client time zone</param>
        /// <param name="companylist">company list</param>
        /// <param name="userid">userid</param>
        /// <returns>Returns response prin data list</returns>
        public PrintData GetPrintData(string dealercode, string username, string responselinesid, string clienttimezoneoffset, List<string> companylist, string userid)
        {
            // Filled field by field below. When the filled template has no rows, only
            // SignatureInfo is populated.
            PrintData printdata = new PrintData();

            // A new Template and PictureManager are created on every call, unlike the shared
            // Inspection field.
            MELNELIN.Template.Data.Template template = new MELNELIN.Template.Data.Template();
            
            PictureManager picturemanager = new PictureManager();
            
            DataSet datatable=null;
            string outputstr = string.Empty;
            // Replaced by each GetApplicationLogo result below, so its default survives only when
            // the template has no rows.
            ApplicationLogo logodata = new ApplicationLogo();

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string message = string.Empty;

            try
            {
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogEnabled)
                {
                    // As in the other methods, companylist must hold at least one entry for this
                    // line to succeed.
                    parameters = "Parameters - userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "username:" + username + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                // Passes empty strings for two of its arguments; only the first row of the first
                // table is read later.
                datatable = template.GetFilledTemplate(responselinesid, "", companylist, username, dealercode, userid, "");
                // The returned list is stored on printdata first, and its entries are then updated
                // in place with image data.
                printdata.SignatureInfo = picturemanager.GetSignatureURL("", responselinesid, clienttimezoneoffset, companylist, userid);

                if (printdata.SignatureInfo.Count > 0)
                {
                    string signatureurl = string.Empty;
                    for (int j = 0; j < printdata.SignatureInfo.Count; j++)
                    {
                        // The file name is whatever follows the first '=' in the URL, or the whole
                        // URL when there is none. For example, a URL ending in ?file=sig1.png
                        // gives sig1.png.
                        int indexequal = printdata.SignatureInfo[j].SignatureURL.IndexOf('=');
                        string filename = string.Empty;
                        if (indexequal >= 0)
                        {
                            filename = printdata.SignatureInfo[j].SignatureURL.Substring((indexequal + 1));
                        }
                        else
                        {
                            filename = printdata.SignatureInfo[j].SignatureURL;
                        }
                        // The InspectionSignature app setting names the signature folder. A
                        // missing file leaves SignatureBase64 unset for that entry and the loop
                        // moves on.
                        if (System.IO.File.Exists(System.Configuration.ConfigurationManager.AppSettings["InspectionSignature"] + "\\" + filename))
                        {
                            // The path is built with backslashes and then converted to the
                            // platform's separator, so it also resolves on systems that use '/'.
                            signatureurl = (System.Configuration.ConfigurationManager.AppSettings["InspectionSignature"] + "\\" + filename).Replace('\\', Path.DirectorySeparatorChar);
                            // The using blocks dispose both the image and the stream; saving with
                            // RawFormat keeps the image in the format it was loaded from.
                            using (System.Drawing.Image image = System.Drawing.Image.FromFile(signatureurl))
                            {
                                using (MemoryStream m = new MemoryStream())
                                {
                                    image.Save(m, image.RawFormat);
                                    // The whole saved image is embedded as base64 text, so the
                                    // print view needs no separate file request.
                                    string base64String = Convert.ToBase64String(m.ToArray());
                                    printdata.SignatureInfo[j].SignatureBase64 = base64String;
                                }
                                
                            }
                        }

                    }
                }

                // Header fields come only from the first row; ResponseText holds the answers, and
                // GetValueByDatasource picks each value from it by key.
                if (datatable != null && datatable.Tables.Count > 0 && datatable.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = datatable.Tables[0].Rows[0];
                    // Plain columns of the row, trimmed; ToString turns DBNull into an empty
                    // string.
                    printdata.UnitNo = dr["UnitNo"].ToString().Trim();
                    printdata.Model = dr["Model"].ToString().Trim();
                    printdata.SerialNo = dr["SerialNo"].ToString().Trim();
                    printdata.RentalContractNo = dr["RentalContractNo"].ToString().Trim();
                    // The hours and manufacturer values come from ResponseText under their keys,
                    // not from row columns.
                    printdata.Hours = GetValueByDatasource(dr["ResponseText"].ToString().Trim(), "hourmeter", userid);
                    printdata.Manufacturer = GetValueByDatasource(dr["ResponseText"].ToString().Trim(), "manufacturer", userid);
                    string dateinfo = GetValueByDatasource(dr["ResponseText"].ToString().Trim(), "date", userid);
                    // Date takes the first 10 characters only when the value is longer than 10, so
                    // a value of exactly 10 characters leaves Date unset.
                    if (dateinfo.Length > 10)
                    {
                        printdata.Date = dateinfo.Substring(0, 10);
                    }
                    // Time takes the last 8 characters once the value has at least 18. For
                    // example, a 19-character value yields Date from characters 0–9 and Time from
                    // characters 11–18, while a 12-character value yields Date only.
                    if (dateinfo.Length >= 18)
                    {
                        printdata.Time = dateinfo.Substring(dateinfo.Length - 8);
                    }
                    // The ServiceCenter column holds the code; this is matched against the
                    // user-entered name below.
                    string servicecentercode = dr["ServiceCenter"].ToString().Trim();
                    //User input servicecenter name
                    string usersendservicecentername = GetValueByDatasource(dr["ResponseText"].ToString().Trim(), "servicecenter", userid);

                    //Checks whether user has passed service/repair center, if yes then sets from user input otherwise retrieves from request setup.it
                    if (servicecentercode == null || servicecentercode == "")
                    {
                        // No code recorded, so Branch is the user-entered name, which may itself
                        // be empty.
                        printdata.Branch = GetValueByDatasource(dr["ResponseText"].ToString().Trim(), "servicecenter", userid);
                    }
                    else if (usersendservicecentername == null || usersendservicecentername == "")
                    {
                        // A code without a user-entered name is shown on its own.
                        printdata.Branch = servicecentercode;
                    }
                    else
                    {
                        // With both present, code 12 and name Depot give "12 - Depot".
                        printdata.Branch = servicecentercode + " - " + usersendservicecentername;
                    }

                    // The remaining slip fields come from ResponseText under the listed keys; a
                    // key with no answer gives whatever GetValueByDatasource returns for it.
                    printdata.Attachment = GetValueByDatasource(dr["ResponseText"].ToString().Trim(), "unit/configuration", userid);
                    printdata.ActualHours = GetValueByDatasource(dr["ResponseText"].ToString().Trim(), "lbl_act_hours", userid);
                    printdata.Fuel = GetValueByDatasource(dr["ResponseText"].ToString().Trim(), "lbl_fuel", userid);
                    printdata.ExCleaning = GetValueByDatasource(dr["ResponseText"].ToString().Trim(), "lbl_ex_cleaning", userid);
                    printdata.Damage = GetValueByDatasource(dr["ResponseText"].ToString().Trim(), "lbl_damage", userid);

                    // applicationconfiguration is a class-level field, created on first use and
                    // kept for later calls.
                    if (applicationconfiguration == null)
                    {
                        applicationconfiguration = new MELNELIN.Application.Business.ApplicationConfiguration();
                    }
                    // The logo lookup is made for the "Slip" module.
                    string modulename = "Slip";
                    // Each company overwrites logodata, so the logo of the last company in the
                    // list is the one used.
                    foreach (string cc in companylist)
                    {
                        logodata = applicationconfiguration.GetApplicationLogo(dealercode, cc, "0", modulename, userid);
                    }
                    // ContainsKey guards the lookup, and the "INSPECTIONIN" entry is the only
                    // header logo read.
                    if (logodata.InspectionHeaderLogo != null && logodata.InspectionHeaderLogo.ContainsKey("INSPECTIONIN"))
                    {
                        logodata.InspectionHeaderLogo.TryGetValue("INSPECTIONIN", out outputstr);
                    }
                    // Logo stays unset unless that entry was found and was not an empty string.
                    if (outputstr != "")
                    {
                        printdata.Logo = outputstr;
                    }

                    // The address lookup is made with the code as read, even when it is an empty
                    // string.
                    if (servicecentercode != null)
                    {
                        printdata.ServiceCenterAddress = GetServiceCenterAddress(companylist, servicecentercode, userid);
                    }
                }
                // The end entry is written whether or not the template had rows.
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Parameters are rebuilt only when tracing did not build them, again reading
                // companylist[0].
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "username:" + username + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Partly filled when the template had no rows, with signatures only.
            return printdata;
        }

        /// <summary>
        /// Get service center address
        /// </summary>
        /// <param name="companylist">company</param>
        /// <param name="servicecentercode">service center code</param>
        /// <param name="userid">userid</param>
        /// <returns>Returns the service center address</returns>
        public string GetServiceCenterAddress(List<string> companylist, string servicecentercode, string userid)
        {
            // Stays empty until the query returns a row.
            string serviceaddress = string.Empty;
            DataSet ds = null;

            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string parameters = string.Empty;
            string message = string.Empty;

            try
            {
                // Same per-user trace check as in the other methods.
                bool isTraceLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogEnabled)
                {
                    // companylist must hold at least one entry for this line to succeed.
                    parameters = "Parameters - servicecentercode:" + servicecentercode + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameters);
                }

                // Shares the lazily created Inspection field with ActivityWorkFlowAuthorization,
                // so whichever runs first creates it.
                if (Inspection == null)
                {
                    Inspection = new MELNELIN.Inspection.Data.Inspection();
                }
                // Only the ServiceCenterAddress column of the first row of the first table is
                // read.
                ds = Inspection.GetServiceCenterAddress(companylist, servicecentercode, userid);
                // Tables[0] is indexed directly, so a non-null data set must contain at least one
                // table.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToString turns a DBNull address into an empty string.
                    serviceaddress = Convert.ToString(ds.Tables[0].Rows[0]["ServiceCenterAddress"]);
                }

                if (serviceaddress != "" || serviceaddress != null)
                {
                    // The text is passed to SetAddress, and the result is then read from the
                    // Address member. This relies on the instance state that SetAddress leaves
                    // behind, so the two steps must stay together and in this order.
                    SetAddress(serviceaddress);
                    serviceaddress = Address;
                }
                if (isTraceLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Parameters are rebuilt only when tracing did not build them.
                if (parameters == string.Empty)
                {
                    parameters = "Parameters - servicecentercode:" + servicecentercode + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameters, "", ex.Message, ex.StackTrace);
                throw;
            }


            // Holds the value read from Address after SetAddress has run.
            return serviceaddress;
        }
    }
}
