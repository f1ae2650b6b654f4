/*
 * Wraps three CYRANIA SOAP services for rental contracts: reading order history headers, reading
 * the lines of one contract, and changing the status of a rental line. Each instance holds one
 * proxy per service. Every call first resolves that proxy's endpoint from app settings, preferring
 * a company-specific key, then sets the company Activation header and sends a request with a
 * single data element. The two read methods log failures and return null. The status update logs
 * failures, also writes them to the performance log with the unit and contract, and then rethrows.
 */
using System;
using MELNELIN.Inspection.Data;
using System.Configuration;
using System.Reflection;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;


namespace MELNELIN.eInspection.ZensaTra
{
    /// <summary>
    /// This class contains CYRANIA Rental Contract related service methods.
    /// </summary>
    public class RentalContract
    {
        /// <summary>
        /// Proxy for the order history service; its Url and Activation are overwritten on every
        /// GetRentalOrderHistoryHeaders call.
        /// </summary>
        private OrderHistory.ESAOrderHistoryService orderhistoryheadersservice;
        private static string className = "RentalContract";
        /// <summary>
        /// Proxy for the contract lines service, reconfigured on every GetRentalContractLines call.
        /// </summary>
        private OrderLines.ESAOrderLinesService orderlinesservice;
        /// <summary>
        /// Proxy for the line status service, reconfigured on every UpdateContractStatusInExtend
        /// call.
        /// </summary>
        private UpdateRentalContractStatus.RentalContractLinesStatusService rentalcontractservice;

        /// <summary>
        /// Creates the three proxies, so each RentalContract instance owns its own set and calls on
        /// one instance share their Url and Activation state.
        /// </summary>
        public RentalContract()
        {
            if (orderhistoryheadersservice == null)
            {
                orderhistoryheadersservice = new OrderHistory.ESAOrderHistoryService();
            }
            if (orderlinesservice == null)
            {
                orderlinesservice = new OrderLines.ESAOrderLinesService();
            }
            if (rentalcontractservice == null)
            {
                rentalcontractservice = new UpdateRentalContractStatus.RentalContractLinesStatusService();
            }
        }

        #region CYRANIA Orderhistory calls
        /// <summary>
        /// Returns the service's rental sales order page for a customer. On any failure it returns
        /// null instead of throwing, so callers must check for null.
        /// </summary>
        public OrderHistory.GetRentalSalesOrderResponseType GetRentalOrderHistoryHeaders(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, string company, string userid)
        {
            OrderHistory.GetRentalSalesOrderResponseType response = null;
            string Method = className + MethodBase.GetCurrentMethod().Name;
            string logString = string.Empty;
            string paramString = string.Empty;
            try
            {
                // Trace entries need both the global switch and a positive per-user check; the
                // performance-log entry in the catch is written regardless.
                bool enableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableLog)
                {
                    logString = "Parameters - customercode:" + customercode + Environment.NewLine + "pagestart:" + pagestart.ToString() + Environment.NewLine + "rowcount:" + rowcount.ToString()
                        + Environment.NewLine + "sortby:" + sortby + Environment.NewLine + "sortdirection:" + sortdirection + Environment.NewLine + "ordernumber:" + ordernumber
                        + Environment.NewLine + "orderdate:" + orderdate + Environment.NewLine + "status:" + status + Environment.NewLine + "company:" + company + Environment.NewLine + "userid:" + userid.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_START, logString, "", "", "");
                }

                // Endpoint lookup falls back from a company key to a shared key: for company "100"
                // it reads "ESAOrderHistory_100" and, if that is absent, "ESAOrderHistory". If
                // neither key exists, ToString on null throws and the method returns null through
                // the catch.
                if (ConfigurationManager.AppSettings["ESAOrderHistory_" + company] != null)
                    orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory_" + company].ToString();
                else
                    orderhistoryheadersservice.Url = ConfigurationManager.AppSettings["ESAOrderHistory"].ToString();

                // A non-numeric company makes Convert.ToInt32 throw here before any request is
                // sent; the catch then logs it and the method returns null.
                OrderHistory.ActivationType act = new OrderHistory.ActivationType();
                act.company = Convert.ToInt32(company);
                act.companySpecified = true;
                orderhistoryheadersservice.Activation = act;
                OrderHistory.GetRentalSalesOrderRequestType requestdocument = new OrderHistory.GetRentalSalesOrderRequestType();
                OrderHistory.GetRentalSalesOrderRequestTypeControlArea cntrlarea = new OrderHistory.GetRentalSalesOrderRequestTypeControlArea();
                OrderHistory.GetRentalSalesOrderRequestTypeESAOrderHistory[] reqheader = new OrderHistory.GetRentalSalesOrderRequestTypeESAOrderHistory[1];
                cntrlarea.processingScope = OrderHistory.processingScope.request;
                reqheader[0] = new OrderHistory.GetRentalSalesOrderRequestTypeESAOrderHistory();
                reqheader[0].company = company;
                reqheader[0].businessPartner = customercode;
                // The request always asks for page 1 with up to 100 rows, whatever pagestart and
                // rowcount hold.
                reqheader[0].pageStart = 1;
                reqheader[0].rowCount = 100;//so that ER accomodates maximum of 100 data - Sprint2 -JMS3-821.
                // Sort field is always sent empty for this service; only the sort direction comes
                // from the caller.
                reqheader[0].sortBy = "";
                reqheader[0].sortDirection = sortdirection;
                reqheader[0].status = status;
                reqheader[0].orderNo = ordernumber;
                reqheader[0].orderDate = orderdate;
                // totalRecords goes out as 0 in the request.
                reqheader[0].totalRecords = 0;
                requestdocument.ControlArea = cntrlarea;
                requestdocument.DataArea = reqheader;
                // The response is returned unexamined; no check is made here on its data or
                // information areas.
                response = orderhistoryheadersservice.GetRentalSalesOrder(requestdocument);


                if (enableLog)
                {
                    LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Builds the parameter text only if tracing skipped it, so the exception entry
                // always lists every input.
                if (logString == string.Empty)
                {
                    logString = "Parameters - customercode:" + customercode + Environment.NewLine + "pagestart:" + pagestart.ToString() + Environment.NewLine + "rowcount:" + rowcount.ToString()
                        + Environment.NewLine + "sortby:" + sortby + Environment.NewLine + "sortdirection:" + sortdirection + Environment.NewLine + "ordernumber:" + ordernumber
                        + Environment.NewLine + "orderdate:" + orderdate + Environment.NewLine + "status:" + status + Environment.NewLine + "company:" + company + Environment.NewLine + "userid:" + userid.ToString() + Environment.NewLine;;

                }
                LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_EXCEPTION, logString, "", ex.Message, ex.StackTrace);
                // Failures are also appended to the transaction performance file; the exception is
                // then swallowed and the null response is returned.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Error in CYRANIA - GetRentalOrderHistoryHeaders, Layer: SERVICE : " + ex.Message + " StackTrace : " + ex.StackTrace, 0);
            }
            // Holds null if the service call did not complete.
            return response;
        }
        #endregion

        #region CYRANIA Orderlines calls
        /// <summary>
        /// Returns the lines of one rental contract, filtered by serial number, line status and
        /// model. Like the history call, it returns null on any failure rather than throwing.
        /// </summary>
        public OrderLines.FetchRentalContractLinesResponseType GetRentalContractLines(string ordernumber, long pagestart, long rowcount, string sortby, string sortdirection, string serialnumber, string linestatus, string model, string company, string userid)
        {
            OrderLines.FetchRentalContractLinesResponseType response = null;
            string Method = className + MethodBase.GetCurrentMethod().Name;
            string logString = string.Empty;
            string paramString = string.Empty;
            try
            {
                bool enableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableLog)
                {
                    logString = "Parameters - ordernumber:" + ordernumber + Environment.NewLine + "pagestart:" + pagestart.ToString() + Environment.NewLine + "rowcount:" + rowcount.ToString()
                        + Environment.NewLine + "sortby:" + sortby + Environment.NewLine + "sortdirection:" + sortdirection + Environment.NewLine + "serialnumber:" + serialnumber
                        + Environment.NewLine + "linestatus:" + linestatus + Environment.NewLine + "model:" + model + Environment.NewLine + "company:" + company + Environment.NewLine + "userid:" + userid.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_START, logString, "", "", "");
                }
                // Same endpoint resolution as the history call, using the "ESAOrderLines_" +
                // company key with "ESAOrderLines" as the fallback.
                if (ConfigurationManager.AppSettings["ESAOrderLines_" + company] != null)
                    orderlinesservice.Url = ConfigurationManager.AppSettings["ESAOrderLines_" + company].ToString();
                else
                    orderlinesservice.Url = ConfigurationManager.AppSettings["ESAOrderLines"].ToString();

                OrderLines.FetchRentalContractLinesRequestType requestdocument = new OrderLines.FetchRentalContractLinesRequestType();
                OrderLines.ActivationType act = new OrderLines.ActivationType();
                act.company = Convert.ToInt32(company);
                act.companySpecified = true;
                orderlinesservice.Activation = act;
                OrderLines.FetchRentalContractLinesRequestTypeControlArea cntrlarea = new OrderLines.FetchRentalContractLinesRequestTypeControlArea();
                OrderLines.FetchRentalContractLinesRequestTypeESAOrderLines[] reqheader = new OrderLines.FetchRentalContractLinesRequestTypeESAOrderLines[1];
                cntrlarea.processingScope = OrderLines.processingScope.request;
                reqheader[0] = new OrderLines.FetchRentalContractLinesRequestTypeESAOrderLines();
                reqheader[0].companyNumber = company;
                reqheader[0].orderNumber = ordernumber;
                // Paging is fixed at page 1 and 100 rows, as in the history request.
                reqheader[0].pageStart = 1;
                reqheader[0].rowCount = 100;
                reqheader[0].serialNumber = serialnumber;
                // Unlike the history request, the caller's sortby value is passed through here.
                reqheader[0].sortBy = sortby;
                reqheader[0].sortDirection = sortdirection;
                reqheader[0].model = model;
                reqheader[0].lineStatus = linestatus;
                requestdocument.ControlArea = cntrlarea;
                requestdocument.DataArea = reqheader;
                // The response is returned as received; any error detail inside it is left for the
                // caller to inspect.
                response = orderlinesservice.FetchRentalContractLines(requestdocument);

                if (enableLog)
                {
                    LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logString == string.Empty)
                {
                    logString = "Parameters - ordernumber:" + ordernumber + Environment.NewLine + "pagestart:" + pagestart.ToString() + Environment.NewLine + "rowcount:" + rowcount.ToString()
                        + Environment.NewLine + "sortby:" + sortby + Environment.NewLine + "sortdirection:" + sortdirection + Environment.NewLine + "serialnumber:" + serialnumber
                        + Environment.NewLine + "linestatus:" + linestatus + Environment.NewLine + "model:" + model + Environment.NewLine + "company:" + company + Environment.NewLine + "userid:" + userid.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_EXCEPTION, logString, "", ex.Message, ex.StackTrace);
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Error in CYRANIA - GetRentalContractLines, Layer: SERVICE : " + ex.Message + " StackTrace : " + ex.StackTrace, 0);

            }
            // Null when the catch ran.
            return response;
        }
        #endregion

        #region CYRANIA UpdateLines Calls

        /// <summary>
        /// Sends one status change for a single unit on a rental contract, with the employee code
        /// and the question and answer data from rentalinfo. Unlike the read methods, it rethrows
        /// failures, so callers see errors instead of a null response.
        /// </summary>
        public UpdateRentalContractStatus.changeStatusOfRentalLinesResponseType UpdateContractStatusInExtend(RentalInfo rentalinfo, string company, string employeecode)
        {
            UpdateRentalContractStatus.changeStatusOfRentalLinesResponseType response = null;
            string Method = className + MethodBase.GetCurrentMethod().Name;
            string logString = string.Empty;
            string paramString = string.Empty;
            try
            {
                // Tracing here is keyed on the employee code instead of a user id.
                bool enableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(employeecode);
                if (enableLog)
                {
                    logString = "Parameters - company:" + company + Environment.NewLine +
                        "employeecode:" + employeecode + Environment.NewLine;
                    LogUtility.AddLogDetails(employeecode, Method, LoggingConstants.MSG_METHOD_START, logString, "", "", "");
                }
                // This start entry is written on every call, whether or not tracing is enabled.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Start Method: CYRANIA -UpdateContractStatusInExtend, Layer: SERVICE : ", 0);
                // Endpoint from "RentalContract_" + company, falling back to "RentalContract"; a
                // missing fallback key throws, and the catch rethrows it.
                if (ConfigurationManager.AppSettings["RentalContract_" + company] != null)
                    rentalcontractservice.Url = ConfigurationManager.AppSettings["RentalContract_" + company].ToString();
                else
                    rentalcontractservice.Url = ConfigurationManager.AppSettings["RentalContract"].ToString();
                UpdateRentalContractStatus.changeStatusOfRentalLinesRequestType reqstatusupdate = new UpdateRentalContractStatus.changeStatusOfRentalLinesRequestType();
                UpdateRentalContractStatus.ActivationType act = new UpdateRentalContractStatus.ActivationType();
                act.company = Convert.ToInt32(company);
                act.companySpecified = true;
                rentalcontractservice.Activation = act;
                UpdateRentalContractStatus.changeStatusOfRentalLinesRequestTypeControlArea cntrlarea = new UpdateRentalContractStatus.changeStatusOfRentalLinesRequestTypeControlArea();
                UpdateRentalContractStatus.changeStatusOfRentalLinesRequestTypeRentalContractLinesStatus[] reqheader = new UpdateRentalContractStatus.changeStatusOfRentalLinesRequestTypeRentalContractLinesStatus[1];
                cntrlarea.processingScope = UpdateRentalContractStatus.processingScope.request;
                reqheader[0] = new UpdateRentalContractStatus.changeStatusOfRentalLinesRequestTypeRentalContractLinesStatus();
                // The line is identified by the unit number and the rental contract number taken
                // from rentalinfo.
                reqheader[0].unit = rentalinfo.UnitNumber;
                reqheader[0].rentContNo = rentalinfo.RentalContractNo;
                reqheader[0].employeeCode = employeecode;
                /* begin changes - sprint 4, Q&A dashboard changes- JMS3-888*/
                if (rentalinfo.RentalQuery != null)
                {
                    // When a rental query is present, its code and text go with the status change.
                    reqheader[0].questionCode = rentalinfo.RentalQuery.QuestionCode;
                    reqheader[0].question = rentalinfo.RentalQuery.Question;
                }
                else
                {
                    // Without a query, empty strings are sent instead of nulls.
                    reqheader[0].questionCode = "";
                    reqheader[0].question = "";
                }
                /* end changes - sprint 4, Q&A dashboard changes- JMS3-888*/
                reqheader[0].answer = rentalinfo.QuestionAnswerStack;
                reqstatusupdate.ControlArea = cntrlarea;
                reqstatusupdate.DataArea = reqheader;
                // A non-numeric company fails earlier at Convert.ToInt32 and never reaches this
                // call.
                response = rentalcontractservice.changeStatusOfRentalLines(reqstatusupdate);
                if (enableLog)
                {
                    LogUtility.AddLogDetails(employeecode, Method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (logString == string.Empty)
                {
                    logString = "Parameters - company:" + company + Environment.NewLine +
                        "employeecode:" + employeecode + Environment.NewLine;
                }
                LogUtility.AddLogDetails(employeecode, Method, LoggingConstants.MSG_METHOD_EXCEPTION, logString, "", ex.Message, ex.StackTrace);
                // The performance entry names the unit and contract, so a failed update can be
                // traced to its line.
                Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "Error in CYRANIA -UpdateContractStatusInExtend, Layer: SERVICE :UnitNo " + rentalinfo.UnitNumber + "Rental Contract No " + rentalinfo.RentalContractNo + "  Message" + ex.Message + " StackTrace : " + ex.StackTrace, 0);
                // A bare throw preserves the original exception and its stack trace for the
                // caller.
                throw;
            }
            // Reached only when the service call returned, so the response is the service's own
            // object.
            return response;
        }

        #endregion
    }
}
