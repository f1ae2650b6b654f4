/*
 * Builds requests from caller filters and a list of company codes, sends them through seven
 * web-service clients, and returns the replies: order lines, receivables, invoice headers and
 * lines, order history, open quote headers and quote lines. A Customer builds its clients once.
 * Each lookup rewrites the client's Url and Activation before sending and leaves them set, so
 * lookups on one instance share that state. Endpoints come from appSettings keys made of a service
 * prefix, an underscore and the company code, with the bare prefix as the fallback. Replies from
 * several companies are folded through ReplyRows.Join into the first reply that has data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.ZensaTra.InvoiceLines;
using System.Configuration;
using MELNELIN.eSales.ZensaTra.OrderLines;
using MELNELIN.eSales.ZensaTra.SalesReceivables;
using MELNELIN.eSales.ZensaTra.InvoiceHeaders;
using MELNELIN.eSales.ZensaTra.OrderHistory;
using MELNELIN.eSales.ZensaTra.QuoteHeaders;
using MELNELIN.eSales.ZensaTra.QuoteLines;


namespace MELNELIN.eSales.ZensaTra
{
    /// <summary>
    /// Data-access class over seven ERP web-service clients. Every lookup but
    /// GetOrderHistoryHeaders has the same shape. It checks the first company against the
    /// CompanyList setting and picks that company's endpoint. It stamps that company on the
    /// client's Activation, sends a request whose data area holds one row per pass, and returns the
    /// reply (each of these but the three receivables lookups asks each company at its own endpoint
    /// and activation and returns every company's rows). Failures are traced and rethrown unchanged.
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// Invoice-lines client, used by the four invoice line lookups. Like the six fields below,
        /// it is created by the constructor and kept for the life of this Customer. Each lookup
        /// that uses it writes its Url and Activation before sending and leaves them set
        /// afterwards, so the next call on the same instance sees those values until it stores its
        /// own.
        /// </summary>
        ESAInvoiceLinesService invoicelinesservice = null;
        /// <summary>
        /// Order-lines client behind the equipment, part, rental contract and service order line
        /// lookups. All four point it at an ESAOrderLines key and send one request per company
        /// through it.
        /// </summary>
        ESAOrderLinesService orderlinesservice = null;
        /// <summary>
        /// Receivables client for the yearly, department-wise and duration-wise lookups. Those
        /// three set its Url and Activation once, for the first company, and keep them for every
        /// company in the list.
        /// </summary>
        ESASalesReceivablesService salesreceivables = null;
        /// <summary>
        /// Invoice-headers client shared by the by-department and by-duration lookups, both keyed
        /// by ESAInvoiceHeaders settings.
        /// </summary>
        ESAInvoiceHeadersService invoiceheadersservice = null;
        /// <summary>
        /// Order-history client shared by thirteen lookups: the plain order history, plus the
        /// equipment, parts, rental and service variants of history, recent and pending orders.
        /// Each of them sets its Url again before sending, so none depends on the endpoint a
        /// previous call left behind.
        /// </summary>
        ESAOrderHistoryService orderhistoryheadersservice = null;
        /// <summary>
        /// Open-quote-headers client for the four quote header lookups, keyed by
        /// ESAOpenQuotesHeader settings.
        /// </summary>
        ESAOpenQuotesHeaderService quoteheadersservice = null;
        /// <summary>
        /// Quote-lines client for the four quote line lookups, keyed by ESAQuoteLines settings.
        /// </summary>
        ESAQuoteLinesService quotelinesservice = null; 
        /// <summary>
        /// Field initializers run before this body, so each null test below succeeds and every new
        /// Customer builds all seven clients, whichever lookups the caller goes on to use. Two
        /// Customer instances therefore never share a client or its Url and Activation.
        /// </summary>
        public Customer()
        {
            if (invoicelinesservice == null)
                invoicelinesservice = new MELNELIN.eSales.ZensaTra.InvoiceLines.ESAInvoiceLinesService();
            if (orderlinesservice == null)
                orderlinesservice = new MELNELIN.eSales.ZensaTra.OrderLines.ESAOrderLinesService();
            if (salesreceivables == null)
                salesreceivables = new MELNELIN.eSales.ZensaTra.SalesReceivables.ESASalesReceivablesService();
            if (invoiceheadersservice == null)
                invoiceheadersservice = new MELNELIN.eSales.ZensaTra.InvoiceHeaders.ESAInvoiceHeadersService();
            if (orderhistoryheadersservice == null)
                orderhistoryheadersservice = new MELNELIN.eSales.ZensaTra.OrderHistory.ESAOrderHistoryService();
            if (quoteheadersservice == null)
                quoteheadersservice = new MELNELIN.eSales.ZensaTra.QuoteHeaders.ESAOpenQuotesHeaderService();
            if (quotelinesservice == null)
                quotelinesservice = new MELNELIN.eSales.ZensaTra.QuoteLines.ESAQuoteLinesService();
        }       

        #region OrderLines
        /// <summary>
        /// This method is responsible for getting the list of  salesorder lines for the equipment
        /// </summary>
        /// <param name="ordernumber"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortdirection"></param>
        /// <param name="sortby"></param>
        /// <param name="serialnumber"></param>
        /// <param name="linestatus"></param>
        /// <param name="model"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public FetchEquipmentSalesOrderLinesResponseType GetEquipmentOrderLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection, string serialnumber, string linestatus, string model, List<string> companylist)
        {
            // Fetches equipment sales-order lines through the order-lines client. companylist must
            // be non-null and hold at least one entry; each entry is asked at its own endpoint and
            // activation company. If the first entry is not found in the CompanyList setting, null
            // is returned and no service call is made.
            TraceUtils.TraceMethodEntry("GetEquipmentOrderLines_CustomerZensaTra");
            // This runs before the try block. A null companylist makes string.Join throw
            // ArgumentNullException here, and that failure reaches the caller without the
            // TraceError entry the catch below writes. For companies "100" and "200" the entry
            // ends with companylist:100,200.
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            FetchEquipmentSalesOrderLinesResponseType Response = null;
            try
            {
                // This is a plain substring search over the whole CompanyList setting text, not a
                // match against separate entries: with the setting "100,200", a first code of "10"
                // or "0,2" also passes. A missing CompanyList key makes ToString throw
                // NullReferenceException, and an empty companylist throws
                // ArgumentOutOfRangeException at the index; the catch traces both and rethrows
                // them. Later entries in the list are never tested.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderlinesstr = "";
                    // The company-specific key is checked first, then the shared ESAOrderLines
                    // key. When the first company has neither, ToString on the null result throws
                    // NullReferenceException here, before any request is sent. The loop below uses
                    // ?? instead and does not throw for later companies.
                    if (ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[0]] != null)
                        orderlinesstr = ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[0]].ToString();
                    else
                        orderlinesstr = ConfigurationManager.AppSettings["ESAOrderLines"].ToString();
                    // Set on the shared client before the request is built. Each pass of the loop
                    // below sets it again for its own company, and the last one stays in force for
                    // any later call on this client that does not set it again.
                    orderlinesservice.Url = orderlinesstr;
                    MELNELIN.eSales.ZensaTra.OrderLines.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderLines.ActivationType();
                    // Convert.ToInt32 turns the code text into the activation company number.
                    // "100" gives 100, text such as "A1" throws FormatException, and a value
                    // beyond Int32.MaxValue throws OverflowException; the catch traces both and
                    // rethrows them.
                    company.company = Convert.ToInt32(companylist[0]);
                    // Under the XmlSerializer convention for optional value members, company is
                    // written into the header only while this flag is true. If it stayed false,
                    // the header would go out without the company number.
                    company.companySpecified = true;
                    // Assigned once per call. The loop below changes company.company on this same
                    // object and never assigns Activation again. Each call creates a new
                    // ActivationType, so no company number carries over from an earlier lookup
                    // through this object.
                    orderlinesservice.Activation = company;
                    // The request, its control area and the one-slot data array are created once
                    // and reused on every pass. Only the row in slot 0 is replaced, so each
                    // request carries exactly one company's filter row.
                    FetchEquipmentSalesOrderLinesRequestType EquipmentSORequest = new FetchEquipmentSalesOrderLinesRequestType();
                    FetchEquipmentSalesOrderLinesRequestTypeControlArea EquipmentSOReqControlArea = new FetchEquipmentSalesOrderLinesRequestTypeControlArea();
                    FetchEquipmentSalesOrderLinesRequestTypeESAOrderLines[] EquipmentSOReqDataArea = new FetchEquipmentSalesOrderLinesRequestTypeESAOrderLines[1];

                    // Nothing in the loop touches the control area again, so every company's
                    // request is sent with this request processing scope.
                    EquipmentSOReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderLines.processingScope.request;
                    // The endpoint, the activation and the row's companyNumber follow i. An empty
                    // list never reaches this loop, because companylist[0] already threw above.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        orderlinesservice.Url = ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderLines"];
                        company.company = Convert.ToInt32(companylist[i]);
                        // A new row per pass keeps no field from the previous company's row; each
                        // value is copied again from the parameters below.
                        EquipmentSOReqDataArea[0] = new FetchEquipmentSalesOrderLinesRequestTypeESAOrderLines();
                        EquipmentSOReqDataArea[0].companyNumber = companylist[i];
                        EquipmentSOReqDataArea[0].orderNumber = ordernumber;
                        // The same pageStart and rowCount go to every company, so each company is
                        // asked for the same page of its own lines. The merged result gathers one
                        // such page per company, not one page taken over all companies together.
                        EquipmentSOReqDataArea[0].pageStart = pagestart;
                        EquipmentSOReqDataArea[0].rowCount = rowcount;
                        EquipmentSOReqDataArea[0].sortBy = sortby;
                        EquipmentSOReqDataArea[0].sortDirection = sortdirection;
                        EquipmentSOReqDataArea[0].lineStatus = linestatus;
                        EquipmentSOReqDataArea[0].model = model;
                        EquipmentSOReqDataArea[0].serialNumber = serialnumber;
                        EquipmentSORequest.ControlArea = EquipmentSOReqControlArea;
                        EquipmentSORequest.DataArea = EquipmentSOReqDataArea;
                        // The first reply is kept, and each later company's lines and record count
                        // are added to its first data area row, the one callers read.
                        FetchEquipmentSalesOrderLinesResponseType reply = orderlinesservice.FetchEquipmentSalesOrderLines(EquipmentSORequest);
                        // Trace with companies A, B and C. A's reply has an empty DataArea, so
                        // Response is A's reply. B's reply then replaces it, because
                        // Response.DataArea.Length is 0. C's reply has rows, so they join B's
                        // rows, and B's totalRecords of 3 becomes 3 plus C's 4, which is 7. If
                        // every reply is empty, the last reply is returned.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            Response.DataArea[0].equipmentOrderLine = ReplyRows.Join(Response.DataArea[0].equipmentOrderLine, reply.DataArea[0].equipmentOrderLine);
                            // The total is the sum of what each company reported. With 40 records
                            // at the first company and 15 at the second, callers see 55, even
                            // though only one page per company came back.
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is traced. The bare throw below rethrows the same exception
                // object with its original stack trace, so callers see the configuration or
                // service failure itself rather than a wrapper.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            // Runs only when nothing was thrown. A failed call leaves the entry and error traces
            // but no exit trace.
            TraceUtils.TraceMethodExit("GetEquipmentOrderLines_CustomerZensaTra");
            // Null when the first company fails the CompanyList test. Otherwise it is the first
            // reply whose DataArea is not empty, with the later companies' rows and counts merged
            // in.
            return Response;
        }


        /// <summary>
        ///  This method is responsible for getting the list of  part salesorder lines
        /// </summary>
        /// <param name="ordernumber"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortdirection"></param>
        /// <param name="sortby"></param>
        /// <param name="itemcode"></param>
        /// <param name="linestatus"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public FetchPartSalesOrderLinesResponseType GetPartOrderLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection, string itemcode, string linestatus, List<string> companylist)
        {
            // Follows the same flow as the equipment order lines lookup on the same order-lines
            // client. Here the row filters by item code instead of model and serial number, and
            // the merged collection is partOrderLine.
            TraceUtils.TraceMethodEntry("GetPartOrderLines_CustomerZensaTra");
            // Traces only the order number and the companies; item code, line status and sort
            // values are not logged.
            TraceUtils.TraceInformation("Parameters - salesorderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            FetchPartSalesOrderLinesResponseType Response = null;
            try
            {
                // An empty companylist fails at companylist[0] inside the try. Unlike a null list,
                // which fails at string.Join above, it is therefore traced by the catch before
                // being rethrown.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderlinesstr = "";
                    if (ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[0]] != null)
                        orderlinesstr = ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[0]].ToString();
                    else
                        orderlinesstr = ConfigurationManager.AppSettings["ESAOrderLines"].ToString();
                    // The first pass of the loop overwrites this for companylist[0]. What the
                    // preamble adds is that a first company with neither ESAOrderLines key fails
                    // here with NullReferenceException. For later companies the loop's ?? assigns
                    // null without throwing.
                    orderlinesservice.Url = orderlinesstr;
                    MELNELIN.eSales.ZensaTra.OrderLines.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderLines.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    orderlinesservice.Activation = company;
                    FetchPartSalesOrderLinesRequestType PartSORequest = new FetchPartSalesOrderLinesRequestType();
                    FetchPartSalesOrderLinesRequestTypeControlArea PartSOReqControlArea = new FetchPartSalesOrderLinesRequestTypeControlArea();
                    FetchPartSalesOrderLinesRequestTypeESAOrderLines[] PartSOReqDataArea = new FetchPartSalesOrderLinesRequestTypeESAOrderLines[1];
                    PartSOReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderLines.processingScope.request;
                    // The endpoint, the activation and the row's companyNumber follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // A later company without its own key is sent to the shared endpoint. With
                        // ESAOrderLines_200 unset, company 200 goes to the ESAOrderLines address
                        // with activation 200.
                        orderlinesservice.Url = ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderLines"];
                        company.company = Convert.ToInt32(companylist[i]);
                        PartSOReqDataArea[0] = new FetchPartSalesOrderLinesRequestTypeESAOrderLines();
                        PartSOReqDataArea[0].companyNumber = companylist[i];
                        PartSOReqDataArea[0].orderNumber = ordernumber;
                        PartSOReqDataArea[0].pageStart = pagestart;
                        PartSOReqDataArea[0].rowCount = rowcount;
                        PartSOReqDataArea[0].sortBy = sortby;

                        PartSOReqDataArea[0].sortDirection = sortdirection;
                        // Item code and line status are copied as received. This layer neither
                        // trims nor validates them, and a null stays null in the row.
                        PartSOReqDataArea[0].itemCode = itemcode;
                        PartSOReqDataArea[0].lineStatus = linestatus;
                        PartSORequest.ControlArea = PartSOReqControlArea;
                        PartSORequest.DataArea = PartSOReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        FetchPartSalesOrderLinesResponseType reply = orderlinesservice.FetchPartSalesOrderLines(PartSORequest);
                        // The test looks only at Response. Once a reply with a non-empty DataArea
                        // has been kept, each later reply can only be merged into it and never
                        // replaces it.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            Response.DataArea[0].partOrderLine = ReplyRows.Join(Response.DataArea[0].partOrderLine, reply.DataArea[0].partOrderLine);
                            // Summed per company as reported: 12 from the first company plus 5
                            // from the second gives totalRecords 17.
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches everything raised in the try, including configuration lookups,
                // Convert.ToInt32 and the service call. After tracing, the same exception
                // propagates.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartOrderLines_CustomerZensaTra");
            // Null when the CompanyList test fails, otherwise the kept reply with every later
            // company's partOrderLine rows joined in.
            return Response;
        }


        /// <summary>
        /// This method is responsible for getting the list of  rental contract lines
        /// </summary>
        /// <param name="ordernumber"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortdirection"></param>
        /// <param name="sortby"></param>
        /// <param name="serialnumber"></param>
        /// <param name="linestatus"></param>
        /// <param name="model"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public FetchRentalContractLinesResponseType GetRentalContractLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection, string serialnumber, string linestatus, string model, List<string> companylist)
        {
            // Takes the same steps as the other order line lookups, sending
            // FetchRentalContractLines requests through the order-lines client and merging
            // rentalContractLine rows.
            TraceUtils.TraceMethodEntry("GetRentalContractLines_CustomerZensaTra");
            // Only the order number and the companies are traced; serial number, model, line
            // status and sort values do not appear in the log.
            TraceUtils.TraceInformation("Parameters - orderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            FetchRentalContractLinesResponseType Response = null;
            try
            {
                // Contains works on raw text, so separators in the setting play no part. With
                // CompanyList "100;300", the first codes "100", "300" and "30" all pass.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderlinesstr = "";
                    if (ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[0]] != null)
                        orderlinesstr = ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[0]].ToString();
                    else
                        orderlinesstr = ConfigurationManager.AppSettings["ESAOrderLines"].ToString();
                    orderlinesservice.Url = orderlinesstr;
                    // A new ActivationType is made for each call. The company number left by the
                    // last company of a previous lookup is not reused, because this object
                    // replaces it on the client below.
                    MELNELIN.eSales.ZensaTra.OrderLines.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderLines.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    orderlinesservice.Activation = company;
                    FetchRentalContractLinesRequestType RentalContractLinesRequest = new FetchRentalContractLinesRequestType();
                    FetchRentalContractLinesRequestTypeControlArea RentalOrderLinesReqControlArea = new FetchRentalContractLinesRequestTypeControlArea();
                    FetchRentalContractLinesRequestTypeESAOrderLines[] RentalOrderLinesReqDataArea = new FetchRentalContractLinesRequestTypeESAOrderLines[1];
                    RentalOrderLinesReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderLines.processingScope.request;
                    // The endpoint, the activation and the row's companyNumber follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // The endpoint for company i is its own ESAOrderLines_ key if present,
                        // otherwise the shared key. If both are absent, the expression is null and
                        // that null is assigned.
                        orderlinesservice.Url = ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderLines"];
                        company.company = Convert.ToInt32(companylist[i]);
                        RentalOrderLinesReqDataArea[0] = new FetchRentalContractLinesRequestTypeESAOrderLines();
                        RentalOrderLinesReqDataArea[0].companyNumber = companylist[i];
                        RentalOrderLinesReqDataArea[0].orderNumber = ordernumber;
                        RentalOrderLinesReqDataArea[0].pageStart = pagestart;
                        RentalOrderLinesReqDataArea[0].rowCount = rowcount;
                        // The row fields are set by name, so the order of these assignments has no
                        // bearing on what is sent. Positional callers must follow the signature
                        // order, which puts serialnumber before linestatus and linestatus before
                        // model.
                        RentalOrderLinesReqDataArea[0].serialNumber = serialnumber;
                        RentalOrderLinesReqDataArea[0].sortBy = sortby;
                        RentalOrderLinesReqDataArea[0].sortDirection = sortdirection;
                        RentalOrderLinesReqDataArea[0].model = model;
                        RentalOrderLinesReqDataArea[0].lineStatus = linestatus;
                        RentalContractLinesRequest.ControlArea = RentalOrderLinesReqControlArea;
                        RentalContractLinesRequest.DataArea = RentalOrderLinesReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        FetchRentalContractLinesResponseType reply = orderlinesservice.FetchRentalContractLines(RentalContractLinesRequest);
                        // When nothing with data has been kept yet, the next reply takes the
                        // current one's place. With companies 100 and 200, where 100 returns an
                        // empty DataArea, the caller receives 200's reply alone.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            Response.DataArea[0].rentalContractLine = ReplyRows.Join(Response.DataArea[0].rentalContractLine, reply.DataArea[0].rentalContractLine);
                            // Counts add up across companies. A company whose reply has DataArea
                            // rows but totalRecords 0 leaves the sum unchanged, yet its
                            // rentalContractLine rows are still joined.
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced by message only, so the stack trace does not reach the log; the bare
                // throw keeps it on the exception the caller receives.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalContractLines_CustomerZensaTra");
            // Null when the first company is not in CompanyList; otherwise the merged rental
            // contract lines of every company asked.
            return Response;
        }

        /// <summary>
        /// This method is responsible for getting the list of  service lines
        /// </summary>
        /// <param name="ordernumber"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortdirection"></param>
        /// <param name="sortby"></param>
        /// <param name="serialnumber"></param>
        /// <param name="linestatus"></param>
        /// <param name="model"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public FetchServiceOrderLinesResponseType GetServiceOrderLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection, string serialnumber, string linestatus, string model, List<string> companylist)
        {
            // Follows the same pattern as the other order line lookups, with
            // FetchServiceOrderLines requests and serviceOrderLine rows.
            TraceUtils.TraceMethodEntry("GetServiceOrderLines_CustomerZensaTra");
            // Logs the order number and companies; the filters sent in the row are not traced.
            TraceUtils.TraceInformation("Parameters - orderno:" + ordernumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            FetchServiceOrderLinesResponseType Response = null;
            try
            {
                // Only companylist[0] is checked against CompanyList. A second entry that the
                // setting does not contain is still queried, at its own key or at the shared
                // ESAOrderLines endpoint.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderlinesstr = "";
                    if (ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[0]] != null)
                        orderlinesstr = ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[0]].ToString();
                    else
                        orderlinesstr = ConfigurationManager.AppSettings["ESAOrderLines"].ToString();
                    // Holds the first company's URL. The loop recomputes it for each company, and
                    // the last company's URL stays set on the client when the call ends.
                    orderlinesservice.Url = orderlinesstr;
                    MELNELIN.eSales.ZensaTra.OrderLines.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderLines.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    orderlinesservice.Activation = company;
                    FetchServiceOrderLinesRequestType ServiceOrderLinesReq = new FetchServiceOrderLinesRequestType();
                    FetchServiceOrderLinesRequestTypeControlArea ServiceOrderLinesReqCA = new FetchServiceOrderLinesRequestTypeControlArea();
                    FetchServiceOrderLinesRequestTypeESAOrderLines[] ServiceOrderLinesReqDA = new FetchServiceOrderLinesRequestTypeESAOrderLines[1];
                    // Set once on the shared control area object, and every request in the loop
                    // carries it.
                    ServiceOrderLinesReqCA.processingScope = MELNELIN.eSales.ZensaTra.OrderLines.processingScope.request;
                    // The endpoint, the activation and the row's companyNumber follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        orderlinesservice.Url = ConfigurationManager.AppSettings["ESAOrderLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderLines"];
                        // Converts the company code for the activation header. A non-numeric later
                        // code throws FormatException after the earlier companies' requests have
                        // been sent and their replies merged. That partial result is not returned,
                        // because the exception propagates.
                        company.company = Convert.ToInt32(companylist[i]);
                        ServiceOrderLinesReqDA[0] = new FetchServiceOrderLinesRequestTypeESAOrderLines();
                        ServiceOrderLinesReqDA[0].companyNumber = companylist[i];
                        ServiceOrderLinesReqDA[0].orderNumber = ordernumber;
                        ServiceOrderLinesReqDA[0].pageStart = pagestart;
                        ServiceOrderLinesReqDA[0].rowCount = rowcount;
                        ServiceOrderLinesReqDA[0].sortBy = sortby;
                        ServiceOrderLinesReqDA[0].sortDirection = sortdirection;
                        ServiceOrderLinesReqDA[0].lineStatus = linestatus;
                        ServiceOrderLinesReqDA[0].model = model;
                        // Serial number, model and line status are copied unchanged into every
                        // company's row.
                        ServiceOrderLinesReqDA[0].serialNumber = serialnumber;
                        ServiceOrderLinesReq.ControlArea = ServiceOrderLinesReqCA;
                        ServiceOrderLinesReq.DataArea = ServiceOrderLinesReqDA;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        FetchServiceOrderLinesResponseType reply = orderlinesservice.FetchServiceOrderLines(ServiceOrderLinesReq);
                        // For a single-company list the loop runs once, so Response is simply that
                        // company's reply, whether its DataArea is empty or not.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            Response.DataArea[0].serviceOrderLine = ReplyRows.Join(Response.DataArea[0].serviceOrderLine, reply.DataArea[0].serviceOrderLine);
                            // With three companies reporting 10, 0 and 6 records, totalRecords
                            // ends at 16, provided the first reply has a non-empty DataArea.
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch only traces. Every exception, including one from a later company's
                // service call, leaves this method.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetServiceOrderLines_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged service order lines.
            return Response;
        }
        #endregion

        #region SalesReceivables
        /// <summary>
        /// Returns five-year sales for one business partner through the receivables client. Unlike
        /// the line and header lookups it takes no paging or sort values, and its loop changes only
        /// the row's company, never the endpoint or activation.
        /// </summary>
        public SalesOfLastFiveYearsResponseType GetYearlySales(string customercode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetYearlySales_CustomerZensaTra");
            // Traces the customer code and companies before the try, so a null companylist fails
            // here without an error trace.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            SalesOfLastFiveYearsResponseType Response = null;
            try
            {
                // The same substring test on CompanyList as the other lookups. If it fails, no
                // request is sent and Response stays null.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string salesreceivables_str = "";
                    if (ConfigurationManager.AppSettings["ESASalesReceivables_" + companylist[0]] != null)
                        salesreceivables_str = ConfigurationManager.AppSettings["ESASalesReceivables_" + companylist[0]].ToString();
                    else
                        salesreceivables_str = ConfigurationManager.AppSettings["ESASalesReceivables"].ToString();
                    // Set once for companylist[0] and not touched in the loop. Every company in
                    // the list is therefore asked at the first company's endpoint, or at the
                    // shared ESASalesReceivables one.
                    salesreceivables.Url = salesreceivables_str;

                    MELNELIN.eSales.ZensaTra.SalesReceivables.ActivationType company = new MELNELIN.eSales.ZensaTra.SalesReceivables.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Also fixed at companylist[0] for the whole loop. With companies 100 and 200,
                    // both requests carry activation 100, while their rows carry company 100 and
                    // then 200.
                    salesreceivables.Activation = company;


                    SalesOfLastFiveYearsRequestType salesoflastFiveYears = new SalesOfLastFiveYearsRequestType();
                    SalesOfLastFiveYearsRequestTypeControlArea salesoflastFiveYearsCA = new SalesOfLastFiveYearsRequestTypeControlArea();
                    SalesOfLastFiveYearsRequestTypeESASalesReceivables[] salesoflastFiveYearsDA = new SalesOfLastFiveYearsRequestTypeESASalesReceivables[1];
                    salesoflastFiveYearsCA.processingScope = MELNELIN.eSales.ZensaTra.SalesReceivables.processingScope.request;
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        salesoflastFiveYearsDA[0] = new SalesOfLastFiveYearsRequestTypeESASalesReceivables();
                        // Only the row's company follows the loop index; the business partner is
                        // the same customercode for each company.
                        salesoflastFiveYearsDA[0].company = companylist[i];
                        salesoflastFiveYearsDA[0].busPartnerId = customercode;
                        salesoflastFiveYears.ControlArea = salesoflastFiveYearsCA;
                        salesoflastFiveYears.DataArea = salesoflastFiveYearsDA;
                        // Each pass overwrites Response, so only the last company's reply is
                        // returned. For 100 and 200, the caller gets the reply to the row for 200,
                        // and the reply for 100 is discarded.
                        Response = salesreceivables.SalesOfLastFiveYears(salesoflastFiveYears);
                    }

                }
            }
            catch (Exception ex)
            {
                // Configuration, conversion and service exceptions are all traced here by message
                // and rethrown unchanged.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetYearlySales_CustomerZensaTra");

            // Null when the first company fails the CompanyList test; otherwise the reply for the
            // last company in the list.
            return Response;
        }


        /// <summary>
        /// Returns department-wise receivables for one business partner. It follows the pattern of
        /// GetYearlySales: the endpoint and activation stay fixed at the first company, and only
        /// the last reply is kept.
        /// </summary>
        public DepartmentWiseReceivablesResponseType GetDeptWiseReceivables(string customercode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetDeptWiseReceivables_CustomerZensaTra");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            // The local has the same name as its type; the assignment in the loop and the return
            // both refer to this variable.
            DepartmentWiseReceivablesResponseType DepartmentWiseReceivablesResponseType = null;
            try
            {
                // An empty companylist throws ArgumentOutOfRangeException here, inside the try, so
                // it is traced and rethrown.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string salesreceivables_str = "";
                    // The first company's own ESASalesReceivables_ key wins over the shared key.
                    // If neither exists, ToString throws NullReferenceException before any
                    // request.
                    if (ConfigurationManager.AppSettings["ESASalesReceivables_" + companylist[0]] != null)
                        salesreceivables_str = ConfigurationManager.AppSettings["ESASalesReceivables_" + companylist[0]].ToString();
                    else
                        salesreceivables_str = ConfigurationManager.AppSettings["ESASalesReceivables"].ToString();
                    // This is the only URL assignment in the method, so no company after the first
                    // selects its own endpoint.
                    salesreceivables.Url = salesreceivables_str;

                    MELNELIN.eSales.ZensaTra.SalesReceivables.ActivationType company = new MELNELIN.eSales.ZensaTra.SalesReceivables.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Stays on the client after the call; the next receivables lookup assigns its
                    // own ActivationType before sending.
                    salesreceivables.Activation = company;

                    DepartmentWiseReceivablesRequestType deptwisereceivablesreq = new DepartmentWiseReceivablesRequestType();
                    DepartmentWiseReceivablesRequestTypeControlArea deptwisereceivablesreqCA = new DepartmentWiseReceivablesRequestTypeControlArea();
                    DepartmentWiseReceivablesRequestTypeESASalesReceivables[] deptwisereceivablesreqDA = new DepartmentWiseReceivablesRequestTypeESASalesReceivables[1];
                    deptwisereceivablesreqCA.processingScope = MELNELIN.eSales.ZensaTra.SalesReceivables.processingScope.request;
                    // One request per company, all to the same endpoint and activation: three
                    // companies mean three service calls, and only the third reply survives.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        deptwisereceivablesreqDA[0] = new DepartmentWiseReceivablesRequestTypeESASalesReceivables();
                        // The company code goes into the row as text, with no numeric conversion.
                        // A later non-numeric code therefore raises nothing in this method, unlike
                        // the line lookups.
                        deptwisereceivablesreqDA[0].company = companylist[i];
                        deptwisereceivablesreqDA[0].busPartnerId = customercode;
                        deptwisereceivablesreq.ControlArea = deptwisereceivablesreqCA;
                        deptwisereceivablesreq.DataArea = deptwisereceivablesreqDA;
                        // Replaces the previous pass's reply outright; no rows or totals are
                        // combined.
                        DepartmentWiseReceivablesResponseType = salesreceivables.DepartmentWiseReceivables(deptwisereceivablesreq);
                    }

                }
            }
            catch (Exception ex)
            {
                // Traced by message and rethrown with the original stack trace.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetDeptWiseReceivables_CustomerZensaTra");

            // Null if the CompanyList test failed, else the reply to the last company's row.
            return DepartmentWiseReceivablesResponseType;
        }

        /// <summary>
        /// Returns duration-wise receivables for one business partner. It uses the same shape as
        /// the other two receivables lookups: first-company endpoint and activation, one request
        /// per company, last reply returned.
        /// </summary>
        public DurationWiseReceivablesResponseType GetDurationWiseReceivables(string customercode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetDurationWiseReceivables_CustomerZensaTra");
            // Only the customer code and company list are traced, before the try.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DurationWiseReceivablesResponseType DurationWiseReceivablesResponseType = null;
            try
            {
                // If this test fails, the method returns null without calling the service and
                // still writes the exit trace.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {

                    string salesreceivables_str = "";
                    // Key lookup for the first company; a missing pair of keys throws
                    // NullReferenceException here and stops the call before any request.
                    if (ConfigurationManager.AppSettings["ESASalesReceivables_" + companylist[0]] != null)
                        salesreceivables_str = ConfigurationManager.AppSettings["ESASalesReceivables_" + companylist[0]].ToString();
                    else
                        salesreceivables_str = ConfigurationManager.AppSettings["ESASalesReceivables"].ToString();
                    // Not changed again below, so every company's request goes to this URL.
                    salesreceivables.Url = salesreceivables_str;

                    MELNELIN.eSales.ZensaTra.SalesReceivables.ActivationType company = new MELNELIN.eSales.ZensaTra.SalesReceivables.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // This activation, carrying the first company's number, is used by every pass
                    // of the loop.
                    salesreceivables.Activation = company;
                    DurationWiseReceivablesRequestType DurationWiseReceivablesReq = new DurationWiseReceivablesRequestType();
                    DurationWiseReceivablesRequestTypeControlArea DurationWiseReceivablesReqCA = new DurationWiseReceivablesRequestTypeControlArea();
                    DurationWiseReceivablesRequestTypeESASalesReceivables[] DurationWiseReceivablesReqDA = new DurationWiseReceivablesRequestTypeESASalesReceivables[1];
                    DurationWiseReceivablesReqCA.processingScope = MELNELIN.eSales.ZensaTra.SalesReceivables.processingScope.request;
                    // The control area and the one-row data array are shared by all passes; only
                    // the row object is replaced each time.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        DurationWiseReceivablesReqDA[0] = new DurationWiseReceivablesRequestTypeESASalesReceivables();
                        DurationWiseReceivablesReqDA[0].company = companylist[i];
                        // customercode is copied unchanged into each row; a null code is sent as
                        // null.
                        DurationWiseReceivablesReqDA[0].busPartnerId = customercode;
                        DurationWiseReceivablesReq.ControlArea = DurationWiseReceivablesReqCA;
                        DurationWiseReceivablesReq.DataArea = DurationWiseReceivablesReqDA;
                        // Overwritten on each pass, so the value returned is the reply for
                        // companylist's last entry.
                        DurationWiseReceivablesResponseType = salesreceivables.DurationWiseReceivables(DurationWiseReceivablesReq);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure stops the loop at that company. Replies already received are
                // dropped, because the exception leaves the method.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetDurationWiseReceivables_CustomerZensaTra");

            // Null when the first company is not in CompanyList; otherwise the last company's
            // reply.
            return DurationWiseReceivablesResponseType;
        }
        #endregion

        #region InvoiceHeaders
        /// <summary>
        /// Fetches invoice headers for one business partner and department through the
        /// invoice-headers client. Keys: "ESAInvoiceHeaders_" plus each company, or
        /// "ESAInvoiceHeaders". Unlike the order-line lookups, sortdirection comes before sortby in
        /// this signature, so positional callers must keep that order. Returns null when the first
        /// company is not in CompanyList.
        /// </summary>
        public FetchInvoiceHeadersByDepartmentResponseType GetInvoiceheadersByDepartment(string customercode, long department, long pagestart, long rowcount, string orderno, string invoiceno, string sortdirection, string sortby, List<string> companylist)
        {
            // Follows the same overall flow as the order line lookups, through the invoice-headers
            // client, with rows that filter by department and optional order and invoice numbers.
            TraceUtils.TraceMethodEntry("GetInvoiceheadersByDepartment_CustomerZensaTra");
            // Traces customer code, department and companies; order number, invoice number and
            // sort values are not logged.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "department:" + department + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            FetchInvoiceHeadersByDepartmentResponseType Response = null;
            try
            {
                // Substring test on CompanyList for the first company only; later companies are
                // queried without this check.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string invoiceheaders_str = "";
                    if (ConfigurationManager.AppSettings["ESAInvoiceHeaders_" + companylist[0]] != null)
                        invoiceheaders_str = ConfigurationManager.AppSettings["ESAInvoiceHeaders_" + companylist[0]].ToString();
                    else
                        invoiceheaders_str = ConfigurationManager.AppSettings["ESAInvoiceHeaders"].ToString();
                    // The first company's endpoint, recomputed per company inside the loop. The
                    // last company's URL remains on the client afterwards.
                    invoiceheadersservice.Url = invoiceheaders_str;

                    MELNELIN.eSales.ZensaTra.InvoiceHeaders.ActivationType company = new MELNELIN.eSales.ZensaTra.InvoiceHeaders.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // The loop mutates this object's company field for each company rather than
                    // assigning a new one.
                    invoiceheadersservice.Activation = company;

                    FetchInvoiceHeadersByDepartmentRequestType ByDepartmentRequest = new FetchInvoiceHeadersByDepartmentRequestType();
                    FetchInvoiceHeadersByDepartmentRequestTypeControlArea ByDepartmentReqControlArea = new FetchInvoiceHeadersByDepartmentRequestTypeControlArea();
                    FetchInvoiceHeadersByDepartmentRequestTypeESAInvoiceHeaders[] ByDepartmentReqDataArea = new FetchInvoiceHeadersByDepartmentRequestTypeESAInvoiceHeaders[1];
                    ByDepartmentReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.InvoiceHeaders.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // ESAInvoiceHeaders_ plus the code, else the shared ESAInvoiceHeaders.
                        // When both are missing for a later company, null is assigned rather than
                        // thrown.
                        invoiceheadersservice.Url = ConfigurationManager.AppSettings["ESAInvoiceHeaders_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAInvoiceHeaders"];
                        company.company = Convert.ToInt32(companylist[i]);
                        ByDepartmentReqDataArea[0] = new FetchInvoiceHeadersByDepartmentRequestTypeESAInvoiceHeaders();
                        ByDepartmentReqDataArea[0].company = companylist[i];
                        ByDepartmentReqDataArea[0].businessPartner = customercode;
                        // department is passed on as the long it arrived as, with no range check,
                        // so 0 or a negative value goes to each company unchanged.
                        ByDepartmentReqDataArea[0].inputDepartment = department;
                        ByDepartmentReqDataArea[0].pageStart = pagestart;
                        ByDepartmentReqDataArea[0].rowCount = rowcount;
                        // Fields are set by name, so sortby lands in sortBy and sortdirection in
                        // sortDirection as long as the caller followed the signature's order. A
                        // caller that swapped the two arguments sends them swapped.
                        ByDepartmentReqDataArea[0].sortBy = sortby;
                        ByDepartmentReqDataArea[0].sortDirection = sortdirection;
                        // Invoice and order numbers are copied as received. This layer gives no
                        // special meaning to an empty string or null; it sends them as they are.
                        ByDepartmentReqDataArea[0].invoiceNo = invoiceno;
                        ByDepartmentReqDataArea[0].orderNo = orderno;
                        ByDepartmentRequest.ControlArea = ByDepartmentReqControlArea;
                        ByDepartmentRequest.DataArea = ByDepartmentReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        FetchInvoiceHeadersByDepartmentResponseType reply = invoiceheadersservice.FetchInvoiceHeadersByDepartment(ByDepartmentRequest);
                        // Worked case: the first company returns an empty DataArea and the second
                        // returns two header rows with totalRecords 2. The result is the second
                        // reply, unchanged.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Headers from later companies are joined onto the kept reply's
                            // invoiceHeader, the field callers read.
                            Response.DataArea[0].invoiceHeader = ReplyRows.Join(Response.DataArea[0].invoiceHeader, reply.DataArea[0].invoiceHeader);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Caught failures are traced by message and rethrown; the exit trace below is
                // skipped on that path.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetInvoiceheadersByDepartment_CustomerZensaTra");
            // Null when the first company fails the CompanyList test; otherwise the merged invoice
            // headers.
            return Response;
        }


        /// <summary>
        /// Returns invoice headers for one business partner between two dates, through the
        /// invoice-headers client. As in the by-department lookup, sortdirection comes before
        /// sortby, so positional callers must keep that order.
        /// </summary>
        public FetchInvoiceHeadersByDurationResponseType GetInvoiceheadersByDuration(string customercode, string startdate, string enddate, long pagestart, long rowcount, string orderno, string invoiceno, string sortdirection, string sortby, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetInvoiceheadersByDuration_CustomerZensaTra");
            // Traces the customer code, both dates and companies before the try; a null
            // companylist fails here without an error trace.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "startdate:" + startdate + Environment.NewLine + "enddate:" + enddate + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            FetchInvoiceHeadersByDurationResponseType Response = null;
            try
            {
                // If the first company is not in CompanyList, no request is made and null is
                // returned.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string invoiceheaders_str = "";
                    if (ConfigurationManager.AppSettings["ESAInvoiceHeaders_" + companylist[0]] != null)
                        invoiceheaders_str = ConfigurationManager.AppSettings["ESAInvoiceHeaders_" + companylist[0]].ToString();
                    else
                        invoiceheaders_str = ConfigurationManager.AppSettings["ESAInvoiceHeaders"].ToString();
                    // Set for the first company here and again for each company in the loop.
                    invoiceheadersservice.Url = invoiceheaders_str;

                    MELNELIN.eSales.ZensaTra.InvoiceHeaders.ActivationType company = new MELNELIN.eSales.ZensaTra.InvoiceHeaders.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // The activation carries the first company's number until the loop's first
                    // pass sets it from companylist[0] again.
                    invoiceheadersservice.Activation = company;

                    FetchInvoiceHeadersByDurationRequestType ByDurationRequest = new FetchInvoiceHeadersByDurationRequestType();
                    FetchInvoiceHeadersByDurationRequestTypeControlArea ByDurationReqControlArea = new FetchInvoiceHeadersByDurationRequestTypeControlArea();
                    FetchInvoiceHeadersByDurationRequestTypeESAInvoiceHeaders[] ByDurationReqDataArea = new FetchInvoiceHeadersByDurationRequestTypeESAInvoiceHeaders[1];
                    string[] yearsplit = startdate.Split();
                    ByDurationReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.InvoiceHeaders.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Per-company endpoint with the shared ESAInvoiceHeaders key as fallback.
                        invoiceheadersservice.Url = ConfigurationManager.AppSettings["ESAInvoiceHeaders_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAInvoiceHeaders"];
                        company.company = Convert.ToInt32(companylist[i]);
                        ByDurationReqDataArea[0] = new FetchInvoiceHeadersByDurationRequestTypeESAInvoiceHeaders();
                        ByDurationReqDataArea[0].company = companylist[i];
                        ByDurationReqDataArea[0].businessPartner = customercode;
                        // startdate and enddate are sent as the raw strings received. No parsing
                        // or range check happens here, so their format is whatever the caller
                        // passes.
                        ByDurationReqDataArea[0].startDate = startdate;
                        ByDurationReqDataArea[0].endDate = enddate;
                        // The same page request goes to each company, so the merged result holds
                        // up to one page per company.
                        ByDurationReqDataArea[0].pageStart = pagestart;
                        ByDurationReqDataArea[0].rowCount = rowcount;
                        ByDurationReqDataArea[0].sortBy = sortby;
                        ByDurationReqDataArea[0].sortDirection = sortdirection;
                        ByDurationReqDataArea[0].invoiceNo = invoiceno;
                        ByDurationReqDataArea[0].orderNo = orderno;
                        ByDurationRequest.ControlArea = ByDurationReqControlArea;
                        ByDurationRequest.DataArea = ByDurationReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        FetchInvoiceHeadersByDurationResponseType reply = invoiceheadersservice.FetchInvoiceHeadersByDuration(ByDurationRequest);
                        // The first reply with a non-empty DataArea becomes the result; an earlier
                        // empty one is dropped.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Merges into invoiceHeader, the same field the by-department lookup
                            // fills.
                            Response.DataArea[0].invoiceHeader = ReplyRows.Join(Response.DataArea[0].invoiceHeader, reply.DataArea[0].invoiceHeader);
                            // Totals add across companies: 8 and 4 give 12.
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Message-only trace; the bare throw keeps the original exception and stack.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetInvoiceheadersByDuration_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged headers for the date
            // range.
            return Response;
        }
        #endregion


        #region |InvoiceLines|
   
        //This method is responsible for getting the list of  Equipment Invoice Lines
        public FetchEquipmentInvoiceLinesResponseType GetEquipmentInvoiceLines(string invoiceno, long pagestart, long rowcount, string sortby, string sortdirection, string unitnumber, List<string> companylist)
        {
            // Fetches the equipment lines of one invoice through the invoice-lines client. Keys:
            // "ESAInvoiceLines_" plus each company, or "ESAInvoiceLines". The row names the
            // company field company, not companyNumber, and filters by unitNumber. Returns null
            // when the first company is not in CompanyList.
            TraceUtils.TraceMethodEntry("GetEquipmentInvoiceLines_CustomerZensaTra");
            // Traces only the invoice number and companies before the try; unit number, paging and
            // sort values are not logged.
            TraceUtils.TraceInformation("Parameters - invoiceno:" + invoiceno + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            FetchEquipmentInvoiceLinesResponseType Response = null;
            try
            {
                // Substring test on the whole CompanyList text; for example "5" passes when the
                // setting holds "150".
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string invoicelinesstr = "";
                    if (ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[0]] != null)
                        invoicelinesstr = ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[0]].ToString();
                    else
                        invoicelinesstr = ConfigurationManager.AppSettings["ESAInvoiceLines"].ToString();
                    // The first company's endpoint. The loop sets it again per company, leaving
                    // the last one's URL on the client.
                    invoicelinesservice.Url = invoicelinesstr;

                    MELNELIN.eSales.ZensaTra.InvoiceLines.ActivationType company = new MELNELIN.eSales.ZensaTra.InvoiceLines.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Attached once; each pass of the loop changes only this object's company
                    // number.
                    invoicelinesservice.Activation = company;                   
                    FetchEquipmentInvoiceLinesRequestType EquipmentILRequest = new FetchEquipmentInvoiceLinesRequestType();
                    FetchEquipmentInvoiceLinesRequestTypeControlArea EquipmentILReqControlArea = new FetchEquipmentInvoiceLinesRequestTypeControlArea();
                    FetchEquipmentInvoiceLinesRequestTypeESAInvoiceLines[] EquipmentILReqDataArea = new FetchEquipmentInvoiceLinesRequestTypeESAInvoiceLines[1];
                    EquipmentILReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.InvoiceLines.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // A later company without an ESAInvoiceLines_ key uses the shared
                        // ESAInvoiceLines endpoint.
                        invoicelinesservice.Url = ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAInvoiceLines"];
                        company.company = Convert.ToInt32(companylist[i]);
                        EquipmentILReqDataArea[0] = new FetchEquipmentInvoiceLinesRequestTypeESAInvoiceLines();
                        EquipmentILReqDataArea[0].company = companylist[i];
                        EquipmentILReqDataArea[0].invoiceNumber = invoiceno;
                        EquipmentILReqDataArea[0].pageStart = pagestart;
                        EquipmentILReqDataArea[0].rowCount = rowcount;
                        EquipmentILReqDataArea[0].sortBy = sortby;
                        EquipmentILReqDataArea[0].sortDirection = sortdirection;
                        // unitnumber is copied unchanged into every company's row.
                        EquipmentILReqDataArea[0].unitNumber = unitnumber;
                        EquipmentILRequest.ControlArea = EquipmentILReqControlArea;
                        EquipmentILRequest.DataArea = EquipmentILReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        FetchEquipmentInvoiceLinesResponseType reply = invoicelinesservice.FetchEquipmentInvoiceLines(EquipmentILRequest);
                        // For one company, Response is just that reply. For more, the first reply
                        // with a non-empty DataArea is kept and later ones are folded into it.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Equipment lines land in equipRentalInvoiceLine, the same field name
                            // the rental invoice lines lookup merges into.
                            Response.DataArea[0].equipRentalInvoiceLine = ReplyRows.Join(Response.DataArea[0].equipRentalInvoiceLine, reply.DataArea[0].equipRentalInvoiceLine);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is traced, and the exception propagates unchanged.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentInvoiceLines_CustomerZensaTra");
            // Null when the first company fails the CompanyList test; otherwise the merged
            // equipment invoice lines.
            return Response;
        }
    
        /// <summary>
        /// Fetches part lines of one invoice through the invoice-lines client, filtering by item
        /// code. Rows use company rather than companyNumber, and merged rows are partInvoiceLine.
        /// </summary>
        public FetchPartInvoiceLinesResponseType GetPartInvoiceLines(string invoiceno, long pagestart, long rowcount, string sortby, string sortdirection, string itemcode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartInvoiceLines_CustomerZensaTra");
            // The parameter trace sits before the try, so a null companylist throws from
            // string.Join without an error trace.
            TraceUtils.TraceInformation("Parameters - invoiceno:" + invoiceno + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            FetchPartInvoiceLinesResponseType Response = null;
            try
            {
                // An empty companylist throws ArgumentOutOfRangeException here, inside the try.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string invoicelinesstr = "";
                    if (ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[0]] != null)
                        invoicelinesstr = ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[0]].ToString();
                    else
                        invoicelinesstr = ConfigurationManager.AppSettings["ESAInvoiceLines"].ToString();
                    // The preamble's if/else throws NullReferenceException when the first company
                    // has neither ESAInvoiceLines key; the loop's ?? does not.
                    invoicelinesservice.Url = invoicelinesstr;

                    MELNELIN.eSales.ZensaTra.InvoiceLines.ActivationType company = new                     MELNELIN.eSales.ZensaTra.InvoiceLines.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // One ActivationType per call; the loop below mutates its company field.
                    invoicelinesservice.Activation = company;

                    FetchPartInvoiceLinesRequestType PartILRequest = new FetchPartInvoiceLinesRequestType();
                    FetchPartInvoiceLinesRequestTypeControlArea PartILReqControlArea = new FetchPartInvoiceLinesRequestTypeControlArea();
                    FetchPartInvoiceLinesRequestTypeESAInvoiceLines[] PartILReqDataArea = new FetchPartInvoiceLinesRequestTypeESAInvoiceLines[1];

                    PartILReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.InvoiceLines.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Endpoint for this pass's company, re-read from configuration on every
                        // pass.
                        invoicelinesservice.Url = ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAInvoiceLines"];
                        company.company = Convert.ToInt32(companylist[i]);
                        PartILReqDataArea[0] = new FetchPartInvoiceLinesRequestTypeESAInvoiceLines();
                        PartILReqDataArea[0].company = companylist[i];
                        PartILReqDataArea[0].invoiceNumber = invoiceno;
                        PartILReqDataArea[0].pageStart = pagestart;
                        PartILReqDataArea[0].rowCount = rowcount;
                        PartILReqDataArea[0].sortBy = sortby;
                        PartILReqDataArea[0].sortDirection = sortdirection;                       
                        // itemcode goes into the row unchanged, with no trimming or check.
                        PartILReqDataArea[0].itemCode = itemcode;                         
                        PartILRequest.ControlArea = PartILReqControlArea;
                        PartILRequest.DataArea = PartILReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        FetchPartInvoiceLinesResponseType reply = invoicelinesservice.FetchPartInvoiceLines(PartILRequest);
                        // The first reply whose DataArea has at least one row is kept; empty ones
                        // before it are replaced.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later companies' part lines are joined onto the kept reply's first
                            // data row.
                            Response.DataArea[0].partInvoiceLine = ReplyRows.Join(Response.DataArea[0].partInvoiceLine, reply.DataArea[0].partInvoiceLine);
                            // Each company's totalRecords is added, so 30 and 20 give 50.
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced by message and rethrown, skipping the exit trace.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartInvoiceLines_CustomerZensaTra");
            // Null when the first company is not in CompanyList; otherwise the merged part invoice
            // lines.
            return Response;
        }
        /// <summary>
        /// Fetches rental lines of one invoice, filtered by unit number. It has the same flow as
        /// the equipment invoice lines lookup, but calls FetchRentalInvoiceLines.
        /// </summary>
        public FetchRentalInvoiceLinesResponseType GetRentalInvoiceLines(string invoiceno, long pagestart, long rowcount, string sortby, string sortdirection, string unitnumber, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalInvoiceLines_CustomerZensaTra");
            // Logs invoice number and companies only.
            TraceUtils.TraceInformation("Parameters - invoiceno:" + invoiceno + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            FetchRentalInvoiceLinesResponseType Response = null;
            try
            {
                // Only the first company is checked against CompanyList.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string invoicelinesstr = "";
                    if (ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[0]] != null)
                        invoicelinesstr = ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[0]].ToString();
                    else
                        invoicelinesstr = ConfigurationManager.AppSettings["ESAInvoiceLines"].ToString();
                    // The first company's endpoint; replaced on each loop pass.
                    invoicelinesservice.Url = invoicelinesstr;

                        // A new activation object per call. The loop changes its company number
                        // and never assigns Activation again.
                        MELNELIN.eSales.ZensaTra.InvoiceLines.ActivationType company = new MELNELIN.eSales.ZensaTra.InvoiceLines.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    invoicelinesservice.Activation = company;

                    FetchRentalInvoiceLinesRequestType RentalILRequest = new FetchRentalInvoiceLinesRequestType();
                    FetchRentalInvoiceLinesRequestTypeControlArea RentalILReqControlArea = new FetchRentalInvoiceLinesRequestTypeControlArea();
                    FetchRentalInvoiceLinesRequestTypeESAInvoiceLines[] RentalILReqDataArea = new FetchRentalInvoiceLinesRequestTypeESAInvoiceLines[1];
                    RentalILReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.InvoiceLines.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // ESAInvoiceLines_ plus the code, falling back to ESAInvoiceLines; null
                        // when both are missing.
                        invoicelinesservice.Url = ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAInvoiceLines"];
                        company.company = Convert.ToInt32(companylist[i]);
                        RentalILReqDataArea[0] = new FetchRentalInvoiceLinesRequestTypeESAInvoiceLines();
                        RentalILReqDataArea[0].company = companylist[i];
                        RentalILReqDataArea[0].invoiceNumber = invoiceno;
                        RentalILReqDataArea[0].pageStart = pagestart;
                        RentalILReqDataArea[0].rowCount = rowcount;
                        RentalILReqDataArea[0].sortBy = sortby;
                        RentalILReqDataArea[0].sortDirection = sortdirection;
                        // unitnumber is sent as received to every company.
                        RentalILReqDataArea[0].unitNumber = unitnumber;
                        RentalILRequest.ControlArea = RentalILReqControlArea;
                        RentalILRequest.DataArea = RentalILReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        FetchRentalInvoiceLinesResponseType reply = invoicelinesservice.FetchRentalInvoiceLines(RentalILRequest);
                        // A single-company list returns that company's reply unchanged.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Merges into equipRentalInvoiceLine, the same field the equipment
                            // invoice lines lookup uses.
                            Response.DataArea[0].equipRentalInvoiceLine = ReplyRows.Join(Response.DataArea[0].equipRentalInvoiceLine, reply.DataArea[0].equipRentalInvoiceLine);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from any company's request end the call; earlier merged rows are not
                // returned.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalInvoiceLines_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged rental invoice lines.
            return Response;
        }
    

        /// <summary>
        /// Fetches service lines of one invoice, filtered by service order, through the
        /// invoice-lines client, and merges serviceInvoiceLine rows.
        /// </summary>
        public FetchServiceInvoiceLinesResponseType GetServiceInvoiceLines(string invoiceno, long pagestart, long rowcount, string sortby, string sortdirection, string serviceorder, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetServiceInvoiceLines_CustomerZensaTra");
            // Traces only invoice number and companies; serviceorder is not logged.
            TraceUtils.TraceInformation("Parameters - invoiceno:" + invoiceno + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            FetchServiceInvoiceLinesResponseType Response = null;
            try
            {
                // No request is sent when the first company fails this test; null is returned.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string invoicelinesstr = "";
                    if (ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[0]] != null)
                        invoicelinesstr = ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[0]].ToString();
                    else
                        invoicelinesstr = ConfigurationManager.AppSettings["ESAInvoiceLines"].ToString();
                    // The first company's endpoint, overwritten per company in the loop.
                    invoicelinesservice.Url = invoicelinesstr;

                    MELNELIN.eSales.ZensaTra.InvoiceLines.ActivationType company = new MELNELIN.eSales.ZensaTra.InvoiceLines.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // The activation is attached once; later passes change only its company field.
                    invoicelinesservice.Activation = company;
                    FetchServiceInvoiceLinesRequestType ServiceILRequest = new FetchServiceInvoiceLinesRequestType();
                    FetchServiceInvoiceLinesRequestTypeControlArea ServiceILReqControlArea = new FetchServiceInvoiceLinesRequestTypeControlArea();
                    FetchServiceInvoiceLinesRequestTypeESAInvoiceLines[] ServiceILReqDataArea = new FetchServiceInvoiceLinesRequestTypeESAInvoiceLines[1];

                    ServiceILReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.InvoiceLines.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Endpoint choice for company i, with the shared key as fallback.
                        invoicelinesservice.Url = ConfigurationManager.AppSettings["ESAInvoiceLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAInvoiceLines"];
                        company.company = Convert.ToInt32(companylist[i]);
                        ServiceILReqDataArea[0] = new FetchServiceInvoiceLinesRequestTypeESAInvoiceLines();
                        ServiceILReqDataArea[0].company = companylist[i];
                        ServiceILReqDataArea[0].invoiceNumber = invoiceno;
                        ServiceILReqDataArea[0].pageStart = pagestart;
                        ServiceILReqDataArea[0].rowCount = rowcount;
                        ServiceILReqDataArea[0].sortBy = sortby;
                        ServiceILReqDataArea[0].sortDirection = sortdirection;
                        // serviceorder is copied as received into each company's row.
                        ServiceILReqDataArea[0].serviceOrder = serviceorder;
                        ServiceILRequest.ControlArea = ServiceILReqControlArea;
                        ServiceILRequest.DataArea = ServiceILReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        FetchServiceInvoiceLinesResponseType reply = invoicelinesservice.FetchServiceInvoiceLines(ServiceILRequest);
                        // With companies 100 and 200, where 100 returns rows, 100's reply is kept
                        // and 200's rows and count are added to it.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Only DataArea[0] of the later reply is read for rows.
                            Response.DataArea[0].serviceInvoiceLine = ReplyRows.Join(Response.DataArea[0].serviceInvoiceLine, reply.DataArea[0].serviceInvoiceLine);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced and rethrown with its original stack trace.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetServiceInvoiceLines_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged service invoice lines.
            return Response;
        }
        #endregion
        #region PendingSO

        /// <summary>
        /// Fetches order history for one business partner and department. Unlike every other lookup
        /// here, it does not check the CompanyList setting. It reads the ESAOrderHistory keys per
        /// company inside the loop, never companylist[0] outside it. An empty companylist is therefore accepted:
        /// the loop does not run, no request is sent, and null is returned.
        /// </summary>
        public FetchOrderHistoryResponseType GetOrderHistoryHeaders(string customercode, long department, long pagestart, long rowcount, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetOrderHistoryHeaders_CustomerZensaTra");
            // Traces customer code, department, paging and companies before the try.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "department:" + department + Environment.NewLine + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            FetchOrderHistoryResponseType Response = null;
            try
            {
                // Built before the loop and outside any CompanyList check, so these objects exist
                // even when companylist is empty and the loop never runs.
                FetchOrderHistoryRequestType ESAOrderHistory = new FetchOrderHistoryRequestType();
                FetchOrderHistoryRequestTypeControlArea ESAOrderHistoryBOD = new FetchOrderHistoryRequestTypeControlArea();
                FetchOrderHistoryRequestTypeESAOrderHistory[] ESAOrderHistoryDA = new FetchOrderHistoryRequestTypeESAOrderHistory[1];

                ESAOrderHistoryBOD.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                // Each pass replaces Response with that company's reply, and nothing is merged.
                // With companies 100 and 200, both requests are sent and the caller receives only
                // 200's history.
                for (int i = 0; i < companylist.Count; i++)
                {
                    string orderhistory_str = "";
                    // Unlike the other lookups, the if/else with ToString runs for every company.
                    // Any company with neither an ESAOrderHistory_ key nor the shared key makes
                    // this throw NullReferenceException, after the earlier companies' requests
                    // have been sent.
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    orderhistoryheadersservice.Url = orderhistory_str;
                    // A new ActivationType is created and assigned on every pass, so each
                    // company's request carries its own company number; the last one stays on the
                    // client after the call.
                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    // A non-numeric code throws FormatException here, before that company's
                    // request is built.
                    company.company = Convert.ToInt32(companylist[i]);
                    company.companySpecified = true;
                    orderhistoryheadersservice.Activation = company;
                    ESAOrderHistoryDA[0] = new FetchOrderHistoryRequestTypeESAOrderHistory();
                    ESAOrderHistoryDA[0].company = companylist[i];
                    // department is sent as the long received, for every company.
                    ESAOrderHistoryDA[0].department = department;
                    ESAOrderHistoryDA[0].businessPartner = customercode;
                    // Every company gets the same pageStart and rowCount.
                    ESAOrderHistoryDA[0].pageStart = pagestart;
                    ESAOrderHistoryDA[0].rowCount = rowcount;
                    ESAOrderHistory.ControlArea = ESAOrderHistoryBOD;
                    ESAOrderHistory.DataArea = ESAOrderHistoryDA;
                    // Sent to the endpoint and activation company set for this pass above.
                    Response = orderhistoryheadersservice.FetchOrderHistory(ESAOrderHistory);
                }

            }
            catch (Exception ex)
            {
                // Configuration and service faults surface here, are traced by message only and
                // are rethrown.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetOrderHistoryHeaders_CustomerZensaTra");
            // The last company's reply, or null when companylist is empty.
            return Response;
        }
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetEquipmentSalesOrderResponseType GetEquipOrderHistoryHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Fetches equipment sales-order history through the order-history client. Keys:
            // "ESAOrderHistory_" plus each company, or "ESAOrderHistory". Filters are status,
            // order number and order date, all sent as strings without checks. Returns null when
            // the first company is not in CompanyList.
            TraceUtils.TraceMethodEntry("GetOrderHistoryHeaders_CustomerZensaTra");
            // Traces customer code, paging and companies; status, order number, order date and
            // sort values are not logged.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine +   "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetEquipmentSalesOrderResponseType Response = null;
            try
            {
                // Substring test on CompanyList for the first company only.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // Left on the shared client afterwards; every order-history lookup sets it
                    // again before sending.
                    orderhistoryheadersservice.Url = orderhistory_str;

                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // The loop changes this object's company number for each company and never
                    // assigns Activation again.
                    orderhistoryheadersservice.Activation = company;

                    GetEquipmentSalesOrderRequestType GetEquipmentSalesOrderRequestType = new GetEquipmentSalesOrderRequestType();
                    GetEquipmentSalesOrderRequestTypeControlArea GetEquipmentSalesOrderRequestTypeControlArea = new GetEquipmentSalesOrderRequestTypeControlArea();
                    GetEquipmentSalesOrderRequestTypeESAOrderHistory[] GetEquipmentSalesOrderRequestTypeESAOrderHistory = new GetEquipmentSalesOrderRequestTypeESAOrderHistory[1];

                    GetEquipmentSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // A later company with neither ESAOrderHistory key gets a null URL here
                        // rather than an exception.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0] = new GetEquipmentSalesOrderRequestTypeESAOrderHistory();
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        // Sort field and direction are the same for every company, so each
                        // company's page is sorted on its own.
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;                        
                        GetEquipmentSalesOrderRequestType.ControlArea = GetEquipmentSalesOrderRequestTypeControlArea;
                        GetEquipmentSalesOrderRequestType.DataArea = GetEquipmentSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetEquipmentSalesOrderResponseType reply = orderhistoryheadersservice.GetEquipmentSalesOrder(GetEquipmentSalesOrderRequestType);
                        // Trace with companies 100 and 200, each returning one data row: 100's
                        // reply is kept, and 200's equipment orders and count are added to it.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Merges into equipmentSalesOrder, the field name shared with the
                            // recent and pending equipment lookups.
                            Response.DataArea[0].equipmentSalesOrder = ReplyRows.Join(Response.DataArea[0].equipmentSalesOrder, reply.DataArea[0].equipmentSalesOrder);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced by message and rethrown.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetOrderHistoryHeaders_CustomerZensaTra");
            // Null when the first company fails the CompanyList test; otherwise the merged
            // equipment order history.
            return Response;
        }
        /// <summary>
        /// Parts sales order history with the same filters and flow as the equipment history
        /// lookup, calling GetPartsSalesOrder and merging partsSalesOrder rows.
        /// </summary>
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetPartsSalesOrderResponseType GetPartsOrderHistoryHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsOrderHistoryHeaders_CustomerZensaTra");
            // Logged before the try; only customer code, paging and companies appear.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine +  "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetPartsSalesOrderResponseType Response = null;
            try
            {
                // An empty companylist throws here inside the try and is traced.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // The first company's endpoint; the loop assigns each company's in turn.
                    orderhistoryheadersservice.Url = orderhistory_str;

                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Attached once per call; its company number follows the loop index below.
                    orderhistoryheadersservice.Activation = company;

                    GetPartsSalesOrderRequestType GetPartsSalesOrderRequestType = new GetPartsSalesOrderRequestType();
                    GetPartsSalesOrderRequestTypeControlArea GetPartsSalesOrderRequestTypeControlArea = new GetPartsSalesOrderRequestTypeControlArea();
                    GetPartsSalesOrderRequestTypeESAOrderHistory[] GetPartsSalesOrderRequestTypeESAOrderHistory = new GetPartsSalesOrderRequestTypeESAOrderHistory[1];

                    GetPartsSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Endpoint for company i, with the shared ESAOrderHistory fallback.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetPartsSalesOrderRequestTypeESAOrderHistory[0] = new GetPartsSalesOrderRequestTypeESAOrderHistory();
                        GetPartsSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetPartsSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetPartsSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetPartsSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        GetPartsSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetPartsSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        // status, ordernumber and orderdate are copied unchanged into every
                        // company's row.
                        GetPartsSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetPartsSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetPartsSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;
                        GetPartsSalesOrderRequestType.ControlArea = GetPartsSalesOrderRequestTypeControlArea;
                        GetPartsSalesOrderRequestType.DataArea = GetPartsSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetPartsSalesOrderResponseType reply = orderhistoryheadersservice.GetPartsSalesOrder(GetPartsSalesOrderRequestType);
                        // An empty reply from the first company is replaced by the next company's
                        // reply.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later companies' parts orders are joined onto the kept reply's first
                            // data row.
                            Response.DataArea[0].partsSalesOrder = ReplyRows.Join(Response.DataArea[0].partsSalesOrder, reply.DataArea[0].partsSalesOrder);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining companies and propagates.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsOrderHistoryHeaders_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged parts order history.
            return Response;
        }
        /// <summary>
        /// Rental order history, sent through GetRentalSalesOrder, with rows merged into
        /// rentalContract; otherwise the same as the equipment history lookup.
        /// </summary>
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetRentalSalesOrderResponseType GetRentalOrderHistoryHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalOrderHistoryHeaders_CustomerZensaTra");
            // Filters are not logged; only customer code, paging and companies are.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine +  "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetRentalSalesOrderResponseType Response = null;
            try
            {
                // If the first code is not found in the CompanyList text, null is returned with no
                // call made.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // The first company's endpoint; overwritten per company in the loop.
                    orderhistoryheadersservice.Url = orderhistory_str;
                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // One ActivationType for the whole call, updated per company below.
                    orderhistoryheadersservice.Activation = company;

                    GetRentalSalesOrderRequestType GetRentalSalesOrderRequestType = new GetRentalSalesOrderRequestType();
                    GetRentalSalesOrderRequestTypeControlArea GetRentalSalesOrderRequestTypeControlArea = new GetRentalSalesOrderRequestTypeControlArea();
                    GetRentalSalesOrderRequestTypeESAOrderHistory[] GetRentalSalesOrderRequestTypeESAOrderHistory = new GetRentalSalesOrderRequestTypeESAOrderHistory[1];

                    GetRentalSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Falls back to the shared ESAOrderHistory key when a company has none of
                        // its own.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetRentalSalesOrderRequestTypeESAOrderHistory[0] = new GetRentalSalesOrderRequestTypeESAOrderHistory();
                        GetRentalSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetRentalSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetRentalSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetRentalSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        GetRentalSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetRentalSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        // The same status, order number and order date go to every company.
                        GetRentalSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetRentalSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetRentalSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;
                        GetRentalSalesOrderRequestType.ControlArea = GetRentalSalesOrderRequestTypeControlArea;
                        GetRentalSalesOrderRequestType.DataArea = GetRentalSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetRentalSalesOrderResponseType reply = orderhistoryheadersservice.GetRentalSalesOrder(GetRentalSalesOrderRequestType);
                        // The first reply with a non-empty DataArea becomes the result.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Merges into rentalContract, the field name the recent and pending
                            // rental lookups also fill.
                            Response.DataArea[0].rentalContract = ReplyRows.Join(Response.DataArea[0].rentalContract, reply.DataArea[0].rentalContract);
                            // Totals add across companies: 2 and 9 give 11.
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Message-only trace, then the same exception propagates.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalOrderHistoryHeaders_CustomerZensaTra");
            // Null when the first company fails the CompanyList test; otherwise the merged rental
            // history.
            return Response;
        }
        /// <summary>
        /// Service order history via GetServiceSalesOrder, merging serviceSalesOrder rows, with the
        /// same filters as the other history lookups.
        /// </summary>
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetServiceSalesOrderResponseType GetServiceOrderHistoryHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetServiceOrderHistoryHeaders_CustomerZensaTra");
            // Only customer code, paging and companies are traced.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine +  "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetServiceSalesOrderResponseType Response = null;
            try
            {
                // The substring test runs for companylist[0] only.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // The first company's endpoint, replaced per pass.
                    orderhistoryheadersservice.Url = orderhistory_str;

                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // The loop mutates this object's company number for each company.
                    orderhistoryheadersservice.Activation = company;

                    GetServiceSalesOrderRequestType GetServiceSalesOrderRequestType = new GetServiceSalesOrderRequestType();
                    GetServiceSalesOrderRequestTypeControlArea GetServiceSalesOrderRequestTypeControlArea = new GetServiceSalesOrderRequestTypeControlArea();
                    GetServiceSalesOrderRequestTypeESAOrderHistory[] GetServiceSalesOrderRequestTypeESAOrderHistory = new GetServiceSalesOrderRequestTypeESAOrderHistory[1];

                    GetServiceSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Per-company endpoint, or the shared key, or null when both are missing.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetServiceSalesOrderRequestTypeESAOrderHistory[0] = new GetServiceSalesOrderRequestTypeESAOrderHistory();
                        GetServiceSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetServiceSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetServiceSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetServiceSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        GetServiceSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetServiceSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        // status, ordernumber and orderdate are sent as received.
                        GetServiceSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetServiceSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetServiceSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;
                        GetServiceSalesOrderRequestType.ControlArea = GetServiceSalesOrderRequestTypeControlArea ;
                        GetServiceSalesOrderRequestType.DataArea = GetServiceSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetServiceSalesOrderResponseType reply = orderhistoryheadersservice.GetServiceSalesOrder(GetServiceSalesOrderRequestType);
                        // For a single company, Response is that company's reply as returned.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Service orders from later companies join the kept reply's first data
                            // row.
                            Response.DataArea[0].serviceSalesOrder = ReplyRows.Join(Response.DataArea[0].serviceSalesOrder, reply.DataArea[0].serviceSalesOrder);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced and rethrown; the exit trace is skipped.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetServiceOrderHistoryHeaders_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged service order history.
            return Response;
        }
        /// <summary>
        /// Recent equipment sales orders: the same request as the equipment history lookup plus a
        /// duration value, sent through GetRecentEquipmentSalesOrder, with rows merged into
        /// equipmentSalesOrder.
        /// </summary>
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentEquipmentSalesOrderResponseType GetRecentSalesEquipOrderHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, long duration, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetOrderHistoryHeaders_CustomerZensaTra");
            // duration is not included in the trace; only customer code, paging and companies are.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentEquipmentSalesOrderResponseType Response = null;
            try
            {
                // Substring test on CompanyList; no request is sent and null is returned when it
                // fails.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // The first company's endpoint, recomputed per company below.
                    orderhistoryheadersservice.Url = orderhistory_str;

                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Attached once; each pass changes only the company number.
                    orderhistoryheadersservice.Activation = company;

                    GetRecentEquipmentSalesOrderRequestType GetEquipmentSalesOrderRequestType = new GetRecentEquipmentSalesOrderRequestType();
                    GetRecentEquipmentSalesOrderRequestTypeControlArea GetEquipmentSalesOrderRequestTypeControlArea = new GetRecentEquipmentSalesOrderRequestTypeControlArea();
                    GetRecentEquipmentSalesOrderRequestTypeESAOrderHistory[] GetEquipmentSalesOrderRequestTypeESAOrderHistory = new GetRecentEquipmentSalesOrderRequestTypeESAOrderHistory[1];
                    

                    GetEquipmentSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Endpoint for this pass's company.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0] = new GetRecentEquipmentSalesOrderRequestTypeESAOrderHistory();
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;
                        // duration is copied into every company's row unchanged. No range check is
                        // made, so 0 or a negative value goes to the service as given.
                        GetEquipmentSalesOrderRequestTypeESAOrderHistory[0].duration = duration;
                        GetEquipmentSalesOrderRequestType.ControlArea = GetEquipmentSalesOrderRequestTypeControlArea;
                        GetEquipmentSalesOrderRequestType.DataArea = GetEquipmentSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentEquipmentSalesOrderResponseType reply = orderhistoryheadersservice.GetRecentEquipmentSalesOrder(GetEquipmentSalesOrderRequestType);
                        // An earlier reply with no data rows is replaced by the next one.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Recent equipment orders from later companies are joined onto the
                            // first data row.
                            Response.DataArea[0].equipmentSalesOrder = ReplyRows.Join(Response.DataArea[0].equipmentSalesOrder, reply.DataArea[0].equipmentSalesOrder);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced by message and rethrown unchanged.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetOrderHistoryHeaders_CustomerZensaTra");
            // Null when the first company fails the CompanyList test; otherwise the merged recent
            // equipment orders.
            return Response;
        }
        /// <summary>
        /// Recent parts sales orders: parts history filters plus duration, sent through
        /// GetRecentPartsSalesOrder, with partsSalesOrder rows merged.
        /// </summary>
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentPartsSalesOrderResponseType GetRecentSalesPartsOrderHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, long duration, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsOrderHistoryHeaders_CustomerZensaTra");
            // Logs customer code, paging and companies only.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentPartsSalesOrderResponseType Response = null;
            try
            {
                // An empty companylist throws here and is traced; a null one already failed at the
                // trace above.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // The first company's endpoint; the loop moves it per company.
                    orderhistoryheadersservice.Url = orderhistory_str;

                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // The same ActivationType object serves every pass.
                    orderhistoryheadersservice.Activation = company;

                    GetRecentPartsSalesOrderRequestType GetRecentPartsSalesOrderRequestType = new GetRecentPartsSalesOrderRequestType();
                    GetRecentPartsSalesOrderRequestTypeControlArea GetRecentPartsSalesOrderRequestTypeControlArea = new GetRecentPartsSalesOrderRequestTypeControlArea();
                    GetRecentPartsSalesOrderRequestTypeESAOrderHistory[] GetRecentPartsSalesOrderRequestTypeESAOrderHistory = new GetRecentPartsSalesOrderRequestTypeESAOrderHistory[1];           

                    GetRecentPartsSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // A later company with no keys at all gets a null URL.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetRecentPartsSalesOrderRequestTypeESAOrderHistory[0] = new GetRecentPartsSalesOrderRequestTypeESAOrderHistory();
                        GetRecentPartsSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetRecentPartsSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetRecentPartsSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetRecentPartsSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        GetRecentPartsSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetRecentPartsSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        GetRecentPartsSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetRecentPartsSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetRecentPartsSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;
                        // The same duration goes to each company.
                        GetRecentPartsSalesOrderRequestTypeESAOrderHistory[0].duration = duration;
                        GetRecentPartsSalesOrderRequestType.ControlArea = GetRecentPartsSalesOrderRequestTypeControlArea;
                        GetRecentPartsSalesOrderRequestType.DataArea = GetRecentPartsSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentPartsSalesOrderResponseType reply = orderhistoryheadersservice.GetRecentPartsSalesOrder(GetRecentPartsSalesOrderRequestType);
                        // The first non-empty reply is kept and the others are merged into it.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Parts orders from later companies join the kept reply.
                            Response.DataArea[0].partsSalesOrder = ReplyRows.Join(Response.DataArea[0].partsSalesOrder, reply.DataArea[0].partsSalesOrder);
                            // Summed totals: 5 and 5 give 10.
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Message-only trace, then rethrow.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsOrderHistoryHeaders_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged recent parts orders.
            return Response;
        }
        /// <summary>
        /// Recent rental orders through GetRecentRentalSalesOrder, with duration, merging
        /// rentalContract rows.
        /// </summary>
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentRentalSalesOrderResponseType GetRecentSalesRentalOrderHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, long duration, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalOrderHistoryHeaders_CustomerZensaTra");
            // Filters and duration are not traced.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentRentalSalesOrderResponseType Response = null;
            try
            {
                // Only the first company is checked.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // The first company's endpoint, replaced on each pass.
                    orderhistoryheadersservice.Url = orderhistory_str;

                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Attached once, with its company number updated per company.
                    orderhistoryheadersservice.Activation = company;

                    GetRecentRentalSalesOrderRequestType GetRecentRentalSalesOrderRequestType = new GetRecentRentalSalesOrderRequestType();
                    GetRecentRentalSalesOrderRequestTypeControlArea GetRecentRentalSalesOrderRequestTypeControlArea = new GetRecentRentalSalesOrderRequestTypeControlArea();
                    GetRecentRentalSalesOrderRequestTypeESAOrderHistory[] GetRecentRentalSalesOrderRequestTypeESAOrderHistory = new GetRecentRentalSalesOrderRequestTypeESAOrderHistory[1];

                    GetRecentRentalSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Per-company key with the shared fallback.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetRecentRentalSalesOrderRequestTypeESAOrderHistory[0] = new GetRecentRentalSalesOrderRequestTypeESAOrderHistory();
                        GetRecentRentalSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetRecentRentalSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetRecentRentalSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetRecentRentalSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        GetRecentRentalSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetRecentRentalSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        GetRecentRentalSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetRecentRentalSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetRecentRentalSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;
                        // duration is sent unchanged to every company.
                        GetRecentRentalSalesOrderRequestTypeESAOrderHistory[0].duration = duration;
                        GetRecentRentalSalesOrderRequestType.ControlArea = GetRecentRentalSalesOrderRequestTypeControlArea;
                        GetRecentRentalSalesOrderRequestType.DataArea = GetRecentRentalSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentRentalSalesOrderResponseType reply = orderhistoryheadersservice.GetRecentRentalSalesOrder(GetRecentRentalSalesOrderRequestType);
                        // A single-company list returns that reply unchanged.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Rental contracts from later companies join the first data row.
                            Response.DataArea[0].rentalContract = ReplyRows.Join(Response.DataArea[0].rentalContract, reply.DataArea[0].rentalContract);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures stop the loop and propagate after tracing.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalOrderHistoryHeaders_CustomerZensaTra");
            // Null when the first company is not in CompanyList; otherwise the merged recent
            // rental orders.
            return Response;
        }
        /// <summary>
        /// Recent service orders through GetRecentServiceSalesOrder, with duration, merging
        /// serviceSalesOrder rows.
        /// </summary>
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentServiceSalesOrderResponseType GetRecentSalesServiceOrderHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, long duration, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetServiceOrderHistoryHeaders_CustomerZensaTra");
            // Only customer code, paging and companies are traced.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine +  "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentServiceSalesOrderResponseType Response = null;
            try
            {
                // Substring test for the first company; later companies are not checked.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // The first company's endpoint; the last company's URL remains afterwards.
                    orderhistoryheadersservice.Url = orderhistory_str;

                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // The loop changes this object's company number per company.
                    orderhistoryheadersservice.Activation = company;

                    GetRecentServiceSalesOrderRequestType GetRecentServiceSalesOrderRequestType = new GetRecentServiceSalesOrderRequestType();
                    GetRecentServiceSalesOrderRequestTypeControlArea GetRecentServiceSalesOrderRequestTypeControlArea = new GetRecentServiceSalesOrderRequestTypeControlArea();
                    GetRecentServiceSalesOrderRequestTypeESAOrderHistory[] GetRecentServiceSalesOrderRequestTypeESAOrderHistory = new GetRecentServiceSalesOrderRequestTypeESAOrderHistory[1];

                    GetRecentServiceSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Endpoint per company, with the shared ESAOrderHistory fallback.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetRecentServiceSalesOrderRequestTypeESAOrderHistory[0] = new GetRecentServiceSalesOrderRequestTypeESAOrderHistory();
                        GetRecentServiceSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetRecentServiceSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetRecentServiceSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetRecentServiceSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        GetRecentServiceSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetRecentServiceSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        GetRecentServiceSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetRecentServiceSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetRecentServiceSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;
                        // duration is sent as received to every company.
                        GetRecentServiceSalesOrderRequestTypeESAOrderHistory[0].duration = duration;
                        GetRecentServiceSalesOrderRequestType.ControlArea = GetRecentServiceSalesOrderRequestTypeControlArea;
                        GetRecentServiceSalesOrderRequestType.DataArea = GetRecentServiceSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentServiceSalesOrderResponseType reply = orderhistoryheadersservice.GetRecentServiceSalesOrder(GetRecentServiceSalesOrderRequestType);
                        // An empty first reply is replaced by the next company's reply.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later service orders are joined onto the first data row.
                            Response.DataArea[0].serviceSalesOrder = ReplyRows.Join(Response.DataArea[0].serviceSalesOrder, reply.DataArea[0].serviceSalesOrder);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced and rethrown with the original stack trace.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetServiceOrderHistoryHeaders_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged recent service orders.
            return Response;
        }
        /// <summary>
        /// Pending equipment sales orders: the same filters as the equipment history lookup, sent
        /// through GetPendingEquipmentSalesOrder, with no duration value.
        /// </summary>
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingEquipmentSalesOrderResponseType GetEquipPendingSalesOrderHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetOrderHistoryHeaders_CustomerZensaTra");
            // Status, order number and order date are not logged.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingEquipmentSalesOrderResponseType Response = null;
            try
            {
                // Substring test on CompanyList for companylist[0].
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // The first company's endpoint, replaced per company.
                    orderhistoryheadersservice.Url = orderhistory_str;

                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // One activation object per call, updated per company in the loop.
                    orderhistoryheadersservice.Activation = company;
                    GetPendingEquipmentSalesOrderRequestType GetPendingEquipmentSalesOrderRequestType = new GetPendingEquipmentSalesOrderRequestType();
                    GetPendingEquipmentSalesOrderRequestTypeControlArea GetPendingEquipmentSalesOrderRequestTypeControlArea = new GetPendingEquipmentSalesOrderRequestTypeControlArea();
                    GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[] GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory = new GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[1];

                    GetPendingEquipmentSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Per-company endpoint with fallback.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[0] = new GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory();
                        GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        // status, order number and order date are copied unchanged.
                        GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;
                        GetPendingEquipmentSalesOrderRequestType.ControlArea = GetPendingEquipmentSalesOrderRequestTypeControlArea;
                        GetPendingEquipmentSalesOrderRequestType.DataArea = GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingEquipmentSalesOrderResponseType reply = orderhistoryheadersservice.GetPendingEquipmentSalesOrder(GetPendingEquipmentSalesOrderRequestType);
                        // The first reply with data rows is kept.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Pending equipment orders from later companies join the kept reply.
                            Response.DataArea[0].equipmentSalesOrder = ReplyRows.Join(Response.DataArea[0].equipmentSalesOrder, reply.DataArea[0].equipmentSalesOrder);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced by message and rethrown.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetOrderHistoryHeaders_CustomerZensaTra");
            // Null when the first company fails the CompanyList test; otherwise the merged pending
            // equipment orders.
            return Response;
        }
        /// <summary>
        /// Pending parts sales orders via GetPendingPartsSalesOrder, merging partsSalesOrder rows.
        /// </summary>
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingPartsSalesOrderResponseType GetPartsPendingSalesOrderHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsOrderHistoryHeaders_CustomerZensaTra");
            // Only customer code, paging and companies are traced.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine +  "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingPartsSalesOrderResponseType Response = null;
            try
            {
                // An empty list throws at the index and is traced by the catch.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // The first company's endpoint; reassigned per pass.
                    orderhistoryheadersservice.Url = orderhistory_str;

                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Attached once, with its company number changed per pass.
                    orderhistoryheadersservice.Activation = company;
                    GetPendingPartsSalesOrderRequestType GetPendingPartsSalesOrderRequestType = new GetPendingPartsSalesOrderRequestType();
                    GetPendingPartsSalesOrderRequestTypeControlArea GetPendingPartsSalesOrderRequestTypeControlArea = new GetPendingPartsSalesOrderRequestTypeControlArea();
                    GetPendingPartsSalesOrderRequestTypeESAOrderHistory[] GetPendingPartsSalesOrderRequestTypeESAOrderHistory = new GetPendingPartsSalesOrderRequestTypeESAOrderHistory[1];

                    GetPendingPartsSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Shared key used when a company has none of its own.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetPendingPartsSalesOrderRequestTypeESAOrderHistory[0] = new GetPendingPartsSalesOrderRequestTypeESAOrderHistory();
                        GetPendingPartsSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetPendingPartsSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetPendingPartsSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetPendingPartsSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        GetPendingPartsSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetPendingPartsSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        // status, ordernumber and orderdate are sent unchanged.
                        GetPendingPartsSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetPendingPartsSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetPendingPartsSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;
                        GetPendingPartsSalesOrderRequestType.ControlArea = GetPendingPartsSalesOrderRequestTypeControlArea;
                        GetPendingPartsSalesOrderRequestType.DataArea = GetPendingPartsSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingPartsSalesOrderResponseType reply = orderhistoryheadersservice.GetPendingPartsSalesOrder(GetPendingPartsSalesOrderRequestType);
                        // A single-company list returns that reply as is.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later companies' pending parts orders are merged in.
                            Response.DataArea[0].partsSalesOrder = ReplyRows.Join(Response.DataArea[0].partsSalesOrder, reply.DataArea[0].partsSalesOrder);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Message-only trace, then rethrow.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsOrderHistoryHeaders_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged pending parts orders.
            return Response;
        }
        /// <summary>
        /// Pending rental orders via GetPendingRentalSalesOrder, merging rentalContract rows.
        /// </summary>
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingRentalSalesOrderResponseType GetRentalPendingSalesOrderHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalOrderHistoryHeaders_CustomerZensaTra");
            // Filters are not logged.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine +  "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingRentalSalesOrderResponseType Response = null;
            try
            {
                // Substring test on the first company only.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // The first company's endpoint, overwritten per pass.
                    orderhistoryheadersservice.Url = orderhistory_str;

                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Attached once; the loop updates the company number.
                    orderhistoryheadersservice.Activation = company;
                    GetPendingRentalSalesOrderRequestType GetPendingRentalSalesOrderRequestType = new GetPendingRentalSalesOrderRequestType();
                    GetPendingRentalSalesOrderRequestTypeControlArea GetPendingRentalSalesOrderRequestTypeControlArea = new GetPendingRentalSalesOrderRequestTypeControlArea();
                    GetPendingRentalSalesOrderRequestTypeESAOrderHistory[] GetPendingRentalSalesOrderRequestTypeESAOrderHistory = new GetPendingRentalSalesOrderRequestTypeESAOrderHistory[1];

                    GetPendingRentalSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Per-company endpoint, else the shared one, else null.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetPendingRentalSalesOrderRequestTypeESAOrderHistory[0] = new GetPendingRentalSalesOrderRequestTypeESAOrderHistory();
                        GetPendingRentalSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetPendingRentalSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetPendingRentalSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetPendingRentalSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        GetPendingRentalSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetPendingRentalSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        // The same filters go to every company.
                        GetPendingRentalSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetPendingRentalSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetPendingRentalSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;
                        GetPendingRentalSalesOrderRequestType.ControlArea = GetPendingRentalSalesOrderRequestTypeControlArea;
                        GetPendingRentalSalesOrderRequestType.DataArea = GetPendingRentalSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingRentalSalesOrderResponseType reply = orderhistoryheadersservice.GetPendingRentalSalesOrder(GetPendingRentalSalesOrderRequestType);
                        // The first non-empty reply becomes the result.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later rental contracts join the first data row.
                            Response.DataArea[0].rentalContract = ReplyRows.Join(Response.DataArea[0].rentalContract, reply.DataArea[0].rentalContract);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced and rethrown.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalOrderHistoryHeaders_CustomerZensaTra");
            // Null when the first company fails the CompanyList test; otherwise the merged pending
            // rental orders.
            return Response;
        }
        /// <summary>
        /// Pending service orders via GetPendingServiceSalesOrder, merging serviceSalesOrder rows.
        /// </summary>
        public MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingServiceSalesOrderResponseType GetServicePendingSalesOrderHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetServiceOrderHistoryHeaders_CustomerZensaTra");
            // Only customer code, paging and companies appear in the trace.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine +  "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingServiceSalesOrderResponseType Response = null;
            try
            {
                // Substring test for the first company.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string orderhistory_str = "";
                    if (ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]] != null)
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[0]].ToString();
                    else
                        orderhistory_str = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();
                    // The first company's endpoint; the loop reassigns it per company.
                    orderhistoryheadersservice.Url = orderhistory_str;

                    MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType company = new MELNELIN.eSales.ZensaTra.OrderHistory.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Attached once; its company number follows the loop.
                    orderhistoryheadersservice.Activation = company;
                    GetPendingServiceSalesOrderRequestType GetPendingServiceSalesOrderRequestType = new GetPendingServiceSalesOrderRequestType();
                    GetPendingServiceSalesOrderRequestTypeControlArea GetPendingServiceSalesOrderRequestTypeControlArea = new GetPendingServiceSalesOrderRequestTypeControlArea();
                    GetPendingServiceSalesOrderRequestTypeESAOrderHistory[] GetPendingServiceSalesOrderRequestTypeESAOrderHistory = new GetPendingServiceSalesOrderRequestTypeESAOrderHistory[1];

                    GetPendingServiceSalesOrderRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.OrderHistory.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Per-company endpoint with the shared fallback.
                        orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOrderHistory"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetPendingServiceSalesOrderRequestTypeESAOrderHistory[0] = new GetPendingServiceSalesOrderRequestTypeESAOrderHistory();
                        GetPendingServiceSalesOrderRequestTypeESAOrderHistory[0].company = companylist[i];
                        GetPendingServiceSalesOrderRequestTypeESAOrderHistory[0].businessPartner = customercode;
                        GetPendingServiceSalesOrderRequestTypeESAOrderHistory[0].pageStart = pagestart;
                        GetPendingServiceSalesOrderRequestTypeESAOrderHistory[0].rowCount = rowcount;
                        GetPendingServiceSalesOrderRequestTypeESAOrderHistory[0].sortBy = sortby;
                        GetPendingServiceSalesOrderRequestTypeESAOrderHistory[0].sortDirection = sortdirection;
                        // status, ordernumber and orderdate are sent unchanged.
                        GetPendingServiceSalesOrderRequestTypeESAOrderHistory[0].status = status;
                        GetPendingServiceSalesOrderRequestTypeESAOrderHistory[0].orderNo = ordernumber;
                        GetPendingServiceSalesOrderRequestTypeESAOrderHistory[0].orderDate = orderdate;
                        GetPendingServiceSalesOrderRequestType.ControlArea = GetPendingServiceSalesOrderRequestTypeControlArea;
                        GetPendingServiceSalesOrderRequestType.DataArea = GetPendingServiceSalesOrderRequestTypeESAOrderHistory;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingServiceSalesOrderResponseType reply = orderhistoryheadersservice.GetPendingServiceSalesOrder(GetPendingServiceSalesOrderRequestType);
                        // An empty earlier reply is replaced.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later service orders are merged into the first data row.
                            Response.DataArea[0].serviceSalesOrder = ReplyRows.Join(Response.DataArea[0].serviceSalesOrder, reply.DataArea[0].serviceSalesOrder);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Message-only trace, then rethrow.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetServiceOrderHistoryHeaders_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged pending service orders.
            return Response;
        }
        #endregion

        #region QuoteHeaders
        /// <summary>
        /// Fetches open equipment quote headers for one business partner through the quote-headers
        /// client. Keys: "ESAOpenQuotesHeader_" plus each company, or "ESAOpenQuotesHeader".
        /// Quote number, quotation date and expiry date are sent as strings without parsing.
        /// Returns null when the first company is not in CompanyList.
        /// </summary>
        public GetEquipmentOpenQuotesResponseType GetEquipmentOpenQuotesHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentOpenQuotesHeaders_CustomerZensaTra");
            // Only customer code, paging and companies are traced; quote number and dates are not.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            GetEquipmentOpenQuotesResponseType Response = null;
            try
            {
                // An empty companylist throws here inside the try, and the catch traces it.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string quoteheaders_str = "";
                    if (ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[0]] != null)
                        quoteheaders_str = ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[0]].ToString();
                    else
                        quoteheaders_str = ConfigurationManager.AppSettings["ESAOpenQuotesHeader"].ToString();
                    // The first company's endpoint; the loop resets it per company.
                    quoteheadersservice.Url = quoteheaders_str;

                    MELNELIN.eSales.ZensaTra.QuoteHeaders.ActivationType company = new MELNELIN.eSales.ZensaTra.QuoteHeaders.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Attached once; each pass changes only its company number.
                    quoteheadersservice.Activation = company;


                    GetEquipmentOpenQuotesRequestType GetEquipmentOpenQuotesRequest = new GetEquipmentOpenQuotesRequestType();
                    GetEquipmentOpenQuotesRequestTypeControlArea GetEquipmentOpenQuotesRequestTypeControlArea = new GetEquipmentOpenQuotesRequestTypeControlArea();
                    GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[] GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader = new GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[1];

                    GetEquipmentOpenQuotesRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.QuoteHeaders.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // ESAOpenQuotesHeader_ plus the code, else the shared key, else null.
                        quoteheadersservice.Url = ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOpenQuotesHeader"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[0] = new GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader();
                        GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[0].company = companylist[i];
                        GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[0].businessPartner = customercode;
                        GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[0].pageStart = pagestart;
                        GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[0].rowCount = rowcount;
                        GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[0].sortBy = sortby;
                        GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[0].sortDirection = sortdirection;
                        // The same quote number and date filters go to every company.
                        GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[0].salesQuoteNo =quotenumber;
                        GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[0].quotationDate = quotationdate;
                        GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[0].quotationExpiryDate = quotationexpdate;
                        GetEquipmentOpenQuotesRequest.ControlArea = GetEquipmentOpenQuotesRequestTypeControlArea;
                        GetEquipmentOpenQuotesRequest.DataArea = GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        GetEquipmentOpenQuotesResponseType reply = quoteheadersservice.GetEquipmentOpenQuotes(GetEquipmentOpenQuotesRequest);
                        // The first reply with a non-empty DataArea is kept; empty earlier ones
                        // are replaced.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Equipment quotes from later companies join the kept reply's first
                            // data row.
                            Response.DataArea[0].equipmentOpenQuotes = ReplyRows.Join(Response.DataArea[0].equipmentOpenQuotes, reply.DataArea[0].equipmentOpenQuotes);
                            // Totals add across companies: 3 and 6 give 9.
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Traced by message and rethrown.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentOpenQuotesHeaders_CustomerZensaTra");
            // Null when the first company fails the CompanyList test; otherwise the merged
            // equipment quotes.
            return Response;
        }
        /// <summary>
        /// Open parts quotes with the same filters as the equipment quotes lookup, sent through
        /// GetPartsOpenQuotes and merged into partsOpenQuotes.
        /// </summary>
        public GetPartsOpenQuotesResponseType GetPartsOpenQuotesHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsOpenQuotesHeaders_CustomerZensaTra");
            // The filters are not part of the trace.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine +  "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            GetPartsOpenQuotesResponseType Response = null;
            try
            {
                // Substring test on CompanyList for the first company only.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string quoteheaders_str = "";
                    if (ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[0]] != null)
                        quoteheaders_str = ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[0]].ToString();
                    else
                        quoteheaders_str = ConfigurationManager.AppSettings["ESAOpenQuotesHeader"].ToString();
                    // The first company's endpoint, replaced per pass.
                    quoteheadersservice.Url = quoteheaders_str;

                    MELNELIN.eSales.ZensaTra.QuoteHeaders.ActivationType company = new MELNELIN.eSales.ZensaTra.QuoteHeaders.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // One activation per call, with its company number updated per company.
                    quoteheadersservice.Activation = company;
                    GetPartsOpenQuotesRequestType GetPartsOpenQuotesRequest = new GetPartsOpenQuotesRequestType();
                    GetPartsOpenQuotesRequestTypeControlArea GetPartsOpenQuotesRequestTypeControlArea = new GetPartsOpenQuotesRequestTypeControlArea();
                    GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[] GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader = new GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[1];

                    GetPartsOpenQuotesRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.QuoteHeaders.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Per-company key with the shared fallback.
                        quoteheadersservice.Url = ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOpenQuotesHeader"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[0] = new GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader();
                        GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[0].company = companylist[i];
                        GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[0].businessPartner = customercode;
                        GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[0].pageStart = pagestart;
                        GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[0].rowCount = rowcount;
                        GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[0].sortBy = sortby;
                        GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[0].sortDirection = sortdirection;
                        // Quote number and both dates are passed as received.
                        GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[0].salesQuoteNo =quotenumber;
                        GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[0].quotationDate = quotationdate;
                        GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[0].quotationExpiryDate = quotationexpdate;
                        GetPartsOpenQuotesRequest.ControlArea = GetPartsOpenQuotesRequestTypeControlArea;
                        GetPartsOpenQuotesRequest.DataArea = GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        GetPartsOpenQuotesResponseType reply = quoteheadersservice.GetPartsOpenQuotes(GetPartsOpenQuotesRequest);
                        // A single-company list returns that reply unchanged.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later parts quotes join the first data row.
                            Response.DataArea[0].partsOpenQuotes = ReplyRows.Join(Response.DataArea[0].partsOpenQuotes, reply.DataArea[0].partsOpenQuotes);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Message-only trace, then rethrow.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsOpenQuotesHeaders_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged parts quotes.
            return Response;
        }
        /// <summary>
        /// Open rental quotes via GetRentalOpenQuotes, merging rentalOpenQuotes rows.
        /// </summary>
        public GetRentalOpenQuotesResponseType GetRentalOpenQuotesHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalOpenQuotesHeaders_CustomerZensaTra");
            // Only customer code, paging and companies are logged.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine +  "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            GetRentalOpenQuotesResponseType Response = null;
            try
            {
                // Substring test for companylist[0].
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string quoteheaders_str = "";
                    if (ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[0]] != null)
                        quoteheaders_str = ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[0]].ToString();
                    else
                        quoteheaders_str = ConfigurationManager.AppSettings["ESAOpenQuotesHeader"].ToString();
                    // The first company's endpoint; the loop moves it per company.
                    quoteheadersservice.Url = quoteheaders_str;

                    MELNELIN.eSales.ZensaTra.QuoteHeaders.ActivationType company = new MELNELIN.eSales.ZensaTra.QuoteHeaders.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Attached once; the loop mutates its company number.
                    quoteheadersservice.Activation = company;
                    GetRentalOpenQuotesRequestType GetRentalOpenQuotesRequest = new GetRentalOpenQuotesRequestType();
                    GetRentalOpenQuotesRequestTypeControlArea GetRentalOpenQuotesRequestTypeControlArea = new GetRentalOpenQuotesRequestTypeControlArea();
                    GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[] GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader = new GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[1];

                    GetRentalOpenQuotesRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.QuoteHeaders.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Endpoint for company i.
                        quoteheadersservice.Url = ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOpenQuotesHeader"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[0] = new GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader();
                        GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[0].company = companylist[i];
                        GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[0].businessPartner = customercode;
                        GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[0].pageStart = pagestart;
                        GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[0].rowCount = rowcount;
                        GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[0].sortBy = sortby;
                        GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[0].sortDirection = sortdirection;
                        // Quote number and dates are copied unchanged.
                        GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[0].salesQuoteNo= quotenumber;
                        GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[0].quotationDate= quotationdate;
                        GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[0].quotationExpiryDate = quotationexpdate;
                        GetRentalOpenQuotesRequest.ControlArea = GetRentalOpenQuotesRequestTypeControlArea;
                        GetRentalOpenQuotesRequest.DataArea = GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        GetRentalOpenQuotesResponseType reply = quoteheadersservice.GetRentalOpenQuotes(GetRentalOpenQuotesRequest);
                        // The first non-empty reply is kept.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later rental quotes are merged in.
                            Response.DataArea[0].rentalOpenQuotes = ReplyRows.Join(Response.DataArea[0].rentalOpenQuotes, reply.DataArea[0].rentalOpenQuotes);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Traced and rethrown.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalOpenQuotesHeaders_CustomerZensaTra");
            // Null when the first company is not in CompanyList; otherwise the merged rental
            // quotes.
            return Response;
        }
        /// <summary>
        /// Open service quotes via GetServiceOpenQuotes, merging serviceOpenQuotes rows.
        /// </summary>
        public GetServiceOpenQuotesResponseType GetServiceOpenQuotesHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetServiceOpenQuotesHeaders_CustomerZensaTra");
            // The filters are not traced.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            GetServiceOpenQuotesResponseType Response = null;
            try
            {
                // Substring test on the first company.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string quoteheaders_str = "";
                    if (ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[0]] != null)
                        quoteheaders_str = ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[0]].ToString();
                    else
                        quoteheaders_str = ConfigurationManager.AppSettings["ESAOpenQuotesHeader"].ToString();
                    // The first company's endpoint, reassigned per pass.
                    quoteheadersservice.Url = quoteheaders_str;

                    MELNELIN.eSales.ZensaTra.QuoteHeaders.ActivationType company = new MELNELIN.eSales.ZensaTra.QuoteHeaders.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // One activation object for the whole call.
                    quoteheadersservice.Activation = company;
                    GetServiceOpenQuotesRequestType GetServiceOpenQuotesRequest = new GetServiceOpenQuotesRequestType();
                    GetServiceOpenQuotesRequestTypeControlArea GetServiceOpenQuotesRequestTypeControlArea = new GetServiceOpenQuotesRequestTypeControlArea();
                    GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[] GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader = new GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[1];

                    GetServiceOpenQuotesRequestTypeControlArea.processingScope = MELNELIN.eSales.ZensaTra.QuoteHeaders.processingScope.request;
                    // The endpoint, the activation and the row's company follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Per-company endpoint or the shared fallback.
                        quoteheadersservice.Url = ConfigurationManager.AppSettings["ESAOpenQuotesHeader_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOpenQuotesHeader"];
                        company.company = Convert.ToInt32(companylist[i]);
                        GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[0] = new GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader();
                        GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[0].company = companylist[i];
                        GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[0].businessPartner = customercode;
                        GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[0].pageStart = pagestart;
                        GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[0].rowCount = rowcount;
                        GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[0].sortBy = sortby;
                        GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[0].sortDirection = sortdirection;
                        // The same quote filters go to each company.
                        GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[0].salesQuoteNo = quotenumber;
                        GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[0].quotationDate = quotationdate;
                        GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[0].quotationExpiryDate = quotationexpdate;
                        GetServiceOpenQuotesRequest.ControlArea = GetServiceOpenQuotesRequestTypeControlArea;
                        GetServiceOpenQuotesRequest.DataArea = GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        GetServiceOpenQuotesResponseType reply = quoteheadersservice.GetServiceOpenQuotes(GetServiceOpenQuotesRequest);
                        // An empty earlier reply is replaced by the next.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later service quotes join the first data row.
                            Response.DataArea[0].serviceOpenQuotes = ReplyRows.Join(Response.DataArea[0].serviceOpenQuotes, reply.DataArea[0].serviceOpenQuotes);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Message-only trace, then rethrow.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetServiceOpenQuotesHeaders_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged service quotes.
            return Response;
        }
        #endregion

        #region QuoteLines       
        //This method is responsible for getting the list of Equipment quote lines
        public GetEquipmentQuoteLinesResponseType GetEquipmentQuoteLines(string quotenumber, long pagestart, long rowcount, string sortby, string sortdirection, string unitnumber, string model, List<string> companylist)
        {
            // Uses the quote-lines client with keys "ESAQuoteLines_" plus each company, or
            // "ESAQuoteLines". Rows use companyNumber, like the order-line lookups, and filter by
            // model and unit number. Returns null when the first company is not in CompanyList.
            TraceUtils.TraceMethodEntry("GetEquipmentQuoteLines_CustomerZensaTra");
            // Traces quote number, paging and companies before the try; model and unit number are
            // not logged.
            TraceUtils.TraceInformation("Parameters - quotenumber:" + quotenumber + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine +"companylist:" + string.Join(",", companylist));
            GetEquipmentQuoteLinesResponseType Response = null;
            try
            {
                // An empty companylist fails here inside the try and is traced.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string quotelinestr = "";
                    if (ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[0]] != null)
                        quotelinestr = ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[0]].ToString();
                    else
                        quotelinestr = ConfigurationManager.AppSettings["ESAQuoteLines"].ToString();
                    // The first company's endpoint; reset per company in the loop.
                    quotelinesservice.Url = quotelinestr;

                    MELNELIN.eSales.ZensaTra.QuoteLines.ActivationType company = new MELNELIN.eSales.ZensaTra.QuoteLines.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Attached once; the loop changes only its company number.
                    quotelinesservice.Activation = company;

                    GetEquipmentQuoteLinesRequestType EquipmentQuoteRequest = new GetEquipmentQuoteLinesRequestType();
                    GetEquipmentQuoteLinesRequestTypeControlArea EquipmentQuoteReqControlArea = new GetEquipmentQuoteLinesRequestTypeControlArea();
                    GetEquipmentQuoteLinesRequestTypeESAQuoteLines[] EquipmentQuoteReqDataArea = new GetEquipmentQuoteLinesRequestTypeESAQuoteLines[1];

                    EquipmentQuoteReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.QuoteLines.processingScope.request;
                    // The endpoint, the activation and the row's companyNumber follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // ESAQuoteLines_ plus the code, else ESAQuoteLines, else null.
                        quotelinesservice.Url = ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAQuoteLines"];
                        company.company = Convert.ToInt32(companylist[i]);
                        EquipmentQuoteReqDataArea[0] = new GetEquipmentQuoteLinesRequestTypeESAQuoteLines();
                        // The company code goes into companyNumber as text, while the activation
                        // receives its Int32 form.
                        EquipmentQuoteReqDataArea[0].companyNumber = companylist[i];
                        EquipmentQuoteReqDataArea[0].pageStart = pagestart;
                        EquipmentQuoteReqDataArea[0].rowCount = rowcount;
                        EquipmentQuoteReqDataArea[0].sortBy = sortby;
                        EquipmentQuoteReqDataArea[0].sortDirection = sortdirection;
                        // quotenumber is sent unchanged to every company, so each company is asked
                        // for a quote with that number.
                        EquipmentQuoteReqDataArea[0].quoteNumber = quotenumber;
                        EquipmentQuoteReqDataArea[0].model = model;
                        EquipmentQuoteReqDataArea[0].unitNumber = unitnumber;

                        EquipmentQuoteRequest.ControlArea = EquipmentQuoteReqControlArea;
                        EquipmentQuoteRequest.DataArea = EquipmentQuoteReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        GetEquipmentQuoteLinesResponseType reply = quotelinesservice.GetEquipmentQuoteLines(EquipmentQuoteRequest);
                        // The first reply with a non-empty DataArea is kept.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Equipment quote lines from later companies join the kept reply.
                            Response.DataArea[0].equipmentQuoteLine = ReplyRows.Join(Response.DataArea[0].equipmentQuoteLine, reply.DataArea[0].equipmentQuoteLine);
                            // Totals sum: 4 and 1 give 5.
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Traced by message and rethrown.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentQuoteLines_CustomerZensaTra");
            // Null when the first company fails the CompanyList test; otherwise the merged
            // equipment quote lines.
            return Response;
        }     
        /// <summary>
        /// Parts quote lines filtered by item code, sent through GetPartsQuoteLines and merged into
        /// partQuoteLine.
        /// </summary>
        public GetPartsQuoteLinesResponseType GetPartsQuoteLines(string quotenumber, long pagestart, long rowcount, string sortby, string sortdirection, string itemcode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsQuoteLines_CustomerZensaTra");
            // The item code is not traced.
            TraceUtils.TraceInformation("Parameters - quotenumber:" + quotenumber + Environment.NewLine + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            GetPartsQuoteLinesResponseType Response = null;
            try
            {
                // Substring test for the first company only.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string quotelinestr = "";
                    if (ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[0]] != null)
                        quotelinestr = ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[0]].ToString();
                    else
                        quotelinestr = ConfigurationManager.AppSettings["ESAQuoteLines"].ToString();
                    // The first company's endpoint, replaced per pass.
                    quotelinesservice.Url = quotelinestr;

                    MELNELIN.eSales.ZensaTra.QuoteLines.ActivationType company = new MELNELIN.eSales.ZensaTra.QuoteLines.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // One activation per call; its company number follows the loop.
                    quotelinesservice.Activation = company;


                    GetPartsQuoteLinesRequestType PartsQuoteRequest = new GetPartsQuoteLinesRequestType();
                    GetPartsQuoteLinesRequestTypeControlArea PartsQuoteReqControlArea = new GetPartsQuoteLinesRequestTypeControlArea();
                    GetPartsQuoteLinesRequestTypeESAQuoteLines[] PartsQuoteReqDataArea = new GetPartsQuoteLinesRequestTypeESAQuoteLines[1];

                    PartsQuoteReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.QuoteLines.processingScope.request;
                    // The endpoint, the activation and the row's companyNumber follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Per-company endpoint with fallback.
                        quotelinesservice.Url = ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAQuoteLines"];
                        company.company = Convert.ToInt32(companylist[i]);
                        PartsQuoteReqDataArea[0] = new GetPartsQuoteLinesRequestTypeESAQuoteLines();
                        PartsQuoteReqDataArea[0].companyNumber = companylist[i];
                        PartsQuoteReqDataArea[0].pageStart = pagestart;
                        PartsQuoteReqDataArea[0].rowCount = rowcount;
                        PartsQuoteReqDataArea[0].sortBy = sortby;
                        PartsQuoteReqDataArea[0].sortDirection = sortdirection;
                        PartsQuoteReqDataArea[0].quoteNumber = quotenumber;
                        // itemcode is copied as received.
                        PartsQuoteReqDataArea[0].itemCode = itemcode;

                        PartsQuoteRequest.ControlArea = PartsQuoteReqControlArea;
                        PartsQuoteRequest.DataArea = PartsQuoteReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        GetPartsQuoteLinesResponseType reply = quotelinesservice.GetPartsQuoteLines(PartsQuoteRequest);
                        // A single-company list returns that reply unchanged.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later part quote lines join the first data row.
                            Response.DataArea[0].partQuoteLine = ReplyRows.Join(Response.DataArea[0].partQuoteLine, reply.DataArea[0].partQuoteLine);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Message-only trace, then rethrow.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsQuoteLines_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged part quote lines.
            return Response;
        }
        //This method is responsible for getting the list of rental quote lines
        public GetRentalQuoteLinesResponseType GetRentalQuoteLines(string quotenumber, long pagestart, long rowcount, string sortby, string sortdirection, string unitnumber, string model, List<string> companylist)
        {
            // Rental quote lines through GetRentalQuoteLines, filtered by model and unit number;
            // unitnumber comes before model in the signature.
            TraceUtils.TraceMethodEntry("GetRentalQuoteLines_CustomerZensaTra");

            // Logs quote number, paging and companies only.
            TraceUtils.TraceInformation("Parameters - quotenumber:" + quotenumber + Environment.NewLine + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            GetRentalQuoteLinesResponseType Response = null;
            try
            {
                // Substring test on the first company.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string quotelinestr = "";
                    if (ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[0]] != null)
                        quotelinestr = ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[0]].ToString();
                    else
                        quotelinestr = ConfigurationManager.AppSettings["ESAQuoteLines"].ToString();
                    // The first company's endpoint; reassigned per company.
                    quotelinesservice.Url = quotelinestr;

                    MELNELIN.eSales.ZensaTra.QuoteLines.ActivationType company = new MELNELIN.eSales.ZensaTra.QuoteLines.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // Attached once; mutated per pass.
                    quotelinesservice.Activation = company;


                    GetRentalQuoteLinesRequestType RentalQuoteRequest = new GetRentalQuoteLinesRequestType();
                    GetRentalQuoteLinesRequestTypeControlArea RentalQuoteReqControlArea = new GetRentalQuoteLinesRequestTypeControlArea();
                    GetRentalQuoteLinesRequestTypeESAQuoteLines[] RentalQuoteReqDataArea = new GetRentalQuoteLinesRequestTypeESAQuoteLines[1];

                    RentalQuoteReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.QuoteLines.processingScope.request;
                    // The endpoint, the activation and the row's companyNumber follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Endpoint for company i, or the shared one.
                        quotelinesservice.Url = ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAQuoteLines"];
                        company.company = Convert.ToInt32(companylist[i]);
                        RentalQuoteReqDataArea[0] = new GetRentalQuoteLinesRequestTypeESAQuoteLines();
                        RentalQuoteReqDataArea[0].companyNumber = companylist[i];
                        RentalQuoteReqDataArea[0].pageStart = pagestart;
                        RentalQuoteReqDataArea[0].rowCount = rowcount;
                        RentalQuoteReqDataArea[0].sortBy = sortby;
                        RentalQuoteReqDataArea[0].sortDirection = sortdirection;
                        RentalQuoteReqDataArea[0].quoteNumber = quotenumber;
                        // Model and unit number are sent unchanged to every company.
                        RentalQuoteReqDataArea[0].model = model;
                        RentalQuoteReqDataArea[0].unitNumber = unitnumber;
                        RentalQuoteRequest.ControlArea = RentalQuoteReqControlArea;
                        RentalQuoteRequest.DataArea = RentalQuoteReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        GetRentalQuoteLinesResponseType reply = quotelinesservice.GetRentalQuoteLines(RentalQuoteRequest);
                        // The first non-empty reply is kept.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later rental quote lines are merged in.
                            Response.DataArea[0].rentalQuoteLine = ReplyRows.Join(Response.DataArea[0].rentalQuoteLine, reply.DataArea[0].rentalQuoteLine);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Traced and rethrown.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalQuoteLines_CustomerZensaTra");
            // Null when the first company is not in CompanyList; otherwise the merged rental quote
            // lines.
            return Response;
        }
        /// <summary>
        /// Service quote lines through GetServiceQuoteLines, with the same filters and parameter
        /// order as the rental quote lines lookup.
        /// </summary>
        public GetServiceQuoteLinesResponseType GetServiceQuoteLines(string quotenumber, long pagestart, long rowcount, string sortby, string sortdirection, string unitnumber, string model, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetServiceQuoteLines_CustomerZensaTra");
            // Model and unit number are not traced.
            TraceUtils.TraceInformation("Parameters - quotenumber:" + quotenumber + Environment.NewLine + "pagestart:" + pagestart + Environment.NewLine + "rowcount:" + rowcount + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            GetServiceQuoteLinesResponseType Response = null;
            try
            {
                // Substring test for companylist[0].
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    string quotelinestr = "";

                    // The first company's own key wins; NullReferenceException follows when
                    // neither key exists.
                    if (ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[0]] != null)
                        quotelinestr = ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[0]].ToString();
                    else
                        quotelinestr = ConfigurationManager.AppSettings["ESAQuoteLines"].ToString();

                    // The first company's endpoint, replaced per pass.
                    quotelinesservice.Url = quotelinestr;

                    MELNELIN.eSales.ZensaTra.QuoteLines.ActivationType company = new MELNELIN.eSales.ZensaTra.QuoteLines.ActivationType();
                    company.company = Convert.ToInt32(companylist[0]);
                    company.companySpecified = true;
                    // One activation per call, updated per company.
                    quotelinesservice.Activation = company;



                    GetServiceQuoteLinesRequestType ServiceQuoteRequest = new GetServiceQuoteLinesRequestType();
                    GetServiceQuoteLinesRequestTypeControlArea ServiceQuoteReqControlArea = new GetServiceQuoteLinesRequestTypeControlArea();
                    GetServiceQuoteLinesRequestTypeESAQuoteLines[] ServiceQuoteReqDataArea = new GetServiceQuoteLinesRequestTypeESAQuoteLines[1];

                    ServiceQuoteReqControlArea.processingScope = MELNELIN.eSales.ZensaTra.QuoteLines.processingScope.request;
                    // The endpoint, the activation and the row's companyNumber follow i.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        // Per-company endpoint with fallback.
                        quotelinesservice.Url = ConfigurationManager.AppSettings["ESAQuoteLines_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAQuoteLines"];
                        company.company = Convert.ToInt32(companylist[i]);
                        ServiceQuoteReqDataArea[0] = new GetServiceQuoteLinesRequestTypeESAQuoteLines();
                        ServiceQuoteReqDataArea[0].companyNumber = companylist[i];
                        ServiceQuoteReqDataArea[0].pageStart = pagestart;
                        ServiceQuoteReqDataArea[0].rowCount = rowcount;
                        ServiceQuoteReqDataArea[0].sortBy = sortby;

                        ServiceQuoteReqDataArea[0].sortDirection = sortdirection;
                        ServiceQuoteReqDataArea[0].quoteNumber = quotenumber;
                        // The same model and unit number go to each company.
                        ServiceQuoteReqDataArea[0].model = model;
                        ServiceQuoteReqDataArea[0].unitNumber = unitnumber;
                        ServiceQuoteRequest.ControlArea = ServiceQuoteReqControlArea;
                        ServiceQuoteRequest.DataArea = ServiceQuoteReqDataArea;
                        // The first reply is kept, and each later company's rows and record count
                        // are added to its first data area row, the one callers read.
                        GetServiceQuoteLinesResponseType reply = quotelinesservice.GetServiceQuoteLines(ServiceQuoteRequest);
                        // An empty earlier reply is replaced.
                        if (Response == null || Response.DataArea == null || Response.DataArea.Length == 0)
                            Response = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            // Later service quote lines join the first data row.
                            Response.DataArea[0].serviceQuoteLine = ReplyRows.Join(Response.DataArea[0].serviceQuoteLine, reply.DataArea[0].serviceQuoteLine);
                            Response.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                // Message-only trace, then rethrow.
                throw;
            }
            TraceUtils.TraceMethodExit("GetServiceQuoteLines_CustomerZensaTra");
            // Null when the CompanyList test fails; otherwise the merged service quote lines.
            return Response;
        }
        #endregion
    }
}
