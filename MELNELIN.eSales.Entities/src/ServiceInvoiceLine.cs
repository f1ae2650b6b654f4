/*
 * Data contract for one service invoice line, with order and segment numbers, line and service
 * types, unit, model and job identifiers, and money fields. Tax, Amount and Total store the value
 * as set and round it to two decimals on every read, and serialization emits that rounded value.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class ServiceInvoiceLine
    {
        [DataMember]
        public string OrderNo;
        
        [DataMember]
        public string SegmentNo;

        [DataMember]
        public string ServiceLineType;

        [DataMember]
        public string ServiceType;

        [DataMember]
        public string UnitNo;

        [DataMember]
        public string UnitDescription;

        [DataMember]
        public string Model;

        [DataMember]
        public string Description;

        [DataMember]
        public string JobCode;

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

        /// <summary>
        /// Total is independent of Amount and Tax: an Amount of 10.004 reads 10.00 whatever Total
        /// holds.
        /// </summary>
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
        /// TotalRecords is a plain double and is not rounded.
        /// </summary>
        [DataMember]
        public double TotalRecords;
    }
}
