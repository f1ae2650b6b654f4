/*
 * Data contract for one rental quote header, with quote number, office, customer, planned and
 * quotation dates, money totals, linked order and currency. Amount, Tax and Total round their
 * stored values to two decimals when read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class RentalQuotes
    {
        [DataMember]
        public string QuoteNo;

        [DataMember]
        public string EquipmentOffice;

        [DataMember]
        public string CustomerCode;

        [DataMember]
        public string CustomerName;

        /// <summary>
        /// These nullable dates have no EmitDefaultValue setting, so a null date is still written
        /// out as a nil member and is not omitted.
        /// </summary>
        [DataMember]
        public DateTime? PlannedStartDate;

        [DataMember]
        public DateTime? PlannedEndDate;

        [DataMember]
        public DateTime? QuotationExpiryDate;

        [DataMember]
        public DateTime? QuotationDate;

        private double _amount;
        [DataMember]
        public double Amount
        {
            get
            {
                return Math.Round(_amount,2);
            }
            set
            {
                _amount = value;
            }
        }

        /// <summary>
        /// Insurance is a plain field, not a rounding property, so it serializes exactly as set
        /// while Amount, Tax and Total come out rounded.
        /// </summary>
        [DataMember]
        public double Insurance;

        private double _tax;
        [DataMember]
        public double Tax
        {
            get
            {
                return Math.Round(_tax, 2);
            }
            set
            {
                _tax = value;
            }
        }

        private double _total;
        [DataMember]
        public double Total
        {
            get
            {
                return Math.Round(_total, 2);
            }
            set
            {
                _total = value;
            }
        }

        [DataMember]
        public double TotalRecords;

        [DataMember]
        public string LinkedOrder;

        [DataMember]
        public string Currency;
    }
}
