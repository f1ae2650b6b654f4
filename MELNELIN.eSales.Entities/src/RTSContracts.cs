/*
 * Data contract for one contract row, with contract number, customer code and name, and a
 * non-nullable expiry date.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class RTSContracts
    {
        [DataMember]
        public string ContractNo;

        [DataMember]
        public string CustomerCode;

        [DataMember]
        public string CustomerName;

        [DataMember]
        public DateTime ExpiryDate;
    }
}
