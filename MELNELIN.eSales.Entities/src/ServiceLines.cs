/*
 * Data contract for one service order line, with job and component codes, service and segment
 * types, unit identity strings, line status, money fields and segment number. Amount, Tax and
 * Total keep their values unrounded and return them rounded to two places through Math.Round, so
 * 7.456 reads as 7.46.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class ServiceLines
    {
        [DataMember]
        public string JobDescription;

        [DataMember]
        public string ComponentCode;

        [DataMember]
        public string ServiceType;

        [DataMember]
        public string SegmentType;

        [DataMember]
        public string Model;

        [DataMember]
        public string Manufacturer;

        [DataMember]
        public string CustomerUnit;

        [DataMember]
        public string SerialNo;

        [DataMember]
        public string StockNo;

        [DataMember]
        public string UnitDescription;

        [DataMember]
        public string LineStatus;

        /// <summary>
        /// Rounding happens only in the getter. The setter stores values as received, including
        /// during deserialization, so repeated reads round the same stored value and never
        /// compound.
        /// </summary>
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

        [DataMember]
        public double TotalRecords;

        [DataMember]
        public string SegmentNo;
    }
}
