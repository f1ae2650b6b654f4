/*
 * Records one audit entry as public fields rather than properties: local audit-trail and
 * response-line ids beside a ResponseLinesID, a mode, an event, a creator, and created and
 * modified times in local and UTC forms, all held as strings.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class AuditInfo
    {
        [DataMember]
        public string LocalAuditTrailID;

        [DataMember]
        public string LocalResponseLinesID;

        [DataMember]
        public string ResponseLinesID;

        [DataMember]
        public string Mode;

        [DataMember]
        public string Event;

        [DataMember]
        public string CreatedOn;

        [DataMember]
        public string CreatedOnUTC;

        [DataMember]
        public string CreatedByID;

        [DataMember]
        public string ModifiedOn;

        [DataMember]
        public string ModifiedOnUTC;
    }
}
