/*
 * Writes two base64 chunks into a fresh temporary folder that WriteChunk has to create, merges
 * them, and checks the video's bytes and that the chunk files are gone.
 */
using System;
using System.IO;
using MELNELIN.eInspection.Utilities;
using Xunit;

namespace MELNELIN.Tests.Utilities
{
    public class LoggersTests
    {
        [Fact]
        public void MergeVideoChunk_JoinsTheChunksInOrderAndRemovesThem()
        {
            string folder = Path.Combine(Path.GetTempPath(), "melnelin-video-" + Guid.NewGuid().ToString("N"));
            // PictureManager names chunk n "<name>_<photoindex>_<n>.mp4" and the video "<name>_<photoindex>.mp4", with "\".
            Assert.True(Loggers.WriteChunk(folder + "\\clip_1_1.mp4", Convert.ToBase64String(new byte[] { 1, 2 })));
            Assert.True(Loggers.WriteChunk(folder + "\\clip_1_2.mp4", Convert.ToBase64String(new byte[] { 3 })));

            // The count 2 makes the merge read clip_1_1.mp4 then clip_1_2.mp4, so the video holds
            // 1, 2, 3 in that order.
            Assert.True(Loggers.MergeVideoChunk(folder + "\\clip_1.mp4", 2));

            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "clip_1.mp4")));
            Assert.False(File.Exists(Path.Combine(folder, "clip_1_1.mp4")));
            Directory.Delete(folder, true);
        }
    }
}
