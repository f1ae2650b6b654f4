using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eSales.Entities;

namespace MELNELIN.eSales.Services
{
    /// <summary>
    /// Equipment catalogue, search and suggestions, unit details, pricing, texts and linked orders
    /// (eSalesEquipmentServices).
    /// </summary>
    [ServiceContract]
    public interface IEquipment
    {
        /// <summary>
        /// Equipment Services for user
        /// </summary>
        /// <returns>Returns List of equipment product category</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/productcategories")]
        List<ProductCategory> GetEquipmentProductCategories(int userid, string accesstoken, int pagestart, int rowcount,List<string> companylist, string dataLanguageCode, bool imagesRequired, bool showProdCat, string defProdCatList);

        /// <summary>
        /// Get models under product category
        /// </summary>
        /// <param name="productcategorycode">Product Category Code</param>
        /// <returns>Model list</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/modelsbyproductcategory")]
        List<ModelInfo> GetModelsByProductCategory(int userid, string accesstoken, string productcategorycode, int pagestart, int rowcount, List<string> companylist, string dataLanguageCode, bool imagesRequired);

        /// <summary>
        /// Get unit numbers under model
        /// </summary>
        /// <param name="modelcode">Model Code</param>
        /// <returns>Unit number list</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/unitnumbersbymodel")]
        List<string> GetUnitNumbersByModel(int userid, string accesstoken, string modelcode, string manufacturer, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList);

        /// <summary>
        /// Get equipment details
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Equipment Details</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/equipmentdetails")]
        EquipmentInfo GetEquipmentDetails(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Equipment linked sales order
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Linked sales orders</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/equipmentlinkedsalesorders")]
        List<EquipmentSalesOrderHeader> GetEquipmentLinkedSalesOrders(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Equipment Meters
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Equipment Meters</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/equipmentmeters")]
        List<MeterInfo> GetEquipmentMeters(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Equipment pricing
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Equipment pricing</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/equipmentpricing")]
        EquipmentPricing GetEquipmentPricing(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Equipment Text
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/equipmenttext")]
        string GetEquipmentText(int userid, string accesstoken, string unitnumber,List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Equipment Option Text
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/equipmentoptiontext")]
        string GetEquipmentOptionText(int userid, string accesstoken, string unitnumber,List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Rental Details
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/rentaldetails")]
        RentalInfo GetRentalDetails(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Equipment linked Service orders
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Linked service orders</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/equipmentlinkedserviceorders")]
        List<EquipmentServiceOrderHeader> GetEquipmentLinkedServiceOrders(int userid, string accesstoken, string unitnumber, long pagestart, long rowcount, string sortby, string sortdirection, string customercode, string ordernumber, string orderdate, string status, List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Equipment Configuration
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Equipment configuration</returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/equipmentconfigurations")]
        List<EquipmentConfiguration> GetEquipmentConfigurations(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Equipment5CService Text
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/equipment5cservicetext")]
        List<ServiceOrderSegmentText> GetEquipment5CServiceText(string ordernumber, string segmentnumber,string language,List<string> companylist,int userid, string accesstoken, string dataLanguageCode);

        /// <summary>
        /// Getunit Grid Column Order
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/getunitgridcolumnorder")]
        List<CustomizeGridColumn> GetunitGridColumnOrder(int userid, string accesstoken, List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Suggestions For Model
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/autosuggest")]
        List<ModelInfo> GetSuggestionsForModel(int userid, string accesstoken, string searchkey, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList);

        /// <summary>
        /// Search Models
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/searchmodels")]
        List<ModelInfo> SearchModels(int userid, string accesstoken, int pagestart, int rowcount, List<string> productcategory, List<string> manufacturer, List<string> lineofbusiness, List<string> unitnumber, List<string> modelcode, List<string> fleetstatus, List<string> equipmentoffice, string searchkey, List<string> physicalstatus, List<string> equipmentstatus, List<string> equipmenttype, List<string> usedequipment, List<string> rentalcategories, List<string> companylist, string dataLanguageCode, bool imagesRequired, string searchNokey);

        /// <summary>
        /// Search Units
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/searchunits")]
        List<UnitInfo> SearchUnits(int userid, string accesstoken, int pagestart, int rowcount, string sortby, string sortdirection, List<string> productcategory, List<string> manufacturer, List<string> lineofbusiness, List<string> unitnumber, List<string> modelcode, List<string> fleetstatus, List<string> equipmentoffice, string searchkey, List<string> physicalstatus, List<string> equipmentstatus, List<string> equipmenttype, List<string> usedequipment, List<string> rentalcategories, List<string> companylist, string dataLanguageCode, string searchNokey);

        /// <summary>
        /// Suggest All Units
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/suggestallunits")]
        List<string> SuggestAllUnits(int userid, string accesstoken, string unitnumber,List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Manufacturers
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/manufacturers")]
        Dictionary<string, string> GetManufacturers(int userid, string accesstoken,List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Line Of Business
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/lineofbusiness")]
        Dictionary<string, string> GetLineOfBusiness(int userid, string accesstoken,List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Equipment Offices
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/equipmentoffices")]
        List<string> GetEquipmentOffices(int userid, string accesstoken,List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Models
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/models")]
        Dictionary<string, string> GetModels(int userid, string accesstoken,List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Get Rental Category
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/rentalcategory")]
        Dictionary<string, string> GetRentalCategory(int userid, string accesstoken,List<string> companylist, string dataLanguageCode);

        /// <summary>
        /// Auto Suggest Units
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/autosuggestunits")]
        List<EquipmentInfo> AutoSuggestUnits(int userid, string accesstoken, string searchkey, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList);

        /// <summary>
        /// Auto Suggest Manufacture
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/autosuggestmanufacture")]
        List<ManufactureInfo> AutoSuggestManufacture(int userid, string accesstoken,string searchkey, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList);

        /// <summary>
        /// Auto Suggest Product Category
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipment/autosuggestproductcategory")]
        List<ProductCategory> AutoSuggestProductCategory(int userid, string accesstoken,string searchkey, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList);
    }
}
