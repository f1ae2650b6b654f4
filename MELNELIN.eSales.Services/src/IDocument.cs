using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eSales.Entities;

namespace MELNELIN.eSales.Services
{
    /// <summary>
    /// Image library: uploaded images and the image stream (eSalesDocumentServices).
    /// </summary>
    [ServiceContract]
    public interface IDocument
    {
        /// <summary>
        /// The image file as a stream (GET); image links built from ServiceURI point here.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/image?screencode={screencode}&imgfile={imgfile}")]
        Stream GetImages(string screencode, string imgfile);

        /// <summary>
        /// Delete Image
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/deleteimage")]
        String DeleteImage(Int32 userid, String accesstoken, Int32 imageid);

        /// <summary>
        /// Get Uploaded Images
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/getimages")]
        List<DocumentInfo> GetUploadedImages(Int32 userid, String accesstoken, String screen, String searchstring, List<String> companylist, Int32 pagestart, Int32 rowcount, String dataLanguageCode, String productCategoryCode, String modelCode, String manufactureCode);

        /// <summary>
        /// Upload Images
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "document/uploadimages")]
        DocumentInfo UploadImages(Int32 userid, String accesstoken, String screen, String searchstring, String picturename, String image, List<String> companylist, String dataLanguageCode, String productCategoryCode, String modelCode, String manufactureCode);
    }
}
