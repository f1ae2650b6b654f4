/*
 * Exercises saving and reading back inspection signatures over HTTP. Save renders a small JPEG
 * curve and posts it under a random transaction number, and that number is the key every later
 * call in a test queries by. The tests then check the file written to disk, the URL listing with
 * its time-shifted date, the image streamed back and through its link, and the print data's
 * embedded copy. The shared Random is reached only under a lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Signatures captured on an inspection (eSignatureService.svc over 034 PictureManager and 024
    /// Picture.Data): the image written to the InspectionSignature folder of 040's Web.config (the pictures' folder,
    /// which its link reads), its URL kept in MariaDB (db/23_einspection_config.sql), the image streamed back and printed.
    /// </summary>
    public class SignatureTests
    {
        /// <summary>
        /// The tests check for the written image here, so this path must match the pictures folder
        /// the service is configured to write to.
        /// </summary>
        private const string Folder = "/tmp/MELNELIN/eInspectionServices/InspectionImages";
        private static readonly Random random = new Random();

        /// <summary>
        /// Returns the JPEG as base64. The width and height passed in become the image size that
        /// the tests later check (160 by 60).
        /// </summary>
        private static string Signature(int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (MemoryStream stream = new MemoryStream())
            {
                // Clears the canvas to white so the black stroke stands out.
                graphics.Clear(Color.White);
                // With integer division a 160x60 canvas gives the points (2,56), (53,0), (106,60)
                // and (158,4), one stroke from lower left to upper right.
                graphics.DrawBezier(Pens.Black, 2, height - 4, width / 3, 0, 2 * width / 3, height, width - 2, 4);
                bitmap.Save(stream, ImageFormat.Jpeg);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        private static string Save(string signer)
        {
            string transaction;
            // Random is not thread-safe, hence the lock. Next's upper bound is exclusive, so the
            // number runs from 100000 to 999999998.
            lock (random) transaction = random.Next(100000, 999999999).ToString();
            // Saves one Customer signature for company 100 and requires SaveSignatures to report
            // true before the transaction is handed on.
            Assert.Equal(true, ConfigurationTests.Result(Service.Post(WorkflowTests.Signature + "signature/save", new
            {
                accesstoken = "t", userid = "1", responselinesid = transaction, createdby = "admin", companylist = new[] { "100" },
                signaturedetails = new[] { new { SignerName = signer, SignatureData = Signature(160, 60), SignatureType = "Customer", SignatureDate = "12/13/2026 21:30:00" } },
            }), "SaveSignatures"));
            // Callers pass this number as headerid or responselinesid to find the signature again.
            return transaction;
        }

        [Fact]
        public void SignatureIsWrittenToTheFolderListedWithItsUrlAndStreamedBack()
        {
            string transaction = Save("Jane Roe");

            // The transaction goes in as headerid here. The offset of -60 is what shifts the
            // returned date checked below.
            object[] urls = (object[])ConfigurationTests.Result(Service.Post(WorkflowTests.Signature + "signature/geturls", new
            {
                accesstoken = "t", userid = "1", formmasterid = "3", headerid = transaction, clienttimezoneoffset = "-60", companylist = new[] { "100" },
            }), "GetSignatureURL");

            // The expected name joins the transaction, the signer and index 1, for example
            // 123456_<signer>_1.jpg.
            string file = transaction + "_Jane Roe_1.jpg";
            Assert.True(File.Exists(Path.Combine(Folder, file)), "no " + file + " in " + Folder);
            // Single also asserts that exactly one signature is listed for this transaction.
            Dictionary<string, object> info = (Dictionary<string, object>)urls.Single();
            Assert.EndsWith("image=" + file, (string)info["SignatureURL"]);
            Assert.Equal("Jane Roe", info["SignatureName"]);
            Assert.Equal("Customer", info["SignatureType"]);
            // The signature was saved at 21:30. With clienttimezoneoffset -60 it is read back as
            // 22:30, so the offset in minutes is subtracted from the stored time.
            Assert.Equal(new DateTime(2026, 12, 13, 22, 30, 0), DateTime.Parse((string)info["CreatedDate"]));

            WebClient client = new WebClient();
            client.Headers[HttpRequestHeader.ContentType] = "application/json";
            // The image name goes in the query string and is escaped because it contains a space.
            // The body is an empty JSON object.
            byte[] image = client.UploadData(Service.Root + WorkflowTests.Signature + "signature/get?image=" + Uri.EscapeDataString(file), "POST", Encoding.UTF8.GetBytes("{}"));
            // Decoding the bytes and finding the original 160x60 size shows the same picture came
            // back.
            using (Image fetched = Image.FromStream(new MemoryStream(image)))
            {
                Assert.Equal(160, fetched.Width);
                Assert.Equal(60, fetched.Height);
            }
            // Also fetches the listed URL itself, so the link has to resolve to the image.
            using (Image linked = Image.FromStream(new MemoryStream(new WebClient().DownloadData((string)info["SignatureURL"]))))
                Assert.Equal(160, linked.Width);
        }

        [Fact]
        public void PrintDataCarriesTheSignatureImage()
        {
            string transaction = Save("John Doe");

            // The print data is requested for the saved transaction with offset 0.
            Dictionary<string, object> print = (Dictionary<string, object>)InspectionTests.Result(Service.Post(InspectionTests.Transactions + "getprintdata", new
            {
                accesstoken = "t", userid = "1", dealercode = "1001", username = "admin", responselinesid = transaction,
                clienttimezoneoffset = "0", companylist = new[] { "100" },
            }), "GetPrintData");

            // SignatureInfo must hold exactly one entry. Its base64 decodes back to the
            // 160-pixel-wide image.
            string signature = (string)((Dictionary<string, object>)((object[])print["SignatureInfo"]).Single())["SignatureBase64"];
            using (Image printed = Image.FromStream(new MemoryStream(Convert.FromBase64String(signature))))
                Assert.Equal(160, printed.Width);
        }
    }
}
