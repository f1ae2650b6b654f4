/*
 * Checks picture notes end to end. A picture is saved on a fresh transaction through PictureTests'
 * helpers, and two notes are saved on it. The notes are read back with Get and checked on the
 * rendered annotated file, then deleted one at a time. Get posts one picture and transaction to
 * getannotations and fails with the server's reply body on any status other than OK. The xUnit
 * collection makes these tests run one after another with the other picture and document tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Notes drawn on a picture (ePictureService.svc pictures/annotations/*, 034 PictureManager): kept in
    /// MariaDB per picture, and the picture with its notes printed under it written to ImagesWithAnnotations.
    /// </summary>
    [Collection("eInspection pictures and documents")]
    public class AnnotationTests
    {
        private const string Annotations = PictureTests.Pictures + "pictures/annotations/";

        /// <summary>
        /// The transaction is sent as responselinesid; the result is the picture's array of notes.
        /// </summary>
        private static object[] Get(string transaction, string photo)
        {
            Service.Reply reply = Service.Post(Annotations + "getannotations", new
            {
                accesstoken = "", userid = "1", pictureid = photo, responselinesid = transaction, formmasterid = "1", companylist = new[] { "100" }
            });
            // Passing the body as the message shows the server's answer when the call fails.
            Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
            return (object[])reply.Json["GetAnnotationsResult"];
        }

        [Fact]
        public void AnnotationsAreSavedPrintedUnderThePictureAndDeleted()
        {
            // A new transaction keeps this test's notes apart from data left by other tests.
            string transaction = PictureTests.NewTransaction();
            // A 200×100 JPEG is saved; the reply gives the PhotoId and ImageName that every later
            // call uses.
            Dictionary<string, string> saved = PictureTests.Save(transaction, PictureTests.Jpeg(200, 100));

            Service.Reply reply = Service.Post(Annotations + "save", new
            {
                accesstoken = "", userid = "1", pictureid = saved["PhotoId"], imagename = saved["ImageName"],
                annotationinfo = new[]
                {
                    new { annotationid = "1", annotationtext = "Scratch on the left door", xcoordinates = "12", ycoordinates = "34" },
                    new { annotationid = "2", annotationtext = "Tyre worn", xcoordinates = "150", ycoordinates = "80" }
                },
                createdby = "admin", modifiedby = "admin", responelinesid = transaction, formmasterid = "1", companylist = new[] { "100" }
            });

            Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
            // A successful save returns the number 1, not a boolean.
            Assert.Equal(1, reply.Json["SaveAnnotationsResult"]);
            // Notes come back in id order, so kept[0] is note 1.
            Dictionary<string, object>[] kept = Get(transaction, saved["PhotoId"]).Cast<Dictionary<string, object>>().ToArray();
            Assert.Equal(new[] { "1", "2" }, kept.Select(a => (string)a["annotationid"]));
            Assert.Equal(new object[] { "Scratch on the left door", "12", "34" },
                new[] { kept[0]["annotationtext"], kept[0]["xcoordinates"], kept[0]["ycoordinates"] });
            // The rendered copy keeps the picture's 200-pixel width but is taller than 100,
            // because the notes are printed below it.
            using (Image annotated = Image.FromFile(PictureTests.Folders + "ImagesWithAnnotations/" + saved["ImageName"]))
            {
                Assert.Equal(200, annotated.Width);
                Assert.True(annotated.Height > 100, "the notes strip is under the picture");
            }

            Service.Reply deleted = Service.Post(Annotations + "delete", new
            {
                accesstoken = "", userid = "1", pictureid = saved["PhotoId"], annotationid = "1", modifiedby = "admin", companylist = new[] { "100" }
            });
            // Deleting note 99, which doesn't exist, returns false and removes nothing; only note
            // 2 is left.
            Service.Reply unknown = Service.Post(Annotations + "delete", new
            {
                accesstoken = "", userid = "1", pictureid = saved["PhotoId"], annotationid = "99", modifiedby = "admin", companylist = new[] { "100" }
            });

            Assert.Equal(true, deleted.Json["DeleteAnnotationsResult"]);
            Assert.Equal(false, unknown.Json["DeleteAnnotationsResult"]);
            Assert.Equal(new[] { "2" }, Get(transaction, saved["PhotoId"]).Cast<Dictionary<string, object>>().Select(a => (string)a["annotationid"]));

            // Deleting the last note with two companies listed still succeeds, after which Get
            // returns an empty array.
            Service.Reply second = Service.Post(Annotations + "delete", new
            {
                accesstoken = "", userid = "1", pictureid = saved["PhotoId"], annotationid = "2", modifiedby = "admin", companylist = new[] { "100", "200" }
            });
            Assert.Equal(true, second.Json["DeleteAnnotationsResult"]);
            Assert.Empty(Get(transaction, saved["PhotoId"]));
        }
    }
}
