/*
 * Reads a customer's rental, service, equipment and parts orders and maps them into lists of
 * RentalSales, ServiceSales, EquipmentSales and PartsSales. In every method the CYRANIAIntegration
 * setting picks the source. One source is the eSales.ZensaTra.Customer client, which gets the
 * paging, sort and filter arguments. The other is the Data.Customer layer, which gets only the
 * customer code and company list. Both clients live in the shared fields CustZensaTra and
 * CustData, and whichever method runs first creates them. The two pending methods first read order
 * lines and keep only orders whose line status is still open. Failures are logged by message and
 * rethrown.
 */
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.ZensaTra;
using MELNELIN.eSales.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MELNELIN.Customer.Business
{
    /// <summary>
    /// This Class use to get the Sales Details of Equipment,Parts,Service and Rental
    /// </summary>
    public partial class CustomerTransactionManager
    {
        /// <summary>
        /// This Method use to get the Pending Rental Sales Details of Customer
        /// </summary>
        public List<RentalSales> GetRentalPendingSales(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Returns rental contracts that are still in progress. With the integration on, the
            // remote service does the filtering and paging. Otherwise the method collects
            // qualifying contract numbers from the order lines, then keeps only those header rows
            // from the full rental history. The result is never null: when nothing qualifies, an
            // empty list comes back.
            TraceUtils.TraceMethodEntry("GetRentalPendingSales_CustomerTransactionManager");
            // This runs before the try block, so a null companylist makes string.Join throw
            // ArgumentNullException without reaching the error trace below; callers must pass a
            // list, even an empty one.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<RentalSales> lstRentalSales = new List<RentalSales>();
            RentalSales rSales = null;
            DataSet dsRentals;
            DataSet dsrentacontractnos = null;
            // Holds the distinct contract numbers whose line status marks them as pending; it is
            // filled from the order lines before the history rows are filtered against it.
            List<string> lstunlinkedcontractnos = new List<string>();
            try
            {
                // The setting goes through Convert.ToBoolean, so text must read true or false in
                // any letter case; other text throws FormatException, which the catch below logs
                // and rethrows.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    // CustZensaTra is a field shared with the other methods of this partial class,
                    // so the client built here is reused by later calls on the same instance.
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int count = 0;
                    // All paging, sort and filter arguments go to the service here, so the
                    // returned page arrives already filtered; this branch applies no status check
                    // of its own.
                    eSales.ZensaTra.OrderHistory.GetPendingRentalSalesOrderResponseType rentals = CustZensaTra.GetRentalPendingSalesOrderHeaders(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
                    // A missing level anywhere in the response leaves the list empty instead of
                    // throwing. Only the first DataArea element is read; any further elements are
                    // ignored.
                    if (rentals != null && rentals.DataArea != null && rentals.DataArea.Length > 0 && rentals.DataArea[0].rentalContract != null)
                    {
                        lstRentalSales = new List<RentalSales>();
                        count = rentals.DataArea[0].rentalContract.Length;
                        for (int i = 0; i < count; i++)
                        {
                            rSales = new RentalSales();
                            rSales.ContractNo = rentals.DataArea[0].rentalContract[i].contractNo;
                            // A null or empty date string maps to null. Any other text is parsed
                            // by Convert.ToDateTime with the current culture and throws
                            // FormatException if it is not a date.
                            if (rentals.DataArea[0].rentalContract[i].startDate != null && rentals.DataArea[0].rentalContract[i].startDate != string.Empty)
                                rSales.PlannedStartDate = Convert.ToDateTime(rentals.DataArea[0].rentalContract[i].startDate);
                            else
                                rSales.PlannedStartDate = null;

                            if (rentals.DataArea[0].rentalContract[i].endDate != null && rentals.DataArea[0].rentalContract[i].endDate != string.Empty)
                                rSales.PlannedEndDate = Convert.ToDateTime(rentals.DataArea[0].rentalContract[i].endDate);
                            else
                                rSales.PlannedEndDate = null;

                            rSales.Amount = Convert.ToDouble(rentals.DataArea[0].rentalContract[i].amount);
                            rSales.Tax = Convert.ToDouble(rentals.DataArea[0].rentalContract[i].tax);
                            rSales.Total = Convert.ToDouble(rentals.DataArea[0].rentalContract[i].total);
                            rSales.Status = rentals.DataArea[0].rentalContract[i].status;
                            rSales.Currency = rentals.DataArea[0].rentalContract[i].currency;
                            // totalRecords belongs to the whole response, not to one contract, so
                            // every item carries the same count. For example, a 10-row page of 42
                            // matches gives 42 on each of the 10 items, and callers can read it
                            // from any item for paging.
                            rSales.TotalRecords = Convert.ToDouble(rentals.DataArea[0].totalRecords);
                            lstRentalSales.Add(rSales);
                        }
                    }
                }
                else
                {
                    // CustData is shared the same way as CustZensaTra and is created only if no
                    // earlier call set it.
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // The returned DataSet must hold at least one table, because Tables[0] is read
                    // with no check; a null result or an empty table collection throws, and the
                    // catch logs and rethrows it.
                    dsrentacontractnos = CustData.GetRentalOrderHistoryLines(customercode);
                    for (int i = 0; i < dsrentacontractnos.Tables[0].Rows.Count; i++)
                    {
                        string rentalnumber = dsrentacontractnos.Tables[0].Rows[i]["RentalContractNo"].ToString();
                        // The status is trimmed and lowercased, so "Open ", "OPEN" and "open" all
                        // match.
                        string status1 = dsrentacontractnos.Tables[0].Rows[i]["Status"].ToString().Trim().ToLower();
                        // A contract qualifies if any of its lines is open, active or linked to
                        // delivered, and it is added only once. Example: lines (R1, Closed), (R1,
                        // Active), (R2, Closed) give the list [R1]; R2 is left out because none of
                        // its lines qualifies.
                        if (!lstunlinkedcontractnos.Contains(rentalnumber) && ((status1 == "open" || status1 == "active") || status1 == "linked to delivered"))
                        {
                            lstunlinkedcontractnos.Add(rentalnumber);
                        }
                    }
                    // Reads all rental headers for the customer and companies. Unlike the
                    // integration branch, paging, sort and the filter arguments are not applied
                    // here.
                    dsRentals = CustData.GetRentalOrderHistory(customercode, companylist);
                    if (dsRentals != null && dsRentals.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsRentals.Tables[0].Rows)
                        {
                            // Keeps a header only if its contract number is in the list built
                            // above, compared as exact, case-sensitive text with no trimming,
                            // unlike the status.
                            if (lstunlinkedcontractnos.Contains(dr["RentalContractNo"].ToString()))
                            {
                                rSales = new RentalSales();
                                rSales.ContractNo = dr["RentalContractNo"].ToString();
                                // Both dates are required in this branch: a DBNull value becomes
                                // an empty string, which Convert.ToDateTime rejects, so one such
                                // row aborts the whole call. This branch does not set Currency or
                                // TotalRecords, and it is the only branch that sets Insurance.
                                rSales.PlannedStartDate = Convert.ToDateTime(dr["RentalStartDate"].ToString());
                                rSales.PlannedEndDate = Convert.ToDateTime(dr["RentalEndDate"].ToString());
                                rSales.Insurance = Convert.ToDouble(dr["Insurance"].ToString());
                                rSales.Amount = Convert.ToDouble(dr["Amount"].ToString());
                                rSales.Tax = Convert.ToDouble(dr["Tax"].ToString());
                                rSales.Total = Convert.ToDouble(dr["Total"].ToString());                                
                                rSales.Status = dr["Status"].ToString();
                                // List.Contains compares with the entity's Equals, so whether a
                                // repeated contract row is skipped depends on how RentalSales
                                // defines equality; with reference equality every new object is
                                // added.
                                if(!lstRentalSales.Contains(rSales))
                                lstRentalSales.Add(rSales);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is traced. Using throw without an operand keeps the original
                // exception and stack trace for the caller.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            // This line is reached only when no exception escapes, so a failed call leaves an
            // entry trace with no matching exit trace.
            TraceUtils.TraceMethodExit("GetRentalPendingSales_CustomerTransactionManager");
            return lstRentalSales;
        }


        /// <summary>
        /// This Method use to get the Pending Service Sales Details of Customer
        /// </summary>
        public List<ServiceSales> GetServicePendingSales(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Returns service orders that are still pending, following the same two-branch pattern
            // as the pending rental method. Here the key is the sales order number, and released
            // and open are the qualifying line statuses.
            TraceUtils.TraceMethodEntry("GetServicePendingSales_CustomerTransactionManager");
            // As in the other methods, a null companylist throws here, outside the try.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<ServiceSales> lstServiceSales = new List<ServiceSales>();
            ServiceSales sSales = null;
            DataSet dsServiceSales;
            DataSet dstableServiceSalesNo = null;
            // Holds the distinct sales order numbers that have at least one released or open line.
            List<string> lstunlinkedsalesorders      = new List<string>();
            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int count = 0;
                    // The service receives the filters and paging; its result is mapped field by
                    // field with no further filtering.
                    eSales.ZensaTra.OrderHistory.GetPendingServiceSalesOrderResponseType serviceSales = CustZensaTra.GetServicePendingSalesOrderHeaders(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
                    // Only DataArea[0] is read; a null response at any level yields an empty list.
                    if (serviceSales != null && serviceSales.DataArea != null && serviceSales.DataArea.Length > 0 && serviceSales.DataArea[0].serviceSalesOrder != null)
                    {
                        lstServiceSales = new List<ServiceSales>();
                        count = serviceSales.DataArea[0].serviceSalesOrder.Length;
                        for (int i = 0; i < count; i++)
                        {
                            sSales = new ServiceSales();
                            sSales.OrderNo = serviceSales.DataArea[0].serviceSalesOrder[i].orderNo;
                            sSales.ServiceCenter = serviceSales.DataArea[0].serviceSalesOrder[i].serviceCenter;
                            // Missing order and promise dates become null, while a non-empty
                            // string that is not a date throws FormatException.
                            if (serviceSales.DataArea[0].serviceSalesOrder[i].orderDate != null && serviceSales.DataArea[0].serviceSalesOrder[i].orderDate != string.Empty)
                                sSales.OrderDate = Convert.ToDateTime(serviceSales.DataArea[0].serviceSalesOrder[i].orderDate);
                            else
                                sSales.OrderDate = null;

                            if (serviceSales.DataArea[0].serviceSalesOrder[i].promiseDate != null && serviceSales.DataArea[0].serviceSalesOrder[i].promiseDate != string.Empty)
                                sSales.PromiseDate = Convert.ToDateTime(serviceSales.DataArea[0].serviceSalesOrder[i].promiseDate);
                            else
                                sSales.PromiseDate = null;

                            sSales.Amount = Convert.ToDouble(serviceSales.DataArea[0].serviceSalesOrder[i].amount);
                            sSales.Tax = Convert.ToDouble(serviceSales.DataArea[0].serviceSalesOrder[i].tax);
                            sSales.Total = Convert.ToDouble(serviceSales.DataArea[0].serviceSalesOrder[i].total);
                            // The service's UnitNumber field feeds StockNo, the same property the
                            // data-layer branch fills from its StockNo column.
                            sSales.StockNo = serviceSales.DataArea[0].serviceSalesOrder[i].UnitNumber;
                            sSales.Model = serviceSales.DataArea[0].serviceSalesOrder[i].model;
                            sSales.Status = serviceSales.DataArea[0].serviceSalesOrder[i].status;
                            sSales.Currency = serviceSales.DataArea[0].serviceSalesOrder[i].currency;
                            // Every item carries the same response-wide count, as in the rental
                            // mapping.
                            sSales.TotalRecords = Convert.ToDouble(serviceSales.DataArea[0].totalRecords);
                            lstServiceSales.Add(sSales);
                        }
                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // The result must be a DataSet with at least one table; otherwise Tables[0]
                    // throws, and the error is logged and rethrown.
                    dstableServiceSalesNo = CustData.GetServiceOrderHistoryLines(customercode);
                    for (int i = 0; i < dstableServiceSalesNo.Tables[0].Rows.Count; i++)
                    {
                        string salesorderno = dstableServiceSalesNo.Tables[0].Rows[i]["SalesOrderNo"].ToString();
                        string status1 = dstableServiceSalesNo.Tables[0].Rows[i]["Status"].ToString().Trim().ToLower();
                        // Example: lines (S1, " Released"), (S2, Closed), (S3, OPEN) give [S1, S3]
                        // after trimming and lowercasing. Statuses that qualify rentals, such as
                        // active, do not count here.
                        if (!lstunlinkedsalesorders.Contains(salesorderno) && (status1 == "released" || status1 == "open"))
                        {
                            lstunlinkedsalesorders.Add(salesorderno);
                        }
                    }
                    // Reads the full service history for the customer and companies without paging
                    // or filters; only the list above narrows it.
                    dsServiceSales = CustData.GetServiceOrderHistory(customercode, companylist);
                    if (dsServiceSales != null && dsServiceSales.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsServiceSales.Tables[0].Rows)
                        {
                            // The order number must match an entry in the qualifying list exactly,
                            // including letter case.
                            if (lstunlinkedsalesorders.Contains(dr["SalesOrderNo"].ToString()))
                            {
                                sSales = new ServiceSales();
                                sSales.OrderNo = dr["SalesOrderNo"].ToString();
                                // OrderDate and PromiseDate must both be present in every matching
                                // row, because an empty value throws FormatException. Currency and
                                // TotalRecords are not filled on this path.
                                sSales.OrderDate = Convert.ToDateTime(dr["OrderDate"].ToString());
                                sSales.PromiseDate = Convert.ToDateTime(dr["PromiseDate"].ToString());
                                sSales.Model = dr["Model"].ToString();
                                sSales.ServiceCenter = dr["ServiceCenter"].ToString();
                                sSales.StockNo = dr["StockNo"].ToString();
                                sSales.Amount = Convert.ToDouble(dr["Amount"].ToString());
                                sSales.Tax = Convert.ToDouble(dr["Tax"].ToString());
                                sSales.Total = Convert.ToDouble(dr["Total"].ToString());
                                sSales.Status = dr["Status"].ToString();
                                // Whether a repeat is skipped depends on ServiceSales.Equals,
                                // since List.Contains uses it.
                                if(!lstServiceSales.Contains(sSales))
                                lstServiceSales.Add(sSales);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetServicePendingSales_CustomerTransactionManager");
            return lstServiceSales;
        }


        /// <summary>
        /// This Method use to get the Equipment Sales Details of Customer
        /// </summary>
        public List<EquipmentSales> GetEquipmentOrderHistory(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Returns equipment sales orders of every status. Unlike the pending methods, the
            // data-layer branch has no line-status filter and maps every history row.
            TraceUtils.TraceMethodEntry("GetEquipmentOrderHistory_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters -customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<EquipmentSales> lstEquipmentSales = new List<EquipmentSales>();
            EquipmentSales eSales = null;
            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int count = 0;                    
                    // Only in this branch do the paging, sort and filter arguments reach a source.
                    eSales.ZensaTra.OrderHistory.GetEquipmentSalesOrderResponseType equipment = CustZensaTra.GetEquipOrderHistoryHeaders(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
                    // An absent response, DataArea or order array yields an empty list; only the
                    // first DataArea element is used.
                    if (equipment != null && equipment.DataArea != null && equipment.DataArea.Length > 0 && equipment.DataArea[0].equipmentSalesOrder != null)
                    {
                        lstEquipmentSales = new List<EquipmentSales>();
                        count = equipment.DataArea[0].equipmentSalesOrder.Length;
                        for (int i = 0; i < count; i++)
                        {
                            eSales = new EquipmentSales();
                            eSales.OrderNo = equipment.DataArea[0].equipmentSalesOrder[i].orderNo;
                            // The service's office field fills EquipmentOffice.
                            eSales.EquipmentOffice = equipment.DataArea[0].equipmentSalesOrder[i].office;
                            if (equipment.DataArea[0].equipmentSalesOrder[i].orderDate != null && equipment.DataArea[0].equipmentSalesOrder[i].orderDate != string.Empty)
                                eSales.OrderDate = Convert.ToDateTime(equipment.DataArea[0].equipmentSalesOrder[i].orderDate);
                            else
                                eSales.OrderDate = null;

                            // The service may omit either date; each missing date maps to null
                            // rather than failing.
                            if(equipment.DataArea[0].equipmentSalesOrder[i].deliveryDate!=null&& equipment.DataArea[0].equipmentSalesOrder[i].deliveryDate != string.Empty)
                                eSales.DeliveryDate = Convert.ToDateTime(equipment.DataArea[0].equipmentSalesOrder[i].deliveryDate);
                            else
                                eSales.DeliveryDate = null;

                            eSales.Amount = Convert.ToDouble(equipment.DataArea[0].equipmentSalesOrder[i].amount);
                            eSales.Tax = Convert.ToDouble(equipment.DataArea[0].equipmentSalesOrder[i].tax);
                            eSales.Total = Convert.ToDouble(equipment.DataArea[0].equipmentSalesOrder[i].total);
                            eSales.Status = equipment.DataArea[0].equipmentSalesOrder[i].status;
                            eSales.Currency = equipment.DataArea[0].equipmentSalesOrder[i].currency;
                            // The count comes from the response as a whole, so the same value is
                            // stamped on each item.
                            eSales.TotalRecords = Convert.ToDouble(equipment.DataArea[0].totalRecords);
                            lstEquipmentSales.Add(eSales);
                        }
                    }
                }
                else
                {
                    DataSet dsEquipment = null;
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // The data-layer call receives only the customer code and company list; a null
                    // DataSet or one with no tables gives an empty list.
                    dsEquipment = CustData.GetEquipmentOrderHistory(customercode, companylist);
                    if (dsEquipment != null && dsEquipment.Tables.Count > 0)
                    {
                        for (int i = 0; i < dsEquipment.Tables[0].Rows.Count; i++)
                        {
                            eSales = new EquipmentSales();
                            eSales.OrderNo = dsEquipment.Tables[0].Rows[i]["SalesOrderNo"].ToString();
                            // In this branch the office comes from the EquipmentOffice column.
                            eSales.EquipmentOffice = dsEquipment.Tables[0].Rows[i]["EquipmentOffice"].ToString();
                            eSales.OrderDate = Convert.ToDateTime(dsEquipment.Tables[0].Rows[i]["OrderDate"].ToString());
                            // OrderDate is required here. A DBNull value becomes an empty
                            // string, which Convert.ToDateTime rejects with a FormatException.
                            // An empty DeliveryDate becomes null, because orders may not be delivered yet.
                            if (dsEquipment.Tables[0].Rows[i]["DeliveryDate"].ToString() != string.Empty)
                                eSales.DeliveryDate = Convert.ToDateTime(dsEquipment.Tables[0].Rows[i]["DeliveryDate"].ToString());
                            else
                                eSales.DeliveryDate = null;
                            // Amount, Tax and Total must each be numeric text, since an empty cell
                            // from DBNull throws FormatException. Currency and TotalRecords are
                            // not set in this branch.
                            eSales.Amount = Convert.ToDouble(dsEquipment.Tables[0].Rows[i]["Amount"].ToString());
                            eSales.Tax = Convert.ToDouble(dsEquipment.Tables[0].Rows[i]["Tax"].ToString());
                            eSales.Total = Convert.ToDouble(dsEquipment.Tables[0].Rows[i]["Total"].ToString());
                            eSales.Status = dsEquipment.Tables[0].Rows[i]["Status"].ToString();
                            // Duplicate suppression relies on EquipmentSales.Equals through
                            // List.Contains.
                            if(!lstEquipmentSales.Contains(eSales))
                            lstEquipmentSales.Add(eSales);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentOrderHistory_CustomerTransactionManager");
            return lstEquipmentSales;
        }


        /// <summary>
        /// This Method use to get the Parts Sales Details of Customer
        /// </summary>
        public List<PartsSales> GetPartsOrderHistory(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Returns parts sales orders with the same structure as the equipment method,
            // including storing the office value in EquipmentOffice.
            TraceUtils.TraceMethodEntry("GetPartsOrderHistory_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters -customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<PartsSales> lstPartsSales = new List<PartsSales>();
            PartsSales pSales = null;
            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int count = 0;
                    // The paging, sort and filter arguments go to the service only on this path.
                    eSales.ZensaTra.OrderHistory.GetPartsSalesOrderResponseType parts = CustZensaTra.GetPartsOrderHistoryHeaders(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
                    // A missing response, DataArea or order array leaves the list empty; elements
                    // after DataArea[0] are not read.
                    if (parts != null && parts.DataArea != null && parts.DataArea.Length > 0 && parts.DataArea[0].partsSalesOrder != null)
                    {
                        lstPartsSales = new List<PartsSales>();
                        count = parts.DataArea[0].partsSalesOrder.Length;
                        for (int i = 0; i < count; i++)
                        {
                            pSales = new PartsSales();
                            pSales.OrderNo = parts.DataArea[0].partsSalesOrder[i].orderNo;
                            // Parts orders reuse the EquipmentOffice property for the service's
                            // office field.
                            pSales.EquipmentOffice = parts.DataArea[0].partsSalesOrder[i].office;
                            if (parts.DataArea[0].partsSalesOrder[i].orderDate != null && parts.DataArea[0].partsSalesOrder[i].orderDate != string.Empty)
                                pSales.OrderDate = Convert.ToDateTime(parts.DataArea[0].partsSalesOrder[i].orderDate);
                            else
                                pSales.OrderDate = null;

                            // A null or empty delivery date becomes null, so undelivered parts
                            // orders map without error.
                            if (parts.DataArea[0].partsSalesOrder[i].deliveryDate != null && parts.DataArea[0].partsSalesOrder[i].deliveryDate != string.Empty)
                                pSales.DeliveryDate = Convert.ToDateTime(parts.DataArea[0].partsSalesOrder[i].deliveryDate);
                            else
                                pSales.DeliveryDate = null;

                            pSales.Amount = Convert.ToDouble(parts.DataArea[0].partsSalesOrder[i].amount);
                            pSales.Tax = Convert.ToDouble(parts.DataArea[0].partsSalesOrder[i].tax);
                            pSales.Total = Convert.ToDouble(parts.DataArea[0].partsSalesOrder[i].total);
                            pSales.Status = parts.DataArea[0].partsSalesOrder[i].status;
                            pSales.Currency = parts.DataArea[0].partsSalesOrder[i].currency;
                            // Every item gets the same response-wide total, usable for paging.
                            pSales.TotalRecords = Convert.ToDouble(parts.DataArea[0].totalRecords);
                            lstPartsSales.Add(pSales);
                        }
                    }
                }
                else
                {
                    DataSet dsParts = null;
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // Only the customer code and company list go to the data layer; paging, sort
                    // and filters are not applied on this path.
                    dsParts = CustData.GetPartsOrderHistory(customercode, companylist);
                    if (dsParts != null && dsParts.Tables.Count > 0)
                    {
                        for (int i = 0; i < dsParts.Tables[0].Rows.Count; i++)
                        {
                            pSales = new PartsSales();
                            pSales.OrderNo = dsParts.Tables[0].Rows[i]["SalesOrderNo"].ToString();
                            // The office comes from the SalesOffice column, a different column
                            // name from the equipment table's.
                            pSales.EquipmentOffice = dsParts.Tables[0].Rows[i]["SalesOffice"].ToString();
                            pSales.OrderDate = Convert.ToDateTime(dsParts.Tables[0].Rows[i]["OrderDate"].ToString());
                            // Unlike the equipment branch, DeliveryDate has no empty check here,
                            // so every parts row needs both dates; a DBNull delivery date throws
                            // FormatException and ends the call.
                            pSales.DeliveryDate = Convert.ToDateTime(dsParts.Tables[0].Rows[i]["DeliveryDate"].ToString());
                            pSales.Amount = Convert.ToDouble(dsParts.Tables[0].Rows[i]["Amount"].ToString());
                            pSales.Tax = Convert.ToDouble(dsParts.Tables[0].Rows[i]["Tax"].ToString());
                            pSales.Total = Convert.ToDouble(dsParts.Tables[0].Rows[i]["Total"].ToString());
                            pSales.Status = dsParts.Tables[0].Rows[i]["Status"].ToString();
                            // Whether an equal row is skipped depends on PartsSales.Equals,
                            // because List.Contains uses it.
                            if(!lstPartsSales.Contains(pSales))
                            lstPartsSales.Add(pSales);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsOrderHistory_CustomerTransactionManager");
            return lstPartsSales;
        }


        /// <summary>
        /// This Method use to get the Complete Rental Sales Details of Customer
        /// </summary>
        public List<RentalSales> GetRentalOrderHistory(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Returns all rental contracts regardless of status. The mapping matches the pending
            // rental method, but the data-layer branch reads no order lines and keeps every
            // history row.
            TraceUtils.TraceMethodEntry("GetRentalOrderHistory_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<RentalSales> lstRentalSales = new List<RentalSales>();
            RentalSales rSales = null;
            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int count = 0;
                    // Calls the order-history endpoint rather than the pending one, with the same
                    // arguments.
                    eSales.ZensaTra.OrderHistory.GetRentalSalesOrderResponseType rentals = CustZensaTra.GetRentalOrderHistoryHeaders(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
                    // Every level of the response is checked before use; a gap at any level
                    // returns an empty list.
                    if (rentals != null && rentals.DataArea != null && rentals.DataArea.Length > 0 && rentals.DataArea[0].rentalContract != null)
                    {
                        lstRentalSales = new List<RentalSales>();
                        count = rentals.DataArea[0].rentalContract.Length;
                        for (int i = 0; i < count; i++)
                        {
                            rSales = new RentalSales();
                            rSales.ContractNo = rentals.DataArea[0].rentalContract[i].contractNo;
                            // An empty or null start or end date maps to null; other text must
                            // parse as a date.
                            if (rentals.DataArea[0].rentalContract[i].startDate != null && rentals.DataArea[0].rentalContract[i].startDate != string.Empty)
                                rSales.PlannedStartDate = Convert.ToDateTime(rentals.DataArea[0].rentalContract[i].startDate);
                            else
                                rSales.PlannedStartDate = null;

                            if (rentals.DataArea[0].rentalContract[i].endDate != null && rentals.DataArea[0].rentalContract[i].endDate != string.Empty)
                                rSales.PlannedEndDate = Convert.ToDateTime(rentals.DataArea[0].rentalContract[i].endDate);
                            else
                                rSales.PlannedEndDate = null;

                            rSales.Amount = Convert.ToDouble(rentals.DataArea[0].rentalContract[i].amount);
                            rSales.Tax = Convert.ToDouble(rentals.DataArea[0].rentalContract[i].tax);
                            rSales.Total = Convert.ToDouble(rentals.DataArea[0].rentalContract[i].total);
                            rSales.Status = rentals.DataArea[0].rentalContract[i].status;
                            rSales.Currency = rentals.DataArea[0].rentalContract[i].currency;
                            // The response-wide totalRecords is copied onto each contract.
                            rSales.TotalRecords = Convert.ToDouble(rentals.DataArea[0].totalRecords);
                            lstRentalSales.Add(rSales);
                        }
                    }
                }
                else
                {
                    DataSet dsRentals = null;
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // This is the same data-layer call that the pending method filters; here every
                    // returned row is kept.
                    dsRentals = CustData.GetRentalOrderHistory(customercode, companylist);
                    if (dsRentals != null && dsRentals.Tables.Count > 0)
                    {
                        for (int i = 0; i < dsRentals.Tables[0].Rows.Count; i++)
                        {
                            rSales = new RentalSales();
                            rSales.ContractNo = dsRentals.Tables[0].Rows[i]["RentalContractNo"].ToString();
                            // Start and end dates are required on every row, and Insurance is read
                            // only on this path; an empty cell in any of these columns throws
                            // FormatException.
                            rSales.PlannedStartDate = Convert.ToDateTime(dsRentals.Tables[0].Rows[i]["RentalStartDate"].ToString());
                            rSales.PlannedEndDate = Convert.ToDateTime(dsRentals.Tables[0].Rows[i]["RentalEndDate"].ToString());
                            rSales.Insurance = Convert.ToDouble(dsRentals.Tables[0].Rows[i]["Insurance"].ToString());
                            rSales.Amount = Convert.ToDouble(dsRentals.Tables[0].Rows[i]["Amount"].ToString());
                            rSales.Tax = Convert.ToDouble(dsRentals.Tables[0].Rows[i]["Tax"].ToString());
                            rSales.Total = Convert.ToDouble(dsRentals.Tables[0].Rows[i]["Total"].ToString());
                            rSales.Status = dsRentals.Tables[0].Rows[i]["Status"].ToString();
                            // Whether duplicates are dropped depends on RentalSales.Equals,
                            // through List.Contains.
                            if(!lstRentalSales.Contains(rSales))
                            lstRentalSales.Add(rSales);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalOrderHistory_CustomerTransactionManager");
            return lstRentalSales;
        }


        /// <summary>
        /// This Method use to get the Complete Service Sales Details of Customer
        /// </summary>
        public List<ServiceSales> GetServiceOrderHistory(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Returns all service orders, mapped exactly as in the pending service method but with
            // no line-status filtering in the data-layer branch.
            TraceUtils.TraceMethodEntry("GetServiceOrderHistory_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<ServiceSales> lstServiceSales = new List<ServiceSales>();
            ServiceSales sSales = null;
            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int count = 0;
                    // Calls the history endpoint with the full set of paging, sort and filter
                    // arguments.
                    eSales.ZensaTra.OrderHistory.GetServiceSalesOrderResponseType serviceSales = CustZensaTra.GetServiceOrderHistoryHeaders(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
                    // Only DataArea[0] is mapped; a null at any level leaves the list empty.
                    if (serviceSales != null && serviceSales.DataArea != null && serviceSales.DataArea.Length > 0 && serviceSales.DataArea[0].serviceSalesOrder != null)
                    {
                        lstServiceSales = new List<ServiceSales>();
                        count = serviceSales.DataArea[0].serviceSalesOrder.Length;
                        for (int i = 0; i < count; i++)
                        {
                            sSales = new ServiceSales();
                            sSales.OrderNo = serviceSales.DataArea[0].serviceSalesOrder[i].orderNo;
                            sSales.ServiceCenter = serviceSales.DataArea[0].serviceSalesOrder[i].serviceCenter;
                            if (serviceSales.DataArea[0].serviceSalesOrder[i].orderDate != null && serviceSales.DataArea[0].serviceSalesOrder[i].orderDate != string.Empty)
                                sSales.OrderDate = Convert.ToDateTime(serviceSales.DataArea[0].serviceSalesOrder[i].orderDate);
                            else
                                sSales.OrderDate = null;

                            // A missing promise date becomes null rather than throwing.
                            if (serviceSales.DataArea[0].serviceSalesOrder[i].promiseDate != null && serviceSales.DataArea[0].serviceSalesOrder[i].promiseDate != string.Empty)
                                sSales.PromiseDate = Convert.ToDateTime(serviceSales.DataArea[0].serviceSalesOrder[i].promiseDate);
                            else
                                sSales.PromiseDate = null;

                            sSales.Amount = Convert.ToDouble(serviceSales.DataArea[0].serviceSalesOrder[i].amount);
                            sSales.Tax = Convert.ToDouble(serviceSales.DataArea[0].serviceSalesOrder[i].tax);
                            sSales.Total = Convert.ToDouble(serviceSales.DataArea[0].serviceSalesOrder[i].total);
                            // UnitNumber from the service fills StockNo.
                            sSales.StockNo = serviceSales.DataArea[0].serviceSalesOrder[i].UnitNumber;
                            sSales.Model = serviceSales.DataArea[0].serviceSalesOrder[i].model;
                            sSales.Status = serviceSales.DataArea[0].serviceSalesOrder[i].status;
                            sSales.Currency = serviceSales.DataArea[0].serviceSalesOrder[i].currency;
                            // Each item repeats the response's total record count.
                            sSales.TotalRecords = Convert.ToDouble(serviceSales.DataArea[0].totalRecords);
                            lstServiceSales.Add(sSales);
                        }
                    }
                }
                else
                {
                    DataSet dsServiceSales = null;
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // No paging or filters reach the data layer; a null DataSet or one without
                    // tables yields an empty list.
                    dsServiceSales = CustData.GetServiceOrderHistory(customercode, companylist);
                    if (dsServiceSales != null && dsServiceSales.Tables.Count > 0)
                    {
                        for (int i = 0; i < dsServiceSales.Tables[0].Rows.Count; i++)
                        {
                            sSales = new ServiceSales();
                            sSales.OrderNo = dsServiceSales.Tables[0].Rows[i]["SalesOrderNo"].ToString();
                            // Both dates must be present, because an empty cell from DBNull makes
                            // Convert.ToDateTime throw and aborts the whole call.
                            sSales.OrderDate = Convert.ToDateTime(dsServiceSales.Tables[0].Rows[i]["OrderDate"].ToString());
                            sSales.PromiseDate = Convert.ToDateTime(dsServiceSales.Tables[0].Rows[i]["PromiseDate"].ToString());
                            sSales.Model = dsServiceSales.Tables[0].Rows[i]["Model"].ToString();
                            sSales.ServiceCenter = dsServiceSales.Tables[0].Rows[i]["ServiceCenter"].ToString();
                            sSales.StockNo = dsServiceSales.Tables[0].Rows[i]["StockNo"].ToString();
                            sSales.Amount = Convert.ToDouble(dsServiceSales.Tables[0].Rows[i]["Amount"].ToString());
                            sSales.Tax = Convert.ToDouble(dsServiceSales.Tables[0].Rows[i]["Tax"].ToString());
                            sSales.Total = Convert.ToDouble(dsServiceSales.Tables[0].Rows[i]["Total"].ToString());
                            sSales.Status = dsServiceSales.Tables[0].Rows[i]["Status"].ToString();
                            // Skipping of equal entries rests on ServiceSales.Equals.
                            if(!lstServiceSales.Contains(sSales))
                            lstServiceSales.Add(sSales);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged by message only and rethrown unchanged to the caller.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            // Written only on success; a thrown exception skips this exit trace.
            TraceUtils.TraceMethodExit("GetServiceOrderHistory_CustomerTransactionManager");
            return lstServiceSales;
        }
    }
}
