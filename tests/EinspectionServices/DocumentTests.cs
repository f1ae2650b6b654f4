using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Documents of an inspection (eDocumentService.svc over 007 DocumentHandler; upload status through
    /// eTransactionService.svc): uploaded to the BHL folders or to the IDM document store (stubs/Idm,
    /// stubs/IdmHelper), found and linked there, deleted, and the upload job's callback. Activity 9201
    /// (a check-in of unit U9201, company 100, dealer 1001) is a reference row of db/25_einspection_documents.sql.
    /// </summary>
    [Collection("eInspection pictures and documents")]
    public class DocumentTests
    {
        private const string Documents = "eInspectionServices/eDocumentService.svc/document/";
        private const string Transactions = "eInspectionServices/eTransactionService.svc/";
        /// <summary>
        /// Transaction number of the seeded activity; the expected BHL path and the IDM report name
        /// below are built from its unit and serial.
        /// </summary>
        private const string Activity = "9201";

        private static byte[] Pdf(string text)
        {
            // A small body shaped like a PDF: a header line, a comment line holding the text so
            // that each file's bytes differ, and the end marker.
            return Encoding.ASCII.GetBytes("%PDF-1.4\n% " + text + "\n%%EOF\n");
        }

        private static Dictionary<string, string> Post(string operation, object body)
        {
            Service.Reply reply = Service.Post(Documents + operation, body);
            Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
            object result = new JavaScriptSerializer().DeserializeObject(reply.Body);
            Dictionary<string, object> wrapped = result as Dictionary<string, object>;
            // If the reply is an object with exactly one member ending in Result, that member's
            // value is mapped; otherwise the whole reply is mapped, so both wrapped and bare
            // replies work.
            return PictureTests.Map(wrapped != null && wrapped.Count == 1 && wrapped.Keys.Single().EndsWith("Result") ? wrapped.Values.Single() : result);
        }

        private static object Search(string operation, string filename)
        {
            // Shared body for the bhlpath, bhllink, idmpath and idmlink lookups: one file name,
            // looked up by file name in company 100 for the fixed activity.
            return new
            {
                accesstoken = "", dealercode = "1001", responselinesid = Activity, username = "admin",
                filename = new[] { filename }, fileform = "filename", companylist = new[] { "100" }, userid = "1"
            };
        }

        private static string Notify(string filename, bool uploaded)
        {
            // Sends the upload job's callback for one file of the fixed activity and returns the
            // raw body, so callers can check it, e.g. for the text true.
            Service.Reply reply = Service.Post(Documents + "uploadjob/notify", new
            {
                documentID = 0, fileName = filename, transactionNo = Activity, isUploaded = uploaded, tenantCode = "1001",
                userName = "admin", userId = "1", applicationName = "einspection"
            });
            Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
            return reply.Body;
        }

        /// <summary>The messages the FCM stand-in accepted (.run/fcm/*.json).</summary>
        private static string[] Pushes()
        {
            // Walks up from the test binaries' folder until it finds a folder containing .run/fcm;
            // if none is found, no pushes are reported.
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, ".run", "fcm")))
                dir = dir.Parent;
            return dir == null ? new string[0] : Directory.GetFiles(Path.Combine(dir.FullName, ".run", "fcm"), "*.json");
        }

        [Fact]
        public void ReportUploadedToBhlIsFoundAndLinkedThere()
        {
            string name = "BHL_" + PictureTests.NewTransaction() + ".pdf";
            byte[] report = Pdf(name);

            Dictionary<string, string> uploaded = Post("upload", new
            {
                accesstoken = "", dealercode = "1001", responselinesid = Activity, username = "admin", filename = name,
                filedata = Convert.ToBase64String(report), uploadbytype = "report", company = "100", userid = "1"
            });
            // The upload answers with a link per file name, and the link's query string holds the
            // stored path in its path parameter.
            string path = HttpUtility.ParseQueryString(new Uri(uploaded[name]).Query)["path"];
            Dictionary<string, string> found = Post("bhlpath", Search("bhlpath", name));
            Dictionary<string, string> link = Post("bhllink", Search("bhllink", name));

            // The expected path is built from company 100, the check-in folder, the unit and
            // serial and the upload type, with a backslash before the name; the next line swaps
            // backslashes for slashes to read the file.
            Assert.Equal("/tmp/melnelin/bhl/100/checkin/U9201_SN-9201/report\\" + name, path);
            Assert.Equal(report, File.ReadAllBytes(path.Replace('\\', '/')));
            Assert.Equal(path, found[name]);
            Assert.Equal(uploaded[name], link[name]);
        }

        [Fact]
        public void ReportUploadedToIdmIsReportedBackFoundAndCopied()
        {
            // The activity's own report (db/25): its upload status is what the upload status job reads.
            string name = "Check_SN_9201_U9201_9201.pdf";
            // The file name is fixed, so a fresh transaction number goes into the content to make
            // each run's bytes differ.
            byte[] report = Pdf(name + " " + PictureTests.NewTransaction());
            // Removing any copy already in the local report folder lets the idmpath check at the
            // end show that the copy was made here.
            File.Delete(PictureTests.Folders + "InspectionReport/" + name);

            Dictionary<string, string> uploaded = Post("idmupload", new
            {
                accesstoken = "", dealercode = "1001", responselinesid = Activity, username = "admin", filename = name,
                filedata = Convert.ToBase64String(report), uploadbytype = "report", company = "100", userid = "1"
            });
            Assert.StartsWith("http://127.0.0.1:9103/resources/", uploaded[name]);
            Assert.Equal(report, new WebClient().DownloadData(uploaded[name]));

            // Until the upload job reports it, the report is linked in the local report folder.
            Notify(name, false);
            // The local link is URL-encoded, so it is decoded before looking for the folder name.
            Assert.Contains("InspectionReport", HttpUtility.UrlDecode(Post("idmlink", Search("idmlink", name))[name]));
            Assert.Equal(false, Service.Post(Transactions + "getidmuploadstatusbytransation", new { responselinesid = Activity, username = "admin" })
                .Json["GetIDMUploadStatusbyTransationResult"]);

            // Snapshot of the push files taken before the successful callback, so the new push can
            // be found by difference.
            string[] pushed = Pushes();
            Assert.Equal("true", Notify(name, true));
            // All of the activity's files are in the store now: its report goes to the dealer's check-in recipients
            // (db/23_einspection_config.sql) and its user's device is told (stubs/Fcm).
            Dictionary<string, object> mail = Mailbox.WaitFor("checkin-desk@localhost", subject: "U9201");
            Assert.NotNull(mail);
            Assert.Contains(name, (string)mail["html"]);
            // Among the new push files, picks the one whose message.data.einspectiontransactionid
            // is the activity; Single fails if none or several match.
            Dictionary<string, object> push = Pushes().Except(pushed)
                .Select(f => (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(File.ReadAllText(f)))
                .Single(m => (string)((Dictionary<string, object>)((Dictionary<string, object>)m["message"])["data"])["einspectiontransactionid"] == Activity);
            Assert.Equal("device-token-e200-0001", push["to"]);
            Assert.Equal(true, Service.Post(Transactions + "getidmuploadstatusbytransation", new { responselinesid = Activity, username = "admin" })
                .Json["GetIDMUploadStatusbyTransationResult"]);
            // Once the job has reported the upload, idmlink returns the store's link instead of
            // the local folder.
            Assert.Equal(uploaded[name], Post("idmlink", Search("idmlink", name))[name]);
            // idmpath copies the stored report into the local report folder and returns a path
            // holding the URL-encoded name.
            string copied = Post("idmpath", Search("idmpath", name))[name];
            Assert.Equal(report, File.ReadAllBytes(PictureTests.Folders + "InspectionReport/" + name));
            Assert.Contains(HttpUtility.UrlEncode(name), copied);
        }

        [Fact]
        public void IdmTokenOpensTheDocumentStore()
        {
            Service.Reply reply = Service.Post(Documents + "idmtoken", new { accesstoken = "", dealercode = "1001", userid = "1", companylist = new[] { "100" } });
            string token = (string)reply.Json["GetIDMServiceAccessTokenResult"];

            WebClient store = new WebClient();
            store.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
            store.Headers[HttpRequestHeader.ContentType] = "application/json";
            string found = store.UploadString("http://127.0.0.1:9103/items/search?$offset=0&$limit=1",
                "{\"queries\":{\"query\":[{\"entities\":\"EquipmentData\",\"arguments\":{\"argument\":[]}}]}}");
            Assert.Contains("searchCount", found);
        }

        [Fact]
        public void ReportFilesAreDeleted()
        {
            string name = "Delete_" + PictureTests.NewTransaction() + ".pdf";
            // The report is written straight into the local report folder so that delete has a
            // file to remove.
            Directory.CreateDirectory(PictureTests.Folders + "InspectionReport");
            File.WriteAllBytes(PictureTests.Folders + "InspectionReport/" + name, Pdf(name));
            object body = new
            {
                accessToken = "", responselinesid = Activity, filename = new[] { name }, fileform = "filename", companylist = new[] { "100" }, userid = "1"
            };

            // The first delete removes the file and answers true; the same request again answers
            // false because nothing is left.
            Assert.Equal(true, Service.Post(Documents + "delete", body).Json["DeletefilesResult"]);
            Assert.False(File.Exists(PictureTests.Folders + "InspectionReport/" + name));
            Assert.Equal(false, Service.Post(Documents + "delete", body).Json["DeletefilesResult"]);
        }

        /// <summary>A saved picture as the annotation step leaves it in ImagesWithAnnotations, where uploads and deletes read it.</summary>
        private static string Picture(string transaction)
        {
            string picture = PictureTests.Save(transaction, PictureTests.Jpeg(20, 20))["ImageName"];
            Directory.CreateDirectory(PictureTests.Folders + "ImagesWithAnnotations");
            // Overwrite is true, so a picture of the same name already in ImagesWithAnnotations is
            // replaced.
            File.Copy(PictureTests.Folders + "InspectionImages/" + picture, PictureTests.Folders + "ImagesWithAnnotations/" + picture, true);
            return picture;
        }

        [Fact]
        public void PicturesOfTheActivityAreUploadedToTheStore()
        {
            string picture = Picture(Activity);

            // With uploadbytype images, the file name and data are left empty: the service uploads
            // the activity's annotated pictures and answers a link per picture name.
            Dictionary<string, string> uploaded = Post("idmupload", new
            {
                accesstoken = "", dealercode = "1001", responselinesid = Activity, username = "admin", filename = "",
                filedata = "", uploadbytype = "images", company = "100", userid = "1"
            });

            Assert.StartsWith("http://127.0.0.1:9103/resources/", uploaded[picture]);
            Assert.NotEmpty(new WebClient().DownloadData(uploaded[picture]));
        }

        [Fact]
        public void PicturesOfTheActivityAreDeleted()
        {
            string transaction = PictureTests.NewTransaction();
            string picture = Picture(transaction);
            // fileform images with an empty file name deletes the transaction's annotated picture
            // rather than a named report.
            object body = new
            {
                accessToken = "", responselinesid = transaction, filename = new[] { "" }, fileform = "images", companylist = new[] { "100" }, userid = "1"
            };

            Assert.Equal(true, Service.Post(Documents + "delete", body).Json["DeletefilesResult"]);
            Assert.False(File.Exists(PictureTests.Folders + "ImagesWithAnnotations/" + picture));
        }

        [Fact]
        public void PictureNotInTheStoreIsListedUntilTheJobReportsIt()
        {
            string transaction = PictureTests.NewTransaction();
            string picture = PictureTests.Save(transaction, PictureTests.Jpeg(20, 20))["ImageName"];
            // Returns the image names that the not-uploaded report lists under the images key, for
            // startday 1 and priorday 0.
            Func<string[]> notuploaded = () =>
            {
                object[] files = (object[])Service.Post(Transactions + "getnotuploadedfiles", new { dealercode = "1001", startday = 1, priorday = 0 })
                    .Json["GetNotUploadedFilesResult"] ?? new object[0]; // null once nothing is left
                return files.Cast<Dictionary<string, object>>().Where(f => (string)f["Key"] == "images")
                    .SelectMany(f => ((object[])f["Value"]).Cast<string>()).ToArray();
            };

            // A freshly saved picture is listed until a successful callback for it arrives; after
            // the callback it is no longer listed.
            Assert.Contains(picture, notuploaded());
            Service.Reply reply = Service.Post(Documents + "uploadjob/notify", new
            {
                documentID = 0, fileName = picture, transactionNo = transaction, isUploaded = true, tenantCode = "1001", userName = "admin", userId = "1"
            });
            Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
            Assert.DoesNotContain(picture, notuploaded());
        }
    }
}
