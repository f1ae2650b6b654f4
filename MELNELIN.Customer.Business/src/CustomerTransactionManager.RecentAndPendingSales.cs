/*
 * Fetches a customer's recent parts, rental and service sales and its pending equipment and parts
 * sales, and returns each as a list of entity objects. Every method reads the CYRANIAIntegration
 * app setting to choose its source. When the setting is true, the method calls the remote
 * order-history client, which does the paging, sorting, filtering and date window, and copies the
 * first data area into entities. Otherwise it loads whole order sets from the local data layer and
 * applies the recent-days window or the pending-status rules in memory. The remote client, the
 * data object and the duration value are instance members shared by these methods: the clients are
 * created on first use and then reused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.Customer.Data;
using MELNELIN.eSales.ZensaTra;
using MELNELIN.User.Business;
using MELNELIN.eSales.Entities;

namespace MELNELIN.Customer.Business
{
    /// <summary>
    /// This class is used to handle the Customer Transactions such as Recent Sales, Pending Sales, Sales History.
    /// </summary>
    public partial class CustomerTransactionManager
    {
        #region GetPartsRecentSales Method
        /// <summary>
        /// This is used to get the Recent Parts Sales of a particular customer
        /// </summary>
        /// <param name="customercode">Customer Code whose Recent Sales needs to be retreived.</param>
        /// <returns> Returns Parts Sales Records of a particular customer</returns>
        public List<PartsSales> GetPartsRecentSales(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber,
                                                       string orderdate, string status, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsRecentSales_CustomerTransactionManager");
            // The company list is joined before the try block, so a null companylist throws
            // ArgumentNullException without passing through the TraceError handler below.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine 
                                         + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // The list is created before any branch, so every call that does not throw returns a
            // non-null list, which is empty when nothing matches.
            List<PartsSales> lstpartsRecentsales = new List<PartsSales>();
            PartsSales partsSales = null;
            DataSet dsResult = null;
            // The config manager is rebuilt on every call, and RecentSalesDays is stored in the
            // instance field duration, which both branches read later in this call. This runs
            // outside the try, so a configuration failure is not traced by the catch block.
            appconfigmangr = new ApplicationConfigManager();
            duration = Convert.ToInt32(appconfigmangr.GetApplicationConfig().RecentSalesDays);
            try
            {

                // A missing or empty CYRANIAIntegration setting converts to false and selects the
                // local database. Any other non-boolean text throws a FormatException.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    // The remote client is created only on first use and is kept on the instance,
                    // so later calls to any of these methods on the same manager reuse it.
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    int count = 0;
                    // The search arguments and duration go through unchanged, so the service
                    // applies paging, sorting, the order number, date and status filters, and the
                    // recent-days window. No filtering is done on this side.
                    MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentPartsSalesOrderResponseType cyraniaResponse = CustZensaTra.GetRecentSalesPartsOrderHeaders(customercode,
                        pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, duration, companylist);

                    //Check if Reponse from CYRANIA is not null and Data Area exists with atleast one record.
                    if (cyraniaResponse != null && cyraniaResponse.DataArea != null && cyraniaResponse.DataArea.Length > 0
                        && cyraniaResponse.DataArea[0].partsSalesOrder != null)
                    {
                        //Create New List to store the Data area values
                        lstpartsRecentsales = new List<PartsSales>();
                        // Only DataArea[0] is read; any later elements in the response are
                        // ignored.
                        count = cyraniaResponse.DataArea[0].partsSalesOrder.Length;

                        for (int index = 0; index < count; index++)
                        {
                            //Create new Object
                            partsSales = new PartsSales();
                            //Get Required values from CYRANIA response 
                            partsSales.OrderNo = cyraniaResponse.DataArea[0].partsSalesOrder[index].orderNo;
                            // The remote office value is stored in EquipmentOffice, the same
                            // property the local branch fills from the SalesOffice column.
                            partsSales.EquipmentOffice = cyraniaResponse.DataArea[0].partsSalesOrder[index].office;
                            // A null or empty date string gives a null OrderDate instead of an
                            // exception. Non-empty text is parsed by Convert.ToDateTime with the
                            // current culture, and unparseable text throws FormatException, which
                            // the catch block traces and rethrows.
                            if (cyraniaResponse.DataArea[0].partsSalesOrder[index].orderDate != null
                                     && cyraniaResponse.DataArea[0].partsSalesOrder[index].orderDate != string.Empty)
                                partsSales.OrderDate = Convert.ToDateTime(cyraniaResponse.DataArea[0].partsSalesOrder[index].orderDate);
                            else
                                partsSales.OrderDate = null;
                            if (cyraniaResponse.DataArea[0].partsSalesOrder[index].deliveryDate != null
                                     && cyraniaResponse.DataArea[0].partsSalesOrder[index].deliveryDate != string.Empty)
                                partsSales.DeliveryDate = Convert.ToDateTime(cyraniaResponse.DataArea[0].partsSalesOrder[index].deliveryDate);
                            else
                                partsSales.DeliveryDate = null;
                            // Amount, tax and total are each converted separately. Total is read
                            // from the response and is not computed here as amount plus tax.
                            partsSales.Amount = Convert.ToDouble(cyraniaResponse.DataArea[0].partsSalesOrder[index].amount);
                            partsSales.Tax = Convert.ToDouble(cyraniaResponse.DataArea[0].partsSalesOrder[index].tax);
                            partsSales.Total = Convert.ToDouble(cyraniaResponse.DataArea[0].partsSalesOrder[index].total);
                            partsSales.Status = cyraniaResponse.DataArea[0].partsSalesOrder[index].status;
                            partsSales.Currency = cyraniaResponse.DataArea[0].partsSalesOrder[index].currency;
                            // The same response-level count from DataArea[0] is copied onto every
                            // item, so a caller can read the overall record count from any
                            // element. It is not taken from the loop count.
                            partsSales.TotalRecords = Convert.ToDouble(cyraniaResponse.DataArea[0].totalRecords);
                            //Add the object to List
                            lstpartsRecentsales.Add(partsSales);
                        }
                    }
                    
                }
                else
                {
                    // Intializing parts repository
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    //Calling Data access method for Getting Parts Recent Sales
                    dsResult = CustData.GetPartsOrderHistory(customercode, companylist);
                    //If there are Rows for parts Recent Sales then
                    if (dsResult != null && dsResult.Tables.Count > 0)
                    {
                        // The local branch ignores pagestart, rowcount, sortby, sortdirection,
                        // ordernumber, orderdate and status. It loads every order for the customer
                        // and companies and keeps rows whose age in whole days falls between 0 and
                        // duration. Convert.ToInt32 rounds half to even: with duration 30, an age
                        // of 30.6 days becomes 31 and is dropped, 30.5 becomes 30 and is kept, and
                        // an order dated ten hours ahead gives -0.42, which becomes 0 and is kept.
                        for (int index = 0; index < dsResult.Tables[0].Rows.Count; index++)
                        {
                            //Finding the number of days from now to display in the Recent Sales screen
                            int days = Convert.ToInt32(System.DateTime.Now.Subtract(Convert.ToDateTime(dsResult.Tables[0].Rows[index]["OrderDate"].ToString())).TotalDays);
                            //If the Number of days is between 0 and duration then it is a recent one so add to the collections.
                            if (days >= 0 && (days <= duration))
                            {
                                //Assign rows to the Parts Sales Object
                                partsSales = new PartsSales();
                                // Cells are read by column name through ToString. A DBNull cell
                                // becomes an empty string, so an empty DeliveryDate or numeric
                                // cell makes Convert throw FormatException, and the whole call
                                // fails instead of skipping the row.
                                partsSales.OrderNo = dsResult.Tables[0].Rows[index]["SalesOrderNo"].ToString();
                                partsSales.EquipmentOffice = dsResult.Tables[0].Rows[index]["SalesOffice"].ToString();
                                // OrderDate is parsed a second time from the same cell that the
                                // age check already parsed.
                                partsSales.OrderDate = Convert.ToDateTime(dsResult.Tables[0].Rows[index]["OrderDate"].ToString());
                                partsSales.DeliveryDate = Convert.ToDateTime(dsResult.Tables[0].Rows[index]["DeliveryDate"].ToString());
                                partsSales.Amount = Convert.ToDouble(dsResult.Tables[0].Rows[index]["Amount"].ToString());
                                partsSales.Tax = Convert.ToDouble(dsResult.Tables[0].Rows[index]["Tax"].ToString());
                                partsSales.Total = Convert.ToDouble(dsResult.Tables[0].Rows[index]["Total"].ToString());
                                // Currency and TotalRecords are not set on this branch, so they
                                // keep the defaults of the entity. The Contains check right after
                                // this skips duplicates only as far as the Equals of PartsSales
                                // defines equality.
                                partsSales.Status = dsResult.Tables[0].Rows[index]["Status"].ToString();
                                //Adds Parts Sales objects to PartsRecentSales List
                                if (!lstpartsRecentsales.Contains(partsSales))
                                    lstpartsRecentsales.Add(partsSales);
                            }

                        }
                    } 
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is traced. The bare throw keeps the original stack
                // trace, and the exit trace below is skipped on failure.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsRecentSales_CustomerTransactionManager");
            // On the remote path this is the list rebuilt from the response. On the local path it
            // is the filtered list. Both are empty if the source had nothing usable.
            return lstpartsRecentsales;
        }
        /// <summary>
        /// This is used to get the Recent Rental Sales of a particular customer
        /// </summary>
        /// <param name="customercode">Customer Code whose Recent Sales needs to be retreived.</param>
        /// <returns> Returns Rental Sales Records of a particular customer</returns>
        public List<RentalSales> GetRentalRecentSales(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber,
                                                       string orderdate, string status, List<string> companylist)
        {
            // Follows the same pattern as the parts method, but maps rental contracts, whose dates
            // are planned start and end dates rather than order and delivery dates.
            TraceUtils.TraceMethodEntry("GetRentalRecentSales_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                                         + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<RentalSales> lstRentalRecentsales = new List<RentalSales>();
            RentalSales rentalSales = null;
            DataSet dsResult = null;
            // Overwrites the shared duration field with the current RecentSalesDays value before
            // either branch reads it.
            appconfigmangr = new ApplicationConfigManager();
            duration = Convert.ToInt32(appconfigmangr.GetApplicationConfig().RecentSalesDays);
            try
            {
                // The setting is read again on every call, so changing it takes effect on the next
                // call without recreating the manager.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    // Shares the same lazily created remote client field as the other methods.
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    int count = 0;
                    // The remote rental query receives duration, so the recent window is applied
                    // remotely; this branch does no age check.
                    MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentRentalSalesOrderResponseType cyraniaResponse = CustZensaTra.GetRecentSalesRentalOrderHeaders(customercode,
                        pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, duration, companylist);

                    //Check if Reponse from CYRANIA is not null and Data Area exists with atleast one record.
                    if (cyraniaResponse != null && cyraniaResponse.DataArea != null && cyraniaResponse.DataArea.Length > 0
                        && cyraniaResponse.DataArea[0].rentalContract != null)
                    {
                        //Create New List to store the Data area values
                        lstRentalRecentsales = new List<RentalSales>();
                        // A response whose rentalContract array is empty leaves the new list
                        // empty, and the method returns it without error.
                        count = cyraniaResponse.DataArea[0].rentalContract.Length;

                        for (int index = 0; index < count; index++)
                        {
                            // Each contract gets a new entity, so items in the returned list never
                            // share an instance.
                            rentalSales = new RentalSales();
                            //Get Required values from CYRANIA response
                            rentalSales.ContractNo = cyraniaResponse.DataArea[0].rentalContract[index].contractNo;
                            // A contract without a start or end date in the response gets a null
                            // planned date instead of a parse error.
                            if (cyraniaResponse.DataArea[0].rentalContract[index].startDate != null
                                && cyraniaResponse.DataArea[0].rentalContract[index].startDate != string.Empty)
                                rentalSales.PlannedStartDate = Convert.ToDateTime(cyraniaResponse.DataArea[0].rentalContract[index].startDate);
                            else
                                rentalSales.PlannedStartDate = null;
                            if (cyraniaResponse.DataArea[0].rentalContract[index].endDate != null
                                 && cyraniaResponse.DataArea[0].rentalContract[index].endDate != string.Empty)
                                rentalSales.PlannedEndDate = Convert.ToDateTime(cyraniaResponse.DataArea[0].rentalContract[index].endDate);
                            else
                                rentalSales.PlannedEndDate = null;
                            // The remote branch never sets Insurance, while the local branch does,
                            // so Insurance depends on which source served the call.
                            rentalSales.Amount = Convert.ToDouble(cyraniaResponse.DataArea[0].rentalContract[index].amount);
                            rentalSales.Tax = Convert.ToDouble(cyraniaResponse.DataArea[0].rentalContract[index].tax);
                            rentalSales.Total = Convert.ToDouble(cyraniaResponse.DataArea[0].rentalContract[index].total);
                            rentalSales.Status = cyraniaResponse.DataArea[0].rentalContract[index].status;
                            rentalSales.Currency = cyraniaResponse.DataArea[0].rentalContract[index].currency;
                            // The response-level total is repeated on every rental item, as in the
                            // parts method.
                            rentalSales.TotalRecords = Convert.ToDouble(cyraniaResponse.DataArea[0].totalRecords);
                            //Add the object to List
                            lstRentalRecentsales.Add(rentalSales);
                        }
                    }
                    
                }
                else
                {
                    // Intializing customer repository
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    //Calling Data access method for Getting Rental Recent Sales
                    dsResult = CustData.GetRentalOrderHistory(customercode, companylist);
                    //If there are Rows for Rental Recent Sales then
                    if (dsResult != null && dsResult.Tables.Count > 0)
                    {
                        // The age for the window is measured from the OrderDate column, not from
                        // the rental start or end date. A rental that starts inside the window but
                        // was ordered earlier is therefore dropped.
                        for (int index = 0; index < dsResult.Tables[0].Rows.Count; index++)
                        {
                            //Finding the number of days from now to display in the Recent Sales screen
                            int days = Convert.ToInt32((System.DateTime.Now.Subtract(Convert.ToDateTime(dsResult.Tables[0].Rows[index]["OrderDate"].ToString()))).TotalDays);
                            //If the Number of days is between 0 and duration then it is a recent one so add to the collections.
                            if (days >= 0 && (days <= duration))
                            {
                                //Assign rows to the Rental Sales Object
                                rentalSales = new RentalSales();
                                // The contract number comes from RentalContractNo, while the other
                                // local methods use SalesOrderNo.
                                rentalSales.ContractNo = dsResult.Tables[0].Rows[index]["RentalContractNo"].ToString();
                                rentalSales.PlannedStartDate = Convert.ToDateTime(dsResult.Tables[0].Rows[index]["RentalStartDate"].ToString());
                                rentalSales.PlannedEndDate = Convert.ToDateTime(dsResult.Tables[0].Rows[index]["RentalEndDate"].ToString());
                                rentalSales.Insurance = Convert.ToDouble(dsResult.Tables[0].Rows[index]["Insurance"].ToString());
                                rentalSales.Amount = Convert.ToDouble(dsResult.Tables[0].Rows[index]["Amount"].ToString());
                                rentalSales.Tax = Convert.ToDouble(dsResult.Tables[0].Rows[index]["Tax"].ToString());
                                rentalSales.Total = Convert.ToDouble(dsResult.Tables[0].Rows[index]["Total"].ToString());
                                // Status is copied as stored, with no trimming or case change,
                                // unlike the status checks in the pending methods.
                                rentalSales.Status = dsResult.Tables[0].Rows[index]["Status"].ToString();
                                //Adds Rental Sales objects to RentalRecentSales List
                                if (!lstRentalRecentsales.Contains(rentalSales))
                                    lstRentalRecentsales.Add(rentalSales);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is traced and the exception is rethrown unchanged to the caller.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalRecentSales_CustomerTransactionManager");
            // Returns the rental list. When the local branch is used, Currency and TotalRecords
            // are left unset on its items.
            return lstRentalRecentsales;
        }
        /// <summary>
        /// This is used to get the Recent Service Sales of a particular customer
        /// </summary>
        /// <param name="customercode">Customer Code whose Recent Sales needs to be retreived.</param>
        /// <returns> Returns Service Sales Records of a particular customer</returns>
        public List<ServiceSales> GetServiceRecentSales(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber,
                                                       string orderdate, string status, List<string> companylist)
        {
            // Maps service orders, which add model, unit or stock number and service center to the
            // common order fields.
            TraceUtils.TraceMethodEntry("GetServiceRecentSales_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                                         + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<ServiceSales> lstServiceRecentsales = new List<ServiceSales>();
            ServiceSales serviceSales = null;
            DataSet dsResult = null;
            // Refreshes duration from configuration for this call, as the other recent-sales
            // methods do.
            appconfigmangr = new ApplicationConfigManager();
             duration = Convert.ToInt32(appconfigmangr.GetApplicationConfig().RecentSalesDays);
            try
            {
                // A true setting selects the remote service; a false one selects the local data
                // layer.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    int count = 0;
                    // Paging, sorting, filtering and the recent window are all handled by the
                    // remote service for this branch.
                    MELNELIN.eSales.ZensaTra.OrderHistory.GetRecentServiceSalesOrderResponseType cyraniaResponse = CustZensaTra.GetRecentSalesServiceOrderHeaders(customercode,
                        pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, duration, companylist);

                    //Check if Reponse from CYRANIA is not null and Data Area exists with atleast one record.
                    if (cyraniaResponse != null && cyraniaResponse.DataArea != null && cyraniaResponse.DataArea.Length > 0
                        && cyraniaResponse.DataArea[0].serviceSalesOrder != null)
                    {
                        //Create New List to store the Data area values
                        lstServiceRecentsales = new List<ServiceSales>();
                        // The item count comes from the serviceSalesOrder array length, not from
                        // totalRecords, so only the returned page is mapped.
                        count = cyraniaResponse.DataArea[0].serviceSalesOrder.Length;

                        for (int index = 0; index < count; index++)
                        {
                            serviceSales = new ServiceSales();
                            //Get Required values from CYRANIA response 
                            serviceSales.OrderNo = cyraniaResponse.DataArea[0].serviceSalesOrder[index].orderNo;
                            // The service center is copied directly from the response.
                            serviceSales.ServiceCenter = cyraniaResponse.DataArea[0].serviceSalesOrder[index].serviceCenter;
                            if (cyraniaResponse.DataArea[0].serviceSalesOrder[index].orderDate != null
                                && cyraniaResponse.DataArea[0].serviceSalesOrder[index].orderDate != string.Empty)
                                serviceSales.OrderDate = Convert.ToDateTime(cyraniaResponse.DataArea[0].serviceSalesOrder[index].orderDate);
                            else
                                serviceSales.OrderDate = null;
                            if (cyraniaResponse.DataArea[0].serviceSalesOrder[index].promiseDate != null
                                && cyraniaResponse.DataArea[0].serviceSalesOrder[index].promiseDate != string.Empty)
                                serviceSales.PromiseDate = Convert.ToDateTime(cyraniaResponse.DataArea[0].serviceSalesOrder[index].promiseDate);
                            else
                                serviceSales.PromiseDate = null;
                            serviceSales.Amount = Convert.ToDouble(cyraniaResponse.DataArea[0].serviceSalesOrder[index].amount);
                            serviceSales.Tax = Convert.ToDouble(cyraniaResponse.DataArea[0].serviceSalesOrder[index].tax);
                            serviceSales.Total = Convert.ToDouble(cyraniaResponse.DataArea[0].serviceSalesOrder[index].total);
                            // The remote UnitNumber field is stored in StockNo. The local branch
                            // fills the same property from the StockNo column.
                            serviceSales.StockNo = cyraniaResponse.DataArea[0].serviceSalesOrder[index].UnitNumber;
                            serviceSales.Model = cyraniaResponse.DataArea[0].serviceSalesOrder[index].model;
                            serviceSales.Status = cyraniaResponse.DataArea[0].serviceSalesOrder[index].status;
                            serviceSales.Currency = cyraniaResponse.DataArea[0].serviceSalesOrder[index].currency;
                            // Every item carries the same response-level total count.
                            serviceSales.TotalRecords = Convert.ToDouble(cyraniaResponse.DataArea[0].totalRecords);
                            //Add the object to List
                            lstServiceRecentsales.Add(serviceSales);
                        }
                    }
                    
                }
                else
                {
                    // Intializing customer repository
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    //Calling Data access method for Getting Service Recent Sales
                    dsResult = CustData.GetServiceOrderHistory(customercode, companylist);
                    //If there are Rows for Service Recent Sales then
                    if (dsResult != null && dsResult.Tables.Count > 0)
                    {
                        // The same in-memory window as the parts method applies, based on
                        // OrderDate and rounded days.
                        for (int index = 0; index < dsResult.Tables[0].Rows.Count; index++)
                        {
                            //Finding the number of days from now to display in the Recent Sales screen
                            int days = Convert.ToInt32(System.DateTime.Now.Subtract(Convert.ToDateTime(dsResult.Tables[0].Rows[index]["OrderDate"].ToString())).TotalDays);
                            //If the Number of days is between 0 and duration then it is a recent one so add to the collections.
                            if (days >= 0 && (days <= duration))
                            {
                                // PromiseDate is parsed without an empty check, so a row with no
                                // promise date throws FormatException and the whole call fails.
                                serviceSales = new ServiceSales();
                                serviceSales.OrderNo = dsResult.Tables[0].Rows[index]["SalesOrderNo"].ToString();
                                serviceSales.OrderDate = Convert.ToDateTime(dsResult.Tables[0].Rows[index]["OrderDate"].ToString());
                                serviceSales.PromiseDate = Convert.ToDateTime(dsResult.Tables[0].Rows[index]["PromiseDate"].ToString());
                                // Model, service center and stock number are plain string copies,
                                // so DBNull cells become empty strings rather than errors.
                                serviceSales.Model = dsResult.Tables[0].Rows[index]["Model"].ToString();
                                serviceSales.ServiceCenter = dsResult.Tables[0].Rows[index]["ServiceCenter"].ToString();
                                // StockNo here matches what the remote branch fills from
                                // UnitNumber.
                                serviceSales.StockNo = dsResult.Tables[0].Rows[index]["StockNo"].ToString();
                                serviceSales.Amount = Convert.ToDouble(dsResult.Tables[0].Rows[index]["Amount"].ToString());
                                serviceSales.Tax = Convert.ToDouble(dsResult.Tables[0].Rows[index]["Tax"].ToString());
                                serviceSales.Total = Convert.ToDouble(dsResult.Tables[0].Rows[index]["Total"].ToString());
                                // Duplicates are skipped only according to the Equals of
                                // ServiceSales. Currency and TotalRecords stay unset on this
                                // branch.
                                serviceSales.Status = dsResult.Tables[0].Rows[index]["Status"].ToString();
                                //Adds Service Sales objects to ServiceRecentSales List
                                if (!lstServiceRecentsales.Contains(serviceSales))
                                    lstServiceRecentsales.Add(serviceSales);
                            }

                        }
                    } 
                }
            }
            catch (Exception ex)
            {
                // Traces the message and rethrows, keeping the original stack trace.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetServiceRecentSales_CustomerTransactionManager");
            // Returns the service list, which is non-null unless an exception was thrown.
            return lstServiceRecentsales;
        }
        #endregion

        #region GetEquipmentPendingSales Method
        /// <summary>
        /// This is used to get the Pending Equipment Sales of a particular customer
        /// </summary>
        /// <param name="customercode">Customer Code whose Recent Sales needs to be retreived.</param>
        /// <returns> Returns Equipment Pending Sales Records of a particular customer</returns>
        public List<EquipmentSales> GetEquipmentPendingSales(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber,
                                                       string orderdate, string status, List<string> companylist)
        {
            // Pending methods never read or set duration; pending orders are chosen by status,
            // with no date window.
            TraceUtils.TraceMethodEntry("GetEquipmentPendingSales_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                                         + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // An empty list is returned when neither source yields a pending order.
            List<EquipmentSales> lstEquipmentPendingSales = new List<EquipmentSales>();
            EquipmentSales equipmentSales = null;
            DataSet dsResult = null;
            // Holds the normalized status of the current row and is reassigned for every row in
            // the local loop.
            string OrderStatus = string.Empty;
            try
            {
                // The same setting chooses between the remote and local sources.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    int count = 0;
                    // The pending equipment query takes no duration argument, so the service alone
                    // decides which orders count as pending.
                    MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingEquipmentSalesOrderResponseType cyraniaResponse = CustZensaTra.GetEquipPendingSalesOrderHeaders(customercode,
                        pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);

                    //Check if Reponse from CYRANIA is not null and Data Area exists with atleast one record.
                    if (cyraniaResponse != null && cyraniaResponse.DataArea != null && cyraniaResponse.DataArea.Length > 0
                        && cyraniaResponse.DataArea[0].equipmentSalesOrder != null)
                    {
                        //Create New List to store the Data area values
                        lstEquipmentPendingSales = new List<EquipmentSales>();
                        // Only the equipmentSalesOrder array of the first data area is mapped.
                        count = cyraniaResponse.DataArea[0].equipmentSalesOrder.Length;

                        for (int index = 0; index < count; index++)
                        {
                            //Create new Object
                            equipmentSales = new EquipmentSales();
                            //Get Required values from CYRANIA response
                            equipmentSales.OrderNo = cyraniaResponse.DataArea[0].equipmentSalesOrder[index].orderNo;
                            // The remote office value fills EquipmentOffice, matching the
                            // EquipmentOffice column used on the local branch.
                            equipmentSales.EquipmentOffice = cyraniaResponse.DataArea[0].equipmentSalesOrder[index].office;
                            if (cyraniaResponse.DataArea[0].equipmentSalesOrder[index].orderDate != null
                                 && cyraniaResponse.DataArea[0].equipmentSalesOrder[index].orderDate != string.Empty)
                                equipmentSales.OrderDate = Convert.ToDateTime(cyraniaResponse.DataArea[0].equipmentSalesOrder[index].orderDate);
                            else
                                equipmentSales.OrderDate = null;
                            if (cyraniaResponse.DataArea[0].equipmentSalesOrder[index].deliveryDate != null
                                && cyraniaResponse.DataArea[0].equipmentSalesOrder[index].deliveryDate != string.Empty)
                                equipmentSales.DeliveryDate = Convert.ToDateTime(cyraniaResponse.DataArea[0].equipmentSalesOrder[index].deliveryDate);
                            else
                                equipmentSales.DeliveryDate = null;
                            equipmentSales.Amount = Convert.ToDouble(cyraniaResponse.DataArea[0].equipmentSalesOrder[index].amount);
                            equipmentSales.Tax = Convert.ToDouble(cyraniaResponse.DataArea[0].equipmentSalesOrder[index].tax);
                            equipmentSales.Total = Convert.ToDouble(cyraniaResponse.DataArea[0].equipmentSalesOrder[index].total);
                            equipmentSales.Status = cyraniaResponse.DataArea[0].equipmentSalesOrder[index].status;
                            equipmentSales.Currency = cyraniaResponse.DataArea[0].equipmentSalesOrder[index].currency;
                            // TotalRecords is repeated on every item from the response header.
                            equipmentSales.TotalRecords = Convert.ToDouble(cyraniaResponse.DataArea[0].totalRecords);
                            //Add the object to List
                            lstEquipmentPendingSales.Add(equipmentSales);
                        }
                    }
                    
                }
                else
                {

                    // Intializing customer repository
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();

                    //Calling Data access method for Getting Equipment Pending Sales
                    dsResult = CustData.GetEquipmentOrderHistory(customercode, companylist);
                    //If there are Rows for Equipment Pending Sales then
                    if (dsResult != null && dsResult.Tables.Count > 0)
                    {
                        // The local branch ignores the paging, sorting and filter arguments and
                        // checks every equipment order row for the customer and companies.
                        foreach (DataRow row in dsResult.Tables[0].Rows)
                        {
                            // The status is trimmed and lower-cased before comparison, so " Open "
                            // and "PRINTED" both match.
                            OrderStatus = row["Status"].ToString().Trim().ToLower();
                            // Only open and printed orders count as pending; any other status,
                            // including an empty one, is skipped.
                            if (OrderStatus == "open" || OrderStatus == "printed")
                            {
                                equipmentSales = new EquipmentSales();
                                equipmentSales.OrderNo = row["SalesOrderNo"].ToString();
                                equipmentSales.EquipmentOffice = row["EquipmentOffice"].ToString();
                                // OrderDate is parsed without an empty check, so a pending row
                                // with no order date throws and the call fails.
                                equipmentSales.OrderDate = Convert.ToDateTime(row["OrderDate"].ToString());
                                // An empty DeliveryDate becomes null, because orders may not be delivered yet.
                                if (row["DeliveryDate"].ToString() != string.Empty)
                                    equipmentSales.DeliveryDate = Convert.ToDateTime(row["DeliveryDate"].ToString());
                                else
                                    equipmentSales.DeliveryDate = null;
                                equipmentSales.Amount = Convert.ToDouble(row["Amount"].ToString());
                                equipmentSales.Tax = Convert.ToDouble(row["Tax"].ToString());
                                equipmentSales.Total = Convert.ToDouble(row["Total"].ToString());
                                // The stored status keeps its original spacing and case; only the
                                // comparison used the normalized form.
                                equipmentSales.Status = row["Status"].ToString();

                                //Adding EquipmentPendingSales object to EquipmentPendingSales List
                                if (!lstEquipmentPendingSales.Contains(equipmentSales))
                                    lstEquipmentPendingSales.Add(equipmentSales);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is traced and rethrown to the caller unchanged.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentPendingSales_CustomerTransactionManager");
            // Returns the pending equipment orders. On the local branch, Currency and TotalRecords
            // are not set.
            return lstEquipmentPendingSales;
        }
        #endregion 

        #region GetPartsPendingSales Method
        /// <summary>
        /// This is used to get the Pending Parts Sales of a particular customer
        /// </summary>
        /// <param name="customercode">Customer Code whose Recent Sales needs to be retreived.</param>
        /// <returns> Returns Parts Pending Sales Records of a particular customer</returns>
        public List<PartsSales> GetPartsPendingSales(string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber,
                                                       string orderdate, string status, List<string> companylist)
        {
            // On the local branch, pending parts orders are found in two steps: order lines pick
            // the order numbers, then order headers supply the fields.
            TraceUtils.TraceMethodEntry("GetPartsPendingSales_CustomerTransactionManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                                         + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // Starts empty, so a call that finds no pending orders returns an empty list.
            List<PartsSales> lstPartsPendingSales = new List<PartsSales>();
            PartsSales partsSales = null;
            DataSet dsOrderLines = null;
            DataSet dsResult = null;
            // Collects the distinct order numbers that have at least one pending line; it is
            // filled only on the local branch.
            List<string> Orders = new List<string>();
            try
            {
                // The remote and local branches use different rules for what counts as pending.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    int count = 0;
                    // Like the equipment query, the remote pending-parts call passes no duration,
                    // so the service decides which orders are pending.
                    MELNELIN.eSales.ZensaTra.OrderHistory.GetPendingPartsSalesOrderResponseType cyraniaResponse = CustZensaTra.GetPartsPendingSalesOrderHeaders(customercode,
                        pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);

                    //Check if Reponse from CYRANIA is not null and Data Area exists with atleast one record.
                    if (cyraniaResponse != null && cyraniaResponse.DataArea != null && cyraniaResponse.DataArea.Length > 0
                        && cyraniaResponse.DataArea[0].partsSalesOrder != null)
                    {
                        //Create New List to store the Data area values
                        lstPartsPendingSales = new List<PartsSales>();
                        // The count is the length of the returned page array.
                        count = cyraniaResponse.DataArea[0].partsSalesOrder.Length;

                        for (int index = 0; index < count; index++)
                        {
                            //Create new Object
                            partsSales = new PartsSales();
                            //Get Required values from CYRANIA response
                            partsSales.OrderNo = cyraniaResponse.DataArea[0].partsSalesOrder[index].orderNo;
                            // The remote office value fills EquipmentOffice, as in the recent
                            // parts method.
                            partsSales.EquipmentOffice = cyraniaResponse.DataArea[0].partsSalesOrder[index].office;
                            if (cyraniaResponse.DataArea[0].partsSalesOrder[index].orderDate != null
                                  && cyraniaResponse.DataArea[0].partsSalesOrder[index].orderDate != string.Empty)
                                partsSales.OrderDate = Convert.ToDateTime(cyraniaResponse.DataArea[0].partsSalesOrder[index].orderDate);
                            else
                                partsSales.OrderDate = null;
                            if (cyraniaResponse.DataArea[0].partsSalesOrder[index].deliveryDate != null
                                  && cyraniaResponse.DataArea[0].partsSalesOrder[index].deliveryDate != string.Empty)
                                partsSales.DeliveryDate = Convert.ToDateTime(cyraniaResponse.DataArea[0].partsSalesOrder[index].deliveryDate);
                            else
                                partsSales.DeliveryDate = null;
                            partsSales.Amount = Convert.ToDouble(cyraniaResponse.DataArea[0].partsSalesOrder[index].amount);
                            partsSales.Tax = Convert.ToDouble(cyraniaResponse.DataArea[0].partsSalesOrder[index].tax);
                            partsSales.Total = Convert.ToDouble(cyraniaResponse.DataArea[0].partsSalesOrder[index].total);
                            partsSales.Status = cyraniaResponse.DataArea[0].partsSalesOrder[index].status;
                            partsSales.Currency = cyraniaResponse.DataArea[0].partsSalesOrder[index].currency;
                            // The response-level total is copied onto every pending parts item.
                            partsSales.TotalRecords = Convert.ToDouble(cyraniaResponse.DataArea[0].totalRecords);
                            //Add the object to List
                            lstPartsPendingSales.Add(partsSales);
                        }
                    }
                    
                }
                else
                {
                    // Intializing parts repository
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    //Calling Data access method for Getting  Parts Pending Sales Orders
                    dsOrderLines = CustData.GetPartsOrderHistoryLines(customercode);
                    // The order-lines query takes only the customer code, not the company list.
                    // Its result is indexed with no null or table-count check, so a missing result
                    // throws and is traced and rethrown.
                    for (int index = 0; index < dsOrderLines.Tables[0].Rows.Count; index++)
                    {
                        // The line status is trimmed and lower-cased, so the comparisons below are
                        // not affected by case or padding.
                        string strStatus = dsOrderLines.Tables[0].Rows[index]["Status"].ToString().Trim().ToLower();
                        // The order number is kept as stored, because it must match the header's
                        // SalesOrderNo text exactly.
                        string strSalesOrderNo = dsOrderLines.Tables[0].Rows[index]["SalesOrderNo"].ToString();
                        // An order qualifies if any one of its lines is picked, topicked or
                        // backordered. For example, an order with one picked line and one shipped
                        // line is added once.
                        if (!Orders.Contains(strSalesOrderNo) &&
                            (strStatus == "picked" || strStatus == "topicked" || strStatus == "backordered"))
                        {
                            // The Contains check above keeps each order number in Orders once,
                            // however many of its lines qualify.
                            Orders.Add(strSalesOrderNo);
                        }
                    }

                    //Calling Data access method for Getting  Parts Pending Sales Orders
                    dsResult = CustData.GetPartsOrderHistory(customercode, companylist);
                    //If there are Rows for parts Pending Sales then
                    if (dsResult != null && dsResult.Tables.Count > 0)
                    {
                        // The headers are filtered by the company list, so an order with
                        // qualifying lines but a company outside the list is left out.
                        foreach (DataRow order in dsResult.Tables[0].Rows)
                        {
                            // The header's own Status is not checked; membership in Orders alone
                            // makes the order pending.
                            if (Orders.Contains(order["SalesOrderNo"].ToString()))
                            {
                                partsSales = new PartsSales();
                                partsSales.OrderNo = order["SalesOrderNo"].ToString();
                                partsSales.EquipmentOffice = order["SalesOffice"].ToString();
                                // OrderDate is parsed without an empty check, so a missing value
                                // throws.
                                partsSales.OrderDate = Convert.ToDateTime(order["OrderDate"].ToString());
                                // DeliveryDate is required here; an empty cell throws instead of
                                // giving null, unlike the equipment pending method.
                                partsSales.DeliveryDate = Convert.ToDateTime(order["DeliveryDate"].ToString());
                                partsSales.Amount = Convert.ToDouble(order["Amount"].ToString());
                                partsSales.Tax = Convert.ToDouble(order["Tax"].ToString());
                                partsSales.Total = Convert.ToDouble(order["Total"].ToString());
                                // The status shown is the header status, which can differ from the
                                // line statuses that made the order qualify.
                                partsSales.Status = order["Status"].ToString();

                                //Adding Parts Pending Sales objects to PartsPendingSales List
                                if (!lstPartsPendingSales.Contains(partsSales))
                                    lstPartsPendingSales.Add(partsSales);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is traced before the exception is rethrown.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsPendingSales_CustomerTransactionManager");
            // Returns the pending parts orders. On the local branch their order follows the header
            // result, not the order of the lines.
            return lstPartsPendingSales;
        }
        #endregion


    }
}
