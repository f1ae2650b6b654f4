/*
 * Data contract for one rental sales contract row, with contract number, planned dates, status,
 * money figures and currency. Amount, Tax, Total and Insurance each keep the value as set and
 * return it rounded to two decimals, so a stored 99.999 reads and serializes as 100.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class RentalSales
    {
        [DataMember]
        public string ContractNo;

        /// <summary>
        /// A null date is emitted as nil, because no EmitDefaultValue setting drops it.
        /// </summary>
        [DataMember]
        public DateTime? PlannedStartDate;

        [DataMember]
        public DateTime? PlannedEndDate;

        [DataMember]
        public string Status;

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
        /// Total is not derived from Amount, Tax or Insurance; it holds whatever value the caller
        /// set.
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

        [DataMember]
        public string Currency;
    }
}
