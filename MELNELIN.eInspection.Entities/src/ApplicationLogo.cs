/*
 * Groups three string-to-string maps of header logos, one each for inspection, check-in and
 * check-out; a map missing from the payload deserializes as null, so check it before lookup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class ApplicationLogo
    {
        [DataMember]
        public Dictionary<string, string> InspectionHeaderLogo { get; set; }
        [DataMember]
        public Dictionary<string, string> CheckinHeaderLogo { get; set; }
        [DataMember]
        public Dictionary<string, string> CheckoutHeaderLogo { get; set; }
    }
}
