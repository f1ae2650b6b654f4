/*
 * Checks JSONHelper against the shapes the services exchange. It covers a string dictionary
 * written as a JSON object, empty, plain, wrapped and entity replies read back, search items sent
 * as an array or as a JSON string, and the XML round trip used for rental-office updates. Each
 * test builds its input in place and reads it back through the helper, so a failure points at one
 * conversion.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using Xunit;

namespace MELNELIN.Tests.Utilities
{
    public class JSONHelperTests
    {
        /// <summary>
        /// The DataMember names match the dictionary keys, so companylist can only bind if the
        /// embedded list was written as a JSON array and not as a quoted string.
        /// </summary>
        [DataContract]
        public class PostedBody
        {
            [DataMember] public string dealercode { get; set; }
            [DataMember] public List<string> companylist { get; set; }
            [DataMember] public string note { get; set; }
        }

        [Fact]
        public void DictionaryToJson_EmbedsSerializedListsRawAndEscapesPlainText()
        {
            // The shape DocumentHandler and Template post to the services: a serialized List<string>
            // inside the dictionary must arrive as a list, plain text (even with quotes) as text.
            string json = JSONHelper.DictionaryToJson(new Dictionary<string, string>
            {
                { "dealercode", "D\"1\\" },
                { "companylist", JSONHelper.JsonSerializer(new List<string> { "100", "200" }) },
                { "note", "[draft" }
            });

            PostedBody body = JSONHelper.JsonDeserialize<PostedBody>(json);

            // The value holds a quote and a trailing backslash, so it comes back intact only if
            // both were escaped when the dictionary was written.
            Assert.Equal("D\"1\\", body.dealercode);
            Assert.Equal(new List<string> { "100", "200" }, body.companylist);
            // Starts with a bracket but is not valid JSON, so it must stay text and not be
            // embedded raw the way companylist is.
            Assert.Equal("[draft", body.note);
        }

        [Fact]
        public void JsonDeserialize_EmptyReplyIsNoData_ListsAndEntitiesRoundTrip()
        {
            // An empty reply gives null rather than an exception.
            Assert.Null(JSONHelper.JsonDeserialize<List<PictureInfo>>(""));
            Assert.Equal("abc", JSONHelper.JsonDeserialize<string>("\"abc\""));

            // The placeholder's angle brackets and percent signs must survive the round trip
            // unchanged.
            var list = new List<DataList> { new DataList { AttributeType = "UnitNo", AttributeValue = "<%UnitNo%>" } };
            List<DataList> back = JSONHelper.JsonDeserialize<List<DataList>>(JSONHelper.JsonSerializer(list));
            Assert.Equal("<%UnitNo%>", Assert.Single(back).AttributeValue);

            LMSResponse lms = JSONHelper.JsonDeserialize<LMSResponse>("{\"errorCode\":\"E1\",\"result\":2}");
            Assert.Equal("E1", lms.errorCode);
            Assert.Equal(2, lms.result);
        }

        [Fact]
        public void JsonDeserialize_WrappedServiceReplyGivesItsValue()
        {
            // Service replies wrap their value in a single <Method>Result member; JsonDeserialize
            // unwraps it, giving true here and the inner config object below.
            Assert.True(JSONHelper.JsonDeserialize<bool>("{\"SaveRoleDetailsResult\":true}"));
            ApplicationConfig config = JSONHelper.JsonDeserialize<ApplicationConfig>("{\"GetApplicationConfigurationResult\":{\"ADAuthentication\":\"false\"}}");
            Assert.Equal("false", config.ADAuthentication);
        }

        [Fact]
        public void ConvertJsonStringToSearchDataItem_ReadsArrayAlsoWhenSentAsJsonString()
        {
            string array = "[{\"key\":\"unitno\",\"value\":\"U1\",\"operator\":\"=\",\"LogicalType\":\"AND\"}]";

            // JsonSerializer turns the array text into a quoted JSON string, so this checks the
            // array is still read when it arrives encoded twice.
            SearchDataItem item = Assert.Single(JSONHelper.ConvertJsonStringToSearchDataItem(JSONHelper.JsonSerializer(array)));

            Assert.Equal("=", item.@operator);
            // Empty input gives an empty list, not null.
            Assert.Empty(JSONHelper.ConvertJsonStringToDataList(""));
        }

        [Fact]
        public void XMLToObject_ReadsTheReplyInToXmlForm()
        {
            // The rental-office update: InspectionManager posts ToXML(request) and reads the reply with XMLToObject.
            var reply = new ReturnOfficeUpdateResponse { CompanyNo = "100", RentalContractDetails = new RentalContractDetails { Status = "Success" } };

            var read = (ReturnOfficeUpdateResponse)JSONHelper.XMLToObject(JSONHelper.ToXML(reply), new ReturnOfficeUpdateResponse());

            Assert.Equal("Success", read.RentalContractDetails.Status);
            // The request's CompanyNo is written as a plain element with the value as its text.
            Assert.True(JSONHelper.ToXML(new ReturnOfficeUpdateRequest { CompanyNo = "100" }).Contains("<CompanyNo>100</CompanyNo>"));
        }
    }
}
