/*
 * Declares the service contract for reading and updating dealer workflow settings and for updating
 * signature structures. Every operation is an HTTP POST that takes and returns JSON, with Wrapped
 * body style: each parameter is sent as a named member of one JSON request object, and the result
 * comes back wrapped in an object named after the operation. Each call carries an access token and
 * a dealer code, and userid is declared optional. Whatever class implements this interface
 * supplies the behaviour; the contract only fixes routes, formats and the fault type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// Only members marked OperationContract become endpoints. Their UriTemplates ("workflow/get",
    /// "workflow/update", "signaturestructure/update") are relative to the endpoint address, so
    /// renaming a template changes the client-facing route. Declared faults carry ExceptionInfo.
    /// </summary>
    [ServiceContract]
    public interface IAuthorization
    {
        #region Workflow Details

        /// <summary>
        /// method to get WorkFlowDetails
        /// </summary>
        /// <param name="dealercode">dealercode</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "workflow/get")]
        List<WorkFlowInfo> GetWorkFlowDetails(string accesstoken, string dealercode, bool isrentalcontract = false, string userid = null);

        /// <summary>
        /// method to update WorkFlowDetails
        /// </summary>
        /// <param name="workflowdetailslist">WorkFlowInfo list</param>
        /// <param name="dealercode">dealercode</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "workflow/update")]
        int UpdateWorkFlowDetails(string accesstoken, string dealercode, List<WorkFlowInfo> workflowdetailslist, string userid = null);

        #endregion Workflow Details

        #region Signature master Info

        /// <summary>
        /// Method to Update SignatureStructure by Dealercode
        /// </summary>
        /// <param name="accesstoken">accesstoken</param>
        /// <param name="signaturemasterinfolist">List of SignatureMasterInfo</param>
        /// <param name="dealercode">dealercode</param>
        /// <param name="createdby">createdby</param>
        /// <param name="modifiedby">modifiedby</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "signaturestructure/update")]
        string UpdateSignatureMasterInfo(string accesstoken, List<SignatureMasterInfo> signaturemasterinfolist, string dealercode, string createdby, string modifiedby, string userid = null);
        #endregion Signature master Info
    }
}
