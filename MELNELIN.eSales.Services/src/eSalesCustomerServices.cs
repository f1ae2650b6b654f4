/*
 * Exposes customer lookup, credit, sales, fleet, transaction and alert queries as service
 * operations that check the caller and then forward the request to business-layer managers. In the
 * first five regions, each operation validates the user id and access token through a shared
 * Authentication object and returns null when the check fails. It then creates the manager it
 * needs on first use, keeps it in a field, and passes the request values and company list straight
 * through. The alert operations skip that check: they hand the access token itself to a new
 * CustomerAlertManager on each call. Exceptions are caught, recorded through ExceptionManager
 * together with the WCF request message and target path, and turned into the method's default
 * result instead of a fault. The line-detail operations page with the class-level start and row
 * count fields rather than with caller values.
 */
using System;
using System.Collections.Generic;
using MELNELIN.Customer.Business;
using MELNELIN.eSales.Entities;
using MELNELIN.ExceptionHandler.Business;
using System.ServiceModel;
using System.Collections;
using MELNELIN.User.Business;
namespace MELNELIN.eSales.Services
{
    /// <summary>
    /// Implements ICustomer by delegation. Its only state is a set of helper objects cached in
    /// fields and the two paging defaults, and every operation reads or fills those fields.
    /// </summary>
    public class eSalesCustomerServices : ICustomer
    {
        /// <summary>
        /// Created on the first call to GetCustomerInformation, GetCustomerContacts or
        /// GetSalesReps, whichever comes first. Later calls on the same instance reuse it.
        /// </summary>
        private CustomerInfoManager Customer = null;
        /// <summary>
        /// Created on the first call to FindNearbyCustomers, FindCustomersByContacts,
        /// CustomerAdvancedSearch or FindCustomers, whichever comes first. All four then share it.
        /// </summary>
        private CustomerSearchManager CustomerSearch = null;
        /// <summary>
        /// Shared by the three credit operations (GetAccountInfo, GetCreditLimitByDepartment,
        /// GetCreditInfo) and created by whichever of them runs first.
        /// </summary>
        private CustomerCreditManager CustomerCredit = null;
        /// <summary>
        /// Shared by the four sales operations: yearly sales, payment info, AR aging analysis and
        /// receivables.
        /// </summary>
        private CustomerSalesManager CustomerSales = null;
        /// <summary>
        /// Shared by the fleet operations for sold equipment, rented equipment and warranty
        /// lookups.
        /// </summary>
        private CustomerFleetManager CustomerFleet = null;
        /// <summary>
        /// The most heavily used manager. Every operation in the transaction region, including
        /// quotes, sales, invoices, line details and aging, goes through this one instance.
        /// </summary>
        private CustomerTransactionManager CustomerTransaction = null;
        /// <summary>
        /// Built on the first validating call and then used for every token check on this instance.
        /// The alert operations never touch it.
        /// </summary>
        private Authentication authentication = null;
        /// <summary>
        /// Defaults read only by the line-detail operations, which take no paging arguments, so
        /// those calls always ask for the page starting at 1 with 100 rows. Operations that declare
        /// their own pagestart and rowcount parameters hide these fields and use the caller's
        /// values instead.
        /// </summary>
        private long pagestart = 1, rowcount = 100;

        #region " Customer Information & Search "
        /// <summary>
        /// Web service method to get nearby customers based on user's latitude and longitude values.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <returns></returns>
        public List<CustomerInfo> FindNearbyCustomers(int userid, string accesstoken, string latitude, string longitude, List<string> companylist)
        {
            // Starts as null, so a failed token check, a caught exception and a null result from
            // the manager all reach the caller as null.
            List<CustomerInfo> nearbycustomers = null;
            try
            {
                // The Authentication helper is created only when the field is still empty, so the
                // first validating operation on an instance builds it and the rest reuse it.
                if (authentication == null) authentication = new Authentication();
                // A user id and token pair that does not validate ends the call here with null,
                // before any customer data is requested. The caller gets the same null it would
                // get after an error.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                // This search manager is the one CustomerSearch field shared with the other three
                // search operations, so it may already exist when this line runs.
                if (CustomerSearch == null) CustomerSearch = new CustomerSearchManager();
                // Latitude and longitude stay strings here and go to the manager unparsed,
                // together with the company list. Any conversion or range handling is done in
                // CustomerSearchManager, not in this method.
                nearbycustomers = CustomerSearch.FindNearbyCustomers(latitude, longitude, companylist);
            }
            catch (Exception ex)
            {
                // Captures the full incoming request message as text, so the stored error record
                // shows what the client actually sent with the failing call.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                // Keeps only the path and query of the address the request was sent to, without
                // scheme or host, as the location of the failure.
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                // A new ExceptionManager is created for each failure. SaveException receives the
                // exception, the path, the request text and the caller's user id. The exception is
                // then swallowed, so the client sees a normal reply carrying the default result.
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            // Reached after success and after a caught exception, but not after the early return
            // for a bad token.
            return nearbycustomers;
        }

        /// <summary>
        /// Web service method to get customers matching the search criteria.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="firstname"></param>
        /// <param name="lastname"></param>
        /// <returns></returns>
        public List<CustomerInfo> FindCustomersByContacts(int userid, string accesstoken, string firstname, string lastname, List<string> companylist)
        {
            // Holds null until the manager returns, so the null from a bad token check and the
            // null from a logged exception look the same to the caller.
            List<CustomerInfo> customerlist = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Same validation gate as the other customer operations. Nothing below runs unless
                // the token matches the user id.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerSearch == null) CustomerSearch = new CustomerSearchManager();
                // First and last name are passed as given, including null or empty values. Unlike
                // CustomerAdvancedSearch, this method does no blank-filter stripping before the
                // call.
                customerlist = CustomerSearch.FindCustomersByContact(firstname, lastname, companylist);
            }
            catch (Exception ex)
            {
                // Failure handling matches the other operations: the request text and path are
                // logged with the user id, and null is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return customerlist;
        }
        /// <summary>
        /// Web service method to search customers based on given search strings.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="customercode"></param>
        /// <param name="customername"></param>
        /// <param name="searchkey"></param>
        /// <param name="city"></param>
        /// <param name="zipcode"></param>
        /// <param name="telephone"></param>
        /// <param name="contactname"></param>
        /// <returns></returns>
        public List<CustomerInfo> CustomerAdvancedSearch(int userid, string accesstoken, int pagestart, int rowcount, string customercode, string customername, string searchkey, string city, string zipcode, string telephone, string contactname, List<string> companylist)
        {
            // Null unless the manager call completes. The token check, the filter building and the
            // search all sit inside the try, so a failure at any of them is logged.
            List<CustomerInfo> customerlist = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation happens before the filter table is built, so an unauthorised call
                // costs no search work.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                // Reuses the search manager that the nearby, contact and keyword searches may
                // already have created.
                if (CustomerSearch == null) CustomerSearch = new CustomerSearchManager();

                // Collects only the criteria the caller actually filled in, each under a fixed key
                // name that the manager receives along with the paging values.
                Hashtable parameters = new Hashtable();

                // Each filter is added only when it is neither null nor empty. For example,
                // customername "ABC", city "" and zipcode null give a table with just CustomerName
                // = ABC. If every filter is blank the table is empty, and only paging and the
                // company list shape the search.
                if (customercode != null && customercode != string.Empty) parameters.Add("CustomerCode", customercode);
                if (customername != null && customername != string.Empty) parameters.Add("CustomerName", customername);
                // A value made only of spaces is not empty, so it is still added as a criterion.
                // Only null and "" are skipped.
                if (searchkey != null && searchkey != string.Empty) parameters.Add("SearchKey", searchkey);
                if (city != null && city != string.Empty) parameters.Add("City", city);
                if (zipcode != null && zipcode != string.Empty) parameters.Add("ZipCode", zipcode);
                if (telephone != null && telephone != string.Empty) parameters.Add("Telephone", telephone);
                // Each key can be added at most once because every filter is tested separately, so
                // Hashtable.Add never meets a duplicate key here.
                if (contactname != null && contactname != string.Empty) parameters.Add("ContactName", contactname);

                // pagestart and rowcount here are this method's int parameters, which hide the
                // class fields of the same names, so the caller controls paging.
                customerlist = CustomerSearch.CustomerAdvancedSearch(pagestart, rowcount, parameters, companylist);
            }
            catch (Exception ex)
            {
                // Any failure, whether in authentication, filter building or the search itself,
                // lands here, is logged, and leaves customerlist null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();

                manager.SaveException(ex, url, message, userid);
            }
            return customerlist;
        }
        /// <summary>
        /// Web service method to get the list of Customer info based on the seach key
        /// (This service method overload for backward compatibility with Version 1.0)
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="searchkey"></param>
        /// <returns></returns>
        public List<CustomerInfo> FindCustomers(int userid, string accesstoken, int pagestart, int rowcount, string searchkey, List<string> companylist)
        {
            // Unlike most operations here, the token check runs before the try block. An exception
            // thrown while creating or calling Authentication therefore reaches the caller instead
            // of being logged, while an invalid token still returns null.
            if (authentication == null) authentication = new Authentication();
            if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

            // Declared after the validation gate, since the early return above never needs it.
            List<CustomerInfo> customerlist = null;

            // Only the table building and the search are guarded in this method.
            try
            {
                if (CustomerSearch == null) CustomerSearch = new CustomerSearchManager();

                // Built even when the search string is blank, so the manager always receives a
                // table, possibly empty.
                Hashtable parameters = new Hashtable();
                // The one search string goes under the key FindCustomer. A null or empty string
                // leaves the table empty rather than adding a blank entry.
                if (searchkey != null && searchkey != string.Empty) parameters.Add("FindCustomer", searchkey);
                // Calls the manager's FindCustomers, not CustomerAdvancedSearch, with the caller's
                // own int paging values in place of the class defaults.
                customerlist = CustomerSearch.FindCustomers(pagestart, rowcount, parameters, companylist);
            }
            catch (Exception ex)
            {
                // Same logging path as the other search operations. customerlist stays null if the
                // manager call threw.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return customerlist;
        }
        /// <summary>
        /// Web service method to get the customer information based on the customer code.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        public CustomerInfo GetCustomerInformation(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Single-record result. It stays null when the token fails or an exception is logged.
            CustomerInfo customerinfo = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // The validation here is inside the try, so an exception thrown by Authentication
                // is logged rather than propagated.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                // The CustomerInfoManager field is shared with GetCustomerContacts and
                // GetSalesReps.
                if (Customer == null) Customer = new CustomerInfoManager();
                // Whatever the manager returns for this code and company list, including null, is
                // handed back unchanged.
                customerinfo = Customer.GetCustomerInformation(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Logged with the same request text and path capture used throughout the class.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return customerinfo;
        }
        /// <summary>
        /// Web service method to get the list of customer contacts.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<ContactPersonInfo></returns>
        public List<ContactPersonInfo> GetCustomerContacts(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // As in FindCustomers, validation sits outside the try block: a bad token returns
            // null, but an exception from Authentication is not logged here and goes to the
            // caller.
            if (authentication == null) authentication = new Authentication();
            if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

            // Stays null if the manager call throws.
            List<ContactPersonInfo> contacts = null;
            try
            {
                // Reuses the info manager created by any earlier customer-information call on this
                // instance.
                if (Customer == null) Customer = new CustomerInfoManager();
                // Contacts for the given customer code and company list are returned exactly as
                // the manager produced them.
                contacts = Customer.GetCustomerContacts(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Only the manager call is covered by this handler, since authentication ran
                // before the try.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return contacts;
        }
        /// <summary>
        /// Web service method to get the list of Sales Rep's for a customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<SalesReps></returns>
        public List<SalesReps> GetSalesReps(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Validation runs before the try block, the same arrangement as GetCustomerContacts,
            // so only the manager call is guarded.
            if (authentication == null) authentication = new Authentication();
            if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

            // Null unless the manager returns a list.
            List<SalesReps> salesreps = null;
            try
            {
                if (Customer == null) Customer = new CustomerInfoManager();
                // Sales reps come from the same CustomerInfoManager as the contact and detail
                // lookups, keyed by customer code and company list.
                salesreps = Customer.GetSalesReps(customercode, companylist);
            }
            catch (Exception ex)
            {
                // A failure in the manager is recorded with this caller's user id, and the method
                // then returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return salesreps;
        }
        #endregion

        #region " Customer Credit "
        /// <summary>
        /// Web service method to the get customer's account credit information.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        public AccountInfo GetAccountInfo(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // The credit operations check the token before entering the try. A bad token gives
            // null, and an exception from Authentication is not caught by this method.
            if (authentication == null) authentication = new Authentication();
            if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

            // Single AccountInfo result that stays null after a logged failure.
            AccountInfo accountinfo = null;
            try
            {
                // Creates the credit manager on first use. The department-limit and credit-info
                // calls share it.
                if (CustomerCredit == null) CustomerCredit = new CustomerCreditManager();
                // Passes the customer code and company list straight through. No filtering or
                // transformation happens at this layer.
                accountinfo = CustomerCredit.GetAccountInfo(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Records the request and path, then leaves accountinfo null for the caller.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return accountinfo;
        }
        /// <summary>
        /// Web service method to the get credit information by department
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        public List<CreditBalanceLimits> GetCreditLimitByDepartment(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Same pre-try validation as the other credit operations.
            if (authentication == null) authentication = new Authentication();
            if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

            // A list with one CreditBalanceLimits entry per item the manager returns. It is null
            // after a logged failure.
            List<CreditBalanceLimits> cblimits = null;
            try
            {
                if (CustomerCredit == null) CustomerCredit = new CustomerCreditManager();
                // The department breakdown is produced entirely by CustomerCreditManager. This
                // method adds only authentication and error capture.
                cblimits = CustomerCredit.GetCreditLimitByDepartment(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Errors from the manager are logged and turned into a null result.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return cblimits;
        }
        /// <summary>
        /// Web service method to the get credit information 
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        public List<CreditInfo> GetCreditInfo(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Validation before the try, consistent with the rest of the credit region.
            if (authentication == null) authentication = new Authentication();
            if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

            // Stays null unless GetCreditInfo returns.
            List<CreditInfo> creditinfo = null;
            try
            {
                if (CustomerCredit == null) CustomerCredit = new CustomerCreditManager();
                // Uses the same cached credit manager as GetAccountInfo and
                // GetCreditLimitByDepartment.
                creditinfo = CustomerCredit.GetCreditInfo(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Logged like every other operation here. The caller sees only null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return creditinfo;
        }
        #endregion

        #region " Customer Sales "
        /// <summary>
        /// Web service method to the get yearly sales amount for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>Dictionary<int, double></returns>
        public Dictionary<int, double> GetYearlySales(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // The dictionary the manager returns is passed back as is. It is null after a bad
            // token or a logged error.
            Dictionary<int, double> yearlysales = null;
            try
            {
                // From this region on, validation is back inside the try, so a failure inside
                // Authentication is logged too.
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                // Created once and then shared by payment, aging and receivables lookups.
                if (CustomerSales == null) CustomerSales = new CustomerSalesManager();
                // int keys and double amounts come straight from CustomerSalesManager. No keys are
                // added or summed here.
                yearlysales = CustomerSales.GetYearlySales(customercode, companylist);
            }
            catch (Exception ex)
            {
                // The yearly-sales failure is logged with the request text, and null is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return yearlysales;
        }
        /// <summary>
        /// Web service method to the get payment information for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<PaymentInfo></returns>
        public List<PaymentInfo> GetPaymentInfo(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Null unless the payment list comes back from the manager.
            List<PaymentInfo> paymentinfo = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // A mismatched token returns null immediately, skipping manager creation.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerSales == null) CustomerSales = new CustomerSalesManager();
                // Payment records for this customer and company list, returned unchanged.
                paymentinfo = CustomerSales.GetPaymentInfo(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Captures the request and path for the error record before returning null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return paymentinfo;
        }
        /// <summary>
        /// Web service method to the get aging analysis amounts for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>Dictionary<AgingBracket, double></returns>
        public Dictionary<AgingBracket, double> GetARAgingAnalysis(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Keyed by AgingBracket, so the bracket objects the manager builds are also the lookup
            // keys the caller receives.
            Dictionary<AgingBracket, double> araging = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token validation gate, identical to the other sales operations.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerSales == null) CustomerSales = new CustomerSalesManager();
                // The aging amounts are computed in CustomerSalesManager. This layer only forwards
                // the customer code and company list.
                araging = CustomerSales.GetARAgingAnalysis(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Any exception from the manager is recorded, and the caller receives null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return araging;
        }
        /// <summary>
        /// Web service method to the get Receivables Information by department for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>Dictionary<string, double></returns>
        public Dictionary<string, double> GetReceivables(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // string keys mapped to double amounts as produced by the manager. The result is null
            // when validation fails or an error is logged.
            Dictionary<string, double> receivables = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Returns null early for an invalid token.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerSales == null) CustomerSales = new CustomerSalesManager();
                // Receivables are fetched with the same shared sales manager as the other three
                // sales operations.
                receivables = CustomerSales.GetReceivables(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Logged through a new ExceptionManager, after which receivables stays null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return receivables;
        }
        #endregion

        #region " Customer Fleet "
        /// <summary>
        /// Web service method to the get Equipment Sold to Customer for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortby"></param>
        /// <param name="sortdirection"></param>
        /// <param name="unitno"></param>
        /// <param name="model"></param>
        /// <param name="description"></param>
        /// <param name="serialnumber"></param>
        /// <returns>List<EquipmentSalesAgreement></returns>
        public List<EquipmentSalesAgreement> GetEquipmentsSoldToCustomer(int userid, string accesstoken, string customercode, int pagestart, int rowcount, string sortby, string sortdirection, string unitno, string model, string description, string serialnumber, List<string> companylist)
        {
            // Null unless the fleet manager returns.
            List<EquipmentSalesAgreement> eqsales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation is the first step inside the try, so an authentication error is
                // logged as well.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                // The fleet manager is shared with the rental and warranty lookups.
                if (CustomerFleet == null) CustomerFleet = new CustomerFleetManager();

                // Optional filters, each added only when the caller supplied a non-empty value.
                Hashtable parameters = new Hashtable();
                // For example, unitno "U1", model "", description null and serialnumber "S9" give
                // two entries: UnitNo = U1 and SerialNo = S9.
                if (unitno != null && unitno != string.Empty) parameters.Add("UnitNo", unitno);
                if (model != null && model != string.Empty) parameters.Add("Model", model);
                if (description != null && description != string.Empty) parameters.Add("Description", description);
                // The serial number filter is stored under the key SerialNo, while the parameter
                // is named serialnumber.
                if (serialnumber != null && serialnumber != string.Empty) parameters.Add("SerialNo", serialnumber);

                // Joins the column and direction with a single space: sortby "Model" and
                // sortdirection "ASC" give "Model ASC". A null part is treated as empty by string
                // concatenation, so null sortby with "ASC" gives " ASC". Neither part is checked
                // or changed here.
                string sorting = sortby + " " + sortdirection;
                // The caller's int paging values, the filter table and the joined sort text all go
                // to the fleet manager together with the customer code.
                eqsales = CustomerFleet.GetEquipmentsSoldToCustomer(customercode, pagestart, rowcount, parameters, sorting, companylist);
            }
            catch (Exception ex)
            {
                // Failures, including those raised while building the filters, are logged, and
                // null is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return eqsales;
        }
        /// <summary>
        /// Web service method to the get Equipment Rented by Customer for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortby"></param>
        /// <param name="sortdirection"></param>
        /// <param name="unitno"></param>
        /// <param name="model"></param>
        /// <param name="rentalcontract"></param>
        /// <param name="serialnumber"></param>
        /// <returns></returns>
        public List<RentalContracts> GetEquipmentsRentedByCustomer(int userid, string accesstoken, string customercode, int pagestart, int rowcount, string sortby, string sortdirection, string unitno, string model, string rentalcontract, string serialnumber, List<string> companylist)
        {
            // Null unless the rental contract list comes back.
            List<RentalContracts> rtcontracts = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Bad tokens return null before any filter or sort handling.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerFleet == null) CustomerFleet = new CustomerFleetManager();
                // Same pattern as the sold-equipment search, with a RentalContract filter in place
                // of Description.
                Hashtable parameters = new Hashtable();
                if (unitno != null && unitno != string.Empty) parameters.Add("UnitNo", unitno);
                if (model != null && model != string.Empty) parameters.Add("Model", model);
                // The contract filter is added only when a non-empty contract value is supplied.
                if (rentalcontract != null && rentalcontract != string.Empty) parameters.Add("RentalContract", rentalcontract);

                // The check lowercases and trims sortby, so "Duration", "duration" and " DURATION
                // " all select the computed ordering. A null sortby throws here, the catch block
                // logs it, and the method returns null.
                if (sortby.ToLower().Trim() == "duration")
                    sortby = "DATEDIFF(DAY, EndTime, StartTime) ";

                // The serial number filter is added after the sort rewrite. The order does not
                // matter, because the sort text is never stored in the table.
                if (serialnumber != null && serialnumber != string.Empty) parameters.Add("SerialNo", serialnumber);

                // Built from the possibly rewritten sortby, so the fleet manager never sees the
                // word duration itself.
                string sorting = sortby + " " + sortdirection;
                // Passes customer code, caller paging, filters, the sort text and the company list
                // to the fleet manager.
                rtcontracts = CustomerFleet.GetEquipmentsRentedByCustomer(customercode, pagestart, rowcount, parameters, sorting, companylist);
            }
            catch (Exception ex)
            {
                // Errors from trimming, filtering or the manager all end here, get logged, and
                // leave the result null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return rtcontracts;
        }
        /// <summary>
        /// Web service method to get the warranty information corresponding to a unit number.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="unitnumber"></param>
        /// <returns>List<WarrantyInfo></returns>
        public List<WarrantyInfo> GetWarrantyInfo(int userid, string accesstoken, string unitnumber, List<string> companylist)
        {
            // Null after a failed check or a logged error.
            List<WarrantyInfo> warranty = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard token gate for the fleet region.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                // Reuses the fleet manager from the sold and rented equipment searches when one
                // already exists.
                if (CustomerFleet == null) CustomerFleet = new CustomerFleetManager();
                // Looked up by unit number and company list only. No customer code is involved.
                warranty = CustomerFleet.GetWarrantyInfo(unitnumber, companylist);
            }
            catch (Exception ex)
            {
                // Logs the warranty failure with the request details, then returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return warranty;
        }
        #endregion

        #region " Customer Transaction "
        /// <summary>
        /// Web service method to the get all the Equipment open quotes for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortby"></param>
        /// <param name="sortdirection"></param>
        /// <param name="quotenumber"></param>
        /// <param name="quotationdate"></param>
        /// <param name="quotationexpdate"></param>
        /// <returns>List<EquipmentQuotes></returns>
        public List<EquipmentQuotes> GetEquipmentOpenQuotes(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            // Null unless the transaction manager returns the quote list.
            List<EquipmentQuotes> eqquotelist = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation precedes manager creation, so an invalid token never instantiates
                // CustomerTransactionManager.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                // This one CustomerTransactionManager field serves every operation in the
                // transaction region.
                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Unlike the fleet searches, sortby and sortdirection stay separate arguments
                // here. The long pagestart and rowcount are the caller's values, hiding the class
                // defaults. All three filter strings pass through unchecked, so empty and null
                // values reach the manager as they are.
                eqquotelist = CustomerTransaction.GetEquipmentOpenQuotes(customercode, pagestart, rowcount, sortby, sortdirection, quotenumber, quotationdate, quotationexpdate, companylist);
            }
            catch (Exception ex)
            {
                // Standard capture of request and path before returning null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return eqquotelist;
        }
        /// <summary>
        /// Web service method to the get all the Parts open quotes for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortby"></param>
        /// <param name="sortdirection"></param>
        /// <param name="quotenumber"></param>
        /// <param name="quotationdate"></param>
        /// <param name="quotationexpdate"></param>
        /// <returns>List<PartsQuotes></returns>
        public List<PartsQuotes> GetPartsOpenQuotes(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            // Null on a bad token or a logged failure.
            List<PartsQuotes> partsquote = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Same token gate as the equipment quote operation.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Argument order matches the equipment quotes call exactly. Only the manager
                // method and the result type differ.
                partsquote = CustomerTransaction.GetPartsOpenQuotes(customercode, pagestart, rowcount, sortby, sortdirection, quotenumber, quotationdate, quotationexpdate, companylist);
            }
            catch (Exception ex)
            {
                // The parts quote failure is recorded with the caller's user id.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return partsquote;
        }
        /// <summary>
        /// Web service method to the get all the Rental open quotes for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortby"></param>
        /// <param name="sortdirection"></param>
        /// <param name="quotenumber"></param>
        /// <param name="quotationdate"></param>
        /// <param name="quotationexpdate"></param>
        /// <returns>List<RentalQuotes></returns>
        public List<RentalQuotes> GetRentalOpenQuotes(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            // Null unless rental quotes are returned.
            List<RentalQuotes> rentalquote = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate, identical to the other quote operations.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Forwards the caller's paging, separate sort values and the three quote filters
                // unchanged.
                rentalquote = CustomerTransaction.GetRentalOpenQuotes(customercode, pagestart, rowcount, sortby, sortdirection, quotenumber, quotationdate, quotationexpdate, companylist);
            }
            catch (Exception ex)
            {
                // Logs the error and leaves rentalquote null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return rentalquote;
        }
        /// <summary>
        /// Web service method to the get all the Service open quotes for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortby"></param>
        /// <param name="sortdirection"></param>
        /// <param name="quotenumber"></param>
        /// <param name="quotationdate"></param>
        /// <param name="quotationexpdate"></param>
        /// <returns>List<ServiceQuotes></returns>
        public List<ServiceQuotes> GetServiceOpenQuotes(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            // Holds the service quote list despite the variable name, and stays null on failure.
            List<ServiceQuotes> partsquote = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Invalid tokens end the call with null.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Uses GetServiceOpenQuotes with the same argument layout as the other three quote
                // kinds.
                partsquote = CustomerTransaction.GetServiceOpenQuotes(customercode, pagestart, rowcount, sortby, sortdirection, quotenumber, quotationdate, quotationexpdate, companylist);
            }
            catch (Exception ex)
            {
                // Exception details and the request are logged, and null goes back to the caller.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return partsquote;
        }
        /// <summary>
        /// Web service method to the get all the Equipment open sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<EquipmentSales></returns>
        public List<EquipmentSales> GetEquipmentOpenSales(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Null until the manager returns.
            List<EquipmentSales> eqsales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token check first, as in every transaction operation.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // No paging, sorting or filters are accepted: the whole open set for the customer
                // and company list comes back in one list.
                eqsales = CustomerTransaction.GetEquipmentOpenSales(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Errors are logged, and eqsales stays null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return eqsales;
        }
        /// <summary>
        /// Web service method to the get all the Parts open sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<PartsSales></returns>
        public List<PartsSales> GetPartsOpenSales(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Null unless the parts open sales list comes back.
            List<PartsSales> partssales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Same validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Only the customer code and company list are forwarded, matching the other open
                // sales operations.
                partssales = CustomerTransaction.GetPartsOpenSales(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Failure is logged with the request text, and null is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return partssales;
        }
        /// <summary>
        /// Web service method to the get all the Rental open sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<RentalSales></returns>
        public List<RentalSales> GetRentalOpenSales(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Stays null after a failed check or a logged error.
            List<RentalSales> rentalsales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation first, as elsewhere in this region.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Open rental sales, unpaged, for this customer and company list.
                rentalsales = CustomerTransaction.GetRentalOpenSales(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Logs the failure and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return rentalsales;
        }
        /// <summary>
        /// Web service method to the get all the Service open sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<ServiceSales></returns>
        public List<ServiceSales> GetServiceOpenSales(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Null unless the manager call succeeds.
            List<ServiceSales> servicesales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token check before any manager work.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Service open sales, fetched without paging or filters.
                servicesales = CustomerTransaction.GetServiceOpenSales(customercode, companylist);
            }
            catch (Exception ex)
            {
                // The service open sales failure is logged like the rest, and null is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);

            }
            return servicesales;
        }
        /// <summary>
        /// Web service method to the get all the Equipment Recent sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<EquipmentSales></returns>
        public List<EquipmentSales> GetEquipmentRecentSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Null unless the recent sales list returns.
            List<EquipmentSales> eqsales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Recent sales use the caller's paging and separate sort arguments, plus three
                // string filters for order number, order date and status. None of them are parsed
                // or checked here, so a date string reaches the manager in whatever format the
                // client sent.
                eqsales = CustomerTransaction.GetEquipmentRecentSales(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                // Logged and turned into null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return eqsales;
        }
        /// <summary>
        /// Web service method to the get all the Parts Recent sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<PartsSales></returns>
        public List<PartsSales> GetPartsRecentSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Null after a bad token or a logged error.
            List<PartsSales> partssales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Same gate as the equipment recent sales.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Argument order mirrors the equipment call: customer code, paging, sort, the
                // three filters, then the company list.
                partssales = CustomerTransaction.GetPartsRecentSales(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                // Records the exception and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return partssales;
        }
        /// <summary>
        /// Web service method to the get all the Rental Recent sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<RentalSales></returns>
        public List<RentalSales> GetRentalRecentSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Null unless rental recent sales come back.
            List<RentalSales> rentalsales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Returns null early for an invalid token.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Caller paging and filters are forwarded unchanged.
                rentalsales = CustomerTransaction.GetRentalRecentSales(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                // The failure is logged with the path and request text.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return rentalsales;
        }
        /// <summary>
        /// Web service method to the get all the Service Recent sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<ServiceSales></returns>
        public List<ServiceSales> GetServiceRecentSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Null unless the service recent sales are returned.
            List<ServiceSales> servicesales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate for the service recent sales.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Same parameter layout as the other recent sales calls.
                servicesales = CustomerTransaction.GetServiceRecentSales(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and servicesales stays null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return servicesales;
        }
        /// <summary>
        /// Web service method to the get all the Equipment pending sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<EquipmentSales></returns>
        public List<EquipmentSales> GetEquipmentPendingSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Null until the pending list returns.
            List<EquipmentSales> eqsales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard token check.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Pending sales take the same paging, sort and filter set as recent sales and
                // order history.
                eqsales = CustomerTransaction.GetEquipmentPendingSales(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return eqsales;
        }
        /// <summary>
        /// Web service method to the get all the Parts pending sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<PartsSales></returns>
        public List<PartsSales> GetPartsPendingSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Null after a failed check or an error.
            List<PartsSales> partssales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Parts pending sales, with the caller's paging and filters passed through.
                partssales = CustomerTransaction.GetPartsPendingSales(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                // Records the failure and leaves the result null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return partssales;
        }
        /// <summary>
        /// Web service method to the get all the Rental pending sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<RentalSales></returns>
        public List<RentalSales> GetRentalPendingSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Declared without an initializer, so C# definite assignment requires every path that
            // reaches the final return to assign it. The try assigns it from the manager, and the
            // catch sets it to null explicitly. The early return for a bad token never reads it.
            List<RentalSales> rentalsales;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // An invalid token returns null directly, without touching rentalsales.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Rental pending sales, with caller paging and filters.
                rentalsales = CustomerTransaction.GetRentalPendingSales(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
                // Without this assignment, the return below would read a variable not definitely
                // assigned on the exception path, and the method would not compile. The caller
                // receives null after a failure, just as with the other operations.
                rentalsales = null;
            }
            return rentalsales;
        }
        /// <summary>
        /// Web service method to the get all the Service pending sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<ServiceSales></returns>
        public List<ServiceSales> GetServicePendingSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Null unless the service pending sales return.
            List<ServiceSales> servicesales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Same argument layout as the other pending sales calls.
                servicesales = CustomerTransaction.GetServicePendingSales(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                // The failure is logged, and null is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return servicesales;
        }
        /// <summary>
        /// Web service method to get all the Equipment Invoices for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<Invoice></returns>
        public List<Invoice> GetEquipmentInvoices(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Null unless the equipment invoice list returns.
            List<Invoice> eqinvoices = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token check before creating the manager.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Invoices are fetched unpaged by customer code and company list only.
                eqinvoices = CustomerTransaction.GetEquipmentInvoices(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return eqinvoices;
        }
        /// <summary>
        /// Web service method to get all the Parts Invoices for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<Invoice></returns>
        public List<Invoice> GetPartsInvoices(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Null after a bad token or a logged error.
            List<Invoice> partsinvoices = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                // Created only after validation passes, as in the other invoice operations.
                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Parts invoices for this customer, returned as an Invoice list just like the
                // other three invoice kinds.
                partsinvoices = CustomerTransaction.GetPartsInvoices(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Records the failure with the caller's id.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return partsinvoices;
        }
        /// <summary>
        /// Web service method to get all the Rental Invoices for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<Invoice></returns>
        public List<Invoice> GetRentalInvoices(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Null unless the manager returns rental invoices.
            List<Invoice> rentalinvoices = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Unpaged rental invoice list for the customer and company list.
                rentalinvoices = CustomerTransaction.GetRentalInvoices(customercode, companylist);
            }
            catch (Exception ex)
            {
                // The failure is logged, and rentalinvoices stays null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return rentalinvoices;
        }
        /// <summary>
        /// Web service method to get all the Service Invoices for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<Invoice></returns>
        public List<Invoice> GetServiceInvoices(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Null unless the service invoices return.
            List<Invoice> serviceinvoices = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token check first.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Service invoices share the Invoice result type with the other invoice calls.
                serviceinvoices = CustomerTransaction.GetServiceInvoices(customercode, companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return serviceinvoices;
        }
        /// <summary>
        /// Web service method to the get all the Equipment order history for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<EquipmentSales></returns>
        public List<EquipmentSales> GetEquipmentOrderHistory(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Null unless the order history list returns.
            List<EquipmentSales> eqsales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard validation.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Order history takes the same paging, sort and three filters as recent and
                // pending sales.
                eqsales = CustomerTransaction.GetEquipmentOrderHistory(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                // Failure is recorded, and null is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return eqsales;
        }
        /// <summary>
        /// Web service method to the get all the Parts order history for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<PartsSales></returns>
        public List<PartsSales> GetPartsOrderHistory(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Null after a failed check or an error.
            List<PartsSales> partssales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Parts order history with the caller's paging and filters.
                partssales = CustomerTransaction.GetPartsOrderHistory(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                // Logs the exception.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return partssales;
        }
        /// <summary>
        /// Web service method to the get all the Rental order history for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<RentalSales></returns>
        public List<RentalSales> GetRentalOrderHistory(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Null unless rental order history comes back.
            List<RentalSales> rentalsales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Returns null for an invalid token.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Same argument layout as the other history calls.
                rentalsales = CustomerTransaction.GetRentalOrderHistory(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                // Records the failure and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return rentalsales;
        }
        /// <summary>
        /// Web service method to the get all the Service order history for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<ServiceSales></returns>
        public List<ServiceSales> GetServiceOrderHistory(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist)
        {
            // Null unless service order history is returned.
            List<ServiceSales> servicesales = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Service order history with paging and filters passed through.
                servicesales = CustomerTransaction.GetServiceOrderHistory(customercode, pagestart, rowcount, sortby, sortdirection, ordernumber, orderdate, status, companylist);
            }
            catch (Exception ex)
            {
                // Logged with the request details, then null is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return servicesales;
        }
        /// <summary>
        /// Web service method to the get all the Equipment Invoice Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="invoicenumber"></param>
        /// <returns>List<EquipmentInvoiceLine></returns>
        public List<EquipmentInvoiceLine> GetEquipmentInvoiceLines(int userid, string accesstoken, string invoicenumber, List<string> companylist)
        {
            // Null unless the invoice lines come back.
            List<EquipmentInvoiceLine> invoicelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard token check.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // This method has no paging parameters, so pagestart and rowcount here are the
                // class fields, 1 and 100: every call asks for the page starting at 1 with 100
                // rows. The three trailing empty strings fill the manager's remaining string
                // arguments.
                invoicelines = CustomerTransaction.GetEquipmentInvoiceLines(invoicenumber, pagestart, rowcount, "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return invoicelines;
        }
        /// <summary>
        /// Web service method to the get all the Rental Invoice Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="invoicenumber"></param>
        /// <returns>List<RentalInvoiceLine></returns>
        public List<RentalInvoiceLine> GetRentalInvoiceLines(int userid, string accesstoken, string invoicenumber, List<string> companylist)
        {
            // Null after a bad token or a logged error.
            List<RentalInvoiceLine> invoicelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Uses the class defaults 1 and 100 for paging and three empty strings, exactly
                // like the equipment invoice lines call. The invoice number is passed without
                // trimming.
                invoicelines = CustomerTransaction.GetRentalInvoiceLines(invoicenumber, pagestart, rowcount, "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Records the failure.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return invoicelines;
        }
        /// <summary>
        /// Web service method to the get all the Parts Invoice Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="invoicenumber"></param>
        /// <returns>List<PartsInvoiceLines></returns>
        public List<PartsInvoiceLines> GetPartsInvoiceLines(int userid, string accesstoken, string invoicenumber, List<string> companylist)
        {
            // Null unless parts invoice lines return.
            List<PartsInvoiceLines> invoicelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token check first.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Same fixed paging from the fields and the same three empty strings as the other
                // invoice line calls.
                invoicelines = CustomerTransaction.GetPartsInvoiceLines(invoicenumber, pagestart, rowcount, "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return invoicelines;
        }
        /// <summary>
        /// Web service method to the get all the Service Invoice Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="invoicenumber"></param>
        /// <returns>List<ServiceInvoiceLine></returns>
        public List<ServiceInvoiceLine> GetServiceInvoiceLines(int userid, string accesstoken, string invoicenumber, List<string> companylist)
        {
            // Null unless service invoice lines are returned.
            List<ServiceInvoiceLine> invoicelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Fixed page of 1 and 100 from the class fields, plus three empty strings.
                invoicelines = CustomerTransaction.GetServiceInvoiceLines(invoicenumber, pagestart, rowcount, "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // The failure is logged, and invoicelines stays null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return invoicelines;
        }
        /// <summary>
        /// Web service method to the get all the Equipment Open Quote Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="quoteno"></param>
        /// <returns>List<EquipmentLines></returns>
        public List<EquipmentLines> GetEquipmentOpenQuoteLines(int userid, string accesstoken, string quoteno, List<string> companylist)
        {
            // Null unless quote lines come back.
            List<EquipmentLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard validation.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Paging comes from the class fields (1 and 100). Four empty strings follow, one
                // more than the invoice line calls. The quote number is forwarded untrimmed.
                quotelines = CustomerTransaction.GetEquipmentOpenQuoteLines(quoteno, pagestart, rowcount, "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Parts Open Quote Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="quoteno"></param>
        /// <returns>List<PartsLines></returns>
        public List<PartsLines> GetPartsOpenQuoteLines(int userid, string accesstoken, string quoteno, List<string> companylist)
        {
            // Null after a failed check or an error.
            List<PartsLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // The parts variant passes three empty strings where the equipment, rental and
                // service quote line calls pass four, so the argument count must match this
                // specific manager method.
                quotelines = CustomerTransaction.GetPartsOpenQuoteLines(quoteno, pagestart, rowcount, "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Records the failure.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Rental Open Quote Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="quoteno"></param>
        /// <returns>List<RentalLines></returns>
        public List<RentalLines> GetRentalOpenQuoteLines(int userid, string accesstoken, string quoteno, List<string> companylist)
        {
            // Null unless rental quote lines return.
            List<RentalLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token check first.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Fixed paging of 1 and 100 and four empty strings, the same shape as the
                // equipment quote lines call.
                quotelines = CustomerTransaction.GetRentalOpenQuoteLines(quoteno, pagestart, rowcount, "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Service Open Quote Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="quoteno"></param>
        /// <returns>List<ServiceLines></returns>
        public List<ServiceLines> GetServiceOpenQuoteLines(int userid, string accesstoken, string quoteno, List<string> companylist)
        {
            // Null unless service quote lines are returned.
            List<ServiceLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Same argument shape as the equipment and rental quote line calls.
                quotelines = CustomerTransaction.GetServiceOpenQuoteLines(quoteno, pagestart, rowcount, "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // The failure is logged with the caller's user id.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Equipment Recent Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<EquipmentLines></returns>
        public List<EquipmentLines> GetEquipmentRecentSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless recent sales lines come back.
            List<EquipmentLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard validation.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Surrounding spaces are trimmed from the order number before lookup, so " SO1 "
                // is sent as "SO1". A null order number throws at Trim, is logged below, and
                // yields null. Paging uses the class fields 1 and 100, followed by five empty
                // strings.
                quotelines = CustomerTransaction.GetEquipmentRecentSalesLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Also catches the exception from Trim on a null order number.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Parts Recent Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<PartsLines></returns>
        public List<PartsLines> GetPartsRecentSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null after a bad token or a logged error.
            List<PartsLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Trimmed order number and fixed paging. The parts variant passes four empty
                // strings where the other recent-lines calls pass five.
                quotelines = CustomerTransaction.GetPartsRecentSalesLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Rental Recent Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<RentalLines></returns>
        public List<RentalLines> GetRentalRecentSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless rental recent sales lines return.
            List<RentalLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token check first.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Trimmed order number, class-default paging and five empty strings, the same
                // shape as the equipment recent-lines call.
                quotelines = CustomerTransaction.GetRentalRecentSalesLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Records the failure.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Service Recent Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<ServiceLines></returns>
        public List<ServiceLines> GetServiceRecentSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless service recent sales lines are returned.
            List<ServiceLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Same trim and argument shape as the equipment and rental recent-lines calls.
                quotelines = CustomerTransaction.GetServiceRecentSalesLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Equipment Order History Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<EquipmentLines></returns>
        public List<EquipmentLines> GetEquipmentOrderHistoryLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless order history lines come back.
            List<EquipmentLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard validation.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Trims the order number, uses the fixed 1 and 100 paging, and passes five empty
                // strings, like the recent-lines calls.
                quotelines = CustomerTransaction.GetEquipmentOrderHistoryLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // A null order number surfaces here through Trim and is logged.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Parts Order History Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<PartsLines></returns>
        public List<PartsLines> GetPartsOrderHistoryLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null after a failed check or an error.
            List<PartsLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // The parts variant again passes four empty strings instead of five.
                quotelines = CustomerTransaction.GetPartsOrderHistoryLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Records the failure.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Rental Order History Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<RentalLines></returns>
        public List<RentalLines> GetRentalOrderHistoryLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless rental order history lines return.
            List<RentalLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token check first.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Trimmed order number with class-default paging and five empty strings.
                quotelines = CustomerTransaction.GetRentalOrderHistoryLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Service Order History Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<ServiceLines></returns>
        public List<ServiceLines> GetServiceOrderHistoryLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless service order history lines are returned.
            List<ServiceLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Same shape as the other non-parts history line calls.
                quotelines = CustomerTransaction.GetServiceOrderHistoryLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // The failure is logged, and null is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Equipment Pending Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<EquipmentLines></returns>
        public List<EquipmentLines> GetEquipmentPendingSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless pending sales lines come back.
            List<EquipmentLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard validation.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Trimmed order number, the fixed page from the class fields, and five empty
                // strings.
                quotelines = CustomerTransaction.GetEquipmentPendingSalesLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Parts Pending Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<PartsLines></returns>
        public List<PartsLines> GetPartsPendingSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null after a bad token or a logged error.
            List<PartsLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // The parts pending-lines call takes four empty strings, consistent with the other
                // parts line calls.
                quotelines = CustomerTransaction.GetPartsPendingSalesLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Records the failure.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Rental Pending Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<RentalLines></returns>
        public List<RentalLines> GetRentalPendingSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless rental pending lines return.
            List<RentalLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token check first.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Same trim, paging and five empty strings as the equipment pending-lines call.
                quotelines = CustomerTransaction.GetRentalPendingSalesLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Service Pending Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<ServiceLines></returns>
        public List<ServiceLines> GetServicePendingSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless service pending lines are returned.
            List<ServiceLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Trimmed order number with fixed paging and five empty strings.
                quotelines = CustomerTransaction.GetServicePendingSalesLines(salesorderno.Trim(), pagestart, rowcount, "", "", "", "", "", companylist);
            }
            catch (Exception ex)
            {
                // The failure is logged, and quotelines stays null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Equipment open sales lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<EquipmentLines></returns>
        public List<EquipmentLines> GetEquipmentOpenSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless open sales lines come back.
            List<EquipmentLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard validation.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Unlike the other line operations, the order number is passed untrimmed and
                // without paging or filler arguments, so " SO1 " reaches the manager with its
                // spaces.
                quotelines = CustomerTransaction.GetEquipmentOpenSalesLines(salesorderno, companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Parts open sales lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<PartsLines></returns>
        public List<PartsLines> GetPartsOpenSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null after a failed check or an error.
            List<PartsLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Only the order number and company list are forwarded, with no trimming.
                quotelines = CustomerTransaction.GetPartsOpenSalesLines(salesorderno, companylist);
            }
            catch (Exception ex)
            {
                // Records the failure.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Rental open sales lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<RentalLines></returns>
        public List<RentalLines> GetRentalOpenSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless rental open sales lines return.
            List<RentalLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token check first.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Untrimmed order number, no paging, as in the other open-lines calls.
                quotelines = CustomerTransaction.GetRentalOpenSalesLines(salesorderno, companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Service open sales lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<ServiceLines></returns>
        public List<ServiceLines> GetServiceOpenSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist)
        {
            // Null unless service open sales lines are returned.
            List<ServiceLines> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Same two-argument call shape as the other open-lines operations.
                quotelines = CustomerTransaction.GetServiceOpenSalesLines(salesorderno, companylist);
            }
            catch (Exception ex)
            {
                // The failure is logged, and null is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Equipment Invoice Quotes for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<EquipmentQuotes></returns>
        public List<EquipmentQuotes> GetEquipmentInvoice(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist)
        {
            // Typed as EquipmentQuotes, matching the open-quotes result it receives.
            List<EquipmentQuotes> quotelines = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Standard validation.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Calls GetEquipmentOpenQuotes with the same arguments as the
                // GetEquipmentOpenQuotes operation above, so for identical inputs both operations
                // return the same list.
                quotelines = CustomerTransaction.GetEquipmentOpenQuotes(customercode, pagestart, rowcount, sortby, sortdirection, quotenumber, quotationdate, quotationexpdate, companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return quotelines;
        }
        /// <summary>
        /// Web service method to the get all the Aging Brackets for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <returns>Dictionary<int, AgingBracket></returns>
        public Dictionary<int, AgingBracket> GetAgingBrackets(int userid, string accesstoken, List<string> companylist)
        {
            // Null unless the bracket table returns.
            Dictionary<int, AgingBracket> aging = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate, even though no customer is involved.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                // Uses the transaction manager rather than the sales manager, even though
                // GetARAgingAnalysis returns amounts keyed by AgingBracket.
                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Takes only the company list. The brackets do not depend on a customer, so every
                // customer under the same company list gets the same table.
                aging = CustomerTransaction.GetARAgingBrackets(companylist);
            }
            catch (Exception ex)
            {
                // Records the failure.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;

                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return aging;
        }
        /// <summary>
        /// Web service method to the get all the Aged Invoices details for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <param name="minvalue"></param>
        /// <param name="maxvalue"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="sortby"></param>
        /// <param name="sortdirection"></param>
        /// <param name="ordernumber"></param>
        /// <param name="invoicenumber"></param>
        /// <returns>List<Invoice></returns>
        public List<Invoice> GetAgedInvoices(int userid, string accesstoken, string customercode, int minvalue, int maxvalue, long pagestart, long rowcount, string ordernumber, string invoicenumber, string sortdirection, string sortby, List<string> companylist)
        {
            // Null unless the aged invoice list returns.
            List<Invoice> aging = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Token check first.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // minvalue and maxvalue are ints passed through unchecked, so a minimum above the
                // maximum reaches the manager as is. sortdirection comes before sortby in both
                // this method's parameters and the manager call, the reverse of the quote and
                // sales operations.
                aging = CustomerTransaction.GetAgedInvoices(customercode, minvalue, maxvalue, pagestart, rowcount, ordernumber, invoicenumber, sortdirection, sortby, companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return aging;
        }
        /// <summary>
        /// Web service method to the get all the Receivable Invoices individual departments for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <param name="department"></param>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="ordernumber"></param>
        /// <param name="invoicenumber"></param>
        /// <param name="sortdirection"></param>
        /// <param name="sortby"></param>
        /// <returns></returns>
        public List<Invoice> GetReceivableInvoicesByDept(int userid, string accesstoken, string customercode, string department, long pagestart, long rowcount, string ordernumber, string invoicenumber, string sortdirection, string sortby, List<string> companylist)
        {
            // Null unless the department invoice list comes back.
            List<Invoice> aging = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                // Validation gate.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;

                if (CustomerTransaction == null) CustomerTransaction = new CustomerTransactionManager();
                // Adds a department string to the aged-invoice argument pattern, keeping the same
                // sortdirection-then-sortby order. All values are forwarded unchanged.
                aging = CustomerTransaction.GetReceivableInvoicesByDept(customercode, department, pagestart, rowcount, ordernumber, invoicenumber, sortdirection, sortby, companylist);
            }
            catch (Exception ex)
            {
                // The failure is logged with the caller's user id.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return aging;
        }
        #endregion

        #region " Customer Alert "
        /// <summary>
        /// Web service method to get the sales quotes details which will expire in 2 days.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <returns></returns>
        public List<SalesQuotes> GetExpiringSalesQuotes(int userid, string accesstoken, List<string> companylist)
        {
            // Null unless the alert manager returns the quote list.
            List<SalesQuotes> salesquotes = null;
            // A local rather than a field, so it always starts null and the check below creates a
            // new CustomerAlertManager on every call.
            CustomerAlertManager ManageAlert = null;
            try
            {
                // No token validation happens in this region. The access token itself is handed to
                // the alert manager instead.
                if (ManageAlert == null) ManageAlert = new CustomerAlertManager();
                // Forwards the raw access token and company list. userid is used only for error
                // logging in this method.
                salesquotes = ManageAlert.GetExpiringSalesQuotes(accesstoken, companylist);
            }
            catch (Exception ex)
            {
                // Logs the failure under the given user id and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return salesquotes;
        }
        /// <summary>
        /// Web service method to get the total number of sales quotes details which will expire in 2 days.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <returns></returns>
        public int GetTotalExpiringSalesQuotes(int userid, string accesstoken, List<string> companylist)
        {
            // Starts at zero, so a caught exception yields a count of 0, which the caller cannot
            // tell apart from a true zero.
            int count = 0;
            // Local, so a new alert manager is made for each count request.
            CustomerAlertManager ManageAlert = null;
            try
            {
                // Always true here, since the local was just set to null.
                if (ManageAlert == null) ManageAlert = new CustomerAlertManager();
                // The count is calculated by the alert manager from the access token and company
                // list.
                count = ManageAlert.GetCountOfExpiringSalesQuotes(accesstoken, companylist);
            }
            catch (Exception ex)
            {
                // Logged, and then the zero set above is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            // Either the manager's count or 0 after a failure.
            return count;
        }
        /// <summary>
        /// Web service method to get the sales quotes details which will expire in 2 days depending on the customer passed.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        public List<SalesQuotes> GetExpiringSalesQuotes(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Null unless the customer-specific list returns.
            List<SalesQuotes> salesquotes = null;
            // New manager per call, as in the other alert operations.
            CustomerAlertManager ManageAlert = null;
            try
            {
                if (ManageAlert == null) ManageAlert = new CustomerAlertManager();
                // Overload that adds a customer code to the token and company list, so only that
                // customer's quotes are requested.
                salesquotes = ManageAlert.GetExpiringSalesQuotes(accesstoken, customercode, companylist);
            }
            catch (Exception ex)
            {
                // Logs the failure and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return salesquotes;
        }
        /// <summary>
        /// Web service method to get the Number of sales quotes details which will expire in 2 days depending on the customer passed.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        public int GetTotalExpiringSalesQuotes(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Zero is also the value returned after a logged failure.
            int count = 0;
            // Local manager, created fresh below.
            CustomerAlertManager ManageAlert = null;
            try
            {
                if (ManageAlert == null) ManageAlert = new CustomerAlertManager();
                // The customer-specific count uses the three-argument overload on the alert
                // manager.
                count = ManageAlert.GetCountOfExpiringSalesQuotes(accesstoken, customercode, companylist);
            }
            catch (Exception ex)
            {
                // Logged, then 0 is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return count;
        }
        /// <summary>
        /// Web service method to get the RTS Contracts details which are going to Expire in 30 days.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <returns></returns>
        public List<RTSContracts> GetRTSContractsExpiring(int userid, string accesstoken, List<string> companylist)
        {
            // Null unless the alert manager returns the contract list.
            List<RTSContracts> rtscontracts = null;
            // Local, so each call builds its own CustomerAlertManager.
            CustomerAlertManager ManageAlert = null;
            try
            {
                if (ManageAlert == null) ManageAlert = new CustomerAlertManager();
                // Passes the raw access token and company list. No Authentication check runs
                // first.
                rtscontracts = ManageAlert.GetRTSContractsExpiring(accesstoken, companylist);
            }
            catch (Exception ex)
            {
                // Records the failure and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return rtscontracts;
        }
        /// <summary>
        /// Web service method to get the number of RTS Contracts details which are going to Expire in 30 days.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <returns></returns>
        public int GetTotalRTSContractsExpiring(int userid, string accesstoken, List<string> companylist)
        {
            // Zero on failure, as with the other count operations.
            int count = 0;
            // New manager per request.
            CustomerAlertManager ManageAlert = null;
            try
            {
                if (ManageAlert == null) ManageAlert = new CustomerAlertManager();
                // The count comes from the alert manager's token-and-company overload.
                count = ManageAlert.GetCountOfRTSContractsExpiring(accesstoken, companylist);
            }
            catch (Exception ex)
            {
                // Logs and returns 0.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return count;
        }
        /// <summary>
        /// Web service method to get the RTS Contracts details which are going to Expire in 30 days depending on the Customer passed.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        public List<RTSContracts> GetRTSContractsExpiring(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Null unless the customer-filtered contracts are returned.
            List<RTSContracts> rtscontracts = null;
            // Local manager, as in every alert method.
            CustomerAlertManager ManageAlert = null;
            try
            {
                if (ManageAlert == null) ManageAlert = new CustomerAlertManager();
                // Adds the customer code to narrow the contracts requested.
                rtscontracts = ManageAlert.GetRTSContractsExpiring(accesstoken, customercode, companylist);
            }
            catch (Exception ex)
            {
                // Logs the failure and returns null.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return rtscontracts;
        }
        /// <summary>
        /// Web service method to get the number of RTS Contracts details which are going to Expire in 30 days depending on the Customer passed.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        public int GetTotalRTSContractsExpiring(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Zero unless the manager returns a count.
            int count = 0;
            // Fresh manager per call.
            CustomerAlertManager ManageAlert = null;
            try
            {
                if (ManageAlert == null) ManageAlert = new CustomerAlertManager();
                // Customer-specific count through the three-argument overload.
                count = ManageAlert.GetCountOfRTSContractsExpiring(accesstoken, customercode, companylist);
            }
            catch (Exception ex)
            {
                // Logged, then 0 is returned.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            return count;
        }
        /// <summary>
        /// Web service method to get the type of customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetTypeOfCustomer(int userid, string accesstoken, string customercode, List<string> companylist)
        {
            // Null only if the manager cannot even be constructed. See the assignment below.
            Dictionary<string, string> type = null;
            // Local manager, created on every call.
            CustomerAlertManager ManageAlert = null;
            try
            {
                // Always creates the manager, since the local starts null.
                if (ManageAlert == null) ManageAlert = new CustomerAlertManager();
                // This empty dictionary is replaced when the call below succeeds. If that call
                // throws, the empty dictionary is what the method returns, rather than null.
                type = new Dictionary<string, string>();
                // Overwrites the placeholder with the manager's result, passing the raw access
                // token with the customer code and company list. No Authentication check runs
                // first.
                type = ManageAlert.GetTypeOfCustomer(accesstoken, customercode, companylist);
            }
            catch (Exception ex)
            {
                // The failure is logged under the caller's user id, and type keeps whatever it
                // held at that point.
                string message = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string url = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager manager = new ExceptionHandler.Business.ExceptionManager();
                manager.SaveException(ex, url, message, userid);
            }
            // Returns the manager's dictionary on success, an empty dictionary if
            // GetTypeOfCustomer threw, or null if the manager constructor threw.
            return type;
        }
        #endregion
    }
}
