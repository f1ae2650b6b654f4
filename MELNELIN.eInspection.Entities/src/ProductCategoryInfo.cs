/*
 * Pairs a product category code with its description, the same pair that RentalLines carries as
 * ProductCategory and ProductCategoryDesc.
 */
using System;
using System.Runtime.Serialization;


namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class ProductCategoryInfo
    {
        [DataMember]
        public string ProductCategory { get; set; }
        [DataMember]
        public string ProductCategoryDesc { get; set; }
    }
}
