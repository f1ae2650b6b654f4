/*
 * Declares a WCF REST contract for inspection pictures, their annotations and the documents linked
 * to them. Most operations are JSON POSTs scoped by a companylist and a responselinesid or
 * pictureid. GetPictures is the exception: a GET whose arguments come from the query string and
 * whose result is a raw Stream. All operations can fault with an ExceptionInfo detail.
 */
using MELNELIN.eInspection.Entities;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace MELNELIN.eInspection.Services
{
    [ServiceContract]
    public interface IPictureService
    {
        /// <summary>
        /// The picture itself travels as the picturedata string, alongside its photo and form
        /// fields; the Dictionary result is written by the JSON serializer as an array of Key/Value
        /// objects, not as a JSON map.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
        RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "pictures/save")]
        Dictionary<string, string> SavePictures(string accesstoken, string userid, string responselinesid, string unitnumber, string serialno
         , List<string> companylist, string picturedata, string formmasterid, string createdby, string
         modifiedby, string photoid, string photoname, string photocaption, string fieldid, string photoindex, bool issales);

        /// <summary>
        /// Removes several pictures in one call, one PictureInfo per entry in the list.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
        RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "pictures/delete")]
        bool DeletePictures(string accesstoken, string userid, string responselinesid, string formmasterid, List<PictureInfo> pictureinfo, List<string> companylist, string modifiedby);

        /// <summary>
        /// A request such as pictures/get?image=a.jpg&amp;userid=7 binds imagename to a.jpg and
        /// userid to 7; as the result is a Stream, its bytes form the response body directly
        /// instead of being serialized as JSON.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "pictures/get?image={imagename}&userid={userid}")]
        Stream GetPictures(string imagename, string userid = "");

        /// <summary>
        /// WrappedRequest wraps only the request, so the response is a bare JSON array of
        /// PictureInfo rather than an object holding a GetPictureURLResult member.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest,
        RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "pictures/geturls")]
        List<PictureInfo> GetPictureURL(string accesstoken, string formmasterid, string responselinesid, string filetype, List<string> companylist, string userid = "");

        /// <summary>
        /// JSON member names must match parameter names exactly, so the body must spell
        /// responelinesid as written here.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
        RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "pictures/annotations/save")]
        int SaveAnnotations(string accesstoken, string userid, string pictureid, string imagename, List<AnnotationInfo> annotationinfo, string createdby, string modifiedby, string responelinesid, string formmasterid, List<string> companylist);

        /// <summary>
        /// Removes one annotation, picked by annotationid under the given pictureid, and reports
        /// the outcome as a bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
        RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "pictures/annotations/delete")]
        bool DeleteAnnotations(string accesstoken, string userid, string pictureid, string annotationid, string modifiedby, List<string> companylist);


        /// <summary>
        /// Reads the annotations for one picture, also taking the responselinesid and formmasterid
        /// it belongs to.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
        RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "pictures/annotations/getannotations")]
        List<AnnotationInfo> GetAnnotations(string accesstoken, string userid, string pictureid, string responselinesid, string formmasterid, List<string> companylist);

        /// <summary>
        /// Maps a list of DocumentDetails onto pictures and answers with a list of PictureInfo.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
        RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "pictures/update/picturedocumentid")]
        List<PictureInfo> UpdateDocumentPicture(string responselinesid, List<string> companylist, string type, string formmasterid, string modifiedby, List<DocumentDetails> documentlist, string userid = "");

    }
}
