using System;
using System.Collections.Generic;
using System.Linq;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Service orders (eTransactionService.svc over 018 ServiceOrderManager): created in the ERP through its SOAP
    /// stand-in (stubs/Erp CreateServiceOrder, 008 eXtendServiceOrder proxy), the order number kept on the
    /// activity, and the unit's latest activity with a service order. Dealer 1001's job codes for company 100
    /// are configuration rows of db/24_einspection_inspections.sql; unit U1100 is known to the ERP stand-in.
    /// </summary>
    [Collection("Unit U1100")]
    public class ServiceOrderTests
    {
        [Fact]
        public void ServiceOrderIsCreatedInTheErpAndFoundOnTheUnit()
        {
            int id = InspectionTests.Submit("2", false, "chk-" + Guid.NewGuid().ToString("N"));

            Dictionary<string, object> created = (Dictionary<string, object>)InspectionTests.Result(Service.Post(InspectionTests.Transactions + "generateserviceorder", new
            {
                responselinesid = id.ToString(), userid = "1", username = "admin", unitno = InspectionTests.Unit, serialno = "SN-1100",
                servicecenter = "SC1", modelcode = "DP25", dealercode = "1001", company = "100",
            }), "GenerateServiceOrder");
            string order = (string)created["ServiceOrderNumber"];
            Assert.True(order.Length == 9 && order.StartsWith("SO") && order.Substring(2).All(char.IsDigit), order);
            // The order is what the ERP's table (eInspection_ErpServiceOrders) then holds: its status and creation date.
            Assert.Equal("Open", created["ServiceOrderStatus"]);
            Assert.NotNull(created["SOCreatedOn"]);

            Dictionary<string, object> found = (Dictionary<string, object>)InspectionTests.Result(Service.Post(InspectionTests.Transactions + "checkifserviceorderexists", new
            {
                unitno = InspectionTests.Unit, serialno = "SN-1100", servicecenter = "SC1", modelcode = "DP25", company = "100", userid = "1", dealercode = "1001",
            }), "CheckIfServiceOrderExists");
            Assert.Equal(order, found["ServiceOrderNumber"]);
            Assert.Equal(id.ToString(), found["ResponseLinesID"]);

            object none = InspectionTests.Result(Service.Post(InspectionTests.Transactions + "checkifserviceorderexists", new
            {
                unitno = "U-NONE", serialno = "", servicecenter = "SC1", modelcode = "", company = "100", userid = "1", dealercode = "1001",
            }), "CheckIfServiceOrderExists");
            Assert.Null(none);
        }

        /// <summary>
        /// Company 200 is one of dealer 1001's companies without a non-chargeable job code: no order, the code's
        /// message, and the SO_Error mail (db/23_einspection_config.sql) to the eInspectionEmailGroup setting.
        /// </summary>
        [Fact]
        public void ServiceOrderWithoutJobCodeIsRefusedAndMailedToTheSupportGroup()
        {
            int id = InspectionTests.Submit("2", false, "chk-" + Guid.NewGuid().ToString("N"));

            Dictionary<string, object> refused = (Dictionary<string, object>)InspectionTests.Result(Service.Post(InspectionTests.Transactions + "generateserviceorder", new
            {
                responselinesid = id.ToString(), userid = "1", username = "admin", unitno = InspectionTests.Unit, serialno = "SN-1100",
                servicecenter = "SC1", modelcode = "DP25", dealercode = "1001", company = "200",
            }), "GenerateServiceOrder");

            Assert.Null(refused["ServiceOrderNumber"]);
            Assert.Equal("Please Maintain non chargable code in Admin.", refused["ServiceorderMessage"]);
            Dictionary<string, object> mail = Mailbox.WaitFor("einspection-support@localhost", subject: "activity " + id);
            Assert.NotNull(mail);
            Assert.Equal("Service order not created: company 200, unit " + InspectionTests.Unit + ", activity " + id, mail["subject"]);
            Assert.Contains("Please Maintain non chargable code in Admin.", (string)mail["html"]);
        }
    }
}
