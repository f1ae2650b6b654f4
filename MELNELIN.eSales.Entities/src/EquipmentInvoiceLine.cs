/*
 * Holds one invoice line for a unit: description, quantity, amount, tax, price and total. Only
 * Amount and Total round to two decimals when read, while Quantity, Tax, YourPrice and
 * TotalRecords are plain doubles returned as stored.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class EquipmentInvoiceLine
    {
        [DataMember]
        public string UnitNo;

        [DataMember]
        public string Description;

        [DataMember]
        public double Quantity;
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

        [DataMember]
        public double Tax;

        [DataMember]
        public double YourPrice;
        /// <summary>
        /// Total is stored on its own and is not computed from Amount and Tax.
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
        public double TotalRecords;
    }

}
