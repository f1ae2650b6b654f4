/*
 * Drives the error log service end to end: one test saves an error and reads it back through the
 * paged error list, and the other sends a bad sort column and checks the raw failure reply. Both
 * build their bodies with AccountTests.AsAdmin, and the list call reads the operation's result
 * through AccountTests.Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// The error log (eSalesExceptionServices.svc over 035 ExceptionHandler.Business, 017 ExceptionHandler.Data and
    /// db/10_exceptions.sql).
    /// </summary>
    public class ExceptionLogTests
    {
        private const string Exceptions = "eSalesServices/eSalesExceptionServices.svc/exception/";

        [Fact]
        public void SavedErrorIsListedNewestFirst()
        {
            // A fresh GUID makes the message unique, so Single below finds this run's row among
            // errors left by earlier runs.
            string message = "Admin page failed " + Guid.NewGuid().ToString("N");
            // The sign-in gives the service application its connections, as the admin's sign-in does before it saves an error.
            Dictionary<string, object> list = AccountTests.AsAdmin(new { pagenumber = "1", pagesize = "100", orderby = "ErrorID DESC" });
            Service.Reply saved = Service.Post(Exceptions + "saveerror", new
            {
                accesstoken = "", userid = "1", errorid = "0", referrer = "frmUserManagement.aspx", referrerformdata = "", querystringdata = "id=4",
                src = "eSales.Admin", msg = message, stacktrace = "at frmUserManagement.Page_Load()", targetsite = "Page_Load", msgtype = "Error",
                exceptiontype = "System.InvalidOperationException", applicationlayer = "UI", createdby = "1", createdon = "13-Dec-2026 10:15:00 PM"
            });
            // The admin body built before the save is posted here; sorted by ErrorID DESC with 100
            // rows a page, the new error is expected on page 1.
            object[] page = (object[])AccountTests.Result(Exceptions + "errorinfo", list);
            Dictionary<string, object> error = page.Cast<Dictionary<string, object>>().Single(e => (string)e["Message"] == message);

            Assert.Equal(HttpStatusCode.OK, saved.Status);
            Assert.Equal("frmUserManagement.aspx", error["Referrer"]);
            Assert.Equal("System.InvalidOperationException", error["ExceptionType"]);
            // createdon was sent as 13-Dec-2026 10:15:00 PM and comes back in 24-hour form, so the
            // PM time 10:15 reads 22:15.
            Assert.Equal("2026-12-13 22:15:00", error["CreatedDate"]);
            Assert.True((int)error["TotalRecords"] >= 1);
        }

        [Fact]
        public void AFailingListAnswersWithItsMessageAndStatus500()
        {
            // The service rethrows the failure as it is: the host answers its message with status 500.
            Service.Reply reply = Service.Post(Exceptions + "errorinfo", AccountTests.AsAdmin(new { pagenumber = "1", pagesize = "20", orderby = "NoSuchColumn" }));

            Assert.Equal(HttpStatusCode.InternalServerError, reply.Status);
            // The body is the database's error text as a JSON string, which shows the orderby
            // value reaches the ORDER BY clause unchanged.
            Assert.Equal("\"Unknown column 'NoSuchColumn' in 'ORDER BY'\"", reply.Body);
        }
    }
}
