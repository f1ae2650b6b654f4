/*
 * Tracks one document: its file name and path, the transaction, tenant, company and user it
 * belongs to, its upload and acknowledgement state, and its attempt count. Dates and times are
 * kept as strings. documentID and attempt are ints and isUploaded and sentAck are bools, which
 * default to 0 and false when a payload leaves them out.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class DocumentDetails
    {
        [DataMember]
        public int documentID { get; set; }

        [DataMember]
        public string fileName { get; set; }

        [DataMember]
        public string filePath { get; set; }

        [DataMember]
        public string fileAttributeObj { get; set; }

        /// <summary>
        /// isUploaded and sentAck are flags, while UploadDatetime and ackDatetime are separate
        /// strings; nothing here keeps each flag and its timestamp in step.
        /// </summary>
        [DataMember]
        public bool isUploaded { get; set; }

        [DataMember]
        public string transactionNo { get; set; }

        [DataMember]
        public string createdDate { get; set; }

        [DataMember]
        public string applicationName { get; set; }

        [DataMember]
        public string status { get; set; }

        [DataMember]
        public string message { get; set; }

        [DataMember]
        public string tenantCode { get; set; }

        [DataMember]
        public string otherId { get; set; }

        [DataMember]
        public string userName { get; set; }

        [DataMember]
        public string userId { get; set; }

        [DataMember]
        public string startDatetime { get; set; }

        [DataMember]
        public bool sentAck { get; set; }

        [DataMember]
        public string ackDatetime { get; set; }

        /// <summary>
        /// attempt is a plain int counter with no bound set here, so any retry limit belongs to the
        /// code that increments it.
        /// </summary>
        [DataMember]
        public int attempt { get; set; }

        [DataMember]
        public string pId { get; set; }  //here pId denoted as Response Line Id

        [DataMember]
        public string jobId { get; set; } //jobId is denoted as Response ID

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string UploadDatetime { get; set; }

        [DataMember]
        public string DocSource { get; set; }
    }
}
