/*
 * Saves exceptions through ExceptionManager and reads them back through its paged listing. The
 * tests check the stored fields, the ErrorID filter with paging and sorting, and that the
 * lower-level helper returns increasing ids. Messages carry a new Guid, so rows left in the shared
 * database by earlier runs can be told apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELNELIN.eSales.Entities;
using MELNELIN.ExceptionHandler.Business;
using Xunit;

namespace MELNELIN.Tests.Data
{
    /// <summary>
    /// The exception log over the real DataManagers, stubs/EnterpriseLibrary and MariaDB (db/10_exceptions.sql).
    /// </summary>
    [Collection("Database")]
    public class ExceptionLogTests
    {
        public ExceptionLogTests()
        {
            ESalesDatabase.Connect();
        }

        /// <summary>
        /// Throwing and catching gives the exception a stack trace and a TargetSite naming this
        /// method, which the first test checks.
        /// </summary>
        private static System.Exception Thrown(string message)
        {
            try { throw new InvalidOperationException(message); }
            catch (InvalidOperationException ex) { return ex; }
        }

        [Fact]
        public void SavedExceptionIsListedByTheSameManager()
        {
            string message = "saved " + Guid.NewGuid();
            var manager = new ExceptionManager();
            // Two seconds of slack on both sides let CreatedDate, which comes back as a string and
            // goes through DateTime.Parse, fall within range despite rounding.
            DateTime before = DateTime.Now.AddSeconds(-2);

            string status = manager.SaveException(Thrown(message), "/eSalesServices/customers", "<form/>", 42);
            // Page 1 of 20, newest first, so the row just saved is expected to be among them.
            List<ErrorInfo> newest = manager.GetAllException("1", "20", null, "ErrorID DESC");

            // SaveException reports success as the string "True", not a boolean.
            Assert.Equal("True", status);
            ErrorInfo saved = newest.Single(e => e.Message == message);
            Assert.Equal("System.InvalidOperationException", saved.ExceptionType);
            Assert.Equal("/eSalesServices/customers", saved.Referrer);
            Assert.Equal("<form/>", saved.ReferrerFormData);
            Assert.Equal("42", saved.CreatedBy);
            Assert.True(saved.TargetSite.Contains("Thrown"), saved.TargetSite);
            Assert.InRange(DateTime.Parse(saved.CreatedDate), before, DateTime.Now.AddSeconds(2));
            // TotalRecords counts the whole selection, not the page, so it is at least the number
            // of rows returned.
            Assert.True(saved.TotalRecords >= newest.Count);
        }

        [Fact]
        public void ErrorIdFilterPagesRowsAndCountsTheWholeSelection()
        {
            var manager = new ExceptionManager();
            string tag = Guid.NewGuid().ToString();
            manager.SaveException(Thrown("first " + tag), "", "", 1);
            manager.SaveException(Thrown("second " + tag), "", "", 1);
            List<string> ids = manager.GetAllException("1", "50", null, "ErrorID DESC")
                .Where(e => e.Message.EndsWith(tag)).Select(e => e.ErrorID).OrderBy(int.Parse).ToList();
            // The filter value is a comma list of both ids plus the non-number x; the later count
            // of exactly 2 expects that entry to be ignored.
            var filter = new WhereClauseList { whereclauselist = new[] { new WhereClause { Key = "ErrorID", Value = string.Join(",", ids) + ",x" } } };

            // Page 2 with page size 1 in ascending order is the second id; for example, ids 57 and
            // 58 give only 58, while TotalRecords still reports 2.
            List<ErrorInfo> page2 = manager.GetAllException("2", "1", filter, "ErrorID ASC");

            Assert.Equal(2, ids.Count);
            ErrorInfo only = Assert.Single(page2);
            Assert.Equal(ids[1], only.ErrorID);
            Assert.Equal("second " + tag, only.Message);
            Assert.Equal(2, only.TotalRecords);
        }

        [Fact]
        public void ErrorLogReturnsTheNewErrorIdThroughTheOutputParameter()
        {
            var helper = new MELNELIN.Exception.Data.ExceptionDBHelper();

            // Two identical calls still insert two rows, each returning its own id, so the second
            // must be larger than the first.
            int first = helper.AddErrorDetails("0", "m", "st", "src", "site", "u1", "T", "<f/>", "Service", "D1", "agent", "/ref", "q=1");
            int second = helper.AddErrorDetails("0", "m", "st", "src", "site", "u1", "T", "<f/>", "Service", "D1", "agent", "/ref", "q=1");

            Assert.True(first > 0);
            Assert.True(second > first);
        }
    }
}
