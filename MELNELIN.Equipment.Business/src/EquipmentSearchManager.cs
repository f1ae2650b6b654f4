/*
 * Looks up equipment records for a user's companies by unit number or serial number, returning
 * either full records or lists of matching identifiers. Each public method writes trace entries
 * when logging is on for the user, creates the shared data-access object on first need, doubles
 * apostrophes in the search term, asks the data layer for a DataSet, and drops expired units when
 * the dealer's configuration hides them. The two lookup methods hand their DataSet to
 * setEquipmentData, which applies that expiry filter and maps each row to an EquipmentInfo; the
 * two search methods filter themselves and read a single column. Any exception is logged with the
 * call's parameters and rethrown.
 */
using MELNELIN.Application.Business;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Equipment.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
namespace MELNELIN.Equipment.Business
{
  public class EquipmentSearchManager
  {
    /// <summary>
    /// Joined to each method name with no separator to label log entries, e.g.
    /// EquipmentSearchManagerSearchSerialNos.
    /// </summary>
    private static string className = "EquipmentSearchManager";
    /// <summary>
    /// Holds the result of the most recent lookup; setEquipmentData declares a local of the same
    /// name, so only the two public lookup methods write this field.
    /// </summary>
    EquipmentInfo[] Equipmentinfo;
    /// <summary>
    /// Created by the first search call on an instance and reused by every later call on that
    /// instance.
    /// </summary>
    Data.Equipment EquipmentDAL = null;
    /// <summary>
    /// Replaced by a new instance on each call that needs the dealer's settings.
    /// </summary>
    ApplicationConfiguration appconfiguration;
    /// <summary>
    /// Returns matching equipment for the given companies as an array, which is empty when nothing
    /// matches or when every match is expired and expired units are hidden.
    /// </summary>
    public EquipmentInfo[] GetEquipmentByUnitNumber(string unitnumber, string userid, List<string> companylist)
    {
      DataSet Equipmentdata = null;
      string methodName = className + MethodBase.GetCurrentMethod().Name;
      string parameterDetails = string.Empty;
      try
      {
        // Evaluated once, so the start and end entries are written or skipped together; the
        // per-user trace check runs only when logging is enabled, since && short-circuits.
        bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
        if (isValid)
        {
          // Only the first company is logged, so companylist needs at least one entry whenever
          // this text is built.
          parameterDetails = "Parameters - unitnumber:" + unitnumber + System.Environment.NewLine +
                            "userid:" + userid + System.Environment.NewLine +
                            "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
          LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, String.Empty, string.Empty, string.Empty);
        }

        if (EquipmentDAL == null)
          EquipmentDAL = new Data.Equipment();

        // Doubles each apostrophe before the term reaches the data layer, e.g. AB'12 becomes
        // AB''12.
        unitnumber = unitnumber.Replace("'", "''");
        Equipmentdata = EquipmentDAL.GetEquipmentByUnitNumber(unitnumber, companylist, userid);

        // Expiry filtering and row mapping both happen in setEquipmentData.
        Equipmentinfo = setEquipmentData(Equipmentdata, userid);

        if (isValid)
        {
          LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, String.Empty, string.Empty, string.Empty);
        }
      }
      catch (Exception ex)
      {
        // Parameter text is built here only when the start entry was skipped, so the exception
        // entry always carries the call's inputs.
        if (parameterDetails == string.Empty)
        {
          parameterDetails = "Parameters - unitnumber:" + unitnumber + System.Environment.NewLine +
                             "userid:" + userid + System.Environment.NewLine +
                             "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
        }
        LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterDetails, String.Empty, ex.Message, ex.StackTrace);
        // A bare throw rethrows the same exception with its original stack trace.
        throw;
      }

      return Equipmentinfo;
    }

    /// <summary>
    /// Looks up by serial number when one is given, otherwise by cycle count number; the data layer
    /// receives both values either way.
    /// </summary>
    public EquipmentInfo[] GetEquipmentBySerialNo(string serialno, string cyclecountno, string userid, List<string> companylist)
    {
      DataSet Equipmentdata = null;
      string methodName = className + MethodBase.GetCurrentMethod().Name;
      string parameterDetails = string.Empty;
      try
      {
        bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
        if (isValid)
        {
          parameterDetails = "Parameters - serialno:" + serialno + System.Environment.NewLine +
                            "userid:" + userid + System.Environment.NewLine +
                            "cyclecountno:" + cyclecountno + System.Environment.NewLine +
                            "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
          LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, String.Empty, string.Empty, string.Empty);
        }

        if (EquipmentDAL == null)
          EquipmentDAL = new Data.Equipment();

        // A null cycle count number becomes empty, so the Replace below and the data layer both
        // get a string.
        if (cyclecountno == null)
        {
          cyclecountno = "";
        }

        // Only the term that drives the lookup is escaped: the serial number when it is non-empty,
        // otherwise the cycle count number, e.g. serialno "" with cyclecountno "C'7" sends "C''7".
        if (serialno != "" && serialno != null)
        {
          serialno = serialno.Replace("'", "''");
        }
        else
        {
          cyclecountno = cyclecountno.Replace("'", "''");
        }

        Equipmentdata = EquipmentDAL.GetEquipmentBySerialNo(serialno, cyclecountno, companylist, userid);

        Equipmentinfo = setEquipmentData(Equipmentdata, userid);

        if (isValid)
        {
          LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, String.Empty, string.Empty, string.Empty);
        }
      }
      catch (Exception ex)
      {
        if (parameterDetails == string.Empty)
        {
          parameterDetails = "Parameters - serialno:" + serialno + System.Environment.NewLine +
                              "userid:" + userid + System.Environment.NewLine +
                              "cyclecountno:" + cyclecountno + System.Environment.NewLine +
                              "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
        }
        LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterDetails, String.Empty, ex.Message, ex.StackTrace);
        throw;
      }

      return Equipmentinfo;
    }

    /// <summary>
    /// Returns the unit numbers of matching equipment in row order, keeping duplicates, unlike
    /// SearchSerialNos.
    /// </summary>
    public List<string> SearchUnitNumbers(string searchtext, string userid, List<string> companylist)
    {
      DataSet Equipmentdata = null;
      List<string> searchresult = new List<string>();
      string methodName = className + MethodBase.GetCurrentMethod().Name;
      string parameterDetails = string.Empty;
      try
      {
        bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
        if (isValid)
        {
          parameterDetails = "Parameters - userid:" + userid + System.Environment.NewLine +
                            "searchtext:" + searchtext + System.Environment.NewLine +
                            "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
          LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, String.Empty, string.Empty, string.Empty);
        }

        if (EquipmentDAL == null)
          EquipmentDAL = new Data.Equipment();

        searchtext = searchtext.Replace("'", "''");
        Equipmentdata = EquipmentDAL.SearchUnitNumbers(searchtext, companylist, userid);
        // Dealer settings are read even when the query returned no rows.
        appconfiguration = new ApplicationConfiguration();
        string dealerCode = appconfiguration.GetDealerCode(userid);
        ApplicationConfig appconfig = appconfiguration.GetApplicationConfiguration(userid, dealerCode);

        if (Equipmentdata != null && Equipmentdata.Tables.Count > 0 && Equipmentdata.Tables[0].Rows.Count > 0)
        {
          // Only a value reading false after trimming and lowercasing, e.g. " False ", hides
          // expired units; any other value keeps every row.
          if (appconfig.ShowExpiredUnit.Trim().ToLower() == "false")
          {
            // Keeps the rows whose PHYSICALSTATUS differs from expired.
            DataRow[] dr = Equipmentdata.Tables[0].Select("PHYSICALSTATUS <> 'expired'");
            // CopyToDataTable throws on an empty row array, so the copy is made only when at least
            // one row survives; otherwise the set is dropped and the result list stays empty.
            if (dr.Count() > 0)
            {
              // The source table is removed from the set and the filtered copy is added in its
              // place.
              DataTable table = dr.CopyToDataTable();
              Equipmentdata.Tables.Remove(Equipmentdata.Tables[0]);
              Equipmentdata.Tables.Add(table);
            }
            else
            {
              Equipmentdata = null;
            }
          }
          // The set is null here only when every row was expired.
          if (Equipmentdata != null)
          {
            for (int i = 0; i < Equipmentdata.Tables[0].Rows.Count; i++)
            {
              searchresult.Add(Equipmentdata.Tables[0].Rows[i]["UNITNO"].ToString());
            }
          }
        }

        if (isValid)
        {
          LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, String.Empty, string.Empty, string.Empty);
        }
      }
      catch (Exception ex)
      {
        if (parameterDetails == string.Empty)
        {
          parameterDetails = "Parameters - userid:" + userid + System.Environment.NewLine +
                            "searchtext:" + searchtext + System.Environment.NewLine +
                            "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
        }
        LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterDetails, String.Empty, ex.Message, ex.StackTrace);
        throw;
      }
      return searchresult;
    }

    /// <summary>
    /// Returns distinct serial numbers in first-seen order, e.g. rows with serials S1, S2, S1 give
    /// S1 and S2.
    /// </summary>
    public List<string> SearchSerialNos(string searchtext, string userid, List<string> companylist)
    {
      DataSet Equipmentdata = null;
      List<string> searchresult = new List<string>();
      string methodName = className + MethodBase.GetCurrentMethod().Name;
      string parameterDetails = string.Empty;
      try
      {
        bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
        if (isValid)
        {
          parameterDetails = "Parameters - userid:" + userid + System.Environment.NewLine +
                            "searchtext:" + searchtext + System.Environment.NewLine +
                            "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
          LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, String.Empty, string.Empty, string.Empty);
        }

        if (EquipmentDAL == null)
          EquipmentDAL = new Data.Equipment();

        searchtext = searchtext.Replace("'", "''");
        Equipmentdata = EquipmentDAL.SearchSerialNos(searchtext, companylist, userid);
        appconfiguration = new ApplicationConfiguration();
        string dealerCode = appconfiguration.GetDealerCode(userid);
        ApplicationConfig appconfig = appconfiguration.GetApplicationConfiguration(userid, dealerCode);
        if (Equipmentdata != null && Equipmentdata.Tables.Count > 0 && Equipmentdata.Tables[0].Rows.Count > 0)
        {
          if (appconfig.ShowExpiredUnit.Trim().ToLower() == "false")
          {
            // The same expiry filter as SearchUnitNumbers, driven by the same configuration flag.
            DataRow[] dr = Equipmentdata.Tables[0].Select("PHYSICALSTATUS <> 'expired'");
            if (dr.Count() > 0)
            {
              DataTable table = dr.CopyToDataTable();
              Equipmentdata.Tables.Remove(Equipmentdata.Tables[0]);
              Equipmentdata.Tables.Add(table);
            }
            else
            {
              Equipmentdata = null;
            }
          }
          if (Equipmentdata != null)
          {
            for (int i = 0; i < Equipmentdata.Tables[0].Rows.Count; i++)
            {
              // List.Contains makes each duplicate check a linear scan of the results gathered so
              // far.
              if (!searchresult.Contains(Equipmentdata.Tables[0].Rows[i]["SERIALNO"].ToString()))
              {
                searchresult.Add(Equipmentdata.Tables[0].Rows[i]["SERIALNO"].ToString());
              }
            }
          }
        }

        if (isValid)
        {
          LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, String.Empty, string.Empty, string.Empty);
        }
      }
      catch (Exception ex)
      {
        if (parameterDetails == string.Empty)
        {
          parameterDetails = "Parameters - userid:" + userid + System.Environment.NewLine +
                            "searchtext:" + searchtext+ System.Environment.NewLine +
                            "companylist:" + companylist[0].ToString() + System.Environment.NewLine;
        }
        LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterDetails, String.Empty, ex.Message, ex.StackTrace);
        throw;
      }
      return searchresult;
    }

    /// <summary>
    /// Maps the DataSet's first table to EquipmentInfo objects, one per surviving row, and returns
    /// an empty array rather than null when there is no data or no row survives; e.g. three rows
    /// with one expired and ShowExpiredUnit set to false give an array of two.
    /// </summary>
    EquipmentInfo[] setEquipmentData(DataSet Equipmentdata, string userid)
    {
      // This local hides the class field of the same name, so the mapping never touches instance
      // state.
      EquipmentInfo[] Equipmentinfo = null;
      string methodName = className + MethodBase.GetCurrentMethod().Name;
      string parameterDetails = string.Empty;
      try
      {
        bool isValid = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
        if (isValid)
        {
          parameterDetails = "Parameters - userid:" + userid + System.Environment.NewLine;
          LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, parameterDetails, String.Empty, string.Empty, string.Empty);
        }
        // A null set, a set with no tables and an empty first table all fall to the else branch
        // and yield an empty array without reading configuration.
        if (Equipmentdata != null && Equipmentdata.Tables.Count > 0 && Equipmentdata.Tables[0].Rows.Count > 0)
        {
          appconfiguration = new ApplicationConfiguration();
          string dealerCode = appconfiguration.GetDealerCode(userid);
          ApplicationConfig appconfig = appconfiguration.GetApplicationConfiguration(userid, dealerCode);
          if (appconfig.ShowExpiredUnit.Trim().ToLower() == "false")
          {
            DataRow[] dr = Equipmentdata.Tables[0].Select("PHYSICALSTATUS <> 'expired'");
            if (dr.Count() > 0)
            {
              DataTable table = dr.CopyToDataTable();
              Equipmentdata.Tables.Remove(Equipmentdata.Tables[0]);
              Equipmentdata.Tables.Add(table);
            }
            else
            {
              // Set here because the mapping block below is skipped once the set is null.
              Equipmentinfo = new EquipmentInfo[0];
              Equipmentdata = null;
            }
          }
          if (Equipmentdata != null)
          {
            // The array length equals the surviving row count, so every slot is filled by the
            // loop.
            Equipmentinfo = new EquipmentInfo[Equipmentdata.Tables[0].Rows.Count];
            for (int i = 0; i < Equipmentdata.Tables[0].Rows.Count; i++)
            {
              Equipmentinfo[i] = new EquipmentInfo();
              // Convert.ToString turns a database null into an empty string; every named column
              // must exist in the table or the row indexer throws.
              Equipmentinfo[i].Manufacturer = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["MANUFACTURER"]);
              Equipmentinfo[i].Model = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["MODELCODE"]);
              Equipmentinfo[i].ModelDesc = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["MODELDESC"]);
              Equipmentinfo[i].ProductCategory = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["PRODUCTCATEGORY"]);
              Equipmentinfo[i].SerialNo = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["SERIALNO"]);
              Equipmentinfo[i].UnitNo = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["UNITNO"]);
              Equipmentinfo[i].ProductCategoryDesc = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["PRODUCTCATEGORYDESC"]);
              Equipmentinfo[i].ManufacturerDesc = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["MANUFACTURERDESC"]);
              Equipmentinfo[i].PhysicalStatus = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["PHYSICALSTATUS"]);
              Equipmentinfo[i].Status = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["STATUS"]);
              Equipmentinfo[i].ParentUnit = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["PARENTUNIT"]);
              Equipmentinfo[i].EquipmentType = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["EQUIPMENTTYPE"]);
              // The column read is ISTRADEUNIT, while the property it fills is IsTradeInUnit.
              Equipmentinfo[i].IsTradeInUnit = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["ISTRADEUNIT"]);
              Equipmentinfo[i].OldUnitNo = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["OLDUNITNO"]);
              Equipmentinfo[i].BarcodeNo = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["BARCODENO"]);
              Equipmentinfo[i].OwnerOffice = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["OWNEROFFICE"]);
              Equipmentinfo[i].CurrentOffice = Convert.ToString(Equipmentdata.Tables[0].Rows[i]["CURRENTOFFICE"]);
            }
          }
        }
        else
        {
          Equipmentinfo = new EquipmentInfo[0];
        }
        if (isValid)
        {
          LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, String.Empty, string.Empty, string.Empty);
        }
      }
      catch (Exception ex)
      {
        if (parameterDetails == string.Empty)
        {
          parameterDetails = "Parameters - userid:" + userid + System.Environment.NewLine;
        }
        // The exception entry is written whether or not tracing is on for the user.
        LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, parameterDetails, String.Empty, ex.Message, ex.StackTrace);
        throw;
      }

      return Equipmentinfo;
    }
  }
}
