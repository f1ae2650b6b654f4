/*
 * Declares a WCF REST contract for signatures: saving a batch of SignatureDetails, returning a
 * stored signature image as a stream, listing signature URLs for a form and header, and reading
 * the signature structure for a form and dealer. Every operation is a POST with a JSON response
 * and can fault with an ExceptionInfo detail.
 */
using MELNELIN.eInspection.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace MELNELIN.eInspection.Services
{
    [ServiceContract]
    public interface ISignatureService
    {
        /// <summary>
        /// The whole batch of signatures for one responselinesid arrives in a single call and the
        /// result is one bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
        RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "signature/save")]
        bool SaveSignatures(string accesstoken, string userid, string responselinesid, List<SignatureDetails> signaturedetails, string createdby, List<string> companylist);

        /// <summary>
        /// Although the method is POST, its only argument is bound from the image query-string
        /// value, so the request body carries no parameters.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "signature/get?image={imagename}")]
        Stream GetSignatures(string imagename);

        /// <summary>
        /// The client time zone offset is sent as a string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
        RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "signature/geturls")]
        List<SignatureInfo> GetSignatureURL(string accesstoken, string userid, string formmasterid, string headerid, string clienttimezoneoffset, List<string> companylist);

        /// <summary>
        /// Returns the list of SignatureMasterInfo for one form and dealer code.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "signature/signaturestructure")]
        List<SignatureMasterInfo> GetSignatureMasterInfo(string accesstoken, string userid, string formmasterid, string dealercode, List<string> companylist);
    }
}
