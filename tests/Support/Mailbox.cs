using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Script.Serialization;

namespace MELNELIN.Tests.Support
{
    /// <summary>
    /// Reads the mail the SMTP stand-in (stubs/Smtp) received: each message is kept as .run/mail/&lt;n&gt;.json
    /// with from, to[], subject, body, html and attachments.
    /// </summary>
    public static class Mailbox
    {
        public static string Folder
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (dir != null && !File.Exists(Path.Combine(dir.FullName, "start.sh")))
                {
                    dir = dir.Parent;
                }
                return Path.Combine(dir == null ? "." : dir.FullName, ".run", "mail");
            }
        }

        /// <summary>The newest mail to the recipient (whose subject holds the given text, if one is given), waiting
        /// up to the given seconds (mail is sent asynchronously); null when none arrived.</summary>
        public static Dictionary<string, object> WaitFor(string recipient, int seconds = 30, string subject = null)
        {
            for (int i = 0; i <= seconds * 4; i++)
            {
                Dictionary<string, object> mail = Directory.Exists(Folder)
                    ? Directory.GetFiles(Folder, "*.json").OrderByDescending(f => f).Select(Read)
                        .FirstOrDefault(m => m != null && ((object[])m["to"]).Any(t => string.Equals((string)t, recipient, StringComparison.OrdinalIgnoreCase))
                            && (subject == null || ((string)m["subject"]).Contains(subject)))
                    : null;
                if (mail != null)
                {
                    return mail;
                }
                Thread.Sleep(250);
            }
            return null;
        }

        private static Dictionary<string, object> Read(string file)
        {
            try
            {
                return (Dictionary<string, object>)new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.DeserializeObject(File.ReadAllText(file));
            }
            catch (System.Exception)
            {
                return null; // still being written
            }
        }
    }
}
