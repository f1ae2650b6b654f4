/*
 * Reports an RFID transaction for a unit as public string fields: serial number, the transaction
 * time as text in TransactionOn, the transaction number and id, and the rental contract.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class RFIDNotification
    {
        [DataMember]
        public string UnitNo;
        [DataMember]
        public string SerialNo;
        [DataMember]
        public string TransactionOn;
        [DataMember]
        public string TransactionNO;
        [DataMember]
        public string TransactionId;
        [DataMember]
        public string rentalcontractno;
    }
}
