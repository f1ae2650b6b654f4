/*
 * Warranty record with code, description, status and start and expiry dates, sent as a data
 * contract.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]    
    public class WarrantyInfo
    {
        [DataMember]
        public String WarrantyCode;
        [DataMember]
        public String Description;
        [DataMember]
        public DateTime StartDate;
        /// <summary>
        /// An unset DateTime field holds DateTime.MinValue, and that value is still serialized.
        /// </summary>
        [DataMember]
        public DateTime ExpDate;
        [DataMember]
        public String Status;
    }
}
