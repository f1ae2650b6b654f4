using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;

namespace MELNELIN.eInspection.Utilities
{
    /// <summary>
    /// The trace log of the eInspection layers. Callers write start and end entries only when
    /// LoggingConstants.EnableLog is on and GetEmpForTraceLog picks the user; exception entries
    /// they write always.
    /// Entries go to the file TraceLog_yyyyMMdd.txt in the folder of the PerformanceLogPath
    /// setting (beside the performance logs); with no such setting they go to System.Diagnostics.Trace.
    /// Writing never throws to the caller.
    /// </summary>
    public static class LogUtility
    {
        /// <summary>
        /// The appSetting listing the users traced: user ids, user names or employee numbers,
        /// separated by ',', ';' or '|', compared case-insensitively; "*" traces every user.
        /// Missing or empty traces nobody.
        /// </summary>
        public const string TraceLogUsersSetting = "TraceLogUsers";

        private static readonly object fileLock = new object();

        /// <summary>
        /// Writes one log entry. message is one of LoggingConstants.MSG_METHOD_*; parameters the
        /// method's inputs; otherinfo extra text; exceptionmessage and stacktrace the error.
        /// </summary>
        public static void AddLogDetails(string userid, string methodname, string message, string parameters = "", string otherinfo = "", string exceptionmessage = "", string stacktrace = "")
        {
            try
            {
                StringBuilder entry = new StringBuilder();
                entry.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")).Append(" | ").Append(userid)
                     .Append(" | ").Append(methodname).Append(" | ").Append(message).AppendLine();
                AppendPart(entry, "", parameters);
                AppendPart(entry, "Other: ", otherinfo);
                AppendPart(entry, "Error: ", exceptionmessage);
                AppendPart(entry, "StackTrace: ", stacktrace);

                string folder = ConfigurationManager.AppSettings["PerformanceLogPath"];
                if (string.IsNullOrEmpty(folder))
                {
                    System.Diagnostics.Trace.Write(entry.ToString());
                    return;
                }
                folder = Loggers.LocalPath(folder);
                lock (fileLock)
                {
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, "TraceLog_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"), entry.ToString());
                }
            }
            catch (Exception)
            {
                // Logging never breaks the request.
            }
        }

        /// <summary>
        /// Tells whether start and end entries are written for this user: true when the
        /// TraceLogUsers setting names the user, or is "*".
        /// </summary>
        public static bool GetEmpForTraceLog(string userid)
        {
            string users = ConfigurationManager.AppSettings[TraceLogUsersSetting];
            if (string.IsNullOrWhiteSpace(users))
                return false;
            string user = (userid ?? string.Empty).Trim();
            return users.Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(u => u.Trim())
                        .Any(u => u == "*" || (user != string.Empty && string.Equals(u, user, StringComparison.OrdinalIgnoreCase)));
        }

        private static void AppendPart(StringBuilder entry, string label, string text)
        {
            if (!string.IsNullOrEmpty(text))
                entry.Append(label).Append(text.TrimEnd()).AppendLine();
        }
    }
}
