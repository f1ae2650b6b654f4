/*
 * Reads single values for an inspection form from the data layer: a rental line's address name and
 * zip code, a unit's old and customer unit numbers, a list of extend employees, a unit's meter
 * readings, and one field's text from a stored form response. Each public method decides once
 * whether tracing is on for the user and writes start and end log entries. It creates the shared
 * TemplateData data-access object on first use, calls one or two of its queries, and reads columns
 * from the returned DataSet. On an exception, most methods build the parameter text if tracing had
 * not already done so, log the message and stack trace, and rethrow. getOtherFieldValue passes a
 * stored JSON response to GetValueByDatasource, which finds a field by id and turns it into text
 * according to its type, and MaskSecret replaces the access token in the logged parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using MELNELIN.Template.Data;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;

namespace MELNELIN.Template.Business
{
    public partial class Template
    {
        /// <summary>
        /// Returns the address name for the ToAddress key of a rental line. It returns an empty
        /// string when isrentalcontract is false, when the rental line has no ToAddress, or when no
        /// address row is found. The lookup has two steps: the rental line identified by unit,
        /// activity, contract and position gives a ToAddress key, and GetAddress then looks that
        /// key up.
        /// </summary>
        public string GetToAddress(string accesstoken, string unitno, List<string> companylist, string activitytype, bool isrentalcontract, string Rentalcontractno, string rentalpositionno, string userid)
        {
            string toaddress = string.Empty;
            string companyno1 = string.Empty;
            // The log key joins className with this method's name, which reflection finds at run
            // time, so every log entry for this call carries the same label.
            string mName = className + MethodBase.GetCurrentMethod().Name;
            string sParams = string.Empty;
            string jsonString = string.Empty;

            try
            {
                // Tracing needs both the global switch and a per-user check. The result is kept so
                // that the start and end entries are written or skipped together.
                bool isloggingenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isloggingenabled)
                {
                    // Because companylist[0] is read here, the list must hold at least one entry
                    // whenever tracing is on. Only the first company is recorded, even when more
                    // are passed.
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "activitytype:" + activitytype + Environment.NewLine +
                                 "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine +
                                 "rentalcontractno:" + Rentalcontractno + Environment.NewLine +
                                 "rentalpositionno:" + rentalpositionno + Environment.NewLine +
                                  "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_START, sParams, "", "", "");
                }

                // For anything other than a rental contract, no query runs and the empty string is
                // returned.
                if (isrentalcontract)
                {
                    // TemplateData is created on first use and then reused by later calls on the
                    // same instance.
                    if (TemplateData == null)
                    {
                        TemplateData = new Data.Template();
                    }
                    DataSet rentallineinfo = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, userid);
                    if (rentallineinfo != null && rentallineinfo.Tables.Count > 0 && rentallineinfo.Tables[0] != null && rentallineinfo.Tables[0].Rows.Count > 0)
                    {
                        // Only the first rental line is used, and its ToAddress value becomes the
                        // key for the address lookup. A DBNull in that column becomes an empty
                        // string through ToString, which skips the second query.
                        companyno1 = rentallineinfo.Tables[0].Rows[0]["ToAddress"].ToString();
                    }
                    if (companyno1!=null && companyno1!="")
                    {
                        if (TemplateData == null)
                        {
                            TemplateData = new Data.Template();
                        }
                        DataSet addressData = TemplateData.GetAddress(companyno1, companylist, userid);
                        // A DBNull AddressName passes the null check, because DBNull is not null,
                        // and becomes an empty string through ToString.
                        if (addressData != null && addressData.Tables.Count>0 && addressData.Tables[0] != null && addressData.Tables[0].Rows.Count>0 && addressData.Tables[0].Rows[0]["AddressName"] != null)
                        {
                            toaddress = addressData.Tables[0].Rows[0]["AddressName"].ToString();
                        }
                    }
                }

                if (isloggingenabled)
                {
                    // The end entry is written only on success, so a failing call leaves a start
                    // entry followed by an exception entry.
                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // When tracing was off, sParams is still empty, so the parameter text is built
                // here and the exception entry carries the call's inputs.
                if (sParams == string.Empty)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                  "userid:" + userid + Environment.NewLine +
                                  "unitno:" + unitno + Environment.NewLine +
                                  "activitytype:" + activitytype + Environment.NewLine +
                                  "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine +
                            "rentalcontractno:" + Rentalcontractno + Environment.NewLine +
                            "rentalpositionno:" + rentalpositionno + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_EXCEPTION, sParams, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the same exception and keeps its original stack trace.
                throw;
            }

            return toaddress;
        }

        /// <summary>
        /// Uses the same two-step lookup as GetToAddress but reads ZipCode instead of AddressName,
        /// so calling both for one contract runs the rental and address queries twice. It returns
        /// an empty string for non-rental calls or when either lookup finds nothing.
        /// </summary>
        public string GetToZip(string accesstoken, string unitno, List<string> companylist, string activitytype, bool isrentalcontract, string Rentalcontractno, string rentalpositionno, string userid)
        {
            string zipcode = string.Empty;
            string companyno1 = string.Empty;
            string mName = className + MethodBase.GetCurrentMethod().Name;
            string sParams = string.Empty;
            string jsonString = string.Empty;

            try
            {
                bool isloggingenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isloggingenabled)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "activitytype:" + activitytype + Environment.NewLine +
                                 "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine +
                                 "rentalcontractno:" + Rentalcontractno + Environment.NewLine +
                                 "rentalpositionno:" + rentalpositionno + Environment.NewLine +
                                  "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_START, sParams, "", "", "");
                }

                if (isrentalcontract)
                {
                    if (TemplateData == null)
                    {
                        TemplateData = new Data.Template();
                    }
                    DataSet rentallineinfo = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, userid);
                    if (rentallineinfo != null && rentallineinfo.Tables.Count > 0 && rentallineinfo.Tables[0] != null && rentallineinfo.Tables[0].Rows.Count > 0)
                    {
                        companyno1 = rentallineinfo.Tables[0].Rows[0]["ToAddress"].ToString();
                    }
                    if (companyno1 != null && companyno1 != "")
                    {
                        if (TemplateData == null)
                        {
                            TemplateData = new Data.Template();
                        }
                        DataSet addressData = TemplateData.GetAddress(companyno1, companylist, userid);
                        // As with the address name, a DBNull ZipCode becomes an empty string.
                        if (addressData != null && addressData.Tables.Count > 0 && addressData.Tables[0] != null && addressData.Tables[0].Rows.Count > 0 && addressData.Tables[0].Rows[0]["ZipCode"] != null)
                        {
                            zipcode = addressData.Tables[0].Rows[0]["ZipCode"].ToString();
                        }
                    }
                }

                if (isloggingenabled)
                {
                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // This is the same fallback as in GetToAddress: the parameters are formatted only
                // if tracing did not already do so.
                if (sParams == string.Empty)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                  "userid:" + userid + Environment.NewLine +
                                  "unitno:" + unitno + Environment.NewLine +
                                  "activitytype:" + activitytype + Environment.NewLine +
                                  "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine +
                            "rentalcontractno:" + Rentalcontractno + Environment.NewLine +
                            "rentalpositionno:" + rentalpositionno + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_EXCEPTION, sParams, "", ex.Message, ex.StackTrace);
                throw;
            }

            
            return zipcode;
        }

        /// <summary>
        /// Builds a map from employee number to employee name for the extend users of the first
        /// company. The employee whose number matches extendemployeeid is added before all others.
        /// It returns null when the query gives no rows, and unitno is only logged, never passed to
        /// the query.
        /// </summary>
        public Dictionary<string, string> GetExtendEmployee(string accesstoken, string unitno, string extendemployeeid, List<string> companylist, string userid)
        {
            Dictionary<string, string> extendusers = null;

            string mName = className + MethodBase.GetCurrentMethod().Name;
            string sParams = string.Empty;
            string jsonString = string.Empty;

            try
            {
                bool isloggingenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isloggingenabled)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                              "extendemployeeid:" + extendemployeeid + Environment.NewLine +
                               "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_START, sParams, "", "", "");
                }

                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                // Only companylist[0] is passed, with an empty second argument, so the other
                // companies in the list play no part in the lookup.
                DataSet employeeData = TemplateData.GetExtendUsers(companylist[0], "", userid);
           
                // Tables[0] is read without a count check, so a non-null DataSet is expected to
                // hold at least one table.
                if (employeeData != null && employeeData.Tables[0].Rows.Count > 0 )
                {
                    extendusers = new Dictionary<string, string>();
                    // A null id is replaced by an empty string so that ToLower can be called on it
                    // in both loops.
                    if (extendemployeeid == null) extendemployeeid = "";
                    foreach (DataRow dr in employeeData.Tables[0].Rows)
                    {
                        // The comparison ignores case because both sides are lowercased; for
                        // example, extendemployeeid "e12" matches EMPLOYEENO "E12". The first
                        // matching row is added and the loop stops, so at most one entry comes
                        // from this pass.
                        if (Convert.ToString(dr["EMPLOYEENO"]) != null && Convert.ToString(dr["EMPLOYEENO"]).ToLower() == extendemployeeid.ToLower())
                        {
                            extendusers.Add(Convert.ToString(dr["EMPLOYEENO"]), Convert.ToString(dr["EMPLOYEENAME"]));
                            break;
                        }
                    }

                    // The second pass adds every row whose number differs from extendemployeeid,
                    // so the matched employee is not added twice. Dictionary.Add throws
                    // ArgumentException when two such rows share an EMPLOYEENO, and that exception
                    // goes to the catch block and is rethrown.
                    foreach (DataRow dr in employeeData.Tables[0].Rows)
                    {
                        if (Convert.ToString(dr["EMPLOYEENO"]) != null && Convert.ToString(dr["EMPLOYEENO"]).ToLower() != extendemployeeid.ToLower())
                        {
                            extendusers.Add(Convert.ToString(dr["EMPLOYEENO"]), Convert.ToString(dr["EMPLOYEENAME"]));
                        }
                    }
                }
                if (isloggingenabled)
                {
                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (sParams == string.Empty)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                  "userid:" + userid + Environment.NewLine +
                                  "unitno:" + unitno + Environment.NewLine +
                            "extendemployeeid:" + extendemployeeid + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_EXCEPTION, sParams, "", ex.Message, ex.StackTrace);
                throw;
            }

            return extendusers;
        }


      

        /// <summary>
        /// Returns the OLDUNITNO column from the first row that GetUnitData gives for the unit, or
        /// an empty string when there are no rows. A DBNull value also comes back as an empty
        /// string.
        /// </summary>
        public string GetOldUnitNo(string accesstoken, string unitno, List<string> companylist, string userid)
        {
            string oldunitno = string.Empty;

            string mName = className + MethodBase.GetCurrentMethod().Name;
            string sParams = string.Empty;
            string jsonString = string.Empty;

            try
            {
                bool isloggingenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isloggingenabled)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                            "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_START, sParams, "", "", "");
                }


                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                // GetCustomerUnitNo and GetMeterReading make the same GetUnitData call, so each of
                // them runs the unit query separately.
                DataSet oldunitdata = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, "");
                if (oldunitdata != null && oldunitdata.Tables[0].Rows.Count > 0)
                {
                    oldunitno = oldunitdata.Tables[0].Rows[0]["OLDUNITNO"].ToString();
                }
                if (isloggingenabled)
                {
                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (sParams == string.Empty)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                  "userid:" + userid + Environment.NewLine +
                                  "unitno:" + unitno + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                throw;
            }

            return oldunitno;
        }

        /// <summary>
        /// Runs the same unit query as GetOldUnitNo but reads CUSTOMERUNIT from the first row. An
        /// empty result means either no row was found or the column was DBNull.
        /// </summary>
        public string GetCustomerUnitNo(string accesstoken, string unitno, List<string> companylist, string userid)
        {
            string customerunitno = string.Empty;

            string mName = className + MethodBase.GetCurrentMethod().Name;
            string sParams = string.Empty;
            string jsonString = string.Empty;

            try
            {
                bool isloggingenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isloggingenabled)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_START, sParams, "", "", "");
                }


                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                DataSet unitdata = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid,"");
                if (unitdata != null && unitdata.Tables[0].Rows.Count > 0)
                {
                    customerunitno = unitdata.Tables[0].Rows[0]["CUSTOMERUNIT"].ToString();
                }
                if (isloggingenabled)
                {
                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (sParams == string.Empty)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                  "userid:" + userid + Environment.NewLine +
                                  "unitno:" + unitno + Environment.NewLine +
                            "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                throw;
            }

            return customerunitno;
        }

        /// <summary>
        /// Finds the stored response for one activity and returns the text of one field in it.
        /// GetActivityInformation is queried with the unit, model, dealer code and old unit. The
        /// first row whose FormMasterID equals activityid and whose IsActive reads "false" is
        /// chosen, and its ResponseText JSON goes to GetValueByDatasource with mapid as the field
        /// id. An empty string comes back when no row matches.
        /// </summary>
        public string getOtherFieldValue(string accesstoken,string mapid, string activityid, string unitno, string model, string dealercode,string oldunit, List<string> companylist, string userid)
        {
            string retValue = string.Empty;

            string mName = className + MethodBase.GetCurrentMethod().Name;
            string sParams = string.Empty;
            string jsonString = string.Empty;

            try
            {
                bool isloggingenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isloggingenabled)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "mapid:" + mapid + Environment.NewLine +
                                    "activityid:" + activityid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "dealercode:" + dealercode + Environment.NewLine +
                                    "model:" + model + Environment.NewLine +
                                    "oldunitno:" + oldunit + Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_START, sParams, "", "", "");
                }

                
                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                DataSet unitdata = TemplateData.GetActivityInformation(unitno,model, dealercode,oldunit, companylist, userid);
                if (unitdata != null && unitdata.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in unitdata.Tables[0].Rows)
                    {
                        // FormMasterID is compared with exact case, while IsActive is lowercased
                        // so that "False" and "false" both match. For example, two rows with
                        // FormMasterID "7" flagged True and then False select the second. Only the
                        // first match is used, because break ends the scan.
                        if (Convert.ToString(dr["FormMasterID"]) != null && Convert.ToString(dr["FormMasterID"]) == activityid && Convert.ToString(dr["IsActive"]).ToLower() == "false")
                        {
                            // mapid names the field to pull out of the chosen response's JSON; it
                            // is not a column of this DataSet.
                            retValue = GetValueByDatasource(Convert.ToString(dr["ResponseText"]), mapid, userid);
                                break;
                           
                        }
                    }
                }
                if (isloggingenabled)
                {
                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (sParams == string.Empty)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                  "userid:" + userid + Environment.NewLine +
                                  "mapid:" + mapid + Environment.NewLine +
                                    "activityid:" + activityid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                                    "dealercode:" + dealercode + Environment.NewLine +
                                    "model:" + model + Environment.NewLine +
                                    "oldunitno:" + oldunit + Environment.NewLine +
                            "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_EXCEPTION, sParams, "", ex.Message, ex.StackTrace);
                throw;
            }

            return retValue;
        }

        /// <summary>
        /// Builds one MeterReadingInfo for each configured meter of a unit and folds in totals and
        /// latest readings from the unit's reading history. Readings are loaded only when the
        /// unit's EQUIPMENTTYPE is "model" after trimming and lowercasing. Otherwise, or when the
        /// meter query gives no rows, null is returned. A non-empty result is sorted by MeterNo.
        /// </summary>
        public List<MeterReadingInfo> GetMeterReading(string accesstoken, string unitno, List<string> companylist, string userid)
        {
            string equipmenttype = string.Empty;
            List<MeterReadingInfo> meterreadinglist = null;
            string mName = className + MethodBase.GetCurrentMethod().Name;
            string sParams = string.Empty;
            string jsonString = string.Empty;

            try
            {
                bool isloggingenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isloggingenabled)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "unitno:" + unitno + Environment.NewLine +
                            "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_START, sParams, "", "", "");
                }


                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                DataSet unitdata = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid,"");
                if (unitdata != null && unitdata.Tables[0].Rows.Count > 0)
                {
                    // Only the first unit row is read. A DBNull EQUIPMENTTYPE becomes an empty
                    // string and skips the meter query.
                    equipmenttype = unitdata.Tables[0].Rows[0]["EQUIPMENTTYPE"].ToString();
                }
                if (equipmenttype != null && equipmenttype != "" && equipmenttype.ToLower().Trim() == "model")
                {
                    // The result is read as two tables. Table 0 holds one row with METER1 to
                    // METER4 and METERTYPE1 to METERTYPE4. Table 1 holds reading rows with
                    // METERNO, METERREADING and SEQUENCENO.
                    DataSet unitmeterdata = TemplateData.GetMeterReading(accesstoken, unitno, companylist, userid);
                    if (unitmeterdata != null && unitmeterdata.Tables != null && unitmeterdata.Tables.Count > 0 && unitmeterdata.Tables[0].Rows.Count > 0)
                    {
                        // The list is created as soon as table 0 has rows, so a unit whose slots
                        // are all zero yields an empty list rather than null.
                        meterreadinglist = new List<MeterReadingInfo>();
                        // Meter slots are read only when a second table is also present; with a
                        // single table the list stays empty. Each non-zero slot becomes an entry:
                        // its METER value becomes MeterTypeNo and its slot number becomes MeterNo.
                        // SequenceNo starts at 1 and every reading starts at 0. Convert.ToInt32
                        // throws InvalidCastException on a DBNull slot.
                        if (unitmeterdata.Tables.Count > 1 && unitmeterdata.Tables[0].Rows.Count > 0)
                        {
                            // A zero METER value marks an unused slot. For example, METER1 = 5,
                            // METER2 = 0, METER3 = 8 and METER4 = 0 give entries with MeterNo 1
                            // and 3 and MeterTypeNo 5 and 8.
                            if (Convert.ToInt32(unitmeterdata.Tables[0].Rows[0]["METER1"]) != 0)
                            {
                                MeterReadingInfo meterreadinginfo = new MeterReadingInfo();
                                meterreadinginfo.MeterTypeNo = Convert.ToInt32(unitmeterdata.Tables[0].Rows[0]["METER1"]);
                                meterreadinginfo.MeterType = Convert.ToString(unitmeterdata.Tables[0].Rows[0]["METERTYPE1"]);
                                meterreadinginfo.MeterNo = 1;
                                meterreadinginfo.CurrentReading = 0;
                                meterreadinginfo.SequenceNo = 1;
                                meterreadinginfo.PreviousReading = 0;
                                meterreadinginfo.TotalReading = 0;
                                meterreadinginfo.LastReading = 0;
                                meterreadinginfo.IsMeterReplaced = false;
                                meterreadinglist.Add(meterreadinginfo);
                            }
                            if (Convert.ToInt32(unitmeterdata.Tables[0].Rows[0]["METER2"]) != 0)
                            {
                                MeterReadingInfo meterreadinginfo = new MeterReadingInfo();
                                meterreadinginfo.MeterTypeNo = Convert.ToInt32(unitmeterdata.Tables[0].Rows[0]["METER2"]);
                                meterreadinginfo.MeterType = Convert.ToString(unitmeterdata.Tables[0].Rows[0]["METERTYPE2"]);
                                meterreadinginfo.MeterNo = 2;
                                meterreadinginfo.CurrentReading = 0;
                                meterreadinginfo.SequenceNo = 1;
                                meterreadinginfo.PreviousReading = 0;
                                meterreadinginfo.TotalReading = 0;
                                meterreadinginfo.LastReading = 0;
                                meterreadinginfo.IsMeterReplaced = false;
                                meterreadinglist.Add(meterreadinginfo);
                            }
                            if (Convert.ToInt32(unitmeterdata.Tables[0].Rows[0]["METER3"]) != 0)
                            {
                                MeterReadingInfo meterreadinginfo = new MeterReadingInfo();
                                meterreadinginfo.MeterTypeNo = Convert.ToInt32(unitmeterdata.Tables[0].Rows[0]["METER3"]);
                                meterreadinginfo.MeterType = Convert.ToString(unitmeterdata.Tables[0].Rows[0]["METERTYPE3"]);
                                meterreadinginfo.MeterNo = 3;
                                meterreadinginfo.CurrentReading = 0;
                                meterreadinginfo.SequenceNo = 1;
                                meterreadinginfo.PreviousReading = 0;
                                meterreadinginfo.TotalReading = 0;
                                meterreadinginfo.LastReading = 0;
                                meterreadinginfo.IsMeterReplaced = false;
                                meterreadinglist.Add(meterreadinginfo);
                            }
                            if (Convert.ToInt32(unitmeterdata.Tables[0].Rows[0]["METER4"]) != 0)
                            {
                                MeterReadingInfo meterreadinginfo = new MeterReadingInfo();
                                meterreadinginfo.MeterTypeNo = Convert.ToInt32(unitmeterdata.Tables[0].Rows[0]["METER4"]);
                                meterreadinginfo.MeterType = Convert.ToString(unitmeterdata.Tables[0].Rows[0]["METERTYPE4"]);
                                meterreadinginfo.MeterNo = 4;
                                meterreadinginfo.CurrentReading = 0;
                                meterreadinginfo.SequenceNo = 1;
                                meterreadinginfo.PreviousReading = 0;
                                meterreadinginfo.TotalReading = 0;
                                meterreadinginfo.LastReading = 0;
                                meterreadinginfo.IsMeterReplaced = false;
                                meterreadinglist.Add(meterreadinginfo);
                            }
                        }
                        // Each history row is matched to an entry by METERNO, and rows for a meter
                        // that has no entry are skipped.
                        if (unitmeterdata.Tables.Count > 1 && unitmeterdata.Tables[1].Rows.Count > 0)
                        {
                            for (int i = 0; i < unitmeterdata.Tables[1].Rows.Count; i++)
                            {
                                MeterReadingInfo meterinfo = meterreadinglist.FirstOrDefault(x => x.MeterNo == Convert.ToInt32(unitmeterdata.Tables[1].Rows[i]["METERNO"]));
                                if (meterinfo != null)
                                {
                                    int index = meterreadinglist.FindIndex(x => x.MeterNo == Convert.ToInt32(unitmeterdata.Tables[1].Rows[i]["METERNO"]));
                                    // Every matching reading is added to TotalReading, whatever
                                    // its sequence number.
                                    meterreadinglist[index].TotalReading = meterreadinglist[index].TotalReading + Convert.ToDouble(unitmeterdata.Tables[1].Rows[i]["METERREADING"]);
                                    // A row replaces CurrentReading when its SEQUENCENO is at
                                    // least the stored one. The highest sequence therefore wins,
                                    // and on a tie the later row wins; because SequenceNo starts
                                    // at 1, a row with sequence 0 never sets CurrentReading.
                                    // Example for meter 1 with rows (seq 2, 100) then (seq 1, 50):
                                    // the first row sets CurrentReading to 100 and SequenceNo to
                                    // 2. The second row fails 2 <= 1, leaving CurrentReading at
                                    // 100 and TotalReading at 150.
                                    if (meterreadinglist[index].SequenceNo <= Convert.ToInt32(unitmeterdata.Tables[1].Rows[i]["SEQUENCENO"]))
                                    {
                                        meterreadinglist[index].CurrentReading = Convert.ToDouble(unitmeterdata.Tables[1].Rows[i]["METERREADING"]);
                                        meterreadinglist[index].SequenceNo = Convert.ToInt32(unitmeterdata.Tables[1].Rows[i]["SEQUENCENO"]);
                                    }
                                    meterreadinglist[index].PreviousReading = meterinfo.CurrentReading;
                                }
                            }
                        }
                    }
                    if (meterreadinglist != null && meterreadinglist.Count > 0)
                    {
                        // OrderBy produces a new list sorted by MeterNo, and that list replaces
                        // the one held in meterreadinglist.
                        meterreadinglist = meterreadinglist.OrderBy(x => x.MeterNo).ToList<MeterReadingInfo>();
                    }
                }
                if (isloggingenabled)
                {
                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (sParams == string.Empty)
                {
                    sParams = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine +
                                  "userid:" + userid + Environment.NewLine +
                                  "unitno:" + unitno + Environment.NewLine +
                            "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_EXCEPTION, sParams, "", ex.Message, ex.StackTrace);
                throw;
            }

            return meterreadinglist;
        }

        /// <summary>
        /// Deserializes a template response and returns the text of the field whose FieldId equals
        /// id, searching the sections in order. FieldType, trimmed and lowercased, decides how the
        /// text is taken. Textbox, textarea and label fields use the first SelectedOption entry,
        /// and dropdown fields map the selected key to its option text. Attachmentlist and
        /// meterlist fields use UDSelectedOption. An empty string comes back when no section yields
        /// a value.
        /// </summary>
        private string GetValueByDatasource(string responsetext ,string id, string userid)
        {
            string retvalue = string.Empty;
            string responseid = string.Empty;
            string mName = className + MethodBase.GetCurrentMethod().Name;
            string sParams = string.Empty;
            string jsonString = string.Empty;
            try
            {
                bool isloggingenabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isloggingenabled)
                {
                    // The start entry here logs the whole response text rather than an access
                    // token.
                    sParams = "Parameters - responsetext:" + responsetext + Environment.NewLine +
                                    "userid:" + userid + Environment.NewLine +
                                    "id:" + id + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_START, sParams, "", "", "");
                }


                   // A null SectionInfo on the deserialized object makes the foreach throw
                   // NullReferenceException, which is logged and rethrown like any other failure.
                   TemplateInfo responsetemplateinfo = JSONHelper.JsonDeserialize<TemplateInfo>(responsetext);
                        // The loop ends at the first section whose matching field reaches a break.
                        // A field of any other type, or a dropdown or list field with no
                        // selection, does not stop it, so a later section with the same FieldId
                        // can still set the value.
                        foreach (SectionInfo sectiondetails in responsetemplateinfo.SectionInfo)
                        {
                            MELNELIN.eInspection.Entities.FieldInfo searchedfield = null;
                            if (sectiondetails.FieldInfo != null)
                            {
                                // Only the first field with this id in each section is considered,
                                // and the string comparison is exact and case-sensitive.
                                searchedfield = sectiondetails.FieldInfo.ToList().FirstOrDefault(x => x.FieldId == id);
                            }



                            if (searchedfield != null)
                            {
                                // FieldType must be non-null here because it is lowercased before
                                // each comparison.
                                if (searchedfield.FieldType.ToLower().Trim() == "textbox")
                                {
                                    
                                    // When SelectedOption is non-null it must hold at least one
                                    // entry, since index 0 is read. An empty first entry leaves
                                    // the result empty but still ends the search.
                                    if (searchedfield.SelectedOption != null && searchedfield.SelectedOption[0] != "" && searchedfield.SelectedOption[0] != null)
                                    {
                                        retvalue = searchedfield.SelectedOption[0];
                                    }
                                    break;
                                }
                                else if (searchedfield.FieldType.ToLower().Trim() == "dropdown")
                                {
                                    if (searchedfield.SelectedOption != null)
                                    {
                                        // The selected key is mapped to its option's display text.
                                        // When no option has that key, the value stays empty.
                                        var querydropdown = (from dd in searchedfield.Options.AsEnumerable() where dd.Key == searchedfield.SelectedOption[0].ToString() select dd).Select(g => new { Value = g.Value });
                                        // Example: for an option with Key "B" and Value "Beta" and
                                        // SelectedOption ["B"], the query yields "Beta". An option
                                        // whose text is empty leaves the result empty, and the
                                        // search still ends here.
                                        if (querydropdown != null && querydropdown.Any() && querydropdown.ToList()[0].Value != "")
                                        {
                                            retvalue = querydropdown.ToList()[0].Value;
                                        }
                                     break;
                                    }
                                }

                                else if (searchedfield.FieldType.ToLower().Trim() == "label")
                                {
                                    // Label fields read the first entry of SelectedOption when it is set.
                                    if (searchedfield.SelectedOption != null && searchedfield.SelectedOption[0] != "")
                                    {
                                        retvalue = searchedfield.SelectedOption[0];
                                    }
                                    break;
                                }
                                else if (searchedfield.FieldType.ToLower().Trim() == "attachmentlist" || searchedfield.FieldType.ToLower().Trim() == "meterlist")
                                {
                                    // The UDSelectedOption string is returned as stored, and the
                                    // search stops only when it is non-null.
                                    if (searchedfield.UDSelectedOption != null)
                                    {
                                        retvalue = searchedfield.UDSelectedOption;
                                        break;
                                    }
                                }
                            else if (searchedfield.FieldType.ToLower().Trim() == "textarea")
                                {
                                    if (searchedfield.SelectedOption != null && searchedfield.SelectedOption[0] != "" && searchedfield.SelectedOption[0] != null)
                                    {
                                        retvalue = searchedfield.SelectedOption[0];
                                    }
                                    break;
                                }


                            }
                        }



                
                
                    if (isloggingenabled)
                {
                    LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (sParams == string.Empty)
                {
                    sParams = "Parameters - responsetext:" + responsetext + Environment.NewLine +
                                  "userid:" + userid + Environment.NewLine +
                                  "id:" + id + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, mName, LoggingConstants.MSG_METHOD_EXCEPTION, sParams, "", ex.Message, ex.StackTrace);
                throw;
            }

            return retvalue;
        }

        /// <summary>
        /// Returns null or empty input unchanged and replaces any other value with four asterisks,
        /// so neither the token's content nor its length reaches the log. For example, "abc123" is
        /// logged as "****".
        /// </summary>
        private static string MaskSecret(string value)
        {
            return string.IsNullOrEmpty(value) ? value : "****";
        }
    }
}
