/*
 * Builds the line lists for a customer's service quote and for its equipment, parts, rental and
 * service orders, as ServiceLines, EquipmentLines, PartsLines and RentalLines objects. Each method
 * reads the CYRANIAIntegration setting and takes one of two paths. One path calls the SEL.Customer
 * service client with paging, sorting and filter arguments and copies fields from the first
 * DataArea entry of the response. The other calls the MELNELIN.Customer.Data.Customer data layer
 * with only the number and the company list, then maps the first table's rows by column name. Both
 * clients sit in the CustZensaTra and CustData fields, which the whole partial class shares and
 * which are created on first use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.User.Business;
using MELNELIN.eSales.Entities;
using MELNELIN.eSales.Utilities;
using SEL =MELNELIN.eSales.ZensaTra;
namespace MELNELIN.Customer.Business
{
    public partial class CustomerTransactionManager
    {
        /// <summary>
        /// Returns the lines of one service quote. In the service branch the paging, sort, unit and
        /// model arguments reach the service. The data branch passes only the quote number and the
        /// companies, so those arguments have no effect there. When no lines are found the result
        /// is an empty list, never null.
        /// </summary>
        public List<ServiceLines> GetServiceOpenQuoteLines(string quotenumber, long pagestart, long rowcount, string sortby, string sortdirection, string unitnumber, string model,List<string> companylist)
        {
            // Entry and exit traces are labelled with the method name plus a class suffix. The
            // exit trace is only written when the call succeeds.
            TraceUtils.TraceMethodEntry("GetServiceOpenQuoteLines_CustomerTransactionManager");
            // companylist is read here, before the try block. A null list therefore throws
            // NullReferenceException from ToArray, and the error trace in the catch below is not
            // written.
            TraceUtils.TraceInformation("Parameters - quotenumber:" + quotenumber + Environment.NewLine
            + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);

            // Starts empty, so a response without a DataArea, or a DataSet without tables, still
            // yields an empty list.
            List<ServiceLines> serviceopenquotelines = new List<ServiceLines>();
            ServiceLines serviceitem = null;
            DataSet ds = null;
            SEL.QuoteLines.GetServiceQuoteLinesResponseType response = null;
            try
            {
                // The setting is read again on every call and chooses the source for this call
                // only. When it is text, "true" in any letter case selects the service client and
                // "false" selects the data layer. A null converts to false. Other text throws
                // FormatException, which the catch traces and rethrows.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    // CustZensaTra is shared with the other methods of this partial class. The
                    // first call to reach this branch creates it, and later calls reuse that
                    // instance.
                    if (CustZensaTra == null)
                        CustZensaTra = new SEL.Customer();
                    int Count = 0;

                    // Unlike the order methods, the quote number is passed without Trim, so any
                    // surrounding spaces reach the service as given.
                    response = CustZensaTra.GetServiceQuoteLines(quotenumber, pagestart,
                        rowcount, sortby, sortdirection, unitnumber, model, companylist);

                    // Only the first DataArea entry is read, and further entries are ignored. Each
                    // link of this chain is checked, so a missing piece gives an empty list
                    // instead of an exception.
                    if (response != null && response.DataArea != null && response.DataArea.Length > 0 && response.DataArea[0].serviceQuoteLine!=null)
                    {
                        serviceopenquotelines = new List<ServiceLines>();
                        Count = response.DataArea[0].serviceQuoteLine.Length;
                        for (int i = 0; i < Count; i++)
                        {

                            serviceitem = new ServiceLines();
                            serviceitem.JobDescription = response.DataArea[0].serviceQuoteLine[i].serviceJobDescription;
                            serviceitem.ComponentCode = response.DataArea[0].serviceQuoteLine[i].serviceComponentCode;
                            serviceitem.Manufacturer = response.DataArea[0].serviceQuoteLine[i].serviceManufacturer;
                            serviceitem.CustomerUnit = response.DataArea[0].serviceQuoteLine[i].serviceCustomerUnit;
                            serviceitem.SerialNo = response.DataArea[0].serviceQuoteLine[i].serviceSerialNumber;
                            serviceitem.StockNo = response.DataArea[0].serviceQuoteLine[i].serviceUnitNumber;
                            serviceitem.UnitDescription = response.DataArea[0].serviceQuoteLine[i].serviceUnitDescription;
                            serviceitem.SegmentType = response.DataArea[0].serviceQuoteLine[i].serviceSegmentType;
                            serviceitem.Model = response.DataArea[0].serviceQuoteLine[i].serviceModelCode;
                            serviceitem.Amount = Convert.ToDouble(response.DataArea[0].serviceQuoteLine[i].serviceAmount);
                            serviceitem.Tax = Convert.ToDouble(response.DataArea[0].serviceQuoteLine[i].serviceTaxAmount);
                            serviceitem.Total = Convert.ToDouble(response.DataArea[0].serviceQuoteLine[i].serviceTotalAmount);
                            serviceitem.ServiceType = response.DataArea[0].serviceQuoteLine[i].serviceType;
                            serviceitem.LineStatus = response.DataArea[0].serviceQuoteLine[i].serviceStatus;
                            serviceitem.SegmentNo=(response.DataArea[0].serviceQuoteLine[i].serviceSegmentNumber);
                            // The query's overall record count, not the number of lines on this
                            // page, is copied onto every line so the caller can size its pager.
                            // For example, a page of 10 lines with totalRecords 57 gives ten items
                            // that each carry 57.
                            serviceitem.TotalRecords = Convert.ToDouble(response.DataArea[0].totalRecords);

                            // Lines are added in the order the service returned them. The
                            // duplicate check used in the data branch is not applied here.
                            serviceopenquotelines.Add(serviceitem);
                        }
                    }

                }
                else
                {
                    // CustData is shared and created lazily in the same way as CustZensaTra.
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    // Only the quote number and companies are sent, so paging, sorting and filters
                    // are not applied and every matching row comes back.
                    ds = CustData.GetServiceOpenQuoteLines(quotenumber,companylist);

                    // Only the first table of the DataSet is read, and a DataSet with no tables
                    // gives an empty list.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // This branch does not set SegmentNo, UnitDescription, LineStatus or
                            // TotalRecords, so those keep their default values.
                            serviceitem = new ServiceLines();
                            // Columns are read by name, and a missing column throws
                            // ArgumentException. A DBNull text column becomes an empty string
                            // through ToString.
                            serviceitem.JobDescription = ds.Tables[0].Rows[i]["JobDescription"].ToString();
                            serviceitem.ComponentCode = ds.Tables[0].Rows[i]["ComponentCode"].ToString();
                            serviceitem.ServiceType = ds.Tables[0].Rows[i]["ServiceType"].ToString();
                            serviceitem.SegmentType = ds.Tables[0].Rows[i]["SegmentType"].ToString();
                            serviceitem.Model = ds.Tables[0].Rows[i]["Model"].ToString();
                            serviceitem.Manufacturer = ds.Tables[0].Rows[i]["Manufacturer"].ToString();
                            serviceitem.CustomerUnit = ds.Tables[0].Rows[i]["CustomerUnit"].ToString();
                            serviceitem.StockNo = ds.Tables[0].Rows[i]["UnitNo"].ToString();
                            serviceitem.SerialNo = ds.Tables[0].Rows[i]["SerialNo"].ToString();
                            serviceitem.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            serviceitem.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            serviceitem.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            // List.Contains compares using ServiceLines' Equals. A row is skipped
                            // only when that Equals reports it equal to a line already added.
                            if (!serviceopenquotelines.Contains(serviceitem))
                                serviceopenquotelines.Add(serviceitem);
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                // Only the exception message is traced. The bare throw then rethrows the same
                // exception with its original stack trace.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetServiceOpenQuoteLines_CustomerTransactionManager");
            return serviceopenquotelines;

        }

        /// <summary>
        /// Returns the lines of one equipment sales order, built the same way as the quote lines
        /// but from the equipment order operations. When nothing is found the result is an empty
        /// list.
        /// </summary>
        public List<EquipmentLines> GetEquipmentRecentSalesLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection, string serialnumber, string linestatus, string model,List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentRecentSalesLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine
            + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);

            List<EquipmentLines> equipmentrecentsaleslines = new List<EquipmentLines>();
            EquipmentLines linesitem = null;
            DataSet ds = null;
          
            SEL.OrderLines.FetchEquipmentSalesOrderLinesResponseType response = null;
            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new SEL.Customer();
                    int Count = 0;

                    // The order number is trimmed before the call. A null order number therefore
                    // throws NullReferenceException inside the try, where it is traced and
                    // rethrown.
                    response = CustZensaTra.GetEquipmentOrderLines(ordernumber.Trim(), pagestart,
                        rowcount, sortby, sortdirection, serialnumber, linestatus, model, companylist);

                    // Same guard as the other service branches. A response without
                    // equipmentOrderLine gives an empty list.
                    if (response != null && response.DataArea != null && response.DataArea.Length > 0 &&response.DataArea[0].equipmentOrderLine!=null)
                    {
                        equipmentrecentsaleslines = new List<EquipmentLines>();
                        Count = response.DataArea[0].equipmentOrderLine.Length;
                        for (int i = 0; i < Count; i++)
                        {
                            linesitem = new EquipmentLines();
                            linesitem.Model = response.DataArea[0].equipmentOrderLine[i].eqModelCode;
                            linesitem.Tax = Convert.ToDouble(response.DataArea[0].equipmentOrderLine[i].eqTaxAmount);
                            linesitem.Total = Convert.ToDouble(response.DataArea[0].equipmentOrderLine[i].eqTotalAmount);
                            linesitem.TotalRecords = Convert.ToDouble(response.DataArea[0].totalRecords);
                            linesitem.Manufacturer = response.DataArea[0].equipmentOrderLine[i].eqManufacturer;
                            linesitem.Amount = Convert.ToDouble(response.DataArea[0].equipmentOrderLine[i].eqAmount);
                            linesitem.LineStatus = response.DataArea[0].equipmentOrderLine[i].eqStatus;
                            linesitem.StockNo = response.DataArea[0].equipmentOrderLine[i].eqUnitNumber;
                            linesitem.UnitDescription = response.DataArea[0].equipmentOrderLine[i].eqUnitDescription;
                            linesitem.Model = response.DataArea[0].equipmentOrderLine[i].eqModelCode;
                            linesitem.SerialNo = response.DataArea[0].equipmentOrderLine[i].eqSerialNumber;
                            // LineType, ChargeCode and Description come only from the service. The
                            // data branch leaves them unset, along with UnitDescription,
                            // LineStatus and TotalRecords.
                            linesitem.LineType = response.DataArea[0].equipmentOrderLine[i].eqLineType;
                            linesitem.ChargeCode = response.DataArea[0].equipmentOrderLine[i].eqChargeCode;
                            linesitem.Description = response.DataArea[0].equipmentOrderLine[i].eqChargeDesc;
                            equipmentrecentsaleslines.Add(linesitem);
                        }
                    }

                }
                else
                {
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    // This is the same data-layer call that GetEquipmentOrderHistoryLines in this
                    // class makes, so both methods map identical rows in this branch.
                    ds = CustData.GetEquipmentOrderHistoryLines(ordernumber,companylist);

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            linesitem = new EquipmentLines();
                            linesitem.Model = ds.Tables[0].Rows[i]["ModelCode"].ToString();
                            linesitem.Manufacturer = ds.Tables[0].Rows[i]["Manufacturer"].ToString();
                            linesitem.StockNo = ds.Tables[0].Rows[i]["UnitNo"].ToString();
                            linesitem.SerialNo = ds.Tables[0].Rows[i]["SerialNo"].ToString();
                            linesitem.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            linesitem.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            linesitem.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            // Uses the same Equals-based duplicate check as the other data
                            // branches.
                            if (!equipmentrecentsaleslines.Contains(linesitem))
                                equipmentrecentsaleslines.Add(linesitem);
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentRecentSalesLines_CustomerTransactionManager");
            return equipmentrecentsaleslines;

        }

        /// <summary>
        /// Returns the lines of one parts sales order. The service branch can filter by item code
        /// and line status. The data branch ignores those arguments and the paging arguments too.
        /// </summary>
        public List<PartsLines> GetPartsRecentSalesLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection, string itemcode, string linestatus, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsRecentSalesLines");
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine
            + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);

            List<PartsLines> partslines = new List<PartsLines>();
            PartsLines linesitem = null;
            DataSet ds = null;
            SEL.OrderLines.FetchPartSalesOrderLinesResponseType response = null;
            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new SEL.Customer();
                    int Count = 0;

                    // Trimmed like the other order numbers, so a null value throws inside the try.
                    response = CustZensaTra.GetPartOrderLines(ordernumber.Trim(), pagestart,
                       rowcount, sortby, sortdirection, itemcode, linestatus, companylist);

                    if (response != null && response.DataArea != null && response.DataArea.Length > 0 && response.DataArea[0].partOrderLine!=null)
                    {
                        partslines = new List<PartsLines>();
                        Count = response.DataArea[0].partOrderLine.Length;
                        for (int i = 0; i < Count; i++)
                        {

                            linesitem = new PartsLines();
                            linesitem.Amount = Convert.ToDouble(response.DataArea[0].partOrderLine[i].amount);
                            linesitem.Unit = response.DataArea[0].partOrderLine[i].unitOfMeasure;
                            linesitem.Tax = Convert.ToDouble(response.DataArea[0].partOrderLine[i].taxAmount);
                            linesitem.Total = Convert.ToDouble(response.DataArea[0].partOrderLine[i].totalAmount);
                            linesitem.PartNo = response.DataArea[0].partOrderLine[i].itemCode;
                            linesitem.LineStatus = response.DataArea[0].partOrderLine[i].status;
                            // Quantity is converted to Int32 from the ordered quantity. If the
                            // value is text, "3" gives 3, while "3.0" or "3.5" throws
                            // FormatException.
                            linesitem.Quantity = Convert.ToInt32(response.DataArea[0].partOrderLine[i].orderedQuantity);
                            linesitem.TotalRecords = Convert.ToDouble(response.DataArea[0].totalRecords);
                            partslines.Add(linesitem);
                        }
                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    ds = CustData.GetPartsOrderHistoryLines(ordernumber,companylist);

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            linesitem = new PartsLines();
                            linesitem.PartNo = ds.Tables[0].Rows[i]["PartCode"].ToString();
                            // This branch fills Quantity from the DeliveredQuantity column,
                            // whereas the service branch uses the ordered quantity. The same order
                            // can therefore show different quantities depending on the setting. A
                            // DBNull here becomes an empty string and throws FormatException.
                            linesitem.Quantity = Convert.ToInt32(ds.Tables[0].Rows[i]["DeliveredQuantity"].ToString());
                            linesitem.Unit = ds.Tables[0].Rows[i]["Unit"].ToString();
                            linesitem.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            linesitem.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            linesitem.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            linesitem.LineStatus = ds.Tables[0].Rows[i]["Status"].ToString();
                            // TotalRecords is not set in this branch, so a caller paging on it
                            // sees the default value.
                            if (!partslines.Contains(linesitem))
                                partslines.Add(linesitem);
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsRecentSalesLines_CustomerTransactionManager");
            return partslines;

        }

        /// <summary>
        /// Returns the lines of one rental contract. Besides the usual amounts, it carries
        /// insurance and a planned delivery date.
        /// </summary>
        public List<RentalLines> GetRentalRecentSalesLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection, string serialnumber, string linestatus, string model, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalRecentSalesLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - quoteno:" + ordernumber + Environment.NewLine
            + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);

            List<RentalLines> rentalsaleslines = new List<RentalLines>();
            RentalLines linesitem = null;
            DataSet ds = null;
            SEL.OrderLines.FetchRentalContractLinesResponseType response = null;
            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    
                    int Count = 0;
                    if (CustZensaTra == null)
                        CustZensaTra = new SEL.Customer();
                    // The contract number is trimmed, and the serial number, line status and model
                    // filters are passed only to the service.
                    response = CustZensaTra.GetRentalContractLines(ordernumber.Trim(), pagestart,
                        rowcount, sortby, sortdirection, serialnumber, linestatus, model, companylist);

                    if (response != null && response.DataArea != null && response.DataArea.Length > 0 && response.DataArea[0].rentalContractLine!=null)
                    {
                        rentalsaleslines = new List<RentalLines>();
                        Count = response.DataArea[0].rentalContractLine.Length;
                        for (int i = 0; i < Count; i++)
                        {

                            linesitem = new RentalLines();

                            linesitem.StockNo = response.DataArea[0].rentalContractLine[i].rentalUnitNumber;
                            linesitem.UnitDescription = response.DataArea[0].rentalContractLine[i].rentalUnitDescription;
                            linesitem.Model = response.DataArea[0].rentalContractLine[i].rentalModelCode;
                            // Manufacturer is filled from the service's model description field,
                            // while the data branch reads a Manufacturer column.
                            linesitem.Manufacturer = response.DataArea[0].rentalContractLine[i].rentalModelDescription;
                            // The delivery date decides whether it is parsed. If the
                            // delivery date is empty, PlannedDeliveryDate is set to null. Otherwise
                            // the delivery date text is parsed, and a null string there becomes
                            // DateTime.MinValue while any unparseable text throws.
                            if (response.DataArea[0].rentalContractLine[i].rentalPlannedDeliveryDate != string.Empty)
                                linesitem.PlannedDeliveryDate = Convert.ToDateTime(response.DataArea[0].rentalContractLine[i].rentalPlannedDeliveryDate);
                            else
                                linesitem.PlannedDeliveryDate = null;
                            linesitem.Tax = Convert.ToDouble(response.DataArea[0].rentalContractLine[i].rentalTaxAmount);
                            linesitem.Total = Convert.ToDouble(response.DataArea[0].rentalContractLine[i].rentalTotalAmount);
                            linesitem.Amount = Convert.ToDouble(response.DataArea[0].rentalContractLine[i].rentalAmount);
                            // Insurance is converted like the other amounts and is set by both
                            // branches.
                            linesitem.Insurance = Convert.ToDouble(response.DataArea[0].rentalContractLine[i].rentalInsurance);
                            linesitem.ChargeCode = response.DataArea[0].rentalContractLine[i].rentalChargeCode;
                            linesitem.Description = response.DataArea[0].rentalContractLine[i].rentalChargeDesc;
                            linesitem.LineStatus = response.DataArea[0].rentalContractLine[i].rentalStatus;
                            linesitem.TotalRecords = Convert.ToDouble(response.DataArea[0].totalRecords);
                            linesitem.SerialNo = response.DataArea[0].rentalContractLine[i].rentalSerialNumber;
                            // The service's line type is stored in ItemType here, whereas
                            // equipment lines store it in LineType.
                            linesitem.ItemType = response.DataArea[0].rentalContractLine[i].rentalLineType;
                            rentalsaleslines.Add(linesitem);
                        }
                    }

                }
                else
                {
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    ds = CustData.GetRentalOrderHistoryLines(ordernumber,companylist);

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {

                            linesitem = new RentalLines();

                            linesitem.Model = ds.Tables[0].Rows[i]["ModelCode"].ToString();
                            linesitem.Manufacturer = ds.Tables[0].Rows[i]["Manufacturer"].ToString();
                            // Here the date is always parsed. A DBNull column becomes an empty
                            // string and Convert.ToDateTime throws FormatException, so a row
                            // without a planned delivery date fails the call. The service branch
                            // instead stores null for an empty date.
                            linesitem.PlannedDeliveryDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["PlannedDeliveryDate"].ToString());
                            linesitem.SerialNo = ds.Tables[0].Rows[i]["SerialNo"].ToString();
                            linesitem.StockNo = ds.Tables[0].Rows[i]["UnitNo"].ToString();
                            linesitem.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            linesitem.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            linesitem.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            // A DBNull Insurance fails the call in the same way as a null amount.
                            linesitem.Insurance = Convert.ToDouble(ds.Tables[0].Rows[i]["Insurance"].ToString());
                            linesitem.LineStatus = ds.Tables[0].Rows[i]["Status"].ToString();
                            if (!rentalsaleslines.Contains(linesitem))
                                rentalsaleslines.Add(linesitem);
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalRecentSalesLines_CustomerTransactionManager");
            return rentalsaleslines;

        }

        /// <summary>
        /// Returns the lines of one service order. The filters and paging only reach the service
        /// branch, as in the other order methods.
        /// </summary>
        public List<ServiceLines> GetServiceRecentSalesLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection,
                                                              string serialnumber, string linestatus, string model, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetServiceRecentSalesLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine
            + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);

            List<ServiceLines> serviceorderlines = new List<ServiceLines>();
            ServiceLines serviceitem = null;
            DataSet ds = null;
            SEL.OrderLines.FetchServiceOrderLinesResponseType response = null;
            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    int Count = 0;
                    if (CustZensaTra == null)
                        CustZensaTra = new SEL.Customer();
                    // Trimmed like the other order numbers, so a null value throws inside the try.
                    response = CustZensaTra.GetServiceOrderLines(ordernumber.Trim(), pagestart,
                        rowcount, sortby, sortdirection, serialnumber, linestatus, model, companylist);

                    if (response != null && response.DataArea != null && response.DataArea.Length > 0 && response.DataArea[0].serviceOrderLine!=null)
                    {
                        serviceorderlines = new List<ServiceLines>();
                        Count = response.DataArea[0].serviceOrderLine.Length;
                        for (int i = 0; i < Count; i++)
                        {

                            serviceitem = new ServiceLines();
                            // This branch sets no SerialNo, so it keeps its default value. The
                            // data branch reads it from the SerialNo column.
                            serviceitem.StockNo = response.DataArea[0].serviceOrderLine[i].serviceUnitNumber;
                            serviceitem.UnitDescription = response.DataArea[0].serviceOrderLine[i].serviceUnitDescription;
                            serviceitem.SegmentNo = response.DataArea[0].serviceOrderLine[i].segmentNumber;
                            serviceitem.Model = response.DataArea[0].serviceOrderLine[i].modelCode;
                            serviceitem.JobDescription = response.DataArea[0].serviceOrderLine[i].jobDescription;
                            serviceitem.SegmentType = response.DataArea[0].serviceOrderLine[i].serviceSegmentType;
                            serviceitem.ServiceType = response.DataArea[0].serviceOrderLine[i].serviceType;
                            serviceitem.TotalRecords = Convert.ToDouble(response.DataArea[0].totalRecords);
                            serviceitem.Manufacturer = response.DataArea[0].serviceOrderLine[i].manufacturer;
                            serviceitem.LineStatus = response.DataArea[0].serviceOrderLine[i].serviceStatus;
                            // Amount, Tax and Total come from the service's actual amounts and
                            // actual total, not from the plain amount fields that
                            // GetServiceOpenQuoteLines reads.
                            serviceitem.Amount = Convert.ToDouble(response.DataArea[0].serviceOrderLine[i].serviceActualAmount);
                            serviceitem.Tax = Convert.ToDouble(response.DataArea[0].serviceOrderLine[i].serviceActualTaxAmount);
                            serviceitem.CustomerUnit = response.DataArea[0].serviceOrderLine[i].customerUnit;
                            serviceitem.Total = Convert.ToDouble(response.DataArea[0].serviceOrderLine[i].serviceActualTotal);
                            serviceitem.ComponentCode = response.DataArea[0].serviceOrderLine[i].componentCode;
                            serviceorderlines.Add(serviceitem);
                        }
                    }

                }
                else
                {
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    // Only the order number and companies reach the data layer.
                    ds = CustData.GetServiceOrderHistoryLines(ordernumber,companylist);

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            serviceitem = new ServiceLines();
                            serviceitem.JobDescription = ds.Tables[0].Rows[i]["JobDescription"].ToString();
                            serviceitem.ComponentCode = ds.Tables[0].Rows[i]["ComponentCode"].ToString();
                            serviceitem.CustomerUnit = ds.Tables[0].Rows[i]["CustomerUnit"].ToString();
                            serviceitem.Model = ds.Tables[0].Rows[i]["ModelCode"].ToString();
                            serviceitem.Manufacturer = ds.Tables[0].Rows[i]["Manufacturer"].ToString();
                            serviceitem.ServiceType = ds.Tables[0].Rows[i]["ServiceType"].ToString();
                            serviceitem.SegmentType = ds.Tables[0].Rows[i]["SegmentType"].ToString();
                            serviceitem.SerialNo = ds.Tables[0].Rows[i]["SerialNo"].ToString();
                            serviceitem.StockNo = ds.Tables[0].Rows[i]["UnitNo"].ToString();
                            serviceitem.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            serviceitem.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            serviceitem.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            // Unlike the quote data branch, this one fills LineStatus from the
                            // Status column. SegmentNo, UnitDescription and TotalRecords stay
                            // unset.
                            serviceitem.LineStatus = ds.Tables[0].Rows[i]["Status"].ToString();
                            if (!serviceorderlines.Contains(serviceitem))
                                serviceorderlines.Add(serviceitem);
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetServiceRecentSalesLines_CustomerTransactionManager");
            return serviceorderlines;

        }


        /// <summary>
        /// Maps equipment order lines exactly as GetEquipmentRecentSalesLines does, except for the
        /// result when nothing is found. The list stays null unless the service returns line data
        /// or the DataSet has at least one table. Callers must therefore handle a null result.
        /// </summary>
        public List<EquipmentLines> GetEquipmentOrderHistoryLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection, string serialnumber, string linestatus, string model, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentOrderHistoryLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine
            + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);

            // For example, a response whose DataArea is empty, or a data layer that returns null,
            // leaves this null, and null is returned.
            List<EquipmentLines> equipmentorderlines = null;
            EquipmentLines linesitem = null;
            DataSet ds = null;
            SEL.OrderLines.FetchEquipmentSalesOrderLinesResponseType response = null;
            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new SEL.Customer();
                    int Count = 0;

                    response = CustZensaTra.GetEquipmentOrderLines(ordernumber.Trim(), pagestart,
                        rowcount, sortby, sortdirection, serialnumber, linestatus, model, companylist);

                    if (response != null && response.DataArea != null && response.DataArea.Length > 0 && response.DataArea[0].equipmentOrderLine!=null)
                    {
                        // Created only once the guard above passes, which is why a service
                        // response without lines returns null.
                        equipmentorderlines = new List<EquipmentLines>();
                        Count = response.DataArea[0].equipmentOrderLine.Length;
                        for (int i = 0; i < Count; i++)
                        {

                            linesitem = new EquipmentLines();
                            linesitem.Model = response.DataArea[0].equipmentOrderLine[i].eqModelCode;
                            linesitem.Tax = Convert.ToDouble(response.DataArea[0].equipmentOrderLine[i].eqTaxAmount);
                            linesitem.Total = Convert.ToDouble(response.DataArea[0].equipmentOrderLine[i].eqTotalAmount);
                            linesitem.TotalRecords = Convert.ToDouble(response.DataArea[0].totalRecords);
                            linesitem.Manufacturer = response.DataArea[0].equipmentOrderLine[i].eqManufacturer;
                            linesitem.Amount = Convert.ToDouble(response.DataArea[0].equipmentOrderLine[i].eqAmount);
                            linesitem.LineStatus = response.DataArea[0].equipmentOrderLine[i].eqStatus;
                            linesitem.StockNo = response.DataArea[0].equipmentOrderLine[i].eqUnitNumber;
                            linesitem.UnitDescription = response.DataArea[0].equipmentOrderLine[i].eqUnitDescription;
                            linesitem.Model = response.DataArea[0].equipmentOrderLine[i].eqModelCode;
                            linesitem.SerialNo = response.DataArea[0].equipmentOrderLine[i].eqSerialNumber;
                            linesitem.LineType = response.DataArea[0].equipmentOrderLine[i].eqLineType;
                            linesitem.ChargeCode = response.DataArea[0].equipmentOrderLine[i].eqChargeCode;
                            linesitem.Description = response.DataArea[0].equipmentOrderLine[i].eqChargeDesc;
                            equipmentorderlines.Add(linesitem);
                        }
                    }

                }
                else
                {
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    ds = CustData.GetEquipmentOrderHistoryLines(ordernumber,companylist);

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // Created as soon as a table exists, so a table with zero rows returns an
                        // empty list rather than null.
                        equipmentorderlines = new List<EquipmentLines>();
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            linesitem = new EquipmentLines();
                            linesitem.Model = ds.Tables[0].Rows[i]["ModelCode"].ToString();
                            linesitem.Manufacturer = ds.Tables[0].Rows[i]["Manufacturer"].ToString();
                            linesitem.StockNo = ds.Tables[0].Rows[i]["UnitNo"].ToString();
                            linesitem.SerialNo = ds.Tables[0].Rows[i]["SerialNo"].ToString();
                            linesitem.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            linesitem.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            linesitem.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            if (!equipmentorderlines.Contains(linesitem))
                                equipmentorderlines.Add(linesitem);
                        }


                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentOrderHistoryLines_CustomerTransactionManager");
            // Null when neither branch created the list. Otherwise it holds the lines from
            // whichever branch ran.
            return equipmentorderlines;

        }
    }
}
