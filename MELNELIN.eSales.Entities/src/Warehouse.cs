/*
 * Stock quantity figures for one warehouse code, held as public fields that are serialized through
 * their [DataMember] attributes.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class Warehouse
    {
        [DataMember]
        public string WarehouseCode;

        [DataMember]
        public string WarehouseType;

        [DataMember]
        public double OnHand;

        [DataMember]
        public double OnOrder;

        [DataMember]
        public double Allocated;

        /// <summary>
        /// Available is stored as given, not computed from the other quantities.
        /// </summary>
        [DataMember]
        public double Available;
    }
}
