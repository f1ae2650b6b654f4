/*
 * Request and response shapes for a document search. The request nests as SearchDocumentRequest,
 * then Queries, then a list of Query, and each Query holds a list of Argument key/operator/value
 * entries. None of these request types carry DataContract attributes. The response types are all
 * data contracts. Items holds searchXQuery, searchCount and a list of Item. Attr, Re and Acl are
 * the single entries, and Attrs and Resrs are the holders that wrap Attr and Re in lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace MELNELIN.eSales.Entities
{
    public class SearchDocumentRequest
    {
        public Queries queries { get; set; }
    }
    public class Argument
    {
        public string key { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword operator serve as the property name; the name itself is
        /// still operator.
        /// </summary>
        public string @operator { get; set; }
        public string value { get; set; }
        public string logicalType { get; set; }
    }
    public class Arguments
    {
        public List<Argument> argument { get; set; }
    }
    public class Query
    {
        public string entities { get; set; }
        public bool useTextSearch { get; set; }
        public Arguments arguments { get; set; }
    }
    public class Queries
    {
        public List<Query> query { get; set; }
    }
    [DataContract]
    public class SearchDocumentResponse
    {
        [DataMember]
        public Items items { get; set; }
    }
    [DataContract]
    public class Items
    {
        [DataMember]
        public string searchXQuery { get; set; }
        /// <summary>
        /// searchCount is a string, so callers must parse it to get a number.
        /// </summary>
        [DataMember]
        public string searchCount { get; set; }
        [DataMember]
        public List<Item> item { get; set; }
    }
    [DataContract]
    public class Attr
    {
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string type { get; set; }
        [DataMember]
        public string qual { get; set; }
        [DataMember]
        public string value { get; set; }
    }
    [DataContract]
    public class Attrs
    {
        [DataMember]
        public List<Attr> attr { get; set; }
    }
    [DataContract]
    public class Re
    {
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string size { get; set; }
        [DataMember]
        public string mimetype { get; set; }
        [DataMember]
        public string filename { get; set; }
        [DataMember]
        public string url { get; set; }
        [DataMember]
        public string sha256 { get; set; }
    }
    [DataContract]
    public class Resrs
    {
        [DataMember]
        public List<Re> res { get; set; }
    }
    [DataContract]
    public class Acl
    {
        [DataMember]
        public string name { get; set; }
    }
}
