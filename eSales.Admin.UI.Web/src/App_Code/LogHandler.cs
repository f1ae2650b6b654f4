/*
 * Appends timestamped text entries to log.txt in the folder named by the LogFilePath setting,
 * gated by the EnableLogging setting. WriteLogs checks the flag and calls LogWrite, which opens
 * the file for appending and passes the writer to Log, which formats the entry.
 */
using System;
using System.Configuration;
using System.IO;

namespace eSales.Admin.UI.Web.App_Code
{
    public class LogHandler
    {
        private static string LogPath = string.Empty;

        /// <summary>
        /// Checks if logging is enabled in web.config. if true, it will log messages
        /// </summary>
        public static void WriteLogs(string logMessage)
        {
            // The setting must be text that Convert.ToBoolean accepts, such as true or false. A
            // missing key makes ToString throw.
            if (Convert.ToBoolean(ConfigurationManager.AppSettings["EnableLogging"].ToString()))
            {
                LogWrite(logMessage);
            }
        }

        /// <summary>
        /// Logs the specified message to log file
        /// </summary>
        public static void LogWrite(string logMessage)
        {
            // The path is read again on every write, outside the try. Failures opening or writing
            // the file are swallowed below.
            LogPath = ConfigurationManager.AppSettings["LogFilePath"].ToString();
            try
            {
                // File.AppendText creates log.txt when it is absent, but the folder must already
                // exist.
                using (StreamWriter w = File.AppendText(LogPath + "\\log.txt"))
                {
                    Log(logMessage, w);
                }
            }
            catch (Exception e)
            {

            }
        }

        public static void Log(string logMessage, TextWriter txtWriter)
        {
            try
            {
                // Each entry is a header line with the time and date, the message on an indented
                // line, and a dashed separator.
                txtWriter.Write("\r\nLog Entry : ");
                txtWriter.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                txtWriter.WriteLine("  :");
                txtWriter.WriteLine("  :{0}", logMessage);
                txtWriter.WriteLine("-------------------------------");
            }
            catch (Exception e)
            {

            }
        }
    }
}
