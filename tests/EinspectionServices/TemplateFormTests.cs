using System.Collections.Generic;
using System.Linq;
using MELNELIN.Tests.Support;
using Xunit;
using static MELNELIN.Tests.EinspectionServices.EquipmentSearchTests;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Getting an inspection template for a unit (J14, eTemplateService "template"): the form of dealer 1001's "Return"
    /// template (db/21_templates.sql), whose fields with a data source the service fills by calling its own lookups
    /// (the TemplateService setting of 040/Web.config: the same service through eTemplateLookupService.svc) for unit U1050.
    /// </summary>
    [Collection(EquipmentSearchTests.SerialCollection)]
    public class TemplateFormTests
    {
        [Fact]
        public void TemplateForAUnitComesWithItsLookupFieldsFilled()
        {
            var template = Service.Post("eInspectionServices/eTemplateService.svc/template", new
            {
                accesstoken = "", userid = "1", responselineid = "0", templatetype = "Return", dealercode = "1001", unitno = "U1050",
                clienttimezoneoffset = "0", productcategoryname = "DOZ", companylist = Company, username = "admin", refreshconfiguration = "false",
                extendemployeeid = "", customercode = "", isrentalcontract = false, rentalcontractno = "", rentalpositionno = ""
            }).Json["GetTemplateResult"] as Dictionary<string, object>;

            var info = (Dictionary<string, object>)template["TemplateInfo"];
            Assert.Equal("Return Inspection", info["TemplateName"]);
            var fields = Rows(Rows(info["SectionInfo"]).Single(s => (string)s["SectionName"] == "header")["FieldInfo"]);
            string Selected(string name) => (string)List(fields.Single(f => (string)f["FieldName"] == name)["SelectedOption"]).Single();

            Assert.Equal("U1050", Selected("Unit No"));
            Assert.Equal("D6K", Selected("Model"));
            Assert.Equal("SN-D6K-50", Selected("Serial No"));
            Assert.Equal("Prairie Builders", Selected("Customer"));
            var centers = Rows(fields.Single(f => (string)f["FieldName"] == "Service Center")["Options"]);
            Assert.Equal(new[] { "SC01:North Service Center-SC01", "SC02:South Service Center-SC02" }, centers.Select(c => c["Key"] + ":" + c["Value"]));
            // A text area goes last, and a field without a data source gets no value.
            Assert.Equal("Comments", fields.Last()["FieldName"]);
            Assert.Null(fields.Last()["SelectedOption"]);
        }

        /// <summary>Re-opening saved activity 9002 of unit U1100 (db/24_einspection_inspections.sql) gives its stored form.</summary>
        [Fact]
        public void SavedActivityIsReopenedWithItsForm()
        {
            var template = Service.Post("eInspectionServices/eTemplateService.svc/template", new
            {
                accesstoken = "", userid = "1", responselineid = "9002", templatetype = "", dealercode = "1001", unitno = "U1100",
                clienttimezoneoffset = "0", productcategoryname = "", companylist = Company, username = "admin", refreshconfiguration = "false",
                extendemployeeid = "", customercode = "", isrentalcontract = false, rentalcontractno = "", rentalpositionno = ""
            }).Json["GetTemplateResult"] as Dictionary<string, object>;

            Assert.Equal("Inspection In", ((Dictionary<string, object>)template["TemplateInfo"])["TemplateName"]);
            Assert.Equal(false, template["IsActivitySubmissionRestricted"]);
        }
    }
}
