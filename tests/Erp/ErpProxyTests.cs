/*
 * Calls the ERP proxy classes directly against the SOAP service and checks order lines, invoice
 * headers, contract data, a status change, and the message and source of failed calls. The eSales
 * proxy takes company codes as a list, and the eInspection proxies take one company string and a
 * user name. The status test updates a line and then reads the contract lines again, so its two
 * calls must run in that order, and the change is not undone afterwards.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using MELNELIN.eInspection.Entities;
using Xunit;

namespace MELNELIN.Tests.Erp
{
    using Exception = System.Exception;

    /// <summary>
    /// The ZensaTra classes (013 eSales, 008 eInspection) against the ERP SOAP stand-in (stubs/Erp,
    /// started by ./start.sh); the endpoints come from tests/App.config.
    /// </summary>
    public class ErpProxyTests
    {
        [Fact]
        public void ESalesOrderLinesAreTheOrdersLinesOfTheCompany()
        {
            // The last argument is the company list: "100" passes the configured CompanyList
            // check, unlike "300" in the company-filter test below.
            var response = new MELNELIN.eSales.ZensaTra.Customer().GetEquipmentOrderLines("ESO1001", 1, 10, "", "", null, null, null, new List<string> { "100" });

            var lines = response.DataArea[0].equipmentOrderLine;
            Assert.Equal(new[] { "U1001", "U1002" }, lines.Select(l => l.eqUnitNumber));
            // totalRecords is the count the ERP reports, which equals the two lines on this page
            // here.
            Assert.Equal(2, response.DataArea[0].totalRecords);
            // eqAmount is a decimal, so the expected value carries the m suffix.
            Assert.Equal(142000m, lines[1].eqAmount);
        }

        [Fact]
        public void ESalesInvoiceHeadersAreTheCustomersInvoicesOfTheDepartment()
        {
            var response = new MELNELIN.eSales.ZensaTra.Customer().GetInvoiceheadersByDepartment("C1001", 3, 1, 10, null, null, "", "", new List<string> { "100" });

            var header = Assert.Single(response.DataArea[0].invoiceHeader);
            Assert.Equal("INV1003", header.invoiceNumber);
            Assert.Equal("RC1001", header.orderNumber);
            Assert.Equal(1296m, header.total);
        }

        [Fact]
        public void ESalesCompanyOutsideCompanyListGetsNoReplyAndNoCall()
        {
            // This is a substring check on the whole setting, so a listed code such as 1300 would
            // also fail it; it guards the premise of the null assertion below.
            Assert.DoesNotContain("300", ConfigurationManager.AppSettings["CompanyList"]);

            // A company outside the list gives a null response rather than an exception or an
            // empty DataArea.
            Assert.Null(new MELNELIN.eSales.ZensaTra.Customer().GetEquipmentOrderLines("ESO1001", 1, 10, "", "", null, null, null, new List<string> { "300" }));
        }

        [Fact]
        public void EInspectionRentalContractGivesTheContractsOfTheCustomerAndTheLinesOfTheContract()
        {
            var contract = new MELNELIN.eInspection.ZensaTra.RentalContract();

            var headers = contract.GetRentalOrderHistoryHeaders("C2001", 1, 100, "", "", null, null, null, "200", "tester");
            var lines = contract.GetRentalContractLines("RC2001", 1, 100, "", "", null, null, null, "200", "tester");

            // Assert.Single fails unless exactly one contract is returned, and it hands that
            // contract on for the field check.
            Assert.Equal("RC2001", Assert.Single(headers.DataArea[0].rentalContract).contractNo);
            var line = Assert.Single(lines.DataArea[0].rentalContractLine);
            Assert.Equal("U2001", line.rentalUnitNumber);
            Assert.Equal("2026-12-01", line.rentalStartDate);
        }

        [Fact]
        public void EInspectionRentalStatusUpdateMovesTheLineOn()
        {
            var contract = new MELNELIN.eInspection.ZensaTra.RentalContract();
            var info = new RentalInfo { UnitNumber = "U1003", RentalContractNo = "RC1001", QuestionAnswerStack = "" };

            // The update reply reports both the old and the new status, and the reread below shows
            // that the new one was stored; each run therefore moves the line on again, and only
            // the inequality is asserted.
            var reply = contract.UpdateContractStatusInExtend(info, "100", "tester").DataArea[0];
            var line = contract.GetRentalContractLines("RC1001", 1, 100, "", "", null, null, null, "100", "tester")
                .DataArea[0].rentalContractLine.Single(l => l.rentalUnitNumber == "U1003");

            Assert.NotEqual(reply.oldStatus, reply.newStatus);
            Assert.Equal(reply.newStatus, line.rentalStatus);
        }

        [Fact]
        public void EInspectionEquipmentTransactionGivesTheUnitsCustomer()
        {
            // This proxy receives its endpoint URL as an argument, read here from appSettings.
            var url = ConfigurationManager.AppSettings["INSPEquipmentTransaction"];

            var response = new MELNELIN.eInspection.ZensaTra.EquipmentTransaction().GetEquipmentTransaction("U1001", "100", url, "tester");

            Assert.Equal("C1001", response.DataArea[0].Customer);
            Assert.Equal("SITE-4471", response.DataArea[0].ShipToAddress);
        }

        [Fact]
        public void EInspectionEquipmentTransactionOfAnUnknownUnitFailsWithTheErpsMessage()
        {
            var url = ConfigurationManager.AppSettings["INSPEquipmentTransaction"];

            // ThrowsAny accepts Exception or any subclass, so only the message is pinned and the
            // exception type is not.
            var ex = Assert.ThrowsAny<Exception>(() => new MELNELIN.eInspection.ZensaTra.EquipmentTransaction().GetEquipmentTransaction("U9999", "100", url, "tester"));

            // The text the template layer (019) compares to mark "NoTransaction".
            Assert.Equal("Unable to get the transaction type of the Unit U9999. Pls check the equipment and physical statuses.", ex.Message);
        }

        [Fact]
        public void EInspectionServiceOrderForAnUnknownUnitFailsWithTheErpsErrors()
        {
            var url = ConfigurationManager.AppSettings["eXtendServiceOrder"];

            // Contains rather than Equal, because the message can carry more text than this one
            // ERP error.
            var ex = Assert.ThrowsAny<Exception>(() => new MELNELIN.eInspection.ZensaTra.ServiceOrder()
                .CreateServiceOrder("41", "U9999", "SN", "D6T", "HOU-S", "7", "8", url, "100", "tester"));

            // Source names the reporting system rather than the .NET assembly that threw.
            Assert.Equal("eXtend", ex.Source);
            Assert.Contains("Unit U9999 does not exist in company 100.", ex.Message);
        }
    }
}
