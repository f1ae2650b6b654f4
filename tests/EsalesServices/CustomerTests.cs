/*
 * Tests call each eSalesCustomerServices operation through CustomerSession, which posts to the
 * started services and returns the result with dates left as text. Each test then checks fixed
 * rows for customer C1001: which side answered, the order of rows, paging totals and how a
 * companylist of several companies is narrowed. xUnit creates a new instance of the class for
 * every test, so each test logs in again and gets its own token. The expected values hold only
 * while the shipped CYRANIAIntegration value is in force; for example, partsinvoicelines for
 * INV1002 gives one line, as InvoiceLinesComeFromTheErp checks.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// The eSalesCustomerServices jobs over HTTP as 022/Web.config ships them (CYRANIAIntegration
    /// true): the switching jobs answer from the ERP stand-in (stubs/Erp), the database-only jobs from
    /// MariaDB (db/30_customers.sql, db/32_customer_transactions.sql); customer C1001 of company 100.
    /// </summary>
    public class CustomerTests
    {
        /// <summary>
        /// The field initializer runs once per test instance, so every test makes its own login
        /// call. A failed login throws before any test body runs.
        /// </summary>
        private readonly CustomerSession session = new CustomerSession();

        /// <summary>
        /// Casts each row's value to string, so a missing column throws KeyNotFoundException and a
        /// number or nested object throws InvalidCastException instead of comparing unequal.
        /// </summary>
        private static List<string> Column(List<Dictionary<string, object>> rows, string name)
        {
            return rows.Select(r => (string)r[name]).ToList();
        }

        [Fact]
        public void SearchFindsTheCustomerByContactByFieldsAndByKey()
        {
            // Only byKey overrides companylist. Call sets the argument properties after the
            // defaults, so its ["100","200"] replaces ["100"].
            var byContact = session.Rows("findcustomersbycontacts", new { firstname = "Dana", lastname = "Reyes" });
            // The lowercase fragments "gulf" and "houston" must still find C1001, so the match
            // ignores case and accepts part of a name.
            var byFields = session.Rows("customeradvancedsearch", new { pagestart = 1, rowcount = 10, customername = "gulf", city = "houston" });
            var byKey = session.Rows("findcustomers", new { pagestart = 1, rowcount = 10, searchkey = "earthworks", companylist = new[] { "100", "200" } });

            Assert.Equal("Gulf Coast Earthworks", Assert.Single(byContact)["Name"]);
            Assert.Equal("Dana Reyes", byContact[0]["Contact"]);
            Assert.Equal("C1001", Assert.Single(byFields)["Code"]);
            // TotalRecords is compared as the string "1", so the service sends the count as text,
            // not as a JSON number.
            Assert.Equal("1", byFields[0]["TotalRecords"]);
            Assert.Equal(new[] { "C1001" }, Column(byKey, "Code"));
        }

        [Fact]
        public void NearbyCustomersAreTheCompanysNearestFirst()
        {
            // The point (29.74, -94.98) lies closer to C1002 than to C1001, which is why C1002
            // comes first.
            var nearby = session.Rows("findnearbycustomers", new { latitude = "29.74", longitude = "-94.98" });

            Assert.Equal(new[] { "C1002", "C1001" }, Column(nearby, "Code"));
            // The total is read from the first row and counts every match, here two.
            Assert.Equal("2", nearby[0]["TotalRecords"]);
        }

        [Fact]
        public void ProfileGivesTheCustomerItsContactsAndSalesReps()
        {
            var info = (Dictionary<string, object>)session.Call("customerinformation", new { customercode = "C1001" });
            var contacts = session.Rows("customercontacts", new { customercode = "C1001" });
            var reps = session.Rows("salesreps", new { customercode = "C1001" });

            Assert.Equal("Gulf Coast Earthworks", info["Name"]);
            // JavaScriptSerializer turns a whole JSON number into a boxed int, and that is what
            // this equality needs. A decimal 2009 would not compare equal.
            Assert.Equal(2009, info["CustomerSince"]);
            Assert.Equal(new[] { "Dana Reyes", "Sam Whitaker" }, Column(contacts, "ContactName"));
            Assert.Equal("Purchasing", contacts[0]["Department"]);
            Assert.Equal(new[] { "Equipment", "Parts" }, Column(reps, "Department"));
        }

        [Fact]
        public void CreditGivesTermsLimitsByDepartmentAndTheCreditLine()
        {
            // accountinfo returns one object rather than a list, so it goes through Call and a
            // cast instead of Rows.
            var account = (Dictionary<string, object>)session.Call("accountinfo", new { customercode = "C1001" });
            var limits = session.Rows("creditlimitbydepartment", new { customercode = "C1001" });
            var credit = Assert.Single(session.Rows("creditinfo", new { customercode = "C1001" }));

            Assert.Equal("N30 - Net 30 days", account["TermsOfPayment"]);
            Assert.Equal("A - Low risk", account["CreditRating"]);
            Assert.Equal(new[] { "Equipment", "Parts" }, Column(limits, "Department"));
            // Convert.ToDecimal is used because the serializer returns int for whole numbers and
            // decimal for fractions. The conversion makes 146640 compare the same either way.
            Assert.Equal(146640m, System.Convert.ToDecimal(limits[0]["Available"]));
            Assert.Equal("ALL", credit["Department"]);
            Assert.Equal(520000m, System.Convert.ToDecimal(credit["Limit"]));
        }

        [Fact]
        public void SalesFiguresComeFromTheErpAndPaymentTermsFromTheDatabase()
        {
            // Map keys the rows by text: yearly figures have plain year keys ("2022"), and aging
            // rows have a nested Key whose Description becomes the key.
            var yearly = session.Map("yearlysales", new { customercode = "C1001" });
            var payment = Assert.Single(session.Rows("paymentinfo", new { customercode = "C1001" }));
            var aging = session.Map("araginganalysis", new { customercode = "C1001" });
            var receivables = session.Map("receivables", new { customercode = "C1001" });

            // Year order follows the order of the reply, because ToDictionary keeps insertion
            // order here and Assert.Equal compares Keys as a sequence.
            Assert.Equal(new[] { "2022", "2023", "2024", "2025", "2026" }, yearly.Keys);
            Assert.Equal(190450m, System.Convert.ToDecimal(yearly["2026"]));
            Assert.Equal("Bank transfer", payment["PayMethod"]);
            // the brackets are the company's (MariaDB), the amounts the ERP's per bracket
            Assert.Equal(1400.08m, System.Convert.ToDecimal(aging["0 - 30 Days"]));
            // The same 153360 shows up as the EQUIPMENT receivable below, so the oldest bracket
            // holds the equipment invoice.
            Assert.Equal(153360m, System.Convert.ToDecimal(aging["90 - 120 Days"]));
            Assert.Equal(153360m, System.Convert.ToDecimal(receivables["EQUIPMENT"]));
            Assert.Equal(103.68m, System.Convert.ToDecimal(receivables["PARTS"]));
            Assert.Equal(842.4m, System.Convert.ToDecimal(receivables["SERVICE"]));
        }

        [Fact]
        public void FleetGivesUnitsSoldAndRentedAndTheWarrantyOfAUnit()
        {
            // sortby UnitNo with DESC gives U1005 before U1002.
            var sold = session.Rows("equipmentssoldtocustomer", new { customercode = "C1001", pagestart = 1, rowcount = 10, sortby = "UnitNo", sortdirection = "DESC", model = "", unitno = "" });
            // rowcount 1 makes the page hold a single contract, while TotalRecords still counts
            // both contracts that match "U100".
            var rented = session.Rows("equipmentsrentedbycustomer", new { customercode = "C1001", pagestart = 1, rowcount = 1, sortby = "", sortdirection = "", unitno = "U100" });
            var warranty = session.Rows("warrantyinfo", new { unitnumber = "U1002" });

            Assert.Equal(new[] { "U1005", "U1002" }, Column(sold, "UnitNo"));
            Assert.Equal(1250.5m, System.Convert.ToDecimal(sold[1]["TotalMeterReading"]));
            var contract = Assert.Single(rented);
            Assert.Equal("RC1001", contract["RentalContract"]);
            Assert.Equal(91, System.Convert.ToInt32(contract["Duration"]));
            Assert.Equal(2, System.Convert.ToInt32(contract["TotalRecords"]));
            Assert.Equal(new[] { "PWR", "STD" }, Column(warranty, "WarrantyCode"));
        }

        [Fact]
        public void OpenQuoteHeadersComeFromTheErp()
        {
            // One anonymous object is reused for every call, since Call only reads its properties.
            var paging = new { customercode = "C1001", pagestart = 1, rowcount = 10 };

            Assert.Equal("EQ1001", Assert.Single(session.Rows("equipmentopenquotes", paging))["QuoteNo"]);
            Assert.Equal("PQ1001", Assert.Single(session.Rows("partsopenquotes", paging))["QuoteNo"]);
            var rental = Assert.Single(session.Rows("rentalopenquotes", paging));
            Assert.Equal(120m, System.Convert.ToDecimal(rental["Insurance"]));
            Assert.Equal("U1002", Assert.Single(session.Rows("serviceopenquotes", paging))["StockNo"]);
            // GetEquipmentInvoice answers with the open equipment quotes (it calls GetEquipmentOpenQuotes)
            Assert.Equal("EQ1001", Assert.Single(session.Rows("equipmentinvoice", paging))["QuoteNo"]);
        }

        [Fact]
        public void QuoteLinesComeFromTheErp()
        {
            // Lines are asked for by quote number alone, with the default companylist of ["100"].
            Assert.Equal("U1004", Assert.Single(session.Rows("equipmentopenquotelines", new { quoteno = "EQ1001" }))["StockNo"]);
            Assert.Equal("1R-0750", Assert.Single(session.Rows("partsopenquotelines", new { quoteno = "PQ1001" }))["PartNo"]);
            Assert.Equal("U1003", Assert.Single(session.Rows("rentalopenquotelines", new { quoteno = "RQ1001" }))["StockNo"]);
            Assert.Equal("Undercarriage inspection", Assert.Single(session.Rows("serviceopenquotelines", new { quoteno = "SQ1001" }))["JobDescription"]);
        }

        [Fact]
        public void OrderHistoryComesFromTheErp()
        {
            var paging = new { customercode = "C1001", pagestart = 1, rowcount = 10 };

            Assert.Equal(353160m, System.Convert.ToDecimal(Assert.Single(session.Rows("equipmentorderhistory", paging))["Total"]));
            Assert.Equal("PSO1001", Assert.Single(session.Rows("partsorderhistory", paging))["OrderNo"]);
            // Rental history comes newest contract first: RC1001, then RC1000.
            Assert.Equal(new[] { "RC1001", "RC1000" }, Column(session.Rows("rentalorderhistory", paging), "ContractNo"));
            Assert.Equal("SSO1001", Assert.Single(session.Rows("serviceorderhistory", paging))["OrderNo"]);
        }

        [Fact]
        public void RecentSalesComeFromTheErp()
        {
            var paging = new { customercode = "C1001", pagestart = 1, rowcount = 10 };

            Assert.Equal("ESO1001", Assert.Single(session.Rows("equipmentrecentsales", paging))["OrderNo"]);
            Assert.Equal("PSO1001", Assert.Single(session.Rows("partsrecentsales", paging))["OrderNo"]);
            Assert.Equal("RC1001", Assert.Single(session.Rows("rentalrecentsales", paging))["ContractNo"]);
            Assert.Equal("HOU-S", Assert.Single(session.Rows("servicerecentsales", paging))["ServiceCenter"]);
        }

        [Fact]
        public void PendingSalesComeFromTheErp()
        {
            var paging = new { customercode = "C1001", pagestart = 1, rowcount = 10 };

            Assert.Equal("HOU", Assert.Single(session.Rows("equipmentpendingsales", paging))["EquipmentOffice"]);
            Assert.Equal("PSO1001", Assert.Single(session.Rows("partspendingsales", paging))["OrderNo"]);
            Assert.Equal("Active", Assert.Single(session.Rows("rentalpendingsales", paging))["Status"]);
            Assert.Equal("SSO1001", Assert.Single(session.Rows("servicependingsales", paging))["OrderNo"]);
        }

        [Fact]
        public void OrderLinesOfRecentHistoricAndPendingOrdersComeFromTheErp()
        {
            // Each kind is appended to a department prefix, so the loop covers twelve operations,
            // such as "equipmentrecentsaleslines". All three kinds must return the same lines for
            // the same order.
            foreach (string kind in new[] { "recentsaleslines", "orderhistorylines", "pendingsaleslines" })
            {
                Assert.Equal(new[] { "U1001", "U1002" }, Column(session.Rows("equipment" + kind, new { salesorderno = "ESO1001" }), "StockNo"));
                Assert.Equal(new[] { "1R-0750", "326-1643" }, Column(session.Rows("parts" + kind, new { salesorderno = "PSO1001" }), "PartNo"));
                Assert.Equal(new[] { "U1001", "U1003" }, Column(session.Rows("rental" + kind, new { salesorderno = "RC1001" }), "StockNo"));
                Assert.Equal("500 h service", Assert.Single(session.Rows("service" + kind, new { salesorderno = "SSO1001" }))["JobDescription"]);
            }
        }

        [Fact]
        public void EquipmentOrderLinesAskedOfSeveralCompaniesAreThoseOfTheOrdersCompany()
        {
            // Order ESO1001 still yields only its own two lines when company 200 is asked as well.
            var lines = session.Rows("equipmentrecentsaleslines", new { salesorderno = "ESO1001", companylist = new[] { "100", "200" } });

            Assert.Equal(new[] { "U1001", "U1002" }, Column(lines, "StockNo"));
        }

        [Fact]
        public void PartRentalAndServiceOrderLinesAskedOfSeveralCompaniesAreThoseOfTheOrdersCompany()
        {
            var companies = new[] { "100", "200" };

            Assert.Equal(new[] { "1R-0750", "326-1643" }, Column(session.Rows("partsrecentsaleslines", new { salesorderno = "PSO1001", companylist = companies }), "PartNo"));
            Assert.Equal(new[] { "U1001", "U1003" }, Column(session.Rows("rentalrecentsaleslines", new { salesorderno = "RC1001", companylist = companies }), "StockNo"));
            Assert.Equal("500 h service", Assert.Single(session.Rows("servicerecentsaleslines", new { salesorderno = "SSO1001", companylist = companies }))["JobDescription"]);
        }

        [Fact]
        public void OrdersQuotesAndInvoicesAskedOfSeveralCompaniesAreThoseOfTheCustomersCompany()
        {
            // Only companylist matters here. The other members are the usual paging, and the array
            // is reused below through paging.companylist.
            var paging = new { customercode = "C1001", pagestart = 1, rowcount = 10, companylist = new[] { "100", "200" } };

            Assert.Equal("PSO1001", Assert.Single(session.Rows("partsrecentsales", paging))["OrderNo"]);
            Assert.Equal("EQ1001", Assert.Single(session.Rows("equipmentopenquotes", paging))["QuoteNo"]);
            Assert.Equal("U1002", Assert.Single(session.Rows("equipmentinvoicelines", new { invoicenumber = "INV1001", companylist = paging.companylist }))["UnitNo"]);
        }

        [Fact]
        public void RecentRentalLinesKeepALineWithoutAPlannedDeliveryDate()
        {
            // RC1050 has a third charge line (DEL) with no planned delivery date.
            var lines = session.Rows("rentalrecentsaleslines", new { salesorderno = "RC1050" });

            Assert.Equal(new[] { "RNT", "RNT", "DEL" }, Column(lines, "ChargeCode"));
            // ContainsKey checks that the member is missing from the reply altogether, not present
            // with null. The line must also stay in the result.
            Assert.False(lines[2].ContainsKey("PlannedDeliveryDate"));
        }

        [Fact]
        public void OpenSalesAndTheirLinesAreTheServicesFixedRows()
        {
            // The order numbers asked for in the line calls below are not C1001's fixtures. They
            // are the rows these operations return whatever is asked.
            Assert.Equal(new[] { "SA1800024", "SA1800011" }, Column(session.Rows("equipmentopensales", new { customercode = "C1001" }), "OrderNo"));
            Assert.Equal(2, session.Rows("partsopensales", new { customercode = "C1001" }).Count);
            Assert.Equal("RC1900252", session.Rows("rentalopensales", new { customercode = "C1001" })[0]["ContractNo"]);
            Assert.Equal("WO2700240", Assert.Single(session.Rows("serviceopensales", new { customercode = "C1001" }))["OrderNo"]);
            Assert.Equal("KOMATSU", session.Rows("equipmentopensaleslines", new { salesorderno = "SA1800024" })[0]["Manufacturer"]);
            // S29054896 is not among the parts open sales checked above, yet it still gives a
            // "Picked" line.
            Assert.Equal("Picked", session.Rows("partsopensaleslines", new { salesorderno = "S29054896" })[0]["LineStatus"]);
            // Only that rows exist is checked for rental, so its content can change without
            // failing this test.
            Assert.NotEmpty(session.Rows("rentalopensaleslines", new { salesorderno = "RC1900252" }));
            Assert.Equal("Re-seal Steering Cylinder", Assert.Single(session.Rows("serviceopensaleslines", new { salesorderno = "WO2700240" }))["JobDescription"]);
        }

        [Fact]
        public void InvoiceLinesComeFromTheErp()
        {
            Assert.Equal("U1002", Assert.Single(session.Rows("equipmentinvoicelines", new { invoicenumber = "INV1001" }))["UnitNo"]);
            Assert.Equal(1296m, System.Convert.ToDecimal(Assert.Single(session.Rows("rentalinvoicelines", new { invoicenumber = "INV1003" }))["Total"]));
            // One line here is the count CyraniaIntegrationSwitchedOff waits for when it restores
            // the shipped file. The other value gives two.
            Assert.Equal(103.68m, System.Convert.ToDecimal(Assert.Single(session.Rows("partsinvoicelines", new { invoicenumber = "INV1002" }))["ItemTotal"]));
            Assert.Equal("SSO1001", Assert.Single(session.Rows("serviceinvoicelines", new { invoicenumber = "INV1004" }))["OrderNo"]);
        }

        [Fact]
        public void InvoicesOfEachDepartmentComeFromTheDatabase()
        {
            var customer = new { customercode = "C1001" };

            // Invoices are asked by customer code only, with no paging arguments.
            Assert.Equal("INV1001", Assert.Single(session.Rows("equipmentinvoices", customer))["InvoiceNo"]);
            Assert.Equal("PSO1001", Assert.Single(session.Rows("partsinvoices", customer))["OrderNo"]);
            Assert.Equal("INV1003", Assert.Single(session.Rows("rentalinvoices", customer))["InvoiceNo"]);
            Assert.Equal(842.4m, System.Convert.ToDecimal(Assert.Single(session.Rows("serviceinvoices", customer))["Total"]));
        }

        [Fact]
        public void AgingBracketsComeFromTheDatabaseAndReceivableInvoicesFromTheErp()
        {
            // An empty anonymous object sends only userid, accesstoken and the default
            // companylist.
            var brackets = session.Rows("agingbrackets", new { });
            // minvalue 0 and maxvalue 120 span all four brackets, so every aged invoice of C1001
            // is returned.
            var aged = session.Rows("agedinvoices", new { customercode = "C1001", minvalue = 0, maxvalue = 120, pagestart = 1, rowcount = 10 });
            var equipment = session.Rows("receivableinvoicesbydept", new { customercode = "C1001", department = "Equipment", pagestart = 1, rowcount = 10 });

            // Brackets come oldest first. Each row's Value is an object, and its Description is
            // the label that Map uses as the aging key.
            Assert.Equal(new[] { "90 - 120 Days", "60 - 90 Days", "30 - 60 Days", "0 - 30 Days" },
                brackets.Select(b => (string)((Dictionary<string, object>)b["Value"])["Description"]));
            // The aged list holds both departments' invoices, while the Equipment query below
            // keeps only INV1001.
            Assert.Equal(new[] { "INV1001", "INV1002" }, Column(aged, "InvoiceNo"));
            Assert.Equal("PARTS", aged[1]["Department"]);
            var invoice = Assert.Single(equipment);
            Assert.Equal("INV1001", invoice["InvoiceNo"]);
            Assert.Equal("EQUIPMENT", invoice["Department"]);
        }

        [Fact]
        public void AlertsAnswerEmptyAsTheirChecksAreEmpty()
        {
            Assert.Empty(session.Rows("expiringsalesquotes", new { }));
            // The count comes back as a boxed int, so it is compared with 0 directly rather than
            // converted.
            Assert.Equal(0, session.Call("customertotalexpiringsalesquotes", new { customercode = "C1001" }));
            Assert.Empty(session.Rows("typeofcustomer", new { customercode = "C1001" }));
        }

        [Fact]
        public void CompanyWideRentToSellAlertsComeFromTheDatabase()
        {
            var expiring = Assert.Single(session.Rows("rtscontractsexpiring", new { }));

            Assert.Equal("RC1007", expiring["ContractNo"]);
            Assert.Equal("Bayou Paving Co", expiring["CustomerName"]);
            // The total matches the one expiring row above. Both are company-wide and take no
            // customer code.
            Assert.Equal(1, session.Call("totalrtscontractsexpiring", new { }));
        }

        [Fact]
        public void AnInvalidTokenGetsNoData()
        {
            // Call still asserts HTTP 200, so a token the login did not issue must get a null
            // result rather than an error status. The third argument replaces the session's token
            // for this call only.
            Assert.Null(session.Call("customerinformation", new { customercode = "C1001" }, "00000000-0000-0000-0000-000000000000"));
            // A token that is not even GUID-shaped is treated the same way, both for a
            // database-only job and for a job that switches.
            Assert.Null(session.Call("equipmentopenquotes", new { customercode = "C1001", pagestart = 1, rowcount = 10 }, "not-a-token"));
        }
    }
}
