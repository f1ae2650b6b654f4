/*
 * Holds a document's type and content as two serialized strings.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class Document
    {
        [DataMember]
        public string Type;

        [DataMember]
        public string Content;
    }
}
