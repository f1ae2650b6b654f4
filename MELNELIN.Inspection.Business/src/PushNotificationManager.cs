/*
 * Sends mobile push notifications when equipment passes an RFID reader or when documents become
 * available for a transaction, records every attempt through the inspection data layer, and lists
 * past RFID notifications for an employee's branches. For an RFID event, the public
 * PushNotification method checks its input and copies the rental contract number onto the
 * equipment. It then saves the transaction and decides whether the event calls for an alert.
 * Company employees who have devices are matched against the branch's employees, one message is
 * built by CreateNotificationMessage, and the private PushNotification overload serializes it to
 * JSON and posts it to the FCM endpoint once per device. SendPushNotificationForDocumentUpload
 * follows the same save, send and update sequence for a single device, and GetNotificationList
 * resolves branches with GetBranchList before querying. Every method writes start and end trace
 * entries when tracing is on for the user, and logs then rethrows any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;

using MELNELIN.eInspection.Entities;
using System.Configuration;
using MELNELIN.eInspection.Utilities;
using System.Text;
using System.Data;
using MELNELIN.Application.Business;
using MELNELIN.Equipment.Business;

namespace MELNELIN.Inspection.Business
{
    using Exception = System.Exception;
    /// <summary>
    /// Manages all the requests related to push notifications.
    /// </summary>
    public class PushNotificationManager
    {
        //This is the name of this class which is used for logging.
        static string className = "PushNotificationManager";

        /// <summary>
        /// Maps activity names to the integer codes used both for rfidtype and for the ActivityType
        /// column read from previous activity; the send rules compare incoming values against these
        /// entries, so CheckIn=1, CheckOut=2, Inspection=3, RFIDIn=4 and RFIDOut=5 must match the
        /// codes the data layer stores and callers pass.
        /// </summary>
        Dictionary<string, int> activities = new Dictionary<string, int>() { { "CheckIn", 1 }, { "CheckOut", 2 }, { "Inspection", 3 }, { "RFIDIn", 4 }, { "RFIDOut", 5 } };

        /// <summary>
        /// Data-access object for the instance; each public method creates it when it is still
        /// null, and later calls on the same instance reuse it, so its state lives as long as the
        /// manager does.
        /// </summary>
        private MELNELIN.Inspection.Data.Inspection inspectiondatamgr;

        /// <summary>
        /// Created lazily inside GetNotificationList's row loop on first need and then kept for
        /// later rows and calls; no other method reads it.
        /// </summary>
        private ApplicationConfiguration appconfig;
        
        /// <summary>
        /// This method is used to send the push notification for RFID check-in and check-out.
        /// </summary>
        /// <param name="equipmentdetails">It is an object of equipment details which needs to send notification.</param>
        /// <param name="rfidtype">It is the RFID transaction type.</param>
        /// <param name="sequence">It is the sequence number for the chekin and checkout.</param>
        /// <param name="branch">It is the equipment office code.</param>
        /// <param name="transactionon">It is the transaction date time for the RFID checkin and checkout.</param>
        /// <param name="transactionno">It is the RFID transaction number of the checkin or checkout.</param>
        /// <param name="userid">The loggedon user id.</param>
        /// <returns>It create the notification message and send.</returns>
        public List<NotificationResult> PushNotification(EquipmentInfo equipmentdetails, int rfidtype, string sequence, string branch,
            string transactionon, string transactionno, string userid)
        {
            // Holds one result per matched employee. It is returned empty when the event type
            // needs no alert, and it holds exactly one entry for a validation failure or when no
            // recipient is found.
            List<NotificationResult> notificationMsgs = new List<NotificationResult>();
            string message = string.Empty;
            PushNotification pushNotificationmgs;
            bool issendnotification;
            RentalInfo rentaldetails = null;
            EqpConfigurationManager equipmentmgr = new EqpConfigurationManager();
            // The class name is joined to the reflected method name with no separator; the result
            // tags every log entry written during this call.
            string MethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputValues = string.Empty;
            string exceptionScreen = string.Empty;

            try
            {
                #region Prepare Logs
                // Tracing is on only when logging is enabled globally and this user is selected
                // for trace logs; the flag gates the start and end entries, while the catch block
                // logs exceptions whether or not it is set.
                bool userlevel = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (userlevel)
                {
                    // The parameter text is built only when tracing, and the catch block rebuilds
                    // the same text if it is still empty, so an exception entry always carries the
                    // inputs.
                    inputValues = "Parameters - rfidtype:" + (rfidtype).ToString() + Environment.NewLine + "userid:" + userid
                        + Environment.NewLine + "sequence:" + sequence + Environment.NewLine + "transactionon:" + transactionon
                        + Environment.NewLine + "transactionno:" + transactionno + Environment.NewLine + "branch:" + branch + Environment.NewLine; 
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_START, inputValues, "", "", "");
                }
                #endregion

                if (inspectiondatamgr == null)
                {
                    inspectiondatamgr = new MELNELIN.Inspection.Data.Inspection();
                }

                // UnitNo, RFIDTagNumber, Company, a non-zero rfidtype, sequence and branch must
                // all be present before anything is looked up, saved or sent; otherwise the else
                // branch reports the missing ones without touching the database.
                if (equipmentdetails != null && equipmentdetails.UnitNo != null && equipmentdetails.UnitNo != string.Empty
                    && equipmentdetails.RFIDTagNumber != null && equipmentdetails.RFIDTagNumber != string.Empty && 
                    equipmentdetails.Company != null && equipmentdetails.Company != string.Empty && 
                    rfidtype != 0 && sequence != null && sequence != string.Empty && branch != null && branch != string.Empty)
                {
                    if (equipmentmgr == null)
                    {
                        equipmentmgr = new EqpConfigurationManager();
                    }

                    // The rental lookup must run before CreateNotificationMessage, which copies
                    // equipmentdetails.RentalContractNo into the payload; the result is written
                    // back onto the caller's object, using an empty string when no contract or
                    // contract number comes back.
                    rentaldetails = equipmentmgr.GetRentalDetails(equipmentdetails.UnitNo, equipmentdetails.Company, userid);
                    if (rentaldetails != null && rentaldetails.RentalContractNo != null)
                    {
                        equipmentdetails.RentalContractNo = rentaldetails.RentalContractNo;
                    }
                    else
                    {
                        equipmentdetails.RentalContractNo = "";
                    }

                    // Stores the RFID transaction for every valid call, even when no alert
                    // follows. The returned id travels in the payload as rfidtransactionid and is
                    // the transaction link in each notification record saved below.
                    int transactionid = inspectiondatamgr.SaveRFIDNotification(equipmentdetails.UnitNo, equipmentdetails.Model,
                    equipmentdetails.Manufacturer, equipmentdetails.SerialNo, equipmentdetails.ProductCategory, equipmentdetails.MeterReading,
                    equipmentdetails.RFIDTagNumber, equipmentdetails.Company, rfidtype, branch, transactionon, transactionno, sequence, userid);

                    // Only RFIDIn (4) and RFIDOut (5) can lead to an alert; for any other non-zero
                    // rfidtype the transaction is saved and an empty result list is returned.
                    issendnotification = false;
                    if (activities["RFIDOut"] == rfidtype)
                    {
                        // For an RFID exit, the most recent activity for the unit, serial and
                        // sequence decides whether the exit needs a warning.
                        DataSet activityinfo = inspectiondatamgr.GetPreviousActivityInfo(equipmentdetails.UnitNo, equipmentdetails.SerialNo, sequence, equipmentdetails.Company, userid);

                        if (activityinfo != null && activityinfo.Tables.Count > 0 && activityinfo.Tables[0].Rows.Count > 0)
                        {
                            // Only the first row's ActivityType is read. Example: a previous
                            // ActivityType of 3 (Inspection) sets the flag and the warning is
                            // sent; a previous 2 (CheckOut) leaves it false, so no alert and no
                            // result entries follow.
                            if (Convert.ToInt32(activityinfo.Tables[0].Rows[0]["ActivityType"]) != activities["CheckOut"])
                            {
                                issendnotification = true;
                            }
                        }
                        else
                        {
                            // With no previous activity recorded for the unit, the exit alert is
                            // sent.
                            issendnotification = true;
                        }
                    }
                    else if (activities["RFIDIn"] == rfidtype)
                    {
                        // Every RFID check-in alerts, with no history check.
                        issendnotification = true;
                    }

                    if (issendnotification)
                    {
                        // Two lists are combined below: the employees assigned to this branch, and
                        // the company's employees with device and alert data; DeviceToken, UserID,
                        // DeviceType, CInAlert and COutAlert are all read from the second.
                        DataSet branchemployees = inspectiondatamgr.GetBranchEmployeeList(branch,
                       equipmentdetails.Company.Trim(), userid);

                        DataSet localemployeedata = inspectiondatamgr.GetEmployeeInformation(equipmentdetails.Company.Trim(), userid);

                        // If either query returns no table, a single "No registered users found!"
                        // result is returned. Tables with zero rows pass this check and end in the
                        // empty-result case below, which gives the same message.
                        if (localemployeedata != null && localemployeedata.Tables.Count > 0 && branchemployees != null && branchemployees.Tables.Count > 0)
                        {
                            // Built once and reused for every recipient; only its to field changes
                            // per device, so title, body and payload are the same for all
                            // employees of this event.
                            pushNotificationmgs = CreateNotificationMessage(equipmentdetails, rfidtype, transactionid, userid);

                            for (int i = 0; i < localemployeedata.Tables[0].Rows.Count; i++)
                            {
                                // Matches the current company employee against the branch list by
                                // EmployeeNo string equality; Field<string> needs that column in
                                // the branch table to hold strings. Employees not assigned to this
                                // branch get no result entry at all.
                                EnumerableRowCollection<DataRow> query = from each
                                                                         in branchemployees.Tables[0].AsEnumerable()
                                                                         where each.Field<string>("EmployeeNo") == localemployeedata.Tables[0].Rows[i]["EmployeeNo"].ToString()
                                                                         select each;

                                // ToList runs the query; any match means this employee works at
                                // the branch and is considered for an alert.
                                if (query != null && query.ToList().Count > 0)
                                {
                                    NotificationResult notificationresult = null;

                                    bool isnotification = true;
                                    string notificationmessage = string.Empty;
                                    // Only RFIDIn or RFIDOut reach this point, so the else branch
                                    // reads the check-out preference; each employee can switch the
                                    // two alert kinds off separately.
                                    if (activities["RFIDIn"] == rfidtype)
                                    {
                                        isnotification = Convert.ToBoolean(localemployeedata.Tables[0].Rows[i]["CInAlert"]);
                                    }
                                    else
                                    {
                                        isnotification = Convert.ToBoolean(localemployeedata.Tables[0].Rows[i]["COutAlert"]);
                                    }

                                    if (!isnotification)
                                    {
                                        // This text is stored with the record and returned to the
                                        // caller, so a skipped send can be told apart from a
                                        // failed one.
                                        notificationmessage = "Notification is set off by User";
                                    }

                                    int notificationid = 0;

                                    // A record is written for each matched employee before any
                                    // send, including those with alerts off. The call with 0 as
                                    // its first argument and the full fields records the attempt;
                                    // its returned id is used later to write the outcome, and a 0
                                    // return skips that update. Local time is stamped here.
                                    notificationid = inspectiondatamgr.SaveNotificationDetails(0, transactionid, pushNotificationmgs.data.message,
                                          localemployeedata.Tables[0].Rows[i]["DeviceToken"].ToString(), localemployeedata.Tables[0].Rows[i]["UserID"].ToString(),
                                        localemployeedata.Tables[0].Rows[i]["DeviceType"].ToString(), DateTime.Now, false, notificationmessage);

                                    if (isnotification)
                                    {
                                        // Points the shared message at this employee's device;
                                        // because the object is reused across the loop, the token
                                        // must be set on every pass before sending.
                                        pushNotificationmgs.to = localemployeedata.Tables[0].Rows[i]["DeviceToken"].ToString();

                                        // Sends one device after another on this thread. An
                                        // exception from the send is rethrown by that method and
                                        // again by the catch below, so remaining employees are not
                                        // processed and results gathered so far are not returned.
                                        string strnotificationmessage = PushNotification(notificationid, pushNotificationmgs, userid);                                       

                                        // A send counts as successful when the response body
                                        // contains a "message_id" field, which the push service
                                        // returns only for a delivered message.
                                        if (strnotificationmessage != string.Empty && strnotificationmessage.Contains("\"message_id\""))
                                        {
                                            notificationresult = new NotificationResult();                                           
                                            notificationresult.isnotified = true;
                                            notificationresult.Message = "Notification was sent successfully!";
                                            notificationresult.EmployeeNo = localemployeedata.Tables[0].Rows[i]["EmployeeNo"].ToString();
                                            
                                            // The outcome is written only when the first save gave
                                            // a non-zero id; this call passes 0 for the
                                            // transaction and blanks for the message fields, with
                                            // the delivered flag true and the raw response text.
                                            if (notificationid != 0)
                                            {
                                                notificationid = inspectiondatamgr.SaveNotificationDetails(notificationid, 0, "", "", "", "", DateTime.Now, true, strnotificationmessage);
                                            }
                                        }
                                        else
                                        {
                                            notificationresult = new NotificationResult();                                           
                                            notificationresult.isnotified = false;
                                            // The raw response text becomes the result message, so
                                            // the caller sees the push service's reply for a
                                            // request that completed without a message_id.
                                            notificationresult.Message = strnotificationmessage;
                                            notificationresult.EmployeeNo = localemployeedata.Tables[0].Rows[i]["EmployeeNo"].ToString();
                                            if (notificationid != 0)
                                            {
                                                notificationid = inspectiondatamgr.SaveNotificationDetails(notificationid, 0, "", "", "", "", DateTime.Now, false, strnotificationmessage);
                                            }
                                        }
                                    }
                                    else
                                    {                                        
                                        // With alerts off there is no send and no second record
                                        // update; the record saved above already holds
                                        // "Notification is set off by User".
                                        notificationresult = new NotificationResult();                                        
                                        notificationresult.isnotified = false;
                                        notificationresult.Message = notificationmessage;
                                        notificationresult.EmployeeNo = localemployeedata.Tables[0].Rows[i]["EmployeeNo"].ToString();
                                    }
                                    // notificationresult is assigned on every path through the
                                    // branches above, so each matched employee adds exactly one
                                    // entry.
                                    if (notificationresult != null)
                                    {
                                        notificationMsgs.Add(notificationresult);
                                    }
                                }
                            }
                            // Reached when the loop matched nobody; this single result carries no
                            // EmployeeNo.
                            if (notificationMsgs.Count == 0)
                            {
                                NotificationResult notificationresult = new NotificationResult();                               
                                notificationresult.isnotified = false;
                                notificationresult.Message = "No registered users found!";
                                notificationMsgs.Add(notificationresult);
                            }
                        }
                        else
                        {                           
                            NotificationResult notificationresult = new NotificationResult();                          
                            notificationresult.isnotified = false;
                            notificationresult.Message = "No registered users found!";
                            notificationMsgs.Add(notificationresult);
                        }
                    }
                }
                else
                {
                    NotificationResult notificationresult = new NotificationResult();
                    notificationresult.isnotified = false;
                    notificationresult.Message = "Following fields are required to send a notification: ";                   
                   
                    // A null equipmentdetails is reported as one item, and its fields are then not
                    // checked.
                    if (equipmentdetails == null)
                    {
                        notificationresult.Message += " equipmentdetails,";
                    }
                    else
                    {
                        if (equipmentdetails.UnitNo == null || equipmentdetails.UnitNo == string.Empty)
                        {
                            notificationresult.Message += " UnitNo,";
                        }

                        if (equipmentdetails.RFIDTagNumber == null || equipmentdetails.RFIDTagNumber == string.Empty)
                        {
                            notificationresult.Message += " RFIDTagNumber,";
                        }

                        if (equipmentdetails.Company == null || equipmentdetails.Company == string.Empty)
                        {
                            notificationresult.Message += " Company,";
                        }
                    }

                    if (rfidtype == 0)
                    {
                        notificationresult.Message += " rfidtype,";
                    }

                    if (sequence == null || sequence == string.Empty)
                    {
                        notificationresult.Message += " sequence,";
                    }

                    if (branch == null || branch == string.Empty)
                    {
                        notificationresult.Message += " branch ";
                    }

                    // Missing names are appended as " name," in check order and the last character
                    // is removed. Example: UnitNo and rfidtype missing give "...notification:
                    // UnitNo, rfidtype" once the final comma is dropped; a missing branch is
                    // appended as " branch ", so only its trailing space is removed.
                    notificationresult.Message = notificationresult.Message.Substring(0, notificationresult.Message.Length - 1);
                    notificationMsgs.Add(notificationresult);
                }

                #region Prepare Logs
                // The end entry is written only on the normal path; exceptions are logged by the
                // catch block instead.
                if (userlevel)
                {
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Prepare Logs
                // userlevel is scoped to the try block, so exception entries are written
                // regardless of tracing; the parameter text is built here when tracing did not
                // build it.
                if (inputValues == string.Empty)
                {
                    inputValues = "Parameters - rfidtype:" + (rfidtype).ToString() + Environment.NewLine + "userid:" + userid
                    + Environment.NewLine + "sequence:" + sequence + Environment.NewLine + "transactionon:" + transactionon
                    + Environment.NewLine + "transactionno:" + transactionno + Environment.NewLine + "branch:" + branch + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputValues, "", ex.Message, ex.StackTrace);
                #endregion

                // A bare throw keeps the original stack trace for callers after the entry is
                // logged.
                throw;
            }

            return notificationMsgs;
        }

        /// <summary>
        /// This method is used to create the notification message to send the notification.
        /// </summary>
        /// <param name="equipment">It is an object of equipment details to send a notification.</param>
        /// <param name="rfidtype">It is the RFID transaction type.</param>
        /// <param name="transactionid">It is the RFID transaction id.</param>
        /// <param name="userid">The loggon user id.</param>
        /// <returns>It side the object of PushNotification.</returns>
        private PushNotification CreateNotificationMessage(EquipmentInfo equipment, int rfidtype, int transactionid, string userid)
        {
            // Stays null when equipment is null, and the caller then receives null.
            PushNotification notificationmsgs = null;
            string MethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputValues = string.Empty;
            string exceptionScreen = string.Empty;

            try
            {
                #region Prepare Logs
                bool userlevel = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (userlevel)
                {
                    inputValues = "Parameters - rfidtype:" + (rfidtype).ToString() + Environment.NewLine + "userid:" + userid + Environment.NewLine 
                        + "transactionid:" + transactionid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_START, inputValues, "", "", "");
                }
                #endregion

                if (equipment != null)
                {
                    // Check-ins get a plain title, while check-outs below are titled as a warning.
                    if (rfidtype == activities["RFIDIn"])
                    {
                        notificationmsgs = new PushNotification();
                        notificationmsgs.notification = new NotificationHeader();
                        notificationmsgs.data = new NotificationData();

                        notificationmsgs.notification.title = "RFID CHECK-IN";

                        // The body names whichever identifiers are non-empty, compared with
                        // string.Empty only. Example: UnitNo "U7" with an empty SerialNo fails the
                        // first three tests and gives "Equipment with Unit# U7 has checked in.";
                        // with both present the text is "Equipment with Serial# S1 and Unit# U7
                        // has checked in."
                        if (equipment.UnitNo != string.Empty && equipment.SerialNo != string.Empty)
                        {
                            notificationmsgs.notification.body = "Equipment with Serial# " + equipment.SerialNo + " and Unit# " + equipment.UnitNo + " has checked in.";
                        }
                        else if (equipment.UnitNo == string.Empty && equipment.SerialNo == string.Empty)
                        {
                            notificationmsgs.notification.body = "Equipment has checked in.";
                        }
                        else if (equipment.UnitNo == string.Empty)
                        {
                            notificationmsgs.notification.body = "Equipment with Serial# " + equipment.SerialNo + " has checked in.";
                        }
                        else if (equipment.SerialNo == string.Empty)
                        {
                            notificationmsgs.notification.body = "Equipment with Unit# " + equipment.UnitNo + " has checked in.";
                        }
                    }
                    else if (rfidtype == activities["RFIDOut"])
                    {
                        notificationmsgs = new PushNotification();
                        notificationmsgs.notification = new NotificationHeader();
                        notificationmsgs.data = new NotificationData();

                        notificationmsgs.notification.title = "WARNING:RFID CHECK-OUT";
                        // Same four-way choice as for check-in, with "checked out" in the text.
                        if (equipment.UnitNo != string.Empty && equipment.SerialNo != string.Empty)
                        {
                            notificationmsgs.notification.body = "Equipment with Serial# " + equipment.SerialNo + " and Unit# " + equipment.UnitNo + " has checked out.";
                        }
                        else if (equipment.UnitNo == string.Empty && equipment.SerialNo == string.Empty)
                        {
                            notificationmsgs.notification.body = "Equipment has checked out.";
                        }
                        else if (equipment.UnitNo == string.Empty)
                        {
                            notificationmsgs.notification.body = "Equipment with Serial# " + equipment.SerialNo + " has checked out.";
                        }
                        else if (equipment.SerialNo == string.Empty)
                        {
                            notificationmsgs.notification.body = "Equipment with Unit# " + equipment.UnitNo + " has checked out.";
                        }
                    }

                    // The settings from here on apply to both event types: default sound, the
                    // FCM_PLUGIN_ACTIVITY click action and high priority.
                    notificationmsgs.notification.sound = "default";                   
                    notificationmsgs.notification.click_action = "FCM_PLUGIN_ACTIVITY";
                    notificationmsgs.priority = "high";

                    // The data section repeats the title and body next to the equipment
                    // identifiers, transaction id, event type and rental contract number, so the
                    // app receives them as data fields as well as in the shown notification;
                    // RentalContractNo must already be set on equipment.
                    notificationmsgs.data.Company = equipment.Company;
                    notificationmsgs.data.message = notificationmsgs.notification.body;
                    notificationmsgs.data.title = notificationmsgs.notification.title;
                    notificationmsgs.data.rfidtransactionid = transactionid;
                    notificationmsgs.data.rfidtype = rfidtype;
                    notificationmsgs.data.SerialNo = equipment.SerialNo;
                    notificationmsgs.data.UnitNo = equipment.UnitNo;
                    notificationmsgs.data.rentalcontractno = equipment.RentalContractNo;
                }
                #region Prepare Logs
                if (userlevel)
                {
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Prepare Logs
                if (inputValues == string.Empty)
                {
                    inputValues = "Parameters - rfidtype:" + (rfidtype).ToString() + Environment.NewLine + "userid:" + userid + Environment.NewLine
                           + "transactionid:" + transactionid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputValues, "", ex.Message, ex.StackTrace);
                #endregion

                throw;
            }

            return notificationmsgs;
        }

        /// <summary>
        /// This mthod is used to send the push notification.
        /// It invoke the firebase API https://fcm.googleapis.com/fcm/send to send the notification to users.
        /// </summary>
        /// <param name="id">The notification id.</param>
        /// <param name="obj">It is the PushNotification object type which contains the message information.</param>
        /// <param name="userid">The loggon user id.</param>
        /// <returns>Returns the created json respone.</returns>
        private string PushNotification(int id, PushNotification obj, string userid)
        {
            // Holds the response body text; it stays empty only when the service returns an empty
            // body.
            string jsonResponse = string.Empty;
            string MethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputValues = string.Empty;
            string exceptionScreen = string.Empty;

            try
            {
                #region Prepare Logs
                bool userlevel = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (userlevel)
                {
                    inputValues = "Parameters - id:" + (id).ToString() + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_START, inputValues, "", "", "");
                }
                #endregion

                // Both credentials come from application settings; a missing key gives null, which
                // string.Format writes as an empty value in the header.
                string apiKey = ConfigurationManager.AppSettings["NotificationAPIKey"];
                string senderId = ConfigurationManager.AppSettings["SenderID"];
               
                // The FCMService setting overrides the endpoint; the default address is used only
                // when that key is absent.
                WebRequest tRequest = WebRequest.Create(ConfigurationManager.AppSettings["FCMService"] ?? "https://fcm.googleapis.com/fcm/send");
                tRequest.Method = "post";
                tRequest.ContentType = "application/json";
                // WebHeaderCollection.Add(string) takes "Name: value" text, so these two lines add
                // the Authorization and Sender headers.
                tRequest.Headers.Add(string.Format("Authorization: key={0}", apiKey));
                tRequest.Headers.Add(string.Format("Sender: id={0}", senderId));


                // The whole PushNotification object, with to, notification, data and priority,
                // becomes the request body.
                string postData = JSONHelper.JsonSerializer(obj);
                byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                // ContentLength must be the UTF-8 byte count, not the string length, and must be
                // set before GetRequestStream. A body holding one "é" counts it as 1 character but
                // 2 bytes.
                tRequest.ContentLength = byteArray.Length;

                // Closing the request stream completes the upload before GetResponse is called.
                Stream dataStream = tRequest.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();

                // A non-success HTTP status makes GetResponse throw a WebException. That exception
                // goes to the catch block and is rethrown, so the caller's failure branch is
                // reached only for successful responses without "message_id".
                WebResponse tResponse = tRequest.GetResponse();
                dataStream = tResponse.GetResponseStream();

                // The body is read to the end as text; the explicit Close calls release the
                // response stream and response, and the using block disposes the reader.
                using (StreamReader tReader = new StreamReader(dataStream))
                {
                    jsonResponse = tReader.ReadToEnd();                    

                    var httpResponse = (HttpWebResponse)tResponse;
                    httpResponse.StatusCode.ToString();

                    tReader.Close();
                    dataStream.Close();
                    tResponse.Close();
                }

                #region Prepare Logs
                if (userlevel)
                {
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Prepare Logs
                if (inputValues == string.Empty)
                {
                    inputValues = "Parameters - id:" + (id).ToString() + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputValues, "", ex.Message, ex.StackTrace);
                #endregion

                throw;
            }

            return jsonResponse;
        }

        /// <summary>
        /// This method is used to get the RFID notification list for the given search criteria.
        /// </summary>
        /// <param name="accesstoken">It is the access token receiveds on login.</param>
        /// <param name="userid">The loggedon user id.</param>
        /// <param name="company">It is the company code.</param>
        /// <param name="employeeno">It is the employeeno.</param>
        /// <param name="rfidtype">It is the RFID transaction type.</param>
        /// <param name="startdate">It is th start date for filter.</param>
        /// <param name="enddate">It is the end date for filter.</param>
        /// <returns>returns the notification list in the form of RFIDNotification list.</returns>
        public List<RFIDNotification> GetNotificationList(string accesstoken, string userid, string company, string employeeno, int rfidtype, string startdate, string enddate)
        {
            RentalInfo rentaldetails = null;
            EqpConfigurationManager equipmentmgr = new EqpConfigurationManager();
            List<RFIDNotification> rfidnotifications = new List<RFIDNotification>();
            string branchlist = string.Empty;
            List<string> branches = null;
            DataSet notifications = null;
            string MethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputValues = string.Empty;
            string exceptionScreen = string.Empty;
            // Only whether a token was supplied is logged, as "****" or an empty string, so its
            // value stays out of log text.
            string maskedtoken = string.IsNullOrEmpty(accesstoken) ? string.Empty : "****";
            try
            {
                #region Prepare Logs
                bool userlevel = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (userlevel)
                {
                    inputValues = "Parameters - accesstoken:" + maskedtoken + Environment.NewLine + "userid:" + userid + Environment.NewLine
                        + "company:" + company + Environment.NewLine + "employeeno:" + employeeno + Environment.NewLine + "rfidtype:" + rfidtype + Environment.NewLine
                        + "startdate:" 
                        + startdate + Environment.NewLine + "enddate:" + enddate + Environment.NewLine; 
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_START, inputValues, "", "", "");
                }
                #endregion

                if (inspectiondatamgr == null)
                {
                    inspectiondatamgr = new MELNELIN.Inspection.Data.Inspection();
                }

                // The employee's rows supply the branch codes; with no rows, branches stays null
                // and the method returns an empty list without querying notifications.
                DataSet employeedetail = inspectiondatamgr.GetEmployeeDetail(company, employeeno, userid);

                if (employeedetail != null && employeedetail.Tables.Count > 0 && employeedetail.Tables[0].Rows.Count > 0)
                {
                    branches = GetBranchList(employeedetail, userid);
                    // Example: branches A, B and C become the single argument "A,B,C" for the
                    // notification query.
                    branchlist = String.Join(",", branches);
                }

                if (branches != null && branches.Count > 0)
                {
                    notifications = inspectiondatamgr.GetNotificationList(branchlist, rfidtype, startdate, enddate, userid);
                }
                
                if (notifications != null && notifications.Tables.Count > 0)
                {
                    // One RFIDNotification per returned row, in the query's order; each column
                    // value is copied through ToString.
                    for (int i = 0; i < notifications.Tables[0].Rows.Count; i++)
                    {
                        RFIDNotification notification = new RFIDNotification();
                        notification.UnitNo = notifications.Tables[0].Rows[i]["UnitNo"].ToString();
                        notification.SerialNo = notifications.Tables[0].Rows[i]["SerialNo"].ToString();
                        notification.TransactionOn = notifications.Tables[0].Rows[i]["TransactionOn"].ToString();
                        notification.TransactionNO = notifications.Tables[0].Rows[i]["TransactionNO"].ToString();
                        notification.TransactionId = notifications.Tables[0].Rows[i]["RFIDTrnID"].ToString();
                        
                        if (appconfig == null)
                        {
                            appconfig = new ApplicationConfiguration();
                        }

                        // The dealer code and configuration are fetched again for every row; the
                        // RentalContract setting counts as enabled only when it reads "true" after
                        // trimming and ignoring case.
                        string dealercode = appconfig.GetDealerCode(userid);
                        if (appconfig.GetApplicationConfiguration(userid, dealercode).RentalContract.Trim().ToLower() == "true")
                        {
                            if (equipmentmgr == null)
                            {
                                equipmentmgr = new EqpConfigurationManager();
                            }

                            // The lookup uses the company argument for each row's unit. When no
                            // contract is found, rentalcontractno is not assigned, whereas a
                            // disabled setting stores an empty string.
                            rentaldetails = equipmentmgr.GetRentalDetails(notifications.Tables[0].Rows[i]["UnitNo"].ToString(), company, userid);
                            if (rentaldetails != null && rentaldetails.RentalContractNo != null)
                            {
                                notification.rentalcontractno = rentaldetails.RentalContractNo;
                            }
                        }
                        else
                        {
                            notification.rentalcontractno = "";
                        }

                        rfidnotifications.Add(notification);
                    }
                }

                #region Prepare Logs
                if (userlevel)
                {
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Prepare Logs
                if (inputValues == string.Empty)
                {
                    inputValues = "Parameters - accesstoken:" + maskedtoken + Environment.NewLine + "userid:" + userid + Environment.NewLine
                        + "company:" + company + Environment.NewLine + "employeeno:" + employeeno + Environment.NewLine + "rfidtype:" + rfidtype + Environment.NewLine
                        + "startdate:"
                        + startdate + Environment.NewLine + "enddate:" + enddate + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputValues, "", ex.Message, ex.StackTrace);
                #endregion

                throw;
            }

            return rfidnotifications;
        }

        /// <summary>
        /// This method is used to get the distinct branches list .
        /// It uses the customer equipment, service center, rental office to get the branches in which employee is working.
        /// </summary>
        /// <param name="employeedetail">It contains the customer, equipment, serive center details.</param>
        /// <param name="userid">The loggedon user id.</param>
        /// <returns>returns the list of branch codes in the given customer.</returns>
        private List<string> GetBranchList(DataSet employeedetail, string userid)
        {
            // Codes keep their order of first appearance, so the joined list follows row order.
            List<string> branches = new List<string>();
            string MethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputValues = string.Empty;
            string exceptionScreen = string.Empty;

            try
            {
                #region Prepare Logs
                bool userlevel = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (userlevel)
                {
                    inputValues = "Parameters - userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_START, inputValues, "", "", "");
                }
                #endregion

                if (employeedetail != null && employeedetail.Tables.Count > 0 && employeedetail.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < employeedetail.Tables[0].Rows.Count; i++)
                    {
                        // Each row gives up to three codes, equipment office, service center and
                        // rental office. Contains compares their string forms, so a code already
                        // seen in an earlier row or column is skipped. Example: rows (A, B, A) and
                        // (B, C, A) give [A, B, C].
                        if (employeedetail.Tables[0].Rows[i]["EQUIPMENTOFFICE"] != null &&
                            !branches.Contains(employeedetail.Tables[0].Rows[i]["EQUIPMENTOFFICE"].ToString()))
                        {
                            branches.Add(employeedetail.Tables[0].Rows[i]["EQUIPMENTOFFICE"].ToString());
                        }

                        if (employeedetail.Tables[0].Rows[i]["SERVICECENTER"] != null
                              && !branches.Contains(employeedetail.Tables[0].Rows[i]["SERVICECENTER"].ToString()))
                        {
                            branches.Add(employeedetail.Tables[0].Rows[i]["SERVICECENTER"].ToString());
                        }

                        if (employeedetail.Tables[0].Rows[i]["RENTALOFFICE"] != null &&
                            !branches.Contains(employeedetail.Tables[0].Rows[i]["RENTALOFFICE"].ToString()))
                        {
                            branches.Add(employeedetail.Tables[0].Rows[i]["RENTALOFFICE"].ToString());
                        }
                    }
                }

                #region Prepare Logs
                if (userlevel)
                {
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Prepare Logs
                if (inputValues == string.Empty)
                {
                    inputValues = "Parameters - userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputValues, "", ex.Message, ex.StackTrace);
                #endregion

                throw;
            }

            return branches;
        }

        /// <summary>
        /// This method is used to notify the user if any document added.
        /// </summary>
        /// <param name="compnay">company code</param>
        /// <param name="responseLinesId">Transaction id</param>
        /// <param name="unitNumber">Unit number</param>
        /// <param name="serialNumber">Serial number</param>
        /// <param name="userid">The user id</param>
        /// <returns>notification message</returns>
        private PushNotification CreateNotificationMessageForDocumentUpload(string compnay, string responseLinesId, string unitNumber, string serialNumber,
            string userid)
        {
            // Unlike CreateNotificationMessage, this builder always returns a new object and fills
            // einspectiontransactionid instead of the RFID fields.
            PushNotification notificationmsgs = null;
            string MethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputValues = string.Empty;
            string exceptionScreen = string.Empty;

            try
            {
                #region Prepare Logs
                bool userlevel = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (userlevel)
                {
                    inputValues = "Parameters - compnay:" + compnay + Environment.NewLine + "userid:" + userid + Environment.NewLine
                    + "responseLinesId:" + responseLinesId + Environment.NewLine + "serialNumber:" + serialNumber + Environment.NewLine
                    + "unitNumber:" + unitNumber + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_START, inputValues, "", "", "");
                }
                #endregion                

                notificationmsgs = new PushNotification();
                notificationmsgs.notification = new NotificationHeader();
                notificationmsgs.data = new NotificationData();

                notificationmsgs.notification.title = "Documents are available in IDM";

                // Example: transaction "42" with unit "U1" and an empty serial gives "Documents of
                // transaction id 42 for unit number U1 are available on IDM."; the " and " joiner
                // is added only when both numbers are non-empty.
                string bodyMgs = "Documents of transaction id " + responseLinesId;

                if (unitNumber != "")
                {
                    bodyMgs = bodyMgs + " for unit number " + unitNumber;
                }

                if (unitNumber != "" && serialNumber != "")
                {
                    bodyMgs = bodyMgs + " and ";
                }

                if (serialNumber != "")
                {
                    bodyMgs = bodyMgs + " for serial number " + serialNumber;
                }

                bodyMgs = bodyMgs + " are available on IDM.";
                notificationmsgs.notification.body = bodyMgs;                

                // Same delivery settings as the RFID messages.
                notificationmsgs.notification.sound = "default";
                notificationmsgs.notification.click_action = "FCM_PLUGIN_ACTIVITY";
                notificationmsgs.priority = "high";
                notificationmsgs.data.Company = compnay;
                notificationmsgs.data.message = notificationmsgs.notification.body;
                notificationmsgs.data.title = notificationmsgs.notification.title;
                notificationmsgs.data.einspectiontransactionid = responseLinesId;
                notificationmsgs.data.SerialNo = serialNumber;
                notificationmsgs.data.UnitNo = unitNumber;

                #region Prepare Logs
                if (userlevel)
                {
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Prepare Logs
                if (inputValues == string.Empty)
                {
                    inputValues = "Parameters - compnay:" + compnay + Environment.NewLine + "userid:" + userid + Environment.NewLine
                    + "responseLinesId:" + responseLinesId + Environment.NewLine + "serialNumber:" + serialNumber + Environment.NewLine
                    + "unitNumber:" + unitNumber + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputValues, "", ex.Message, ex.StackTrace);
                #endregion

                throw;
            }

            return notificationmsgs;
        }

        /// <summary>
        /// This method is used to send the notification about the availability of documents to the registered user.
        /// </summary>
        /// <param name="responseLinesId">The transaction id</param>
        /// <param name="userid">the user id</param>
        /// <returns>notification result</returns>
        public List<NotificationResult> SendPushNotificationForDocumentUpload(string responseLinesId, string userid)
        {
            // Unlike the other public methods, the data object is created before the try block, so
            // a failure here is not logged by this method.
            if (inspectiondatamgr == null)
            {
                inspectiondatamgr = new MELNELIN.Inspection.Data.Inspection();
            }
            List<NotificationResult> notificationMsgs = new List<NotificationResult>();
            string MethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputValues = string.Empty;
            string exceptionScreen = string.Empty;

            try
            {
                #region Prepare Logs
                bool userlevel = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (userlevel)
                {
                    inputValues = "Parameters - responseLinesId:" + responseLinesId + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_START, inputValues, "", "", "");
                }
                #endregion               

                // Only the first returned row is used, so at most one device is notified; with no
                // rows, an empty list is returned.
                DataSet userDetails = inspectiondatamgr.GetUserDtailsForPushNotification(responseLinesId, userid);

                if (userDetails != null && userDetails.Tables.Count > 0 && userDetails.Tables[0].Rows.Count > 0)
                {
                    // TransactionCompany, UnitNo and SerialNo from that row feed the message text
                    // and payload.
                    PushNotification notificationMessage = CreateNotificationMessageForDocumentUpload(userDetails.Tables[0].Rows[0]["TransactionCompany"].ToString(),
                        responseLinesId, userDetails.Tables[0].Rows[0]["UnitNo"].ToString(), userDetails.Tables[0].Rows[0]["SerialNo"].ToString(), userid);
                                       
                    int notificationid = 0;

                    notificationMessage.to = userDetails.Tables[0].Rows[0]["DeviceToken"].ToString();
                    // responseLinesId must parse as an int, or Convert.ToInt32 throws and the
                    // method logs and rethrows. Records on this path carry UTC time, while the
                    // RFID path stamps local time.
                    notificationid = inspectiondatamgr.SaveNotificationDetails(notificationid, Convert.ToInt32(responseLinesId),
                        notificationMessage.notification.body, userDetails.Tables[0].Rows[0]["DeviceToken"].ToString(), userDetails.Tables[0].Rows[0]["UserID"].ToString(),
                      userDetails.Tables[0].Rows[0]["DeviceType"].ToString(), DateTime.UtcNow, false, "");
                    
                    // Same send step as the RFID path; a rejected request surfaces as an exception
                    // and no outcome is written.
                    string strnotificationmessage = PushNotification(notificationid, notificationMessage, userid);                    

                    if (strnotificationmessage != string.Empty && strnotificationmessage.Contains("\"message_id\""))
                    {
                        NotificationResult notificationresult = new NotificationResult();
                        notificationresult.isnotified = true;
                        notificationresult.Message = "Notification was sent successfully!";
                        // EmployeeNo carries the device owner's UserID here, since this path reads
                        // no employee number.
                        notificationresult.EmployeeNo = userDetails.Tables[0].Rows[0]["UserID"].ToString();
                        notificationMsgs.Add(notificationresult);

                        if (notificationid != 0)
                        {
                            // Writes the outcome with 0 for the transaction and blank message
                            // fields, as in the RFID path, only when the first save gave a
                            // non-zero id.
                            notificationid = inspectiondatamgr.SaveNotificationDetails(notificationid, 0, "", "", "", "", DateTime.UtcNow, true, strnotificationmessage);
                        }
                    }
                    else
                    {
                        NotificationResult notificationresult = new NotificationResult();
                        notificationresult.isnotified = false;
                        // The raw response text is returned when no message_id appears in it.
                        notificationresult.Message = strnotificationmessage;
                        notificationresult.EmployeeNo = userDetails.Tables[0].Rows[0]["UserID"].ToString();
                        notificationMsgs.Add(notificationresult);
                        if (notificationid != 0)
                        {
                            notificationid = inspectiondatamgr.SaveNotificationDetails(notificationid, 0, "", "", "", "", DateTime.UtcNow, false, strnotificationmessage);
                        }
                    }
                }

                #region Prepare Logs
                if (userlevel)
                {
                    LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_END);
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Prepare Logs
                if (inputValues == string.Empty)
                {
                    inputValues = "Parameters - responseLinesId:" + responseLinesId + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, MethodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputValues, "", ex.Message, ex.StackTrace);
                #endregion

                throw;
            }

            return notificationMsgs;
        }
    }
}
