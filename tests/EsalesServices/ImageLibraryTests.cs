/*
 * Uploads a picture for a one-off product category, finds it in the image list, fetches it over
 * its DocumentUrl, then deletes it and checks that the list is empty again. Every document call is
 * built by Fields, which adds company and filter fields on top of AccountTests.AsAdmin's sign-in
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// The image library (eSalesDocumentServices.svc over 007 DocumentManager / ImageManager, 046 DocumentControl and
    /// db/40_esales_users.sql; pictures in the folders the configuration rows name, here local storage).
    /// </summary>
    public class ImageLibraryTests
    {
        private const string Documents = "eSalesServices/eSalesDocumentServices.svc/document/";
        private const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAQAAAAECAIAAAAmkwkpAAAAEElEQVR4nGNQSDgARwzEcQD+QxQB7BidQwAAAABJRU5ErkJggg==";

        [Fact]
        public void UploadedCategoryPictureIsListedStreamedAndDeleted()
        {
            // PC plus eight upper-case hex digits gives a category no other run uses, so the list
            // for it holds only this upload.
            string category = "PC" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            Dictionary<string, object> uploaded = (Dictionary<string, object>)AccountTests.Result(Documents + "uploadimages", Fields(new
            {
                screen = "ProductCategories", searchstring = category, picturename = "photo.png", image = Png
            }));
            int id = (int)uploaded["Id"];
            List<Dictionary<string, object>> listed = List(category);
            string link = (string)listed.Single()["DocumentUrl"];
            // DocumentUrl is absolute; cutting Service.Root off its front leaves the relative path
            // that Service.Get expects.
            Service.Reply picture = Service.Get(link.Substring(Service.Root.Length));
            object deleted = AccountTests.Result(Documents + "deleteimage", AccountTests.AsAdmin(new { imageid = id }));

            Assert.Equal(id, listed.Single()["Id"]);
            Assert.Equal("photo.png", listed.Single()["PictureName"]);
            // The link names the screen with the company suffix _100, and the file sits under the
            // local image folder, named after the category with a .png extension.
            Assert.EndsWith("screencode=ProductCategories_100&imgfile=/tmp/MELNELIN/eSalesServices/Images/ProductCategories/100/" + category + ".png", link);
            Assert.Equal(HttpStatusCode.OK, picture.Status);
            Assert.NotEmpty(picture.Body);
            // deleteimage answers the text "1" on success, not a number.
            Assert.Equal("1", deleted);
            Assert.Empty(List(category));
        }

        private static List<Dictionary<string, object>> List(string category)
        {
            // getimages uses the same screen and category as the upload and asks for the first 10
            // rows.
            return ((object[])AccountTests.Result(Documents + "getimages", Fields(new { screen = "ProductCategories", searchstring = category, pagestart = 0, rowcount = 10 })))
                .Cast<Dictionary<string, object>>().ToList();
        }

        /// <summary>
        /// Adds the fields the document operations read on top of the admin sign-in fields: company
        /// 100, language en, and empty category, model and manufacturer codes.
        /// </summary>
        private static Dictionary<string, object> Fields(object fields)
        {
            Dictionary<string, object> body = AccountTests.AsAdmin(fields);
            body["companylist"] = new[] { "100" };
            body["dataLanguageCode"] = "en";
            body["productCategoryCode"] = "";
            body["modelCode"] = "";
            body["manufactureCode"] = "";
            return body;
        }
    }
}
