/*
 * Reads receivables, aging, rent-to-sell contract, open quote and open service line data and maps
 * each record into eSales entity objects for callers. Service lines, aged invoices and department
 * invoices come from the CYRANIA integration client (CustZensaTra) when the CYRANIAIntegration
 * setting is true, and otherwise from the database layer (CustData); the other methods read only
 * the database. Both clients are instance members, created on first need and reused by later calls
 * on the same manager. GetARAgingBrackets returns brackets whose bounds ConvertAgingBracketToDays
 * has put into days, the same unit GetAgedInvoices compares invoice ages against. The traced
 * methods log an exception's message and rethrow it, while the contract and quote methods rethrow
 * without tracing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using eSalesEntities = MELNELIN.eSales.Entities;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Utilities;
using CustomerData = MELNELIN.Customer.Data;
using FetchInvoiceHeaders = MELNELIN.eSales.ZensaTra.InvoiceHeaders;
using MELNELIN.eSales.ZensaTra;
using FetchOrderLines = MELNELIN.eSales.ZensaTra.OrderLines;

namespace MELNELIN.Customer.Business
{
    public partial class CustomerTransactionManager
    {
        /// <summary>
        /// Returns open service order lines, either from the integration service or from the local
        /// database, depending on the CYRANIAIntegration setting. The list starts empty, so callers get
        /// an empty list, never null, when nothing is found.
        /// </summary>
        public List<eSalesEntities.ServiceLines> GetServicePendingSalesLines(string ordernumber,long pagestart,long rowcount, string sortby, string sortdirection, string serialnumber, string linestatus, string model, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetServicePendingSalesLines_CustomerTransactionManager");
            // companylist must not be null, because string.Join throws ArgumentNullException here,
            // before the try block, so that failure is not traced.
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine + 
                "companylist:" + string.Join(",", companylist) + Environment.NewLine );
            List<eSalesEntities.ServiceLines> serlines = new List<eSalesEntities.ServiceLines>();
            eSalesEntities.ServiceLines serline = null;
            DataSet _dsSalesLines = null;
            string status = string.Empty;
            

            try
            {
                // CYRANIAIntegration must be a value Convert.ToBoolean accepts, such as "true" or
                // "false". A missing setting reads as false, and any other text throws.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    int soLineCount = 0;
                    
                    // The integration client is created lazily and kept on the instance, so every
                    // later integration call through this manager reuses it.
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                   // ordernumber is trimmed only on this path, so a null order number throws
                   // NullReferenceException here; the database path passes it unchanged.
                   FetchOrderLines.FetchServiceOrderLinesResponseType _fetchOrderLineResponse = CustZensaTra.GetServiceOrderLines(ordernumber.Trim(),pagestart,rowcount,sortby,sortdirection,serialnumber,linestatus,model, companylist);

                   // Each level of the response is checked before it is read, and only the first
                   // DataArea element is used; a missing level leaves the result an empty list.
                   if (_fetchOrderLineResponse != null && _fetchOrderLineResponse.DataArea != null && _fetchOrderLineResponse.DataArea.Length > 0 && _fetchOrderLineResponse.DataArea[0].serviceOrderLine != null)
                   {
                       // This swaps one empty list for another, so the result stays non-null even
                       // if serviceOrderLine turns out to hold no elements.
                       serlines = new List<eSalesEntities.ServiceLines>();
                       soLineCount = _fetchOrderLineResponse.DataArea[0].serviceOrderLine.Length;

                       for (int j = 0; j < soLineCount; j++)
                       {
                           serline = new eSalesEntities.ServiceLines();
                           serline.StockNo = _fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].serviceUnitNumber;
                           serline.UnitDescription = _fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].serviceUnitDescription;
                           serline.SegmentNo = _fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].segmentNumber;
                           serline.Model = _fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].modelCode;
                           serline.JobDescription = _fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].jobDescription;
                           serline.SegmentType = _fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].serviceSegmentType;
                           serline.ServiceType = _fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].serviceType;
                           // totalRecords is read from the response level, not the line, so every
                           // line in one result carries the same value.
                           serline.TotalRecords = Convert.ToDouble(_fetchOrderLineResponse.DataArea[0].totalRecords);
                           serline.Manufacturer = _fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].manufacturer;
                           serline.LineStatus = _fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].serviceStatus;
                           serline.Amount = Convert.ToDouble(_fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].serviceActualAmount);
                           serline.Tax = Convert.ToDouble(_fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].serviceActualTaxAmount);
                           serline.CustomerUnit = _fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].customerUnit;
                           serline.Total = Convert.ToDouble(_fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].serviceActualTotal);
                           serline.ComponentCode = _fetchOrderLineResponse.DataArea[0].serviceOrderLine[j].componentCode;
                           serlines.Add(serline);
                       }
                   }
                }
                else
                {
                    if (CustData == null)
                        CustData = new CustomerData.Customer();
                    // Only the order number and company list reach the database call; the paging,
                    // sort, serial number, status and model arguments shape only the integration
                    // request.
                    _dsSalesLines = CustData.GetServiceOrderHistoryLines(ordernumber,companylist);

                    if (_dsSalesLines != null && _dsSalesLines.Tables.Count > 0)
                    {
                        foreach (DataRow drow in _dsSalesLines.Tables[0].Rows)
                        {
                            // Status is trimmed and lower-cased only for this test, so " Released
                            // " and "OPEN" both pass, while LineStatus below keeps the original
                            // text.
                            status = drow["Status"].ToString().Trim().ToLower();
                            if (status == "released" || status == "open")
                            {
                                serline = new eSalesEntities.ServiceLines();
                                serline.JobDescription = drow["JobDescription"].ToString();
                                serline.ComponentCode = drow["ComponentCode"].ToString();
                                serline.CustomerUnit = drow["CustomerUnit"].ToString();
                                serline.Model = drow["ModelCode"].ToString();
                                serline.Manufacturer = drow["Manufacturer"].ToString();
                                serline.ServiceType = drow["ServiceType"].ToString();
                                serline.SegmentType = drow["SegmentType"].ToString();
                                serline.SerialNo = drow["SerialNo"].ToString();                                
                                serline.StockNo = drow["UnitNo"].ToString();
                                serline.Amount = Convert.ToDouble(drow["Amount"].ToString());
                                serline.Tax = Convert.ToDouble(drow["Tax"].ToString());
                                serline.Total = Convert.ToDouble(drow["Total"].ToString());
                                serline.LineStatus = drow["Status"].ToString();
                                // Contains compares through the equality that ServiceLines
                                // defines, so whether two identical rows collapse into one depends
                                // on that type.
                                if (!serlines.Contains(serline))
                                    serlines.Add(serline);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // throw; rethrows the same exception with its stack trace intact; the exit trace
                // at the end of the method is skipped on this path.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetServicePendingSalesLines_CustomerTransactionManager");
            return serlines;
        }

        /// <summary>
        /// Builds aging brackets from the period settings in the first row of the first table and
        /// converts their bounds to days. With settings present, keys run from NoOfPeriods down to
        /// 1; with an empty table, four 30-day brackets are keyed by their upper day bound instead.
        /// A null DataSet or one with no tables gives an empty dictionary.
        /// </summary>
        public Dictionary<int,eSalesEntities.AgingBracket> GetARAgingBrackets(List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetARAgingBrackets_CustomerTransactionManager");
            // A null companylist throws ArgumentNullException from string.Join before the try
            // block.
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist) + Environment.NewLine);
            Dictionary<int, eSalesEntities.AgingBracket> agingbuckets = new Dictionary<int, eSalesEntities.AgingBracket>();
            eSalesEntities.AgingBracket agingbracket = null;

            try
            {
                if (CustData == null)
                    CustData = new CustomerData.Customer();
                DataSet _dsAgingBuckets = CustData.GetARAgingBrackets("STM", companylist);
                if (_dsAgingBuckets != null && _dsAgingBuckets.Tables.Count > 0)
                {
                    if (_dsAgingBuckets.Tables[0].Rows.Count > 0)
                    {
                        // Period0 gives the first bracket a lower bound of 0 when i reaches 1.
                        // Columns.Add throws DuplicateNameException if the table already has a
                        // Period0 column, and only the first row receives the value.
                        _dsAgingBuckets.Tables[0].Columns.Add("Period0");
                        _dsAgingBuckets.Tables[0].Rows[0]["Period0"] = "0";
                        // NoOfPeriods must parse as an int. A value of 0 or less skips the loop
                        // and yields an empty dictionary, and each column Period1 to PeriodN must
                        // exist or the row indexer throws ArgumentException.
                        int NoOfPeriods = Convert.ToInt32(_dsAgingBuckets.Tables[0].Rows[0]["NoOfPeriods"].ToString());

                        // Example: NoOfPeriods 3 with Period1 30, Period2 60, Period3 90 and Type
                        // "DAYS" gives key 3 as 60 to 90, key 2 as 30 to 60 and key 1 as 0 to 30.
                        // Neighbouring brackets share a bound.
                        for (int i = NoOfPeriods; i > 0; i--)
                        {
                            agingbracket = new eSalesEntities.AgingBracket();
                            agingbracket.MaxValue = Convert.ToInt32(_dsAgingBuckets.Tables[0].Rows[0]["Period" + i.ToString()].ToString());
                            agingbracket.MinValue = Convert.ToInt32(_dsAgingBuckets.Tables[0].Rows[0]["Period" + (i - 1).ToString()].ToString());
                            agingbracket.Unit = _dsAgingBuckets.Tables[0].Rows[0]["Type"].ToString();
                            // The description is built before conversion, so it keeps the
                            // configured unit: Type "Months" with Period1 1 reads "0 - 1 Months"
                            // while the bounds become 0 and 30 days.
                            agingbracket.Description = agingbracket.MinValue.ToString() + " - " + agingbracket.MaxValue.ToString() + " " + agingbracket.Unit;
                            // The conversion changes this same object in place and returns it, so
                            // the reassignment keeps the same reference.
                            agingbracket = ConvertAgingBracketToDays(agingbracket);
                            agingbuckets.Add(i, agingbracket);
                        }

                    }
                    else
                    {
                        // The loop runs for i = 120, 90, 60 and 30 and stops when i reaches 0. The
                        // dictionary keys are therefore upper day bounds, not period indexes as in
                        // the configured branch.
                        for (int i = 120; i > 1; i = i - 30)
                        {
                            agingbracket = new eSalesEntities.AgingBracket();
                            agingbracket.MaxValue = i;
                            // Example: i = 60 gives MinValue 31 and MaxValue 60. These brackets
                            // are already in days, so they skip ConvertAgingBracketToDays.
                            agingbracket.MinValue = (i - 30) + 1;
                            agingbracket.Unit = "DAYS";
                            agingbracket.Description = agingbracket.MinValue.ToString() + " - " + agingbracket.MaxValue.ToString() + " " + agingbracket.Unit;
                            agingbuckets.Add(i, agingbracket);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetARAgingBrackets_CustomerTransactionManager");
            return agingbuckets;
        }

        /// <summary>
        /// Returns invoices whose age in days falls after minvalue and up to maxvalue, as filtered
        /// by the integration service or computed locally. It returns null when the source yields
        /// nothing, unlike GetServicePendingSalesLines, so callers must check for null.
        /// </summary>
        public List<eSalesEntities.Invoice> GetAgedInvoices(string customercode,int minvalue,int maxvalue, long pagestart,long rowcount,string orderno,string invoiceno,string sortdirection,string sortby, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetAgedInvoices_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + 
                "minvalue:" + minvalue.ToString() + Environment.NewLine + 
                "maxvalue:" + maxvalue.ToString() + Environment.NewLine + 
                "companylist:" + string.Join(",", companylist) + Environment.NewLine );
            // The list stays null unless a response or table with rows arrives, and null is what
            // the method then returns.
            List<eSalesEntities.Invoice> invoices = null;
            eSalesEntities.Invoice invoice = null; 

            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    int invoiceCount = 0;
                    // The day range becomes a date window counted back from now. Example: minvalue
                    // 30 and maxvalue 60 ask for invoices dated from 60 days ago up to 30 days
                    // ago. Paging, sorting and the number filters are applied by the service, and
                    // a null customercode throws on Trim.
                    FetchInvoiceHeaders.FetchInvoiceHeadersByDurationResponseType _fetchInvoiceHeaderResponse=CustZensaTra.GetInvoiceheadersByDuration(customercode.Trim(),MELNELIN.eSales.Utilities.CYRANIADateTime.GetDateTime(DateTime.Now.AddDays(-maxvalue)),MELNELIN.eSales.Utilities.CYRANIADateTime.GetDateTime(DateTime.Now.AddDays(-minvalue)),pagestart, rowcount,orderno,invoiceno,sortdirection,sortby, companylist);
                    if (_fetchInvoiceHeaderResponse != null && _fetchInvoiceHeaderResponse.DataArea != null && _fetchInvoiceHeaderResponse.DataArea.Length > 0 && _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader != null)
                    {
                        invoices = new List<eSalesEntities.Invoice>();
                        invoiceCount = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader.Length;

                        for (int j = 0; j < invoiceCount; j++)
                        {
                            invoice = new eSalesEntities.Invoice();
                            invoice.InvoiceNo = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].invoiceNumber;
                            invoice.OrderNo = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].orderNumber;
                            // ToUpper throws NullReferenceException if the service leaves
                            // departmentType null.
                            invoice.Department = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].departmentType.ToUpper();

                            // A null or empty date becomes null. Other text is parsed with
                            // Convert.ToDateTime under the current culture, so unreadable text
                            // throws FormatException.
                            if (_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].invoiceDate != null && _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].invoiceDate != string.Empty)
                                invoice.InvoiceDate = Convert.ToDateTime(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].invoiceDate);
                            else
                                invoice.InvoiceDate = null;
                            // DueDate and TermsOfPayment are copied as received and not parsed.
                            invoice.DueDate = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].dueDate;
                            invoice.TermsOfPayment = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].termsOfPayment;
                            invoice.Tax = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].tax);
                            invoice.Amount = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].amount);
                            invoice.Balance = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].balance);
                            invoice.TotalRecords = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].totalRecords);
                            invoice.Total = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].total);
                            invoice.SalesOffice = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].department;
                            invoice.Currency = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].currency;
                            invoice.AgingDays = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].age);
                            invoices.Add(invoice);
                        }
                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new CustomerData.Customer();
                    DataSet _arDataSet = null;
                    // The database returns every invoice for the customer. Age filtering happens
                    // below in memory, and paging, sorting and the order and invoice number
                    // arguments are not applied on this path.
                    _arDataSet = CustData.GetSalesInvoices(customercode,companylist);
                    if (_arDataSet != null && _arDataSet.Tables.Count > 0)
                    {
                        if (_arDataSet.Tables[0].Rows.Count > 0)
                        {
                            // The list is created once the table has rows, so if none pass the age
                            // test the caller gets an empty list rather than null.
                            invoices = new List<eSalesEntities.Invoice>();
                            for (int i = 0; i < _arDataSet.Tables[0].Rows.Count; i++)
                            {
                                // A row without an invoice date has no age, so it fits no bracket.
                                if (string.IsNullOrEmpty(_arDataSet.Tables[0].Rows[i]["InvoiceDate"].ToString()))
                                    continue;
                                // Age counts from the current time of day, and Convert.ToInt32
                                // rounds to the nearest whole number with ties going to the even
                                // number. Example: an invoice dated at midnight 30 days ago,
                                // checked at noon, is 30.5 days old and becomes 30.
                                int days = Convert.ToInt32(DateTime.Now.Subtract(Convert.ToDateTime(_arDataSet.Tables[0].Rows[i]["InvoiceDate"].ToString())).TotalDays);
                                // The lower bound is exclusive and the upper bound inclusive.
                                // Example: with minvalue 30 and maxvalue 60, an age of 30 is left
                                // out and an age of 60 is kept, so brackets that share a bound do
                                // not both take the same invoice.
                                if ((days > minvalue) && (!(days > maxvalue)))
                                {
                                    invoice = new eSalesEntities.Invoice();
                                    invoice.InvoiceNo = _arDataSet.Tables[0].Rows[i]["InvoiceNo"].ToString();
                                    invoice.SalesOffice = _arDataSet.Tables[0].Rows[i]["SalesOffice"].ToString();
                                    invoice.Tax = Convert.ToDouble(_arDataSet.Tables[0].Rows[i]["Tax"].ToString());
                                    invoice.Amount = Convert.ToDouble(_arDataSet.Tables[0].Rows[i]["Amount"].ToString());
                                    // Total is computed from Tax and Amount here, not read from a
                                    // column as on the integration path.
                                    invoice.Total = invoice.Tax + invoice.Amount;
                                    invoice.OrderNo = _arDataSet.Tables[0].Rows[i]["SalesOrder"].ToString();

                                    if (_arDataSet.Tables[0].Rows[i]["InvoiceDate"].ToString() != null && _arDataSet.Tables[0].Rows[i]["InvoiceDate"].ToString() != string.Empty)
                                        invoice.InvoiceDate = Convert.ToDateTime(_arDataSet.Tables[0].Rows[i]["InvoiceDate"].ToString());
                                    else
                                        invoice.InvoiceDate = null;
                                    invoice.Department = _arDataSet.Tables[0].Rows[i]["Department"].ToString();
                                    // This path leaves DueDate, TermsOfPayment, Balance, Currency,
                                    // AgingDays and TotalRecords at their defaults and does not
                                    // upper-case Department.
                                    invoices.Add(invoice);
                                }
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
            TraceUtils.TraceMethodExit("GetAgedInvoices_CustomerTransactionManager");
            return invoices;
        }

        /// <summary>
        /// Returns a customer's invoices for one department from the integration service or the
        /// database, with no age filter. It returns null when the source yields nothing.
        /// </summary>
        public List<eSalesEntities.Invoice> GetReceivableInvoicesByDept(string customercode,string dept, long pagestart, long rowcount, string orderno, string invoiceno, string sortdirection, string sortby, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetReceivableInvoicesByDept_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode +Environment.NewLine + 
                "dept:" + dept + Environment.NewLine + 
                "companylist:" + string.Join(",", companylist) + Environment.NewLine );
            List < eSalesEntities.Invoice> invoices=null;
            DataSet _arDataSet = null;
            eSalesEntities.Invoice invoice = null;

            try
            {
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    int invoiceCount = 0;
                    // dept is passed through Department.Get before the service call, while the
                    // database path receives the raw dept text; customercode is not trimmed here.
                    FetchInvoiceHeaders.FetchInvoiceHeadersByDepartmentResponseType _fetchInvoiceHeaderResponse = CustZensaTra.GetInvoiceheadersByDepartment(customercode,MELNELIN.eSales.Utilities.Department.Get(dept), pagestart, rowcount,orderno,invoiceno,sortdirection,sortby, companylist);
                    if (_fetchInvoiceHeaderResponse != null && _fetchInvoiceHeaderResponse.DataArea != null && _fetchInvoiceHeaderResponse.DataArea.Length > 0 && _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader != null)
                    {
                        invoices = new List<eSalesEntities.Invoice>();
                        invoiceCount = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader.Length;

                        for (int j = 0; j < invoiceCount; j++)
                        {
                            invoice = new eSalesEntities.Invoice();
                            invoice.InvoiceNo = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].invoiceNumber;
                            invoice.OrderNo = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].orderNumber;
                            invoice.SalesOffice = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].department;
                            if (_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].invoiceDate != null && _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].invoiceDate != string.Empty)
                                invoice.InvoiceDate =Convert.ToDateTime(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].invoiceDate);
                            else
                                invoice.InvoiceDate = null;
                            invoice.DueDate = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].dueDate;
                            invoice.TermsOfPayment = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].termsOfPayment;
                            invoice.Tax = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].tax);
                            invoice.Amount = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].amount);
                            invoice.Balance = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].balance);
                            invoice.TotalRecords = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].totalRecords);
                            invoice.Total = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].total);
                            invoice.Department = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].departmentType.ToUpper();
                            // AgingBucket is filled only from the service's bucketPeriod; the
                            // database path leaves it unset.
                            invoice.AgingBucket = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].bucketPeriod;
                            invoice.Currency = _fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].currency;
                            invoice.AgingDays = Convert.ToDouble(_fetchInvoiceHeaderResponse.DataArea[0].invoiceHeader[j].age);
                            invoices.Add(invoice);
                        }
                    }
                }
                else
                {
                    if (CustData == null)
                        CustData = new CustomerData.Customer();
                    // Every returned row becomes an invoice; paging, sorting and the number
                    // filters are not applied on this path.
                    _arDataSet = CustData.GetSalesInvoices(customercode,dept, companylist);
                    if (_arDataSet != null && _arDataSet.Tables.Count > 0)
                    {
                        if (_arDataSet.Tables[0].Rows.Count > 0)
                        {
                            invoices = new List<eSalesEntities.Invoice>();
                            for (int i = 0; i < _arDataSet.Tables[0].Rows.Count; i++)
                            {
                                invoice = new eSalesEntities.Invoice();
                                invoice.InvoiceNo = _arDataSet.Tables[0].Rows[i]["InvoiceNo"].ToString();
                                invoice.SalesOffice = _arDataSet.Tables[0].Rows[i]["SalesOffice"].ToString();
                                invoice.Tax = Convert.ToDouble(_arDataSet.Tables[0].Rows[i]["Tax"].ToString());
                                invoice.Amount = Convert.ToDouble(_arDataSet.Tables[0].Rows[i]["Amount"].ToString());
                                invoice.Total = invoice.Tax + invoice.Amount;
                                invoice.OrderNo = _arDataSet.Tables[0].Rows[i]["SalesOrder"].ToString();

                                // Rows with no invoice date are kept here with a null InvoiceDate,
                                // where GetAgedInvoices skips them.
                                if (_arDataSet.Tables[0].Rows[i]["InvoiceDate"].ToString() != null && _arDataSet.Tables[0].Rows[i]["InvoiceDate"].ToString() != string.Empty)
                                    invoice.InvoiceDate =Convert.ToDateTime(_arDataSet.Tables[0].Rows[i]["InvoiceDate"].ToString());
                                else
                                    invoice.InvoiceDate = null;
                                invoice.Department = _arDataSet.Tables[0].Rows[i]["Department"].ToString();
                                invoices.Add(invoice);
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
            TraceUtils.TraceMethodExit("GetReceivableInvoicesByDept_CustomerTransactionManager");
            return invoices;
        }
        /// <summary>
        /// Converts a bracket's bounds to days by multiplying both by 7 for weeks, 30 for months,
        /// 90 for quarters or 365 for years, and changes the passed object in place. Example: 2 to
        /// 3 quarters becomes 180 to 270. Day units and any unit it does not recognise come back
        /// unchanged, and a null Unit throws NullReferenceException, which is traced and rethrown.
        /// </summary>
        public eSalesEntities.AgingBracket ConvertAgingBracketToDays(eSalesEntities.AgingBracket agingbracket)
        {
            TraceUtils.TraceMethodEntry("ConvertAgingBracketToDays_CustomerTransactionManager");
            // A null agingbracket throws here, outside the try block, so that failure is not
            // traced.
            TraceUtils.TraceInformation("Parameters - agingbracket:" + agingbracket.ToString() + Environment.NewLine );
            try
            {
                // The unit is trimmed and lower-cased first, so "Days", " WEEK " and "months" all
                // match their branches, in singular or plural.
                if (agingbracket.Unit.ToLower().Trim() == "day" || agingbracket.Unit.ToLower().Trim() == "days")
                    return agingbracket;
                
                else if (agingbracket.Unit.ToLower().Trim() == "week" || agingbracket.Unit.ToLower().Trim() == "weeks")
                {
                    agingbracket.MinValue *= 7;
                    agingbracket.MaxValue *= 7;
                    return agingbracket;
                }
                else if (agingbracket.Unit.ToLower().Trim() == "month" || agingbracket.Unit.ToLower().Trim() == "months")
                {
                    agingbracket.MinValue *= 30;
                    agingbracket.MaxValue *= 30;
                    return agingbracket;
                }
                else if (agingbracket.Unit.ToLower().Trim() == "quarter" || agingbracket.Unit.ToLower().Trim() == "quarters")
                {
                    agingbracket.MinValue *= 90;
                    agingbracket.MaxValue *= 90;
                    return agingbracket;
                }
                else if (agingbracket.Unit.ToLower().Trim() == "year" || agingbracket.Unit.ToLower().Trim() == "years")
                {
                    agingbracket.MinValue *= 365;
                    agingbracket.MaxValue *= 365;
                    return agingbracket;
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            // Only units matching no branch reach this point; recognised units return earlier
            // without the exit trace.
            TraceUtils.TraceMethodExit("ConvertAgingBracketToDays_CustomerTransactionManager");
            return agingbracket;
        }

        /// <summary>
        /// Maps rent-to-sell contract rows for the given companies into RTSContracts objects. It
        /// returns null if the DataSet is null or has no tables, and an empty list if the first
        /// table has no rows.
        /// </summary>
        public List<eSalesEntities.RTSContracts> GetRTSContracts(List<string> companylist)
        {
            List<eSalesEntities.RTSContracts> rtscontracts = null;
            DataSet _dsRTSContracts = null;
            string divisioncode = "RENT TO SELL";
            try
            {
                if (CustData == null)
                    CustData = new CustomerData.Customer();
                // The division code is a fixed text passed to the data layer, which does the
                // filtering.
                _dsRTSContracts = CustData.GetRTSContracts(divisioncode, companylist);
                if (_dsRTSContracts != null && _dsRTSContracts.Tables.Count >0)
                {
                    rtscontracts = new List<eSalesEntities.RTSContracts>();
                    foreach (DataRow drow in _dsRTSContracts.Tables[0].Rows)
                    {
                        eSalesEntities.RTSContracts rtscont = new eSalesEntities.RTSContracts();
                        rtscont.ContractNo = drow["RentalContractNo"].ToString();
                        rtscont.CustomerCode = drow["CustomerCode"].ToString();
                        rtscont.CustomerName = drow["CustomerName"].ToString();
                        // Convert.ToDateTime on the raw column value throws InvalidCastException
                        // for a DBNull end date, so one contract without an end date fails the
                        // whole call.
                        rtscont.ExpiryDate = Convert.ToDateTime(drow["ContractEndDate"]);
                        rtscontracts.Add(rtscont);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return rtscontracts;
        }

        /// <summary>
        /// Does the same mapping as the company-wide overload, but also passes customercode to the
        /// data layer to narrow the rows; its null and empty results follow the same rules.
        /// </summary>
        public List<eSalesEntities.RTSContracts> GetRTSContracts(string customercode,List<string> companylist)
        {
            List<eSalesEntities.RTSContracts> rtscontracts = null;
            DataSet _dsRTSContracts = null;
            string divisioncode = "RENT TO SELL";
            try
            {
                if (CustData == null)
                    CustData = new CustomerData.Customer();
                _dsRTSContracts = CustData.GetRTSContracts(customercode, divisioncode, companylist);
                if (_dsRTSContracts != null && _dsRTSContracts.Tables.Count > 0)
                {
                    rtscontracts = new List<eSalesEntities.RTSContracts>();
                    foreach (DataRow drow in _dsRTSContracts.Tables[0].Rows)
                    {
                        eSalesEntities.RTSContracts rtscont = new eSalesEntities.RTSContracts();
                        rtscont.ContractNo = drow["RentalContractNo"].ToString();
                        rtscont.CustomerCode = drow["CustomerCode"].ToString();
                        rtscont.CustomerName = drow["CustomerName"].ToString();
                        rtscont.ExpiryDate = Convert.ToDateTime(drow["ContractEndDate"]);
                        rtscontracts.Add(rtscont);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return rtscontracts;
        }

        /// <summary>
        /// Maps open equipment quote rows into EquipmentQuotes objects. The list starts empty, so
        /// callers get an empty list, never null, when the DataSet is missing or has no rows.
        /// </summary>
        public List<eSalesEntities.EquipmentQuotes> GetEquipmentOpenQuotes(List<string> companylist)
        {
            List<eSalesEntities.EquipmentQuotes> quotes = new List<eSalesEntities.EquipmentQuotes>();
            eSalesEntities.EquipmentQuotes quote = null;
            DataSet _dsQuotes = null;

            try
            {
                if (CustData == null)
                    CustData = new CustomerData.Customer();
                _dsQuotes = CustData.GetEquipmentOpenQuotes(companylist);
                if (_dsQuotes != null && _dsQuotes.Tables.Count > 0)
                {
                    for (int i = 0; i < _dsQuotes.Tables[0].Rows.Count; i++)
                    {
                        quote = new eSalesEntities.EquipmentQuotes();
                        quote.QuoteNo = _dsQuotes.Tables[0].Rows[i]["SalesQuoteNo"].ToString();
                        quote.CustomerCode = _dsQuotes.Tables[0].Rows[i]["CustomerCode"].ToString();
                        quote.CustomerName = _dsQuotes.Tables[0].Rows[i]["CustomerName"].ToString();
                        quote.EquipmentOffice = _dsQuotes.Tables[0].Rows[i]["EquipmentOffice"].ToString();
                        // Both quote dates are required. An empty or null column turns into an
                        // empty string and makes Convert.ToDateTime throw FormatException, which
                        // fails the whole call.
                        quote.QuotationDate = Convert.ToDateTime(_dsQuotes.Tables[0].Rows[i]["QuotationDate"].ToString());
                        quote.QuotationExpiryDate = Convert.ToDateTime(_dsQuotes.Tables[0].Rows[i]["QuotationExpiryDate"].ToString());
                        quote.Amount = Convert.ToDouble(_dsQuotes.Tables[0].Rows[i]["Amount"].ToString());
                        quote.Tax = Convert.ToDouble(_dsQuotes.Tables[0].Rows[i]["Tax"].ToString());
                        quote.Total = Convert.ToDouble(_dsQuotes.Tables[0].Rows[i]["Total"].ToString());
                        quote.LinkedOrder = _dsQuotes.Tables[0].Rows[i]["LinkedOrder"].ToString();
                        // Contains compares through the equality that EquipmentQuotes defines, so
                        // whether repeated rows are dropped depends on that type.
                        if (!quotes.Contains(quote))
                            quotes.Add(quote);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return quotes;
        }

        /// <summary>
        /// Maps open parts quote rows the same way as GetEquipmentOpenQuotes, but reads SalesOffice
        /// in place of EquipmentOffice; it returns an empty list, never null, when nothing is
        /// found.
        /// </summary>
        public List<eSalesEntities.PartsQuotes> GetPartsOpenQuotes(List<string> companylist)
        {
            List<eSalesEntities.PartsQuotes> quotes = new List<eSalesEntities.PartsQuotes>();
            eSalesEntities.PartsQuotes quote = null;
            DataSet _dsQuotes = null;

            try
            {
                if (CustData == null)
                    CustData = new CustomerData.Customer();
                _dsQuotes = CustData.GetPartsOpenQuotes(companylist);
                if (_dsQuotes != null && _dsQuotes.Tables.Count > 0)
                {
                    for (int i = 0; i < _dsQuotes.Tables[0].Rows.Count; i++)
                    {
                        quote = new eSalesEntities.PartsQuotes();
                        quote.QuoteNo = _dsQuotes.Tables[0].Rows[i]["SalesQuoteNo"].ToString();
                        quote.CustomerCode = _dsQuotes.Tables[0].Rows[i]["CustomerCode"].ToString();
                        quote.CustomerName = _dsQuotes.Tables[0].Rows[i]["CustomerName"].ToString();
                        quote.SalesOffice = _dsQuotes.Tables[0].Rows[i]["SalesOffice"].ToString();
                        // Both dates are required; an empty value throws FormatException and fails
                        // the whole call.
                        quote.QuotationDate = Convert.ToDateTime(_dsQuotes.Tables[0].Rows[i]["QuotationDate"].ToString());
                        quote.QuotationExpiryDate = Convert.ToDateTime(_dsQuotes.Tables[0].Rows[i]["QuotationExpiryDate"].ToString());                        
                        quote.Amount = Convert.ToDouble(_dsQuotes.Tables[0].Rows[i]["Amount"].ToString());
                        quote.Tax = Convert.ToDouble(_dsQuotes.Tables[0].Rows[i]["Tax"].ToString());
                        quote.Total = Convert.ToDouble(_dsQuotes.Tables[0].Rows[i]["Total"].ToString());
                        quote.LinkedOrder = _dsQuotes.Tables[0].Rows[i]["LinkedOrder"].ToString();
                        if (!quotes.Contains(quote))
                            quotes.Add(quote);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return quotes;
        }

        /// <summary>
        /// Maps open rental quote rows into RentalQuotes objects. Unlike the equipment and parts
        /// quotes, its three dates are optional and become null when the column is empty; it
        /// returns an empty list, never null, when nothing is found.
        /// </summary>
        public List<eSalesEntities.RentalQuotes> GetRentalOpenQuotes(List<string> companylist)
        {
            List<eSalesEntities.RentalQuotes> quotes = new List<eSalesEntities.RentalQuotes>();
            eSalesEntities.RentalQuotes quote = null;
            DataSet _dsQuotes = null;

            try
            {
                if (CustData == null)
                    CustData = new CustomerData.Customer();
                _dsQuotes = CustData.GetRentalOpenQuotes(companylist);
                if (_dsQuotes != null && _dsQuotes.Tables.Count > 0)
                {
                    for (int i = 0; i < _dsQuotes.Tables[0].Rows.Count; i++)
                    {
                        quote = new eSalesEntities.RentalQuotes();
                        quote.QuoteNo = _dsQuotes.Tables[0].Rows[i]["SalesQuoteNo"].ToString();
                        quote.CustomerCode = _dsQuotes.Tables[0].Rows[i]["CustomerCode"].ToString();
                        quote.CustomerName = _dsQuotes.Tables[0].Rows[i]["CustomerName"].ToString();
                        // A database null turns into an empty string through ToString, so a
                        // missing planned start date gives null instead of an exception.
                        if (_dsQuotes.Tables[0].Rows[i]["PlannedStartDate"].ToString() != null && _dsQuotes.Tables[0].Rows[i]["PlannedStartDate"].ToString() != string.Empty)
                            quote.PlannedStartDate = Convert.ToDateTime(_dsQuotes.Tables[0].Rows[i]["PlannedStartDate"]);
                        else
                            quote.PlannedStartDate = null; 
                        if (_dsQuotes.Tables[0].Rows[i]["PlannedEndDate"].ToString() != null && _dsQuotes.Tables[0].Rows[i]["PlannedEndDate"].ToString() != string.Empty)
                            quote.PlannedEndDate = Convert.ToDateTime(_dsQuotes.Tables[0].Rows[i]["PlannedEndDate"]);
                        else
                            quote.PlannedEndDate = null; 
                        if (_dsQuotes.Tables[0].Rows[i]["QuotationExpiryDate"].ToString() != null && _dsQuotes.Tables[0].Rows[i]["QuotationExpiryDate"].ToString() != string.Empty)
                            quote.QuotationExpiryDate = Convert.ToDateTime(_dsQuotes.Tables[0].Rows[i]["QuotationExpiryDate"]);
                        else
                            quote.QuotationExpiryDate = null;
                        quote.Amount = Convert.ToDouble(_dsQuotes.Tables[0].Rows[i]["Amount"].ToString());
                        quote.Tax = Convert.ToDouble(_dsQuotes.Tables[0].Rows[i]["Tax"].ToString());
                        quote.Total = Convert.ToDouble(_dsQuotes.Tables[0].Rows[i]["Total"].ToString());
                        // Insurance is required, like the amounts; an empty value throws
                        // FormatException.
                        quote.Insurance = Convert.ToDouble(_dsQuotes.Tables[0].Rows[i]["Insurance"].ToString());                        
                        if (!quotes.Contains(quote))
                            quotes.Add(quote);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return quotes;
        }

    }
}
