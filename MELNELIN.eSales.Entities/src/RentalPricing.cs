/*
 * Data contract for pricing one rental unit between a start and end date, with rate bases,
 * quantity, rates and price fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class RentalPricing
    {
        [DataMember]
        public string UnitNumber;

        [DataMember]
        public string ModelCode;

        [DataMember]
        public string ModelDescription;

        [DataMember]
        public string Manufacturer;

        [DataMember]
        public DateTime StartDate;

        [DataMember]
        public DateTime EndDate;

        [DataMember]
        public List<string> RateBasis;

        [DataMember]
        public int Quantity;

        /// <summary>
        /// These money fields are plain doubles, unlike the rounded properties of the line and
        /// order contracts, so they serialize exactly as set.
        /// </summary>
        [DataMember]
        public double NetRate;

        [DataMember]
        public double TaxAmount;

        [DataMember]
        public List<double> RentalRate;

        [DataMember]
        public double ListPrice;

        [DataMember]
        public double Discount;
    }
}
