/*
 * Uploads three chunks of random bytes in order to the video save endpoint under a new
 * transaction. The tests then check that the merged file equals the chunks joined, that no
 * per-chunk files remain and that the listing shows one video. The isfirstchunk, islastchunk and
 * chunknum flags sent with each chunk tell the service where the chunk sits in the sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Chunked video upload (eVideoService.svc videos/save, 034 PictureManager.SaveVideos): each chunk is
    /// written to the Video folder, the last one merges them and records the video in MariaDB.
    /// </summary>
    [Collection("eInspection pictures and documents")]
    public class VideoTests
    {
        [Fact]
        public void ChunksAreMergedWholeIntoOneRecordedVideo()
        {
            string transaction = PictureTests.NewTransaction();
            Random random = new Random();
            // The merged file should be 70000 + 70000 + 1234 = 141234 bytes. The short last chunk
            // checks that nothing is padded.
            byte[][] chunks = { new byte[70000], new byte[70000], new byte[1234] };
            foreach (byte[] chunk in chunks)
                random.NextBytes(chunk);

            Dictionary<string, string> last = null;
            // n = 0 is sent as the first chunk and n = 2 as the last, with chunknum equal to n.
            for (int n = 0; n < chunks.Length; n++)
            {
                Service.Reply reply = Service.Post("eInspectionServices/eVideoService.svc/videos/save", new
                {
                    accesstoken = "", userid = "1", responselinesid = transaction, unitnumber = "U100", serialno = "SN-4711",
                    companylist = new[] { "100" }, picturedata = Convert.ToBase64String(chunks[n]), formmasterid = "1",
                    createdby = "admin", modifiedby = "admin", photoid = "0", photoname = "", photocaption = "Walk around",
                    fieldid = "", dealercode = "1001", islastchunk = n == chunks.Length - 1, isfirstchunk = n == 0, chunknum = n, photoindex = "1"
                });
                // Reports the body on failure so the service's error shows in the test output.
                Assert.True(reply.Status == HttpStatusCode.OK, reply.Body);
                last = PictureTests.Map(reply.Json["SaveVideosResult"]);
                // Replies to earlier chunks are empty maps; only the last reply carries ImageName
                // and PhotoId.
                if (n < chunks.Length - 1)
                    Assert.Empty(last);
            }

            string name = last["ImageName"];
            // The expected name has the serial's hyphen as an underscore and the caption's space
            // as an underscore, followed by photo index 1.
            Assert.EndsWith("_SN_4711_U100_" + transaction + "_Walk_around_1.mp4", name);
            // The stored file must equal the chunks concatenated byte for byte.
            Assert.Equal(chunks.SelectMany(c => c).ToArray(), File.ReadAllBytes(PictureTests.Folders + "Video/" + name));
            // No file matching the chunk name pattern may be left in the Video folder after the
            // merge.
            Assert.Empty(Directory.GetFiles(PictureTests.Folders + "Video", "*" + transaction + "_Walk_around_1_*.mp4"));
            // Single asserts that exactly one video is listed, and its id must be the one returned
            // by the last chunk.
            Dictionary<string, object> listed = (Dictionary<string, object>)PictureTests.Urls(transaction, "video").Single();
            Assert.Equal(last["PhotoId"], listed["PhotoID"]);
            Assert.Equal("video", listed["FileType"]);
        }
    }
}
