/*
 * Fetches invoice lines (equipment, rental, parts, service) and open quote lines (equipment,
 * parts, rental) for one document and maps them into entity lists. Each method reads the
 * CYRANIAIntegration app setting. When it is true, the method calls the service client
 * CustZensaTra with paging, sorting and a filter, and copies the lines of the first DataArea
 * element. Otherwise it queries CustData, which gets only the document number (plus the company
 * list for quotes), and maps the rows of the first table. Both client fields belong to the wider
 * partial class; they are created lazily on first use and reused afterwards, while
 * GetServiceInvoiceLines has only the integration path and returns null when the setting is off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Entities;
using MELNELIN.eSales.ZensaTra.InvoiceLines;
using MELNELIN.eSales.ZensaTra.QuoteLines;

namespace MELNELIN.Customer.Business
{
    public partial class CustomerTransactionManager
    {
        /// <summary>
        /// Returns null when the integration response has no DataArea or no line array, or when the
        /// data call yields no table. A table with no rows yields an empty list. Paging, sorting
        /// and unitnumber only reach the integration call; the data path returns every row for the
        /// invoice.
        /// </summary>
        public List<EquipmentInvoiceLine> GetEquipmentInvoiceLines(string invoicenumber, long pagestart, long rowcount, string sortby, string sortdirection, string unitnumber, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentInvoiceLines_CustomerTransactionManager");
            // This runs before the try block, so a null companylist makes String.Join throw
            // ArgumentNullException without going through the error trace below.
            TraceUtils.TraceInformation("Parameters - customercode:" + invoicenumber + Environment.NewLine + "companylist:" + String.Join(",", companylist) + Environment.NewLine);
            DataSet ds = null;
            List<EquipmentInvoiceLine> equipmentlist = null;
            EquipmentInvoiceLine equipment = null;

            try
            {
                // The setting picks the source on each call: true goes to the integration service,
                // and a value that converts to false goes to CustData.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    int cols = 0;
                    // Lazy creation of the shared client. The instance stays in the field and is
                    // reused by later calls on this manager, including the other methods here.
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    // The invoice number is trimmed only on this path, so " 1001 " is sent as
                    // "1001". A null invoice number throws NullReferenceException here, which the
                    // outer catch traces and rethrows.
                    FetchEquipmentInvoiceLinesResponseType equipResponse = CustZensaTra.GetEquipmentInvoiceLines(invoicenumber.Trim(), pagestart, rowcount, sortby, sortdirection, unitnumber, companylist);

                    // Only DataArea[0] is read; any further elements of the array are ignored.
                    if (equipResponse != null && equipResponse.DataArea != null && equipResponse.DataArea.Length > 0)
                    {
                        // A response with a DataArea but no line array leaves the list null, so
                        // the caller gets null rather than an empty list.
                        if (equipResponse.DataArea[0].equipRentalInvoiceLine != null)
                        {
                            equipmentlist = new List<EquipmentInvoiceLine>();
                            // cols is the number of lines on this page, not the overall count. A
                            // page holding 3 lines produces three entities whatever totalRecords
                            // says.
                            cols = equipResponse.DataArea[0].equipRentalInvoiceLine.Length;

                            for (int i = 0; i < cols; i++)
                            {
                                equipment = new EquipmentInvoiceLine();
                                equipment.UnitNo = equipResponse.DataArea[0].equipRentalInvoiceLine[i].erUnitNumber;
                                equipment.Description = equipResponse.DataArea[0].equipRentalInvoiceLine[i].erUnitDescription;
                                equipment.Quantity = Convert.ToDouble(equipResponse.DataArea[0].equipRentalInvoiceLine[i].erQuantity);
                                equipment.Tax = Convert.ToDouble(equipResponse.DataArea[0].equipRentalInvoiceLine[i].erTaxAmount);
                                equipment.YourPrice = Convert.ToDouble(equipResponse.DataArea[0].equipRentalInvoiceLine[i].erYourPrice);
                                equipment.Amount = Convert.ToDouble(equipResponse.DataArea[0].equipRentalInvoiceLine[i].erAmount);
                                equipment.Total = Convert.ToDouble(equipResponse.DataArea[0].equipRentalInvoiceLine[i].erTotalAmount);
                                // The response-level count is copied onto every line, so the total
                                // can be read from any element. A page of 10 lines out of 57
                                // matching records gives each of the 10 entities TotalRecords 57.
                                equipment.TotalRecords = Convert.ToDouble(equipResponse.DataArea[0].totalRecords);
                                equipmentlist.Add(equipment);
                            }
                        }
                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // Only the untrimmed invoice number is passed. Paging, sorting, the unit
                    // filter and companylist are not applied on this path, and Description, Total
                    // and TotalRecords stay at their defaults.
                    ds = CustData.GetEquipmentInvoiceLines(invoicenumber);

                    // The table count check guards the Tables[0] access below; any further tables
                    // in the set are not read.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        equipmentlist = new List<EquipmentInvoiceLine>();

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            equipment = new EquipmentInvoiceLine();
                            equipment.UnitNo = dr["UnitNo"].ToString();
                            equipment.Quantity = Convert.ToDouble(dr["Quantity"].ToString());
                            equipment.Tax = Convert.ToDouble(dr["Tax"].ToString());
                            equipment.YourPrice = Convert.ToDouble(dr["YourPrice"].ToString());
                            equipment.Amount = Convert.ToDouble(dr["Amount"].ToString());
                            equipmentlist.Add(equipment);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the message is traced. The bare throw keeps the original stack trace for
                // the caller, and the exit trace is not written on failure.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentInvoiceLines_CustomerTransactionManager");
            return equipmentlist;
        }

        /// <summary>
        /// Same flow and null/empty results as GetEquipmentInvoiceLines, with rental start and
        /// finish dates added to each line.
        /// </summary>
        public List<RentalInvoiceLine> GetRentalInvoiceLines(string invoicenumber, long pagestart, long rowcount, string sortby, string sortdirection, string unitnumber, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalInvoiceLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + invoicenumber + Environment.NewLine + "companylist:" + String.Join(",", companylist) + Environment.NewLine);
            DataSet ds = null;
            List<RentalInvoiceLine> rentallist = null;
            RentalInvoiceLine rental = null;

            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    int cols = 0;
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    // As with equipment lines, the trimmed invoice number goes to the service and
                    // a null invoice number fails here inside the try.
                    FetchRentalInvoiceLinesResponseType rentalResponse = CustZensaTra.GetRentalInvoiceLines(invoicenumber.Trim(), pagestart, rowcount, sortby, sortdirection, unitnumber, companylist);

                    if (rentalResponse != null && rentalResponse.DataArea != null && rentalResponse.DataArea.Length > 0)
                    {
                        // The rental response also carries its lines in equipRentalInvoiceLine.
                        // When that array is null, rentallist stays null and null is returned.
                        if (rentalResponse.DataArea[0].equipRentalInvoiceLine != null)
                        {
                            rentallist = new List<RentalInvoiceLine>();
                            cols = rentalResponse.DataArea[0].equipRentalInvoiceLine.Length;

                            for (int i = 0; i < cols; i++)
                            {
                                rental = new RentalInvoiceLine();
                                rental.UnitNo = rentalResponse.DataArea[0].equipRentalInvoiceLine[i].erUnitNumber;
                                rental.Description = rentalResponse.DataArea[0].equipRentalInvoiceLine[i].erUnitDescription;
                                rental.Quantity = Convert.ToDouble(rentalResponse.DataArea[0].equipRentalInvoiceLine[i].erQuantity);
                                rental.Tax = Convert.ToDouble(rentalResponse.DataArea[0].equipRentalInvoiceLine[i].erTaxAmount);
                                rental.YourPrice = Convert.ToDouble(rentalResponse.DataArea[0].equipRentalInvoiceLine[i].erYourPrice);
                                rental.Amount = Convert.ToDouble(rentalResponse.DataArea[0].equipRentalInvoiceLine[i].erAmount);
                                // Convert.ToDateTime maps a null date to DateTime.MinValue and
                                // throws FormatException for text it cannot parse under the
                                // current culture. The finish date on the next line behaves the
                                // same way.
                                rental.RentalStartDate = Convert.ToDateTime(rentalResponse.DataArea[0].equipRentalInvoiceLine[i].erStartDate);
                                rental.RentalEndDate = Convert.ToDateTime(rentalResponse.DataArea[0].equipRentalInvoiceLine[i].erFinishDate);
                                rental.Total = Convert.ToDouble(rentalResponse.DataArea[0].equipRentalInvoiceLine[i].erTotalAmount);
                                // Every line carries the same response-level totalRecords, as for
                                // equipment lines.
                                rental.TotalRecords = Convert.ToDouble(rentalResponse.DataArea[0].totalRecords);
                                rentallist.Add(rental);
                            }
                        }
                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // Only the invoice number is used here, so Description, Total and TotalRecords
                    // keep their defaults.
                    ds = CustData.GetRentalInvoiceLines(invoicenumber);

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        rentallist = new List<RentalInvoiceLine>();

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            rental = new RentalInvoiceLine();
                            rental.UnitNo = dr["UnitNo"].ToString();
                            rental.Quantity = Convert.ToDouble(dr["Quantity"].ToString());
                            rental.Tax = Convert.ToDouble(dr["Tax"].ToString());
                            rental.YourPrice = Convert.ToDouble(dr["YourPrice"].ToString());
                            rental.Amount = Convert.ToDouble(dr["Amount"].ToString());
                            // StartDate and FinishDate cells that are DBNull become empty strings,
                            // and Convert.ToDateTime throws FormatException on those. Both dates
                            // must be present in every row.
                            rental.RentalStartDate = Convert.ToDateTime(dr["StartDate"].ToString());
                            rental.RentalEndDate = Convert.ToDateTime(dr["FinishDate"].ToString());
                            rentallist.Add(rental);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalInvoiceLines_CustomerTransactionManager");
            return rentallist;
        }

        /// <summary>
        /// itemcode filters only the integration request; the data path returns all part lines of
        /// the invoice.
        /// </summary>
        public List<PartsInvoiceLines> GetPartsInvoiceLines(string invoicenumber, long pagestart, long rowcount, string sortby, string sortdirection, string itemcode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsInvoiceLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + invoicenumber + Environment.NewLine + "companylist:" + String.Join(",", companylist) + Environment.NewLine);
            DataSet ds = null;
            List<PartsInvoiceLines> partslist = null;
            PartsInvoiceLines parts = null;
            
            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    try
                    {
                        if (CustZensaTra == null)
                            CustZensaTra = new eSales.ZensaTra.Customer();
                        int cols = 0;
                        // The trimmed invoice number and the item code are sent together with the
                        // paging and sort arguments.
                        FetchPartInvoiceLinesResponseType PartInvoiceResponse = CustZensaTra.GetPartInvoiceLines(invoicenumber.Trim(), pagestart, rowcount, sortby, sortdirection, itemcode, companylist);

                        if (PartInvoiceResponse != null && PartInvoiceResponse.DataArea != null && PartInvoiceResponse.DataArea.Length > 0)
                        {
                            // A missing partInvoiceLine array leaves partslist null, and that null
                            // is returned straight away below.
                            if (PartInvoiceResponse.DataArea[0].partInvoiceLine != null)
                            {
                                partslist = new List<PartsInvoiceLines>();
                                cols = PartInvoiceResponse.DataArea[0].partInvoiceLine.Length;

                                for (int i = 0; i < cols; i++)
                                {
                                    parts = new PartsInvoiceLines();
                                    parts.ItemCode = PartInvoiceResponse.DataArea[0].partInvoiceLine[i].itemCode;
                                    parts.ItemQuantity = Convert.ToDouble(PartInvoiceResponse.DataArea[0].partInvoiceLine[i].itemQuantity);
                                    parts.ItemTax = Convert.ToDouble(PartInvoiceResponse.DataArea[0].partInvoiceLine[i].itemTax);
                                    parts.ItemPrice = Convert.ToDouble(PartInvoiceResponse.DataArea[0].partInvoiceLine[i].itemPrice);
                                    parts.ItemAmount = Convert.ToDouble(PartInvoiceResponse.DataArea[0].partInvoiceLine[i].itemAmount);
                                    parts.ItemECAmount = Convert.ToDouble(PartInvoiceResponse.DataArea[0].partInvoiceLine[i].itemECAmount);
                                    parts.ItemTotal = Convert.ToDouble(PartInvoiceResponse.DataArea[0].partInvoiceLine[i].itemTotalAmount);
                                    // The same response-level count is copied onto each part line.
                                    parts.TotalRecords = Convert.ToDouble(PartInvoiceResponse.DataArea[0].totalRecords);
                                    partslist.Add(parts);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    // Returning here skips the exit trace at the end of the method. That trace is
                    // written only when the data path falls through to it.
                    return partslist;
                }
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // Only the invoice number is passed. ItemTotal and TotalRecords are never set
                    // on this path.
                    ds = CustData.GetPartsInvoiceLines(invoicenumber);

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        partslist = new List<PartsInvoiceLines>();

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            parts = new PartsInvoiceLines();
                            parts.ItemCode = dr["ItemCode"].ToString();
                            parts.ItemQuantity = Convert.ToDouble(dr["ItemQuantity"].ToString());
                            parts.ItemTax = Convert.ToDouble(dr["ItemTax"].ToString());
                            parts.ItemPrice = Convert.ToDouble(dr["ItemPrice"].ToString());
                            parts.ItemAmount = Convert.ToDouble(dr["ItemAmount"].ToString());
                            parts.ItemECAmount = Convert.ToDouble(dr["ItemECAmount"].ToString());
                            partslist.Add(parts);
                        }
                    }
                }
            }
            catch (Exception ex) 
            {
                // Exceptions from either path, including those rethrown by the inner catch, are
                // traced here and rethrown.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsInvoiceLines_CustomerTransactionManager");
            return partslist;
        }

        /// <summary>
        /// Only the integration path produces lines. With the setting false the method returns null
        /// and writes no exit trace. serviceorder is passed as the filter to the service.
        /// </summary>
        public List<ServiceInvoiceLine> GetServiceInvoiceLines(string invoicenumber, long pagestart, long rowcount, string sortby, string sortdirection, string serviceorder, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetServiceInvoiceLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + invoicenumber + Environment.NewLine + "companylist:" + String.Join(",", companylist) + Environment.NewLine);

            try
            {
                List<ServiceInvoiceLine> servicelist = null;
                ServiceInvoiceLine service = null;

                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    try
                    {
                        if (CustZensaTra == null)
                            CustZensaTra = new eSales.ZensaTra.Customer();
                        int cols = 0;
                        // The invoice number is trimmed before the call, as in the other invoice
                        // methods.
                        FetchServiceInvoiceLinesResponseType serviceResponse = CustZensaTra.GetServiceInvoiceLines(invoicenumber.Trim(), pagestart, rowcount, sortby, sortdirection, serviceorder, companylist);

                        if (serviceResponse != null && serviceResponse.DataArea != null && serviceResponse.DataArea.Length > 0)
                        {
                            // A missing serviceInvoiceLine array leaves servicelist null, which is
                            // then returned.
                            if (serviceResponse.DataArea[0].serviceInvoiceLine != null)
                            {
                                servicelist = new List<ServiceInvoiceLine>();
                                cols = serviceResponse.DataArea[0].serviceInvoiceLine.Length;

                                for (int i = 0; i < cols; i++)
                                {
                                    service = new ServiceInvoiceLine();
                                    service.OrderNo = serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceOrderNumber;
                                    service.SegmentNo = serviceResponse.DataArea[0].serviceInvoiceLine[i].segmentNumber;
                                    // The match ignores case: "Material" or "MATERIAL" becomes
                                    // "Parts", while any other value such as "Labour" passes
                                    // through unchanged. A null serviceLineType throws
                                    // NullReferenceException here, which the inner catch traces.
                                    service.ServiceLineType = serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceLineType.ToLower() == "material" ? "Parts" : serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceLineType; 
                                    service.ServiceType = serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceType;
                                    service.UnitNo = serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceUnitNo;
                                    service.UnitDescription = serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceUnitDescription;
                                    service.Model = serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceModel;
                                    service.Description = serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceDescription;
                                    service.JobCode = serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceModel;
                                    service.Tax = Convert.ToDouble(serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceTax);
                                    service.Amount = Convert.ToDouble(serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceAmount);
                                    service.Total = Convert.ToDouble(serviceResponse.DataArea[0].serviceInvoiceLine[i].serviceTotalAmount);
                                    service.TotalRecords = Convert.ToDouble(serviceResponse.DataArea[0].totalRecords);
                                    servicelist.Add(service);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are traced once here. The outer catch only rethrows, so nothing
                        // is logged twice.
                        TraceUtils.TraceError(ex.Message);
                        throw;
                    }
                    // Exit is traced only on this successful integration path.
                    TraceUtils.TraceMethodExit("GetServiceInvoiceLines_CustomerTransactionManager");
                    return servicelist;
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged without tracing again; the inner catch has already logged the
                // integration failures.
                throw;
            }
            // Reached only when the setting is false, so callers must handle null for that
            // configuration.
            return null;
        }

        /// <summary>
        /// Unlike the invoice methods, the quote methods start from an empty list. They return an
        /// empty list rather than null when nothing is found. The quote number is passed untrimmed
        /// to both sources.
        /// </summary>
        public List<EquipmentLines> GetEquipmentOpenQuoteLines(string quotenumber, long pagestart, long rowcount, string sortby, string sortdirection, string unitnumber, string model, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentOpenQuoteLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - quotenumber:" + quotenumber + Environment.NewLine + "companylist:" + String.Join(",", companylist) + Environment.NewLine);
            List<EquipmentLines> equipmentlist = new List<EquipmentLines>();
            EquipmentLines equipment = null;
            DataSet ds = null;

            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int cols = 0;
                    // unitnumber and model both filter the integration request, along with paging
                    // and sorting.
                    GetEquipmentQuoteLinesResponseType equipmentResponse = CustZensaTra.GetEquipmentQuoteLines(quotenumber, pagestart, rowcount, sortby, sortdirection, unitnumber, model, companylist);

                    if (equipmentResponse != null && equipmentResponse.DataArea != null && equipmentResponse.DataArea.Length > 0)
                    {
                        if (equipmentResponse.DataArea[0].equipmentQuoteLine != null)
                        {
                            // Replaces the empty list created at the start. Nothing has been added
                            // to it yet, so no lines are lost.
                            equipmentlist = new List<EquipmentLines>();
                            cols = equipmentResponse.DataArea[0].equipmentQuoteLine.Length;

                            for (int i = 0; i < cols; i++)
                            {
                                equipment = new EquipmentLines();
                                equipment.PositionNo = equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqPositionNumber;
                                equipment.SequenceNo = equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqSequenceNumber;
                                equipment.Model = equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqModelCode;
                                equipment.Manufacturer = equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqManufacturer;
                                equipment.SerialNo = equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqSerialNumber;
                                equipment.StockNo = equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqUnitNumber;
                                equipment.UnitDescription = equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqUnitDescription;
                                equipment.Amount = Convert.ToDouble(equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqAmount);
                                equipment.Tax = Convert.ToDouble(equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqTaxAmount);
                                equipment.Total = Convert.ToDouble(equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqTotalAmount);
                                equipment.LineType = equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqLineType;
                                equipment.ChargeCode = equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqChargeCode;
                                equipment.Description = equipmentResponse.DataArea[0].equipmentQuoteLine[i].eqChargeDesc;
                                // Every line carries the same response-level totalRecords, e.g. 57
                                // on each line of a page of 10.
                                equipment.TotalRecords = Convert.ToDouble(equipmentResponse.DataArea[0].totalRecords);
                                equipmentlist.Add(equipment);
                            }
                        }
                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // The quote data call receives the company list, unlike the invoice data
                    // calls. Paging, sorting and the unit and model filters are still not applied,
                    // and PositionNo, SequenceNo, LineType, ChargeCode, Description and
                    // TotalRecords stay at their defaults.
                    ds = CustData.GetEquipmentOpenQuoteLines(quotenumber, companylist);

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            equipment = new EquipmentLines();
                            equipment.Model = ds.Tables[0].Rows[i]["Model"].ToString();
                            equipment.Manufacturer = ds.Tables[0].Rows[i]["Manufacturer"].ToString();
                            equipment.SerialNo = ds.Tables[0].Rows[i]["SerialNo"].ToString();
                            equipment.StockNo = ds.Tables[0].Rows[i]["StockNo"].ToString();
                            equipment.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            equipment.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            equipment.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());

                            // List.Contains compares with the entity's Equals. A row is skipped
                            // only if EquipmentLines defines equality that matches an earlier
                            // line; under reference equality, every freshly created object is
                            // added.
                            if (!equipmentlist.Contains(equipment))
                                equipmentlist.Add(equipment);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentOpenQuoteLines_CustomerTransactionManager");
            return equipmentlist;
        }

        /// <summary>
        /// Same pattern as the equipment quote lines, with itemcode as the integration filter and
        /// an integer quantity.
        /// </summary>
        public List<PartsLines> GetPartsOpenQuoteLines(string quotenumber, long pagestart, long rowcount, string sortby, string sortdirection, string itemcode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsOpenQuoteLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - quotenumber:" + quotenumber + Environment.NewLine + "companylist:" + String.Join(",", companylist) + Environment.NewLine);
            List<PartsLines> partslist = new List<PartsLines>();
            PartsLines parts = null;
            DataSet ds = null;

            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int cols = 0;
                    // The quote number is passed as given, together with the item-code filter.
                    GetPartsQuoteLinesResponseType partsResponse = CustZensaTra.GetPartsQuoteLines(quotenumber, pagestart, rowcount, sortby, sortdirection, itemcode, companylist);

                    if (partsResponse != null && partsResponse.DataArea != null && partsResponse.DataArea.Length > 0)
                    {
                        if (partsResponse.DataArea[0].partQuoteLine != null)
                        {
                            partslist = new List<PartsLines>();
                            cols = partsResponse.DataArea[0].partQuoteLine.Length;

                            for (int i = 0; i < cols; i++)
                            {
                                parts = new PartsLines();
                                parts.PartNo = partsResponse.DataArea[0].partQuoteLine[i].partItemCode;
                                parts.PositionNo = partsResponse.DataArea[0].partQuoteLine[i].partPositionNumber;
                                parts.SequenceNo = partsResponse.DataArea[0].partQuoteLine[i].partSequenceNumber;
                                // Quantity is held as an integer here, unlike the double amounts
                                // on the same line.
                                parts.Quantity= Convert.ToInt32(partsResponse.DataArea[0].partQuoteLine[i].partQuantity);
                                parts.Amount = Convert.ToDouble(partsResponse.DataArea[0].partQuoteLine[i].partAmount);
                                parts.Tax = Convert.ToDouble(partsResponse.DataArea[0].partQuoteLine[i].partTaxAmount);
                                parts.Total = Convert.ToDouble(partsResponse.DataArea[0].partQuoteLine[i].partTotalAmount);
                                parts.Unit = partsResponse.DataArea[0].partQuoteLine[i].partUnitOfMeasure;
                                parts.LineStatus = partsResponse.DataArea[0].partQuoteLine[i].partStatus;
                                // The same response-level count is copied onto each part line.
                                parts.TotalRecords = Convert.ToDouble(partsResponse.DataArea[0].totalRecords);
                                partslist.Add(parts);
                            }
                        }
                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // The company list is passed, but paging, sorting and itemcode are not.
                    // PositionNo, SequenceNo and TotalRecords stay unset on this path.
                    ds = CustData.GetPartsOpenQuoteLines(quotenumber, companylist);

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            parts = new PartsLines();
                            parts.PartNo = ds.Tables[0].Rows[i]["PartNo"].ToString();
                            // The Quantity text must be a whole number. "3" parses, but "3.0" or
                            // an empty DBNull cell throws FormatException.
                            parts.Quantity = Convert.ToInt32(ds.Tables[0].Rows[i]["Quantity"].ToString());
                            parts.Unit = ds.Tables[0].Rows[i]["UnitNo"].ToString();
                            parts.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            parts.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            parts.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            parts.LineStatus = ds.Tables[0].Rows[i]["Status"].ToString();

                            // The same Equals-based check as for equipment lines decides whether a
                            // row is skipped.
                            if (!partslist.Contains(parts))
                                partslist.Add(parts);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsOpenQuoteLines_CustomerTransactionManager");
            return partslist;
        }

        /// <summary>
        /// Same pattern again, with unitnumber and model as integration filters. Some rental fields
        /// are added, notably a nullable PlannedDeliveryDate and Insurance.
        /// </summary>
        public List<RentalLines> GetRentalOpenQuoteLines(string quoteno, long pagestart, long rowcount, string sortby, string sortdirection, string unitnumber, string model, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalOpenQuoteLines_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - quotenumber:" + quoteno + Environment.NewLine + "companylist:" + String.Join(",", companylist) + Environment.NewLine);
            List<RentalLines> rentallist = new List<RentalLines>();
            RentalLines rental = null;
            DataSet ds = null;

            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int cols = 0;
                    // The quote number is passed untrimmed, along with the unit and model filters.
                    GetRentalQuoteLinesResponseType rentalResponse = CustZensaTra.GetRentalQuoteLines(quoteno, pagestart, rowcount, sortby, sortdirection, unitnumber, model, companylist);

                    if (rentalResponse != null && rentalResponse.DataArea != null && rentalResponse.DataArea.Length > 0)
                    {
                        if (rentalResponse.DataArea[0].rentalQuoteLine != null)
                        {
                            rentallist = new List<RentalLines>();
                            cols = rentalResponse.DataArea[0].rentalQuoteLine.Length;

                            for (int i = 0; i < cols; i++)
                            {
                                rental = new RentalLines();
                                rental.PositionNo = rentalResponse.DataArea[0].rentalQuoteLine[i].rentalPositionNumber;
                                rental.SequenceNo = rentalResponse.DataArea[0].rentalQuoteLine[i].rentalSequenceNumber;
                                rental.Manufacturer = rentalResponse.DataArea[0].rentalQuoteLine[i].rentalManufacturer;
                                rental.Model = rentalResponse.DataArea[0].rentalQuoteLine[i].rentalModelCode;
                                rental.Amount = Convert.ToDouble(rentalResponse.DataArea[0].rentalQuoteLine[i].rentalAmount);
                                rental.Tax = Convert.ToDouble(rentalResponse.DataArea[0].rentalQuoteLine[i].rentalTaxAmount);
                                rental.Total = Convert.ToDouble(rentalResponse.DataArea[0].rentalQuoteLine[i].rentalTotalAmount);
                                rental.ItemType = rentalResponse.DataArea[0].rentalQuoteLine[i].rentalItemType;
                                // Every line carries the response-level totalRecords.
                                rental.TotalRecords = Convert.ToDouble(rentalResponse.DataArea[0].totalRecords);
                                rental.StockNo = rentalResponse.DataArea[0].rentalQuoteLine[i].rentalUnitNumber;
                                rental.UnitDescription = rentalResponse.DataArea[0].rentalQuoteLine[i].rentalUnitDescription;
                                rental.SerialNo = rentalResponse.DataArea[0].rentalQuoteLine[i].rentalSerialNumber;

                                // Null or empty delivery-date text leaves PlannedDeliveryDate
                                // null. Otherwise Convert.ToDateTime would return
                                // DateTime.MinValue for null or throw FormatException for an empty
                                // string.
                                if (rentalResponse.DataArea[0].rentalQuoteLine[i].rentalPlannedDeliveryDate != null && rentalResponse.DataArea[0].rentalQuoteLine[i].rentalPlannedDeliveryDate != String.Empty)
                                    rental.PlannedDeliveryDate = Convert.ToDateTime(rentalResponse.DataArea[0].rentalQuoteLine[i].rentalPlannedDeliveryDate);
                                else
                                    rental.PlannedDeliveryDate = null;

                                rental.LineStatus = rentalResponse.DataArea[0].rentalQuoteLine[i].rentalStatus;
                                rental.ChargeCode = rentalResponse.DataArea[0].rentalQuoteLine[i].rentalChargeCode;
                                rental.Description = rentalResponse.DataArea[0].rentalQuoteLine[i].rentalChargeDesc;
                                rental.Insurance = Convert.ToDouble(rentalResponse.DataArea[0].rentalQuoteLine[i].rentalInsurance);
                                rentallist.Add(rental);
                            }
                        }
                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // The company list is passed, but paging, sorting and the unit and model
                    // filters are not. PositionNo, SequenceNo, ItemType, ChargeCode, Description,
                    // UnitDescription and TotalRecords stay unset here.
                    ds = CustData.GetRentalOpenQuoteLines(quoteno, companylist);

                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            rental = new RentalLines();
                            rental.Model = ds.Tables[0].Rows[i]["Model"].ToString();
                            rental.Manufacturer = ds.Tables[0].Rows[i]["Manufacturer"].ToString();
                            // StockNo is read from the UnitNo column, the same role
                            // rentalUnitNumber has on the integration path.
                            rental.StockNo = ds.Tables[0].Rows[i]["UnitNo"].ToString();
                            rental.SerialNo = ds.Tables[0].Rows[i]["SerialNo"].ToString();
                            rental.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            rental.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            rental.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            rental.Insurance = Convert.ToDouble(ds.Tables[0].Rows[i]["Insurance"].ToString());
                            rental.LineStatus = ds.Tables[0].Rows[i]["Status"].ToString();
                            // As on the service path, an empty or DBNull delivery date yields
                            // null here.
                            if (ds.Tables[0].Rows[i]["PlannedDeliveryDate"].ToString() != String.Empty)
                                rental.PlannedDeliveryDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["PlannedDeliveryDate"].ToString());
                            else
                                rental.PlannedDeliveryDate = null;

                            // The same Equals-based check as the other quote methods decides
                            // whether a row is skipped.
                            if (!rentallist.Contains(rental))
                                rentallist.Add(rental);
                        }
                    }
                }
            }   
            catch (Exception ex)
            {
                // Only the message is traced; the bare throw preserves the stack trace and skips
                // the exit trace.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalOpenQuoteLines_CustomerTransactionManager");
            return rentallist;
        }
    }
}
