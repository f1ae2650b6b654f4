/*
 * Exercises the picture service end to end. Save posts a generated JPEG and returns its PhotoId
 * and ImageName, and Urls reads the listing of a transaction. The tests check the stored file
 * under Folders, the listing fields, the streamed bytes, deletion, saving for two companies and
 * document linking. Each test takes a random transaction id from NewTransaction, so its listing
 * normally holds only its own pictures. The streaming test compares against
 * PictureManager.Compress run on the stored file, so the test and the service use the same library
 * for delivery.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using MELNELIN.Picture.Business;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Pictures of an inspection (ePictureService.svc over 034 PictureManager, 024 Picture.Data and
    /// db/25_einspection_documents.sql): saved under the InspectionImages folder of 040's Web.config,
    /// listed from MariaDB, streamed back, deleted, linked to a document of the store.
    /// </summary>
    [Collection("eInspection pictures and documents")]
    public class PictureTests
    {
        internal const string Pictures = "eInspectionServices/ePictureService.svc/";
        /// <summary>
        /// File root of the service on the test host; saved pictures land in its InspectionImages
        /// folder.
        /// </summary>
        internal const string Folders = "/tmp/MELNELIN/eInspectionServices/";
        /// <summary>
        /// Shared by all tests; Random is not thread-safe, so NewTransaction locks it.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>A transaction (response line) id no earlier run used.</summary>
        internal static string NewTransaction()
        {
            // Next's upper bound is exclusive, so ids run from 100000 to 999999998.
            lock (random) return random.Next(100000, 999999999).ToString();
        }

        /// <summary>A width x height JPEG with a gradient, base64.</summary>
        internal static string Jpeg(int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                // Each channel stays within 0..254 because x stays below width; for width 40, x =
                // 39 gives 39*255/40 = 248.
                for (int x = 0; x < width; x++)
                    for (int y = 0; y < height; y++)
                        bitmap.SetPixel(x, y, Color.FromArgb(x * 255 / width, y * 255 / height, 128));
                // JPEG is lossy, so tests compare what is streamed with the stored file, not with
                // these pixels.
                bitmap.Save(stream, ImageFormat.Jpeg);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>A string-to-string map as the services answer it ([{Key, Value}] or an object).</summary>
        internal static Dictionary<string, string> Map(object reply)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            // Both reply shapes give the same map; a repeated key keeps its last value, and any
            // other reply yields an empty map.
            if (reply is object[] pairs)
                foreach (Dictionary<string, object> pair in pairs)
                    map[(string)pair["Key"]] = Convert.ToString(pair["Value"]);
            else if (reply is Dictionary<string, object> members)
                foreach (KeyValuePair<string, object> member in members)
                    map[member.Key] = Convert.ToString(member.Value);
            return map;
        }

        /// <summary>Saves a picture through the service; its PhotoId and ImageName.</summary>
        internal static Dictionary<string, string> Save(string transaction, string picture, string caption = "Front")
        {
            // The serial number, unit, transaction, caption and photo index make up the stored
            // file name, checked in the first test as "_SN_4711_U100_<transaction>_Front_1.jpg".
            Service.Reply reply = Service.Post(Pictures + "pictures/save", new
            {
                accesstoken = "", userid = "1", responselinesid = transaction, unitnumber = "U100", serialno = "SN-4711",
                companylist = new[] { "100" }, picturedata = picture, formmasterid = "1", createdby = "admin", modifiedby = "admin",
                photoid = "0", photoname = "", photocaption = caption, fieldid = "", photoindex = "1", issales = false
            });
            Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
            return Map(reply.Json["SavePicturesResult"]);
        }

        internal static object[] Urls(string transaction, string filetype)
        {
            Service.Reply reply = Service.Post(Pictures + "pictures/geturls", new
            {
                accesstoken = "", formmasterid = "1", responselinesid = transaction, filetype, companylist = new[] { "100" }, userid = ""
            });
            Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
            // The listing body is a bare JSON array, so it is deserialized directly instead of
            // being read from a Result member.
            return (object[])new System.Web.Script.Serialization.JavaScriptSerializer().DeserializeObject(reply.Body);
        }

        [Fact]
        public void SavedPictureIsListedAndStreamedBackAsStored()
        {
            string transaction = NewTransaction();
            Dictionary<string, string> saved = Save(transaction, Jpeg(40, 30));
            string stored = Folders + "InspectionImages/" + saved["ImageName"];

            // The serial's hyphen appears as an underscore in the file name.
            Assert.EndsWith("_SN_4711_U100_" + transaction + "_Front_1.jpg", saved["ImageName"]);
            Assert.True(File.Exists(stored));
            Dictionary<string, object> listed = (Dictionary<string, object>)Urls(transaction, "image").Single();
            Assert.Equal(saved["PhotoId"], listed["PhotoID"]);
            Assert.Equal(saved["ImageName"], listed["PhotoName"]);
            Assert.EndsWith("image=" + saved["ImageName"], (string)listed["PhotoURL"]);
            // Width and height come back as strings, and the picture gets the general photo
            // question.
            Assert.Equal(new object[] { "40", "30", "image", "General Photo" },
                new[] { listed["Width"], listed["Height"], listed["FileType"], listed["PhotoQuestion"] });

            // GetPictures streams the stored picture in its delivery form (034 PictureManager.Compress).
            byte[] fetched = new WebClient().DownloadData((string)listed["PhotoURL"]);
            byte[] expected;
            // Disposing the Image releases the stored file that FromFile holds open.
            using (Image image = Image.FromFile(stored))
            using (MemoryStream delivered = (MemoryStream)new PictureManager().Compress(image))
                expected = delivered.ToArray();
            Assert.Equal(expected, fetched);
        }

        [Fact]
        public void PictureSavedForTwoCompaniesIsListedOnce()
        {
            string transaction = NewTransaction();
            Service.Reply reply = Service.Post(Pictures + "pictures/save", new
            {
                accesstoken = "", userid = "1", responselinesid = transaction, unitnumber = "U100", serialno = "SN-4711",
                companylist = new[] { "100", "200" }, picturedata = Jpeg(20, 20), formmasterid = "1", createdby = "admin", modifiedby = "admin",
                photoid = "0", photoname = "", photocaption = "Front", fieldid = "", photoindex = "1", issales = false
            });

            Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
            // Saving for companies 100 and 200 still lists a single picture.
            Assert.Single(Urls(transaction, "image"));
        }

        [Fact]
        public void PictureOutsideTheImagesFolderIsRefused()
        {
            // An image name with encoded ../ segments that leads out of InspectionImages must end
            // in HTTP 500.
            Service.Reply reply = Service.Get(Pictures + "pictures/get?image=..%2F..%2FeInspectionServices%2FWeb.config&userid=1");
            Assert.Equal(HttpStatusCode.InternalServerError, reply.Status);
        }

        [Fact]
        public void DeletedPictureLeavesTheFolderAndTheList()
        {
            string transaction = NewTransaction();
            Dictionary<string, string> saved = Save(transaction, Jpeg(20, 20));
            object picture = new { PhotoID = saved["PhotoId"], PhotoName = saved["ImageName"] };

            Service.Reply deleted = Service.Post(Pictures + "pictures/delete", new
            {
                accesstoken = "", userid = "1", responselinesid = transaction, formmasterid = "1",
                pictureinfo = new[] { picture }, companylist = new[] { "100" }, modifiedby = "admin"
            });
            // A second delete of the same picture is sent before any assertion.
            Service.Reply again = Service.Post(Pictures + "pictures/delete", new
            {
                accesstoken = "", userid = "1", responselinesid = transaction, formmasterid = "1",
                pictureinfo = new[] { picture }, companylist = new[] { "100" }, modifiedby = "admin"
            });

            Assert.Equal(true, deleted.Json["DeletePicturesResult"]);
            Assert.False(File.Exists(Folders + "InspectionImages/" + saved["ImageName"]));
            Assert.Empty(Urls(transaction, "image"));
            // Once the picture is gone, deleting it again answers false.
            Assert.Equal(false, again.Json["DeletePicturesResult"]);
        }

        [Fact]
        public void PictureDeletedForTwoCompaniesIsReportedDeleted()
        {
            string transaction = NewTransaction();
            Dictionary<string, string> saved = Save(transaction, Jpeg(20, 20));

            Service.Reply deleted = Service.Post(Pictures + "pictures/delete", new
            {
                accesstoken = "", userid = "1", responselinesid = transaction, formmasterid = "1",
                pictureinfo = new[] { new { PhotoID = saved["PhotoId"], PhotoName = saved["ImageName"] } }, companylist = new[] { "100", "200" }, modifiedby = "admin"
            });

            // Deleting for two companies, one of which never had the picture, is still reported as
            // done.
            Assert.Equal(true, deleted.Json["DeletePicturesResult"]);
            Assert.Empty(Urls(transaction, "image"));
        }

        [Fact]
        public void DocumentIdIsLinkedToTheUploadedPicture()
        {
            string transaction = NewTransaction();
            Dictionary<string, string> saved = Save(transaction, Jpeg(20, 20));

            Service.Reply reply = Service.Post(Pictures + "pictures/update/picturedocumentid", new
            {
                responselinesid = transaction, companylist = new[] { "100" }, type = "image", formmasterid = "1", modifiedby = "admin",
                documentlist = new[] { new { documentID = 4711, fileName = saved["ImageName"] } }, userid = "1"
            });

            Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
            Assert.Equal(saved["ImageName"], ((Dictionary<string, object>)((object[])reply.Json["UpdateDocumentPictureResult"]).Single())["PhotoName"]);
            // The document id sent as a number is listed as the string "4711".
            Assert.Equal("4711", ((Dictionary<string, object>)Urls(transaction, "image").Single())["eToolsDocumentID"]);
        }
    }
}
