/*
 * Data contracts for a document search result. SearchDocumentResponse holds Items, which carries
 * the search query text, a count and a list of Item. Attr and Attrs hold named, typed and
 * qualified attribute values. Re and Resrs describe stored files by name, size, MIME type, file
 * name, URL and SHA-256 digest, and Acl holds an access entry name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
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
        /// The count is kept as a string, so a caller must parse it before using it as a number.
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
