/*
 * Data contract for one sales quote row, with quote number, customer code and name, department and
 * a non-nullable expiry date.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class SalesQuotes
    {
        [DataMember]
        public string QuoteNo;

        [DataMember]
        public string CustomerCode;

        [DataMember]
        public string CustomerName;

        [DataMember]
        public string Department;

        [DataMember]
        public DateTime ExpiryDate;
    }
}
