/*
 * Carries a status message about a template response, together with partial and complete flags,
 * the response line id, the workflow id, a photo flag, an activity permission flag and a checksum
 * string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class TemplateMessage
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public bool IsPartiallyFilled { get; set; }

        [DataMember]
        public bool IsCompleted { get; set; }

        /// <summary>
        /// ModifiedOn is a non-nullable DateTime, so when it is unset it holds DateTime.MinValue
        /// rather than being absent.
        /// </summary>
        [DataMember]
        public DateTime ModifiedOn { get; set; }
        [DataMember]
        public int ResponseLinesID { get; set; }
        [DataMember]
        public bool IsPhotoExists { get; set; }

        [DataMember]
        public string WorkFlowID { get; set; }

        [DataMember]
        public bool IsActivityAllowed { get; set; }

        [DataMember]
        public string TransactionChecksum { get; set; }

        /// <summary>
        /// MessageParameter is a list of pairs rather than a dictionary, so duplicate keys are
        /// allowed and their order is kept.
        /// </summary>
        [DataMember]
        public List<KeyValuePair<string, string>> MessageParameter { get; set; }


    }
}
