/*
 * Describes one aging bracket: an integer range from MinValue to MaxValue, with a unit and a
 * description, both strings.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class AgingBracket
    {
        [DataMember]
        public int MaxValue;
        [DataMember]
        public int MinValue;
        [DataMember]
        public string Unit;
        [DataMember]
        public string Description;



    }
}
