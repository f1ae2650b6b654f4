/*
 * Data contract for one service quote header, with quote number, customer, service center,
 * quotation dates, stock number and model, money totals, linked order and currency. Amount, Tax
 * and Total round their stored values to two decimals when read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class ServiceQuotes
    {
        [DataMember]
        public string QuoteNo;

        [DataMember]
        public string CustomerCode;

        [DataMember]
        public string CustomerName;

        [DataMember]
        public string ServiceCenter;

        /// <summary>
        /// Null dates are written as nil members, unlike LinkedOrder below.
        /// </summary>
        [DataMember]
        public DateTime? QuotationDate;

        [DataMember]
        public DateTime? QuotationExpiryDate;

        [DataMember]
        public string StockNo;

        [DataMember]
        public string Model;

        private double _amount;
        [DataMember]
        public double Amount
        {
            get
            {
                return Math.Round(_amount, 2);
            }
            set
            {
                _amount = value;
            }
        }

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

        /// <summary>
        /// EmitDefaultValue = false drops LinkedOrder from the output while it is null, so readers
        /// must treat an absent member as null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string LinkedOrder;

        [DataMember]
        public double TotalRecords;

        [DataMember]
        public string Currency;
    }
}
