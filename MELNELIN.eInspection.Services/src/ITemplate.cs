/*
 * Declares a WCF REST contract in which every operation is an HTTP POST to its own path relative
 * to the service base address, reads and writes JSON, and can fail with an ExceptionInfo fault.
 * GetTemplate alone wraps both its request and its reply. Every other operation wraps only the
 * request, so its reply is the bare JSON value of its return type. Wrapped request members are
 * named after the parameters, so renaming a parameter changes the wire format callers must send.
 * Most lookups are keyed on a unit number plus a company list and return one string, while a few
 * return dictionaries or lists.
 */
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// The inspection template and its field-value lookups. A field's DataSource is the path of its
    /// lookup; Template.GetTemplate posts to it and reads the bare reply, so lookups use WrappedRequest.
    /// </summary>
    [ServiceContract]
    public interface ITemplate
    {
        /// <summary>
        /// The reply is wrapped too, so the JSON body is an object whose single member,
        /// GetTemplateResult, holds the TemplateObject; renaming the method renames that member.
        /// isrentalcontract is a bool here, so the request must send true or false, while the
        /// from/to and rental lookups below take a parameter of that name as a string.
        /// refreshconfiguration is also a string, not a bool. companylist travels as a JSON array
        /// of strings.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "template")]
        TemplateObject GetTemplate(string accesstoken, string userid, string responselineid, string templatetype, string dealercode, string unitno, string clienttimezoneoffset, string productcategoryname, List<string> companylist, string username, string refreshconfiguration, string extendemployeeid, string customercode, bool isrentalcontract, string rentalcontractno, string rentalpositionno);

        /// <summary>
        /// Request example:
        /// {"accesstoken":"t","userid":"u","extendemployeeid":"e","companylist":["c1"]}. The WCF
        /// JSON serializer writes the Dictionary reply as an array of Key/Value objects, not as a
        /// plain JSON object with one member per key.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "servicecenter")]
        Dictionary<string, string> GetServiceCenters(string accesstoken, string userid, string extendemployeeid, List<string> companylist);

        /// <summary>
        /// Takes the same inputs as GetServiceCenters plus servicecentercode, and its Dictionary
        /// reply has the same Key/Value array shape.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "equipmentoffice")]
        Dictionary<string, string> GetEquipmentOffice(string accesstoken, string userid, string extendemployeeid, List<string> companylist, string servicecentercode);

        /// <summary>
        /// Adds dealercode to unitno and the company list; GetTemplate and getOtherFieldValue also
        /// take a dealercode. The reply is again a Key/Value array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "purpose")]
        Dictionary<string, string> GetPurposeMaster(string accesstoken, string userid, string unitno, string dealercode, List<string> companylist);

        /// <summary>
        /// The reply is a bare JSON string, for example the body "X" with its quotes, not an
        /// object. GetModel through GetEquipmentHourMeter take exactly these four inputs:
        /// accesstoken, userid, unitno and companylist.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "model")]
        string GetModel(string accesstoken, string userid, string unitno, List<string> companylist);

        /// <summary>
        /// Same four unit inputs and bare string reply as GetModel; only the path and method name
        /// differ.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "serialno")]
        string GetSerialno(string accesstoken, string userid, string unitno, List<string> companylist);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "manufacturer")]
        string GetManufacturer(string accesstoken, string userid, string unitno, List<string> companylist);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "unitno")]
        string GetUnitNo(string accesstoken, string userid, string unitno, List<string> companylist);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "modelyear")]
        string GetModelYear(string accesstoken, string userid, string unitno, List<string> companylist);

        /// <summary>
        /// The hour meter comes back as a string, not a number, so any numeric parsing is left to
        /// the caller.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "hourmeter")]
        string GetEquipmentHourMeter(string accesstoken, string userid, string unitno, List<string> companylist);

        /// <summary>
        /// Takes clienttimezoneoffset, as a string, in place of unitno; GetTemplate receives a
        /// parameter of the same name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "date")]
        string GetDate(string accesstoken, string userid, string clienttimezoneoffset, List<string> companylist);

        /// <summary>
        /// GetReceivedFrom, GetLocation, GetStockStatus, GetRFIDNumber and GetProductCategory again
        /// take only the four unit inputs and return a bare string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "receivedfrom")]
        string GetReceivedFrom(string accesstoken, string userid, string unitno, List<string> companylist);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "location")]
        string GetLocation(string accesstoken, string userid, string unitno, List<string> companylist);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "stockstatus")]
        string GetStockStatus(string accesstoken, string userid, string unitno, List<string> companylist);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rfidnumber")]
        string GetRFIDNumber(string accesstoken, string userid, string unitno, List<string> companylist);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "productcategory")]
        string GetProductCategory(string accesstoken, string userid, string unitno, List<string> companylist);

        /// <summary>
        /// GetCustomerName through GetCustomerPhone each add customercode after companylist;
        /// GetTemplate receives a customercode as well.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customername")]
        string GetCustomerName(string accesstoken, string userid, string unitno, List<string> companylist, string customercode);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "partsrep")]
        string GetPartsRep(string accesstoken, string userid, string unitno, List<string> companylist, string customercode);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "servicerep")]
        string GetServiceRep(string accesstoken, string userid, string unitno, List<string> companylist, string customercode);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customeraddress")]
        string GetCustomerAddress(string accesstoken, string userid, string unitno, List<string> companylist, string customercode);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customerphone")]
        string GetCustomerPhone(string accesstoken, string userid, string unitno, List<string> companylist, string customercode);

        /// <summary>
        /// Keyed on extendemployeeid rather than unitno, like GetServiceCenters, but returns one
        /// string instead of a dictionary.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "departmentdescription")]
        string GetDepartmentDescription(string accesstoken, string userid, string extendemployeeid, List<string> companylist);

        /// <summary>
        /// GetShipTo, GetCity and GetState add activitytype to the unit inputs but, unlike the
        /// from/to lookups further down, take no rental contract fields.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "shipto")]
        string GetShipTo(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "city")]
        string GetCity(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "state")]
        string GetState(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype);

        /// <summary>
        /// GetUnitDesc drops activitytype and takes the plain four unit inputs again.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "unitdesc")]
        string GetUnitDesc(string accesstoken, string userid, string unitno, List<string> companylist);

        /// <summary>
        /// From/to lookups share one eight-parameter shape: the four unit inputs, activitytype,
        /// then isrentalcontract as a string, rentalcontractno and rentalpositionno.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "fromcompany")]
        string GetFromCompany(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "tocompany")]
        string GetToCompany(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "carrier")]
        string GetCarrier(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno);

        /// <summary>
        /// The C# defaults (activitytype "1", the others empty) are inserted by the compiler only
        /// at call sites that go through this interface in code; HTTP requests get their values
        /// from the JSON body alone. Each key maps to a list of strings, so each Key/Value entry in
        /// the reply holds a JSON array as its Value.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rentalservicecenters")]
        Dictionary<string, List<string>> GetRentalOffices(string accesstoken, string userid, List<string> companylist, string unitno = "", string activitytype = "1", string rentalcontractno = "", string rentalpositionno = "");

        /// <summary>
        /// Keyed on officecode and the company list, not on a unit; the reply is a Key/Value array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "officeaddress")]
        Dictionary<string, string> GetOfficeAddress(string accesstoken, string userid, string officecode, List<string> companylist);

        /// <summary>
        /// GetFromCity, GetFromState, GetFromAddressLine and GetFromZip share GetFromCompany's
        /// shape, and the To variants mirror them; only the path and method name set them apart.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "fromcity")]
        string GetFromCity(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "fromstate")]
        string GetFromState(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "fromaddress")]
        string GetFromAddressLine(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "fromzip")]
        string GetFromZip(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "tocity")]
        string GetToCity(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "tostate")]
        string GetToState(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "toaddress")]
        string GetToAddressLine(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "tozip")]
        string GetToZip(string accesstoken, string userid, string unitno, List<string> companylist, string activitytype, string isrentalcontract, string rentalcontractno, string rentalpositionno);

        /// <summary>
        /// Takes isrentalcontract and rentalcontractno but no activitytype or rentalpositionno,
        /// unlike the from/to lookups.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "rentalcontractno")]
        string GetRentalContractNo(string accesstoken, string userid, string unitno, List<string> companylist, string isrentalcontract, string rentalcontractno);

        /// <summary>
        /// Combines unitno and extendemployeeid in one lookup; the Dictionary reply uses the
        /// Key/Value array shape.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "extendemployee")]
        Dictionary<string, string> GetExtendEmployee(string accesstoken, string userid, string unitno, string extendemployeeid, List<string> companylist);

        /// <summary>
        /// GetOldUnitNo and GetCustomerUnitNo take only the four unit inputs; getOtherFieldValue
        /// below accepts an oldunitno in its body.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "oldunitno")]
        string GetOldUnitNo(string accesstoken, string userid, string unitno, List<string> companylist);

        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "customerunitno")]
        string GetCustomerUnitNo(string accesstoken, string userid, string unitno, List<string> companylist);

        /// <summary>
        /// mapid and activityid are bound from the path by name, so POST fielddata/12/7 gives mapid
        /// "12" and activityid "7"; path variables must stay string parameters, and renaming one
        /// requires the same change in the UriTemplate. The remaining parameters come from the JSON
        /// body. As with GetRentalOffices, the empty-string defaults for model and oldunitno apply
        /// only to in-code C# callers.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "fielddata/{mapid}/{activityid}")]
        string getOtherFieldValue(string accesstoken, string userid, string mapid, string activityid, string unitno, string dealercode, List<string> companylist, string model = "", string oldunitno = "");

        /// <summary>
        /// Returns a JSON array of MeterReadingInfo objects, whereas GetEquipmentHourMeter yields a
        /// single string for the same four inputs.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "meterreading")]
        List<MeterReadingInfo> GetMeterReading(string accesstoken, string userid, string unitno, List<string> companylist);
    }
}
