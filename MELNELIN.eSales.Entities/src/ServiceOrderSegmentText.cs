/*
 * Data contract for one service order segment text entry: Text, a long ServText, a bool
 * ServTextSpecified and ServSegment, each serialized as its own member.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class ServiceOrderSegmentText
    {
        [DataMember]
        public string Text { get; set; }
        [DataMember]
        public long ServText { get; set; }
        [DataMember]
        public bool ServTextSpecified { get; set; }
        [DataMember]
        public string ServSegment { get; set; }
    }
}
