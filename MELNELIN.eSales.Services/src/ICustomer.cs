using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eSales.Entities;

namespace MELNELIN.eSales.Services
{
    /// <summary>
    /// Customer search, profile, credit, sales and receivables, fleet, quotes, orders, invoices and
    /// alerts (eSalesCustomerServices). Overloads carry distinct operation names.
    /// </summary>
    [ServiceContract]
    public interface ICustomer
    {
        /// <summary>
        /// Web service method to get nearby customers based on user's latitude and longitude values.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/findnearbycustomers")]
        List<CustomerInfo> FindNearbyCustomers(int userid, string accesstoken, string latitude, string longitude, List<string> companylist);

        /// <summary>
        /// Web service method to get customers matching the search criteria.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="firstname"></param>
        /// <param name="lastname"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/findcustomersbycontacts")]
        List<CustomerInfo> FindCustomersByContacts(int userid, string accesstoken, string firstname, string lastname, List<string> companylist);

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
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/customeradvancedsearch")]
        List<CustomerInfo> CustomerAdvancedSearch(int userid, string accesstoken, int pagestart, int rowcount, string customercode, string customername, string searchkey, string city, string zipcode, string telephone, string contactname, List<string> companylist);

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
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/findcustomers")]
        List<CustomerInfo> FindCustomers(int userid, string accesstoken, int pagestart, int rowcount, string searchkey, List<string> companylist);

        /// <summary>
        /// Web service method to get the customer information based on the customer code.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/customerinformation")]
        CustomerInfo GetCustomerInformation(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to get the list of customer contacts.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<ContactPersonInfo></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/customercontacts")]
        List<ContactPersonInfo> GetCustomerContacts(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to get the list of Sales Rep's for a customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<SalesReps></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/salesreps")]
        List<SalesReps> GetSalesReps(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get customer's account credit information.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/accountinfo")]
        AccountInfo GetAccountInfo(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get credit information by department
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/creditlimitbydepartment")]
        List<CreditBalanceLimits> GetCreditLimitByDepartment(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get credit information
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/creditinfo")]
        List<CreditInfo> GetCreditInfo(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get yearly sales amount for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>Dictionary<int, double></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/yearlysales")]
        Dictionary<int, double> GetYearlySales(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get payment information for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<PaymentInfo></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/paymentinfo")]
        List<PaymentInfo> GetPaymentInfo(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get aging analysis amounts for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>Dictionary<AgingBracket, double></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/araginganalysis")]
        Dictionary<AgingBracket, double> GetARAgingAnalysis(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get Receivables Information by department for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>Dictionary<string, double></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/receivables")]
        Dictionary<string, double> GetReceivables(int userid, string accesstoken, string customercode, List<string> companylist);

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
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentssoldtocustomer")]
        List<EquipmentSalesAgreement> GetEquipmentsSoldToCustomer(int userid, string accesstoken, string customercode, int pagestart, int rowcount, string sortby, string sortdirection, string unitno, string model, string description, string serialnumber, List<string> companylist);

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
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentsrentedbycustomer")]
        List<RentalContracts> GetEquipmentsRentedByCustomer(int userid, string accesstoken, string customercode, int pagestart, int rowcount, string sortby, string sortdirection, string unitno, string model, string rentalcontract, string serialnumber, List<string> companylist);

        /// <summary>
        /// Web service method to get the warranty information corresponding to a unit number.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="unitnumber"></param>
        /// <returns>List<WarrantyInfo></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/warrantyinfo")]
        List<WarrantyInfo> GetWarrantyInfo(int userid, string accesstoken, string unitnumber, List<string> companylist);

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
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentopenquotes")]
        List<EquipmentQuotes> GetEquipmentOpenQuotes(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist);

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
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partsopenquotes")]
        List<PartsQuotes> GetPartsOpenQuotes(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist);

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
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalopenquotes")]
        List<RentalQuotes> GetRentalOpenQuotes(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist);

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
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/serviceopenquotes")]
        List<ServiceQuotes> GetServiceOpenQuotes(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Equipment open sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<EquipmentSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentopensales")]
        List<EquipmentSales> GetEquipmentOpenSales(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Parts open sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<PartsSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partsopensales")]
        List<PartsSales> GetPartsOpenSales(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Rental open sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<RentalSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalopensales")]
        List<RentalSales> GetRentalOpenSales(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Service open sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<ServiceSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/serviceopensales")]
        List<ServiceSales> GetServiceOpenSales(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Equipment Recent sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<EquipmentSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentrecentsales")]
        List<EquipmentSales> GetEquipmentRecentSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Parts Recent sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<PartsSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partsrecentsales")]
        List<PartsSales> GetPartsRecentSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Rental Recent sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<RentalSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalrecentsales")]
        List<RentalSales> GetRentalRecentSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Service Recent sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<ServiceSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/servicerecentsales")]
        List<ServiceSales> GetServiceRecentSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Equipment pending sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<EquipmentSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentpendingsales")]
        List<EquipmentSales> GetEquipmentPendingSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Parts pending sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<PartsSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partspendingsales")]
        List<PartsSales> GetPartsPendingSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Rental pending sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<RentalSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalpendingsales")]
        List<RentalSales> GetRentalPendingSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Service pending sales for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<ServiceSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/servicependingsales")]
        List<ServiceSales> GetServicePendingSales(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to get all the Equipment Invoices for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<Invoice></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentinvoices")]
        List<Invoice> GetEquipmentInvoices(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to get all the Parts Invoices for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<Invoice></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partsinvoices")]
        List<Invoice> GetPartsInvoices(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to get all the Rental Invoices for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<Invoice></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalinvoices")]
        List<Invoice> GetRentalInvoices(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to get all the Service Invoices for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<Invoice></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/serviceinvoices")]
        List<Invoice> GetServiceInvoices(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Equipment order history for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<EquipmentSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentorderhistory")]
        List<EquipmentSales> GetEquipmentOrderHistory(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Parts order history for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<PartsSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partsorderhistory")]
        List<PartsSales> GetPartsOrderHistory(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Rental order history for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<RentalSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalorderhistory")]
        List<RentalSales> GetRentalOrderHistory(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Service order history for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<ServiceSales></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/serviceorderhistory")]
        List<ServiceSales> GetServiceOrderHistory(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string ordernumber, string orderdate, string status, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Equipment Invoice Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="invoicenumber"></param>
        /// <returns>List<EquipmentInvoiceLine></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentinvoicelines")]
        List<EquipmentInvoiceLine> GetEquipmentInvoiceLines(int userid, string accesstoken, string invoicenumber, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Rental Invoice Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="invoicenumber"></param>
        /// <returns>List<RentalInvoiceLine></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalinvoicelines")]
        List<RentalInvoiceLine> GetRentalInvoiceLines(int userid, string accesstoken, string invoicenumber, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Parts Invoice Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="invoicenumber"></param>
        /// <returns>List<PartsInvoiceLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partsinvoicelines")]
        List<PartsInvoiceLines> GetPartsInvoiceLines(int userid, string accesstoken, string invoicenumber, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Service Invoice Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="invoicenumber"></param>
        /// <returns>List<ServiceInvoiceLine></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/serviceinvoicelines")]
        List<ServiceInvoiceLine> GetServiceInvoiceLines(int userid, string accesstoken, string invoicenumber, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Equipment Open Quote Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="quoteno"></param>
        /// <returns>List<EquipmentLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentopenquotelines")]
        List<EquipmentLines> GetEquipmentOpenQuoteLines(int userid, string accesstoken, string quoteno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Parts Open Quote Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="quoteno"></param>
        /// <returns>List<PartsLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partsopenquotelines")]
        List<PartsLines> GetPartsOpenQuoteLines(int userid, string accesstoken, string quoteno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Rental Open Quote Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="quoteno"></param>
        /// <returns>List<RentalLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalopenquotelines")]
        List<RentalLines> GetRentalOpenQuoteLines(int userid, string accesstoken, string quoteno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Service Open Quote Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="quoteno"></param>
        /// <returns>List<ServiceLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/serviceopenquotelines")]
        List<ServiceLines> GetServiceOpenQuoteLines(int userid, string accesstoken, string quoteno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Equipment Recent Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<EquipmentLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentrecentsaleslines")]
        List<EquipmentLines> GetEquipmentRecentSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Parts Recent Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<PartsLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partsrecentsaleslines")]
        List<PartsLines> GetPartsRecentSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Rental Recent Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<RentalLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalrecentsaleslines")]
        List<RentalLines> GetRentalRecentSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Service Recent Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<ServiceLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/servicerecentsaleslines")]
        List<ServiceLines> GetServiceRecentSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Equipment Order History Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<EquipmentLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentorderhistorylines")]
        List<EquipmentLines> GetEquipmentOrderHistoryLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Parts Order History Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<PartsLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partsorderhistorylines")]
        List<PartsLines> GetPartsOrderHistoryLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Rental Order History Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<RentalLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalorderhistorylines")]
        List<RentalLines> GetRentalOrderHistoryLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Service Order History Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<ServiceLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/serviceorderhistorylines")]
        List<ServiceLines> GetServiceOrderHistoryLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Equipment Pending Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<EquipmentLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentpendingsaleslines")]
        List<EquipmentLines> GetEquipmentPendingSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Parts Pending Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<PartsLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partspendingsaleslines")]
        List<PartsLines> GetPartsPendingSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Rental Pending Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<RentalLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalpendingsaleslines")]
        List<RentalLines> GetRentalPendingSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Service Pending Sales Lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<ServiceLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/servicependingsaleslines")]
        List<ServiceLines> GetServicePendingSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Equipment open sales lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<EquipmentLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentopensaleslines")]
        List<EquipmentLines> GetEquipmentOpenSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Parts open sales lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<PartsLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/partsopensaleslines")]
        List<PartsLines> GetPartsOpenSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Rental open sales lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<RentalLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rentalopensaleslines")]
        List<RentalLines> GetRentalOpenSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Service open sales lines for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="salesorderno"></param>
        /// <returns>List<ServiceLines></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/serviceopensaleslines")]
        List<ServiceLines> GetServiceOpenSalesLines(int userid, string accesstoken, string salesorderno, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Equipment Invoice Quotes for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns>List<EquipmentQuotes></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/equipmentinvoice")]
        List<EquipmentQuotes> GetEquipmentInvoice(int userid, string accesstoken, string customercode, long pagestart, long rowcount, string sortby, string sortdirection, string quotenumber, string quotationdate, string quotationexpdate, List<string> companylist);

        /// <summary>
        /// Web service method to the get all the Aging Brackets for customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <returns>Dictionary<int, AgingBracket></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/agingbrackets")]
        Dictionary<int, AgingBracket> GetAgingBrackets(int userid, string accesstoken, List<string> companylist);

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
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/agedinvoices")]
        List<Invoice> GetAgedInvoices(int userid, string accesstoken, string customercode, int minvalue, int maxvalue, long pagestart, long rowcount, string ordernumber, string invoicenumber, string sortdirection, string sortby, List<string> companylist);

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
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/receivableinvoicesbydept")]
        List<Invoice> GetReceivableInvoicesByDept(int userid, string accesstoken, string customercode, string department, long pagestart, long rowcount, string ordernumber, string invoicenumber, string sortdirection, string sortby, List<string> companylist);

        /// <summary>
        /// Web service method to get the sales quotes details which will expire in 2 days.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/expiringsalesquotes")]
        List<SalesQuotes> GetExpiringSalesQuotes(int userid, string accesstoken, List<string> companylist);

        /// <summary>
        /// Web service method to get the total number of sales quotes details which will expire in 2 days.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/totalexpiringsalesquotes")]
        int GetTotalExpiringSalesQuotes(int userid, string accesstoken, List<string> companylist);

        /// <summary>
        /// Web service method to get the sales quotes details which will expire in 2 days depending on the customer passed.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        [OperationContract(Name = "GetCustomerExpiringSalesQuotes")]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/customerexpiringsalesquotes")]
        List<SalesQuotes> GetExpiringSalesQuotes(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to get the Number of sales quotes details which will expire in 2 days depending on the customer passed.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        [OperationContract(Name = "GetCustomerTotalExpiringSalesQuotes")]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/customertotalexpiringsalesquotes")]
        int GetTotalExpiringSalesQuotes(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to get the RTS Contracts details which are going to Expire in 30 days.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/rtscontractsexpiring")]
        List<RTSContracts> GetRTSContractsExpiring(int userid, string accesstoken, List<string> companylist);

        /// <summary>
        /// Web service method to get the number of RTS Contracts details which are going to Expire in 30 days.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/totalrtscontractsexpiring")]
        int GetTotalRTSContractsExpiring(int userid, string accesstoken, List<string> companylist);

        /// <summary>
        /// Web service method to get the RTS Contracts details which are going to Expire in 30 days depending on the Customer passed.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        [OperationContract(Name = "GetCustomerRTSContractsExpiring")]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/customerrtscontractsexpiring")]
        List<RTSContracts> GetRTSContractsExpiring(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to get the number of RTS Contracts details which are going to Expire in 30 days depending on the Customer passed.
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <returns></returns>
        [OperationContract(Name = "GetCustomerTotalRTSContractsExpiring")]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/customertotalrtscontractsexpiring")]
        int GetTotalRTSContractsExpiring(int userid, string accesstoken, string customercode, List<string> companylist);

        /// <summary>
        /// Web service method to get the type of customer.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="customercode"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customer/typeofcustomer")]
        Dictionary<string, string> GetTypeOfCustomer(int userid, string accesstoken, string customercode, List<string> companylist);
    }
}
