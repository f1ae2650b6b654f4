/*
 * Describes one configured equipment unit: type, unit number, model, serial, manufacturer, status,
 * model year and owning office, plus sales price, book value and LCC in a given currency. The
 * three money values keep full precision in private fields and round to two decimals when read, so
 * serialized values carry at most two decimals.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class EquipmentConfiguration
    {
        [DataMember]
        public string EquipmentType;

        [DataMember]
        public string EquipmentTypeEnum;

        [DataMember]
        public string UnitNumber;

        [DataMember]
        public string Description;

        [DataMember]
        public string ModelCode;

        [DataMember]
        public string SerialNo;
        
        [DataMember]
        public string Manufacturer;

        [DataMember]
        public string PhysicalStatus;
        /// <summary>
        /// Reads as 0 when not set.
        /// </summary>
        [DataMember]
        public int ModelYear;

        [DataMember]
        public string OwnerEquipmentOffice;

        private double _salesprice;

        [DataMember]
        public double SalesPrice
        {
            get
            {
                return Math.Round(_salesprice, 2);
            }
            set
            {
                _salesprice = value;
            }
        }

        private double _bookvalue;

        [DataMember]
        public double BookValue
        {
            get
            {
                return Math.Round(_bookvalue, 2);
            }
            set
            {
                _bookvalue = value;
            }
        }

        /// <summary>
        /// Rounded the same way, so 98765.4321 reads as 98765.43.
        /// </summary>
        private double _lcc;
        [DataMember]
        public double LCC
        {
            get
            {
                return Math.Round(_lcc, 2);
            }
            set
            {
                _lcc = value;
            }
        }

        [DataMember]
        public string Currency;

    }

}
