using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    /// <summary>
    /// One document of a document-store search reply (Items.item): its id, file name,
    /// attributes and resources.
    /// </summary>
    [DataContract]
    public class Item
    {
        [DataMember]
        public string pid { get; set; }
        [DataMember]
        public string filename { get; set; }
        [DataMember]
        public Attrs attrs { get; set; }
        [DataMember]
        public Resrs resrs { get; set; }
    }
}
