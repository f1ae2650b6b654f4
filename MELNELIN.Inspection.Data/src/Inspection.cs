/*
 * Runs database commands for inspection-related records: each public method fills a dictionary of
 * named parameters, keyed by ExtendDBParameters constants, and hands it with a command text from
 * ExtendDBProperties and a DataBaseType target to a DataManager through SaveData, SetData or
 * GetData. Most methods wrap the call the same way: an optional trace entry listing the inputs,
 * the database call, an end entry, and on any exception a log entry with message and stack trace
 * before rethrowing. Methods taking a company list repeat the command per company, merging read
 * results or keeping only the last write result. The DataManager is created lazily and kept on the
 * instance, while the parameters field is replaced at the start of each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MELNELIN.eInspection.Data.Entities;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;

namespace MELNELIN.Inspection.Data
{
    /// <summary>
    /// To perform all the db functions for inspection master
    /// </summary>
    public class Inspection
    {
        /// <summary>
        /// Declaring the class name for tracing
        /// </summary>
        private static string className = "Inspection";

        /// <summary>
        /// Used for connecting primary database and performing defined operations in the database tables.
        /// </summary>
        private DataManager DataManager;

        /// <summary>
        /// The collection of the parameters contain field and value pairs.
        /// Field represents the fieldname of the table and value represents the value for the field
        /// </summary>
        private Dictionary<string, object> parameters;

        /// <summary>
        /// Used to save the submitted activity 
        /// </summary>
        /// <param name="servicecenter">the service center selected</param>
        /// <param name="responselinesid">the response id </param>
        /// <param name="formmasterid">the form master id of the selected form</param>
        /// <param name="model">the model selected</param>
        /// <param name="customer">the customer or the company</param>
        /// <param name="serialno">the serial number</param>
        /// <param name="unitno">the unit number</param>
        /// <param name="baseunitno">the base unit number</param>
        /// <param name="type">the type</param>
        /// <param name="responsetext">the response</param>
        /// <param name="isactive">the status</param>
        /// <param name="createdby">the reated user</param>
        /// <param name="modifiedby">the modified user</param>
        /// <param name="companylist">the list of companies in the current database</param>
        /// <param name="workflowid">the workflow id</param>
        /// <param name="productcategory">the product category</param>
        /// <param name="equipmentfound">equipment found status</param>
        /// <param name="userid">the logon user id</param>
        /// <param name="offlinecreateddate">the offline submitted time</param>
        /// <param name="offlinemodifieddate">the online submitted time</param>
        /// <param name="transactionchecksum">the transaction checksum</param>
        public int SubmitInspections(string servicecenter, string responselinesid, string formmasterid, string model, string customer, string serialno, string unitno,
                                        string baseunitno, string type, string responsetext, bool isactive, string createdby, string modifiedby, List<string> companylist, string workflowid, 
                                        string productcategory, bool equipmentfound, string userid, string offlinecreateddate, string offlinemodifieddate,bool useclientdatetime, bool isactivitysubmissionrestricted, string rentalcontractno, string rentalpositionno, string oldunitno, string transactionchecksum)
        {
            // Writes the full inspection record once per company through SaveData on the Offline
            // target and returns the value of the last SaveData call. It returns 0 when
            // companylist is null or empty and trace logging is off, because the loop then never
            // runs. The int conversions of the two ids and the parsing of both client dates all
            // happen before any database call, so a bad value in any of them stops the method
            // before anything is written for any company.
            int success = 0;
            // The class name and the reflected method name are joined with no separator, giving
            // "InspectionSubmitInspections". Both SubmitInspections overloads produce that same
            // string, so their log entries carry one method name and have to be told apart by
            // their parameter text.
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Starts empty and is filled only inside the catch block, where it becomes the
            // parameter text of the exception entry.
            string EventLog = string.Empty;
            try
            {
                // Trace logging needs both the global switch and the per-user check. The &&
                // short-circuits, so GetEmpForTraceLog is not called at all when
                // LoggingConstants.EnableLog is false. The result is kept in a local so that the
                // end entry further down is written under exactly the same condition as the start
                // entry.
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // Builds one "name:value" line per input, joined with Environment.NewLine.
                    // Null strings concatenate as empty text and the bools print as True or False.
                    // The last line indexes companylist[0], so while logging is on the list has to
                    // hold at least one entry for this text to be built.
                    string parameterValues = "Parameters - userid:" + userid + Environment.NewLine
                                            + "responselinesid:" + responselinesid + Environment.NewLine
                                            + "formmasterid:" + formmasterid + Environment.NewLine
                                            + "servicecenter:" + servicecenter + Environment.NewLine
                                            + "model:" + model + Environment.NewLine
                                            + "customer:" + customer + Environment.NewLine
                                            + "serialno:" + serialno + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "baseunitno:" + baseunitno + Environment.NewLine
                                            + "type:" + type + Environment.NewLine
                                            + "responsetext:" + responsetext + Environment.NewLine
                                            + "isactive:" + isactive.ToString() + Environment.NewLine
                                            + "createdby:" + createdby + Environment.NewLine
                                            + "modifiedby:" + modifiedby + Environment.NewLine
                                            + "workflowid:" + workflowid + Environment.NewLine
                                            + "productcategory:" + productcategory + Environment.NewLine
                                            + "equipmentfound:" + equipmentfound.ToString() + Environment.NewLine
                                            + "offlinecreatedutcdate:" + offlinecreateddate + Environment.NewLine
                                            + "offlinemodifiedutcdate:" + offlinemodifieddate + Environment.NewLine
                                            + "useclientdatetime:" + useclientdatetime.ToString() + Environment.NewLine
                                            + "isactivitysubmissionrestricted:" + isactivitysubmissionrestricted.ToString() + Environment.NewLine
                                            + "rentalcontractno:" + rentalcontractno + Environment.NewLine
                                            + "rentalpositionno:" + rentalpositionno + Environment.NewLine
                                            + "oldunitno:" + oldunitno + Environment.NewLine
                                            + "transactionchecksum:" + transactionchecksum + Environment.NewLine
                                            + "companyList:" + companylist[0].ToString() + Environment.NewLine;
                    // The three trailing empty strings fill the slots that the catch block uses
                    // for the message and stack trace, so a start entry carries only the parameter
                    // text.
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                // The DataManager is created on first use and kept in the field, so later calls on
                // the same Inspection object reuse that instance instead of building a new one.
                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                // The command text is a constant. A new dictionary is built on every call, so no
                // key left by an earlier call on this instance reaches this command; this matters
                // because Dictionary.Add throws ArgumentException on a key that is already
                // present.
                string sqlcmd = ExtendDBProperties.SAVE_INSPECTION;
                this.parameters = new Dictionary<string, object>();
                // Convert.ToInt32 turns "42" into 42 and a null string into 0, but throws
                // FormatException for text such as "abc" and OverflowException for values beyond
                // the int range. Any of these throws happens before the first SaveData call, so
                // nothing is written for any company.
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, Convert.ToInt32(responselinesid));
                this.parameters.Add(ExtendDBParameters.SERVICECENTER, servicecenter);
                // formmasterid is converted the same way, so it must also be numeric text or null,
                // where null becomes 0.
                this.parameters.Add(ExtendDBParameters.FORMMASTERID, Convert.ToInt32(formmasterid));
                // Model, customer, serial, unit, base unit and type are passed as the strings
                // received, nulls included, with no trimming or checking here.
                this.parameters.Add(ExtendDBParameters.MODEL_CODE, model);
                this.parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customer);
                this.parameters.Add(ExtendDBParameters.SERIAL_NUMBER, serialno);
                this.parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                this.parameters.Add(ExtendDBParameters.BASE_UNIT_NUMBER, baseunitno);
                this.parameters.Add(ExtendDBParameters.UNIT_TYPE, type);
                this.parameters.Add(ExtendDBParameters.RESPONSETEXT, responsetext);
                this.parameters.Add(ExtendDBParameters.ISACTIVE, isactive);
                this.parameters.Add(ExtendDBParameters.CREATEDBY, createdby);
                // The rental contract and position numbers and the old unit number go through
                // unchanged. They are added on every call even when empty, so the command always
                // receives these keys.
                this.parameters.Add(ExtendDBParameters.RENTAL_CONTRACT_NO, rentalcontractno);
                this.parameters.Add(ExtendDBParameters.RENTAL_POSITION_NO, rentalpositionno);
                this.parameters.Add(ExtendDBParameters.OLD_UNIT_NUMBER, oldunitno);
                // The transaction checksum is passed as the raw string. DeleteActivity sends the
                // same key together with the response id.
                this.parameters.Add(ExtendDBParameters.TRNSACTIONCHECKSUM, transactionchecksum);

                // With useclientdatetime the created date comes from the client string instead of
                // the server clock. ParseExact demands exactly two-digit month, two-digit day,
                // four-digit year, then 24-hour hours, minutes and seconds, separated by slashes,
                // a space and colons. A missing leading zero, a trailing AM/PM or a null string
                // throws. The parsed value has DateTimeKind.Unspecified, while the other branch
                // yields a Utc value.
                if (useclientdatetime == true)
                {
                    this.parameters.Add(ExtendDBParameters.CREATEDDATE, DateTime.ParseExact(offlinecreateddate, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                }
                else
                {
                    // Server time is read in UTC, not local time, so rows written without client
                    // times carry UTC stamps regardless of the server's time zone.
                    this.parameters.Add(ExtendDBParameters.CREATEDDATE, DateTime.UtcNow);//To Get the current timestamp
                }

                // Workflow id and product category are passed as received strings, unlike
                // responselinesid and formmasterid, which are converted to int above.
                this.parameters.Add(ExtendDBParameters.WORKFLOWID, workflowid);
                this.parameters.Add(ExtendDBParameters.PRODUCT_CATEGORY, productcategory);
                // equipmentfound and isactivitysubmissionrestricted are bools, so these two values
                // cannot fail conversion.
                this.parameters.Add(ExtendDBParameters.EQUIPMENTFOUND, equipmentfound);
                this.parameters.Add(ExtendDBParameters.USER_ID, userid);
                this.parameters.Add(ExtendDBParameters.ISACTIVITYSUBMISSIONRESTRICTED, isactivitysubmissionrestricted);
                // The modified-by user is set separately from createdby, so a caller can pass
                // different users for the two fields.
                this.parameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);

                // The modified date follows the same switch as the created date, so both come from
                // the client or both from the server. The two strings are parsed independently,
                // and each must match the pattern. In the server branch the two UtcNow reads
                // happen at slightly different moments, so the created and modified values can
                // differ by a few ticks.
                if (useclientdatetime == true)
                {
                    this.parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.ParseExact(offlinemodifieddate, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                }
                else
                {
                    this.parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.UtcNow);
                }

                //added for companyid
                if (companylist != null && companylist.Count > 0)
                {
                    // One dictionary serves every company: the indexer adds CUSTOMERMASTERID on
                    // the first pass and overwrites it on later passes, while every other entry
                    // stays the same. For companylist {"3","7"}, SaveData runs twice, first with 3
                    // and then with 7, and success keeps only the value of the second call. If a
                    // later pass throws, the earlier SaveData calls have already run.
                    foreach (string company in companylist)
                    {
                        // Each company entry must be numeric text, because it is converted to int
                        // here. A non-numeric entry throws at its own pass, after the SaveData
                        // calls for earlier entries in the list.
                        this.parameters[ExtendDBParameters.CUSTOMERMASTERID] = Convert.ToInt32(company);
                        success = this.DataManager.SaveData(sqlcmd, this.parameters, DataBaseType.Offline);

                    }
                }
                // The end entry is written only when the whole loop completed, so a start entry
                // without a matching end entry marks a call that threw.
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // Rebuilds the same parameter text as the start entry, so the exception entry
                // records the inputs even for users whose trace logging is off. This text also
                // reads companylist[0].
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - userid:" + userid + Environment.NewLine
                                            + "responselinesid:" + responselinesid + Environment.NewLine
                                            + "formmasterid:" + formmasterid + Environment.NewLine
                                            + "servicecenter:" + servicecenter + Environment.NewLine
                                            + "model:" + model + Environment.NewLine
                                            + "customer:" + customer + Environment.NewLine
                                            + "serialno:" + serialno + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "baseunitno:" + baseunitno + Environment.NewLine
                                            + "type:" + type + Environment.NewLine
                                            + "responsetext:" + responsetext + Environment.NewLine
                                            + "isactive:" + isactive.ToString() + Environment.NewLine
                                            + "createdby:" + createdby + Environment.NewLine
                                            + "modifiedby:" + modifiedby + Environment.NewLine
                                            + "workflowid:" + workflowid + Environment.NewLine
                                            + "productcategory:" + productcategory + Environment.NewLine
                                            + "equipmentfound:" + equipmentfound.ToString() + Environment.NewLine
                                            + "offlinecreatedutcdate:" + offlinecreateddate + Environment.NewLine
                                            + "offlinemodifiedutcdate:" + offlinemodifieddate + Environment.NewLine
                                            + "useclientdatetime:" + useclientdatetime.ToString() + Environment.NewLine
                                            + "isactivitysubmissionrestricted:" + isactivitysubmissionrestricted.ToString() + Environment.NewLine
                                            + "rentalcontractno:" + rentalcontractno + Environment.NewLine
                                            + "rentalpositionno:" + rentalpositionno + Environment.NewLine
                                            + "oldunitno:" + oldunitno + Environment.NewLine
                                            + "transactionchecksum:" + transactionchecksum + Environment.NewLine
                                            + "companyList:" + companylist[0].ToString() + Environment.NewLine;
                }
                // Exception entries are written whatever the trace settings, with ex.Message and
                // ex.StackTrace in the last two slots. The bare throw then rethrows the same
                // exception object with its original stack trace, so callers still see the
                // failure.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Reached only when no exception escaped. The value is whatever the last SaveData call
            // returned, or 0 if no company was processed.
            return success;
        }
        /// <summary>
        /// Used to save the submitted activity 
        /// </summary>
        /// <param name="responselinesid">the response id </param>
        /// <param name="isactive">the status</param>
        /// <param name="companylist">the list of companies in the current database</param>
        /// <param name="modifiedby">the modified user</param>
        /// <param name="isofflinesubmitted">check if submitted offline</param>
        /// <param name="offlinesubmittedtime">the offline submitted time</param>
        /// <param name="userid">the logon user id</param>
        public int SubmitInspections(string responselinesid, bool isactive, List<string> companylist,
                                     string modifiedby, bool isofflinesubmitted, string offlinesubmittedtime, string userid)
        {
            // Resubmits an existing response per company through SUBMIT_INSPECTION, sending only
            // its id, the isactive flag, the modifying user and a modified time. It shares its
            // logged method name with the larger overload above. The return value is that of the
            // last SaveData call, or 0 when no company was processed.
            int success = 0;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // The log text uses the same "name:value" layout as the other overload but
                    // covers only this overload's inputs. Its last line also reads companylist[0],
                    // so the same non-empty-list requirement applies while logging is on.
                    string parameterValues = "Parameters - responselinesid:" + responselinesid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "modifiedby:" + modifiedby + Environment.NewLine
                                            + "isofflinesubmitted:" + isofflinesubmitted.ToString() + Environment.NewLine
                                            + "offlinesubmittedtime:" + offlinesubmittedtime + Environment.NewLine
                                            + "isactive:" + isactive.ToString() + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SUBMIT_INSPECTION;
                this.parameters = new Dictionary<string, object>();
                // responselinesid must be numeric text. Convert.ToInt32 returns 0 for null, so a
                // null id is sent as 0 instead of raising an error, while text such as "x1" throws
                // FormatException before any write.
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, Convert.ToInt32(responselinesid));
                this.parameters.Add(ExtendDBParameters.ISACTIVE, isactive);
                this.parameters.Add(ExtendDBParameters.MODIFIED_BY, modifiedby);

                // isofflinesubmitted chooses between the client string, parsed with the same exact
                // month/day/year 24-hour pattern as the other overload, and the current UTC time.
                // When the flag is false the string is never parsed, so it may then be null or in
                // any format without causing an error.
                if (isofflinesubmitted == true)
                {
                    this.parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.ParseExact(offlinesubmittedtime, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                }
                else
                {
                    this.parameters.Add(ExtendDBParameters.MODIFIEDON, DateTime.UtcNow);//To Get the current timestamp
                }

                //added for companyname
                if (companylist != null && companylist.Count > 0)
                {
                    // The company id goes under CUSTOMERMASTERID as an int and is overwritten on
                    // each pass. With three companies SaveData runs three times, and success ends
                    // as the result of the third call.
                    foreach (string company in companylist)
                    {
                        this.parameters[ExtendDBParameters.CUSTOMERMASTERID] = Convert.ToInt32(company);
                        success = this.DataManager.SaveData(sqlcmd, this.parameters, DataBaseType.Offline);

                    }
                }
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - responselinesid:" + responselinesid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "modifiedby:" + modifiedby + Environment.NewLine
                                            + "isofflinesubmitted:" + isofflinesubmitted.ToString() + Environment.NewLine
                                            + "offlinesubmittedtime:" + offlinesubmittedtime + Environment.NewLine
                                            + "isactive:" + isactive.ToString() + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                // Logs the exception with the rebuilt parameter text and then rethrows it
                // unchanged.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return success;
        }

        /// <summary>
        /// Used to submit the inspection to Extend database
        /// </summary>
        /// <param name="unitno">the unit number</param>
        /// <param name="formmasterid">the form master</param>
        /// <param name="createdby">the created user</param>
        /// <param name="companylist">the company list</param>
        /// <param name="responselineid">the response line id</param>
        /// <param name="currentreading">the current reading</param>
        /// <param name="meterseq">the meter sequence</param>
        /// <param name="userid">the logon user id</param>
        public int SubmitInspectionInExtend(string unitno, int formmasterid, string createdby, List<string> companylist, string responselineid, double currentreading, int meterseq, string userid)
        {
            // Sends one inspection record per company to the ExtendedOffline target, keyed by unit
            // number and response id, together with a meter reading and a meter sequence. Unlike
            // the two SubmitInspections overloads, it stores the company under COMPANY_NAME,
            // though it still converts the company to an int. Only the last SaveData result is
            // returned.
            int success = 0;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // formmasterid, currentreading and meterseq are numeric, so ToString is used.
                    // A double formatted this way follows the current culture, so the logged
                    // reading may show a comma as the decimal separator on some servers.
                    string parameterValues = "Parameters - unitno:" + unitno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "formmasterid:" + formmasterid.ToString() + Environment.NewLine
                                            + "createdby:" + createdby + Environment.NewLine
                                            + "responselineid:" + responselineid + Environment.NewLine
                                            + "currentreading:" + currentreading.ToString() + Environment.NewLine
                                            + "meterseq:" + meterseq.ToString() + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SUBMIT_INSPECTION_IN_EXTEND;
                this.parameters = new Dictionary<string, object>();
                this.parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                // formmasterid is sent under the INSPECTIONTYPE key and createdby under
                // INSPECTEDBY, so the target command sees these values under those names, not
                // under FORMMASTERID or CREATEDBY.
                this.parameters.Add(ExtendDBParameters.INSPECTIONTYPE, formmasterid);
                this.parameters.Add(ExtendDBParameters.INSPECTEDBY, createdby);
                // responselineid stays a string here, while SubmitInspections sends an int under
                // the same key.
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, responselineid);
                // The reading is turned into text with the current culture: 1234.5 becomes
                // "1234.5" where the point is the decimal separator and "1234,5" where it is a
                // comma. The command therefore receives whatever form the server's culture
                // produces.
                this.parameters.Add(ExtendDBParameters.METER_READING, Convert.ToString(currentreading));
                this.parameters.Add(ExtendDBParameters.METER_SEQUENCE, meterseq);

                if (companylist != null && companylist.Count > 0)
                {
                    // Each company replaces the COMPANY_NAME entry, and the indexer adds it on the
                    // first pass. A non-numeric entry throws FormatException at its own pass,
                    // after earlier companies have already been sent.
                    foreach (string company in companylist)
                    {
                        this.parameters[ExtendDBParameters.COMPANY_NAME] = Convert.ToInt32(company);
                        success = this.DataManager.SaveData(sqlcmd, this.parameters, DataBaseType.ExtendedOffline);

                    }
                }
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - unitno:" + unitno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "formmasterid:" + formmasterid.ToString() + Environment.NewLine
                                            + "createdby:" + createdby + Environment.NewLine
                                            + "responselineid:" + responselineid + Environment.NewLine
                                            + "currentreading:" + currentreading.ToString() + Environment.NewLine
                                            + "meterseq:" + meterseq.ToString() + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return success;
        }
        /// <summary>
        /// Used to save the cycle count data in extend
        /// </summary>
        /// <param name="unitno">the unit number</param>
        /// <param name="erpowneroffice">the ERP Owner office</param>
        /// <param name="erpcurrentoffice">the ERP Current office</param>
        /// <param name="appcurrentoffice">App Current office</param>
        /// <param name="companylist">the company list</param>
        /// <param name="userid">the logon user id</param>
        //Modified for user id to track error from client
        public int SaveCycleCountData(string unitno, string erpowneroffice, string erpcurrentoffice, string appcurrentoffice, List<string> companylist, string userid)
        {
            // Saves a cycle-count record per company to ExtendedOffline, carrying the unit number
            // and three office values exactly as given. The user id is sent with the parameters as
            // well as used for logging. The returned value is the last SaveData result, or 0 when
            // no company was processed.
            int success = 0;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // Lists the unit, user, the three office values and the first company. As in
                    // the other methods, the first company is read by index, so logging requires
                    // at least one entry.
                    string parameterValues = "Parameters - unitno:" + unitno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "erpowneroffice:" + erpowneroffice + Environment.NewLine
                                            + "erpcurrentoffice:" + erpcurrentoffice + Environment.NewLine 
                                            + "appcurrentoffice:" + appcurrentoffice + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SAVE_CYCLE_COUNT_IN_EXTEND;
                this.parameters = new Dictionary<string, object>();
                // The three office strings are passed untouched, nulls included. No comparison
                // between the owner, current and app offices happens in this method.
                this.parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                this.parameters.Add(ExtendDBParameters.ERPOWNEROFFICE, erpowneroffice);
                this.parameters.Add(ExtendDBParameters.ERPCURRENTOFFICE, erpcurrentoffice);
                this.parameters.Add(ExtendDBParameters.APPCURRENTOFFICE, appcurrentoffice);
                //Added to track the user when the cycle count submission fails
                this.parameters.Add(ExtendDBParameters.USER_ID, userid);
                // Company ids must be numeric text because of the int conversion. With logging
                // off, a null or empty list skips the write entirely and the method returns 0
                // without touching the database.
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string company in companylist)
                    {
                        this.parameters[ExtendDBParameters.COMPANY_NAME] = Convert.ToInt32(company);
                        success = this.DataManager.SaveData(sqlcmd, this.parameters, DataBaseType.ExtendedOffline);
                    }
                }
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - unitno:" + unitno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "erpowneroffice:" + erpowneroffice + Environment.NewLine
                                            + "erpcurrentoffice:" + erpcurrentoffice + Environment.NewLine 
                                            + "appcurrentoffice:" + appcurrentoffice + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return success;
        }

        /// <summary>
        /// To get the activity with the same serial no, unit no, model
        /// </summary>
        /// <param name="model">the equipment model</param>
        /// <param name="formmasterid">the form master id of the activity</param>
        /// <param name="unitno">The equipment unit number</param>
        /// <param name="baseunitno">The equipment base unit number</param>
        /// <param name="type">the unit type</param>
        /// <param name="companylist">the customermasterid list</param>
        /// <param name="username">the Username</param>
        /// <param name="userid">The logon userid</param>
        /// <returns>The activity infomation</returns>
        public DataSet IsActivityInProgress(string model, string formmasterid, string unitno, string baseunitno, string type, List<string> companylist, string username, string userid)
        {
            // Runs GET_LATEST_INSPECTION on the Offline target once per company and combines the
            // results into one DataSet. activityinformation stays null when the loop does not run,
            // so with logging off a null or empty company list returns null rather than an empty
            // DataSet, and callers must check for null.
            DataSet activityinformation = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    string parameterValues = "Parameters - model:" + model + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "formmasterid:" + formmasterid + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "baseunitno:" + baseunitno + Environment.NewLine
                                            + "type:" + type + Environment.NewLine
                                            + "username:" + username + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_LATEST_INSPECTION;
                this.parameters = new Dictionary<string, object>();
                // Unit, base unit, model, type, form id and user id are the same for every
                // company. Only the company entry changes between passes.
                this.parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                this.parameters.Add(ExtendDBParameters.BASE_UNIT_NUMBER, baseunitno);
                this.parameters.Add(ExtendDBParameters.MODEL_CODE, model);
                this.parameters.Add(ExtendDBParameters.UNIT_TYPE, type);
                // formmasterid is passed as the received text here, whereas SubmitInspections
                // converts it to int before sending it.
                this.parameters.Add(ExtendDBParameters.FORMMASTERID, formmasterid);
                this.parameters.Add(ExtendDBParameters.USER_ID, userid);

                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string company in companylist)
                    {
                        // The check uses the literal "@CompanyName" while the Add uses
                        // ExtendDBParameters.COMPANY_NAME. The two must name the same key for the
                        // second and later passes to take the overwrite branch, because Add throws
                        // ArgumentException when the key is already present.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                        }
                        else 
                        {
                            this.parameters["@CompanyName"] = company;
                        }
                        // The first company's result becomes the container, and later results are
                        // merged into it. DataSet.Merge matches tables by name: rows of tables
                        // without a primary key are appended, so company A returning 2 rows and
                        // company B returning 3 gives 5 rows in one table, while rows whose
                        // primary key matches an existing row update it instead of adding a
                        // duplicate.
                        if (activityinformation == null)
                        {
                            activityinformation = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
                        }
                        else
                        {
                            activityinformation.Merge(this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline));
                        }
                    }
                }
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - model:" + model + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "formmasterid:" + formmasterid + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "baseunitno:" + baseunitno + Environment.NewLine
                                            + "type:" + type + Environment.NewLine
                                            + "username:" + username + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return activityinformation;
        }

        /// <summary>
        /// To get the work flow authorization of the current user
        /// </summary>
        /// <param name="model">the equipment model</param>
        /// <param name="formmasterid">the form master id of the activity</param>
        /// <param name="unitno">The equipment unit number</param>
        /// <param name="baseunitno">The equipment base unit number</param>
        /// <param name="type">the unit type</param>
        /// <param name="companylist">the customermasterid list</param>
        /// <param name="username">the Username</param>
        /// <param name="dealercode">the Dealer Code of the Tenant</param>
        /// <param name="userid">The logon userid</param>
        /// <returns>The authorization(permitted/not permitted) </returns>
        public DataSet GetWorkFlowAuthorization(string model, string formmasterid, string unitno, string baseunitno, string type, List<string> companylist, string username,string dealercode, string userid)
        {
            // Follows the same per-company query-and-merge pattern as IsActivityInProgress, but
            // against GET_WORKFLOW_AUTHORIZATION and with a dealer code added. The result holds
            // the rows of each company's query, merged in list order, or null when no company was
            // processed.
            DataSet authorizationinformation = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // The log text includes the dealer code and username alongside the unit
                    // details, and it reads companylist[0] like the other list-based methods.
                    string parameterValues = "Parameters - userid:" + userid + Environment.NewLine
                                            + "formmasterid:" + formmasterid + Environment.NewLine
                                            + "model:" + model + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "baseunitno:" + baseunitno + Environment.NewLine
                                            + "type:" + type + Environment.NewLine
                                            + "username:" + username + Environment.NewLine
                                            + "dealercode:" + dealercode + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_WORKFLOW_AUTHORIZATION;
                this.parameters = new Dictionary<string, object>();
                this.parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                this.parameters.Add(ExtendDBParameters.BASE_UNIT_NUMBER, baseunitno);
                this.parameters.Add(ExtendDBParameters.MODEL_CODE, model);
                this.parameters.Add(ExtendDBParameters.UNIT_TYPE, type);
                this.parameters.Add(ExtendDBParameters.FORMMASTERID, formmasterid);
                this.parameters.Add(ExtendDBParameters.USER_ID, userid);
                // dealercode is passed here as a string, while GetSignatureInfo converts the value
                // it sends under the same key to int.
                this.parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);

                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string company in companylist)
                    {
                        // The first company adds the key and later ones overwrite it, so every
                        // query sees exactly one company value together with the fixed unit and
                        // dealer values.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = company;
                        }

                        // Merging uses DataSet.Merge, so when the returned tables have primary
                        // keys, an authorization row repeated across companies is kept once,
                        // updated by the later company's copy.
                        if (authorizationinformation == null)
                        {
                            authorizationinformation = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
                        }
                        else
                        {
                            authorizationinformation.Merge(this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline));
                        }
                    }
                }
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - userid:" + userid + Environment.NewLine
                                            + "formmasterid:" + formmasterid + Environment.NewLine
                                            + "model:" + model + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "baseunitno:" + baseunitno + Environment.NewLine
                                            + "type:" + type + Environment.NewLine
                                            + "username:" + username + Environment.NewLine
                                            + "dealercode:" + dealercode + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return authorizationinformation;
        }

        /// <summary>
        /// To get the equipment history from the equipment and activity details
        /// </summary>
        /// <param name="baseunitno">the equipment unit</param>
        /// <param name="unitno">the unit no</param>
        /// <param name="companylist">the company list</param>
        /// <param name="userid">the logon user id</param>
        /// <returns>the equipment history</returns>
        public DataSet GetEquipmentHistory(string baseunitno, string unitno,  List<string> companylist, string userid)
        {
            // Fetches history rows by base unit and unit number for each company on the Offline
            // target and merges them into one DataSet. Only the two unit values and the company
            // make up the query, and the result is null when no company was processed.
            DataSet equipmentinformation = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;

            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // The logged values are the user id, both unit numbers and the first company
                    // in the list.
                    string parameterValues = "Parameters - userid:" + userid + Environment.NewLine
                                            + "baseunitno:" + baseunitno + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_INSPECTION_HISTORY;
                this.parameters = new Dictionary<string, object>();
                this.parameters.Add(ExtendDBParameters.BASE_UNIT_NUMBER, baseunitno);
                this.parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);

                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string company in companylist)
                    {
                        // The company entry is added on the first pass and overwritten afterwards.
                        // This relies on the literal key matching ExtendDBParameters.COMPANY_NAME.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = company;
                        }

                        // With companies A and B, A's history becomes the returned DataSet and B's
                        // rows are merged into it, so a caller sees one combined history and
                        // cannot tell from the DataSet alone which company a row came from unless
                        // the rows carry that value themselves.
                        if (equipmentinformation == null)
                        {
                            equipmentinformation = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
                        }
                        else
                        {
                            equipmentinformation.Merge(this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline));
                        }
                    }
                }
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - userid:" + userid + Environment.NewLine
                                            + "baseunitno:" + baseunitno + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return equipmentinformation;
        }

        /// <summary>
        /// To save the service orderno for the inspection
        /// </summary>
        /// <param name="responselinesid">the response id</param>
        /// <param name="serviceorderno">the service order no</param>
        /// <param name="userid">The logon userid</param>
        public void SaveServiceOrder(string responselinesid, string serviceorderno, string userid)
        {
            // Writes a service order number against a response id through SaveData on the Offline
            // target. The SaveData result is discarded and the method is void, so callers learn
            // about a failure only through an exception.
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // The log text covers the response id, the user id and the service order
                    // number.
                    string parameterValues = "Parameters - responselinesid:" + responselinesid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "serviceorderno:" + serviceorderno + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SAVE_SERVICE_ORDERNO;
                this.parameters = new Dictionary<string, object>();
                // responselinesid is sent as the string received, with no int conversion, so
                // non-numeric text is not rejected here and reaches the command as text.
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, responselinesid);
                this.parameters.Add(ExtendDBParameters.SERVICE_ORDER_NO, serviceorderno);

                // A single call is made, without any company loop, so the response id alone
                // identifies the target row for the command.
                this.DataManager.SaveData(sqlcmd, this.parameters, DataBaseType.Offline);

                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - responselinesid:" + responselinesid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "serviceorderno:" + serviceorderno + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Method to Get Signature Information from the database.
        /// </summary>
        /// <param name="formmasterid">the form master id</param>
        /// <param name="dealercode">the dealer code</param>
        /// <param name="userid">the logon user id</param>
        /// <returns>the signature information</returns>
        public DataSet GetSignatureInfo(string formmasterid, string dealercode, string userid)
        {
            // Reads the signature settings for one dealer and form from the Offline target in a
            // single query and returns GetData's DataSet.
            DataSet signatureinfo = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    string parameterValues = "Parameters - userid:" + userid + Environment.NewLine
                                            + "formmasterid:" + formmasterid + Environment.NewLine
                                            + "dealercode:" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_SIGNATURE_INFO;
                this.parameters = new Dictionary<string, object>();
                // Both inputs are converted to int before the call: for dealercode "12" and
                // formmasterid "5" the query receives 12 and 5. A null string becomes 0, and
                // non-numeric text throws FormatException inside the try, so it is logged and
                // rethrown.
                this.parameters.Add(ExtendDBParameters.DEALER_CODE, Convert.ToInt32(dealercode));
                this.parameters.Add(ExtendDBParameters.FORMMASTERID, Convert.ToInt32(formmasterid));

                // signatureinfo is still null at this point, so the first branch runs and the
                // query executes exactly once.
                if (signatureinfo == null)
                {
                    signatureinfo = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
                }

                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - userid:" + userid + Environment.NewLine
                                            + "formmasterid:" + formmasterid + Environment.NewLine
                                            + "dealercode:" + dealercode + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return signatureinfo;
        }

        /// <summary>
        /// Method to save report file name
        /// </summary>
        /// <param name="responselineid">the response line id</param>
        /// <param name="FileName">the report file name</param>
        /// <param name="userid">the logon user id</param>
        /// <param name="IDMSession">the document management session</param>
        public void SaveReportFilename(string responselineid, string FileName, string userid, string IDMSession = null)
        {
            // Stores a report file name and an optional document-session value against a response
            // id through SaveData on Offline. IDMSession defaults to null when the caller omits
            // it, and it is not part of the logged parameter text.
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    string parameterValues = "Parameters - userid:" + userid + Environment.NewLine
                                            + "responselineid:" + responselineid + Environment.NewLine
                                            + "FileName:" + FileName + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SAVE_REPORT_FILENAME;
                this.parameters = new Dictionary<string, object>();
                // The response id and file name are passed as strings without conversion.
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, responselineid);
                this.parameters.Add(ExtendDBParameters.FILENAME, FileName);
                // The session value is added even when it is null, so the key is always present in
                // the dictionary handed to the command.
                this.parameters.Add(ExtendDBParameters.IDMSession, IDMSession);

                this.DataManager.SaveData(sqlcmd, this.parameters, DataBaseType.Offline);

                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - userid:" + userid + Environment.NewLine
                                            + "responselineid:" + responselineid + Environment.NewLine
                                            + "FileName:" + FileName + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// To get the unsubmitted Activities
        /// </summary>
        /// <param name="username">the logon user email id</param>
        /// <param name="company">the company</param>
        /// <param name="userid">the logon user id</param>
        /// <returns>the unsubmitted activities</returns>
        /* Updated to get the activities for the logon user alone. */
        public DataSet GetUnsubmittedActivities(string username, string company, string userid)
        {
            // Returns the unsubmitted activities for one user and company from the Offline target.
            // The local has no initial value, but every path through the try either assigns it or
            // throws, so the compiler accepts the return below.
            DataSet unsubmittedactivities;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // Logs the username, the user id and the company, in that order.
                    string parameterValues = "Parameters - username:" + username + Environment.NewLine 
                                            + "userid:" + userid + Environment.NewLine
                                            +"company:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_UNSUBMITTED_ACTIVITIES;
                this.parameters = new Dictionary<string, object>();
                // The query is filtered by userid, the same value that drives trace logging,
                // together with the single company string, which is sent without conversion.
                this.parameters.Add(ExtendDBParameters.USER_ID, userid);
                this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);

                unsubmittedactivities = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - username:" + username + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            +"company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return unsubmittedactivities;
        }

        /// <summary>
        /// To delete activity based on responseline and transactionchecksum from unsubmitted activity or from incomplete activity
        /// </summary>
        /// <param name="responselinesid">response id to be deleted</param>
        /// <param name="transactionchecksum">transactionchecksum</param>
        /// <param name="userid">The logon userid</param>
        /// <returns>number of rows affected</returns>
        public int DeleteActivity(string responselinesid, string transactionchecksum, string userid)
        {
            // Removes a response matched by its response id and transaction checksum on the
            // Offline target, using SetData instead of SaveData, and returns SetData's result.
            int success = 0;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    string parameterValues = "Parameters - userid:" + userid + Environment.NewLine
                                            + "responselinesid:" + responselinesid + Environment.NewLine
                                            + "transactionchecksum:" + transactionchecksum + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                // Here the field is reached without "this."; it is the same DataManager field used
                // with "this." elsewhere, so the lazy creation behaves the same.
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.DELETE_ACTIVITY;
                // The dictionary is still new for this call, even though the code refers to the
                // field without the "this." prefix.
                parameters = new Dictionary<string, object>();
                // Both values go to the command as the strings received, with no conversion, so a
                // null id or checksum is passed on as null.
                parameters.Add(ExtendDBParameters.RESPONSELINESID, responselinesid);
                parameters.Add(ExtendDBParameters.TRNSACTIONCHECKSUM, transactionchecksum);
                success = this.DataManager.SetData(sqlcmd, this.parameters, DataBaseType.Offline);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - userid:" + userid + Environment.NewLine
                                            + "responselinesid:" + responselinesid + Environment.NewLine
                                            + "transactionchecksum:" + transactionchecksum + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return success;
        }

        /// <summary>
        /// To save the Audit Trail
        /// </summary>
        /// <param name="localaudittrailid">the auto id of the remote</param>
        /// <param name="localresponselinesid">the auto id of response lines id in remote</param>
        /// <param name="responselinesid">the response lines id</param>
        /// <param name="mode">the current mode</param>
        /// <param name="eventlog">the event data of the page</param>
        /// <param name="createdon">the created on local time</param>
        /// <param name="createdonutc">the created on UTC time</param>
        /// <param name="modifiedon">the modified on local time</param>
        /// <param name="modifiedonutc">the modified on UTC time</param>
        /// <param name="createdbyid">the created user id</param>
        /// <param name="userid">the logon user id</param>
        public int SaveAuditTrail(string localaudittrailid, string localresponselinesid, string responselinesid, bool mode, string eventlog,
                                    DateTime createdon, DateTime createdonutc, DateTime modifiedon, DateTime modifiedonutc, string createdbyid, string userid)
        {
            // Writes one audit-trail row through SetData on the Offline target, carrying local and
            // server ids, a mode flag, the event text and four timestamps supplied by the caller.
            // No time is read from the server clock here, so the stored times are exactly what the
            // caller passed.
            int success = 0;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // DateTime.ToString in this text follows the current culture, so logged
                    // timestamps vary in format by server culture, while the parameters themselves
                    // keep the DateTime values.
                    string parameterValues = "Parameters - localaudittrailid:" + localaudittrailid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "localresponselinesid:" + localresponselinesid + Environment.NewLine
                                            + "responselinesid:" + responselinesid + Environment.NewLine
                                            + "mode:" + mode.ToString() + Environment.NewLine
                                            + "eventlog:" + eventlog + Environment.NewLine
                                            + "createdon:" + createdon.ToString() + Environment.NewLine
                                            + "createdonutc:" + createdonutc.ToString() + Environment.NewLine
                                            + "modifiedon:" + modifiedon.ToString() + Environment.NewLine
                                            + "modifiedonutc:" + modifiedonutc.ToString() + Environment.NewLine
                                            + "createdbyid:" + createdbyid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SAVE_AUDITTRAIL;
                this.parameters = new Dictionary<string, object>();
                // The local audit id, local response id and server response id are all passed as
                // strings without conversion.
                this.parameters.Add(ExtendDBParameters.LOCALAUDITRAILID, localaudittrailid);
                this.parameters.Add(ExtendDBParameters.LOCALRESPONSELINESID, localresponselinesid);
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, responselinesid);
                this.parameters.Add(ExtendDBParameters.MODE, mode);
                this.parameters.Add(ExtendDBParameters.EVENTLOG, eventlog);
                // The local and UTC variants of both the created and modified times are sent as
                // separate parameters, so the command receives all four and none is derived from
                // another here.
                this.parameters.Add(ExtendDBParameters.CREATEDDATE, createdon);
                this.parameters.Add(ExtendDBParameters.CREATEDDATEUTC, createdonutc);
                this.parameters.Add(ExtendDBParameters.MODIFIEDON, modifiedon);
                this.parameters.Add(ExtendDBParameters.MODIFIEDONUTC, modifiedonutc);
                // createdbyid, not the logon userid, goes under USER_ID, so the row records the
                // creator passed in, while logging stays keyed by userid.
                this.parameters.Add(ExtendDBParameters.USER_ID, createdbyid);

                success = this.DataManager.SetData(sqlcmd, this.parameters, DataBaseType.Offline);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - localaudittrailid:" + localaudittrailid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "localresponselinesid:" + localresponselinesid + Environment.NewLine
                                            + "responselinesid:" + responselinesid + Environment.NewLine
                                            + "mode:" + mode.ToString() + Environment.NewLine
                                            + "eventlog:" + eventlog + Environment.NewLine
                                            + "createdon:" + createdon.ToString() + Environment.NewLine
                                            + "createdonutc:" + createdonutc.ToString() + Environment.NewLine
                                            + "modifiedon:" + modifiedon.ToString() + Environment.NewLine
                                            + "modifiedonutc:" + modifiedonutc.ToString() + Environment.NewLine
                                            + "createdbyid:" + createdbyid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return success;
        }

        /// <summary>
        /// To get the activity information based on the unitno, model and the current dealer
        /// </summary>
        /// <param name="model">the equipment model</param>
        /// <param name="unitno">The equipment unit number</param>
        /// <param name="companylist">the customermasterid list</param>
        /// <param name="dealercode">the dealer</param>
        /// <param name="userid">The logon userid</param>
        /// <returns>The activity infomation</returns>
        public DataSet GetActivityInformation(string model, string unitno, List<string> companylist, string dealercode, string userid, string oldunitno="")
        {
            // Looks up activity rows by unit number, model and dealer for each company and merges
            // them into one DataSet. oldunitno defaults to an empty string, so callers that omit
            // it send "" rather than null. The result is null when no company was processed.
            DataSet activityinformation = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // The log text lists the model, user, unit, dealer and first company.
                    string parameterValues = "Parameters - model:" + model + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "dealercode:" + dealercode + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_ACTIVITY_INFORMATION;
                this.parameters = new Dictionary<string, object>();
                this.parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                this.parameters.Add(ExtendDBParameters.MODEL_CODE, model);
                this.parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                // The old unit number is added on every call, so the command always receives the
                // key, as "" when the caller left it out.
                this.parameters.Add(ExtendDBParameters.OLD_UNIT_NUMBER, oldunitno);

                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string company in companylist)
                    {
                        // The company key is added once and then overwritten, so each pass queries
                        // with only the current company and the fixed unit, model and dealer
                        // values.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = company;
                        }

                        // Results from the second and later companies are merged into the first
                        // result. Rows repeated across companies collapse only when the returned
                        // tables have a primary key; otherwise they appear once per company.
                        if (activityinformation == null)
                        {
                            activityinformation = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
                        }
                        else
                        {
                            activityinformation.Merge(this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline));
                        }
                    }
                }
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - model:" + model + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "dealercode:" + dealercode + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return activityinformation;
        }

        /// <summary>
        /// To save the RFid Notification
        /// </summary>
        /// <param name="unitno">The equipment unit number</param>
        /// <param name="model">the equipment model</param>
        /// <param name="manufacturer">the manufacturer</param>
        /// <param name="serialno"> the serial number</param>
        /// <param name="productcategory">the product category</param>
        /// <param name="meterreading">the meter reading</param>
        /// <param name="rfidtagnumber">the rfid tag number</param>
        /// <param name="company">the company</param>
        /// <param name="rfidtype">the rfid type</param>
        /// <param name="branch">the branch from which the request came</param>
        /// <param name="transactionon">the modified date</param>
        /// <param name="transactionno">the transaction number</param>
        /// <param name="sequence">the sequence</param>
        /// <param name="userid">the logon user id</param>
        public int SaveRFIDNotification(string unitno, string model, string manufacturer, string serialno, string productcategory,
                                string meterreading, string rfidtagnumber, string company, int rfidtype, string branch, string transactionon, string transactionno, string sequence, string userid)
        {
            // Saves one RFID notification with thirteen fields in a single SaveData call on the
            // Offline target. Unlike the list-based methods it takes a single company value, and
            // it returns SaveData's result.
            int success = 0;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // The log text lists a subset of the inputs, and rfidtype appears under two
                    // labels. Model, manufacturer and company are sent to the command but not
                    // written to the log.
                    string parameterValues = "Parameters - rfidtype:" + rfidtype.ToString() + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "serialno:" + serialno + Environment.NewLine
                                            + "productcategory:" + productcategory + Environment.NewLine
                                            + "meterreading:" + meterreading + Environment.NewLine
                                            + "rfidtagnumber:" + rfidtagnumber + Environment.NewLine
                                            + "idtype:" + rfidtype.ToString() + Environment.NewLine
                                            + "sequence:" + sequence + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "transactionon:" + transactionon + Environment.NewLine
                                            + "transactionno:" + transactionno + Environment.NewLine
                                            + "branch:" + branch + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SAVE_RFID_DETAILS;
                this.parameters = new Dictionary<string, object>();

                this.parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                this.parameters.Add(ExtendDBParameters.MODEL_CODE, model);
                // The manufacturer goes under the MANUFACTURER_LIST key as the single string
                // received.
                this.parameters.Add(ExtendDBParameters.MANUFACTURER_LIST, manufacturer);
                this.parameters.Add(ExtendDBParameters.SERIAL_NUMBER, serialno);
                this.parameters.Add(ExtendDBParameters.PRODUCT_CATEGORY, productcategory);
                this.parameters.Add(ExtendDBParameters.METER_READING, meterreading);
                this.parameters.Add(ExtendDBParameters.RFID_TAG_NUMBER, rfidtagnumber);
                this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                // rfidtype is an int, while every other value in this dictionary is a string.
                this.parameters.Add(ExtendDBParameters.RFID_TYPE, rfidtype);
                this.parameters.Add(ExtendDBParameters.BRANCH, branch);
                // transactionon is a string passed without parsing, so its format is whatever the
                // caller supplies. The same holds for meterreading and sequence, which stay text
                // here.
                this.parameters.Add(ExtendDBParameters.TRANSACTION_ON, transactionon);
                this.parameters.Add(ExtendDBParameters.TRANSACTION_NO, transactionno);
                this.parameters.Add(ExtendDBParameters.SEQUENCE, sequence);

                success = this.DataManager.SaveData(sqlcmd, this.parameters, DataBaseType.Offline);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - rfidtype:" + rfidtype.ToString() + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "serialno:" + serialno + Environment.NewLine
                                            + "productcategory:" + productcategory + Environment.NewLine
                                            + "meterreading:" + meterreading + Environment.NewLine
                                            + "rfidtagnumber:" + rfidtagnumber + Environment.NewLine
                                            + "idtype:" + rfidtype.ToString() + Environment.NewLine
                                            + "sequence:" + sequence + Environment.NewLine
                                            + "unitno:" + unitno + Environment.NewLine
                                            + "transactionon:" + transactionon + Environment.NewLine
                                            + "transactionno:" + transactionno + Environment.NewLine
                                            + "branch:" + branch + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return success;
        }

        /// <summary>
        /// To get the full employee list
        /// </summary>
        /// <param name="branch">the employee branch</param>
        /// <param name="company">the company</param>
        /// <param name="userid">the logon user id</param>
        /// <returns>employee list</returns>
        public DataSet GetBranchEmployeeList(string branch, string company, string userid)
        {
            // Reads the employees of one branch and company from the ExtendedOffline target in a
            // single query and returns GetData's DataSet.
            DataSet branchemployeelist = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    string parameterValues = "Parameters - branch:" + branch + Environment.NewLine
                                           + "userid:" + userid + Environment.NewLine
                                           + "company:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_EMPLOYEELIST_BY_BRANCH;
                this.parameters = new Dictionary<string, object>();
                // The branch and company are both passed as received strings.
                this.parameters.Add(ExtendDBParameters.BRANCH, branch);
                this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);

                // The local is still null here, so the single query always runs.
                if (branchemployeelist == null)
                {
                    branchemployeelist = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.ExtendedOffline);
                }

                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - branch:" + branch + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return branchemployeelist;
        }

        /// <summary>
        /// To get the employee details of the company
        /// </summary>
        /// <param name="company">the company group</param>
        /// <param name="userid">the logon user id</param>
        /// <returns>the list of employee in the company</returns>
        public DataSet GetEmployeeInformation(string company, string userid)
        {
            // Reads all employee rows for one company from the Offline target, sending only the
            // company.
            DataSet employeeinformation = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // The log text holds just the user id and company.
                    string parameterValues = "Parameters - userid:" + userid + Environment.NewLine
                                            + "company:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_EMPLOYEE_INFORMATION;
                this.parameters = new Dictionary<string, object>();
                this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                

                // The null check always passes at this point, so exactly one GetData call is made.
                if (employeeinformation == null)
                {
                    employeeinformation = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
                }

                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - userid:" + userid + Environment.NewLine
                                            + "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return employeeinformation;
        }

        /// <summary>
        /// To save the notification details in database
        /// </summary>
        /// <param name="id">the parent notification id</param>
        /// <param name="transactionid">the event response lines id</param>
        /// <param name="message">the mesaage to be sent</param>
        /// <param name="devicetoken">the device token</param>
        /// <param name="userid">the logon user id</param>
        /// <param name="devicetype">the device type</param>
        /// <param name="date">the modified date</param>
        /// <param name="issent">status of the notification as sent</param>
        /// <param name="notificationoutput">the output if any from push notification</param>
        public int SaveNotificationDetails(int id, int transactionid, string message, string devicetoken, string userid, string devicetype,
                                            DateTime date, bool issent, string notificationoutput)
        {
            // Records a push-notification attempt: the parent id, transaction id, message, device
            // token and type, a sent time, a sent flag and any output text, in one SaveData call
            // on the Offline target. It returns SaveData's result.
            int success = 0;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // The two ints, the DateTime and the bool are converted with ToString for the
                    // log text; the DateTime follows the current culture's format.
                    string parameterValues = "Parameters - id:" + id.ToString() + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "transactionid:" + transactionid.ToString() + Environment.NewLine
                                            + "message:" + message + Environment.NewLine
                                            + "devicetoken:" + devicetoken + Environment.NewLine
                                            + "devicetype:" + devicetype + Environment.NewLine
                                            + "date:" + date.ToString() + Environment.NewLine
                                            + "issent:" + issent.ToString() + Environment.NewLine
                                            + "notificationoutput:" + notificationoutput + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SAVE_PUSHNOTIFICATION_DETAILS;
                this.parameters = new Dictionary<string, object>();
                // id and transactionid are ints, so they need no conversion.
                // GetUserDtailsForPushNotification sends the same TRANSACTION_ID key as a string.
                this.parameters.Add(ExtendDBParameters.PUSH_NOTIFICATION_ID, id);
                this.parameters.Add(ExtendDBParameters.TRANSACTION_ID, transactionid);
                this.parameters.Add(ExtendDBParameters.MESSAGE, message);
                this.parameters.Add(ExtendDBParameters.DEVICE_TOKEN, devicetoken);
                this.parameters.Add(ExtendDBParameters.USER_ID, userid);
                this.parameters.Add(ExtendDBParameters.DEVICE_TYPE, devicetype);
                // The date argument goes under SENT_ON as the DateTime given. There is no clock
                // read here, so the caller decides whether it is local time or UTC.
                this.parameters.Add(ExtendDBParameters.SENT_ON, date);
                this.parameters.Add(ExtendDBParameters.IS_SENT, issent);
                // The notification output is stored as received and may be null when there was no
                // output.
                this.parameters.Add(ExtendDBParameters.NOTIFICATION_RESULT, notificationoutput);

                success = this.DataManager.SaveData(sqlcmd, this.parameters, DataBaseType.Offline);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - id:" + id.ToString() + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "transactionid:" + transactionid.ToString() + Environment.NewLine
                                            + "message:" + message + Environment.NewLine
                                            + "devicetoken:" + devicetoken + Environment.NewLine
                                            + "devicetype:" + devicetype + Environment.NewLine
                                            + "date:" + date.ToString() + Environment.NewLine
                                            + "issent:" + issent.ToString() + Environment.NewLine
                                            + "notificationoutput:" + notificationoutput + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return success;
        }

        /// <summary>
        /// To get the previous activity information of the unit
        /// </summary>
        /// <param name="unitno">Unit no of a machine</param>
        /// <param name="serialno">serial no of the machine</param>
        /// <param name="sequence">sequence value</param>
        /// <param name="company">the company </param>
        /// <param name="userid">the logon user id</param>
        /// <returns>the previous inspection info</returns>
        public DataSet GetPreviousActivityInfo(string unitno, string serialno, string sequence, string company, string userid)
        {
            // Reads the previous activity for a unit and sequence within one company from the
            // ExtendedOffline target in a single query and returns GetData's DataSet.
            DataSet previousinspectioninfo = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    string parameterValues = "Parameters - unitno:" + unitno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "serialno:" + serialno + Environment.NewLine
                                            + "sequence:" + sequence + Environment.NewLine
                                            + "company:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_PREVIOUS_ACTIVITYINFO;
                this.parameters = new Dictionary<string, object>();
                // The query keys are the unit number, the sequence and the company, all passed as
                // received strings.
                this.parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                this.parameters.Add(ExtendDBParameters.SEQUENCE, sequence);
                this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);

                previousinspectioninfo = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.ExtendedOffline);

                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - unitno:" + unitno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "serialno:" + serialno + Environment.NewLine
                                            + "sequence:" + sequence + Environment.NewLine
                                            + "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return previousinspectioninfo;
        }

        /// <summary>
        /// To get the RFID Notification
        /// </summary>
        /// <param name="branch">the branch from which the notification hasto be sent</param>
        /// <param name="rfidtype">the rfid notification type</param>
        /// <param name="startdate">the start date of the notification</param>
        /// <param name="enddate">the end date of the notification</param>
        /// <param name="userid">The logon userid</param>
        /// <returns>the notification records in data set</returns>
        public DataSet GetNotificationList(string branch, int rfidtype, string startdate, string enddate, string userid)
        {
            // Reads RFID notifications for a branch and type between two dates from the Offline
            // target. The start and end dates are passed as the strings received, without parsing,
            // so no date format is checked in this method.
            DataSet notificationlist = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // rfidtype is an int concatenated straight into the text, so C# formats it
                    // with ToString; 2 becomes "2".
                    string parameterValues = "Parameters - branch:" + branch + Environment.NewLine
                                           + "userid:" + userid + Environment.NewLine
                                           + "rfidtype:" + rfidtype + Environment.NewLine
                                           + "startdate:" + startdate + Environment.NewLine
                                           + "enddate:" + enddate + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_RFIDNOTIFICATION;
                this.parameters = new Dictionary<string, object>();
                // The branch, type and both date strings form the whole filter; no company value
                // is sent to this command.
                this.parameters.Add(ExtendDBParameters.BRANCH, branch);
                this.parameters.Add(ExtendDBParameters.RFID_TYPE, rfidtype);
                this.parameters.Add(ExtendDBParameters.START_DATE, startdate);
                this.parameters.Add(ExtendDBParameters.END_DATE, enddate);

                notificationlist = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - branch:" + branch + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "rfidtype:" + rfidtype + Environment.NewLine
                                            + "startdate:" + startdate + Environment.NewLine
                                            + "enddate:" + enddate + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return notificationlist;
        }

        /// <summary>
        /// To get the employee details
        /// </summary>
        /// <param name="company">the company</param>
        /// <param name="employeeno">the employee no</param>
        /// <param name="userid">the logon user id</param>
        /// <returns>the employee details</returns>
        public DataSet GetEmployeeDetail(string company, string employeeno, string userid)
        {
            // Reads one employee's details by company and employee number from the ExtendedOffline
            // target and returns GetData's DataSet.
            DataSet employeedetail = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    string parameterValues = "Parameters - company:" + company + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "employeeno:" + employeeno + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_EMPLOYEEDETAIL;
                this.parameters = new Dictionary<string, object>();
                // Both values are sent as received strings, so an employee number with leading
                // zeros keeps them.
                this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                this.parameters.Add(ExtendDBParameters.EMPLOYEENO, employeeno);

                employeedetail = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.ExtendedOffline);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - company:" + company + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "employeeno:" + employeeno + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return employeedetail;
        }

        /// <summary>
        /// To update the RFID transaction status
        /// </summary>
        /// <param name="rfidtransactionid">the rfid transaction id</param>
        /// <param name="responseid">the response id</param>
        /// <param name="status">the status to be updated</param>
        /// <param name="userid">the logon user id</param>
        public int UpdateRFIDTransactionStatus(int rfidtransactionid, int responseid, bool status, string userid)
        {
            // Updates an RFID transaction's status and links it to a response id through SetData
            // on the Offline target. All three values are typed as two ints and a bool, so no
            // conversion can fail before the call.
            int success = 0;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // The ints and the bool are formatted with ToString, so a true status is
                    // logged as "True".
                    string parameterValues = "Parameters - rfidtransactionid:" + rfidtransactionid.ToString() + Environment.NewLine
                                          + "userid:" + userid + Environment.NewLine
                                          + "status:" + status.ToString() + Environment.NewLine
                                          + "responseid:" + responseid.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.UPDATE_RFIDTRANSACTION;
                this.parameters = new Dictionary<string, object>();

                this.parameters.Add(ExtendDBParameters.RFID_TRANSACTION_ID, rfidtransactionid);
                // responseid goes under the RESPONSELINESID key as an int.
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, responseid);
                this.parameters.Add(ExtendDBParameters.STATUS, status);

                success = this.DataManager.SetData(sqlcmd, this.parameters, DataBaseType.Offline);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - rfidtransactionid:" + rfidtransactionid.ToString() + Environment.NewLine
                                           + "userid:" + userid + Environment.NewLine
                                           + "status:" + status.ToString() + Environment.NewLine
                                           + "responseid:" + responseid.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return success;
        }

        /// <summary>
        /// To the service order details for the service order number
        /// </summary>
        /// <param name="serviceorderno">the service order no</param>
        /// <param name="company">the list of company in hte current database</param>
        /// <param name="userid">The logon userid</param>
        /// <returns>the service order details</returns>
        public DataSet GetServiceOrderDetails(string serviceorderno, string company, string userid)
        {
            // Reads service order details by order number and company from the ExtendedOffline
            // target. Despite the company parameter's description, a single company string is
            // sent.
            DataSet serviceorderdetails = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    string parameterValues = "Parameters - serviceorderno:" + serviceorderno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "companylist:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_SERVICEORDER_DETAIL;
                this.parameters = new Dictionary<string, object>();
                // The order number and company are passed as received strings.
                this.parameters.Add(ExtendDBParameters.SERVICE_ORDER_NO, serviceorderno);
                this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);

                // serviceorderdetails is null at this point, so the first branch runs and the
                // query executes once.
                if (serviceorderdetails == null)
                {
                    serviceorderdetails = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.ExtendedOffline);
                }
                else
                {
                    serviceorderdetails.Merge(this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.ExtendedOffline));
                }
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - serviceorderno:" + serviceorderno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "companylist:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return serviceorderdetails;
        }

        /// <summary>
        /// To check if the service order is created for the unit
        /// </summary>
        /// <param name="unitno">the unitno of the equipment</param>
        /// <param name="serialno">the serialno of the equipment</param>
        /// <param name="company">the company of the equipment</param>
        /// <param name="userid">the logon user id</param>
        public DataSet CheckIfServiceOrderExists(string unitno, string serialno, string company, string userid)
        {
            // Returns the rows found for a unit and company on the Offline target. The method does
            // not reduce them to a yes or no, so callers must read existence from the table and
            // row counts of the returned DataSet.
            DataSet serviceorder = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // The log text holds the unit, serial number, user and company.
                    string parameterValues = "Parameters - unitno:" + unitno + Environment.NewLine
                                            + "serialno:" + serialno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "companylist:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.CHECK_SERVICEORDER_EXISTS;
                this.parameters = new Dictionary<string, object>();
                // The unit number and company are the query keys, both sent as strings.
                this.parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);

                serviceorder = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);

                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - unitno:" + unitno + Environment.NewLine
                                            + "serialno:" + serialno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "companylist:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return serviceorder;
        }

        /// <summary>
        /// To get the servicecenter branch address
        /// </summary>
        /// <param name="branchid">the branchid</param>
        /// <param name="companylist">the company list</param>
        /// <param name="userid">the logon user id</param>
        /// <returns>the branch details</returns>
        public DataSet GetServiceCenterAddress(List<string> companylist, string branchid, string userid)
        {
            // Looks up a branch address once per company on the ExtendedOffline target and merges
            // the results. The branch id is sent under SERVICECENTER_CODE, and the result is null
            // when no company was processed.
            DataSet servicecenteraddress = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // Logs the branch id, the user and the first company in the list, so logging
                    // again requires a non-empty list.
                    string parameterValues = "Parameters - branchid:" + branchid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_SERVICECENTER_ADDRESS;
                this.parameters = new Dictionary<string, object>();
                // The branch id stays fixed while the loop varies only the company.
                this.parameters.Add(ExtendDBParameters.SERVICECENTER_CODE, branchid);

                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string company in companylist)
                    {
                        // The company entry is added on the first pass and replaced on later ones,
                        // so each query sees one company with the same branch id.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = company;
                        }

                        // With two companies that both hold the branch, the merged DataSet can
                        // contain two address rows unless the returned table has a primary key
                        // that matches them.
                        if (servicecenteraddress == null)
                        {
                            servicecenteraddress = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.ExtendedOffline);
                        }
                        else
                        {
                            servicecenteraddress.Merge(this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.ExtendedOffline));
                        }
                    }
                }

                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - branchid:" + branchid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return servicecenteraddress;
        }

        /// <summary>
        /// To Update the Inspection number in Extend
        /// </summary>
        /// <param name="responselineid"> the responselineid of the transaction</param>
        /// <param name="inspectionno">current inspection no</param>

        public int UpdateExtendInspectionNo(string responselineid, string inspectionno)
        {
            // Saves an inspection number against a response id through SaveData on the Offline
            // target, without trace logging. The catch only rethrows, so exceptions reach the
            // caller unchanged and nothing is logged by this method.
            int success = 0;
            try
            {
                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SAVE_INSPECTION_NO;
                this.parameters = new Dictionary<string, object>();
                // The response id and inspection number both go as strings with no conversion.
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, responselineid);
                this.parameters.Add(ExtendDBParameters.INSPECTIONNO, inspectionno);
                // The returned value is SaveData's result from this single call.
                success = this.DataManager.SaveData(sqlcmd, this.parameters, DataBaseType.Offline);
            }
            catch (Exception)
            {
                throw;
            }
            return success;

        }

        /// <summary>
        /// To get the Question and answerdata based on responselineid RentalContractno and Rentalpositionno
        /// </summary>
        /// <param name="responselineid">the response lineid</param>
        /// <param name="rentalcontractno">the rentalcontractno</param>
        /// <param name="rentalpositionno">the rentalpositionno</param>
        /// <param name="userid">the logon user id</param>
        public DataSet GetQuestionAnswerData(string responselineid, string rentalcontractno, string rentalpositionno, string userid)
        {
            // Reads the question-and-answer data for a response id, a rental contract number and a
            // rental position number from the Offline target in one query.
            DataSet questionanswerdata = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {
                    string parameterValues = "Parameters - responselineid:" + responselineid + Environment.NewLine
                                            + "rentalcontractno:" + rentalcontractno + Environment.NewLine
                                            + "rentalpositionno:" + rentalpositionno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_RENTALQUESTIONANSWER;
                this.parameters = new Dictionary<string, object>();
                // All three keys are passed as received strings; SubmitInspections stores the
                // rental fields under the same two keys.
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, responselineid);
                this.parameters.Add(ExtendDBParameters.RENTAL_CONTRACT_NO, rentalcontractno);
                this.parameters.Add(ExtendDBParameters.RENTAL_POSITION_NO, rentalpositionno);

                // The local is null here, so a single GetData call provides the result.
                if (questionanswerdata == null)
                {
                    questionanswerdata = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
                }
                else
                {
                    questionanswerdata.Merge(this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline));
                }
                if (Enablelog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {
                    EventLog = "Parameters - responselineid:" + responselineid + Environment.NewLine
                                            + "rentalcontractno:" + rentalcontractno + Environment.NewLine
                                            + "rentalpositionno:" + rentalpositionno + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return questionanswerdata;
        }

        /// <summary>
        /// To Save  the Question and answer data
        /// </summary>
        /// <param name="responselineid">the responselineid of the transaction</param>
        /// <param name="inspectionno"> the inspection no</param>
        /// <param name="errormessage"> the error message</param>
        /// <param name="questionanswer">the inpsection answer</param>
        /// <param name="IsStatusUpdated">is the status is updated</param>
        /// <param name="userid">The logon userid</param>
        public void SaveQuestionAnswerData(string responselineid, string inspectionno, string errormessage, string questionanswer, bool IsStatusUpdated, string userid)
        {
            // Writes the inspection number, an error message, the answer data and a status flag
            // against a response id through SaveData on the Offline target. The SaveData result is
            // discarded, so failure shows only as an exception.
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {
                    // The answer data and the error message are written into the trace text in
                    // full when logging is on, so long answer strings make long log entries.
                    string parameterValues = "Parameters - responselineid:" + responselineid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "inspectionno:" + inspectionno + Environment.NewLine
                                            + "questionanswer:" + questionanswer + Environment.NewLine
                                            + "IsStatusUpdated:" + IsStatusUpdated.ToString() + Environment.NewLine
                                            + "errormessage:" + errormessage + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SAVE_RENTALQUESTIONANSWER;
                this.parameters = new Dictionary<string, object>();
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, responselineid);
                this.parameters.Add(ExtendDBParameters.INSPECTIONNO, inspectionno);
                this.parameters.Add(ExtendDBParameters.ERROR_MESSAGE, errormessage);
                this.parameters.Add(ExtendDBParameters.QUESTIONANSWERDATA, questionanswer);
                // The status flag is the only typed value; the other four are passed as the
                // strings received.
                this.parameters.Add(ExtendDBParameters.IS_STATUS_UPDATED, IsStatusUpdated);

                this.DataManager.SaveData(sqlcmd, this.parameters, DataBaseType.Offline);
                if (Enablelog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {
                    EventLog = "Parameters - responselineid:" + responselineid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "inspectionno:" + inspectionno + Environment.NewLine
                                            + "questionanswer:" + questionanswer + Environment.NewLine
                                            + "IsStatusUpdated:" + IsStatusUpdated.ToString() + Environment.NewLine
                                            + "errormessage:" + errormessage + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
        }

        public DataSet GetIDMUploadStatusbyTransation( string responselineid)
        {
            // Reads upload-status rows for a response id from the Offline target, without logging.
            // The empty DataSet created here is replaced by GetData's result, so the caller
            // receives exactly what GetData returns.
            DataSet returndataset = new DataSet();
            try
            {
                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }
                string sqlcmd = ExtendDBProperties.GET_IDM_UPLOAD_STATUS_BYTRANSACTION;
                this.parameters = new Dictionary<string, object>();
                // The response id is sent as a string under RESPONSELINESID.
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, responselineid);
                returndataset = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged; nothing is logged in this method.
                throw;
            }
            return returndataset;
        }

        public DataSet SaveIDMUploadStatus(string responselineid, string FileName,string type,bool isuploaded, string userid)
        {
            // Records an upload outcome for a file against a response id, but runs the command
            // through GetData, so the method returns the DataSet produced by the command instead
            // of a count.
            DataSet returndataset = new DataSet();
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {
                    // Logs the response id, user, file name, upload flag and type.
                    string parameterValues = "Parameters - responselineid:" + responselineid + Environment.NewLine
                                           + "userid:" + userid + Environment.NewLine
                                           + "FileName:" + FileName + Environment.NewLine
                                           + "isuploaded:" + isuploaded.ToString() + Environment.NewLine
                                           + "type:" + type + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SAVE_IDM_UPLOAD_STATUS;
                this.parameters = new Dictionary<string, object>();
                this.parameters.Add(ExtendDBParameters.RESPONSELINESID, responselineid);
                // type goes under the UNIT_TYPE key and isuploaded under IS_STATUS_UPDATED, so the
                // command reads these values under those names.
                this.parameters.Add(ExtendDBParameters.UNIT_TYPE, type);
                this.parameters.Add(ExtendDBParameters.FILENAME, FileName);
                this.parameters.Add(ExtendDBParameters.IS_STATUS_UPDATED, isuploaded);
                // The DataSet created at the top is replaced by this result; on an exception the
                // catch rethrows, so the empty initial DataSet is never returned.
                returndataset = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
                if (Enablelog)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {
                    EventLog = "Parameters - responselineid:" + responselineid + Environment.NewLine
                                           + "userid:" + userid + Environment.NewLine
                                           + "FileName:" + FileName + Environment.NewLine
                                           + "isuploaded:" + isuploaded.ToString() + Environment.NewLine
                                           + "type:" + type + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return returndataset;
        }
        public DataSet GetNotUploadedFiles(string dealercode, int startday, int priorday)
        {
            // Reads files from the Offline target using two int day values as a window. There is
            // no logging, and exceptions pass through the catch unchanged.
            DataSet returndataset = new DataSet();
            try
            {
                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }
                string sqlcmd = ExtendDBProperties.GET_NOT_UPLOADED_FILES;
                this.parameters = new Dictionary<string, object>();
                // The start day and prior day are the only parameters built for the command.
                this.parameters.Add(ExtendDBParameters.START_DAY, startday);
                this.parameters.Add(ExtendDBParameters.PRIOR_DAY, priorday);
                returndataset = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);
            }
            catch (Exception)
            {
                throw;
            }
            return returndataset;
        }
        public DataSet GetUserDtailsForPushNotification(string transactionid, string userid)
        {
            // Reads device-token rows for a transaction id from the Offline target. The id is sent
            // as a string under TRANSACTION_ID, whereas SaveNotificationDetails sends an int under
            // the same key.
            DataSet returndataset = new DataSet();
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    // The log text holds the transaction id and the user id.
                    string parameterValues = "Parameters - transactionid:" + transactionid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.GET_DEVICETOKEN_OF_USER_BY_ID;
                this.parameters = new Dictionary<string, object>();
                this.parameters.Add(ExtendDBParameters.TRANSACTION_ID, transactionid);
                returndataset = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.Offline);

                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - transactionid:" + transactionid + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            return returndataset;
        }

        public int SaveDocument(string fileName, string filePath, string fileAttributeObj, string applicationName, string transactionNo, string PId, string userName, string tenantCode, string userid)
        {
            // Saves a document record on the OfflineDMS target and returns its id. The command
            // runs through GetData, and the DocumentID column of the first row of the first table
            // is read, with 0 returned when no table or no row comes back.
            int documentId = 0;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string EventLog = string.Empty;
            try
            {
                bool Enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (Enablelog)
                {
                    // Logs all nine inputs, including the file path and the attribute text.
                    string parameterValues = "Parameters - fileName:" + fileName + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "filePath:" + filePath + Environment.NewLine
                                            + "fileAttributeObj:" + fileAttributeObj + Environment.NewLine
                                            + "applicationName:" + applicationName + Environment.NewLine
                                            + "transactionNo:" + transactionNo + Environment.NewLine
                                            + "PId:" + PId + Environment.NewLine
                                            + "userName:" + userName + Environment.NewLine
                                            + "tenantCode:" + tenantCode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterValues, "", "", "");
                }

                if (this.DataManager == null)
                {
                    this.DataManager = new DataManager();
                }

                string sqlcmd = ExtendDBProperties.SAVE_DOCUMENT;
                this.parameters = new Dictionary<string, object>();
                // Every value except the created date is passed as the string received; PId,
                // tenantCode and the user name are not converted.
                this.parameters.Add(ExtendDBParameters.FILENAME, fileName);
                this.parameters.Add(ExtendDBParameters.FILE_PATH, filePath);
                this.parameters.Add(ExtendDBParameters.FILE_ATTRIBUTE, fileAttributeObj);
                this.parameters.Add(ExtendDBParameters.APPLICATIONNAME, applicationName);
                this.parameters.Add(ExtendDBParameters.TRANSACTION_NO, transactionNo);
                this.parameters.Add(ExtendDBParameters.PID, PId);
                this.parameters.Add(ExtendDBParameters.USER_NAME, userName);
                this.parameters.Add(ExtendDBParameters.TENANT_CODE, tenantCode);
                // The created date is sent as text from DateTime.UtcNow.ToString(), which follows
                // the current culture. Under one culture the month comes first with an AM/PM
                // suffix, under another the day comes first in 24-hour time, so the stored text
                // depends on the server's settings.
                this.parameters.Add(ExtendDBParameters.CREATEDDATE, DateTime.UtcNow.ToString());
                this.parameters.Add(ExtendDBParameters.USER_ID, userid);

                // This is the only method here that uses the OfflineDMS target, and it reads a
                // returned row rather than taking a count from SaveData.
                DataSet returndataset = this.DataManager.GetData(sqlcmd, this.parameters, DataBaseType.OfflineDMS);
                // The conditions are checked in order, null, then table count, then row count, so
                // Tables[0] and Rows[0] are touched only when they exist.
                if (returndataset != null && returndataset.Tables.Count > 0 && returndataset.Tables[0].Rows.Count > 0)
                {
                    // Convert.ToInt32 on the cell accepts an int, a long within range or numeric
                    // text, so 1057 stays 1057, but a DBNull value throws InvalidCastException,
                    // which the catch logs and rethrows. A missing DocumentID column throws
                    // ArgumentException in the same way.
                    documentId = Convert.ToInt32(returndataset.Tables[0].Rows[0]["DocumentID"]);
                }

                if (Enablelog)
                {   //Checks for logging is enabled and logging for the current user is enabled
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (EventLog == string.Empty)
                {   //if log is not added already in Entering the method, added then
                    EventLog = "Parameters - fileName:" + fileName + Environment.NewLine
                                            + "userid:" + userid + Environment.NewLine
                                            + "filePath:" + filePath + Environment.NewLine
                                            + "fileAttributeObj:" + fileAttributeObj + Environment.NewLine
                                            + "applicationName:" + applicationName + Environment.NewLine
                                            + "transactionNo:" + transactionNo + Environment.NewLine
                                            + "PId:" + PId + Environment.NewLine
                                            + "userName:" + userName + Environment.NewLine
                                            + "tenantCode:" + tenantCode + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, EventLog, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Stays 0 when the command returned no table or no rows, so a 0 result means no id was
            // read.
            return documentId;
        }
    }
}
