using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// Inspection transactions: submit and its workflow checks, reports, history, service orders,
    /// rental contract and meter write-backs, RFID notifications and upload status.
    /// </summary>
    [ServiceContract]
    public interface ITransactionService
    {
        /// <summary>
        /// Submit Inspections
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "submitinspections")]
        int SubmitInspections(string accesstoken, string userid, string responselinesid, string formmasterid, string servicecenter, string model, string customercode, string serialno, string unitno, string baseunitno, string type, string responsetext, bool isactive, string createdby, string modifiedby, List<string> companylist, string workflowid, string productcategory, bool equipmentfound, string offlinecreatedutcdate, string offlinemodifiedutcdate, bool useclientdatetime, bool isactivitysubmissionrestricted, int rfidtransactionid, string rentalcontractno, string rentalpositionno, string oldunitno, string transactionchecksum);

        /// <summary>
        /// Is Activity In Progress
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "isactivityinprogress")]
        TemplateMessage IsActivityInProgress(string accesstoken, string userid, string formmasterid, string model, string unitno, string baseunitno, string type, List<string> companylist, string username);

        /// <summary>
        /// Get Work Flow Authorization
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getworkflowauthorization")]
        TemplateMessage GetWorkFlowAuthorization(string accesstoken, string userid, string formmasterid , string model , string unitno , string baseunitno , string type , List<string> companylist, string username, string dealercode, string formmastersequence, string oldunitno);

        /// <summary>
        /// Inspection Report
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "inspectionreport")]
        Dictionary<string, string> InspectionReport(string accesstoken, string userid, string responselinesid, string productcategoryname, List<string> companylist, string username, string dealercode, bool isequipmentfound, string clienttimezoneoffset, bool isofflinesubmitted, string offlinesubmittedtime, bool ispreview, bool isupdate);

        /// <summary>
        /// Get Inspection Report
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, UriTemplate = "inspectionreport?accesstoken={accesstoken}&reportpath={reportpath}&userid={userid}")]
        Stream GetInspectionReport(string accesstoken, string reportpath, string userid);

        /// <summary>
        /// Get Equipment History
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getequipmenthistory")]
        List<InspectionInfo> GetEquipmentHistory(string accesstoken, string userid, string username, string baseunitno, string oldparentunit, string unitno, List<string> companylist, string clienttimezoneoffset, string dealercode);

        /// <summary>
        /// Get Rental Equipment History
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getrentalequipmenthistory")]
        List<InspectionInfo> GetRentalEquipmentHistory(string accesstoken, string userid, string username, string baseunitno, string unitno, List<string> rentallines, List<string> companylist, string clienttimezoneoffset, string dealercode);

        /// <summary>
        /// Generate Service Order
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "generateserviceorder")]
        ServiceOrderDetails GenerateServiceOrder(string responselinesid, string userid, string username, string unitno, string serialno, string servicecenter, string modelcode, string dealercode, string company);

        /// <summary>
        /// Get Unsubmitted Activities
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getunsubmittedactivities")]
        List<ResponseLines> GetUnsubmittedActivities(string accesstoken, string userid, string username, string dealercode, string company, string clienttimezoneoffset);

        /// <summary>
        /// To save the cycle count data
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "savecyclecountdata")]
        bool SaveCycleCountData(string unitno, string erpowneroffice, string erpcurrentoffice, string appcurrentoffice, string serialno, string cyclecountno, string userid, List<string> companylist);

        /// <summary>
        /// Delete Activity
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "deleteactivity")]
        bool DeleteActivity(string accesstoken, string userid, string username,string responselinesid, string dealercode , string transactionchecksum);

        /// <summary>
        /// Save Audit Trail
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "saveaudittrail")]
        bool SaveAuditTrail(string accesstoken, string userid, List<AuditInfo> AuditTrailList,string dealercode);

        /// <summary>
        /// ActivityWorkFlowAuthorization
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="formmasterid"></param>
        /// <param name="model"></param>
        /// <param name="unitno"></param>
        /// <param name="baseunitno"></param>
        /// <param name="type"></param>
        /// <param name="companylist"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "activityworkflowauthorization")]
        TemplateMessage ActivityWorkFlowAuthorization(string accesstoken, string userid, string formmasterid, string model, string unitno, string baseunitno, string type, List<string> companylist, string username, string dealercode, string formmastersequence, string oldunitno,bool isrentalcontract=false);

        /// <summary>
        /// Push Notification
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "pushnotification")]
        List<NotificationResult> PushNotification(EquipmentInfo equipmentdetails, int rfidtype, string sequence, string branch, string transactionon, string transactionno, string userid);

        /// <summary>
        /// Get Notification List
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getnotificationlist")]
        List<RFIDNotification> GetNotificationList(string accesstoken, string userid, string company, string employeeno, int rfidtype, string startdate, string enddate);

        /// <summary>
        /// Check If Service Order Exists
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "checkifserviceorderexists")]
        ServiceOrderDetails CheckIfServiceOrderExists(string unitno, string serialno, string servicecenter, string modelcode, string company, string userid, string dealercode);

        /// <summary>
        /// Get Print Data
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getprintdata")]
        PrintData GetPrintData(string accesstoken, string userid, string dealercode, string username, string responselinesid, string clienttimezoneoffset, List<string> companylist);

        /// <summary>
        /// Get Report Link
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, UriTemplate = "inspection?accesstoken={accesstoken}&username={username}&path={path}")]
        Stream GetReportLink(string accesstoken, string path, string username);

        /// <summary>
        /// Update Contract Status In Extend
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "updatecontractstatusinextend")]
        RentalInfo UpdateContractStatusInExtend(string accesstoken, string employeeno, string responselinesid, string customercode, string unitno, string rentalcontractno, string rentalpositionno, string question, string answer, string questioncode, List<string> companylist, string dealercode);

        /// <summary>
        /// Get File Name
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getfilename")]
        List<string> GetFileName(string responselinesid, List<string> companylist, string username, string dealercode);

        /// <summary>
        /// Get IDMUpload Statusby Transation
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getidmuploadstatusbytransation")]
        bool GetIDMUploadStatusbyTransation(string responselinesid, string username);

        /// <summary>
        /// Get Not Uploaded Files
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "getnotuploadedfiles")]
        Dictionary<string, List<string>> GetNotUploadedFiles(string dealercode, int startday, int priorday);

        /// <summary>
        /// Update Rental Contract Office
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "updaterentalcontractoffice")]
        bool UpdateRentalContractOffice(string accesstoken, string userid, string unitno, string responselinesid, string username, string dealercode, List<string> companylist, string activitytype, string rentalcontractno, string rentalpositionno);

        /// <summary>
        /// Update Meter
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "updatemeter")]
        GeneralResponseObject UpdateMeter(string responselinesid, string userid, string username, string unitno, string serialno, string employeeno, string servicecenter, string modelcode, string dealercode, string company);
    }
}
