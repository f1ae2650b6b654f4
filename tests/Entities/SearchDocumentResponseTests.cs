/*
 * Deserializes a fixed search reply with the data-contract JSON serializer and checks that values
 * nested inside the item, attribute and resource arrays reach the entity's members.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using Xunit;

namespace MELNELIN.Tests.Entities
{
    /// <summary>
    /// The document store's search reply, read as the Document layer reads it:
    /// items.item[].pid / filename / attrs / resrs.res[].url.
    /// </summary>
    public class SearchDocumentResponseTests
    {
        [Fact]
        public void SearchReplyItemsCarryIdAttributesAndResourceUrl()
        {
            // Each array sits inside a wrapper object (items.item, attrs.attr, resrs.res), and the
            // serializer must map every level by member name for the final reads to find values.
            const string json = "{\"items\":{\"searchCount\":\"1\",\"item\":[{\"pid\":\"Doc-1-1-LATEST\",\"filename\":\"a.pdf\"," +
                "\"attrs\":{\"attr\":[{\"name\":\"MDS_id23\",\"value\":\"X\"}]},\"resrs\":{\"res\":[{\"filename\":\"a.pdf\",\"url\":\"http://127.0.0.1/a.pdf\"}]}}]}}";
            var serializer = new DataContractJsonSerializer(typeof(MELNELIN.eSales.Entities.SearchDocumentResponse));
            // ReadObject takes the UTF-8 bytes of the string through a MemoryStream, as it would
            // take a service response stream.
            var reply = (MELNELIN.eSales.Entities.SearchDocumentResponse)serializer.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));

            var item = reply.items.item[0];
            Assert.Equal("Doc-1-1-LATEST", item.pid);
            Assert.Equal("MDS_id23", item.attrs.attr[0].name);
            Assert.Equal("http://127.0.0.1/a.pdf", item.resrs.res[0].url);
        }
    }
}
