/*
 * Builds lists of order lines for one sales order (parts, rental, service and equipment) as full
 * history or as pending lines, copying each source record into PartsLines, RentalLines,
 * ServiceLines or EquipmentLines. Each method reads the CYRANIAIntegration setting on every call.
 * When it is true, the method asks the CustZensaTra service for one page of lines, passes the
 * paging, sort and filter arguments, and copies the response's total record count onto every line.
 * Otherwise it loads a DataSet through CustData and maps the rows of its first table. Both clients
 * are fields created on first use and then reused by all methods here, and the parts and rental
 * pending methods reuse the history queries on the database path, keeping only rows whose trimmed,
 * lower-cased status is in a fixed set.
 */
using System;
using System.Collections.Generic;
using System.Data;

using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Entities;
using MELNELIN.eSales.ZensaTra;
using CustomerData = MELNELIN.Customer.Data;

namespace MELNELIN.Customer.Business
{
    /// <summary>
    /// Class to handle sales transactions
    /// </summary>
    public partial class CustomerTransactionManager
    {
        /// <summary>
        /// method to get the part number and status of part order
        /// </summary>
        /// <param name="ordernumber">sales order number</param>
        /// <returns>list of part number and line status</returns>
        public List<PartsLines> GetPartsOrderHistoryLines(string ordernumber,long pagestart,long rowcount,string sortby,string sortdirection,string itemcode,string linestatus,List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsOrderHistoryLines_CustomerTransactionManager");
            // The company list is joined before the try block, so a null list makes string.Join
            // throw ArgumentNullException without reaching the error trace in the catch below.
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // This stays null unless a source returns data. The caller gets null, not an empty
            // list, when the service sends no line array or the query returns no tables; a table
            // with zero rows still gives an empty list.
            List<PartsLines> lstPartsLines = null;
            PartsLines objPart = null;
            DataSet dsPartsOrderHistory = null;
            // The CYRANIAIntegration setting picks the source on each call. If its value is null,
            // Convert.ToBoolean yields false and the database path is taken; a value
            // Convert.ToBoolean cannot read throws and goes through the catch.
            try
            {
                //if boolean variable set as true call order CYRANIA
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    // The service client is created on first use and kept in a field, so later
                    // calls through this manager, in any of its methods, reuse the same instance.
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    int len=0;

                    // Trim is applied only on this path, so a null order number throws
                    // NullReferenceException here, which is traced and rethrown. Padded input such
                    // as " 1001 " is sent as "1001".
                    MELNELIN.eSales.ZensaTra.OrderLines.FetchPartSalesOrderLinesResponseType objOrder = CustZensaTra.GetPartOrderLines(ordernumber.Trim(),pagestart,rowcount,sortby,sortdirection,itemcode,linestatus,companylist);

                    // Each check guards the member access after it. Only the first DataArea entry
                    // is read, so any further entries in the response never reach the result.
                    if (objOrder != null && objOrder.DataArea != null && objOrder.DataArea.Length > 0 && objOrder.DataArea[0].partOrderLine != null)
                    {

                        lstPartsLines = new List<PartsLines>();
                        // The list size equals the number of lines in the response; nothing here
                        // trims it to rowcount.
                        len=objOrder.DataArea[0].partOrderLine.Length;

                        for (int i = 0; i < len; i++)
                        {
                            objPart = new PartsLines();
                            objPart.Amount = Convert.ToDouble(objOrder.DataArea[0].partOrderLine[i].amount);
                            objPart.Unit = objOrder.DataArea[0].partOrderLine[i].unitOfMeasure;
                            objPart.Tax = Convert.ToDouble(objOrder.DataArea[0].partOrderLine[i].taxAmount);
                            objPart.Total = Convert.ToDouble(objOrder.DataArea[0].partOrderLine[i].totalAmount);
                            objPart.PartNo = objOrder.DataArea[0].partOrderLine[i].itemCode;
                            objPart.LineStatus = objOrder.DataArea[0].partOrderLine[i].status;
                            // Quantity comes from the ordered quantity on this path, while the
                            // database path reads the DeliveredQuantity column.
                            objPart.Quantity =Convert.ToInt32(objOrder.DataArea[0].partOrderLine[i].orderedQuantity);
                            // totalRecords is one response-wide count copied onto every line. For
                            // example, a page of 20 lines from an order with 45 records gives 20
                            // lines that each carry 45.
                            objPart.TotalRecords = Convert.ToDouble(objOrder.DataArea[0].totalRecords);

                            lstPartsLines.Add(objPart);
                        }
                    }
                }
                else
                {
                    // otherwise call orders data class and bind database values
                    if (CustData == null)
                        CustData = new CustomerData.Customer();

                    // Only the untrimmed order number and the company list reach the query, so
                    // paging, sorting and the item and status filters take effect only on the
                    // service path.
                    dsPartsOrderHistory = CustData.GetPartsOrderHistoryLines(ordernumber, companylist);

                    // A DataSet with no tables leaves the result null, and only Tables[0] is ever
                    // read.
                    if (dsPartsOrderHistory != null && dsPartsOrderHistory.Tables.Count > 0)
                    {
                        lstPartsLines = new List<PartsLines>();

                        for (int i = 0; i < dsPartsOrderHistory.Tables[0].Rows.Count; i++)
                        {
                            objPart = new PartsLines();
                            objPart.PartNo = dsPartsOrderHistory.Tables[0].Rows[i]["PartCode"].ToString();
                            objPart.Quantity = Convert.ToInt32(dsPartsOrderHistory.Tables[0].Rows[i]["DeliveredQuantity"].ToString());
                            objPart.Unit = dsPartsOrderHistory.Tables[0].Rows[i]["Unit"].ToString();
                            objPart.Amount = Convert.ToDouble(dsPartsOrderHistory.Tables[0].Rows[i]["Amount"].ToString());
                            objPart.Tax = Convert.ToDouble(dsPartsOrderHistory.Tables[0].Rows[i]["Tax"].ToString());
                            objPart.Total = Convert.ToDouble(dsPartsOrderHistory.Tables[0].Rows[i]["Total"].ToString());
                            objPart.LineStatus = dsPartsOrderHistory.Tables[0].Rows[i]["Status"].ToString();

                            // List.Contains compares with PartsLines' Equals. Each object here is
                            // new, so a repeated row is dropped only if that type compares by
                            // value; otherwise every row is kept.
                            if (!lstPartsLines.Contains(objPart))
                                lstPartsLines.Add(objPart);
                        }
                    }
                }
            }
            catch (Exception dbException)
            {
                //Added for CATCH-ALL Exception handling
                TraceUtils.TraceError(dbException.Message);
                // A bare throw rethrows the original exception with its stack trace intact. Only
                // the message is traced, and the exit trace below is skipped on failure.
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsOrderHistoryLines_CustomerTransactionManager");
            return lstPartsLines;
        }

        /// <summary>
        /// method to get Rental lines status
        /// </summary>
        /// <param name="ordernumber">Sales order number</param>
        /// <returns>List of rental history lines</returns>
        public List<RentalLines> GetRentalOrderHistoryLines(string ordernumber,long pagestart,long rowcount,string sortby,string sortdirection,string serialnumber,string linestatus,string model,List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalOrderHistoryLines_CustomerTransactionManager");
            // As with parts, a null company list throws here, outside the try, and is never traced
            // as an error.
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // Like the parts history method, this returns null, not an empty list, when neither
            // source yields a line array or a table.
            List<RentalLines> lstRentalLines = null;
            RentalLines objRentalLines = null;

            try
            {
                // if boolean variable set as true call order CYRANIA
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    int len=0;
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();

                    // The serial number, line status and model filters reach only this service
                    // call; the database path does not receive them.
                    MELNELIN.eSales.ZensaTra.OrderLines.FetchRentalContractLinesResponseType objOrder = CustZensaTra.GetRentalContractLines(ordernumber.Trim(),pagestart,rowcount,sortby,sortdirection,serialnumber,linestatus,model,companylist);

                    if (objOrder != null && objOrder.DataArea != null && objOrder.DataArea.Length > 0 && objOrder.DataArea[0].rentalContractLine != null)
                    {

                        lstRentalLines = new List<RentalLines>();
                        len=objOrder.DataArea[0].rentalContractLine.Length;

                        for (int i = 0; i < len; i++)
                        {
                            objRentalLines = new RentalLines();
                            objRentalLines.StockNo = objOrder.DataArea[0].rentalContractLine[i].rentalUnitNumber;
                            objRentalLines.UnitDescription = objOrder.DataArea[0].rentalContractLine[i].rentalUnitDescription;
                            objRentalLines.Model = objOrder.DataArea[0].rentalContractLine[i].rentalModelCode;
                            objRentalLines.Manufacturer = objOrder.DataArea[0].rentalContractLine[i].rentalModelDescription;

                            // An absent start date is stored as null. Convert.ToDateTime turns a
                            // null string into DateTime.MinValue and throws FormatException on an
                            // empty string, so both cases are checked first; non-empty text that
                            // is not a date still throws.
                            if (objOrder.DataArea[0].rentalContractLine[i].rentalStartDate != null && objOrder.DataArea[0].rentalContractLine[i].rentalStartDate != string.Empty)
                                objRentalLines.PlannedDeliveryDate = Convert.ToDateTime(objOrder.DataArea[0].rentalContractLine[i].rentalStartDate);
                            else
                                objRentalLines.PlannedDeliveryDate = null;

                            objRentalLines.Tax = Convert.ToDouble(objOrder.DataArea[0].rentalContractLine[i].rentalTaxAmount);
                            objRentalLines.Total = Convert.ToDouble(objOrder.DataArea[0].rentalContractLine[i].rentalTotalAmount);
                            objRentalLines.Amount = Convert.ToDouble(objOrder.DataArea[0].rentalContractLine[i].rentalAmount);
                            objRentalLines.Insurance = Convert.ToDouble(objOrder.DataArea[0].rentalContractLine[i].rentalInsurance);
                            objRentalLines.LineStatus = objOrder.DataArea[0].rentalContractLine[i].rentalStatus;
                            objRentalLines.ChargeCode = objOrder.DataArea[0].rentalContractLine[i].rentalChargeCode;
                            objRentalLines.Description = objOrder.DataArea[0].rentalContractLine[i].rentalChargeDesc;
                            // Every line carries the same response-wide total, as in the parts
                            // mapping, whatever the page size.
                            objRentalLines.TotalRecords = Convert.ToDouble(objOrder.DataArea[0].totalRecords);
                            objRentalLines.SerialNo = objOrder.DataArea[0].rentalContractLine[i].rentalSerialNumber;
                            objRentalLines.ItemType = objOrder.DataArea[0].rentalContractLine[i].rentalLineType;
                            lstRentalLines.Add(objRentalLines);


                        }
                    }
                }
                else
                {
                    DataSet dsRentalLineHistory = null;

                    // otherwise call orders data class and bind database values
                    if (CustData == null)
                        CustData = new CustomerData.Customer();


                    // Only the order number and company list are passed, so this path returns
                    // every rental line the query finds, with no paging or filtering here.
                    dsRentalLineHistory = CustData.GetRentalOrderHistoryLines(ordernumber, companylist);

                    if (dsRentalLineHistory != null && dsRentalLineHistory.Tables.Count > 0)
                    {
                        lstRentalLines = new List<RentalLines>();


                        for (int i = 0; i < dsRentalLineHistory.Tables[0].Rows.Count; i++)
                        {
                            objRentalLines = new RentalLines();
                            objRentalLines.Model = dsRentalLineHistory.Tables[0].Rows[i]["ModelCode"].ToString();
                            objRentalLines.Manufacturer = dsRentalLineHistory.Tables[0].Rows[i]["Manufacturer"].ToString();
                            // This path has no empty check. A DBNull date becomes an empty string
                            // and Convert.ToDateTime throws FormatException, which ends the call
                            // through the catch.
                            objRentalLines.PlannedDeliveryDate = Convert.ToDateTime(dsRentalLineHistory.Tables[0].Rows[i]["PlannedDeliveryDate"].ToString());
                            objRentalLines.SerialNo = dsRentalLineHistory.Tables[0].Rows[i]["SerialNo"].ToString();
                            objRentalLines.StockNo = dsRentalLineHistory.Tables[0].Rows[i]["UnitNo"].ToString();
                            objRentalLines.Amount = Convert.ToDouble(dsRentalLineHistory.Tables[0].Rows[i]["Amount"].ToString());
                            objRentalLines.Tax = Convert.ToDouble(dsRentalLineHistory.Tables[0].Rows[i]["Tax"].ToString());
                            objRentalLines.Total = Convert.ToDouble(dsRentalLineHistory.Tables[0].Rows[i]["Total"].ToString());
                            objRentalLines.Insurance = Convert.ToDouble(dsRentalLineHistory.Tables[0].Rows[i]["Insurance"].ToString());
                            objRentalLines.LineStatus = dsRentalLineHistory.Tables[0].Rows[i]["Status"].ToString();

                            // Duplicate removal depends on how RentalLines defines Equals. With
                            // reference equality, each newly built object is always added.
                            if (!lstRentalLines.Contains(objRentalLines))
                                lstRentalLines.Add(objRentalLines);


                        }
                    }
                }
            }

            catch (Exception dbException)
            {
                //Added for CATCH-ALL Exception handling
                TraceUtils.TraceError(dbException.Message);
                // The exception is rethrown unchanged after its message is traced; the exit trace
                // is not written.
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalOrderHistoryLines_CustomerTransactionManager");
            return lstRentalLines;
        }
        /// <summary>
        /// method to get the service history for a given order
        /// </summary>
        /// <param name="ordernumber">sales order number</param>
        /// <returns>service order history</returns>
        public List<ServiceLines> GetServiceOrderHistoryLines(string ordernumber,long pagestart,long rowcount,string sortby,string sortdirection,string serialnumber,string linestatus,string model,List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetServiceOrderHistoryLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // The list starts empty, so unlike the parts and rental history methods this one
            // returns an empty list, never null, when no lines are found.
            List<ServiceLines> lstServiceLines = new List<ServiceLines>();
            ServiceLines objService = null;

            try
            {

                 if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    int len=0;
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();

                    // The serial number, line status and model filters reach only the service
                    // call, not the database query below.
                    MELNELIN.eSales.ZensaTra.OrderLines.FetchServiceOrderLinesResponseType objOrder = CustZensaTra.GetServiceOrderLines(ordernumber.Trim(),pagestart,rowcount,sortby,sortdirection,serialnumber,linestatus,model,companylist);
                    if (objOrder != null && objOrder.DataArea != null && objOrder.DataArea.Length > 0 && objOrder.DataArea[0].serviceOrderLine != null)
                    {
                        // This replaces the initial empty list with a new one; the result is the
                        // same as adding to the original.
                        lstServiceLines = new List<ServiceLines>();
                        len = objOrder.DataArea[0].serviceOrderLine.Length;

                        for (int i = 0; i < len; i++)
                        {
                            objService = new ServiceLines();
                            objService.StockNo = objOrder.DataArea[0].serviceOrderLine[i].serviceUnitNumber;
                            objService.UnitDescription = objOrder.DataArea[0].serviceOrderLine[i].serviceUnitDescription;
                            // SegmentNo and UnitDescription are set only on the service path, and
                            // SerialNo only on the database path, so a ServiceLines object from
                            // one source leaves the other's fields unset.
                            objService.SegmentNo = objOrder.DataArea[0].serviceOrderLine[i].segmentNumber;
                            objService.Model = objOrder.DataArea[0].serviceOrderLine[i].modelCode;
                            objService.JobDescription = objOrder.DataArea[0].serviceOrderLine[i].jobDescription;
                            objService.SegmentType = objOrder.DataArea[0].serviceOrderLine[i].serviceSegmentType;
                            objService.ServiceType = objOrder.DataArea[0].serviceOrderLine[i].serviceType;
                            // The response-wide total is copied onto every line, as in the other
                            // service mappings.
                            objService.TotalRecords = Convert.ToDouble(objOrder.DataArea[0].totalRecords);
                            objService.Manufacturer = objOrder.DataArea[0].serviceOrderLine[i].manufacturer;
                            objService.LineStatus = objOrder.DataArea[0].serviceOrderLine[i].serviceStatus;
                            objService.Amount = Convert.ToDouble(objOrder.DataArea[0].serviceOrderLine[i].serviceActualAmount);
                            objService.Tax = Convert.ToDouble(objOrder.DataArea[0].serviceOrderLine[i].serviceActualTaxAmount);
                            objService.CustomerUnit = objOrder.DataArea[0].serviceOrderLine[i].customerUnit;
                            objService.Total = Convert.ToDouble(objOrder.DataArea[0].serviceOrderLine[i].serviceActualTotal);
                            objService.ComponentCode = objOrder.DataArea[0].serviceOrderLine[i].componentCode;
                            lstServiceLines.Add(objService);
                        }
                    }
                }
                else
                {
                    DataSet dsServiceLines = null;

                    // otherwise call orders data class and bind database values
                    if (CustData == null)
                        CustData = new CustomerData.Customer();

                    // The query receives only the order number and company list, so paging and
                    // filtering are not applied on this path.
                    dsServiceLines = CustData.GetServiceOrderHistoryLines(ordernumber, companylist);

                    if (dsServiceLines != null && dsServiceLines.Tables.Count > 0)
                    {

                        // Rows are added straight into the list created at the start, so an empty
                        // table leaves it empty.
                        for (int i = 0; i < dsServiceLines.Tables[0].Rows.Count; i++)
                        {
                            objService = new ServiceLines();
                            objService.JobDescription = dsServiceLines.Tables[0].Rows[i]["JobDescription"].ToString();
                            objService.ComponentCode = dsServiceLines.Tables[0].Rows[i]["ComponentCode"].ToString();
                            objService.CustomerUnit = dsServiceLines.Tables[0].Rows[i]["CustomerUnit"].ToString();
                            objService.Model = dsServiceLines.Tables[0].Rows[i]["ModelCode"].ToString();
                            objService.Manufacturer = dsServiceLines.Tables[0].Rows[i]["Manufacturer"].ToString();
                            objService.ServiceType = dsServiceLines.Tables[0].Rows[i]["ServiceType"].ToString();
                            objService.SegmentType = dsServiceLines.Tables[0].Rows[i]["SegmentType"].ToString();
                            objService.SerialNo = dsServiceLines.Tables[0].Rows[i]["SerialNo"].ToString();
                            objService.StockNo = dsServiceLines.Tables[0].Rows[i]["UnitNo"].ToString();
                            objService.Amount = Convert.ToDouble(dsServiceLines.Tables[0].Rows[i]["Amount"].ToString());
                            objService.Tax = Convert.ToDouble(dsServiceLines.Tables[0].Rows[i]["Tax"].ToString());
                            objService.Total = Convert.ToDouble(dsServiceLines.Tables[0].Rows[i]["Total"].ToString());
                            objService.LineStatus = dsServiceLines.Tables[0].Rows[i]["Status"].ToString();

                            // Whether a repeated row is dropped depends on how ServiceLines
                            // defines Equals, because every object here is new.
                            if (!lstServiceLines.Contains(objService))
                                lstServiceLines.Add(objService);
                        }
                    }
                }
            }
            catch (Exception dbException)
            {
                //Added for CATCH-ALL Exception handling
                TraceUtils.TraceError(dbException.Message);
                // The traced message is all that is logged; the rethrown exception keeps its
                // original type and stack trace.
                throw;
            }
            TraceUtils.TraceMethodExit("GetServiceOrderHistoryLines_CustomerTransactionManager");
            return lstServiceLines;
        }

        /// <summary>
        /// method to get the equipment history lines
        /// </summary>
        /// <param name="ordernumber">sales order number</param>
        /// <returns>equipment order history</returns>
        public List<EquipmentLines> GetEquipmentPendingSalesLines(string ordernumber,long pagestart,long rowcount,string sortby,string sortdirection,string serialnumber,string linestatus,string model,List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentPendingSalesLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // The list starts empty, so this method returns an empty list, not null, when no
            // equipment lines are found.
            List<EquipmentLines> lstEquipment = new List<EquipmentLines>();
            EquipmentLines objEquipment = null;
            DataSet dsEquipmentLines = null;

            try
            {
                // if boolean variable set as true call order CYRANIA
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    int len=0;

                    // The serial number, line status and model filters are passed only to this
                    // service call.
                    MELNELIN.eSales.ZensaTra.OrderLines.FetchEquipmentSalesOrderLinesResponseType objOrder = CustZensaTra.GetEquipmentOrderLines(ordernumber.Trim(),pagestart,rowcount,sortby,sortdirection,serialnumber,linestatus,model,companylist);

                    // Only the first DataArea entry is read, and a missing line array leaves the
                    // result as the empty list created above.
                    if (objOrder != null && objOrder.DataArea != null && objOrder.DataArea.Length > 0 && objOrder.DataArea[0].equipmentOrderLine != null)
                    {
                        lstEquipment = new List<EquipmentLines>();
                        len=objOrder.DataArea[0].equipmentOrderLine.Length;

                        for (int i = 0; i < len; i++)
                        {
                            objEquipment = new EquipmentLines();
                            objEquipment.Model = objOrder.DataArea[0].equipmentOrderLine[i].eqModelCode;
                            objEquipment.Tax = Convert.ToDouble(objOrder.DataArea[0].equipmentOrderLine[i].eqTaxAmount);
                            objEquipment.Total = Convert.ToDouble(objOrder.DataArea[0].equipmentOrderLine[i].eqTotalAmount);
                            // Each line carries the total record count for the whole response,
                            // which is independent of how many lines this page holds.
                            objEquipment.TotalRecords = Convert.ToDouble(objOrder.DataArea[0].totalRecords);
                            objEquipment.Manufacturer = objOrder.DataArea[0].equipmentOrderLine[i].eqManufacturer;
                            objEquipment.Amount = Convert.ToDouble(objOrder.DataArea[0].equipmentOrderLine[i].eqAmount);
                            objEquipment.LineStatus = objOrder.DataArea[0].equipmentOrderLine[i].eqStatus;
                            objEquipment.StockNo = objOrder.DataArea[0].equipmentOrderLine[i].eqUnitNumber;
                            objEquipment.UnitDescription = objOrder.DataArea[0].equipmentOrderLine[i].eqUnitDescription;
                            objEquipment.Model = objOrder.DataArea[0].equipmentOrderLine[i].eqModelCode;
                            objEquipment.SerialNo = objOrder.DataArea[0].equipmentOrderLine[i].eqSerialNumber;
                            // LineType, ChargeCode and Description are filled only on the service
                            // path; the database mapping below leaves them unset.
                            objEquipment.LineType = objOrder.DataArea[0].equipmentOrderLine[i].eqLineType;
                            objEquipment.ChargeCode = objOrder.DataArea[0].equipmentOrderLine[i].eqChargeCode;
                            objEquipment.Description = objOrder.DataArea[0].equipmentOrderLine[i].eqChargeDesc;
                            lstEquipment.Add(objEquipment);
                        }
                    }
                }
                else
                {
                    // otherwise call orders data class and bind database values
                    if (CustData == null)
                        CustData = new CustomerData.Customer();


                    // The database path reads the equipment history query, and no status filter is
                    // applied afterwards, unlike the parts and rental pending methods, which
                    // filter rows by status.
                    dsEquipmentLines = CustData.GetEquipmentOrderHistoryLines(ordernumber, companylist);

                    if (dsEquipmentLines != null && dsEquipmentLines.Tables.Count > 0)
                    {
                        foreach (DataRow row in dsEquipmentLines.Tables[0].Rows)
                        {
                            objEquipment = new EquipmentLines();
                            objEquipment.Model = row["ModelCode"].ToString();
                            objEquipment.Manufacturer = row["Manufacturer"].ToString();
                            objEquipment.StockNo = row["UnitNo"].ToString();
                            objEquipment.SerialNo = row["SerialNo"].ToString();
                            objEquipment.Amount = Convert.ToDouble(row["Amount"].ToString());
                            objEquipment.Tax = Convert.ToDouble(row["Tax"].ToString());
                            objEquipment.Total = Convert.ToDouble(row["Total"].ToString());

                            // Duplicates are detected with EquipmentLines' Equals; with reference
                            // equality every row is added.
                            if (!lstEquipment.Contains(objEquipment))
                                lstEquipment.Add(objEquipment);
                        }
                    }
                }
            }
            catch (Exception dbException)
            {
                //Added for CATCH-ALL Exception handling
                TraceUtils.TraceError(dbException.Message);
                // Only the message is traced before the original exception is rethrown; the exit
                // trace is skipped.
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentPendingSalesLines_CustomerTransactionManager");
            return lstEquipment;
        }

        public List<PartsLines> GetPartsPendingSalesLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection,string itemcode,string linestatus,List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsPendingSalesLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // The list starts empty, so a response without lines or a DataSet without tables gives
            // an empty list rather than null.
            List<PartsLines> lstPartsLines = new List<PartsLines>();
            PartsLines objPart = null;
            DataSet dsPartsOrderHistory = null;
            // This holds the normalised status of the current row and is overwritten on each pass
            // of the loop below.
            string strLineStatus = string.Empty;
            try
            {
                //if boolean variable set as true call order CYRANIA
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    int len=0;

                    // This is the same service call and mapping as in GetPartsOrderHistoryLines.
                    // On this path, any narrowing to pending lines depends on the linestatus
                    // argument sent to the service; no status check is made here.
                    MELNELIN.eSales.ZensaTra.OrderLines.FetchPartSalesOrderLinesResponseType objOrder = CustZensaTra.GetPartOrderLines(ordernumber.Trim(), pagestart, rowcount, sortby, sortdirection, itemcode,linestatus,companylist);

                    if (objOrder != null && objOrder.DataArea != null && objOrder.DataArea.Length > 0 && objOrder.DataArea[0].partOrderLine != null)
                    {

                        lstPartsLines = new List<PartsLines>();
                        len=objOrder.DataArea[0].partOrderLine.Length;

                        for (int i = 0; i < len; i++)
                        {
                            objPart = new PartsLines();
                            objPart.Amount = Convert.ToDouble(objOrder.DataArea[0].partOrderLine[i].amount);
                            objPart.Unit = objOrder.DataArea[0].partOrderLine[i].unitOfMeasure;
                            objPart.Tax = Convert.ToDouble(objOrder.DataArea[0].partOrderLine[i].taxAmount);
                            objPart.Total = Convert.ToDouble(objOrder.DataArea[0].partOrderLine[i].totalAmount);
                            objPart.PartNo = objOrder.DataArea[0].partOrderLine[i].itemCode;
                            objPart.LineStatus = objOrder.DataArea[0].partOrderLine[i].status;
                            objPart.Quantity = Convert.ToInt32(objOrder.DataArea[0].partOrderLine[i].orderedQuantity);
                            // Every line carries the same response-wide total, so the count
                            // reflects the service's result, not the page size.
                            objPart.TotalRecords = Convert.ToDouble(objOrder.DataArea[0].totalRecords);
                            lstPartsLines.Add(objPart);
                        }
                    }
                }
                else
                {
                    // otherwise call orders data class and bind database values
                    if (CustData == null)
                        CustData = new CustomerData.Customer();

                    // This reads the same parts history query as GetPartsOrderHistoryLines and
                    // narrows it to pending rows in the loop below.
                    dsPartsOrderHistory = CustData.GetPartsOrderHistoryLines(ordernumber,companylist);

                    if (dsPartsOrderHistory != null && dsPartsOrderHistory.Tables.Count > 0)
                    {
                        foreach (DataRow row in dsPartsOrderHistory.Tables[0].Rows)
                        {
                            // The status is trimmed and lower-cased before comparing, so " Picked
                            // " becomes "picked" and matches. ToLower follows the current culture.
                            strLineStatus = row["Status"].ToString().Trim().ToLower();
                            // Only picked, topicked and backordered rows are kept. A row with any
                            // other status, such as "Delivered", is skipped before its numeric
                            // columns are converted, so a DBNull in those columns cannot throw for
                            // skipped rows.
                            if (strLineStatus == "picked" || strLineStatus == "topicked" || strLineStatus == "backordered")
                            {
                                objPart = new PartsLines();
                                objPart.PartNo = row["PartCode"].ToString();
                                objPart.Quantity = Convert.ToInt32(row["DeliveredQuantity"].ToString());
                                objPart.Unit = row["Unit"].ToString();
                                objPart.Amount = Convert.ToDouble(row["Amount"].ToString());
                                objPart.Tax = Convert.ToDouble(row["Tax"].ToString());
                                objPart.Total = Convert.ToDouble(row["Total"].ToString());
                                // The stored status is the original column text, not the trimmed
                                // lower-case form used for the test.
                                objPart.LineStatus = row["Status"].ToString();

                                // Whether a repeated row is dropped depends on PartsLines' Equals,
                                // since each object is newly built.
                                if (!lstPartsLines.Contains(objPart))
                                    lstPartsLines.Add(objPart);
                            }
                        }
                    }
                }

            }

            catch (Exception dbException)
            {
                //Added for CATCH-ALL Exception handling
                TraceUtils.TraceError(dbException.Message);
                // The original exception is rethrown after its message is traced, and the method
                // exit is not traced.
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsPendingSalesLines_CustomerTransactionManager");
            return lstPartsLines;
        }

        public List<RentalLines> GetRentalPendingSalesLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection,string serialnumber, string linestatus, string model, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalPendingSalesLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // The list starts empty, so this method returns an empty list, not null, when nothing
            // is found or every row is filtered out.
            List<RentalLines> lstRentalLines = new List<RentalLines>();
            RentalLines objRentalLines = null;
            DataSet dsRentalLineHistory = null;
            // This holds the normalised status of the current database row and is rewritten for
            // each row.
            string strLineStatus = string.Empty;
            try
            {
                // if boolean variable set as true call order CYRANIA
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    int len=0;
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();

                    // The serial number, line status and model filters reach only this service
                    // call. Nothing on this path narrows the returned lines further.
                    MELNELIN.eSales.ZensaTra.OrderLines.FetchRentalContractLinesResponseType objOrder = CustZensaTra.GetRentalContractLines(ordernumber.Trim(),pagestart,rowcount,sortby,sortdirection,serialnumber,linestatus,model,companylist);
                    
                    if (objOrder != null && objOrder.DataArea != null && objOrder.DataArea.Length > 0 && objOrder.DataArea[0].rentalContractLine != null)
                    {

                        lstRentalLines = new List<RentalLines>();
                        len=objOrder.DataArea[0].rentalContractLine.Length;

                        for (int i = 0; i < len; i++)
                        {
                            objRentalLines = new RentalLines();
                            objRentalLines.StockNo = objOrder.DataArea[0].rentalContractLine[i].rentalUnitNumber;
                            objRentalLines.UnitDescription = objOrder.DataArea[0].rentalContractLine[i].rentalUnitDescription;
                            objRentalLines.Model = objOrder.DataArea[0].rentalContractLine[i].rentalModelCode;
                            objRentalLines.Manufacturer = objOrder.DataArea[0].rentalContractLine[i].rentalModelDescription;

                            // As in the rental history mapping, a null or empty start date becomes
                            // null; only non-empty text is converted, and it throws if it is not a
                            // date.
                            if (objOrder.DataArea[0].rentalContractLine[i].rentalStartDate != null && objOrder.DataArea[0].rentalContractLine[i].rentalStartDate != string.Empty)
                                objRentalLines.PlannedDeliveryDate = Convert.ToDateTime(objOrder.DataArea[0].rentalContractLine[i].rentalStartDate);
                            else
                                objRentalLines.PlannedDeliveryDate = null;

                            objRentalLines.Tax = Convert.ToDouble(objOrder.DataArea[0].rentalContractLine[i].rentalTaxAmount);
                            objRentalLines.Total = Convert.ToDouble(objOrder.DataArea[0].rentalContractLine[i].rentalTotalAmount);
                            objRentalLines.Amount = Convert.ToDouble(objOrder.DataArea[0].rentalContractLine[i].rentalAmount);
                            objRentalLines.Insurance = Convert.ToDouble(objOrder.DataArea[0].rentalContractLine[i].rentalInsurance);
                            objRentalLines.LineStatus = objOrder.DataArea[0].rentalContractLine[i].rentalStatus;
                            objRentalLines.SerialNo = objOrder.DataArea[0].rentalContractLine[i].rentalSerialNumber;
                            objRentalLines.ItemType = objOrder.DataArea[0].rentalContractLine[i].rentalLineType;
                            objRentalLines.ChargeCode = objOrder.DataArea[0].rentalContractLine[i].rentalChargeCode;
                            objRentalLines.Description = objOrder.DataArea[0].rentalContractLine[i].rentalChargeDesc;
                            // Every line carries the response-wide total record count.
                            objRentalLines.TotalRecords = Convert.ToDouble(objOrder.DataArea[0].totalRecords);
                            lstRentalLines.Add(objRentalLines);
                           



                        }
                    }
                }
                else
                {
                    // otherwise call orders data class and bind database values
                    if (CustData == null)
                        CustData = new CustomerData.Customer();
                    // This reads the same rental history query as GetRentalOrderHistoryLines and
                    // keeps only pending rows in the loop below.
                    dsRentalLineHistory = CustData.GetRentalOrderHistoryLines(ordernumber, companylist);

                    if (dsRentalLineHistory != null && dsRentalLineHistory.Tables.Count > 0)
                    {
                        foreach (DataRow row in dsRentalLineHistory.Tables[0].Rows)
                        {
                            // The status is trimmed and lower-cased, so " Linked To Delivered "
                            // becomes "linked to delivered" before the comparison.
                            strLineStatus = row["Status"].ToString().Trim().ToLower();
                            // Only open, active and linked to delivered rows are kept. A row with
                            // any other status, such as "closed", is skipped before its date and
                            // numeric columns are converted.
                            if (strLineStatus == "open" || strLineStatus == "active" || strLineStatus == "linked to delivered")
                            {
                                objRentalLines = new RentalLines();
                                objRentalLines.Model = row["ModelCode"].ToString();
                                objRentalLines.Manufacturer = row["Manufacturer"].ToString();
                                // For kept rows, a DBNull delivery date becomes an empty string
                                // and Convert.ToDateTime throws FormatException, which ends the
                                // call.
                                objRentalLines.PlannedDeliveryDate = Convert.ToDateTime(row["PlannedDeliveryDate"].ToString());
                                objRentalLines.SerialNo = row["SerialNo"].ToString();
                                objRentalLines.StockNo = row["UnitNo"].ToString();
                                objRentalLines.Amount = Convert.ToDouble(row["Amount"].ToString());
                                objRentalLines.Tax = Convert.ToDouble(row["Tax"].ToString());
                                objRentalLines.Total = Convert.ToDouble(row["Total"].ToString());
                                objRentalLines.Insurance = Convert.ToDouble(row["Insurance"].ToString());
                                objRentalLines.LineStatus = row["Status"].ToString();

                                // Duplicate removal relies on RentalLines' Equals; with reference
                                // equality every kept row is added.
                                if (!lstRentalLines.Contains(objRentalLines))
                                    lstRentalLines.Add(objRentalLines);
                            }

                        }
                    }
                }
            }

            catch (Exception dbException)
            {
                //Added for CATCH-ALL Exception handling
                TraceUtils.TraceError(dbException.Message);
                // Only the message is traced, then the original exception is rethrown with its
                // stack trace.
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalPendingSalesLines_CustomerTransactionManager");
            return lstRentalLines;
        }
    }
}
