/*
 * Holds one equipment line: model, manufacturer, stock and serial numbers, line status, position
 * and sequence numbers, line type, charge code and description, with amount, tax and total. All
 * three money values keep full precision internally and round to two decimals when read.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class EquipmentLines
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

        [DataMember]
        public double TotalRecords;

        [DataMember]
        public string LineStatus;

        /// <summary>
        /// PositionNo and SequenceNo are strings, so an ordinal text sort puts "10" before "9".
        /// </summary>
        [DataMember]
        public string PositionNo;

        [DataMember]
        public string SequenceNo;

        [DataMember]
        public string LineType;

        [DataMember]
        public string ChargeCode;

        [DataMember]
        public string Description;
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
        /// <summary>
        /// Total is not derived from Amount and Tax; all three are set independently.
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
    }
}
