/*
 * Names one attached file by its name, type and path, held as public fields, which data-contract
 * serialization handles the same way as properties.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class FileAttachment
    {
        [DataMember]
        public string filename;

        [DataMember]
        public string filetype;

        [DataMember]
        public string filepath;
    }
}
