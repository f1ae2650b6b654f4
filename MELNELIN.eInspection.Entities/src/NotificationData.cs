/*
 * Carries the custom payload of a push notification as public fields: title, message, unit and
 * serial numbers, company, RFID type and transaction id, rental contract and inspection
 * transaction id. PushNotification nests it under its data member.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class NotificationData
    {
        [DataMember]
        public string title;
        [DataMember]

        public string message;
        [DataMember]

        public string UnitNo;
        [DataMember]

        public string SerialNo;
        [DataMember]

        public string Company;
        [DataMember]

        public int rfidtype;
        [DataMember]

        public int rfidtransactionid;
        [DataMember]

        public string rentalcontractno;
        [DataMember]

        public string einspectiontransactionid;
    }
}
