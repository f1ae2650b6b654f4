/*
 * Builds the customer transaction grids for open equipment, parts, rental and service quotes and
 * for recent equipment sales, each returned as a list of entity objects. Every method reads the
 * CYRANIAIntegration app setting and then takes one of two paths. One path is a paged, sorted and
 * filtered call on the ZensaTra customer service. The other is an unpaged query on the
 * Customer.Data object, whose first DataSet table is copied row by row. Both objects are created
 * on first use, kept on the instance and reused by later calls. Each method traces its entry and
 * parameters, traces and rethrows any failure inside its try block, and traces its exit only when
 * it succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MELNELIN.Customer.Data;
using MELNELIN.eSales.Entities;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.ZensaTra;

namespace MELNELIN.Customer.Business
{
    /// <summary>
    /// This CustomerTransactionManager class is for transaction grid data to the class in Customer.Data
    /// </summary>
    public partial class CustomerTransactionManager
    {
        /// <summary>
        /// This function is to call the method in Customer.Data for Equipment Open Quotes grid from back end.
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <returns></returns>
        public List<EquipmentQuotes> GetEquipmentOpenQuotes(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            // The entry trace name carries the class suffix so it pairs with the matching exit
            // trace at the end of the method; the exit is not written when an exception escapes.
            TraceUtils.TraceMethodEntry("GetEquipmentOpenQuotes_CustomerTransactionManager");
            // String.Join runs before the try block, so a null companylist throws
            // ArgumentNullException here without reaching the TraceError call below; an empty list
            // traces as an empty string.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine +
                                        "companylist:" + String.Join(",", companylist) + Environment.NewLine);

            // Starts empty so the caller gets an empty list, not null, when the service returns no
            // data or the DataSet has no tables.
            List<EquipmentQuotes> equipmentQuotes = new List<EquipmentQuotes>();
            // Reused as the current row holder; a new instance is created for each row before it
            // is filled, so list entries never share one object.
            EquipmentQuotes equipmentquotes = null;

            // Stays null on the service path and is only assigned when the database path runs.
            DataSet ds = null;
            try
            {
                // The CYRANIAIntegration setting picks the source. Convert.ToBoolean on a missing
                // (null) setting gives false, which selects the database path. Text other than
                // "true" or "false" throws FormatException, which is traced and rethrown.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    // Created on first use and kept on the instance, so every later call of any
                    // method here reuses the same service client.
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    // Holds the length of the returned quote array, which is one page of rows, not
                    // the service's overall count that goes into TotalRecords.
                    int TotalRows = 0;
                    // Only this path forwards paging (pagestart, rowcount), sorting and the quote
                    // number and date filters; the database path below ignores them and returns
                    // every row for the customer.
                    MELNELIN.eSales.ZensaTra.QuoteHeaders.GetEquipmentOpenQuotesResponseType Response = CustZensaTra.GetEquipmentOpenQuotesHeaders(customercode, pagestart, rowcount, sortby, sortdirection, quotenumber, quotationdate, quotationexpdate, companylist);
                    // The four checks short-circuit in order, so a missing response, a null or
                    // empty DataArea or a null quote array leaves the list empty instead of
                    // throwing. Only the first DataArea element is read.
                    if (Response != null && Response.DataArea != null && Response.DataArea.Length != 0 && Response.DataArea[0].equipmentOpenQuotes != null)
                    {
                        equipmentQuotes = new List<EquipmentQuotes>();
                        TotalRows = Response.DataArea[0].equipmentOpenQuotes.Length;
                        for (int i = 0; i < TotalRows; i++)
                        {
                            equipmentquotes = new EquipmentQuotes();
                            // Quote number and office are copied as the service gives them, null
                            // included.
                            equipmentquotes.QuoteNo = Response.DataArea[0].equipmentOpenQuotes[i].salesQuoteNo;
                            equipmentquotes.EquipmentOffice = Response.DataArea[0].equipmentOpenQuotes[i].equipmentOffice;
                            // A null or empty date string maps to null on the nullable property;
                            // any other text is parsed by Convert.ToDateTime under the current
                            // culture and throws FormatException if it is not a date.
                            if (Response.DataArea[0].equipmentOpenQuotes[i].quotationDate != null && Response.DataArea[0].equipmentOpenQuotes[i].quotationDate != string.Empty)
                                equipmentquotes.QuotationDate = Convert.ToDateTime(Response.DataArea[0].equipmentOpenQuotes[i].quotationDate);
                            else
                                equipmentquotes.QuotationDate = null;
                            if (Response.DataArea[0].equipmentOpenQuotes[i].quotationExpiryDate != null && Response.DataArea[0].equipmentOpenQuotes[i].quotationExpiryDate != string.Empty)
                                equipmentquotes.QuotationExpiryDate = Convert.ToDateTime(Response.DataArea[0].equipmentOpenQuotes[i].quotationExpiryDate);
                            else
                                equipmentquotes.QuotationExpiryDate = null;
                            // Amount, Tax and Total are each converted from the service value;
                            // Total is taken as given, not computed from Amount plus Tax.
                            equipmentquotes.Amount = Convert.ToDouble(Response.DataArea[0].equipmentOpenQuotes[i].amount);
                            equipmentquotes.Tax = Convert.ToDouble(Response.DataArea[0].equipmentOpenQuotes[i].tax);
                            equipmentquotes.Total = Convert.ToDouble(Response.DataArea[0].equipmentOpenQuotes[i].total);
                            equipmentquotes.LinkedOrder = Response.DataArea[0].equipmentOpenQuotes[i].linkedOrders;
                            // Every entry gets the same TotalRecords from the DataArea, the
                            // service's count across all pages, so a grid can size its pager from
                            // any row; for example, 3 rows returned with totalRecords 45 puts 45
                            // on each of the 3.
                            equipmentquotes.TotalRecords = Convert.ToDouble(Response.DataArea[0].totalRecords);
                            equipmentquotes.Currency = Response.DataArea[0].equipmentOpenQuotes[i].currency;
                            // Each returned element is added with no duplicate check, unlike the
                            // database path.
                            equipmentQuotes.Add(equipmentquotes);
                        }

                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // Only customer code and company list are passed, so the DataSet holds all of
                    // the customer's open equipment quotes with no paging; only the fields below
                    // are filled from it.
                    ds = CustData.GetEquipmentOpenQuotes(customercode, companylist);
                    // Only the first table is read; a null DataSet or one with no tables leaves
                    // the list empty.
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            equipmentquotes = new EquipmentQuotes();
                            equipmentquotes.QuoteNo = ds.Tables[0].Rows[i]["SalesQuoteNo"].ToString();
                            equipmentquotes.EquipmentOffice = ds.Tables[0].Rows[i]["EquipmentOffice"].ToString();
                            // Column values are turned into text first; a DBNull column becomes an
                            // empty string, which Convert.ToDateTime rejects with FormatException,
                            // so this path expects both dates to be present.
                            equipmentquotes.QuotationDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["QuotationDate"].ToString());
                            equipmentquotes.QuotationExpiryDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["QuotationExpiryDate"].ToString());
                            equipmentquotes.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            equipmentquotes.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            equipmentquotes.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            // The duplicate check after this line uses List.Contains, which
                            // compares with the quote type's Equals and scans the whole list, so n
                            // rows cost on the order of n squared comparisons.
                            equipmentquotes.LinkedOrder = ds.Tables[0].Rows[i]["LinkedOrder"].ToString();
                            //To avoid dupicates
                            if (!equipmentQuotes.Contains(equipmentquotes))
                                equipmentQuotes.Add(equipmentquotes);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is traced; throw without an operand rethrows the same exception
                // with its original stack trace.
                TraceUtils.TraceError(e.Message);
                throw;

            }
            // Reached only when the try block completes, so an entry trace with no matching exit
            // marks a failed call.
            TraceUtils.TraceMethodExit("GetEquipmentOpenQuotes_CustomerTransactionManager");
            return equipmentQuotes;
        }

        /// <summary>
        /// This function is to call the method in Customer.Data for Parts Open Quotes grid from back end.
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <returns></returns>
        public List<PartsQuotes> GetPartsOpenQuotes(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsOpenQuotes_CustomerTransactionManager");
            // As in the equipment method, a null companylist throws here, outside the try block.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine +
                                        "companylist:" + String.Join(",", companylist) + Environment.NewLine);
            // Empty list returned when no parts quotes come back from either source.
            List<PartsQuotes> partsQuotes = new List<PartsQuotes>();
            PartsQuotes partstquotes = null;

            DataSet ds = null;
            try
            {
                // Same source switch as the other methods: a missing setting gives false and the
                // database path, and text that is not a boolean throws FormatException.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    // Shares the service client field with the other methods, so whichever method
                    // runs first creates it.
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int TotalRows = 0;
                    // The parts response has the same shape as the equipment one but carries
                    // partsOpenQuotes, with a salesOffice per row in place of equipmentOffice.
                    MELNELIN.eSales.ZensaTra.QuoteHeaders.GetPartsOpenQuotesResponseType Response = CustZensaTra.GetPartsOpenQuotesHeaders(customercode, pagestart, rowcount, sortby, sortdirection, quotenumber, quotationdate, quotationexpdate, companylist);
                    // A null response, an empty DataArea or a null parts array returns the empty
                    // list.
                    if (Response != null && Response.DataArea != null && Response.DataArea.Length != 0 && Response.DataArea[0].partsOpenQuotes != null)
                    {
                        partsQuotes = new List<PartsQuotes>();
                        TotalRows = Response.DataArea[0].partsOpenQuotes.Length;
                        for (int i = 0; i < TotalRows; i++)
                        {
                            partstquotes = new PartsQuotes();
                            partstquotes.QuoteNo = Response.DataArea[0].partsOpenQuotes[i].salesQuoteNo;
                            partstquotes.SalesOffice = Response.DataArea[0].partsOpenQuotes[i].salesOffice;
                            // Null or empty date text becomes null; other text must parse as a
                            // date under the current culture.
                            if (Response.DataArea[0].partsOpenQuotes[i].quotationDate != null && Response.DataArea[0].partsOpenQuotes[i].quotationDate != string.Empty)
                                partstquotes.QuotationDate = Convert.ToDateTime(Response.DataArea[0].partsOpenQuotes[i].quotationDate);
                            else
                                partstquotes.QuotationDate = null;
                            if (Response.DataArea[0].partsOpenQuotes[i].quotationExpiryDate != null && Response.DataArea[0].partsOpenQuotes[i].quotationExpiryDate != string.Empty)
                                partstquotes.QuotationExpiryDate = Convert.ToDateTime(Response.DataArea[0].partsOpenQuotes[i].quotationExpiryDate);
                            else
                                partstquotes.QuotationExpiryDate = null;
                            partstquotes.Amount = Convert.ToDouble(Response.DataArea[0].partsOpenQuotes[i].amount);
                            partstquotes.Tax = Convert.ToDouble(Response.DataArea[0].partsOpenQuotes[i].tax);
                            partstquotes.Total = Convert.ToDouble(Response.DataArea[0].partsOpenQuotes[i].total);
                            partstquotes.LinkedOrder = Response.DataArea[0].partsOpenQuotes[i].linkedOrders;
                            partstquotes.Currency = Response.DataArea[0].partsOpenQuotes[i].currency;
                            // The same overall count from the first DataArea element is stamped on
                            // every row for paging.
                            partstquotes.TotalRecords = Convert.ToDouble(Response.DataArea[0].totalRecords);
                            partsQuotes.Add(partstquotes);
                        }

                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // No paging, sorting or filter arguments reach the database query; all open
                    // parts quotes for the customer and companies come back.
                    ds = CustData.GetPartsOpenQuotes(customercode, companylist);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            partstquotes = new PartsQuotes();
                            partstquotes.QuoteNo = ds.Tables[0].Rows[i]["SalesQuoteNo"].ToString();
                            // The database column is SalesOffice here, matching the service field.
                            partstquotes.SalesOffice = ds.Tables[0].Rows[i]["SalesOffice"].ToString();
                            // Both date columns must hold parseable dates on this path; empty text
                            // from a DBNull throws FormatException.
                            partstquotes.QuotationDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["QuotationDate"].ToString());
                            partstquotes.QuotationExpiryDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["QuotationExpiryDate"].ToString());
                            partstquotes.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            partstquotes.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            partstquotes.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            partstquotes.LinkedOrder = ds.Tables[0].Rows[i]["LinkedOrder"].ToString();
                            //To avoid dupicates
                            if (!partsQuotes.Contains(partstquotes))
                                partsQuotes.Add(partstquotes);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Traces the message and rethrows the original exception unchanged.
                TraceUtils.TraceError(e.Message);
                throw;

            }
            // Not reached when an exception is rethrown above.
            TraceUtils.TraceMethodExit("GetPartsOpenQuotes_CustomerTransactionManager");
            return partsQuotes;
        }

        /// <summary>
        /// This function is to call the method in Customer.Data for Rental Open Quotes grid from back end.
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <returns></returns>
        public List<RentalQuotes> GetRentalOpenQuotes(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalOpenQuotes_CustomerTransactionManager");
            // Parameters are traced before the try block; a null companylist fails here without
            // the error trace.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine +
                                     "companylist:" + String.Join(",", companylist) + Environment.NewLine);
            // The caller always receives a list, empty when nothing is found.
            List<RentalQuotes> rentalQuotes = new List<RentalQuotes>();
            RentalQuotes rentalquotes = null;

            DataSet ds = null;
            try
            {
                // Reads the integration setting on each call, so changing it affects the next call
                // without recreating this object.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int TotalRows = 0;
                    // Rental rows carry two more dates, plannedStartDate and plannedEndDate, and
                    // an insuranceCharges amount beside the usual quote fields.
                    MELNELIN.eSales.ZensaTra.QuoteHeaders.GetRentalOpenQuotesResponseType Response = CustZensaTra.GetRentalOpenQuotesHeaders(customercode, pagestart, rowcount, sortby, sortdirection, quotenumber, quotationdate, quotationexpdate, companylist);
                    // Only the first DataArea element and its rentalOpenQuotes array are used;
                    // anything missing returns the empty list.
                    if (Response != null && Response.DataArea != null && Response.DataArea.Length != 0 && Response.DataArea[0].rentalOpenQuotes != null)
                    {
                        rentalQuotes = new List<RentalQuotes>();
                        TotalRows = Response.DataArea[0].rentalOpenQuotes.Length;
                        for (int i = 0; i < TotalRows; i++)
                        {
                            rentalquotes = new RentalQuotes();
                            rentalquotes.QuoteNo = Response.DataArea[0].rentalOpenQuotes[i].salesQuoteNo;
                            rentalquotes.EquipmentOffice = Response.DataArea[0].rentalOpenQuotes[i].equipmentOffice;
                            if (Response.DataArea[0].rentalOpenQuotes[i].quotationDate != null && Response.DataArea[0].rentalOpenQuotes[i].quotationDate != string.Empty)
                                rentalquotes.QuotationDate = Convert.ToDateTime(Response.DataArea[0].rentalOpenQuotes[i].quotationDate);
                            else
                                rentalquotes.QuotationDate = null;
                            // Each of the four dates is tested on its own, so a missing planned
                            // date leaves only that property null.
                            if (Response.DataArea[0].rentalOpenQuotes[i].plannedStartDate != null && Response.DataArea[0].rentalOpenQuotes[i].plannedStartDate != string.Empty)
                                rentalquotes.PlannedStartDate = Convert.ToDateTime(Response.DataArea[0].rentalOpenQuotes[i].plannedStartDate);
                            else
                                rentalquotes.PlannedStartDate = null;
                            if (Response.DataArea[0].rentalOpenQuotes[i].plannedEndDate != null && Response.DataArea[0].rentalOpenQuotes[i].plannedEndDate != string.Empty)
                                rentalquotes.PlannedEndDate = Convert.ToDateTime(Response.DataArea[0].rentalOpenQuotes[i].plannedEndDate);
                            else
                                rentalquotes.PlannedEndDate = null;
                            if (Response.DataArea[0].rentalOpenQuotes[i].quotationExpiryDate != null && Response.DataArea[0].rentalOpenQuotes[i].quotationExpiryDate != string.Empty)
                                rentalquotes.QuotationExpiryDate = Convert.ToDateTime(Response.DataArea[0].rentalOpenQuotes[i].quotationExpiryDate);
                            else
                                rentalquotes.QuotationExpiryDate = null;
                            rentalquotes.Amount = Convert.ToDouble(Response.DataArea[0].rentalOpenQuotes[i].amount);
                            rentalquotes.Tax = Convert.ToDouble(Response.DataArea[0].rentalOpenQuotes[i].tax);
                            rentalquotes.Total = Convert.ToDouble(Response.DataArea[0].rentalOpenQuotes[i].total);
                            rentalquotes.LinkedOrder = Response.DataArea[0].rentalOpenQuotes[i].linkedOrders;
                            // The insurance charge is converted like the other amounts and kept
                            // apart from Total.
                            rentalquotes.Insurance = Convert.ToDouble(Response.DataArea[0].rentalOpenQuotes[i].insuranceCharges);
                            rentalquotes.Currency = Response.DataArea[0].rentalOpenQuotes[i].currency;
                            // Every row carries the service's overall count for the pager.
                            rentalquotes.TotalRecords = Convert.ToDouble(Response.DataArea[0].totalRecords);
                            rentalQuotes.Add(rentalquotes);
                        }

                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // Returns every open rental quote for the customer and companies, ignoring
                    // paging and filter arguments.
                    ds = CustData.GetRentalOpenQuotes(customercode, companylist);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            rentalquotes = new RentalQuotes();
                            rentalquotes.QuoteNo = ds.Tables[0].Rows[i]["SalesQuoteNo"].ToString();
                            // Here the date is parsed from the column object itself; the test on
                            // its text lets a DBNull, whose ToString is empty, map to null instead
                            // of throwing.
                            if (ds.Tables[0].Rows[i]["PlannedStartDate"].ToString() != null && ds.Tables[0].Rows[i]["PlannedStartDate"].ToString() != string.Empty)
                                rentalquotes.PlannedStartDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["PlannedStartDate"]);
                            else
                                rentalquotes.PlannedStartDate = null;
                            if (ds.Tables[0].Rows[i]["PlannedEndDate"].ToString() != null && ds.Tables[0].Rows[i]["PlannedEndDate"].ToString() != string.Empty)
                                rentalquotes.PlannedEndDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["PlannedEndDate"]);
                            else
                                rentalquotes.PlannedEndDate = null;
                            // Same null mapping as the planned dates: an empty column gives a null
                            // expiry date.
                            if (ds.Tables[0].Rows[i]["QuotationExpiryDate"].ToString() != null && ds.Tables[0].Rows[i]["QuotationExpiryDate"].ToString() != string.Empty)
                                rentalquotes.QuotationExpiryDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["QuotationExpiryDate"]);
                            else
                                rentalquotes.QuotationExpiryDate = null;
                            // Amounts still go through text, so a DBNull amount, tax, total or
                            // insurance throws FormatException.
                            rentalquotes.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            rentalquotes.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            rentalquotes.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            // The Insurance column fills the same property as insuranceCharges on
                            // the service path.
                            rentalquotes.Insurance = Convert.ToDouble(ds.Tables[0].Rows[i]["Insurance"].ToString());
                            //To avoid dupicates
                            if (!rentalQuotes.Contains(rentalquotes))
                                rentalQuotes.Add(rentalquotes);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the message and rethrows so the caller sees the original failure.
                TraceUtils.TraceError(e.Message);
                throw;

            }
            // Exit is traced only after a successful build of the list.
            TraceUtils.TraceMethodExit("GetRentalOpenQuotes_CustomerTransactionManager");
            return rentalQuotes;
        }

        /// <summary>
        /// This function is to call the method in Customer.Data for Service Open Quotes grid from back end.
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <returns></returns>
        public List<ServiceQuotes> GetServiceOpenQuotes(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetServiceOpenQuotes_CustomerTransactionManager");
            // Runs outside the try block, so a null companylist throws without being traced as an
            // error.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine +
                                     "companylist:" + String.Join(",", companylist) + Environment.NewLine);

            // Empty when neither source yields rows.
            List<ServiceQuotes> serviceQuotes = new List<ServiceQuotes>();
            ServiceQuotes servicequotes = null;

            DataSet ds = null;
            try
            {
                // A missing setting selects the database path; text other than true or false
                // throws and is traced and rethrown.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int TotalRows = 0;
                    // Service rows add a unit number and a model to the usual quote fields.
                    MELNELIN.eSales.ZensaTra.QuoteHeaders.GetServiceOpenQuotesResponseType Response = CustZensaTra.GetServiceOpenQuotesHeaders(customercode, pagestart, rowcount, sortby, sortdirection, quotenumber, quotationdate, quotationexpdate, companylist);
                    // The first DataArea element must exist and hold a serviceOpenQuotes array,
                    // otherwise the list stays empty.
                    if (Response != null && Response.DataArea != null && Response.DataArea.Length != 0 && Response.DataArea[0].serviceOpenQuotes != null)
                    {
                        serviceQuotes = new List<ServiceQuotes>();
                        TotalRows = Response.DataArea[0].serviceOpenQuotes.Length;
                        for (int i = 0; i < TotalRows; i++)
                        {
                            servicequotes = new ServiceQuotes();
                            servicequotes.QuoteNo = Response.DataArea[0].serviceOpenQuotes[i].salesQuoteNo;
                            // The service center takes the place of the office used in the other
                            // quote grids.
                            servicequotes.ServiceCenter = Response.DataArea[0].serviceOpenQuotes[i].serviceCenter;
                            // Null or empty date text becomes null; other text must parse as a
                            // date.
                            if (Response.DataArea[0].serviceOpenQuotes[i].quotationDate != null && Response.DataArea[0].serviceOpenQuotes[i].quotationDate != string.Empty)
                                servicequotes.QuotationDate = Convert.ToDateTime(Response.DataArea[0].serviceOpenQuotes[i].quotationDate);
                            else
                                servicequotes.QuotationDate = null;
                            if (Response.DataArea[0].serviceOpenQuotes[i].quotationExpiryDate != null && Response.DataArea[0].serviceOpenQuotes[i].quotationExpiryDate != string.Empty)
                                servicequotes.QuotationExpiryDate = Convert.ToDateTime(Response.DataArea[0].serviceOpenQuotes[i].quotationExpiryDate);
                            else
                                servicequotes.QuotationExpiryDate = null;
                            servicequotes.Amount = Convert.ToDouble(Response.DataArea[0].serviceOpenQuotes[i].amount);
                            servicequotes.Tax = Convert.ToDouble(Response.DataArea[0].serviceOpenQuotes[i].tax);
                            servicequotes.Total = Convert.ToDouble(Response.DataArea[0].serviceOpenQuotes[i].total);
                            servicequotes.LinkedOrder = Response.DataArea[0].serviceOpenQuotes[i].linkedOrders;
                            servicequotes.TotalRecords = Convert.ToDouble(Response.DataArea[0].totalRecords);
                            // The service's unitNo is stored in StockNo.
                            servicequotes.StockNo = Response.DataArea[0].serviceOpenQuotes[i].unitNo;
                            servicequotes.Model = Response.DataArea[0].serviceOpenQuotes[i].model;
                            // Currency comes only from the service path.
                            servicequotes.Currency = Response.DataArea[0].serviceOpenQuotes[i].currency;
                            serviceQuotes.Add(servicequotes);
                        }

                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // Only customer code and company list are passed; all open service quotes come
                    // back unpaged.
                    ds = CustData.GetServiceOpenQuotes(customercode, companylist);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            servicequotes = new ServiceQuotes();
                            servicequotes.QuoteNo = ds.Tables[0].Rows[i]["SalesQuoteNo"].ToString();
                            servicequotes.ServiceCenter = ds.Tables[0].Rows[i]["ServiceCenter"].ToString();
                            // Both dates must be present and parseable here, because empty text
                            // from a DBNull throws FormatException.
                            servicequotes.QuotationDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["QuotationDate"].ToString());
                            servicequotes.QuotationExpiryDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["QuotationExpiryDate"].ToString());
                            servicequotes.Model = ds.Tables[0].Rows[i]["Model"].ToString();
                            // The UnitNo column fills StockNo, matching the service path.
                            servicequotes.StockNo = ds.Tables[0].Rows[i]["UnitNo"].ToString();
                            servicequotes.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            servicequotes.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            servicequotes.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                            // The duplicate check after this line compares with the quote type's
                            // Equals through List.Contains.
                            servicequotes.LinkedOrder = ds.Tables[0].Rows[i]["LinkedOrder"].ToString();
                            //To avoid dupicates
                            if (!serviceQuotes.Contains(servicequotes))
                                serviceQuotes.Add(servicequotes);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is traced before the exception is rethrown unchanged.
                TraceUtils.TraceError(e.Message);
                throw;

            }
            // Not reached on failure.
            TraceUtils.TraceMethodExit("GetServiceOpenQuotes_CustomerTransactionManager");
            return serviceQuotes;
        }

        /// <summary>
        /// This function is to call the method in Customer.Data for Recent Equipment Sales grid from back end.
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <returns></returns>
        public List<EquipmentSales> GetEquipmentRecentSales(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentRecentSales_CustomerTransactionManager");
            // Parameters are traced before the try block; a null companylist throws here.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine +
                                     "companylist:" + String.Join(",", companylist) + Environment.NewLine);
            // Empty when no recent sales are found from either source.
            List<EquipmentSales> equipmentSales = new List<EquipmentSales>();
            EquipmentSales equipmentsales = null;

            DataSet ds = null;
            // A new config manager is created on every call and kept on the instance; this and the
            // next line run before the try block, so a config failure is not traced by the catch
            // below.
            appconfigmangr = new User.Business.ApplicationConfigManager();
            // RecentSalesDays, converted with Convert.ToInt32, sets the recent-sales window in
            // days and is kept in the shared duration field; it goes to the service and also
            // filters the database rows.
            duration = Convert.ToInt32(appconfigmangr.GetApplicationConfig().RecentSalesDays);
            try
            {
                // The integration setting chooses between the service, which applies the day
                // window itself, and the database, where the window is applied below.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new eSales.ZensaTra.Customer();
                    int TotalRows = 0;
                    // The service receives duration together with paging, sorting and the order
                    // number, date and status filters; the returned rows are not filtered by date
                    // again here.
                    MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentEquipmentSalesOrderResponseType Response = CustZensaTra.GetRecentSalesEquipOrderHeaders(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, duration, companylist);
                    // A missing response, an empty DataArea or a null order array returns the
                    // empty list.
                    if (Response != null && Response.DataArea != null && Response.DataArea.Length != 0 && Response.DataArea[0].equipmentSalesOrder != null)
                    {
                        equipmentSales = new List<EquipmentSales>();
                        TotalRows = Response.DataArea[0].equipmentSalesOrder.Length;
                        for (int i = 0; i < TotalRows; i++)
                        {
                            equipmentsales = new EquipmentSales();
                            equipmentsales.OrderNo = Response.DataArea[0].equipmentSalesOrder[i].orderNo;
                            // The service field is office; it fills EquipmentOffice.
                            equipmentsales.EquipmentOffice = Response.DataArea[0].equipmentSalesOrder[i].office;
                            // Null or empty order date text gives a null OrderDate.
                            if (Response.DataArea[0].equipmentSalesOrder[i].orderDate != null && Response.DataArea[0].equipmentSalesOrder[i].orderDate != string.Empty)
                                equipmentsales.OrderDate = Convert.ToDateTime(Response.DataArea[0].equipmentSalesOrder[i].orderDate);
                            else
                                equipmentsales.OrderDate = null;
                            // A missing delivery date maps to null rather than throwing.
                            if (Response.DataArea[0].equipmentSalesOrder[i].deliveryDate != null && Response.DataArea[0].equipmentSalesOrder[i].deliveryDate != string.Empty)
                                equipmentsales.DeliveryDate = Convert.ToDateTime(Response.DataArea[0].equipmentSalesOrder[i].deliveryDate);
                            else
                                equipmentsales.DeliveryDate = null;
                            equipmentsales.Amount = Convert.ToDouble(Response.DataArea[0].equipmentSalesOrder[i].amount);
                            equipmentsales.Tax = Convert.ToDouble(Response.DataArea[0].equipmentSalesOrder[i].tax);
                            equipmentsales.Total = Convert.ToDouble(Response.DataArea[0].equipmentSalesOrder[i].total);
                            // Status is copied as text.
                            equipmentsales.Status = Response.DataArea[0].equipmentSalesOrder[i].status;
                            equipmentsales.Currency = Response.DataArea[0].equipmentSalesOrder[i].currency;
                            // Every row carries the service's overall count across pages.
                            equipmentsales.TotalRecords = Convert.ToDouble(Response.DataArea[0].totalRecords);
                            equipmentSales.Add(equipmentsales);
                        }

                    }
                }//CYRANIA switch off
                else
                {
                    if (CustData == null)
                        CustData = new Data.Customer();
                    // The order history query returns every equipment order for the customer and
                    // companies; the recent-sales window is applied row by row below.
                    ds = CustData.GetEquipmentOrderHistory(customercode, companylist);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Age is the local time now minus the order date; an empty OrderDate
                            // throws FormatException here, before the row is filtered.
                            TimeSpan noOfDays = DateTime.Now.Subtract(Convert.ToDateTime(ds.Tables[0].Rows[i]["OrderDate"].ToString()));
                            // Convert.ToInt32 rounds fractional days to the nearest whole number,
                            // ties to even: 30.5 days becomes 30, 31.5 becomes 32, and an order
                            // 0.4 days in the future gives 0.
                            int NoOfDays = Convert.ToInt32(noOfDays.TotalDays);

                            // Keeps orders aged from 0 to duration days, both ends included; with
                            // duration 30, rounded ages 0 through 30 pass, while ages of 31 or
                            // more and orders dated more than half a day ahead are dropped.
                            if (NoOfDays >= 0 && NoOfDays <= duration)
                            {
                                equipmentsales = new EquipmentSales();
                                equipmentsales.OrderNo = ds.Tables[0].Rows[i]["SalesOrderNo"].ToString();
                                equipmentsales.EquipmentOffice = ds.Tables[0].Rows[i]["EquipmentOffice"].ToString();
                                // Parsed again from the same column text as the age check, so it
                                // matches the date that passed the window.
                                equipmentsales.OrderDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["OrderDate"].ToString());
                                // An empty DeliveryDate becomes null, because orders may not be delivered yet.
                                if (ds.Tables[0].Rows[i]["DeliveryDate"].ToString() != string.Empty)
                                    equipmentsales.DeliveryDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["DeliveryDate"].ToString());
                                else
                                    equipmentsales.DeliveryDate = null;
                                equipmentsales.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                                equipmentsales.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                                equipmentsales.Total = Convert.ToDouble(ds.Tables[0].Rows[i]["Total"].ToString());
                                // Status is copied as text and is not used for filtering on this
                                // path.
                                equipmentsales.Status = ds.Tables[0].Rows[i]["Status"].ToString();
                                //To avoid dupicates
                                if (!equipmentSales.Contains(equipmentsales))
                                    equipmentSales.Add(equipmentsales);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Traces the message and rethrows the original exception.
                TraceUtils.TraceError(e.Message);
                throw;

            }
            // Written only when the list was built without an exception.
            TraceUtils.TraceMethodExit("GetEquipmentRecentSales_CustomerTransactionManager");
            return equipmentSales;
        }
    }
}
