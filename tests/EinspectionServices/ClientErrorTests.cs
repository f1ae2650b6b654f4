using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// A client-side error logged through eExcpetionService.svc (035 ExceptionManager.AddErrorDetails),
    /// posted to the audit stand-in (stubs/Audit, entries kept under .run/audit/).
    /// </summary>
    public class ClientErrorTests
    {
        [Fact]
        public void ClientErrorIsPostedToTheAuditServiceAndAnsweredWithItsRecord()
        {
            // The N format gives 32 hex digits without hyphens, so the message is unique to this
            // run and can be matched literally in the audit folder.
            string message = "client error " + Guid.NewGuid().ToString("N");
            Service.Reply reply = Service.Post("eInspectionServices/eExcpetionService.svc/exception/saveerror", new
            {
                accesstoken = "t", exceptionmessage = message, exceptionstacktrace = "at Inspection.Submit()",
                exceptionsource = "eInspection app", exceptiontargetsite = "Submit", userid = "7",
                exceptiontype = "System.InvalidOperationException", referrerrormData = "<form><unit>4711</unit></form>",
                applicationlayer = "UI", dealercode = "1001", useragent = "tests", referrer = "inspection", querystringdata = "",
            });

            Assert.Equal(HttpStatusCode.OK, reply.Status);
            Dictionary<string, object> info = reply.Json;
            // The reply renames the request fields: exceptionmessage comes back as
            // ExceptionMessage, userid as LoggedInUser, applicationlayer as Source and
            // referrerrormData as ReferrerFormData.
            Assert.Equal(message, info["ExceptionMessage"]);
            Assert.Equal("7", info["LoggedInUser"]);
            Assert.Equal("UI", info["Source"]);
            Assert.Contains("4711", (string)info["ReferrerFormData"]);

            // The stand-in keeps each entry as indented JSON (.run/audit/<n>.json).
            string folder = Path.Combine(Path.GetDirectoryName(Mailbox.Folder), "audit");
            string entry = null;
            // Polls up to 40 times, 250 ms apart, about 10 seconds in all, because the entry is
            // written after the reply; the sleep in the iterator runs after every pass, including
            // the one that finds the entry.
            for (int i = 0; i < 40 && entry == null; i++, Thread.Sleep(250))
            {
                // The message is wrapped in quotes so the match only hits an entry whose JSON
                // string value is exactly the message.
                entry = Directory.GetFiles(folder, "*.json").Select(File.ReadAllText).FirstOrDefault(e => e.Contains("\"" + message + "\""));
            }
            Assert.NotNull(entry);
            // These patterns expect a space after each colon, so they depend on the entry being
            // written as indented JSON.
            Assert.Contains("\"ErrorMessage\": \"" + message + "\"", entry);
            Assert.Contains("\"ExceptionType\": \"System.InvalidOperationException\"", entry);
            Assert.Contains("\"StackTrace\": \"at Inspection.Submit()\"", entry);
        }
    }
}
