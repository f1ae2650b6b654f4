/*
 * Reads customer, ship-to and rental details for a unit and returns each one as a single string
 * for the shared Template class. Every public getter follows the same pattern: optional trace
 * logging of its parameters, a lookup through the TemplateData data object (created on first use),
 * one column taken from the first row of the first table, and any exception logged and rethrown.
 * The ship-to, city and state getters first call an equipment transaction service to find a
 * location number, then look that location up as an address. Address strings pass through
 * SetAddress, which writes the shared Address member that callers read straight afterward, so
 * those two steps must stay in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MELNELIN.eInspection.ZensaTra;
using System.Reflection;
using MELNELIN.eInspection.Utilities;
using MELNELIN.eInspection.Entities;
using EZData = MELNELIN.Template.Data;
using System.Configuration;
using System.Linq;

namespace MELNELIN.Template.Business
{
    public partial class Template
    {
        #region GetServiceRep
        /// <summary>
        /// Returns the trimmed SERVICEREP column of the first unit row, or an empty string when the
        /// data set is null or its first table has no rows. companylist must hold at least one
        /// entry, since both log messages index its first element. customercode defaults to empty
        /// and is passed unchanged to GetUnitData.
        /// </summary>
        public string GetServiceRep(string accesstoken, string unitno, List<string> companylist, string userid, string customercode = "")
        {
            // result stays empty unless a matching row is found, so an unknown unit gives the
            // caller an empty string rather than an error.
            string result = string.Empty;
            // The method name prefixed with className tags every log entry written by this call.
            string methodName = className + MethodBase.GetCurrentMethod().Name; ;
            string LoggingMessage = string.Empty;
            string ReturnMessage = string.Empty;
            try
            {
                // Evaluated once, so the start and end entries are either both written or both
                // skipped. Trace logging needs the global switch on and the user selected for
                // tracing.
                bool logEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (logEnabled)
                {
                    // The access token goes through MaskSecret before it enters the log text, and
                    // only the first company of the list is recorded.
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, LoggingMessage, "", "", "");
                }
                // TemplateData is created on first use and reused by later calls on this instance.
                if (TemplateData == null) { TemplateData = new EZData.Template(); }
                DataSet unitdatads = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, customercode);
                // Only the first table is checked, and an empty first table leaves result as the
                // empty string.
                if (unitdatads != null && unitdatads.Tables[0].Rows.Count > 0)
                {
                    result = unitdatads.Tables[0].Rows[0]["SERVICEREP"].ToString();
                    // A DBNull cell becomes an empty string through ToString, so empty values skip
                    // the trim and are returned as they are.
                    if (result != null && result != string.Empty)
                    {
                        result = result.Trim();
                    }
                }

                if (logEnabled)
                {
                    // Written only after the value has been read, so a start entry followed by an
                    // exception entry instead of an end entry marks a call that threw.
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // LoggingMessage is still empty when trace logging was off, so the parameters are
                // built here and every failure is logged with them, whatever the trace setting.
                if (LoggingMessage == string.Empty)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, LoggingMessage, "", ex.Message, ex.StackTrace);
                // A bare throw rethrows the original exception with its stack trace intact, after
                // the entry is written.
                throw;
            }
            return result;
        }
        #endregion

        #region GetCustomerAddress
        /// <summary>
        /// Same lookup as GetServiceRep but on the CUSTOMERADDRESS column, with the result tidied
        /// by SetAddress before it is returned.
        /// </summary>
        public string GetCustomerAddress(string accesstoken, string unitno, List<string> companylist, string userid, string customercode = "")
        {
            string result = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name; ;
            string LoggingMessage = string.Empty;
            string ReturnMessage = string.Empty;
            try
            {
                bool logEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (logEnabled)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, LoggingMessage, "", "", "");
                }
                if (TemplateData == null) { TemplateData = new EZData.Template(); }
                // Each getter runs its own unit query, so GetServiceRep and GetCustomerPhone fetch
                // this same data set again when they are called.
                DataSet unitdatads = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, customercode);
                if (unitdatads != null && unitdatads.Tables[0].Rows.Count > 0)
                {
                    // A DBNull address becomes an empty string here, and SetAddress then leaves it
                    // empty.
                    result = unitdatads.Tables[0].Rows[0]["CUSTOMERADDRESS"].ToString();
                    if (result != null && result != string.Empty)
                    {
                        result = result.Trim();
                    }
                }
                // Runs even when no row was found, so an empty lookup sets Address to the empty
                // string. result is then read back from Address, which SetAddress has just
                // overwritten.
                SetAddress(result);
                result = Address;

                if (logEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // As in the other getters, the parameter text is rebuilt only when logging did not
                // already produce it.
                if (LoggingMessage == string.Empty)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, LoggingMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        #endregion
        #region SetAddress
        /// <summary>
        /// Collapses runs of commas into one and strips commas at either end, storing the outcome
        /// in Address. Each pass replaces non-overlapping ",," pairs, so "A,,,B," becomes "A,,B,"
        /// and then "A,B,", and trimming finally gives "A,B". Every path returns false, so callers
        /// read Address rather than the return value.
        /// </summary>
        public bool SetAddress(string address)
        {
            if (address.Contains(",,"))
            {
                address = address.Replace(",,", ",");
                // The recursion ends because each pass shortens the string by at least one
                // character.
                return SetAddress(address);
            }
            // Trimming comes after all the collapses, so a leading ",,," is first reduced to a
            // single comma and then removed.
            address = address.TrimStart(',');
            address = address.TrimEnd(',');
            Address = address;
            return false;
        }
        #endregion
        #region GetCustomerPhone
        /// <summary>
        /// Returns the trimmed CUSTOMERPHONE column of the first unit row, or an empty string when
        /// no row comes back. It runs its own GetUnitData query rather than sharing one with the
        /// other unit getters.
        /// </summary>
        public string GetCustomerPhone(string accesstoken, string unitno, List<string> companylist, string userid, string customercode = "")
        {
            string result = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name; ;
            string LoggingMessage = string.Empty;
            string ReturnMessage = string.Empty;
            try
            {
                bool logEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (logEnabled)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, LoggingMessage, "", "", "");
                }
                if (TemplateData == null) { TemplateData = new EZData.Template(); }
                DataSet unitdatads = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, customercode);
                if (unitdatads != null && unitdatads.Tables[0].Rows.Count > 0)
                {
                    // The phone value is kept as stored apart from trimming, and no format is
                    // applied.
                    result = unitdatads.Tables[0].Rows[0]["CUSTOMERPHONE"].ToString();
                    if (result != null && result != string.Empty)
                    {
                        result = result.Trim();
                    }
                }


                if (logEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (LoggingMessage == string.Empty)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, LoggingMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        #endregion
        #region GetDepartmentDescription
        /// <summary>
        /// Looks up the DEPARTMENTDESCRIPTION column for an extended employee id through a separate
        /// data call. Unlike the unit getters, the value is returned untrimmed.
        /// </summary>
        public string GetDepartmentDescription(string accesstoken, string extendemployeeid, List<string> companylist, string userid)
        {
            string result = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name; ;
            string LoggingMessage = string.Empty;
            string ReturnMessage = string.Empty;
            try
            {
                bool logEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (logEnabled)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, LoggingMessage, "", "", "");
                }
                if (TemplateData == null) { TemplateData = new EZData.Template(); }
                // Only the first row of the first table is used, and any further rows are ignored.
                DataSet departmentdatads = TemplateData.GetDepartmentDescription(accesstoken, extendemployeeid, companylist, userid);
                if (departmentdatads != null && departmentdatads.Tables[0].Rows.Count > 0)
                {
                    // No trim is applied, so any padding from the data source reaches the caller.
                    result = departmentdatads.Tables[0].Rows[0]["DEPARTMENTDESCRIPTION"].ToString();

                }

                if (logEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (LoggingMessage == string.Empty)
                {
                    // The extended employee id takes the place of unitno in the logged parameters.
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "extendemployeeid:" + extendemployeeid + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, LoggingMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        #endregion

        #region GetShipTo
        /// <summary>
        /// Returns a comma-joined address for the unit's shipping location. Activity type "1" uses
        /// the transaction's ShipFromAddress and "4" uses ShipToAddress. Any other value, a failed
        /// service call or a location with no address row gives an empty string.
        /// </summary>
        public string GetShipTo(string accesstoken, string unitno, List<string> companylist, string activitytype, string userid)
        {
            // Transaction stays null unless the service call returns, and that null check gates
            // the whole address lookup below.
            MELNELIN.eInspection.ZensaTra.INSPEquipmentTransaction.getEquipmentTransactionDetailsResponseType Transaction = null;
            string result = string.Empty;
            string locationno = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name; ;
            string LoggingMessage = string.Empty;
            string ReturnMessage = string.Empty;
            try
            {
                bool logEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (logEnabled)
                {
                    // activitytype is logged because it decides which address side of the
                    // transaction is used.
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, LoggingMessage, "", "", "");
                }
                // A setting keyed by the first company wins. Otherwise the shared
                // INSPEquipmentTransaction key is used, and if that is also missing the ToString
                // call throws and the outer catch logs and rethrows.
                string service = "";
                if (ConfigurationManager.AppSettings["INSPEquipmentTransaction_" + companylist[0]] != null)
                {
                    service = ConfigurationManager.AppSettings["INSPEquipmentTransaction_" + companylist[0]].ToString();
                }
                else
                {
                    service = ConfigurationManager.AppSettings["INSPEquipmentTransaction"].ToString();
                }
                // A new EquipmentTransaction is created on each call, and nothing is kept between
                // calls.
                EquipmentTransaction et = new EquipmentTransaction();
                // Any exception from the service call is discarded here. Transaction then stays
                // null, and the method falls through to an empty result instead of failing.
                try
                {
                    Transaction = et.GetEquipmentTransaction(unitno, companylist[0], service, userid);
                }
                catch
                {

                }
                // Only the first DataArea entry is read.
                if (Transaction != null && Transaction.DataArea.Length > 0)
                {
                    // The two checks are independent, but only one can match because activitytype
                    // holds a single value. An empty or null address on the chosen side leaves
                    // locationno empty.
                    if (activitytype == "1" && Transaction.DataArea[0].ShipFromAddress!=null && Transaction.DataArea[0].ShipFromAddress != "" )
                    {
                        locationno = Transaction.DataArea[0].ShipFromAddress;
                    }
                    if (activitytype == "4" && Transaction.DataArea[0].ShipToAddress!=null && Transaction.DataArea[0].ShipToAddress != "" )
                    {
                        locationno = Transaction.DataArea[0].ShipToAddress;
                    }
                    // Without a location number no address lookup is made and the result stays
                    // empty.
                    if(locationno!=null && locationno!="")
                    {
                        if (TemplateData == null) { TemplateData = new EZData.Template(); }
                        // The full company list goes to GetAddress, while the service call above
                        // used only its first entry.
                        DataSet addressdata=TemplateData.GetAddress(locationno, companylist, userid);
                        if(addressdata !=null && addressdata.Tables[0].Rows.Count > 0)
                        {
                            // The six columns are joined in the order name, apartment, city, zip,
                            // state, country. An empty column leaves a doubled comma, so a missing
                            // apartment gives "Name,,City,Zip,State,Country".
                            result = addressdata.Tables[0].Rows[0]["AddressName"].ToString() + "," + addressdata.Tables[0].Rows[0]["ApartmentNo"].ToString() + "," + addressdata.Tables[0].Rows[0]["City"].ToString() + "," + addressdata.Tables[0].Rows[0]["ZipCode"].ToString() + "," + addressdata.Tables[0].Rows[0]["State"].ToString() + "," + addressdata.Tables[0].Rows[0]["Country"].ToString();
                        }
                        // When the lookup found no row, result is empty and Address is left as it
                        // was.
                        if (result != null && result != "")
                        {
                            // Address is cleared first, and SetAddress then collapses the doubled
                            // commas, turning the example above into
                            // "Name,City,Zip,State,Country". result is read back from Address
                            // straight after.
                            Address = string.Empty;
                            SetAddress(result);
                            result = Address;
                        }
                    }
                }
                    if (logEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }


            }
            catch (Exception ex)
            {
                if (LoggingMessage == string.Empty)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, LoggingMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        #endregion
        #region GetCity
        /// <summary>
        /// Repeats GetShipTo's service call and location choice but returns only the City column of
        /// the address row. It does not reuse a result from GetShipTo, so calling both contacts the
        /// service twice.
        /// </summary>
        public string GetCity(string accesstoken, string unitno, List<string> companylist, string activitytype, string userid)
        {
            MELNELIN.eInspection.ZensaTra.INSPEquipmentTransaction.getEquipmentTransactionDetailsResponseType Transaction = null;
            string result = string.Empty;
            string locationno = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name; ;
            string LoggingMessage = string.Empty;
            string ReturnMessage = string.Empty;
            try
            {
                bool logEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (logEnabled)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, LoggingMessage, "", "", "");
                }
                // Same company-first configuration lookup as GetShipTo.
                string service = "";
                if (ConfigurationManager.AppSettings["INSPEquipmentTransaction_" + companylist[0]] != null)
                {
                    service = ConfigurationManager.AppSettings["INSPEquipmentTransaction_" + companylist[0]].ToString();
                }
                else
                {
                    service = ConfigurationManager.AppSettings["INSPEquipmentTransaction"].ToString();
                }
                EquipmentTransaction et = new EquipmentTransaction();
                // As in GetShipTo, a service failure is discarded here and yields an empty city.
                try
                {
                    Transaction = et.GetEquipmentTransaction(unitno, companylist[0], service, userid);
                }
                catch
                {

                }
                if (Transaction != null && Transaction.DataArea.Length > 0)
                {
                    if (activitytype == "1" && Transaction.DataArea[0].ShipFromAddress != null && Transaction.DataArea[0].ShipFromAddress != "")
                    {
                        locationno = Transaction.DataArea[0].ShipFromAddress;
                    }
                    if (activitytype == "4" && Transaction.DataArea[0].ShipToAddress != null && Transaction.DataArea[0].ShipToAddress != "")
                    {
                        locationno = Transaction.DataArea[0].ShipToAddress;
                    }
                    // Guards the address query, and an activity type other than "1" or "4" stops
                    // here.
                    if (locationno != null && locationno != "")
                    {
                        if (TemplateData == null) { TemplateData = new EZData.Template(); }
                        DataSet addressdata = TemplateData.GetAddress(locationno, companylist, userid);
                        // The city is converted with ToString and returned untrimmed, with none of
                        // the comma handling that GetShipTo applies.
                        if (addressdata != null && addressdata.Tables[0].Rows.Count > 0 && addressdata.Tables[0].Rows[0]["City"] != null)
                        {
                            result = addressdata.Tables[0].Rows[0]["City"].ToString();
                        }
                        
                    }
                }
                if (logEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }


            }
            catch (Exception ex)
            {
                if (LoggingMessage == string.Empty)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, LoggingMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        #endregion
        #region GetState
        /// <summary>
        /// Follows the same path as GetCity and returns the State column of the chosen location's
        /// address row. Any activity type other than "1" or "4" gives an empty string.
        /// </summary>
        public string GetState(string accesstoken, string unitno, List<string> companylist, string activitytype, string userid)
        {
            MELNELIN.eInspection.ZensaTra.INSPEquipmentTransaction.getEquipmentTransactionDetailsResponseType Transaction = null;
            string result = string.Empty;
            string locationno = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name; ;
            string LoggingMessage = string.Empty;
            string ReturnMessage = string.Empty;
            try
            {
                bool logEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (logEnabled)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, LoggingMessage, "", "", "");
                }
                string service = "";
                if (ConfigurationManager.AppSettings["INSPEquipmentTransaction_" + companylist[0]] != null)
                {
                    service = ConfigurationManager.AppSettings["INSPEquipmentTransaction_" + companylist[0]].ToString();
                }
                else
                {
                    service = ConfigurationManager.AppSettings["INSPEquipmentTransaction"].ToString();
                }
                EquipmentTransaction et = new EquipmentTransaction();
                try
                {
                    Transaction = et.GetEquipmentTransaction(unitno, companylist[0], service, userid);
                }
                catch
                {

                }
                // A null Transaction here means the service call threw or returned nothing.
                if (Transaction != null && Transaction.DataArea.Length > 0)
                {
                    if (activitytype == "1" && Transaction.DataArea[0].ShipFromAddress != null && Transaction.DataArea[0].ShipFromAddress != "")
                    {
                        locationno = Transaction.DataArea[0].ShipFromAddress;
                    }
                    if (activitytype == "4" && Transaction.DataArea[0].ShipToAddress != null && Transaction.DataArea[0].ShipToAddress != "")
                    {
                        locationno = Transaction.DataArea[0].ShipToAddress;
                    }
                    if (locationno != null && locationno != "")
                    {
                        if (TemplateData == null) { TemplateData = new EZData.Template(); }
                        DataSet addressdata = TemplateData.GetAddress(locationno, companylist, userid);
                        // As in GetCity, the cell is converted with ToString and not trimmed.
                        if (addressdata != null && addressdata.Tables[0].Rows.Count > 0 && addressdata.Tables[0].Rows[0]["State"] != null)
                        {
                            result = addressdata.Tables[0].Rows[0]["State"].ToString();
                        }

                    }
                }
                if (logEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }


            }
            catch (Exception ex)
            {
                if (LoggingMessage == string.Empty)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, LoggingMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        #endregion

        #region GetUnitDesc
        /// <summary>
        /// Returns the UNITDESCRIPTION column of the first unit row, untrimmed.
        /// </summary>
        public string GetUnitDesc(string accesstoken, string unitno, List<string> companylist, string userid)
        {
            string result = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name; ;
            string LoggingMessage = string.Empty;
            string ReturnMessage = string.Empty;
            try
            {
                bool logEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (logEnabled)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, LoggingMessage, "", "", "");
                }
                if (TemplateData == null) { TemplateData = new EZData.Template(); }
                // An empty customer code is passed because this method takes none.
                DataSet unitdatads = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid,"");
                if (unitdatads != null && unitdatads.Tables[0].Rows.Count > 0)
                {
                    result = unitdatads.Tables[0].Rows[0]["UNITDESCRIPTION"].ToString();
                }

                if (logEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (LoggingMessage == string.Empty)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, LoggingMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        #endregion

        #region GetFromCompany
        /// <summary>
        /// Returns the FromCompany column of the first rental line row. When isrentalcontract is
        /// false, no query is made and the result is empty.
        /// </summary>
        public string GetFromCompany(string accesstoken, string unitno, List<string> companylist, string activitytype,bool isrentalcontract,string Rentalcontractno,string rentalpositionno, string userid)
        {
            string result = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name; ;
            string LoggingMessage = string.Empty;
            string ReturnMessage = string.Empty;
            try
            {
                bool logEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (logEnabled)
                {
                    // The boolean flag is logged as True or False through ToString, alongside the
                    // contract and position numbers.
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine + "rentalcontractno:" + Rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, LoggingMessage, "", "", "");
                }
                // The flag alone decides whether any query runs, and the contract and position
                // numbers are not checked for emptiness.
                if(isrentalcontract)
                {
                    if (TemplateData == null) { TemplateData = new EZData.Template(); }
                    // The rental line is looked up by unit, activity type, contract number and
                    // position number together.
                    DataSet rentaldatads = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, userid);
                    if (rentaldatads != null && rentaldatads.Tables[0].Rows.Count > 0)
                    {
                        result = rentaldatads.Tables[0].Rows[0]["FromCompany"].ToString();
                    }
                }
                

                if (logEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (LoggingMessage == string.Empty)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine + "rentalcontractno:" + Rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, LoggingMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        #endregion

        #region GetToCompany
        /// <summary>
        /// Mirrors GetFromCompany on the ToCompany column and runs its own GetRentalLineInfo query
        /// on each call.
        /// </summary>
        public string GetToCompany(string accesstoken, string unitno, List<string> companylist, string activitytype, bool isrentalcontract, string Rentalcontractno, string rentalpositionno, string userid)
        {
            string result = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name; ;
            string LoggingMessage = string.Empty;
            string ReturnMessage = string.Empty;
            try
            {
                bool logEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (logEnabled)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine + "rentalcontractno:" + Rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, LoggingMessage, "", "", "");
                }
                if (isrentalcontract)
                {
                    if (TemplateData == null) { TemplateData = new EZData.Template(); }
                    DataSet rentaldatads = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, userid);
                    if (rentaldatads != null && rentaldatads.Tables[0].Rows.Count > 0)
                    {
                        // Stays empty when the first table has no rows.
                        result = rentaldatads.Tables[0].Rows[0]["ToCompany"].ToString();
                    }
                }


                if (logEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (LoggingMessage == string.Empty)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine + "rentalcontractno:" + Rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, LoggingMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        #endregion
        #region GetCarrier
        /// <summary>
        /// Mirrors GetFromCompany on the Carrier column. Reading the from-company, to-company and
        /// carrier for one line therefore takes three separate queries.
        /// </summary>
        public string GetCarrier(string accesstoken, string unitno, List<string> companylist, string activitytype, bool isrentalcontract, string Rentalcontractno, string rentalpositionno, string userid)
        {
            string result = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name; ;
            string LoggingMessage = string.Empty;
            string ReturnMessage = string.Empty;
            try
            {
                bool logEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (logEnabled)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine + "rentalcontractno:" + Rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, LoggingMessage, "", "", "");
                }
                if(isrentalcontract)
                {
                    if (TemplateData == null) { TemplateData = new EZData.Template(); }
                    DataSet rentaldatads = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, userid);
                    if (rentaldatads != null && rentaldatads.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row's carrier is returned, without trimming.
                        result = rentaldatads.Tables[0].Rows[0]["Carrier"].ToString();
                    }
                }
                

                if (logEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (LoggingMessage == string.Empty)
                {
                    LoggingMessage = "Parameters - accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "isrentalcontract:" + isrentalcontract.ToString() + Environment.NewLine + "rentalcontractno:" + Rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0] + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, LoggingMessage, "", ex.Message, ex.StackTrace);
                throw;
            }
            return result;
        }
        #endregion
    }
}
