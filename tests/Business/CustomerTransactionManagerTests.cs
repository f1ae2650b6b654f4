/*
 * Checks CustomerTransactionManager against the test database with its CYRANIAIntegration setting
 * forced on or off per test. Manager builds each instance with a copy of the app settings and
 * writes that copy into the private appsettings field by reflection, so a test chooses the ERP or
 * the stored procedures without editing App.config. xUnit makes a new instance for each test, so
 * the constructor calls ESalesDatabase.Connect before every test.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using MELNELIN.Customer.Business;
using MELNELIN.Tests.Data;
using Xunit;

namespace MELNELIN.Tests.Business
{
    /// <summary>
    /// CustomerTransactionManager reads its lines from the ERP (stubs/Erp) when CYRANIAIntegration is
    /// on and from the stored procedures (db/30_customers.sql, MariaDB) when it is off.
    /// </summary>
    [Collection("Database")]
    public class CustomerTransactionManagerTests
    {
        public CustomerTransactionManagerTests()
        {
            ESalesDatabase.Connect();
        }

        /// <summary>A manager whose settings are tests/App.config with CYRANIAIntegration set as given.</summary>
        private static CustomerTransactionManager Manager(bool cyraniaIntegration)
        {
            var manager = new CustomerTransactionManager();
            // A copy, so setting CYRANIAIntegration here leaves ConfigurationManager.AppSettings
            // unchanged for other tests.
            var settings = new NameValueCollection(ConfigurationManager.AppSettings);
            settings["CYRANIAIntegration"] = cyraniaIntegration.ToString();
            // The field is replaced after construction, so the constructor's own settings are
            // discarded. If the field is renamed, GetField returns null and SetValue throws.
            typeof(CustomerTransactionManager).GetField("appsettings", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, settings);
            return manager;
        }

        [Fact]
        public void PartsInvoiceLinesComeFromTheErpOrTheDatabaseAsCyraniaIntegrationSays()
        {
            var companies = new List<string> { "100" };

            var fromErp = Manager(true).GetPartsInvoiceLines("INV1002", 1, 10, "", "", null, companies);
            var fromDatabase = Manager(false).GetPartsInvoiceLines("INV1002", 1, 10, "", "", null, companies);

            var erpLine = Assert.Single(fromErp);
            Assert.Equal("1R-0750", erpLine.ItemCode);
            Assert.Equal(103.68, erpLine.ItemTotal);
            Assert.Equal(1, erpLine.TotalRecords);
            // Index 1 is "326-1643", the second line from the database; the ERP gives only the
            // first item for the same invoice.
            Assert.Equal(new[] { "1R-0750", "326-1643" }, fromDatabase.Select(l => l.ItemCode));
            Assert.Equal(412.50, fromDatabase[1].ItemPrice);
            Assert.Equal(2.50, fromDatabase[1].ItemECAmount);
        }

        [Fact]
        public void OpenSalesSamplesReadTheSameUnderADayFirstCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // en-GB reads dates day first. A date parsed with the current culture would therefore
            // differ from the expected 19 March 2014. The finally block restores the thread's
            // culture so later tests on the thread are unaffected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                var sales = Manager(false).GetEquipmentOpenSales("C1001", new List<string> { "100" });

                Assert.Equal(new System.DateTime(2014, 3, 19), sales[1].OrderDate);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
