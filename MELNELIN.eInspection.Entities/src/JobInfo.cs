/*
 * Describes one job by code, description and id, all strings; JobcodeAndDescription is set on its
 * own, and nothing here derives it from the other two.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class JobInfo
    {
        #region Properties
        [DataMember]
        public string JobCode { get; set; }
        [DataMember]
        public string JobDescription { get; set; }
        [DataMember]
        public string JobId { get; set; }
        [DataMember]
        public string JobcodeAndDescription { get; set; }
        #endregion
    }
}
