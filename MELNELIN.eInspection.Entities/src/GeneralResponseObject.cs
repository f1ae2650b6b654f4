/*
 * Reports whether something was saved, a meter-update restriction flag and a list of messages;
 * Message stays null unless a caller assigns a list to it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    public class GeneralResponseObject
    {
        [DataMember]
        public bool IsSaved { get; set; }

        [DataMember]
        public bool IsMeterUpdateRestrict { get; set; }

        [DataMember]
        public List<string> Message { get; set; }
    }
}
