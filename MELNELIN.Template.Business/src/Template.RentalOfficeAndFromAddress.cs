/*
 * Resolves rental-office and address details for a unit on a rental contract line, reading
 * everything through the shared lazily created TemplateData data object and returning plain
 * strings or dictionaries. GetRentalOffices lists the offices for a company list and uses
 * GetRentalOffice to move the unit's own office to the front. GetOfficeAddress reads one office's
 * address parts. The From and To methods follow a two-step chain: a rental-line query yields an
 * address key in its FromAddress or ToAddress column, and a second query on that key yields one
 * address column. Every method logs start and end only when tracing is on for the user, but always
 * logs an exception with its parameters and rethrows it.
 */
using MELNELIN.eInspection.ZensaTra;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Entities = MELNELIN.eInspection.Entities;
using CommonUtils = MELNELIN.eInspection.Utilities;

namespace MELNELIN.Template.Business
{
    public partial class Template
    {

        /// <summary>
        /// Returns the RentalOfficeCode of the first rental line matching the unit, activity,
        /// contract and position, or an empty string. The lookup runs only when isrentalcontract is
        /// true; with false the method returns an empty string without touching the data layer.
        /// GetRentalOffices calls this method with isrentalcontract set to true to pick the office
        /// that goes first in its list.
        /// </summary>
        public string GetRentalOffice(string accesstoken, string unitno, List<string> companylist, string activitytype, bool isrentalcontract, string Rentalcontractno, string rentalpositionno, string userid)
        {
            string unitoffice = string.Empty;
            string strMethodName = string.Empty;
            // Class name plus the running method's name, used as the method label in every log
            // entry this call writes.
            strMethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string outputRequest = string.Empty;

            try
            {
                // Tracing needs both the global log switch and a positive per-user check. The &&
                // means GetEmpForTraceLog is not called at all when logging is switched off.
                bool isTraceEnabled = Entities.LoggingConstants.EnableLog && CommonUtils.LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    // Parameter text for the log, with the access token passed through MaskSecret
                    // rather than written as is. Only the first company is shown, so companylist
                    // must hold at least one entry whenever this text is built, here or in the
                    // catch block.
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    // Start entry. The three trailing empty strings fill the slots that the
                    // exception entry uses for the error message and stack trace.
                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_START, outputRequest, "", "", "");
                }

                //Get selected rentaloffice based on unit
                if (isrentalcontract)
                {
                    // TemplateData is a field shared by every method of the class and is created
                    // on first use. Any method may be the first to need it, so each one repeats
                    // this check.
                    if (TemplateData == null)
                    {
                        TemplateData = new Data.Template();
                    }
                    // Only the first table and its first row are read below. If several lines
                    // match, the first row returned decides the office.
                    DataSet RentalInfo = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, "");
                    // Each part of the chain is checked in order, so a missing DataSet, an empty
                    // Tables collection or an empty first table leaves unitoffice empty and causes
                    // no exception.
                    if (RentalInfo != null && RentalInfo.Tables.Count > 0 && RentalInfo.Tables[0] != null && RentalInfo.Tables[0].Rows.Count > 0)
                    {
                        // A database NULL in this column comes back as DBNull.Value, and its
                        // ToString gives an empty string. That empty result means the same thing
                        // as "no row found" to the caller.
                        unitoffice = RentalInfo.Tables[0].Rows[0]["RentalOfficeCode"].ToString();
                    }
                }

                // End entry. It is written only when the try block completes; a failure skips it
                // and goes to the exception entry instead.
                if (isTraceEnabled)
                {
                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                // With tracing off, outputRequest is still empty at this point, so the parameter
                // text is built here. This way every exception entry carries the call's
                // parameters.
                if (outputRequest == string.Empty)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }
                // The exception entry is written whether or not tracing is enabled, so failures
                // are always recorded.
                CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_EXCEPTION, outputRequest, "", ex.Message, ex.StackTrace);

                // A bare throw rethrows the original exception with its stack trace, so callers
                // see the data-layer failure and not a wrapped one.
                throw;
            }

            return unitoffice;
        }

        /// <summary>
        /// Builds a map from office code to a two-item list, [display name, address], for all
        /// offices of the given companies. When unitno is set and its rental line names an office
        /// in that map, the method rebuilds the map with that office as the first entry. Returns
        /// null when the office query yields nothing.
        /// </summary>
        public Dictionary<string, List<string>> GetRentalOffices(string accesstoken, string unitno, List<string> companylist, string activitytype, string rentalcontractno, string rentalpositionno, string userid)
        {
            // Stays null unless the office query returns rows, so callers must handle a null
            // result as well as an empty unit office.
            Dictionary<string, List<string>> Rentaloffice = null;
            string unitoffice = string.Empty;
            string strMethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string outputRequest = string.Empty;

            try
            {
                bool isTraceEnabled = Entities.LoggingConstants.EnableLog && CommonUtils.LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                     + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "rentalcontractno:" + rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_START, outputRequest, "", "", "");
                }
                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }
                // The office list depends only on companylist; userid is passed through to the
                // data layer.
                DataSet officeInfo = TemplateData.GetRentalOffices(companylist, userid);
                // Only the DataSet is checked for null; the code assumes that a non-null result
                // always contains at least one table.
                if (officeInfo != null && officeInfo.Tables[0].Rows.Count > 0)
                {
                    Rentaloffice = new Dictionary<string, List<string>>();
                    foreach (DataRow dr in officeInfo.Tables[0].Rows)
                    {
                        // The first row seen for a code wins and later rows with the same code are
                        // skipped. For example, rows (N1, "North"), (N1, "North Annex") keep only
                        // "North".
                        if (!Rentaloffice.ContainsKey(dr["RentalofficeCode"].ToString()))
                        {
                            var Address = new List<string>();
                            // Index 0 is the office name joined to its code with a hyphen, for
                            // example name "North" and code "N1" give "North-N1". Index 1 is the
                            // raw Address column.
                            Address.Add(dr["RentalOffice"].ToString() + "-" + dr["RentalofficeCode"].ToString());
                            Address.Add(dr["Address"].ToString());
                            Rentaloffice.Add(dr["RentalofficeCode"].ToString(), Address);
                        }
                    }
                }

                //Get selected rentaloffice based on unit
                if (unitno != null && unitno != "")
                {
                    // The nested call writes its own start, end or exception log entries under its
                    // own method name. If it throws, the exception passes through this method's
                    // catch block as well, so it is logged twice.
                    unitoffice = GetRentalOffice(accesstoken, unitno, companylist, activitytype, true, rentalcontractno, rentalpositionno, userid);
                }

                // Reordering happens only when a unit office was found and the office map exists.
                // Otherwise the map is returned in the order the rows were added.
                if (unitoffice != null && unitoffice != "" && Rentaloffice != null)
                {
                    // A unit office code that does not appear in the company's office list leaves
                    // the map unchanged.
                    if (Rentaloffice.ContainsKey(unitoffice))
                    {
                        List<string> unitofficeaddress = Rentaloffice[unitoffice];
                        Rentaloffice.Remove(unitoffice);
                        // The unit's pair is placed ahead of the remaining pairs. For example,
                        // with offices A, B, C and unit office B, the sequence becomes B, A, C.
                        IEnumerable<KeyValuePair<string, List<string>>> allpairs = new Dictionary<string, List<string>> { { unitoffice, unitofficeaddress } }.Concat(Rentaloffice);
                        // ToDictionary adds the pairs in sequence order. Keys cannot collide
                        // because the unit office was removed from the map before the
                        // concatenation.
                        Rentaloffice = allpairs.ToDictionary(k => k.Key, v => v.Value);
                    }
                }

                if (isTraceEnabled)
                {
                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (outputRequest == string.Empty)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                     + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "rentalcontractno:" + rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }
                CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_EXCEPTION, outputRequest, "", ex.Message, ex.StackTrace);

                throw;
            }

            return Rentaloffice;
        }

        /// <summary>
        /// Reads the first address row for one office code within the given companies and returns
        /// its city, state, country, zip code and address name. Returns null when no row is found.
        /// </summary>
        public Dictionary<string, string> GetOfficeAddress(string accesstoken, string officecode, List<string> companylist, string userid)
        {
            Dictionary<string, string> Addressline = null;
            string strMethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string outputRequest = string.Empty;

            try
            {
                bool isTraceEnabled = Entities.LoggingConstants.EnableLog && CommonUtils.LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "officecode:" + officecode + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_START, outputRequest, "", "", "");
                }
                if (TemplateData == null)
                {
                    TemplateData = new Data.Template();
                }

                // The office code and company list form the whole filter; only the first matching
                // row is used below.
                DataSet officeInfo = TemplateData.GetOfficeAddress(companylist, officecode, userid);

                // The Rows[0] null test cannot fail once Count is above zero. The real guards are
                // the null DataSet check and the row count, and as above a table is assumed to
                // exist.
                if (officeInfo != null && officeInfo.Tables[0].Rows.Count > 0 && officeInfo.Tables[0].Rows[0] != null)
                {
                    // The key strings are what callers look up, and they are case-sensitive with
                    // the default comparer. Note "Addressname" with a capital A, unlike the other
                    // lowercase keys.
                    Addressline = new Dictionary<string, string>();
                    Addressline.Add("city", officeInfo.Tables[0].Rows[0]["City"].ToString());
                    Addressline.Add("state", officeInfo.Tables[0].Rows[0]["State"].ToString());
                    Addressline.Add("country", officeInfo.Tables[0].Rows[0]["Country"].ToString());
                    Addressline.Add("zipcode", officeInfo.Tables[0].Rows[0]["ZipCode"].ToString());
                    // Any database NULL among these columns becomes an empty string through
                    // DBNull.ToString, so every key is present whenever a row exists.
                    Addressline.Add("Addressname", officeInfo.Tables[0].Rows[0]["AddressName"].ToString());
                }

                if (isTraceEnabled)
                {
                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_END);
                }
            }

            catch (Exception ex)
            {
                if (outputRequest == string.Empty)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "officecode:" + officecode + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }
                CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_EXCEPTION, outputRequest, "", ex.Message, ex.StackTrace);

                throw;
            }

            // Null rather than an empty dictionary signals that the office has no address row.
            return Addressline;
        }

        /// <summary>
        /// Returns the City of the rental line's FromAddress, or an empty string. The first query
        /// finds the rental line and its FromAddress key, and a second query resolves that key into
        /// address columns. GetFromState, GetFromAddress and GetFromZip repeat both queries and
        /// read another column, so getting several parts means several round trips.
        /// </summary>
        public string GetFromCity(string accesstoken, string unitno, List<string> companylist, string activitytype, bool isrentalcontract, string Rentalcontractno, string rentalpositionno, string userid)
        {
            string City = string.Empty;
            string fromaddress = string.Empty;
            string strMethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string outputRequest = string.Empty;

            try
            {
                bool isTraceEnabled = Entities.LoggingConstants.EnableLog && CommonUtils.LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_START, outputRequest, "", "", "");
                }

                if (isrentalcontract)
                {
                    if (TemplateData == null)
                    {
                        TemplateData = new Data.Template();
                    }
                    // Unlike GetRentalOffice, this call passes userid as the last argument.
                    DataSet RentalInfo = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, userid);
                    // This guard checks that RentalInfo is not null and reads Tables[0] directly,
                    // without testing Tables.Count first.
                    if (RentalInfo != null && RentalInfo.Tables[0].Rows.Count > 0)
                    {
                        // The FromAddress column holds the key that GetAddress uses below, not the
                        // printable address itself.
                        fromaddress = RentalInfo.Tables[0].Rows[0]["FromAddress"].ToString();
                    }
                    // When no rental row was found, or the key is empty, the second query is
                    // skipped and City stays empty.
                    if (fromaddress != null && fromaddress != "")
                    {
                        if (TemplateData == null)
                        {
                            TemplateData = new Data.Template();
                        }
                        // The address lookup is limited to the same company list as the rental
                        // line.
                        DataSet Addresslines = TemplateData.GetAddress(fromaddress, companylist, userid);
                        // The null test on the column does not catch a database NULL, because that
                        // arrives as DBNull.Value. DBNull.Value still passes the test and then
                        // turns into an empty string.
                        if (Addresslines != null && Addresslines.Tables.Count > 0 && Addresslines.Tables[0]!=null && Addresslines.Tables[0].Rows.Count > 0 && Addresslines.Tables[0].Rows[0]["City"] != null)
                        {
                            City = Addresslines.Tables[0].Rows[0]["City"].ToString();
                        }
                    }
                }

                if (isTraceEnabled)
                {
                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (outputRequest == string.Empty)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }
                CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_EXCEPTION, outputRequest, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Empty in four cases: not a rental contract, no rental row, an empty FromAddress key,
            // or no address row.
            return City;
        }

        /// <summary>
        /// Same two-step FromAddress chain as GetFromCity, returning the State column of the first
        /// address row instead, or an empty string.
        /// </summary>
        public string GetFromState(string accesstoken, string unitno, List<string> companylist, string activitytype, bool isrentalcontract, string Rentalcontractno, string rentalpositionno, string userid)
        {
            string State = string.Empty;
            string fromaddress = string.Empty;
            string strMethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string outputRequest = string.Empty;

            try
            {
                bool isTraceEnabled = Entities.LoggingConstants.EnableLog && CommonUtils.LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_START, outputRequest, "", "", "");
                }

                if (isrentalcontract)
                {
                    if (TemplateData == null)
                    {
                        TemplateData = new Data.Template();
                    }
                    // Rental-line lookup with the same arguments as the other From methods. Only
                    // the first row's FromAddress is used.
                    DataSet RentalInfo = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, userid);
                    if (RentalInfo != null && RentalInfo.Tables[0].Rows.Count > 0)
                    {
                        // The FromAddress value is a key into the address data, passed to
                        // GetAddress below.
                        fromaddress = RentalInfo.Tables[0].Rows[0]["FromAddress"].ToString();
                    }
                    if (fromaddress != null && fromaddress != "")
                    {
                        if (TemplateData == null)
                        {
                            TemplateData = new Data.Template();
                        }
                        // Second round trip: turns the FromAddress key into address columns.
                        DataSet Addresslines = TemplateData.GetAddress(fromaddress, companylist, userid);

                        // A database NULL in State passes this test as DBNull.Value and yields an
                        // empty string.
                        if (Addresslines != null && Addresslines.Tables.Count > 0 && Addresslines.Tables[0] != null && Addresslines.Tables[0].Rows.Count > 0 && Addresslines.Tables[0].Rows[0]["State"] != null)
                        {
                            State = Addresslines.Tables[0].Rows[0]["State"].ToString();
                        }
                    }
                }

                if (isTraceEnabled)
                {
                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (outputRequest == string.Empty)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }
                CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_EXCEPTION, outputRequest, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Empty whenever any step of the chain finds nothing or isrentalcontract is false.
            return State;
        }

        /// <summary>
        /// Same two-step FromAddress chain, returning the AddressName column rather than a combined
        /// address.
        /// </summary>
        public string GetFromAddress(string accesstoken, string unitno, List<string> companylist, string activitytype, bool isrentalcontract, string Rentalcontractno, string rentalpositionno, string userid)
        {
            string Address = string.Empty;
            string fromaddress = string.Empty;
            string strMethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string outputRequest = string.Empty;

            try
            {
                bool isTraceEnabled = Entities.LoggingConstants.EnableLog && CommonUtils.LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_START, outputRequest, "", "", "");
                }
                if (isrentalcontract)
                {
                    if (TemplateData == null)
                    {
                        TemplateData = new Data.Template();
                    }
                    DataSet RentalInfo = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, userid);
                    // Unlike GetFromCity and GetFromState, this guard also checks Tables.Count and
                    // Tables[0] before reading rows.
                    if (RentalInfo != null && RentalInfo.Tables.Count > 0 && RentalInfo.Tables[0] != null && RentalInfo.Tables[0].Rows.Count > 0)
                    {
                        fromaddress = RentalInfo.Tables[0].Rows[0]["FromAddress"].ToString();
                    }
                    if (fromaddress != null && fromaddress != "")
                    {
                        if (TemplateData == null)
                        {
                            TemplateData = new Data.Template();
                        }
                        // The address key from the rental line selects the address row. Only its
                        // first row is read.
                        DataSet Addresslines = TemplateData.GetAddress(fromaddress, companylist, userid);

                        // AddressName is the column that GetOfficeAddress exposes under the key
                        // "Addressname".
                        if (Addresslines != null && Addresslines.Tables.Count > 0 && Addresslines.Tables[0] != null && Addresslines.Tables[0].Rows.Count > 0 && Addresslines.Tables[0].Rows[0]["AddressName"] != null)
                        {
                            Address = Addresslines.Tables[0].Rows[0]["AddressName"].ToString();
                        }
                    }
                }

                if (isTraceEnabled)
                {
                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (outputRequest == string.Empty)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }
                CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_EXCEPTION, outputRequest, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Empty string when nothing is found, never null, because Address starts empty and
            // ToString never yields null here.
            return Address;
        }

        /// <summary>
        /// Same two-step FromAddress chain, returning the ZipCode column of the first address row.
        /// </summary>
        public string GetFromZip(string accesstoken, string unitno, List<string> companylist, string activitytype, bool isrentalcontract, string Rentalcontractno, string rentalpositionno, string userid)
        {
            string ZipCode = string.Empty;
            string fromaddress = string.Empty;
            string strMethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string outputRequest = string.Empty;

            try
            {
                bool isTraceEnabled = Entities.LoggingConstants.EnableLog && CommonUtils.LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_START, outputRequest, "", "", "");
                }
                if (isrentalcontract)
                {
                    if (TemplateData == null)
                    {
                        TemplateData = new Data.Template();
                    }
                    DataSet RentalInfo = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, userid);
                    if (RentalInfo != null && RentalInfo.Tables.Count > 0 && RentalInfo.Tables[0] != null && RentalInfo.Tables[0].Rows.Count > 0)
                    {
                        // First row's FromAddress key. An empty value ends the lookup early with
                        // ZipCode left empty.
                        fromaddress = RentalInfo.Tables[0].Rows[0]["FromAddress"].ToString();
                    }
                    if (fromaddress != null && fromaddress != "")
                    {
                        if (TemplateData == null)
                        {
                            TemplateData = new Data.Template();
                        }
                        // Resolves the key into address columns under the same company filter.
                        DataSet Addresslines = TemplateData.GetAddress(fromaddress, companylist, userid);
                        // ZipCode is read as text, so any leading zeros stored in a text column
                        // are kept as they are.
                        if (Addresslines != null && Addresslines.Tables.Count > 0 && Addresslines.Tables[0] != null && Addresslines.Tables[0].Rows.Count > 0 && Addresslines.Tables[0].Rows[0]["ZipCode"] != null)
                        {
                            ZipCode = Addresslines.Tables[0].Rows[0]["ZipCode"].ToString();
                        }
                    }
                }

                if (isTraceEnabled)
                {
                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (outputRequest == string.Empty)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }
                CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_EXCEPTION, outputRequest, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Empty string when the chain finds nothing.
            return ZipCode;
        }

        /// <summary>
        /// Mirrors GetFromCity but follows the ToAddress column of the rental line, so it returns
        /// the destination city instead of the origin city.
        /// </summary>
        public string GetToCity(string accesstoken, string unitno, List<string> companylist, string activitytype, bool isrentalcontract, string Rentalcontractno, string rentalpositionno, string userid)
        {
            string City = string.Empty;
            string Toaddress = string.Empty;
            string strMethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string outputRequest = string.Empty;

            try
            {
                bool isTraceEnabled = Entities.LoggingConstants.EnableLog && CommonUtils.LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_START, outputRequest, "", "", "");
                }
                if (isrentalcontract)
                {
                    if (TemplateData == null)
                    {
                        TemplateData = new Data.Template();
                    }
                    DataSet RentalInfo = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, userid);
                    if (RentalInfo != null && RentalInfo.Tables.Count > 0 && RentalInfo.Tables[0] != null && RentalInfo.Tables[0].Rows.Count > 0)
                    {
                        // Destination address key. It goes through the same GetAddress lookup that
                        // the From methods use for FromAddress.
                        Toaddress = RentalInfo.Tables[0].Rows[0]["ToAddress"].ToString();
                    }
                    // An empty or missing ToAddress skips the address query and leaves City empty.
                    if (Toaddress != null && Toaddress != "")
                    {
                        if (TemplateData == null)
                        {
                            TemplateData = new Data.Template();
                        }
                        // Second query, resolving the ToAddress key into address columns.
                        DataSet Addresslines = TemplateData.GetAddress(Toaddress, companylist, userid);

                        // A database NULL in City passes this test and becomes an empty string.
                        if (Addresslines != null && Addresslines.Tables.Count > 0 && Addresslines.Tables[0] != null && Addresslines.Tables[0].Rows.Count > 0 && Addresslines.Tables[0].Rows[0]["City"] != null)
                        {
                            City = Addresslines.Tables[0].Rows[0]["City"].ToString();
                        }
                    }
                }

                if (isTraceEnabled)
                {
                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (outputRequest == string.Empty)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }
                CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_EXCEPTION, outputRequest, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Empty string in every not-found case, including isrentalcontract being false.
            return City;
        }

        /// <summary>
        /// Mirrors GetFromState for the ToAddress key, returning the destination state or an empty
        /// string.
        /// </summary>
        public string GetToState(string accesstoken, string unitno, List<string> companylist, string activitytype, bool isrentalcontract, string Rentalcontractno, string rentalpositionno, string userid)
        {
            string State = string.Empty;
            string Toaddress = string.Empty;
            string strMethodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string outputRequest = string.Empty;

            try
            {
                bool isTraceEnabled = Entities.LoggingConstants.EnableLog && CommonUtils.LogUtility.GetEmpForTraceLog(userid);
                if (isTraceEnabled)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;

                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_START, outputRequest, "", "", "");
                }
                if (isrentalcontract)
                {
                    if (TemplateData == null)
                    {
                        TemplateData = new Data.Template();
                    }
                    // Each To or From call repeats this rental-line query, so reading the city and
                    // the state costs two identical lookups.
                    DataSet RentalInfo = TemplateData.GetRentalLineInfo(unitno, activitytype, Rentalcontractno, rentalpositionno, companylist, userid);
                    if (RentalInfo != null && RentalInfo.Tables.Count > 0 && RentalInfo.Tables[0] != null && RentalInfo.Tables[0].Rows.Count > 0)
                    {
                        // The destination address key comes from the first matching rental row
                        // only.
                        Toaddress = RentalInfo.Tables[0].Rows[0]["ToAddress"].ToString();
                    }
                    if (Toaddress != null && Toaddress != "")
                    {
                        if (TemplateData == null)
                        {
                            TemplateData = new Data.Template();
                        }
                        // Resolves the ToAddress key under the same company filter used for the
                        // rental line.
                        DataSet Addresslines = TemplateData.GetAddress(Toaddress, companylist, userid);
                        // State is read from the first address row. A database NULL passes the
                        // null test and becomes an empty string.
                        if (Addresslines != null && Addresslines.Tables.Count > 0 && Addresslines.Tables[0] != null && Addresslines.Tables[0].Rows.Count > 0 && Addresslines.Tables[0].Rows[0]["State"] != null)
                        {
                            State = Addresslines.Tables[0].Rows[0]["State"].ToString();
                        }
                    }
                }

                if (isTraceEnabled)
                {
                    CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_END);
                }
            }
            catch (Exception ex)
            {
                if (outputRequest == string.Empty)
                {
                    outputRequest = "Parameters - accesstoken:" + MaskSecret(accesstoken) + System.Environment.NewLine
                    + "userid:" + userid + System.Environment.NewLine
                    + "unitno:" + unitno + System.Environment.NewLine
                    + "activitytype:" + activitytype + System.Environment.NewLine
                    + "isrentalcontract:" + isrentalcontract.ToString() + System.Environment.NewLine
                    + "rentalcontractno:" + Rentalcontractno + System.Environment.NewLine
                    + "rentalpositionno:" + rentalpositionno + System.Environment.NewLine
                    + "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
                }
                CommonUtils.LogUtility.AddLogDetails(userid, strMethodName, Entities.LoggingConstants.MSG_METHOD_EXCEPTION, outputRequest, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Empty when the chain finds nothing. Data-layer failures are logged and rethrown, not
            // turned into an empty result.
            return State;
        }
    }
}
