/*
 * Serves image documents over a WCF web endpoint: it returns one image as a PNG stream, and it
 * lists, uploads and deletes images. Each operation except GetImages first checks the user's
 * access token through Authentication and returns null if the token is rejected. It then passes
 * the work to DocumentManager. Both helpers are created on first use and kept in fields for later
 * calls on the same instance. When a token-checked operation fails, it records the request message
 * (with the token masked), the request path and the user id through ExceptionManager.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELNELIN.eSales.Entities;
using MELNELIN.Document.Business;
using System.Net;
using System.ServiceModel.Web;
using System.IO;
using MELNELIN.User.Business;
using MELNELIN.ExceptionHandler.Business;

namespace MELNELIN.eSales.Services
{
    public class eSalesDocumentServices : IDocument
    {
        /// <summary>
        /// Every operation checks this for null and creates it if needed, so no operation depends
        /// on another having run first.
        /// </summary>
        DocumentManager DocManager = null;
        Authentication authentication = null;

        /// <summary>
        /// No access token is checked here, and screencode is not used; only imgfile reaches
        /// DocumentManager.
        /// </summary>
        public Stream GetImages(string screencode, string imgfile)
        {
            Stream finalImage = null;
            try
            {
                if (DocManager == null) { DocManager = new DocumentManager(); }
                finalImage = DocManager.ImageToStream(imgfile);
                // This runs only after ImageToStream returns without throwing, so a failed lookup
                // never sets the PNG content type.
                WebOperationContext.Current.OutgoingResponse.ContentType = "image/png";
            }
            catch(Exception ex) 
            {
                throw ex;
            }

            return finalImage;
        }

        /// <summary>
        /// The exception is logged but not rethrown, so a failed delete returns the initial value
        /// of ret rather than an error.
        /// </summary>
        public String DeleteImage(Int32 userid, String accesstoken, Int32 imageid)
        {
            String ret = "";
            try
            {
                if (authentication == null) { authentication = new Authentication(); }
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                { return null; }

                if (DocManager == null) { DocManager = new DocumentManager(); }
                ret = DocManager.DeleteImage(imageid);

            }
            catch (Exception ex)
            {
                string requestParameter = OperationContext.Current.RequestContext.RequestMessage.ToString();
                // The raw message contains the token, so every occurrence is replaced before
                // saving. The null-or-empty guard matters because string.Replace throws on a null
                // or empty search value.
                if (!String.IsNullOrEmpty(accesstoken)) { requestParameter = requestParameter.Replace(accesstoken, "***"); }
                // The path and query of the request address go to SaveException as its second
                // argument.
                String textDate = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager exManager = new ExceptionManager();
                exManager.SaveException(ex, textDate, requestParameter, userid);
            }

            return ret;
        }

        public List<DocumentInfo> GetUploadedImages(Int32 userid, String accesstoken, String screen, String searchstring, List<String> companylist, Int32 pagestart, Int32 rowcount, String dataLanguageCode, String productCategoryCode, String modelCode, String manufactureCode)
        {
            List<DocumentInfo> finallist = new List<DocumentInfo>();
            try
            {
                if (authentication == null) { authentication = new Authentication(); }
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                { return null; }

                if (DocManager == null) { DocManager = new DocumentManager(); }
                // The paging values come first in this call, ahead of companylist, which is not
                // the order they have in this method's signature.
                finallist = DocManager.GetImages(pagestart, rowcount, companylist, screen, searchstring, dataLanguageCode, productCategoryCode, modelCode, manufactureCode);
            }
            catch (Exception ex)
            {
                string requestParameter = OperationContext.Current.RequestContext.RequestMessage.ToString();
                if (!String.IsNullOrEmpty(accesstoken)) { requestParameter = requestParameter.Replace(accesstoken, "***"); }
                String textDate = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager exManager = new ExceptionManager();
                exManager.SaveException(ex, textDate, requestParameter, userid);
                // Only the message is passed on to the caller; the original type and stack trace
                // survive only in the saved exception record.
                throw new WebException(ex.Message);
            }
            return finallist;

        }

        public DocumentInfo UploadImages(Int32 userid, String accesstoken, String screen, String searchstring, String picturename, String image, List<String> companylist, String dataLanguageCode, String productCategoryCode, String modelCode, String manufactureCode)
        {
            DocumentInfo ret = new DocumentInfo();
            try
            {
                if (authentication == null) { authentication = new Authentication(); }
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                { return null; }

                if (DocManager == null) { DocManager = new DocumentManager(); }
                // image is passed before picturename here, which is the reverse of their order in
                // this method's signature.
                ret = DocManager.UploadImages(userid, screen, searchstring, image, picturename, companylist, dataLanguageCode, productCategoryCode, modelCode, manufactureCode);
            }
            catch (Exception ex)
            {
                string requestParameter = OperationContext.Current.RequestContext.RequestMessage.ToString();
                if (!String.IsNullOrEmpty(accesstoken)) { requestParameter = requestParameter.Replace(accesstoken, "***"); }
                String textDate = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager exManager = new ExceptionManager();
                exManager.SaveException(ex, textDate, requestParameter, userid);
                // A bare throw keeps the original exception and its stack trace, unlike the
                // WebException wrapping in GetUploadedImages.
                throw;
            }
            return ret;
        }
    }
}
