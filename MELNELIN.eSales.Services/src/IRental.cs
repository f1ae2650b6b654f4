using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eSales.Entities;

namespace MELNELIN.eSales.Services
{
    /// <summary>
    /// Rental availability, unit details, pricing and suggestions (eSalesRentalServices).
    /// </summary>
    [ServiceContract]
    public interface IRental
    {
        /// <summary>
        /// This function calls GetRentalAvailabilitybyModel from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="modelcode"></param>
        /// <param name="manufacturer"></param>
        /// <param name="currequipoffice"></param>
        /// <param name="rentalenddate"></param>
        /// <param name="rentalstartdate"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rental/rentalavailabilitybymodel")]
        List<ModelRentalAvailability> GetRentalAvailabilitybyModel(int userid, string accesstoken, string modelcode, string manufacturer, string currequipoffice, string rentalstartdate, string rentalenddate, List<string> companylist);

        /// <summary>
        /// This function calls GetRentalAvailabilitybyRentalCategory from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="categorycode"></param>
        /// <param name="currequipoffice"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="rentalenddate"></param>
        /// <param name="rentalstartdate"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rental/rentalavailabilitybyrentalcategory")]
        List<ModelRentalAvailability> GetRentalAvailabilitybyRentalCategory(int userid, string accesstoken, string categorycode, string currequipoffice, string pageindex, string pagesize, string rentalstartdate, string rentalenddate, List<string> companylist);

        /// <summary>
        /// This function calls GetRentalUnitDetails from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="unitnumber"></param>
        /// <param name="enddate"></param>
        /// <param name="startdate"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rental/rentalunitdetails")]
        RentalInfo GetRentalUnitDetails(int userid, string accesstoken, string unitnumber, string startdate, string enddate, List<string> companylist);

        /// <summary>
        /// This function calls GetRentalPricing from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="unitnumber"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rental/rentalpricing")]
        List<RentalPricing> GetRentalPricing(int userid, string accesstoken, string unitnumber, string startdate, string enddate, string ratetype, List<string> companylist);

        /// <summary>
        /// This function calls GetSuggestionsForUnit from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rental/suggestionsforunit")]
        List<string> GetSuggestionsForUnit(int userid, string accesstoken, string searchkey, List<string> companylist);

        /// <summary>
        /// This function calls GetSuggestionsForRentalCategory from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rental/suggestionsforrentalcategory")]
        List<RentalCategory> GetSuggestionsForRentalCategory(int userid, string accesstoken, string searchkey, List<string> companylist);

        /// <summary>
        /// This function calls GetSuggestionsForUnitAttachment from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rental/suggestionsforunitattachment")]
        List<string> GetSuggestionsForUnitAttachment(int userid, string accesstoken, string searchkey, List<string> companylist);

        /// <summary>
        /// This function calls GetSuggestionsForUnitComponent from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rental/suggestionsforunitcomponent")]
        List<string> GetSuggestionsForUnitComponent(int userid, string accesstoken, string searchkey, List<string> companylist);

        /// <summary>
        /// GetSuggestionsForRentalModel
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rental/suggestionsforrentalmodel")]
        List<ModelInfo> GetSuggestionsForRentalModel(int userid, string accesstoken, string searchkey, List<string> companylist);

        /// <summary>
        /// Get Departments Auto Suggest
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rental/departmentsautosuggest")]
        List<Dictionary<string,string>> GetDepartmentsAutoSuggest(int userid, string accesstoken, string searchkey, List<string> companylist);
    }
}
