using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Rental contract write-backs (eTransactionService.svc over 018 InspectionManager): the answers of a rental
    /// activity kept with it (usp_Get/SaveRentalQuestionAnswer) for the contract status change in the ERP (SOAP
    /// stand-in, stubs/Erp), and the return office booked through the ERP's REST endpoint (stubs/ErpRest, XML),
    /// which keeps it in .run/erprest/rentaloffices.json. Contract RC1100 of company 100 (unit U1100, position 10,
    /// ready for delivery) is in the ERP stand-in's data.
    /// </summary>
    [Collection("Unit U1100")]
    public class RentalWriteBackTests
    {
        private static Dictionary<string, object> Status(int id, string questioncode, string answer, string contract = "RC1100")
        {
            return (Dictionary<string, object>)InspectionTests.Result(Service.Post(InspectionTests.Transactions + "updatecontractstatusinextend", new
            {
                accesstoken = "t", employeeno = "E100", responselinesid = id.ToString(), customercode = "C1001", unitno = InspectionTests.Unit,
                rentalcontractno = contract, rentalpositionno = "10", question = "Returned complete?", answer, questioncode,
                companylist = new[] { "100" }, dealercode = "1001",
            }), "UpdateContractStatusInExtend");
        }

        [Fact]
        public void AnswersAreStackedOnTheActivityAndTheStatusIsChangedInTheErp()
        {
            int id = InspectionTests.Submit("1", false, "chk-" + Guid.NewGuid().ToString("N"));

            // Each change moves the line on in the ERP (ready for delivery, delivered, returned, inspected).
            Dictionary<string, object> first = Status(id, "Q1", "Yes");
            Assert.Equal(true, first["IsStatusUpdated"]);
            Assert.Equal("Q1-Yes", first["QuestionAnswerStack"]);
            Assert.StartsWith("INS", (string)((Dictionary<string, object>)first["RentalQuery"])["InspectionNo"]);

            Dictionary<string, object> second = Status(id, "Q2", "No");
            Assert.Equal("Q1-Yes|Q2-No", second["QuestionAnswerStack"]);
        }

        /// <summary>The ERP refuses a contract the unit is not on: its message, and the RentalContract_Error mail
        /// (db/23_einspection_config.sql) to the eInspectionEmailGroup setting.</summary>
        [Fact]
        public void RefusedStatusChangeIsMailedToTheSupportGroup()
        {
            int id = InspectionTests.Submit("1", false, "chk-" + Guid.NewGuid().ToString("N"));

            Dictionary<string, object> refused = Status(id, "Q1", "Yes", "RC9999");

            Assert.Equal(false, refused["IsStatusUpdated"]);
            Assert.Equal("Unit " + InspectionTests.Unit + " is not on rental contract RC9999.", refused["Message"]);
            Dictionary<string, object> mail = Mailbox.WaitFor("einspection-support@localhost", subject: "activity " + id);
            Assert.NotNull(mail);
            Assert.StartsWith("Rental contract not updated", (string)mail["subject"]);
            Assert.Contains("Rental contract RC9999 of activity " + id, (string)mail["html"]);
        }

        [Fact]
        public void ReturnOfficeOfTheActivityIsBookedInTheErp()
        {
            string form = "{\"SectionInfo\":[{\"SectionName\":\"header\",\"SectionId\":1,\"FieldInfo\":[{\"FieldId\":\"7\",\"FieldName\":\"Return office\","
                + "\"FieldType\":\"textbox\",\"DataSource\":\"rentalservicecenters\",\"SelectedOption\":[\"Dallas Rental - RO2\"]}]}]}";
            int id = InspectionTests.Submit("1", false, "chk-" + Guid.NewGuid().ToString("N"), form);

            object booked = InspectionTests.Result(Service.Post(InspectionTests.Transactions + "updaterentalcontractoffice", new
            {
                accesstoken = "t", userid = "1", unitno = InspectionTests.Unit, responselinesid = id.ToString(), username = "admin", dealercode = "1001",
                companylist = new[] { "100" }, activitytype = "1", rentalcontractno = "RC1100", rentalpositionno = "10",
            }), "UpdateRentalContractOffice");
            Assert.Equal(true, booked);

            Dictionary<string, object> offices = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(
                File.ReadAllText(Path.Combine(InspectionTests.RunFolder("erprest"), "rentaloffices.json")));
            Dictionary<string, object> line = (Dictionary<string, object>)offices["100|RC1100|10"];
            Assert.Equal("RO2", line["returnOffice"]);
            Assert.Equal(InspectionTests.Unit, line["unit"]);
        }
    }
}
