namespace MELNELIN.Inspection.Business
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Web;
    using MELNELIN.Application.Business;
    using MELNELIN.eInspection.Entities;
    using MELNELIN.eInspection.Utilities;
    using MELNELIN.Email.Business;
    using MELNELIN.Picture.Business;

    /// <summary>
    /// InspectionManager class is used to store all the values after inspection is done
    /// </summary>
    public partial class InspectionManager
    {
        private String result = string.Empty;
        private static string className = "InspectionManager";
        private EmailManager mail = new EmailManager();
        private string Address = string.Empty;
        private string SetName = string.Empty;

        /// <summary>
        /// Variable of type Int32
        /// </summary>
        private int responseid;

        /// <summary>
        /// Create an object of type Inspection
        /// </summary>
        private MELNELIN.Inspection.Data.Inspection Inspection;

        /// <summary>
        /// Create an object of type TemplateData
        /// </summary>
        private MELNELIN.Template.Data.Template TemplateData;

        /// <summary>
        /// Create an object of type EquipmentData
        /// </summary>
        private MELNELIN.Equipment.Data.Equipment EquipmentData;

        /// <summary>
        /// Create an object of type User
        /// </summary>
        private MELNELIN.User.Data.User data;

        /// <summary>
        /// create an object of type ApplicationConfiguration
        /// </summary>
        private ApplicationConfiguration applicationconfiguration;

        /// <summary>
        /// create an object of type PictureManager
        /// </summary>
        private PictureManager PicManager;

        /// <summary>
        /// creare object of documenthandler
        /// </summary>
        private MELNELIN.Document.Business.DocumentHandler dochandler;

        /// <summary>
        /// SubmitInspections method is used to Insert/Update a Inspection in the table
        /// </summary>
        /// <param name="accesstoken">The parameter accesstoken is used for the authentication of user</param>
        /// <param name="responselinesid">The parameter responselinesid is used to identify the reponseid for insertion/update of record</param>
        /// <param name="formmasterid">The parameter formmasterid is used to identify the form of the inspection</param>
        /// <param name="servicecenter">The parameter servicecenter is the code of the dealer</param>
        /// <param name="model">The parameter model is used to specify the model</param>
        /// <param name="customer">The parameter customer is the code of the customer</param>
        /// <param name="serialno">The parameter serialno specify the unique number of a machine</param>
        /// <param name="unitno">The parameter unitno is used to represent no. of the machine who is done  inspection</param>
        /// <param name="baseunitno">The parameter baseunitno is used to machine no of the base model if  the machine is optional</param>
        /// <param name="type">The parameter type specify the type of model</param>
        /// <param name="responsetext">The parameter responsetext is resul of thr Inspection </param>
        /// <param name="isactive">The prameter isactive state that whether the activity is completed or In Progress</param>
        /// <param name="createdby">The parameter createdby indicates that who has created the Inspcetion</param>
        /// <param name="modifiedby">The parameter modifiedby indicates that who has modifed the Inspection</param>
        /// <param name="companylist">The parameter companylist contains all the compnay code for which user is blonged to </param>
        /// <param name="workflowid">The parameter workflowid is used to specify the workflow of an Inspection</param>
        /// <param name="productcategory">The parameter productcategory is used to specify the category of machine eg Excavator</param>
        /// <param name="equipmentfound">The parameter equipmentfound specify that the information entered for the machine is valid</param>
        /// <returns>
        /// Returns a integer type
        /// </returns>
        public int SubmitInspections(string accesstoken, string responselinesid, string formmasterid, string servicecenter, string model, string customer, string serialno, string unitno, string baseunitno, string type, string responsetext, bool isactive, string createdby, string modifiedby, List<string> companylist, string workflowid, string productcategory, bool equipmentfound, string userid, string offlinecreatedutcdate, string offlinemodifiedutcdate, bool useclientdatetime, bool isactivitysubmissionrestricted, int rfidtransactionid, string rentalcontractno, string rentalpositionno, string oldunitno, string transactionchecksum)
        {
            // className is combined with the reflected method name so start, end and exception log
            // entries share one key.
            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputs = string.Empty;
            string logSID = string.Empty;
            try
            {
                // Tracing is on only when logging is enabled globally and the user is selected for
                // trace logging; otherwise no start or end entry is written.
                bool istracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                
                if (istracelog)
                {
                    #region Log Code
                    // The access token is never written to the log, only masked; companylist[0] is
                    // read, so an empty or null list throws here and the exception handler then
                    // throws again while building the same text.
                    inputs = "Parameters - accesstoken:****" + Environment.NewLine +
                             "userid:" + userid + Environment.NewLine +
                             "responselinesid:" + responselinesid + Environment.NewLine +
                             "formmasterid:" + formmasterid + Environment.NewLine +
                             "servicecenter:" + servicecenter + Environment.NewLine +
                             "model:" + model + Environment.NewLine +
                             "customer:" + customer + Environment.NewLine +
                             "serialno:" + serialno + Environment.NewLine +
                             "unitno:" + unitno + Environment.NewLine +
                             "baseunitno:" + baseunitno + Environment.NewLine +
                             "type:" + type + Environment.NewLine +
                             "responsetext:" + responsetext + Environment.NewLine +
                             "isactive:" + isactive.ToString() + Environment.NewLine +
                             "createdby:" + createdby + Environment.NewLine +
                             "modifiedby:" + modifiedby + Environment.NewLine +
                             "workflowid:" + workflowid + Environment.NewLine +
                             "productcategory:" + productcategory + Environment.NewLine +
                             "equipmentfound:" + equipmentfound.ToString() + Environment.NewLine +
                             "offlinecreatedutcdate:" + offlinecreatedutcdate + Environment.NewLine +
                             "offlinemodifiedutcdate:" + offlinemodifiedutcdate + Environment.NewLine +
                             "useclientdatetime:" + useclientdatetime.ToString() + Environment.NewLine +
                             "isactivitysubmissionrestricted:" + isactivitysubmissionrestricted.ToString() + Environment.NewLine +
                             "rfidtransactionid:" + rfidtransactionid + Environment.NewLine +
                             "rentalcontractno:" + rentalcontractno + Environment.NewLine +
                             "rentalpositionno:" + rentalpositionno + Environment.NewLine +
                             "oldunitno:" + oldunitno + Environment.NewLine +
                             "transactionchecksum:" + transactionchecksum + Environment.NewLine +
                             "companyList:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, inputs, logSID, "", "");
                    #endregion
                }

                // The data-layer object is created once per manager and reused by every later call
                // on the same instance.
                if (this.Inspection == null)
                {
                    this.Inspection = new MELNELIN.Inspection.Data.Inspection();
                }

                // Performance entries bracket only the data-layer call, so the measured time
                // excludes logging and the RFID update.
                Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Start Method: SubmitInspections, Layer: BUSINESS : ", 0);

                // The returned id is cached in the responseid field and is what the method
                // returns; a failed call rethrows before the field is returned, so callers never
                // see a partial id.
                this.responseid = this.Inspection.SubmitInspections(servicecenter, responselinesid, formmasterid, model, customer, serialno, unitno, baseunitno, type, responsetext, isactive, createdby, modifiedby, companylist, workflowid, productcategory, equipmentfound, userid, offlinecreatedutcdate, offlinemodifiedutcdate, useclientdatetime, isactivitysubmissionrestricted, rentalcontractno, rentalpositionno, oldunitno, transactionchecksum);
                Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "End Method: SubmitInspections, Layer: BUSINESS : ", 0);


                // The RFID transaction is linked only when a scan was supplied and the save
                // produced a non-zero response id; with either value zero, no RFID status is
                // touched.
                if (rfidtransactionid != 0 && this.responseid != 0)
                {
                    //// Update created record ids
                    bool isCheckPNValid = false;

                    // Runs after the save because it needs the response id just created; the PN
                    // check flag is always passed as false from here.
                    this.Inspection.UpdateRFIDTransactionStatus(rfidtransactionid, this.responseid, isCheckPNValid, userid);
                }


                if (istracelog)
                {
                    #region Log Code
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Inputs are rebuilt here only when tracing was off, so the exception log always
                // carries the parameters; the original exception is rethrown unchanged.
                if(inputs == string.Empty)
                    inputs = "Parameters - accesstoken:****" + Environment.NewLine +
                             "userid:" + userid + Environment.NewLine +
                             "responselinesid:" + responselinesid + Environment.NewLine +
                             "formmasterid:" + formmasterid + Environment.NewLine +
                             "servicecenter:" + servicecenter + Environment.NewLine +
                             "model:" + model + Environment.NewLine +
                             "customer:" + customer + Environment.NewLine +
                             "serialno:" + serialno + Environment.NewLine +
                             "unitno:" + unitno + Environment.NewLine +
                             "baseunitno:" + baseunitno + Environment.NewLine +
                             "type:" + type + Environment.NewLine +
                             "responsetext:" + responsetext + Environment.NewLine +
                             "isactive:" + isactive.ToString() + Environment.NewLine +
                             "createdby:" + createdby + Environment.NewLine +
                             "modifiedby:" + modifiedby + Environment.NewLine +
                             "workflowid:" + workflowid + Environment.NewLine +
                             "productcategory:" + productcategory + Environment.NewLine +
                             "equipmentfound:" + equipmentfound.ToString() + Environment.NewLine +
                             "offlinecreatedutcdate:" + offlinecreatedutcdate + Environment.NewLine +
                             "offlinemodifiedutcdate:" + offlinemodifiedutcdate + Environment.NewLine +
                             "useclientdatetime:" + useclientdatetime.ToString() + Environment.NewLine +
                             "isactivitysubmissionrestricted:" + isactivitysubmissionrestricted.ToString() + Environment.NewLine +
                             "rfidtransactionid:" + rfidtransactionid + Environment.NewLine +
                             "rentalcontractno:" + rentalcontractno + Environment.NewLine +
                             "rentalpositionno:" + rentalpositionno + Environment.NewLine +
                             "oldunitno:" + oldunitno + Environment.NewLine +
                             "transactionchecksum:" + transactionchecksum + Environment.NewLine +
                             "companyList:" + companylist[0].ToString() + Environment.NewLine;
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputs, logSID, ex.Message, ex.StackTrace);
                throw;
            }



            return this.responseid;
        }

        /// <summary>
        /// Show whether inspection is completed (responsetext = complete) in the database and determine whether the 
        /// machine is completely inspected or only a part of it has been inspected 
        /// </summary>
        /// <param name="accesstoken"> The parameter accesstoken is used for the authentication of user</param>
        /// <param name="userid"> The parameter userid specifies the loging user </param>
        /// <param name="formmasterid"> The parameter formmasterid specifies type of activity eg 10 for Predelivery </param>
        /// <param name="model"> The parameter model specifies the type of Model of a machine </param>
        /// <param name="unitno"> The parameter unitno specify the number of the machine </param>
        /// <param name="baseunitno">The parameter baseunitno is used to machine no of the base model if  the machine is optional </param>
        /// <param name="type"> The parameter type specify the type of model </param>
        /// <param name="companylist"> The parameter companylist contains all the compnay code for which user is blonged to </param>
        /// <param name="username"> The parameter username is used to specify the user eg. DASEExecutive </param>
        /// <returns>This method returns Templatemessage</returns>
        public TemplateMessage IsActivityInProgress(string accesstoken, string userid, string formmasterid, string model, string unitno, string baseunitno, string type, List<string> companylist, string username)
        {
            TemplateMessage tm = new TemplateMessage();
            DataSet inProgressDataSet = new DataSet();
            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputs = string.Empty;
            string logSID = string.Empty;
            try
            {
                bool istracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                
                if (istracelog)
                {
                    #region Log Code
                    // As in the other methods, companylist must hold at least one entry or
                    // building the log text throws.
                    inputs = "Parameters - accesstoken:****" + Environment.NewLine +
                             "userid:" + userid + Environment.NewLine +
                             "formmasterid:" + formmasterid + Environment.NewLine +
                             "model:" + model + Environment.NewLine +
                             "unitno:" + unitno + Environment.NewLine +
                             "baseunitno:" + baseunitno + Environment.NewLine +
                             "type:" + type + Environment.NewLine +
                             "username:" + username + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, inputs, logSID, "", "");
                    #endregion
                }

                if (this.Inspection == null)
                    this.Inspection = new MELNELIN.Inspection.Data.Inspection();
                // Only the first row of the first table is read; any further rows for the same
                // machine and activity are ignored.
                inProgressDataSet = this.Inspection.IsActivityInProgress(model, formmasterid, unitno, baseunitno, type, companylist, username, userid);

                // A null data set or an empty first table means no earlier response exists; the
                // method then returns a blank message with ResponseLinesID 0 so the caller starts
                // a new activity. A data set with no tables would throw here.
                if (inProgressDataSet != null && inProgressDataSet.Tables[0].Rows.Count > 0)
                {
                    string activityName = GetActivityName(formmasterid);

                    // IsActive true means the response was saved but not finished, so the user is
                    // asked to continue it; false means it was completed and may be reused.
                    if (Convert.ToBoolean(inProgressDataSet.Tables[0].Rows[0]["IsActive"]))
                    {
                        // The "\\n" pair tells the message formatter to turn the literal
                        // backslash-n in the text into a real line break.
                        List<KeyValuePair<string, string>> lstParam = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("<%UnitNo%>", unitno), new KeyValuePair<string, string>("<%ActivityName%>", activityName), new KeyValuePair<string, string>("\\n", "\n") };
                        tm.MessageParameter = lstParam;
                        tm.Message = "lbl_currently_inprogress_wish_to_continue";
                        tm.IsCompleted = false;
                        tm.IsPartiallyFilled = true;
                        // A null ModifiedOn falls back to the server's current time, so the date
                        // shown to the user is never empty.
                        tm.ModifiedOn = (inProgressDataSet.Tables[0].Rows[0]["ModifiedOn"] == DBNull.Value) ? DateTime.Now : Convert.ToDateTime(inProgressDataSet.Tables[0].Rows[0]["ModifiedOn"]);
                        tm.ResponseLinesID = Convert.ToInt32(inProgressDataSet.Tables[0].Rows[0]["ResponseLinesID"]);
                        // Any non-zero image count marks the response as having photos; a null
                        // TOTALIMAGE converts to 0.
                        tm.IsPhotoExists = Convert.ToInt32(inProgressDataSet.Tables[0].Rows[0]["TOTALIMAGE"]) == 0 ? false : true;

                    }
                    else
                    {
                        tm.IsCompleted = true;
                        tm.IsPartiallyFilled = false;
                        tm.ModifiedOn = (inProgressDataSet.Tables[0].Rows[0]["ModifiedOn"] == DBNull.Value) ? DateTime.Now : Convert.ToDateTime(inProgressDataSet.Tables[0].Rows[0]["ModifiedOn"]);
                        // The modified date is placed into the message in short form after
                        // ModifiedOn is resolved, so this line depends on the assignment above it.
                        List<KeyValuePair<string, string>> lstParam = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("<%ActivityName%>", activityName), new KeyValuePair<string, string>("<%ModifiedOn%>", tm.ModifiedOn.ToShortDateString()), new KeyValuePair<string, string>("\\n", "\n") };
                        tm.MessageParameter = lstParam;
                        tm.Message = "lbl_previously_done_wish_to_re-use";
                        tm.ResponseLinesID = Convert.ToInt32(inProgressDataSet.Tables[0].Rows[0]["ResponseLinesID"]);
                        tm.IsPhotoExists = Convert.ToInt32(inProgressDataSet.Tables[0].Rows[0]["TOTALIMAGE"]) == 0 ? false : true;
                    }
                }
                else
                {
                    // Both flags false with an empty message tell the caller that nothing exists
                    // yet for this machine and activity.
                    tm.IsCompleted = false;
                    tm.IsPartiallyFilled = false;
                    tm.ModifiedOn = DateTime.Now;
                    tm.Message = string.Empty;
                    tm.ResponseLinesID = 0;
                    tm.IsPhotoExists = false;
                }

                if (istracelog)
                {
                    #region Log Code
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                if (inputs == string.Empty)
                    inputs = "Parameters - accesstoken:****" + Environment.NewLine +
                             "userid:" + userid + Environment.NewLine +
                             "formmasterid:" + formmasterid + Environment.NewLine +
                             "model:" + model + Environment.NewLine +
                             "unitno:" + unitno + Environment.NewLine +
                             "baseunitno:" + baseunitno + Environment.NewLine +
                             "type:" + type + Environment.NewLine +
                             "username:" + username + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputs, logSID, ex.Message, ex.StackTrace);
                throw;
            }

            return tm; 
        }

        /// <summary>
        /// Authorise the user for a workflow
        /// </summary>
        /// <param name="accesstoken"> The parameter accesstoken is used for the authentication of user</param>
        /// <param name="userid"> The parameter userid specifies the loging user </param>
        /// <param name="formmasterid"> The parameter formmasterid specifies type of activity eg 10 for Predelivery </param>
        /// <param name="model"> The parameter model specifies the type of Model of a machine </param>
        /// <param name="unitno"> The parameter unitno specify the number of the machine </param>
        /// <param name="baseunitno"> The parameter baseunitno is used to machine no of the base model if  the machine is optional</param>
        /// <param name="type">The parameter type specify the type of model </param>
        /// <param name="companylist"> The parameter companylist contains all the compnay code for which user is blonged to </param>
        /// <param name="username"> The parameter username is used to specify the user eg. DASEExecutive</param>
        /// <param name="dealercode"> The parameter dealercode is the code of the dealer</param>
        /// <param name="formmastersequence"> The parameter formmastersequence specify the order the workflows are performed</param>
        /// <param name="oldunitno"> The parameter oldunitno specifies old number of a machine</param>
        /// <returns> This method returns Templatemessage</returns>
        public TemplateMessage GetWorkFlowAuthorization(string accesstoken, string userid, string formmasterid, string model, string unitno, string baseunitno, string type, List<string> companylist, string username, string dealercode, string formmastersequence, string oldunitno)
        {

            TemplateMessage tm = new TemplateMessage();
            DataSet currentWorkFlowDataSet = new DataSet();

            DataSet inProgressDataSet = new DataSet();
            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputs = string.Empty;
            string logSID = string.Empty;
            try
            {
                bool istracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                
                if (istracelog)
                {
                    #region Log Code
                    // The old unit number is logged but is not passed to any data call in this
                    // method.
                    inputs = "Parameters - accesstoken:****" + Environment.NewLine +
                             "userid:" + userid + Environment.NewLine +
                             "formmasterid:" + formmasterid + Environment.NewLine +
                             "model:" + model + Environment.NewLine +
                             "unitno:" + unitno + Environment.NewLine +
                             "baseunitno:" + baseunitno + Environment.NewLine +
                             "type:" + type + Environment.NewLine +
                             "username:" + username + Environment.NewLine +
                             "dealercode:" + dealercode + Environment.NewLine +
                             "formmastersequence:" + formmastersequence + Environment.NewLine +
                             "oldunitno:" + oldunitno + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, inputs, logSID, "", "");
                    #endregion
                }

                if (this.Inspection == null)
                    this.Inspection = new MELNELIN.Inspection.Data.Inspection();

                // Both data sets are loaded up front; the in-progress data set is used only by
                // VerifyWorkFlow, when no response row for this activity is found first.
                currentWorkFlowDataSet = this.Inspection.GetWorkFlowAuthorization(model, formmasterid, unitno, baseunitno, type, companylist, username, dealercode, userid);
                inProgressDataSet = this.Inspection.IsActivityInProgress(model, formmasterid, unitno, baseunitno, type, companylist, username, userid);

                // With no workflow rows the method returns a default TemplateMessage, so the
                // caller receives no message and no permission flags.
                if (currentWorkFlowDataSet != null && currentWorkFlowDataSet.Tables[0].Rows.Count > 0)
                {
                    // Rows are read in the order the data layer returns them, and the loop stops
                    // at the first row it decides on, so that order sets which workflow step
                    // applies.
                    foreach (DataRow rowResponseLine in currentWorkFlowDataSet.Tables[0].Rows)
                    {
                        //// First WorkFlow Check (WorkFlow-1)
                        bool istargetworkflow = false;
                        // A row with Sequence 1 is the first step of the workflow; only that is
                        // passed to VerifyWorkFlow as the target workflow.
                        if (Convert.ToInt32(rowResponseLine["Sequence"]) == 1)
                        {
                            //// First WorkFlow Check (WorkFlow-1)
                            istargetworkflow = true;
                        }

                        // A row with a response line id means an activity already exists on this
                        // step; null and empty string are both treated as none.
                        if (rowResponseLine["ResponseLinesID"] != DBNull.Value && rowResponseLine["ResponseLinesID"].ToString() != "")
                        {
                            //// Second WorkFlow Check (WorkFlow-2)
                            if (Convert.ToInt32(rowResponseLine["ResponseLineFormMasterID"]) != Convert.ToInt32(formmasterid))
                                continue;
                            //// Second WorkFlow Check (WorkFlow-2)

                            tm = CountineWorkFlow(rowResponseLine, formmastersequence, formmasterid, unitno, userid);
                            // Only a response that belongs to the requested form is used; rows for
                            // other forms are skipped so an earlier step's response does not
                            // decide this activity.
                            break;
                        }
                        else
                        {
                            // The first row without a response decides the result through
                            // VerifyWorkFlow, even if later rows hold a response for this form.
                            tm = VerifyWorkFlow(currentWorkFlowDataSet, rowResponseLine, formmastersequence, istargetworkflow, formmasterid, unitno, inProgressDataSet, userid);
                            break;
                        }
                    }
                }

                if (istracelog)
                {
                    #region Log Code
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                if (inputs == string.Empty)
                    inputs = "Parameters - accesstoken:****" + Environment.NewLine +
                             "userid:" + userid + Environment.NewLine +
                             "formmasterid:" + formmasterid + Environment.NewLine +
                             "model:" + model + Environment.NewLine +
                             "unitno:" + unitno + Environment.NewLine +
                             "baseunitno:" + baseunitno + Environment.NewLine +
                             "type:" + type + Environment.NewLine +
                             "username:" + username + Environment.NewLine +
                             "dealercode:" + dealercode + Environment.NewLine +
                             "formmastersequence:" + formmastersequence + Environment.NewLine +
                             "oldunitno:" + oldunitno + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputs, logSID, ex.Message, ex.StackTrace);
                throw;
            }

            return tm; 
        }

        /// <summary>
        /// Get the required status and message for the current workflow.
        /// <param name="responseline">The parameter responseline specifies the details of the response row of the activity</param>
        /// <param name="formmastersequence">The parameter formmastersequence specify the order the workflows are performed</param>
        /// <param name="formmasterid">The parameter formmasterid specifies type of activity eg 10 for Predelivery </param>
        /// <param name="unitno">The parameter unitno specify the number of the machine </param>
        /// <param name="userid">The parameter userid specifies the loging user </param>
        /// <returns>This method returns Templatemessage</returns>
        /// </summary>
        public TemplateMessage CountineWorkFlow(DataRow responseline, string formmastersequence, string formmasterid, string unitno, string userid)
        {
            // Returns a message key with its parameters and the flags that decide whether the user
            // may open the activity.
            TemplateMessage result = new TemplateMessage();

            string methodname = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputs = string.Empty;
            string logSID = string.Empty;
            try
            {
                bool istracelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (istracelog)
                {
                    #region Log Code
                    // The unit number is written under the companylist label; this log text has no
                    // company list.
                    inputs = "Parameters - formmastersequence:" + formmastersequence + Environment.NewLine +
                             "userid:" + userid + Environment.NewLine +
                             "formmasterid:" + formmasterid + Environment.NewLine +
                             "companylist:" + unitno + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, inputs, logSID, "", "");
                    #endregion
                }

                string activityName = GetActivityName(formmasterid);
                // IsActive true means the response is still open; it can always be continued
                // whether or not completion is mandatory, so both branches set the same values.
                if (Convert.ToBoolean(responseline["IsActive"]))
                {
                    // IsCompletionMandatory only changes the result once the response is closed;
                    // for an open one both paths are the same.
                    if (Convert.ToBoolean(responseline["IsCompletionMandatory"]))
                    {
                        
                        result.IsCompleted = false;
                        result.IsPartiallyFilled = true;
                        result.IsPhotoExists = Convert.ToInt32(responseline["TOTALIMAGE"]) == 0 ? false : true;
                        List<KeyValuePair<string, string>> lstParam = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("<%UnitNo%>", unitno), new KeyValuePair<string, string>("<%ActivityName%>", activityName), new KeyValuePair<string, string>("\\n", "\n") };
                        result.MessageParameter = lstParam;
                        result.Message = "lbl_currently_inprogress_wish_to_continue";
                        result.ModifiedOn = (responseline["ModifiedOn"] == DBNull.Value) ? DateTime.Now : Convert.ToDateTime(responseline["ModifiedOn"]);
                        result.ResponseLinesID = Convert.ToInt32(responseline["ResponseLinesID"]);
                        result.WorkFlowID = Convert.ToString(responseline["WorkFlowID"]);
                        result.IsActivityAllowed = true;
                    }
                    else
                    {
                       
                        result.IsCompleted = false;
                        result.IsPartiallyFilled = true;
                        result.IsPhotoExists = Convert.ToInt32(responseline["TOTALIMAGE"]) == 0 ? false : true;
                        List<KeyValuePair<string, string>> lstParam = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("<%UnitNo%>", unitno), new KeyValuePair<string, string>("<%ActivityName%>", activityName), new KeyValuePair<string, string>("\\n", "\n") };
                        result.MessageParameter = lstParam;
                        result.Message = "lbl_currently_inprogress_wish_to_continue";
                        result.ModifiedOn = (responseline["ModifiedOn"] == DBNull.Value) ? DateTime.Now : Convert.ToDateTime(responseline["ModifiedOn"]);
                        result.ResponseLinesID = Convert.ToInt32(responseline["ResponseLinesID"]);
                        result.WorkFlowID = Convert.ToString(responseline["WorkFlowID"]);
                        result.IsActivityAllowed = true;
                    }
                }
                else if (Convert.ToBoolean(responseline["IsCompletionMandatory"]))
                {
                    result.IsActivityAllowed = false;
                    List<KeyValuePair<string, string>> lstParam = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("<%ActivityName%>", activityName), new KeyValuePair<string, string>("<%UnitNo%>", unitno), new KeyValuePair<string, string>("\\n", "\n") };
                    result.MessageParameter = lstParam;
                    result.Message = "lbl_cannot_perform_again";
                    // No saved date is read here, so the current time is returned in place of one.
                    result.ModifiedOn = DateTime.Now;
                }
                else
                {
                    // A closed response on an optional step may be reused; its id and workflow are
                    // returned so the caller can load the earlier answers.
                    result.ResponseLinesID = Convert.ToInt32(responseline["ResponseLinesID"]);
                    result.ModifiedOn = (responseline["ModifiedOn"] == DBNull.Value) ? DateTime.Now : Convert.ToDateTime(responseline["ModifiedOn"]);
                    // ModifiedOn must be set before this line because its short date goes into the
                    // message.
                    List<KeyValuePair<string, string>> lstParam = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>("<%ActivityName%>", activityName), new KeyValuePair<string, string>("<%ModifiedOn%>", result.ModifiedOn.ToShortDateString()), new KeyValuePair<string, string>("\\n", "\n") };
                    result.MessageParameter = lstParam;
                    result.Message = "lbl_previously_done_wish_to_re-use";
                    result.IsActivityAllowed = true;
                    result.WorkFlowID = Convert.ToString(responseline["WorkFlowID"]);
                    result.IsPartiallyFilled = false;
                    result.IsCompleted = true;
                }

                if (istracelog)
                {
                    #region Log Code
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                if (inputs == string.Empty)
                    inputs = "Parameters - formmastersequence:" + formmastersequence + Environment.NewLine +
                             "userid:" + userid + Environment.NewLine +
                             "formmasterid:" + formmasterid + Environment.NewLine +
                             "companylist:" + unitno + Environment.NewLine;
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, inputs, logSID, ex.Message, ex.StackTrace);

                throw;
            }
            return result; 
        }
    }
}
