/*
 * Serves four equipment lookups: equipment by unit number, equipment by serial number, and
 * suggestion lists for unit numbers and for serial numbers. Every method follows the same pattern:
 * write an entry log when tracing is on for the user, delegate to EquipmentSearchManager, then
 * write an exit log. Any exception is logged with the call's parameters and rethrown as a
 * WebFaultException that carries an ExceptionInfo and HTTP 500. The two equipment lookups also
 * fill RentalContractNo when the dealer's configuration enables rental contracts, and they share
 * the instance fields EquipmentDetails and applicationconfiguration.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.ServiceModel.Web;

using MELNELIN.eInspection.DAL;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Exception.Business;
using MELNELIN.Equipment.Business;
using MELNELIN.Application.Business;

namespace MELNELIN.eInspection.Services
{
    public class eEquipmentSearchService : IEquipmentSearchService
    {
        /// <summary>
        /// Prefixed to the reflected method name with no separator, so methodName reads, for
        /// example, "eEquipmentSearchServiceGetEquipmentByUnitNumber" in the log rows.
        /// </summary>
        private static string className = "eEquipmentSearchService";
        /// <summary>
        /// Both equipment lookups store their result here and return it, so its value is whatever
        /// the most recent lookup on this instance produced.
        /// </summary>
        EquipmentInfo[] EquipmentDetails;
        /// <summary>
        /// Created on the first lookup that returns results and reused by later calls on the same
        /// instance.
        /// </summary>
        ApplicationConfiguration applicationconfiguration;

        /// <summary>
        /// Loads equipment for a unit number, then, if rentals are enabled, stamps one rental
        /// contract number onto every returned item. companylist must hold at least one entry,
        /// because its first element is read for logging and for the rental lookup.
        /// </summary>
        public EquipmentInfo[] GetEquipmentByUnitNumber(string accesstoken, string userid, string unitnumber, List<string> companylist)
        {
            // Used as the method key in every log row written by this call, including the
            // exception row.
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string strLogMessage = string.Empty;
            string strStatusMessage = string.Empty;
            try
            {
                // The && short-circuits, so the per-user trace check runs only when logging is
                // globally enabled. The same flag gates the exit log, which keeps entry and exit
                // rows paired.
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                //Log
                if (isTraceEnabled)
                {
                    // The access token is written as "***" rather than its value. Only the first
                    // company in the list appears in the message.
                    strLogMessage =
                    "Parameters - accesstoken:***" + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "unitnumber:" + unitnumber + System.Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    //Log method entry
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strLogMessage, "", "", "");
                }
                
                EquipmentSearchManager equipmentsearchmanager = new EquipmentSearchManager();
                // May return null, in which case the rental step is skipped and null is returned
                // to the caller.
                EquipmentDetails = equipmentsearchmanager.GetEquipmentByUnitNumber(unitnumber, userid, companylist);

                //Get Rental Contract for Equipments
                if (EquipmentDetails != null)
                {
                    // Lazy creation; the dealer code and the configuration are still fetched again
                    // on every call.
                    if (applicationconfiguration == null)
                    { applicationconfiguration = new ApplicationConfiguration(); }
                    string dealercode = applicationconfiguration.GetDealerCode(userid);
                    // A null configuration or a null RentalContract value throws here and ends in
                    // the fault path below.
                    string enablerental = applicationconfiguration.GetApplicationConfiguration(userid, dealercode).RentalContract;

                    // Compared after lower-casing, so "True" or "TRUE" also enable rentals; any
                    // other value leaves RentalContractNo unset on all items.
                    if (enablerental.ToLower() == "true")
                    {
                        RentalInfo rentalDetails = null;
                        EqpConfigurationManager eqpConfigMgr = null;
                        if (eqpConfigMgr == null) { eqpConfigMgr = new EqpConfigurationManager(); }
                        // Only one rental lookup is made, keyed by the searched unit number and
                        // the first company, not by each item. If it returns a non-empty contract
                        // number, the trimmed value is copied onto every item. For example, two
                        // items returned for unit "U1" with contract " RC9 " both get "RC9".
                        rentalDetails = eqpConfigMgr.GetRentalDetails(unitnumber, companylist[0],userid);
                        if (rentalDetails != null)
                            if (rentalDetails.RentalContractNo != null && rentalDetails.RentalContractNo != "")
                                foreach (EquipmentInfo eqpDetails in EquipmentDetails)
                                {
                                    eqpDetails.RentalContractNo = rentalDetails.RentalContractNo.ToString().Trim();
                                }
                        
                    }
                }
                
                //Log method exit
                if (isTraceEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                // The parameter text is built here when tracing was off, or when the failure came
                // before it was built, so the exception row always records the inputs.
                if (strLogMessage == string.Empty)
                {
                    strLogMessage =
                    "Parameters - accesstoken:***" + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "unitnumber:" + unitnumber + System.Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }

                // Written whether or not tracing is enabled for the user.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", ex.Message, ex.StackTrace);
                //Catch unknown errors
                ExceptionInfo ei = new ExceptionInfo();
                ExceptionManager em = new ExceptionManager();
                // AddErrorDetails records the exception together with the current WCF request
                // message and the incoming User-Agent header. Its returned ExceptionInfo becomes
                // the fault body sent with HTTP 500. Because the method throws here, the return
                // statement below is reached only on success.
                throw new WebFaultException<ExceptionInfo>(
                                    em.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null),
                                    HttpStatusCode.InternalServerError);
            }
            // Returns the stored field, which holds this call's result because the call just
            // overwrote it.
            return EquipmentDetails;
        }

        /// <summary>
        /// Loads equipment for a serial number, optionally narrowed by cyclecountno as the manager
        /// applies it. When rentals are enabled, it looks up the rental contract separately for
        /// each returned item.
        /// </summary>
        public EquipmentInfo[] GetEquipmentBySerialNo(string accesstoken, string userid, string serialno, string cyclecountno, List<string> companylist)
        {
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string strLogMessage = string.Empty;
            string strStatusMessage = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                //Log
                if (isTraceEnabled)
                {
                    strLogMessage =
                    "Parameters - accesstoken:***" + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "serialno:" + serialno + System.Environment.NewLine +
                    "cyclecountno:" + cyclecountno + System.Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    //Log method entry
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strLogMessage, "", "", "");
                }

                EquipmentSearchManager equipmentsearchmanager = new EquipmentSearchManager();
                // Same null handling as the unit-number lookup: a null result skips the rental
                // step and is returned as is.
                EquipmentDetails = equipmentsearchmanager.GetEquipmentBySerialNo(serialno, cyclecountno, userid, companylist);

                //Get Rental Contract for Equipments
                if (EquipmentDetails != null)
                {
                    if (applicationconfiguration == null)
                    { applicationconfiguration = new ApplicationConfiguration(); }
                    string dealercode = applicationconfiguration.GetDealerCode(userid);
                    string enablerental = applicationconfiguration.GetApplicationConfiguration(userid, dealercode).RentalContract;
                    // The same case-insensitive check as in the unit-number lookup; any value
                    // other than "true" skips the rental lookup.
                    if (enablerental.ToLower() == "true")
                    {
                        RentalInfo rentalDetails = null;
                        EqpConfigurationManager eqpConfigMgr = null;
                        if (eqpConfigMgr == null) { eqpConfigMgr = new EqpConfigurationManager(); }
                        // Makes one GetRentalDetails call per item, keyed by that item's own
                        // UnitNo and the first company. Three items mean three calls, each of
                        // which may assign a different contract.
                        foreach (EquipmentInfo eqpDetails in EquipmentDetails)
                        {
                            rentalDetails = eqpConfigMgr.GetRentalDetails(eqpDetails.UnitNo, companylist[0],userid);
                            // Unlike the unit-number path, there is no empty check here: an empty
                            // contract number still overwrites the item's field, trimmed.
                            if (rentalDetails != null)
                                eqpDetails.RentalContractNo = rentalDetails.RentalContractNo.ToString().Trim();
                        }

                    }
                }
                //Log method exit
                if (isTraceEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                // Rebuilds the parameter text with the cyclecountno value included, so a failure
                // logs the same detail as a traced entry.
                if (strLogMessage == string.Empty)
                {
                    strLogMessage =
                    "Parameters - accesstoken:***" + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "serialno:" + serialno + System.Environment.NewLine +
                    "cyclecountno:" + cyclecountno + System.Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", ex.Message, ex.StackTrace);

                //Catch unknown errors
                ExceptionInfo ei = new ExceptionInfo();
                ExceptionManager em = new ExceptionManager();
                // Same fault construction as in the other methods: logged details, ExceptionInfo
                // body, HTTP 500.
                throw new WebFaultException<ExceptionInfo>(
                                    em.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null),
                                    HttpStatusCode.InternalServerError);
            }
            return EquipmentDetails;
        }

        /// <summary>
        /// Returns unit-number suggestions for partial text by passing searchtext straight to
        /// SearchUnitNumbers. The method adds no trimming, length limit or rental enrichment.
        /// </summary>
        public List<string> GetSuggestionsForUnitNumber(string accesstoken, string userid, string searchtext, List<string> companylist)
        {
            // Stays null unless the manager call completes; a failure throws instead of returning.
            List<string> suggestionslist = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string strLogMessage = string.Empty;
            string strStatusMessage = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                //Log
                if (isTraceEnabled)
                {
                    strLogMessage =
                    "Parameters - accesstoken:***" + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "searchtext:" + searchtext + System.Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    //Log method entry
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strLogMessage, "", "", "");
                }

                EquipmentSearchManager esm = new EquipmentSearchManager();
                // Whatever the manager returns, including null or an empty list, goes back to the
                // caller unchanged.
                suggestionslist = esm.SearchUnitNumbers(searchtext, userid, companylist);

                //Log method exit
                if (isTraceEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                // Same logging fallback as the lookups, so a failure before or without tracing
                // still records searchtext and the first company.
                if (strLogMessage == string.Empty)
                {
                    strLogMessage =
                    "Parameters - accesstoken:***" + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "searchtext:" + searchtext + System.Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", ex.Message, ex.StackTrace);
                //Catch unknown errors
                ExceptionInfo ei = new ExceptionInfo();
                ExceptionManager em = new ExceptionManager();
                throw new WebFaultException<ExceptionInfo>(
                                    em.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null),
                                    HttpStatusCode.InternalServerError);
            }
            return suggestionslist;
        }

        /// <summary>
        /// Mirrors GetSuggestionsForUnitNumber but queries serial numbers through SearchSerialNos.
        /// It has the same requirement that companylist holds at least one entry.
        /// </summary>
        public List<string> GetSuggestionsForSerialNo(string accesstoken, string userid, string searchtext, List<string> companylist)
        {
            List<string> suggestionslist = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string strLogMessage = string.Empty;
            string strStatusMessage = string.Empty;
            try
            {
                bool isTraceEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                //Log
                if (isTraceEnabled)
                {
                    strLogMessage =
                    "Parameters - accesstoken:***" + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "searchtext:" + searchtext + System.Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    //Log method entry
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strLogMessage, "", "", "");
                }

                EquipmentSearchManager esm = new EquipmentSearchManager();
                // Returns the manager's list as is; this method does no filtering or
                // de-duplication.
                suggestionslist = esm.SearchSerialNos(searchtext, userid, companylist);

                //Log method exit
                if (isTraceEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                // Builds the parameter text for the exception row when tracing had not already
                // built it.
                if (strLogMessage == string.Empty)
                {
                    strLogMessage =
                    "Parameters - accesstoken:***" + System.Environment.NewLine +
                    "userid:" + userid + System.Environment.NewLine +
                    "searchtext:" + searchtext + System.Environment.NewLine +
                    "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strLogMessage, "", ex.Message, ex.StackTrace);
                //Catch unknown errors
                ExceptionInfo ei = new ExceptionInfo();
                ExceptionManager em = new ExceptionManager();
                // The fault carries the recorded ExceptionInfo with HTTP 500, matching every other
                // method in this service.
                throw new WebFaultException<ExceptionInfo>(
                                    em.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null),
                                    HttpStatusCode.InternalServerError);
            }
            // Reached only when no exception was thrown.
            return suggestionslist;
        }

    }
}
