/*
 * Data contract for one rental line, with unit identity strings, money figures, status, planned
 * delivery date and position codes. Amount, Tax, Total and Insurance each keep the value as set in
 * a private field and round it to two decimals on every read. Serialization reads through the
 * getters, so it emits the rounded figures.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class RentalLines
    {
        [DataMember]
        public string Model;

        [DataMember]
        public string Manufacturer;

        [DataMember]
        public string StockNo;

        [DataMember]
        public string UnitDescription;

        [DataMember]
        public string SerialNo;

        /// <summary>
        /// The value is stored unrounded, so 10.126 set here reads back and serializes as 10.13.
        /// Math.Round rounds midpoints to even by default.
        /// </summary>
        private double _amount;
        [DataMember]
        public double Amount {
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

        /// <summary>
        /// Total is kept as set and is not computed from Amount and Tax, so each is rounded on its
        /// own: Amount and Tax of 1.004 each read 1.00, while a Total set to 2.008 reads 2.01.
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

        [DataMember]
        public string LineStatus;

        private double _insurance;
        [DataMember]
        public double Insurance
        {
            get
            {
                return Math.Round(_insurance, 2);
            }
            set
            {
                _insurance = value;
            }
        }

        /// <summary>
        /// This is left out of the serialized output while it is null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? PlannedDeliveryDate;

        [DataMember]
        public double TotalRecords;

        [DataMember]
        public string PositionNo;

        [DataMember]
        public string SequenceNo;

        [DataMember]
        public string ItemType;

        [DataMember]
        public string ChargeCode;

        [DataMember]
        public string Description;
    }
}
