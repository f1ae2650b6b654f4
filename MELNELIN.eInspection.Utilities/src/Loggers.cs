using System;
using System.Collections.Generic;
using System.IO;

namespace MELNELIN.eInspection.Utilities
{
    /// <summary>
    /// Plain file writes of the eInspection layers: the performance logs (one file per service,
    /// PerformanceLogPath + "\" + file name from Constants), the IDM upload error log, and the
    /// chunked video upload (chunks written one by one, then merged).
    /// Callers build paths with "\"; on Mono/Linux it is turned into "/".
    /// </summary>
    public static class Loggers
    {
        private static readonly object fileLock = new object();

        /// <summary>
        /// Appends a time-stamped line to the log file, creating the file and its folder when
        /// missing. flag 1 marks the start of a service call: a separator line goes before it.
        /// Failures are ignored, so logging never breaks the request.
        /// </summary>
        public static void WritePerformanceLogFile(string filePath, string message, int flag = 0)
        {
            try
            {
                string path = LocalPath(filePath);
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine;
                if (flag == 1)
                    line = new string('-', 40) + Environment.NewLine + line;
                lock (fileLock)
                {
                    string folder = Path.GetDirectoryName(path);
                    if (!string.IsNullOrEmpty(folder))
                        Directory.CreateDirectory(folder);
                    File.AppendAllText(path, line);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>The IDM upload error log: the same time-stamped append as the performance log.</summary>
        public static void WriteIDMUploadImageLogFile(string filePath, string message, int flag)
        {
            WritePerformanceLogFile(filePath, message, flag);
        }

        /// <summary>
        /// Writes one base64 video chunk to filePath (named base_index_chunk.mp4 by the caller).
        /// Returns false when the data is not base64 or the file can't be written.
        /// </summary>
        public static bool WriteChunk(string filePath, string base64Chunk)
        {
            try
            {
                string path = LocalPath(filePath);
                string folder = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder))
                    Directory.CreateDirectory(folder);
                File.WriteAllBytes(path, Convert.FromBase64String(base64Chunk));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Joins the chunks of finalFilePath (base.mp4 ← base_0.mp4, base_1.mp4 … base_chunkCount.mp4,
        /// those present, in number order) into finalFilePath and deletes them. Returns false when
        /// no chunk is found or a file can't be read or written.
        /// </summary>
        public static bool MergeVideoChunk(string finalFilePath, int chunkCount)
        {
            try
            {
                string path = LocalPath(finalFilePath);
                string stem = Path.Combine(Path.GetDirectoryName(path) ?? "", Path.GetFileNameWithoutExtension(path));
                string extension = Path.GetExtension(path);
                List<string> chunks = new List<string>();
                for (int i = 0; i <= chunkCount; i++)
                {
                    string chunk = stem + "_" + i + extension;
                    if (File.Exists(chunk))
                        chunks.Add(chunk);
                }
                if (chunks.Count == 0)
                    return false;
                using (FileStream output = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    foreach (string chunk in chunks)
                    {
                        using (FileStream input = File.OpenRead(chunk))
                            input.CopyTo(output);
                    }
                }
                foreach (string chunk in chunks)
                    File.Delete(chunk);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Turns the Windows separators the callers use into this system's.</summary>
        internal static string LocalPath(string path)
        {
            if (path == null || Path.DirectorySeparatorChar == '\\')
                return path;
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
