/*
 * Holds one annotation as four strings: its id, its text, and its x and y coordinates, so the
 * coordinates need parsing before any arithmetic.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class AnnotationInfo
    {
        [DataMember]
        public string annotationid { get; set; }

        [DataMember]
        public string annotationtext { get; set; }

        [DataMember]
        public string xcoordinates { get; set; }

        [DataMember]
        public string ycoordinates { get; set; }
    }
}
