/*
 * Retrieves paged lists of equipment sold to or rented by a customer, plus warranty records for a
 * unit, by turning Customer data-layer DataSets into eSales entity lists. The two paged methods
 * pass their search criteria through GetQueryString, which builds SQL condition text from a
 * Hashtable. They forward page start, row count, sort text and company list to the data layer
 * unchanged. Their DataSet carries rows in its first table and a total count in its second, and
 * that count is stamped onto every returned item. All three methods share one lazily created data
 * object per manager, trace entry and parameters, and trace then rethrow any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MELNELIN.Customer.Data;
using MELNELIN.eSales.Entities;
using System.Collections;
using System.Data;

namespace MELNELIN.Customer.Business
{
    /// <summary>
    /// To manage customer fleet.
    /// </summary>
    public class CustomerFleetManager
    {
        #region Private Methods
        /// <summary>
        /// Customer data object
        /// </summary>
        private MELNELIN.Customer.Data.Customer CustData = null;

        /// <summary>
        /// To frame the where clause for search functionality.
        /// </summary>
        /// <param name="htWhereClause">Search criteria</param>
        /// <returns>where clause condition</returns>
        private static string GetQueryString(Hashtable htWhereClause)
        {
            // Builds a fragment of case-insensitive substring matches joined by AND, for the keys
            // UnitNo, Model, Description, RentalContract and SerialNo only; other keys are
            // ignored. Each value is trimmed and its single quotes are doubled so it stays inside
            // the quoted literal.
            System.Text.StringBuilder sbQueryCondition = new System.Text.StringBuilder(string.Empty);
            if (htWhereClause != null && htWhereClause.Contains("UnitNo"))
                sbQueryCondition.Append("UPPER(UnitNo) Like UPPER('%" + htWhereClause["UnitNo"].ToString().Trim().Replace("'", "''") + "%') AND ");
            if (htWhereClause != null && htWhereClause.Contains("Model"))
                sbQueryCondition.Append("UPPER(Model) Like UPPER('%" + htWhereClause["Model"].ToString().Trim().Replace("'", "''") + "%') AND ");
            if (htWhereClause != null && htWhereClause.Contains("Description"))
                sbQueryCondition.Append("UPPER(Description) Like UPPER('%" + htWhereClause["Description"].ToString().Trim().Replace("'", "''") + "%') AND ");
            if (htWhereClause != null && htWhereClause.Contains("RentalContract"))
                sbQueryCondition.Append("UPPER(RentalContract) Like UPPER('%" + htWhereClause["RentalContract"].ToString().Trim().Replace("'", "''") + "%') AND ");
            if (htWhereClause != null && htWhereClause.Contains("SerialNo"))
                sbQueryCondition.Append("UPPER(SerialNo) Like UPPER('%" + htWhereClause["SerialNo"].ToString().Trim().Replace("'", "''") + "%') AND ");

            // Every appended condition ends in "AND ", so removing the last four characters drops
            // the final connective and leaves a trailing space. For example, {UnitNo: " ab'c "}
            // yields "UPPER(UnitNo) Like UPPER('%ab''c%') ". A null Hashtable, or one with none of
            // the keys, gives an empty string.
            if (sbQueryCondition.Length > 0)
                return sbQueryCondition.Remove(sbQueryCondition.Length - 4, 4).ToString();
            else
                return string.Empty;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// To get fleets of equipment owned by a customer.
        /// </summary>
        /// <param name="customercode">Customer Code</param>
        /// <param name="pagestart">Start index to get subset for paging</param>
        /// <param name="rowcount">Number of fleets to be retrieved.</param>
        /// <param name="htWhereClause">Search Criteria</param>
        /// <param name="orderbyClause">Sorting Criteria</param>
        /// <param name="companylist">Company list</param>
        /// <returns>returns the list of Equipment sale agreement.</returns>
        public List<MELNELIN.eSales.Entities.EquipmentSalesAgreement> GetEquipmentsSoldToCustomer(string customercode, int pagestart, int rowcount,
            Hashtable htWhereClause, string orderbyClause, List<string> companylist)
        {
            #region Trace

            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodEntry("GetEquipmentsSoldToCustomer_CustomerFleetManager");
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceInformation("Parameters - customercode:" + customercode + System.Environment.NewLine + "companylist:" + String.Join(",", companylist.ToArray()) + System.Environment.NewLine);

            #endregion

            // Stays null when the DataSet is null or has no tables, so callers must handle null as
            // well as an empty list when no rows match.
            List<MELNELIN.eSales.Entities.EquipmentSalesAgreement> equipmentSaleAgreement = null;

            try
            {
                if (CustData == null)
                    CustData = new MELNELIN.Customer.Data.Customer();

                // Search criteria become a condition string here; the order-by text is passed
                // through unchanged.
                DataSet s = CustData.GetEquipmentSalesAgreement(customercode, pagestart, rowcount, GetQueryString(htWhereClause), orderbyClause,companylist);
                if (s != null && s.Tables.Count > 0)
                {
                    // The second table holds the total number of matching records across all pages
                    // in column RecordCount, while the first holds only the requested page. The
                    // total is copied into every item's TotalRecords and stays 0 if the second
                    // table has no rows.
                    int iRecordCount = 0;
                    if (s.Tables[1] != null && s.Tables[1].Rows.Count > 0)
                        iRecordCount = Convert.ToInt32(s.Tables[1].Rows[0]["RecordCount"].ToString());
                    equipmentSaleAgreement = new List<EquipmentSalesAgreement>();
                    for (int index = 0; index < s.Tables[0].Rows.Count; index++)
                    {
                        EquipmentSalesAgreement agreement = new EquipmentSalesAgreement();

                        agreement.UnitNo = s.Tables[0].Rows[index]["UnitNo"].ToString();
                        agreement.EquipmentType = s.Tables[0].Rows[index]["EquipmentType"].ToString();
                        agreement.PhysicalStatus = s.Tables[0].Rows[index]["PhysicalStatus"].ToString();
                        agreement.Model = s.Tables[0].Rows[index]["Model"].ToString();
                        agreement.Description = s.Tables[0].Rows[index]["Description"].ToString();
                        agreement.SerialNo = s.Tables[0].Rows[index]["SerialNo"].ToString();
                        // Numeric columns are parsed from their string form with the current
                        // culture; a DBNull or non-numeric value throws, and the exception is
                        // traced and rethrown.
                        agreement.TotalMeterReading = Convert.ToDouble(s.Tables[0].Rows[index]["TotalMeterReading"].ToString());
                        agreement.TotalServiceOrder = Convert.ToInt32(s.Tables[0].Rows[index]["TotalServiceOrder"].ToString());
                        agreement.MeterType = s.Tables[0].Rows[index]["MeterType"].ToString();
                        agreement.MeterSequence = s.Tables[0].Rows[index]["MeterSequence"].ToString();
                        agreement.TotalRecords = iRecordCount;

                        equipmentSaleAgreement.Add(agreement);
                    }
                }

            }
            catch (Exception ex)
            {
                #region Trace
                MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceError(ex.Message);
                #endregion

                throw;
            }

            #region Trace
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodExit("GetEquipmentsSoldToCustomer_CustomerFleetManager");
            #endregion
            return equipmentSaleAgreement;
        }

        /// <summary>
        /// To get equipments rented to a customer.
        /// </summary>
        /// <param name="customercode">Customer Code</param>
        /// <param name="pagestart">Start index to get subset for paging</param>
        /// <param name="rowcount">Number of fleets to be retrieved.</param>
        /// <param name="htWhereClause">Search Criteria</param>
        /// <param name="orderbyClause">Sorting Criteria</param>
        /// <param name="companylist">Company list</param>
        /// <returns>returns the list of rental contracts.</returns>
        public List<RentalContracts> GetEquipmentsRentedByCustomer(string customercode, int pagestart, int rowcount,
            Hashtable htWhereClause, string orderbyClause, List<string> companylist)
        {
            #region Trace

            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodEntry("GetEquipmentsRentedByCustomer_CustomerFleetManager");
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceInformation("Parameters - customercode:" + customercode + System.Environment.NewLine + "companylist:" + String.Join(",", companylist.ToArray()) + System.Environment.NewLine);

            #endregion

            // As with the sold-equipment list, this stays null when no table comes back.
            List<RentalContracts> equipmentRated = null;
            try
            {
                if (CustData == null)
                    CustData = new MELNELIN.Customer.Data.Customer();

                DataSet s = CustData.GetRentalContracts(customercode, pagestart, rowcount, GetQueryString(htWhereClause), orderbyClause,companylist);
                if (s != null && s.Tables.Count > 0)
                {
                    int iRecordCount = 0;
                    if (s.Tables[1] != null && s.Tables[1].Rows.Count > 0)
                        iRecordCount = Convert.ToInt32(s.Tables[1].Rows[0]["RecordCount"].ToString());
                    equipmentRated = new List<RentalContracts>();
                    for (int index = 0; index < s.Tables[0].Rows.Count; index++)
                    {
                        RentalContracts contract = new RentalContracts();
                        contract.UnitNo = s.Tables[0].Rows[index]["UnitNo"].ToString();
                        contract.Description = s.Tables[0].Rows[index]["Description"].ToString();
                        contract.EquipmentType = s.Tables[0].Rows[index]["EquipmentType"].ToString();
                        contract.Model = s.Tables[0].Rows[index]["Model"].ToString();
                        contract.SerialNo = s.Tables[0].Rows[index]["SerialNo"].ToString();
                        contract.RentalOffice = s.Tables[0].Rows[index]["RentalOffice"].ToString();
                        contract.RentalContract = s.Tables[0].Rows[index]["RentalContract"].ToString();
                        // Duration is the span from StartTime to EndTime in days, rounded by
                        // Convert.ToInt32, which rounds halves to the even number. A start at
                        // midnight on the 1st and an end at noon on the 3rd give 2.5 days and a
                        // Duration of 2; an end at 18:00 gives 2.75 and a Duration of 3. An end
                        // before the start gives a negative Duration.
                        contract.Duration = (double)Convert.ToInt32((Convert.ToDateTime(s.Tables[0].Rows[index]["EndTime"].ToString()) - Convert.ToDateTime(s.Tables[0].Rows[index]["StartTime"].ToString())).TotalDays);
                        contract.RentalRate = Convert.ToDouble(s.Tables[0].Rows[index]["RentalRate"].ToString());
                        contract.TotalRecords = iRecordCount;
                        equipmentRated.Add(contract);
                    }
                }
            }
            catch (Exception ex)
            {
                #region Trace
                MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceError(ex.Message);
                #endregion

                throw;
            }

            #region Trace
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodExit("GetEquipmentsSoldToCustomer_CustomerFleetManager");
            #endregion
            return equipmentRated;

        }

        /// <summary>
        /// To get warranty information for a unit.
        /// </summary>
        /// <param name="unitnumber">Unit number</param>
        /// <param name="companylist">Company list</param>
        /// <returns>Returns warranty information.</returns>
        public List<WarrantyInfo> GetWarrantyInfo(string unitnumber,List<string> companylist)
        {
            #region Trace

            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodEntry("GetWarrantyInfo_CustomerFleetManager");
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + System.Environment.NewLine + "companylist:" + String.Join(",", companylist.ToArray()) + System.Environment.NewLine);

            #endregion

            // Unlike the two paged methods, this list is created before the query, so the result
            // is empty rather than null when nothing is found.
            List<WarrantyInfo> warrantyInfo = new List<WarrantyInfo>();
            WarrantyInfo wInfo = null;
            try
            {
                if (CustData == null)
                    CustData = new MELNELIN.Customer.Data.Customer();

                DataSet warrantyset = CustData.GetWarrantyInfo(unitnumber, companylist);
                if (warrantyset != null && warrantyset.Tables.Count > 0)
                {
                    if (warrantyset.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < warrantyset.Tables[0].Rows.Count; i++)
                        {
                            // A new WarrantyInfo is created on each pass, so every list entry is a
                            // separate object even though the variable is declared outside the
                            // loop.
                            wInfo = new WarrantyInfo();

                            wInfo.WarrantyCode = warrantyset.Tables[0].Rows[i]["WarrantyCode"].ToString();
                            wInfo.Description = warrantyset.Tables[0].Rows[i]["Description"].ToString();
                            wInfo.StartDate = Convert.ToDateTime(warrantyset.Tables[0].Rows[i]["StartDate"].ToString());
                            // The EndDate column feeds ExpDate; both dates are parsed from strings
                            // with the current culture and throw on DBNull.
                            wInfo.ExpDate = Convert.ToDateTime(warrantyset.Tables[0].Rows[i]["EndDate"].ToString());
                            wInfo.Status = warrantyset.Tables[0].Rows[i]["Status"].ToString();
                            warrantyInfo.Add(wInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                #region Trace
                MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceError(ex.Message);
                #endregion

                throw;
            }

            #region Trace
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodExit("GetWarrantyInfo_CustomerFleetManager");
            #endregion

            return warrantyInfo;

        }
        #endregion
    }
}
