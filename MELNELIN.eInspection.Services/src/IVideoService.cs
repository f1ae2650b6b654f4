using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspection.Services
{
    /// <summary>
    /// Chunked video upload.
    /// </summary>
    [ServiceContract]
    public interface IVideoService
    {
        /// <summary>
        /// API to Save Videos
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="responselinesid"></param>
        /// <param name="unitnumber"></param>
        /// <param name="serialno"></param>
        /// <param name="companylist"></param>
        /// <param name="picturedata"></param>
        /// <param name="formmasterid"></param>
        /// <param name="createdby"></param>
        /// <param name="modifiedby"></param>
        /// <param name="photoid"></param>
        /// <param name="photoname"></param>
        /// <param name="photocaption"></param>
        /// <param name="fieldid"></param>
        /// <param name="dealercode"></param>
        /// <param name="islastchunk"></param>
        /// <param name="isfirstchunk"></param>
        /// <param name="chunknum"></param>
        /// <param name="photoindex"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "videos/save")]
        Dictionary<string, string> SaveVideos(string accesstoken, string userid, string responselinesid, string unitnumber, string serialno, List<string> companylist, string picturedata, string formmasterid, string createdby, string modifiedby, string photoid, string photoname, string photocaption, string fieldid, string dealercode, bool islastchunk, bool isfirstchunk, int chunknum, string photoindex);
    }
}
