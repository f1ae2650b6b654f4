using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Configuration;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using MELNELIN.Equipment.Data;
using MELNELIN.Application.Business;
using MELNELIN.eInspection.ZensaTra;

namespace MELNELIN.Equipment.Business
{
    /// <summary>
    /// Has no constructor logic, so a new instance is ready at once. Its fields carry results and
    /// helper objects between the methods it runs, so calls on one instance share them; for
    /// example, a nested GetEquipmentConfiguration call replaces equipments.
    /// </summary>
    public class EqpConfigurationManager
    {
        /// <summary>
        /// Filled by setData and returned by GetEquipmentConfiguration and
        /// GetUnsubmittedInspectionEqpConfig. It gets a new list only when a query returns rows.
        /// Otherwise the list left by an earlier call on the same instance is returned, or null on
        /// a fresh instance.
        /// </summary>
        List<EquipmentInfo> equipments;
        /// <summary>
        /// Built and returned by GetUnitConfiguration. It is replaced only when the unit query
        /// returns rows and not every row is filtered out as expired.
        /// </summary>
        List<ConfigurationInfo> configurations;
        /// <summary>
        /// Built and returned by GetProductCategory, and replaced only when the category query
        /// returns rows.
        /// </summary>
        List<ProductCategoryInfo> productcategory;
        /// <summary>
        /// Scratch entity. setData and GetUnsubmittedInspectionEqpConfig assign a fresh
        /// EquipmentInfo here for each row before adding it to equipments, so afterwards it points
        /// at the last row processed.
        /// </summary>
        EquipmentInfo equipmentinfo;
        /// <summary>
        /// Working value shared by setData and SetAddress. setData stores the raw CUSTOMERADDRESS
        /// here, SetAddress overwrites it with the cleaned text, and setData then copies it into
        /// the entity.
        /// </summary>
        String Address = null;
        /// <summary>
        /// Each methodName string is this prefix joined directly to the method name with no
        /// separator, for example EqpConfigurationManagerGetJobCodes.
        /// </summary>
        private static String className = "EqpConfigurationManager";
        /// <summary>
        /// Data-access object. Whichever method runs first creates it, and every later query on
        /// this instance reuses it.
        /// </summary>
        MELNELIN.Equipment.Data.Equipment EqpData = null;
        /// <summary>
        /// Recreated by GetEquipmentConfiguration and GetUnitConfiguration on each call, to resolve
        /// the user's dealer code and load that dealer's application settings.
        /// </summary>
        ApplicationConfiguration appconfig = null;
        /// <summary>
        /// Built and returned by GetJobCodes, and replaced only when job code rows come back.
        /// </summary>
        List<JobInfo> jobs;
        /// <summary>
        /// Scratch entity that GetJobCodes reassigns for each row before adding it to jobs.
        /// </summary>
        JobInfo jobinfo;
        /// <summary>
        /// Rental contract service client. GetRentalContractInfo creates it on first use and keeps
        /// it for later calls on this instance.
        /// </summary>
        MELNELIN.eInspection.ZensaTra.RentalContract CYRANIARentalContract = null;

        /// <summary>
        /// This method is used to get Equipment specification by equipment unit no
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<EquipmentInfo> GetEquipmentConfiguration(String userid, String unitnumber, List<string> companylist, String customercode="")
        {
            // Stays null unless the transaction service call below returns a response, and the
            // customer check further down relies on that.
            MELNELIN.eInspection.ZensaTra.INSPEquipmentTransaction.getEquipmentTransactionDetailsResponseType responseDataObj = null;
            // Combines the class prefix with the reflected method name, giving
            // EqpConfigurationManagerGetEquipmentConfiguration for both the trace log and the
            // exception log.
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputDetails = string.Empty;

            try
            {

                // Tracing is on only when logging is enabled globally and the user is selected for
                // trace logging. The && operator skips the per-user check entirely when logging is
                // off.
                bool isTraceLogAllow = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);


                if (isTraceLogAllow)
                {
                    // The parameter text reads only the first company, so companylist must hold at
                    // least one entry. When tracing is off, this text is instead built in the
                    // catch block.
                    inputDetails = "Parameters - "
                        + "unitnumber:" + unitnumber + Environment.NewLine
                         + "userid:" + userid + Environment.NewLine
                         + "customercode:" + customercode + Environment.NewLine
                         + "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, inputDetails, "", "", "");
                }

                // Customer resolution runs only when the caller gave no customer code.
                // GetRentalContractInfo always passes a non-blank contract customer code, so this
                // service call does not run from there.
                if (customercode == "")
                {                    
                        String TransURL = "";
                        // A company-specific setting takes priority over the generic one. For
                        // first company 100, the key INSPEquipmentTransaction_100 is tried first,
                        // then INSPEquipmentTransaction.
                        if (ConfigurationManager.AppSettings["INSPEquipmentTransaction_" + (companylist[0])] != null)
                        {
                            TransURL = ConfigurationManager.AppSettings["INSPEquipmentTransaction_" + (companylist[0])].ToString();
                        }
                        else
                        {
                            TransURL = ConfigurationManager.AppSettings["INSPEquipmentTransaction"].ToString();
                        }
                        // A new transaction client is created for each call. The client is passed
                        // the URL chosen above, the unit number, the first company and the user.
                        MELNELIN.eInspection.ZensaTra.EquipmentTransaction CYRANIAEquipmentTransaction = new MELNELIN.eInspection.ZensaTra.EquipmentTransaction();
                        try
                        {
                            responseDataObj = CYRANIAEquipmentTransaction.GetEquipmentTransaction(unitnumber, companylist[0], TransURL, userid);
                        }
                        catch (Exception ex)
                        {                           
                        }

                        // The customer is taken only from the first DataArea entry, and only when
                        // it is non-empty. Otherwise customercode stays empty and is passed to the
                        // configuration query as it is.
                        if (responseDataObj != null && responseDataObj.DataArea.Length > 0 && responseDataObj.DataArea[0].Customer != null && responseDataObj.DataArea[0].Customer != "")
                        {
                            customercode = responseDataObj.DataArea[0].Customer;
                        }                    
                }

                // The data-access object is created lazily and then kept in the field, so later
                // calls to this and other methods reuse it.
                if (EqpData == null)
                {
                    EqpData = new MELNELIN.Equipment.Data.Equipment();
                }
                appconfig = new ApplicationConfiguration();
                String parentUnitnumber = string.Empty;
                string oldUnitnumber;
                // Returns the configuration rows for the unit: the unit itself and its related
                // models, attachments and components, with the customer columns used by setData.
                DataSet resultDataSet = EqpData.GetEquipmentConfiguration(unitnumber, companylist, customercode, userid);
                // Added below as part of Trade-in units.......start.....
                foreach (DataRow rw in resultDataSet.Tables[0].Rows)
                {
                    // The first row with a non-empty PARENTUNIT decides the parent for the whole
                    // configuration. The break stops the loop there, so later rows with other
                    // parents are never looked at.
                    if (rw["PARENTUNIT"] != null && rw["PARENTUNIT"].ToString() != "")
                    {
                        parentUnitnumber = rw["PARENTUNIT"].ToString();
                        if (rw["ISTRADEUNIT"].ToString() == "1")
                        {
                            oldUnitnumber = rw["OLDUNITNO"].ToString();
                        }
                        break;

                    }
                }
                // With no parent found, the requested unit counts as its own parent. The
                // rent-ready value fetched next for that parent is then applied to every entity
                // built below, so an attachment reports the value of its model.
                if (parentUnitnumber == "" || parentUnitnumber == null)
                {
                    parentUnitnumber = unitnumber;
                }
                // Added above as part of Trade-in units.......end.......
                string rentready = GetRentReady(parentUnitnumber, companylist, userid);
                // The dealer code for the user selects which application settings apply. Those
                // settings decide both the expired-unit filter and the lookup mode below.
                string dealercode = appconfig.GetDealerCode(userid);
                ApplicationConfig appConfigObject = appconfig.GetApplicationConfiguration(userid, dealercode);
                // With no rows, nothing is built and the method returns the current equipments
                // field unchanged.
                if (resultDataSet != null && resultDataSet.Tables[0].Rows.Count > 0)
                {

                    // If ExpiredUnit is false then remove the expired unit from dataset
                    // Condition added for AAH-300 
                    if (appConfigObject.ShowExpiredUnit.Trim().ToLower() == "false")
                    {
                        DataRow[] foundRows;
                        // ShowExpiredUnit is trimmed and lower-cased first, so values like 'False'
                        // or ' false ' also hide expired units. The Select expression keeps the
                        // rows whose PHYSICALSTATUS differs from 'expired'.
                        foundRows = resultDataSet.Tables[0].Select("PHYSICALSTATUS <> 'expired'");
                        // The surviving rows are copied into a new table, which is added after the
                        // original is removed, so with a single-table result the later reads of
                        // Tables[0] see only non-expired rows.
                        if (foundRows.Count() > 0)
                        {
                            DataTable tbl = new DataTable();
                            tbl = foundRows.CopyToDataTable();
                            resultDataSet.Tables.Remove((resultDataSet.Tables[0]));
                            resultDataSet.Tables.Add(tbl);
                        }
                        else
                        {
                            // When every row is expired, the whole result is dropped. The null
                            // check below then skips building, and equipments keeps its earlier
                            // value.
                            resultDataSet = null;
                        }

                    }

                    if (resultDataSet != null)
                    {
                        // The list is created here, before any setData call, because setData
                        // appends to equipments and needs the list to exist.
                        equipments = new List<EquipmentInfo>();
                        // When the lookup setting is 'true' after trimming and lower-casing, the
                        // full configuration is always returned, in the order models, then
                        // attachments, then components.
                        if (appConfigObject.ShowConfigurationLookup.Trim().ToLower() == "true")
                        {
                            SetEquipmentInOrder(resultDataSet.Tables[0].Rows, rentready, userid);
                        }
                        else
                        {
                            DataRow[] foundRows;
                            // Only the row whose trimmed unit number equals the requested one,
                            // ignoring case, is taken. With no such row, the whole configuration
                            // is returned.
                            foundRows = resultDataSet.Tables[0].Rows.Cast<DataRow>().Where(r => string.Equals(r["UNITNO"].ToString().Trim(), (unitnumber ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase)).ToArray();
                            // If the requested unit is an attachment or a component, only that
                            // unit is returned. A model, or a row of any other type, still gets
                            // its full configuration, ordered by SetEquipmentInOrder.
                            if (foundRows.Length > 0 && (foundRows[0]["EQUIPMENTTYPE"].ToString() == "Attachment" || foundRows[0]["EQUIPMENTTYPE"].ToString() == "Component"))
                            {
                                setData(foundRows[0], rentready, userid);
                            }
                            else
                            {
                                SetEquipmentInOrder(resultDataSet.Tables[0].Rows, rentready, userid);
                            }
                        }
                    }
                }

                // The end entry is written only on success. On failure, the catch block writes an
                // exception entry instead.
                if (isTraceLogAllow)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // If tracing was off, the parameter text was never built, so it is assembled here
                // for the exception log.
                if (inputDetails == string.Empty)
                {
                    inputDetails = "Parameters - "
                        + "unitnumber:" + unitnumber + Environment.NewLine
                         + "userid:" + userid + Environment.NewLine
                         + "customercode:" + customercode + Environment.NewLine
                         + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputDetails, "", ex.Message, ex.StackTrace);
                // After logging, throw; rethrows the same exception with its original stack trace,
                // so callers see the real failure.
                throw;
            }
            return equipments;
        }


        /// <summary>
        /// Makes three passes over the rows, adding Model rows, then Attachment rows, then
        /// Component rows through setData. For rows [C1 Component, M1 Model, A1 Attachment, A2
        /// Attachment] the list becomes M1, A1, A2, C1. Rows of any other type are left out, and
        /// the caller must already have set equipments to a list.
        /// </summary>
        private void SetEquipmentInOrder(DataRowCollection dataRowCollection, String RentReady,String userid)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputDetails = string.Empty;
            try
            {
                bool isTraceLogAllow = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogAllow)
                {
                    inputDetails = "Parameters - "
                         + "RentReady:" + RentReady + Environment.NewLine
                         + "userid:" + userid + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, inputDetails, "", "", "");
                }

                foreach (DataRow rows in dataRowCollection)
                {
                    // The boxed column value is compared with a string, which is an exact,
                    // case-sensitive match. A DBNull type never matches, so such rows are skipped
                    // in all three passes.
                    if (rows["EQUIPMENTTYPE"].Equals("Model"))
                    {
                        setData(rows, RentReady, userid);
                    }
                }
                foreach (DataRow rows in dataRowCollection)
                {
                    if (rows["EQUIPMENTTYPE"].Equals("Attachment"))
                    {
                        setData(rows, RentReady, userid);
                    }
                }
                foreach (DataRow rows in dataRowCollection)
                {
                    if (rows["EQUIPMENTTYPE"].Equals("Component"))
                    {
                        setData(rows, RentReady, userid);
                    }
                }

                // The end entry follows the last pass, so a failure in any setData call goes to
                // the catch block instead.
                if (isTraceLogAllow)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputDetails == string.Empty)
                {
                    inputDetails = "Parameters - "
                        + "RentReady:" + RentReady + Environment.NewLine
                         + "userid:" + userid + Environment.NewLine;
                }
                // Logs with RentReady and userid only, then rethrows to GetEquipmentConfiguration,
                // whose own catch logs the same failure again with its parameters.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
        }
        /// <summary>
        /// This method is used to get Product Catagory
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<ProductCategoryInfo> GetProductCategory(List<string> companylist, String userid)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputDetails = string.Empty;

            try
            {
                bool isTraceLogAllow = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                
                 if (isTraceLogAllow)
                {
                    inputDetails = "Parameters - "
                        +"userid:" + userid + Environment.NewLine
                         + "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, inputDetails, "", "", "");
                }
                
                if (EqpData == null)
                {
                    EqpData = new MELNELIN.Equipment.Data.Equipment();
                }
                // Each row becomes one ProductCategoryInfo, in table order. With no rows the field
                // is not replaced, so a fresh instance returns null.
                DataSet resultDataSet = EqpData.GetProductCategory(companylist, userid);
                if (resultDataSet != null && resultDataSet.Tables[0].Rows.Count > 0)
                {
                    productcategory = new List<ProductCategoryInfo>();

                    for (int i = 0; i < resultDataSet.Tables[0].Rows.Count; i++)
                    {
                        ProductCategoryInfo p_cat = new ProductCategoryInfo();
                        // Both the code and the description are read with ToString(), so a DBNull
                        // column gives an empty string rather than null.
                        p_cat.ProductCategory = resultDataSet.Tables[0].Rows[i]["PRODUCTCATEGORY"].ToString();
                        p_cat.ProductCategoryDesc = resultDataSet.Tables[0].Rows[i]["PRODUCTCATEGORYDESC"].ToString();
                        productcategory.Add(p_cat);
                    }
                }

                if (isTraceLogAllow)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputDetails == string.Empty)
                {
                    inputDetails = "Parameters - "
                        + "userid:" + userid + Environment.NewLine
                         + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
            return productcategory;
        }

        private void setData(DataRow current, String RentReady, String userid)
        {
            // Maps one configuration row onto a new EquipmentInfo and appends it to equipments,
            // which the caller must already have created.
            equipmentinfo = new EquipmentInfo();
            equipmentinfo.UnitNo = current["UNITNO"].ToString();
            equipmentinfo.SerialNo = current["SERIALNO"].ToString();
            equipmentinfo.Manufacturer = current["MANUFACTURER"].ToString();
            equipmentinfo.ManufacturerDesc = current["MANUFACTURERDESC"].ToString();
            equipmentinfo.Model = current["MODELCODE"].ToString();
            equipmentinfo.ModelDesc = current["MODELDESC"].ToString();
            equipmentinfo.ProductCategory = current["PRODUCTCATEGORY"].ToString();
            equipmentinfo.ProductCategoryDesc = current["PRODUCTCATEGORYDESC"].ToString();
            equipmentinfo.EquipmentType = current["EQUIPMENTTYPE"].ToString();
            // ParentUnit is copied per row as stored, even though GetEquipmentConfiguration used
            // only the first non-empty parent to choose the rent-ready value.
            equipmentinfo.ParentUnit = current["PARENTUNIT"].ToString();
            equipmentinfo.ConfigurationCode = current["CONFIGURATIONCODE"].ToString();
            equipmentinfo.EquipmentDesc = current["DESCRIPTION"].ToString();
            equipmentinfo.PhysicalStatus = current["PHYSICALSTATUS"].ToString();
            equipmentinfo.Status = current["STATUS"].ToString();
            equipmentinfo.Company = current["COMPANY"].ToString();
            equipmentinfo.FleetStatus = current["FLEETSTATUS"].ToString();
            // General Information
            equipmentinfo.CustomerCode = current["CUSTOMERCODE"].ToString();
            equipmentinfo.CustomerName = current["CUSTOMERNAME"].ToString();
            // OldUnitNo is copied only when ISTRADEUNIT is exactly '1'. Any other value, including
            // empty, gives an empty OldUnitNo.
            equipmentinfo.IsTradeInUnit = current["ISTRADEUNIT"].ToString();
            if (equipmentinfo.IsTradeInUnit.ToLower() == "1")
            {
                equipmentinfo.OldUnitNo = current["OLDUNITNO"].ToString();
            }
            else
            {
                equipmentinfo.OldUnitNo = "";

            }
            // Always blank here. Rental contract details are built separately by
            // GetRentalContractInfo.
            equipmentinfo.RentalContractNo = "";
            // Column values come through ToString(), which gives an empty string for DBNull, so
            // SetAddress never receives null from here.
            Address = current["CUSTOMERADDRESS"].ToString();

            // SetAddress hands its result back through the Address field, not its return value, so
            // the field must be read only after this call.
            SetAddress(Address);
            equipmentinfo.CustomerAddress = Address;

            equipmentinfo.CustomerPhone = current["CUSTOMERPHONE"].ToString();
            // Every entity from one GetEquipmentConfiguration call gets the same rent-ready
            // string, the one looked up for the parent unit.
            equipmentinfo.RentReady = RentReady;
            if (!equipments.Contains(equipmentinfo))
            {
                equipments.Add(equipmentinfo);
            }
        }
        /// <summary>
        /// Format  Comma separated Address Values and remove extra comma.
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public bool SetAddress(String address)
        {
            // Collapses runs of commas by replacing ',,' with ',' and calling itself until none
            // remain, then trims commas from both ends. For example, ',a,,,b,' becomes ',a,,b,',
            // then ',a,b,', then 'a,b'.
            if (address.Contains(",,"))
            {
                address = address.Replace(",,", ",");
                return SetAddress(address);
            }
            else
            {
                address = address.TrimStart(',');
                address = address.TrimEnd(',');
                // The cleaned text is stored in the shared Address field. Every path returns
                // false, so callers must read Address for the result.
                Address = address;
                return false;
            }
        }

        /// <summary>
        /// This method is used to get Equipment specification by equipment unit no
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<ConfigurationInfo> GetUnitConfiguration(String userid, String unitno, List<string> companylist)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputDetails = string.Empty;
            try
            {
                bool isTraceLogAllow = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogAllow)
                {
                    inputDetails = "Parameters - "
                        +"unitno:" + unitno + Environment.NewLine
                        +"userid:" + userid + Environment.NewLine
                         + "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, inputDetails, "", "", "");
                }
                if (EqpData == null)
                {
                    EqpData = new MELNELIN.Equipment.Data.Equipment();
                }
                // Returns the units configured together with unitno. Each row is expected to carry
                // the UnitNo, SerialNo, Description and RFIDNUMBER columns read below.
                DataSet resultDataSet = EqpData.GetUnitConfiguration(unitno, companylist, userid);
        // Application settings are loaded per call for the same expired-unit filter that
        // GetEquipmentConfiguration uses.
        appconfig = new ApplicationConfiguration();
        string dealercode = appconfig.GetDealerCode(userid);
        ApplicationConfig appConfigObject = appconfig.GetApplicationConfiguration(userid, dealercode);
        if (resultDataSet != null && resultDataSet.Tables[0].Rows.Count > 0)
        {

        // If ExpiredUnit is false then remove the expired unit from dataset
        // Condition added for AAH-300 
        if (appConfigObject.ShowExpiredUnit.ToString().Trim().ToLower() == "false")
        {
            DataRow[] foundRows;
            // Keeps rows whose PHYSICALSTATUS differs from 'expired'. The new table replaces the
            // original below, so later reads of Tables[0] see only these rows.
            foundRows = resultDataSet.Tables[0].Select("PHYSICALSTATUS <> 'expired'");
            if (foundRows.Count() > 0)
            {
                DataTable tbl = new DataTable();
                tbl = foundRows.CopyToDataTable();
                resultDataSet.Tables.Remove((resultDataSet.Tables[0]));
                resultDataSet.Tables.Add(tbl);
            }
            else
            {
                // When every row is expired, configurations is not rebuilt, and the method returns
                // whatever the field held before.
                resultDataSet = null;
            }

        }
        if (resultDataSet != null)
        {
        // One ConfigurationInfo per remaining row, in table order.
        configurations = new List<ConfigurationInfo>();

            for (int i = 0; i < resultDataSet.Tables[0].Rows.Count; i++)
            {
                ConfigurationInfo eq_config = new ConfigurationInfo();
                // These column names differ in case from those read in setData. A DataRow lookup
                // by name falls back to a case-insensitive match when there is no exact one.
                eq_config.UnitNo = resultDataSet.Tables[0].Rows[i]["UnitNo"].ToString();
                eq_config.SerialNo = resultDataSet.Tables[0].Rows[i]["SerialNo"].ToString();
                eq_config.Description = resultDataSet.Tables[0].Rows[i]["Description"].ToString();
                    eq_config.RFIDTagNumber = resultDataSet.Tables[0].Rows[i]["RFIDNUMBER"].ToString();
                    if(eq_config.RFIDTagNumber !=null)
                    {
                        // Tag numbers are trimmed to drop any padding around the stored value.
                        eq_config.RFIDTagNumber = eq_config.RFIDTagNumber.Trim();
                    }
                    configurations.Add(eq_config);
            }
        }
        }
                

                if (isTraceLogAllow)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputDetails == string.Empty)
                {
                    inputDetails = "Parameters - "
                        + "unitno:" + unitno + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine
                         + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
            return configurations;
        }

        /// <summary>
        /// Get equipment information with unsubmitted inspection availability
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="username"></param>
        /// <returns>User wise unsubmitted inspections equipment information</returns>
        public List<EquipmentInfo> GetUnsubmittedInspectionEqpConfig(string username, List<string> companylist, string userid)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputDetails = string.Empty;
            try
            {
                bool isTraceLogAllow = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogAllow)
                {
                    inputDetails = "Parameters - "
                        + "username:" + username + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine
                         + "companylist:" + companylist[0].ToString();

                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, inputDetails, "", "", "");
                }

                if (EqpData == null)
                {
                    EqpData = new MELNELIN.Equipment.Data.Equipment();
                }


                // Returns one row per equipment entry that has an unsubmitted inspection response
                // for the user name within the given companies.
                DataSet resultDataSet = EqpData.GetUnsubmittedInspectionEqpConfig(username, companylist, userid);


                if (resultDataSet != null && resultDataSet.Tables[0].Rows.Count > 0)
                {
                    // Replaces equipments, the same field that GetEquipmentConfiguration fills, so
                    // the two methods overwrite each other's result on a shared instance.
                    equipments = new List<EquipmentInfo>();
                    if (resultDataSet != null && resultDataSet.Tables.Count > 0)
                    {

                        for (int i = 0; i < resultDataSet.Tables[0].Rows.Count; i++)
                        {
                            equipmentinfo = new EquipmentInfo();
                            // Only ResponseLinesID, Model, SerialNo and UnitNo are filled. The
                            // other EquipmentInfo properties keep their defaults, unlike the
                            // entities built by setData.
                            equipmentinfo.ResponseLinesID = resultDataSet.Tables[0].Rows[i]["ResponseLinesID"].ToString();
                            equipmentinfo.Model = resultDataSet.Tables[0].Rows[i]["Model"].ToString();
                            equipmentinfo.SerialNo = resultDataSet.Tables[0].Rows[i]["SerialNo"].ToString();
                            equipmentinfo.UnitNo = resultDataSet.Tables[0].Rows[i]["UnitNo"].ToString();
                            equipments.Add(equipmentinfo);
                        }
                    }
                }

                if (isTraceLogAllow)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputDetails == string.Empty)
                {
                    inputDetails = "Parameters - "
                        + "username:" + username + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine
                         + "companylist:" + companylist[0].ToString();
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
            return equipments;
        }

        /// <summary>
        /// This method is used to get all Job Codes and Job Code Description with JobID
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>

        public List<JobInfo> GetJobCodes(string company, String userid)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputDetails = string.Empty;
            try
            {
                bool isTraceLogAllow = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogAllow)
                {
                    inputDetails = "Parameters - "
                        + "company:" + company + Environment.NewLine 
                        + "userid:" + userid + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, inputDetails, "", "", "");
                }

                if (EqpData == null)
                {
                    EqpData = new MELNELIN.Equipment.Data.Equipment();
                }

                // Unlike the other lookups, this takes a single company rather than a list.
                DataSet resultDataSet = EqpData.GetJobCodes(company,userid);
                if (resultDataSet != null && resultDataSet.Tables[0].Rows.Count > 0)
                {
                    jobs = new List<JobInfo>();
                    if (resultDataSet != null && resultDataSet.Tables.Count > 0)
                    {

                        for (int i = 0; i < resultDataSet.Tables[0].Rows.Count; i++)
                        {
                            jobinfo = new JobInfo();
                            jobinfo.JobCode = resultDataSet.Tables[0].Rows[i]["JobCode"].ToString();
                            jobinfo.JobDescription = resultDataSet.Tables[0].Rows[i]["JobCodeDescription"].ToString();
                            jobinfo.JobId = resultDataSet.Tables[0].Rows[i]["JobID"].ToString();
                            // Builds the display label. 'J01' and 'Wash' give 'J01 - Wash'; '' and
                            // 'Wash' give 'Wash'; 'J01' and '' give 'J01'. When both are empty,
                            // the second branch applies and the label is an empty string.
                            if (jobinfo.JobCode != "" && jobinfo.JobDescription != "")
                            {
                                jobinfo.JobcodeAndDescription = jobinfo.JobCode + " - " + jobinfo.JobDescription;
                            }
                            else if (jobinfo.JobCode == "")
                            {
                                jobinfo.JobcodeAndDescription = jobinfo.JobDescription;
                            }
                            else if (jobinfo.JobDescription == "")
                            {
                                jobinfo.JobcodeAndDescription = jobinfo.JobCode;
                            }
                            // Every row is added, whatever its label, so the list keeps the
                            // query's row count and order.
                            jobs.Add(jobinfo);
                        }
                    }
                }

                if (isTraceLogAllow)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputDetails == string.Empty)
                {
                    inputDetails = "Parameters - "
                        + "company:" + company + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
            return jobs;
        }

        /// <summary>
        /// This method is used to get Rent Ready related the equipment
        /// </summary>
        /// <param name="unitno">Type string</param>
        /// <param name="userid">Type string</param>
        /// <returns>string</returns>
        /// 
        public string GetRentReady(String unitno, List<string> companylist, String userid)
        {
            // Stays empty when there are no rows, which callers cannot tell apart from a stored
            // '0'.
            string rentReady = String.Empty;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputDetails = string.Empty;

            try
            {
                bool isTraceLogAllow = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                
                if (isTraceLogAllow)
                {
                    inputDetails = "Parameters - "
                        +"unitno:" + unitno + Environment.NewLine
                        +"userid:" + userid + Environment.NewLine
                         +"companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, inputDetails, "", "", "");
                }

                if (EqpData == null)
                {
                    EqpData = new MELNELIN.Equipment.Data.Equipment();
                }
                
                // Only the first row's RentReady value is read, even if the query returns more.
                DataSet resultDataSet = EqpData.GetRentReady(unitno, companylist, userid);                

                if (resultDataSet != null && resultDataSet.Tables[0].Rows.Count > 0)
                {
                    rentReady = resultDataSet.Tables[0].Rows[0]["RentReady"].ToString();
                    // Stored codes map to text as follows: '0' to empty, '1' to 'true', '3' to
                    // 'NA', '4' to 'old_true', '5' to 'old_false', and anything else, such as '2',
                    // to 'false'.
                    if (rentReady == "0")
                    {
                        rentReady = string.Empty;
                    }
                    else if (rentReady == "3")
                    {
                        rentReady = "NA";
                    }
                    else if (rentReady == "4")
                    {
                        rentReady = "old_true";
                    }
                    else if (rentReady == "5")
                    {
                        rentReady = "old_false";
                    }
                    else if (rentReady == "1")
                    {
                        rentReady = "true";
                    }
                    else
                    {
                        rentReady = "false";
                    }
                }

                if (isTraceLogAllow)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {                
                if (inputDetails == string.Empty)
                {
                    inputDetails = "Parameters - "
                        + "unitno:" + unitno + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine
                         + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputDetails, "", ex.Message, ex.StackTrace);

                throw;
            }
            return rentReady;
        }

        /// <summary>
        /// This method is to save rentready to the equipment
        /// </summary>
        /// <param name="unitno">Type string</param>
        /// <param name="rentready">Type string</param>
        /// <param name="userid">Type string</param>
        /// <returns>bool</returns>
        /// 
        public bool SaveRentReady(String unitno, List<string> companylist, String rentready, String userid)
        {
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputDetails = string.Empty;
            // 'true' in any case is stored as '1', which GetRentReady reads back as 'true'. Any
            // other value, such as 'false' or 'yes', is stored as '2', which reads back as
            // 'false'. This conversion happens before the try block, so only the converted code is
            // logged.
            if (rentready.ToString().ToLower() == "true")
            {
                rentready = "1";
            }
            else
            {
                rentready = "2";
            }
            bool result = false;
            try
            {
                bool isTraceLogAllow = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogAllow)
                {
                    inputDetails = "Parameters - "
                        +"unitno:" + unitno + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine
                         +"rentready:" + rentready + Environment.NewLine
                         + "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, inputDetails, "", "", "");
                }

                if (EqpData == null)
                {
                    EqpData = new MELNELIN.Equipment.Data.Equipment();
                }
                // Success means the data layer reported a count above zero. A count of zero gives
                // false without an exception.
                result = (EqpData.SaveRentReady(unitno, companylist, rentready, userid) > 0) ? true : false;

                if (isTraceLogAllow)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputDetails == string.Empty)
                {
                    inputDetails = "Parameters - "
                        + "unitno:" + unitno + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine
                         + "rentready:" + rentready + Environment.NewLine
                         + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputDetails, "", ex.Message, ex.StackTrace);

                throw;
            }
            return result;
        }
        /// <summary>
        /// To get Rental Contract Infotmation by unitno
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="unitno"></param>
        /// <returns></returns>
        public RentalContractInfo GetRentalContractInfo(String userid, string dealercode, String unitno, List<string> companylist)
        {
            // Created only when contract headers come back or when the requested unit appears
            // among the kept lines. Otherwise the method returns null.
            RentalContractInfo rentalInfo = null;
            List<RentalSales> ordHeaderlist = null;
            List<RentalLines> ordlinelist = null;
            RentalInfo ordinfo = null;
            // Set when the requested unit appears among the kept contract lines. Only then are
            // lines attached to the result.
            bool changelookupvalue = false;
            // Counts kept lines with status 'returned', to tell whether every kept line has been
            // returned.
            int returnedcount = 0;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputDetails = string.Empty;

            try
            {
                bool isTraceLogAllow = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogAllow)
                {
                    inputDetails = "Parameters - "
                        +"dealercode:"+ dealercode + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine
                         + "unitno:" + unitno + Environment.NewLine
                         + "companylist:" + companylist[0].ToString() + Environment.NewLine;

                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, inputDetails, "", "", "");
                }


                if (EqpData == null)
                {
                    EqpData = new MELNELIN.Equipment.Data.Equipment();
                }

                //Get customercode, customername, contractno
                ordinfo = GetRentalDetails(unitno, companylist[0], userid);

                
                // Both a customer code and a contract number are needed. GetRentalDetails returns
                // null when the unit has no rental rows or its query fails, and then nothing is
                // built.
                if (ordinfo != null && ordinfo.CustomerCode.Trim() != string.Empty && ordinfo.RentalContractNo.Trim() != string.Empty)
                {
                    // The rental client is created once per instance and reused for both the
                    // header and the line requests below.
                    if (CYRANIARentalContract == null)
                    {
                        CYRANIARentalContract = new RentalContract();
                    }
                    int headers = 0;

                    // Headers are requested for the customer code and contract number found by
                    // GetRentalDetails, using the first company only. The remaining arguments are
                    // fixed zeros and empty strings.
                    MELNELIN.eInspection.ZensaTra.OrderHistory.GetRentalSalesOrderResponseType responseDataObject = CYRANIARentalContract.GetRentalOrderHistoryHeaders(ordinfo.CustomerCode,0,0, "", "", ordinfo.RentalContractNo, "", "", companylist[0], userid);
                    if (responseDataObject != null && responseDataObject.DataArea != null && responseDataObject.DataArea.Length > 0 && responseDataObject.DataArea[0].rentalContract != null)
                    {
                        ordHeaderlist = new List<RentalSales>();
                        // Every rentalContract entry in the first DataArea element becomes one
                        // RentalSales header, in response order.
                        headers = responseDataObject.DataArea[0].rentalContract.Length;
                        for (int i = 0; i < headers; i++)
                        {
                            RentalSales ordHeader = new RentalSales();                            
                            ordHeader.ContractNo= responseDataObject.DataArea[0].rentalContract[i].contractNo;
                            // Dates are parsed with Convert.ToDateTime, which uses the current
                            // culture. A null or empty date becomes null, and text that does not
                            // parse throws an exception that the catch below logs and rethrows.
                            if (responseDataObject.DataArea[0].rentalContract[i].startDate != null && responseDataObject.DataArea[0].rentalContract[i].startDate != string.Empty)
                            {
                                ordHeader.PlannedStartDate = Convert.ToDateTime(responseDataObject.DataArea[0].rentalContract[i].startDate);
                            }
                            else
                            {
                                ordHeader.PlannedStartDate = null;
                            }
                            if (responseDataObject.DataArea[0].rentalContract[i].endDate != null && responseDataObject.DataArea[0].rentalContract[i].endDate != string.Empty)
                            {
                                ordHeader.PlannedEndDate = Convert.ToDateTime(responseDataObject.DataArea[0].rentalContract[i].endDate);
                            }
                            else
                            {
                                ordHeader.PlannedEndDate = null;
                            }
                            ordHeader.Status = responseDataObject.DataArea[0].rentalContract[i].status;
                            // When the rental record has no customer name, the name is taken from
                            // the equipment configuration of the requested unit, matched by
                            // trimmed unit number. This nested call runs once per header and
                            // replaces the equipments field.
                            if (ordinfo.Customer == null || ordinfo.Customer == "")
                            {
                                List<EquipmentInfo> EquipmentInfo = new List<EquipmentInfo>();
                                EquipmentInfo = GetEquipmentConfiguration(userid, unitno, companylist, ordinfo.CustomerCode);
                                if (EquipmentInfo != null)
                                {
                                    foreach (EquipmentInfo x in EquipmentInfo)
                                    {
                                        if (x.UnitNo.ToString().Trim() == unitno.ToString().Trim())
                                        {
                                            ordHeader.CustomerName = x.CustomerName.ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ordHeader.CustomerName = ordinfo.Customer;
                            }
                            // The customer code always comes from the rental record, even when the
                            // name came from the equipment lookup.
                            ordHeader.CustomerCode = ordinfo.CustomerCode;
                            ordHeaderlist.Add(ordHeader);
                        }
                        if (rentalInfo == null)
                        {
                            rentalInfo = new RentalContractInfo();
                        }
                        rentalInfo.rentalorderheader = ordHeaderlist;
                    }
                    int lines = 0;
                    // Lines are fetched for the same contract number whether or not any headers
                    // came back.
                    MELNELIN.eInspection.ZensaTra.OrderLines.FetchRentalContractLinesResponseType responseDataObject1 = CYRANIARentalContract.GetRentalContractLines(ordinfo.RentalContractNo,0,0, "", "", "", "", "",companylist[0], userid);
                    if (responseDataObject1 != null && responseDataObject1.DataArea != null && responseDataObject1.DataArea.Length > 0 && responseDataObject1.DataArea[0].rentalContractLine != null)
                    {
                        ordlinelist = new List<RentalLines>();
                        lines = responseDataObject1.DataArea[0].rentalContractLine.Length;
                        for (int j = 0; j < lines; j++)
                        {
                            // Status and line type are trimmed and lower-cased before the tests,
                            // so a value like 'Delivered ' still matches 'delivered'.
                            string status = responseDataObject1.DataArea[0].rentalContractLine[j].rentalStatus.Trim().ToLower();
                            string linetype = responseDataObject1.DataArea[0].rentalContractLine[j].rentalLineType.Trim().ToLower();
                            
                            // Only model and attachment lines whose status is delivered, returned
                            // or linked to delivery are kept. Other lines are ignored entirely,
                            // including for the unit match and the returned count.
                            if (linetype.ToLower() == "model" || linetype.ToLower() == "attachment")
                            {
                                if (status.ToLower() == "delivered" || status.ToLower() == "returned" || status.ToLower() == "linked to delivery")
                                {
                                    // This unit comparison is exact and untrimmed, unlike the
                                    // trimmed match used for enrichment below.
                                    if (unitno == responseDataObject1.DataArea[0].rentalContractLine[j].rentalUnitNumber)
                                    {
                                        changelookupvalue = true;
                                    }

                                    RentalLines ordLine = new RentalLines();
                                    ordLine.StockNo = responseDataObject1.DataArea[0].rentalContractLine[j].rentalUnitNumber;
                                    ordLine.Model = responseDataObject1.DataArea[0].rentalContractLine[j].rentalModelCode;
                                    ordLine.ModelDesc = responseDataObject1.DataArea[0].rentalContractLine[j].rentalModelDescription;
                                    ordLine.Manufacturer = responseDataObject1.DataArea[0].rentalContractLine[j].rentalManufacturer;
                                    if (responseDataObject1.DataArea[0].rentalContractLine[j].rentalStartDate != null && responseDataObject1.DataArea[0].rentalContractLine[j].rentalStartDate != string.Empty)
                                    {
                                        ordLine.PlannedDeliveryDate = Convert.ToDateTime(responseDataObject1.DataArea[0].rentalContractLine[j].rentalStartDate);
                                    }
                                    else
                                    {
                                        ordLine.PlannedDeliveryDate = null;
                                    }
                                    ordLine.LineStatus = responseDataObject1.DataArea[0].rentalContractLine[j].rentalStatus;
                                    ordLine.ChargeCode = responseDataObject1.DataArea[0].rentalContractLine[j].rentalChargeCode;
                                    ordLine.Description = responseDataObject1.DataArea[0].rentalContractLine[j].rentalChargeDesc;
                                    // TotalRecords comes from the response as a whole, so every
                                    // line in the response gets the same value.
                                    ordLine.TotalRecords = Convert.ToDouble(responseDataObject1.DataArea[0].totalRecords);
                                    ordLine.SerialNo = responseDataObject1.DataArea[0].rentalContractLine[j].rentalSerialNumber;
                                    ordLine.ItemType = responseDataObject1.DataArea[0].rentalContractLine[j].rentalLineType;
                                    ordLine.PositionNo = responseDataObject1.DataArea[0].rentalContractLine[j].rentalPositionNumber;

                                    List<EquipmentInfo> EquipmentInfo = new List<EquipmentInfo>();
                                    // Each kept line triggers a full GetEquipmentConfiguration for
                                    // its stock number, passing the contract customer code. The
                                    // entry with the same trimmed unit number supplies the
                                    // product, status, address and trade-in details; with no
                                    // match, those fields stay unset.
                                    EquipmentInfo = GetEquipmentConfiguration(userid, ordLine.StockNo, companylist, ordinfo.CustomerCode);
                                    if (EquipmentInfo != null)
                                    {
                                        foreach (EquipmentInfo x in EquipmentInfo)
                                        {
                                            if (x.UnitNo.ToString().Trim() == ordLine.StockNo.ToString().Trim())
                                            {
                                                ordLine.ProductCategory = x.ProductCategory == null ? "" : x.ProductCategory.ToString();
                                                ordLine.ProductCategoryDesc = x.ProductCategoryDesc == null ? "" : x.ProductCategoryDesc.ToString();
                                                ordLine.ManufacturerDesc = x.ManufacturerDesc == null ? "" : x.ManufacturerDesc.ToString();
                                                // The Manufacturer set from the contract line a few
                                                // lines up is overwritten here by the equipment
                                                // record's value.
                                                ordLine.Manufacturer = x.Manufacturer == null ? "" : x.Manufacturer.ToString();
                                                ordLine.PhysicalStatus = x.PhysicalStatus == null ? "" : x.PhysicalStatus.ToString();
                                                ordLine.ConfigurationCode = x.ConfigurationCode == null ? "" : x.ConfigurationCode.ToString();
                                                ordLine.EquipmentDesc = x.EquipmentDesc == null ? "" : x.EquipmentDesc.ToString();
                                                ordLine.RentReady = x.RentReady == null ? "" : x.RentReady.ToString();
                                                ordLine.RFIDTagNumber = x.RFIDTagNumber == null ? "" : x.RFIDTagNumber.ToString();
                                                ordLine.MeterReading = x.MeterReading == null ? "" : x.MeterReading.ToString();
                                                ordLine.Company = x.Company == null ? "" : x.Company.ToString();
                                                ordLine.ParentUnit = x.ParentUnit == null ? "" : x.ParentUnit.ToString();

                                                ordLine.CustomerAddress = x.CustomerAddress == null ? "" : x.CustomerAddress.ToString();
                                                ordLine.CustomerPhone = x.CustomerPhone == null ? "" : x.CustomerPhone.ToString();
                                                // A missing trade-in flag defaults to '2', so
                                                // OldUnitNo is filled only when the flag is '1'.
                                                ordLine.IsTradeInUnit = x.IsTradeInUnit == null ? "2" : x.IsTradeInUnit.ToString();
                                                if (ordLine.IsTradeInUnit.ToLower()== "1")
                                                {
                                                    ordLine.OldUnitNo = x.OldUnitNo == null ? "" : x.OldUnitNo.ToString();
                                                }
                                                else
                                                {
                                                    ordLine.OldUnitNo = "";

                                                }
                                            }
                                        }
                                    }
                                    ordlinelist.Add(ordLine);
                                    // status is already lower-cased, so returned lines are counted
                                    // however the service spells the word.
                                    if (status == "returned")
                                    {
                                        returnedcount++;
                                    }
                                }
                            }
                        }
                        // Lines are attached only when the requested unit is one of them, which
                        // also means ordlinelist holds at least one entry at this point.
                        if (changelookupvalue)
                        {
                            if (rentalInfo == null)
                            {
                                rentalInfo = new RentalContractInfo();
                            }
                            // If every kept line has been returned, no lines are reported. With
                            // three kept lines all returned the result is null; with two of three
                            // returned it is the full list, returned lines included.
                            if (ordlinelist != null && returnedcount == ordlinelist.Count)
                            {
                                rentalInfo.rentalorderlines = null;
                            }
                            else
                            {
                                rentalInfo.rentalorderlines = ordlinelist;
                            }
                        }
                    }
                }

                if (isTraceLogAllow)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputDetails == string.Empty)
                {
                    inputDetails = "Parameters - "
                        + "dealercode:" + dealercode + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine
                         + "unitno:" + unitno + Environment.NewLine
                         + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputDetails, "", ex.Message, ex.StackTrace);
                throw;
            }
            return rentalInfo;

        }

        // Added to get  new customer code and customername for trade-in unit
        public RentalInfo GetRentalDetails(String unitno,string company, String userid)
        {
            RentalInfo rentalInfo = null;
            string methodName = className + System.Reflection.MethodBase.GetCurrentMethod().Name;
            string inputDetails = string.Empty;
            int rowcount = 0;
            try
            {
                bool isTraceLogAllow = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);

                if (isTraceLogAllow)
                {
                    inputDetails = "Parameters - "
                        + "unitno:" + unitno + Environment.NewLine
                         + "userid:" + userid + Environment.NewLine
                         + "company:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, inputDetails, "", "", "");
                }


                if (EqpData == null)
                {
                    EqpData = new MELNELIN.Equipment.Data.Equipment();
                }

                // Returns the rental rows for the unit and company, with the CustomerCode,
                // Customer, ContractNo and RentalContractLineReturnStatus columns read below.
                DataSet resultDataSet = EqpData.GetRentalDetails(unitno, company, userid);

                // The result stays null when no table or no rows come back, and
                // GetRentalContractInfo then builds nothing.
                if (resultDataSet != null && resultDataSet.Tables.Count > 0 && resultDataSet.Tables[0].Rows.Count > 0)
                {
                    rentalInfo = new RentalInfo();
                    foreach (DataRow dataObj in resultDataSet.Tables[0].Rows)
                    {
                        // The first row with return status '70' wins and ends the loop. Until one
                        // is found, the first row's values are held. With rows [A status 10, B
                        // status 70], A is stored first and then replaced by B.
                        if(dataObj["RentalContractLineReturnStatus"] != null && dataObj["RentalContractLineReturnStatus"].ToString() == "70")
                        {
                            rentalInfo.CustomerCode = dataObj["CustomerCode"].ToString();
                            rentalInfo.Customer = dataObj["Customer"].ToString();
                            rentalInfo.RentalContractNo = dataObj["ContractNo"].ToString();
                            break;
                        }
                        else if (rowcount == 0)
                        {
                            // Incrementing rowcount means only the first row is kept as the
                            // fallback, and later rows without status '70' are skipped.
                            rowcount++;
                            rentalInfo.CustomerCode = dataObj["CustomerCode"].ToString();
                            rentalInfo.Customer = dataObj["Customer"].ToString();
                            rentalInfo.RentalContractNo = dataObj["ContractNo"].ToString();
                        }
                
                    }
                }

                if (isTraceLogAllow)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (inputDetails == string.Empty)
                {
                    inputDetails = "Parameters - "
                        + "unitno:" + unitno + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine
                         + "company:" + company + Environment.NewLine;
                }
                // Here the exception is logged but not rethrown, so the caller receives null if
                // the query failed, or whatever rentalInfo held at the point of failure.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, inputDetails, "", ex.Message, ex.StackTrace);
            }
            // Returns the chosen row's customer code, customer and contract number, or null when
            // nothing was found.
            return rentalInfo;

        }



    }
}
