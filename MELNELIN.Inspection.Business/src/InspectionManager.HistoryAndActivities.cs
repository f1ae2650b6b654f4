/*
 * Business-layer logic of InspectionManager that reads inspection history and unsubmitted
 * activities, and writes cycle-count, deletion and audit-trail data. Each public method follows
 * the same pattern: it decides whether trace logging applies to the user, logs its parameters,
 * creates the shared data-access object this.Inspection on first use, calls it, and then either
 * maps DataSet rows to entity objects or turns a returned count into a bool. On any exception it
 * logs the parameters, message and stack trace, then rethrows. The history methods add
 * service-order status from a second query and print data from GetPrintData to each row, and the
 * rental variant also removes repeated response lines.
 */
using MELNELIN.Authorization.Business;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Equipment.Business;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;

namespace MELNELIN.Inspection.Business
{
    using Exception = System.Exception;
    /// <summary>
    /// InspectionManager Class. Contains functions related to Inspection-Data access
    /// </summary>
    public partial class InspectionManager
    {
        #region Private Methods

        /// <summary>
        /// GetActivityName - Method to Convert ActivityCode into ActivityName
        /// </summary>
        /// <param name="activityid"></param>
        /// <returns></returns>
        private string GetActivityName(string activityid)
        {
            // Starts as an empty string, so a null code or any code outside "1" to "4" returns ""
            // rather than throwing.
            string activityname = string.Empty;
            try
            {
                
                // Codes "2" and "3" both map to "Inspection", so two different codes give the same
                // name and the name alone cannot tell them apart.
                switch (activityid)
                {
                    case "1":
                        activityname = "Check In";
                        break;
                    case "2":
                        activityname = "Inspection";
                        break;
                    case "3":
                        activityname = "Inspection";
                        break;
                    case "4":
                        activityname = "Check Out";
                        break;
                }
            }
            catch (Exception)
            {
                // The catch only rethrows with the original stack trace, so callers see exactly
                // what they would see without the try block.
                throw;
            }
            return activityname;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// GetEquipmentHistory - Method to Get equipment inspection history details
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="username"></param>
        /// <param name="baseunitno"></param>
        /// <param name="unitno"></param>
        /// <param name="companylist"></param>
        /// <param name="clienttimezoneoffset"></param>
        /// <param name="dealercode"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<InspectionInfo> GetEquipmentHistory(string accesstoken, string username, string baseunitno, string unitno, List<string> companylist, string clienttimezoneoffset, string dealercode, string userid)
        {
            // This placeholder DataSet is replaced by the result of the data-layer call below; it
            // is never read before that call.
            DataSet ds = new DataSet();
            List<InspectionInfo> equipmentHistoryList = new List<InspectionInfo>();
            string logTracetitle = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logTracedetail = string.Empty;
            string strresponse = string.Empty;
            bool isLogged = false;
            try
            {
                // Tracing needs both the global switch and a per-user check; because of
                // short-circuit evaluation, GetEmpForTraceLog is not called at all when logging is
                // disabled globally.
                isLogged = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isLogged)
                {
                    // The access token is written as a fixed "[hidden]" marker rather than its
                    // value. Only the first company is logged, so companylist must hold at least
                    // one entry whenever this line runs.
                    logTracedetail = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userid + Environment.NewLine +
                                     "username:" + username + Environment.NewLine + "baseunitno:" + baseunitno + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_START, logTracedetail, "", "", "");
                }

                // Created on first use and kept in the field, so later calls on the same manager
                // reuse one data-access instance.
                if (null == this.Inspection)
                {
                    this.Inspection = new MELNELIN.Inspection.Data.Inspection();
                }

                // The base unit and the unit number go to the data layer as separate filters,
                // together with the company list and the user id.
                ds = Inspection.GetEquipmentHistory(baseunitno, unitno, companylist, userid);

                // When ds is not null, the code assumes it has at least one table. Without rows,
                // the method returns an empty list, not null.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {


                    for (int index = 0; index < ds.Tables[0].Rows.Count; index++)
                    {
                        // A fresh service-order DataSet for each history row, so data from an
                        // earlier row cannot leak into a later one.
                        DataSet dsSoVersion = new DataSet();
                        InspectionInfo inspectionInfo = new InspectionInfo();
                        // Convert.ToString turns a database NULL (DBNull) into "", so text columns
                        // never cause an exception here.
                        inspectionInfo.BaseUnitno = Convert.ToString(ds.Tables[0].Rows[index]["BaseUnitNo"]);
                        inspectionInfo.UnitNo = Convert.ToString(ds.Tables[0].Rows[index]["UnitNo"]);
                        inspectionInfo.SerialNo = Convert.ToString(ds.Tables[0].Rows[index]["SerialNo"]);
                        inspectionInfo.Model = Convert.ToString(ds.Tables[0].Rows[index]["Model"]);
                        // Convert.ToInt32, ToBoolean and ToDateTime throw on DBNull, so
                        // ResponseLinesID, IsActive, StartedOn and CompletedOn must be non-null in
                        // every row, or the whole call fails through the catch block.
                        inspectionInfo.ResponseLinesID = Convert.ToInt32(ds.Tables[0].Rows[index]["ResponseLinesID"]);
                        inspectionInfo.ActivityName = Convert.ToString(ds.Tables[0].Rows[index]["Activity"]);
                        inspectionInfo.IsActive = Convert.ToBoolean(ds.Tables[0].Rows[index]["IsActive"]);
                        inspectionInfo.RentalContractNo = Convert.ToString(ds.Tables[0].Rows[index]["RentalContractNo"]);
                        inspectionInfo.InspectionCode = Convert.ToString(ds.Tables[0].Rows[index]["eXtendInspectionNo"]);
                        inspectionInfo.ServiceCenter = Convert.ToString(ds.Tables[0].Rows[index]["ServiceCenter"]);
                        // Values read from the database usually have an Unspecified kind, which
                        // ToLocalTime treats as UTC and converts to the server's local zone.
                        // clienttimezoneoffset is not used here; it goes only to GetPrintData.
                        inspectionInfo.CreatedDate = Convert.ToDateTime(ds.Tables[0].Rows[index]["StartedOn"]).ToLocalTime();
                        inspectionInfo.ModifiedDate = Convert.ToDateTime(ds.Tables[0].Rows[index]["CompletedOn"]).ToLocalTime();
                        inspectionInfo.Createdby = Convert.ToString(ds.Tables[0].Rows[index]["Activity By"]);
                        inspectionInfo.Filename = Convert.ToString(ds.Tables[0].Rows[index]["ReportName"]);
                        inspectionInfo.Username = Convert.ToString(ds.Tables[0].Rows[index]["Username"]);
                        inspectionInfo.Company = Convert.ToString(ds.Tables[0].Rows[index]["Company"]);
                        inspectionInfo.UserID = Convert.ToString(ds.Tables[0].Rows[index]["UserID"]);
                        inspectionInfo.ServiceOrderNo = Convert.ToString(ds.Tables[0].Rows[index]["ServiceOrderNo"]);
                        inspectionInfo.ProductCategory = Convert.ToString(ds.Tables[0].Rows[index]["ProductCategory"]);

                        // A row without a service order number skips the second query and gets an
                        // empty status and a null service-order creation time.
                        if (inspectionInfo.ServiceOrderNo != null && inspectionInfo.ServiceOrderNo != "")
                        {
                            // The service-order lookup always uses the first company in the list,
                            // even when several companies were passed.
                            dsSoVersion = Inspection.GetServiceOrderDetails(inspectionInfo.ServiceOrderNo, companylist[0], userid);
                            if (dsSoVersion != null && dsSoVersion.Tables[0].Rows.Count > 0)
                            {
                                // Each pass overwrites the same two properties, so when the query
                                // returns several rows, the last row's status and creation time
                                // are the ones kept.
                                for (int index1 = 0; index1 < dsSoVersion.Tables[0].Rows.Count; index1++)
                                {
                                    inspectionInfo.ServiceOrderStatus = Convert.ToString(dsSoVersion.Tables[0].Rows[index1]["ServiceOrderStatus"]);
                                    // The service order's CreatedOn must be non-null, or the
                                    // conversion throws.
                                    inspectionInfo.SOCreatedOn = Convert.ToDateTime(dsSoVersion.Tables[0].Rows[index1]["CreatedOn"]).ToLocalTime();
                                }
                            }
                        }
                        else
                        {
                            inspectionInfo.ServiceOrderStatus = "";
                            inspectionInfo.SOCreatedOn = null;
                        }

                        // The item is added to the list before its print data is set, unlike the
                        // rental variant, which sets it first.
                        equipmentHistoryList.Add(inspectionInfo);
                        // GetPrintData runs once per history row and takes the numeric
                        // ResponseLinesID as a string. With N rows, this means N print-data calls
                        // on top of up to N service-order queries.
                        inspectionInfo.PrintDataObject = GetPrintData(dealercode, username, Convert.ToString(inspectionInfo.ResponseLinesID), clienttimezoneoffset, companylist, userid);
                    }
                }

                // The end marker is written only on the success path; a failure writes the
                // exception entry instead.
                if (isLogged)
                {
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged even when tracing is off. The parameter text is built here
                // if logging never built it, so every exception entry carries the inputs.
                if (logTracedetail == string.Empty)
                {
                    logTracedetail = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userid + Environment.NewLine +
                                     "username:" + username + Environment.NewLine + "baseunitno:" + baseunitno + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_EXCEPTION, logTracedetail, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original exception and stack trace for the caller after
                // logging.
                throw;
            }
            return equipmentHistoryList;
        }


        /// <summary>
        /// GetRentalEquipmentHistory - Method to Get equipment inspection history details for rental equipment
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="username"></param>
        /// <param name="baseunitno"></param>        
        /// <param name="companylist"></param>
        /// <param name="clienttimezoneoffset"></param>
        /// <param name="dealercode"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<InspectionInfo> GetRentalEquipmentHistory(string accesstoken, string username, string baseunitno, List<string> rentallines, List<string> companylist, string clienttimezoneoffset, string dealercode, string userid)
        {
            DataSet ds = new DataSet();
            List<InspectionInfo> equipmentHistoryList = new List<InspectionInfo>();
            // The log title joins the class-name field with the current method's name, found at
            // run time through reflection.
            string logTracetitle = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logTracedetail = string.Empty;
            string strresponse = string.Empty;
            bool isLogged = false;
            try
            {
                isLogged = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isLogged)
                {
                    // The rental lines themselves are not written to the log; only the single base
                    // unit and the other scalar parameters are.
                    logTracedetail = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userid + Environment.NewLine +
                                     "username:" + username + Environment.NewLine + "baseunitno:" + baseunitno + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_START, logTracedetail, "", "", "");
                }

                if (null == this.Inspection)
                {
                    this.Inspection = new MELNELIN.Inspection.Data.Inspection();
                }

                // Each rental line is queried on its own and passed as both the base-unit and the
                // unit filter. The baseunitno parameter is used only in log text, and a null
                // rentallines list throws here.
                for (int i = 0; i < rentallines.Count; i++)
                {
                    ds = Inspection.GetEquipmentHistory(rentallines[i], rentallines[i], companylist, userid);
                    // A rental line with no history adds nothing and does not stop the loop over
                    // the other lines.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        for (int index = 0; index < ds.Tables[0].Rows.Count; index++)
                        {
                            DataSet dsSoVersion = new DataSet();
                            InspectionInfo inspectionInfo = new InspectionInfo();

                            // The field mapping repeats GetEquipmentHistory, except for the rental
                            // contract and position handling below, so any column rename must be
                            // changed in both places.
                            inspectionInfo.BaseUnitno = Convert.ToString(ds.Tables[0].Rows[index]["BaseUnitNo"]);
                            inspectionInfo.UnitNo = Convert.ToString(ds.Tables[0].Rows[index]["UnitNo"]);
                            inspectionInfo.SerialNo = Convert.ToString(ds.Tables[0].Rows[index]["SerialNo"]);
                            inspectionInfo.Model = Convert.ToString(ds.Tables[0].Rows[index]["Model"]);
                            inspectionInfo.ResponseLinesID = Convert.ToInt32(ds.Tables[0].Rows[index]["ResponseLinesID"]);
                            inspectionInfo.ActivityName = Convert.ToString(ds.Tables[0].Rows[index]["Activity"]);
                            inspectionInfo.IsActive = Convert.ToBoolean(ds.Tables[0].Rows[index]["IsActive"]);
                            // A stored contract number of 0 is shown as "". Example: 0 gives "0"
                            // after conversion, which becomes ""; 12345 stays "12345". A DBNull
                            // value also becomes "", because Convert.ToString returns "" for it.
                            inspectionInfo.RentalContractNo = Convert.ToString(ds.Tables[0].Rows[index]["RentalContractNo"]==null || Convert.ToString(ds.Tables[0].Rows[index]["RentalContractNo"])=="0"?"":Convert.ToString(ds.Tables[0].Rows[index]["RentalContractNo"]));
                            // The rental position follows the same rule as the contract number:
                            // NULL or "0" becomes "", and any other value is kept as text.
                            inspectionInfo.RentalPositionNo = Convert.ToString(ds.Tables[0].Rows[index]["RentalPositionNo"] == null || Convert.ToString(ds.Tables[0].Rows[index]["RentalPositionNo"])=="0"? "":Convert.ToString(ds.Tables[0].Rows[index]["RentalPositionNo"]));
                            inspectionInfo.InspectionCode = Convert.ToString(ds.Tables[0].Rows[index]["eXtendInspectionNo"]);
                            inspectionInfo.ServiceCenter = Convert.ToString(ds.Tables[0].Rows[index]["ServiceCenter"]);
                            inspectionInfo.CreatedDate = Convert.ToDateTime(ds.Tables[0].Rows[index]["StartedOn"]).ToLocalTime();
                            inspectionInfo.ModifiedDate = Convert.ToDateTime(ds.Tables[0].Rows[index]["CompletedOn"]).ToLocalTime();
                            inspectionInfo.Createdby = Convert.ToString(ds.Tables[0].Rows[index]["Activity By"]);
                            inspectionInfo.Filename = Convert.ToString(ds.Tables[0].Rows[index]["ReportName"]);
                            inspectionInfo.Username = Convert.ToString(ds.Tables[0].Rows[index]["Username"]);
                            inspectionInfo.Company = Convert.ToString(ds.Tables[0].Rows[index]["Company"]);
                            inspectionInfo.UserID = Convert.ToString(ds.Tables[0].Rows[index]["UserID"]);
                            inspectionInfo.ServiceOrderNo = Convert.ToString(ds.Tables[0].Rows[index]["ServiceOrderNo"]);
                            inspectionInfo.ProductCategory = Convert.ToString(ds.Tables[0].Rows[index]["ProductCategory"]);
                           
                            // Service-order enrichment follows the same rule as in
                            // GetEquipmentHistory: no number means empty status and no date, and
                            // with several rows the last one wins.
                            if (inspectionInfo.ServiceOrderNo != null && inspectionInfo.ServiceOrderNo != "")
                            {
                                dsSoVersion = Inspection.GetServiceOrderDetails(inspectionInfo.ServiceOrderNo, companylist[0], userid);
                                if (dsSoVersion != null && dsSoVersion.Tables[0].Rows.Count > 0)
                                {
                                    for (int index1 = 0; index1 < dsSoVersion.Tables[0].Rows.Count; index1++)
                                    {
                                        inspectionInfo.ServiceOrderStatus = Convert.ToString(dsSoVersion.Tables[0].Rows[index1]["ServiceOrderStatus"]);
                                        inspectionInfo.SOCreatedOn = Convert.ToDateTime(dsSoVersion.Tables[0].Rows[index1]["CreatedOn"]).ToLocalTime();
                                    }
                                }
                            }
                            else
                            {
                                inspectionInfo.ServiceOrderStatus = "";
                                inspectionInfo.SOCreatedOn = null;
                            }

                            // Print data is attached before the item is added, once per row,
                            // including rows that the duplicate filter later drops.
                            inspectionInfo.PrintDataObject = GetPrintData(dealercode, username, Convert.ToString(inspectionInfo.ResponseLinesID), clienttimezoneoffset, companylist, userid);

                            equipmentHistoryList.Add(inspectionInfo);
                           
                        }
                    }                    

                }
                //remove duplicates
                if (equipmentHistoryList != null && equipmentHistoryList.Count > 0)
                {
                    equipmentHistoryList = equipmentHistoryList.GroupBy(a => a.ResponseLinesID).Select(a => a.FirstOrDefault()).ToList<InspectionInfo>();
                }

                if (isLogged)
                {
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (Exception ex)
            {
                if (logTracedetail == string.Empty)
                {
                    logTracedetail = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userid + Environment.NewLine +
                                     "username:" + username + Environment.NewLine + "baseunitno:" + baseunitno + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_EXCEPTION, logTracedetail, "", ex.Message, ex.StackTrace);
                throw;
            }
            // An empty rentallines list, or lines with no history, give an empty list rather than
            // null.
            return equipmentHistoryList;
        }

        /// <summary>
        /// GetUnsubmittedActivities - Method to get activities saved to server but not submitted by inspector
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="username"></param>
        /// <param name="dealercode"></param>
        /// <param name="company"></param>
        /// <param name="clienttimezoneoffset"></param>
        /// <returns></returns>
        public List<ResponseLines> GetUnsubmittedActivities(string userid, string username, string dealercode, string company, string clienttimezoneoffset)
        {
            // Stays null unless the query returns rows, so callers of this method must handle a
            // null result, unlike the history methods, which return an empty list.
            List<ResponseLines> UnsubmittedActivities = null;
            DataSet ds = null;
            string logTracetitle = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logTracedetail = string.Empty;
            string strresponse = string.Empty;
            bool isLogged = false;
            try
            {
                isLogged = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isLogged)
                {
                    // The username, user id, dealer code, company and offset are logged;
                    // clienttimezoneoffset and dealercode are otherwise not used by this method.
                    logTracedetail = "Parameters - username:" + username + Environment.NewLine + "userid:" + userid + Environment.NewLine +
                                     "dealercode:" + dealercode + Environment.NewLine + "company:" + company + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_START, logTracedetail, "", "", "");
                }

                if (null == this.Inspection)
                {
                    this.Inspection = new MELNELIN.Inspection.Data.Inspection();
                }

                // Unsubmitted work is looked up by username and a single company, with the user id
                // passed along.
                ds = Inspection.GetUnsubmittedActivities(username, company, userid);

                // This method checks that a table exists before reading Tables[0], which the
                // history methods do not check.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    UnsubmittedActivities = new List<ResponseLines>();
                    foreach (DataRow eachRow in ds.Tables[0].Rows)
                    {
                        ResponseLines activity = new ResponseLines();
                        // ResponseLinesID is kept as a string here, while the history methods
                        // convert it to an int.
                        activity.ResponseLinesID = Convert.ToString(eachRow["ResponseLinesID"]);
                        activity.UnitNo = Convert.ToString(eachRow["UnitNo"]);
                        activity.Model = Convert.ToString(eachRow["Model"]);
                        activity.SerialNo = Convert.ToString(eachRow["SerialNo"]);
                        activity.EquipmentType = Convert.ToString(eachRow["Type"]);
                        activity.ParentUnit = Convert.ToString(eachRow["BaseUnitNo"]);
                        // The entity's Company comes from the CustomerMasterID column and Activity
                        // from FormMasterID, so these properties hold those ids and not display
                        // names.
                        activity.Company = Convert.ToString(eachRow["CustomerMasterID"]);
                        activity.Activity = Convert.ToString(eachRow["FormMasterID"]);
                        activity.WorkFlowID = Convert.ToString(eachRow["WorkFlowID"]);
                        activity.ProductCategory = Convert.ToString(eachRow["ProductCategory"]);
                        // A database NULL in EquipmentFound is read as false instead of failing,
                        // as is IsActivitySubmissionRestricted below.
                        activity.EquipmentFound = eachRow["EquipmentFound"].Equals(DBNull.Value) ? false : Convert.ToBoolean(eachRow["EquipmentFound"]);
                        // The DataRow indexer returns DBNull, not null, for NULL columns, and
                        // Convert.ToString turns that into "". Unlike the rental history, a stored
                        // "0" stays "0" here.
                        activity.RentalContractNo = eachRow["RentalContractNo"] == null ? "" : Convert.ToString(eachRow["RentalContractNo"]);
                        activity.RentalPositionNo = eachRow["RentalPositionNo"] == null ? "" : Convert.ToString(eachRow["RentalPositionNo"]);
                        activity.IsActivitySubmissionRestricted = eachRow["IsActivitySubmissionRestricted"].Equals(DBNull.Value) ? false : Convert.ToBoolean(eachRow["IsActivitySubmissionRestricted"]);
                        // The row's raw ResponseText and the user id go to CheckMandatoryFields,
                        // and its bool result is stored as the mandatory-fields-filled flag for
                        // each activity.
                        activity.IsMandatefieldsfilled = CheckMandatoryFields(Convert.ToString(eachRow["ResponseText"]), userid);
                        // CreatedOn and ModifiedOn must be non-null, and they are converted to
                        // server local time in the same way as in the history methods.
                        activity.CreatedOn = Convert.ToDateTime(eachRow["CreatedOn"]).ToLocalTime();
                        activity.ModifiedOn = Convert.ToDateTime(eachRow["ModifiedOn"]).ToLocalTime();                        
                        activity.ActivityFullName = Convert.ToString(eachRow["FormFullName"]);
                        activity.ServiceCenter = Convert.ToString(eachRow["ServiceCenter"]);
                        activity.CustomerCode = Convert.ToString(eachRow["Customer"]);                        
                        // Declared null and then created at once, so each row gets its own new
                        // EqpConfigurationManager.
                        EqpConfigurationManager eqpConfigMgr = null;
                        if (null == eqpConfigMgr)
                        {
                            eqpConfigMgr = new EqpConfigurationManager();
                        }

                        // GetRentReady takes a company list, so a one-item list is built from the
                        // single company for each row.
                        List<string> companylist = new List<string>();
                        companylist.Add(company);

                        // Rent-ready status is looked up per row by base unit number; a NULL
                        // BaseUnitNo becomes "" through DBNull.ToString.
                        activity.RentReady = eqpConfigMgr.GetRentReady(eachRow["BaseUnitNo"].ToString(), companylist, userid);
                        UnsubmittedActivities.Add(activity);
                    }
                }

                if (isLogged)
                {
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logTracedetail == string.Empty)
                {
                    logTracedetail = "Parameters - username:" + username + Environment.NewLine + "userid:" + userid + Environment.NewLine +
                                     "dealercode:" + dealercode + Environment.NewLine + "company:" + company + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_EXCEPTION, logTracedetail, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Returns null when nothing was found, or a list with one entry per returned row, in
            // query order.
            return UnsubmittedActivities;

        }
       

        /// <summary>
        /// SaveCycleCountData - Method to Save data for CycleCount
        /// </summary>
        /// <param name="unitno"></param>
        /// <param name="erpowneroffice"></param>
        /// <param name="erpcurrentoffice"></param>
        /// <param name="appcurrentoffice"></param>
        /// <param name="serialno"></param>
        /// <param name="cyclecountno"></param>
        /// <param name="userid"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public bool SaveCycleCountData(string unitno, string erpowneroffice, string erpcurrentoffice, string appcurrentoffice, string serialno, string cyclecountno, string userid, List<string> companylist)
        {
            bool ret = false;
            string logTracetitle = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logTracedetail = string.Empty;
            string strresponse = string.Empty;
            bool isLogged = false;
            try
            {
                isLogged = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isLogged)
                {
                    logTracedetail = "Parameters - unitno:" + unitno + Environment.NewLine + "userid:" + userid + Environment.NewLine +
                                     "erpowneroffice:" + erpowneroffice + Environment.NewLine + "erpcurrentoffice:" + erpcurrentoffice + Environment.NewLine + "appcurrentoffice:" + appcurrentoffice + Environment.NewLine + "serialno:" + serialno + Environment.NewLine + "cyclecountno:" + cyclecountno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_START, logTracedetail, "", "", "");
                }

                if (null == this.Inspection)
                {
                    this.Inspection = new MELNELIN.Inspection.Data.Inspection();
                }



                // Only a data-layer result of exactly 1 counts as success. Example: 0 gives false,
                // and 2 also gives false.
                ret = Inspection.SaveCycleCountData(unitno, erpowneroffice, erpcurrentoffice, appcurrentoffice, companylist, userid) == 1 ? true : false;

                if (isLogged)
                {
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logTracedetail == string.Empty)
                {
                    logTracedetail = "Parameters - unitno:" + unitno + Environment.NewLine + "userid:" + userid + Environment.NewLine +
                                     "erpowneroffice:" + erpowneroffice + Environment.NewLine + "erpcurrentoffice:" + erpcurrentoffice + Environment.NewLine + "appcurrentoffice:" + appcurrentoffice + Environment.NewLine + "serialno:" + serialno + Environment.NewLine + "cyclecountno:" + cyclecountno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_EXCEPTION, logTracedetail, "", ex.Message, ex.StackTrace);
                throw;
            }
            return ret;
        }

        /// <summary>
        /// DeleteActivity - Method used to delete activity from server
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="username"></param>
        /// <param name="responselinesid"></param>
        /// <param name="dealercode"></param>
        /// <param name="transactionchecksum"></param>
        /// <returns></returns>
        public bool DeleteActivity(string userid, string username, string responselinesid, string dealercode, string transactionchecksum)
        {
            bool IsDeleted = false;
            string logTracetitle = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logTracedetail = string.Empty;
            string strresponse = string.Empty;
            bool isLogged = false;
            try
            {
                isLogged = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isLogged)
                {
                    // The transaction checksum is logged in full next to the response line id.
                    logTracedetail = "Parameters - userid:" + userid + Environment.NewLine + "username:" + username + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine +
                                     "transactionchecksum:" + transactionchecksum + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_START, logTracedetail, "", "", "");
                }

                if (null == this.Inspection)
                {
                    this.Inspection = new MELNELIN.Inspection.Data.Inspection();
                }
                // The activity is identified by responselinesid with the checksum and user id.
                // Username and dealercode are used only for logging. Success requires a result of
                // exactly 1.
                IsDeleted = Inspection.DeleteActivity(responselinesid, transactionchecksum, userid) == 1 ? true : false;

                if (isLogged)
                {
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (Exception ex)
            {
                if (logTracedetail == string.Empty)
                {
                    logTracedetail = "Parameters - userid:" + userid + Environment.NewLine + "username:" + username + Environment.NewLine + "responselinesid:" + responselinesid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine +
                                     "transactionchecksum:" + transactionchecksum + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_EXCEPTION, logTracedetail, "", ex.Message, ex.StackTrace);
                throw;
            }
            return IsDeleted;
        }

        /// <summary>
        /// SaveAuditTrail - Method used to store equipment-specific events done in-app
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="AuditTrailList"></param>
        /// <param name="dealercode"></param>
        /// <returns></returns>
        public bool SaveAuditTrail(string accesstoken, string userid, List<AuditInfo> AuditTrailList, string dealercode)
        {
            // Stays false for a null or empty list, and unless the last save returns -1.
            bool Success = false;
            int ret = 0;
            string logTracetitle = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string logTracedetail = string.Empty;
            string strresponse = string.Empty;
            bool isLogged = false;
            try
            {
                isLogged = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isLogged)
                {
                    // The audit entries themselves are not logged, only the token marker, user id
                    // and dealer code.
                    logTracedetail = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userid + Environment.NewLine +
                                     "dealercode:" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_START, logTracedetail, "", "", "");
                }



                if (null == this.Inspection)
                {
                    this.Inspection = new MELNELIN.Inspection.Data.Inspection();
                }

                // A null list skips all saving and returns false without an exception.
                if (AuditTrailList != null)
                {
                    for (int i = 0; i < AuditTrailList.Count; i++)
                    {
                        // This overwrites Mode on the caller's AuditInfo objects, so they hold
                        // "true" or "false" after the call. The match is exact and case-sensitive:
                        // only "online" becomes "true", and "Online" becomes "false".
                        AuditTrailList[i].Mode = AuditTrailList[i].Mode == "online" ? "true" : "false";
                        // CreatedOn and ModifiedOn are parsed with the current culture, but the
                        // UTC values must match "MM/dd/yyyy HH:mm:ss" exactly under the invariant
                        // culture. Any mismatch throws FormatException, and saves already made for
                        // earlier entries are not undone by this method.
                        ret = Inspection.SaveAuditTrail(AuditTrailList[i].LocalAuditTrailID, AuditTrailList[i].LocalResponseLinesID, AuditTrailList[i].ResponseLinesID, Convert.ToBoolean(AuditTrailList[i].Mode), AuditTrailList[i].Event, Convert.ToDateTime(AuditTrailList[i].CreatedOn), DateTime.ParseExact(AuditTrailList[i].CreatedOnUTC, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), Convert.ToDateTime(AuditTrailList[i].ModifiedOn), DateTime.ParseExact(AuditTrailList[i].ModifiedOnUTC, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), AuditTrailList[i].CreatedByID, userid);
                    }
                    // Only the value returned for the final entry decides the result, so failures
                    // on earlier entries that do not throw are not seen here.
                    Success = ret == -1 ? true : false;
                }

                if (isLogged)
                {
                    LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }

            }
            catch (Exception ex)
            {
                if (logTracedetail == string.Empty)
                {
                    logTracedetail = "Parameters - accesstoken:[hidden]" + Environment.NewLine + "userid:" + userid + Environment.NewLine +
                                     "dealercode:" + dealercode + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, logTracetitle, LoggingConstants.MSG_METHOD_EXCEPTION, logTracedetail, "", ex.Message, ex.StackTrace);
                throw;
            }
            // True only when the list was non-empty and the last save returned -1.
            return Success;
        }
        #endregion

    }
}
