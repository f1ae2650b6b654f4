/*
 * Holds the pricing of one part as plain double fields with no rounding: your price, list price,
 * core charge, order and part discounts as both percentage and amount, and gross totals. PartsInfo
 * carries it in its Price member.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class PartPricing
    {
        [DataMember] 
        public string PartCode;
        [DataMember] 
        public double YourPrice;
        [DataMember] 
        public double ListPrice;
        [DataMember] 
        public double CoreCharge;
        [DataMember] 
        public double OrderDiscountPercentage;
        [DataMember] 
        public double OrderDiscountAmount;
        [DataMember] 
        public double PartDiscountPercentage;
        [DataMember] 
        public double PartDiscountAmount;
        [DataMember] 
        public double TotalGrossAmount;
        [DataMember] 
        public double TotalGrossDiscount;
    }
}
