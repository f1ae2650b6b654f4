/*
 * Defines four data contracts for a customer view: contact people, credit balance and limits per
 * department, credit figures per department, and the customer's own record. The two credit classes
 * keep raw doubles in private fields that are not data members. Their public properties are the
 * data members, so serializers read values through getters that round to two decimals and write
 * them through setters that store them unrounded. Reading a property never changes the stored
 * field.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class ContactPersonInfo
    {
        [DataMember]
        public string ContactName;

        [DataMember]
        public string Department;

        [DataMember]
        public string Telephone;

        [DataMember]
        public string Email;
    }

    [DataContract]
    public class CreditBalanceLimits
    {
        [DataMember]
        public string Department;
        /// <summary>
        /// Backing fields keep full precision; only the getters round.
        /// </summary>
        private double _balance;
        private double _limits;
        private double _available;
        private double _consumed;
        private double _allocated;

        [DataMember]
        public double Limits
        {
            get
            {
                // Math.Round to two places means 1234.5678 reads back as 1234.57; ties go to the
                // even digit by default, so a stored 0.125 reads as 0.12.
                return Math.Round(_limits, 2);
            }
            set
            {
                _limits = value;
            }
        }

        [DataMember]
        public double Consumed
        {
            get
            {
                return Math.Round(_consumed, 2);
            }
            set
            {
                _consumed = value;
            }
        }

        [DataMember]
        public double Allocated
        {
            get
            {
                return Math.Round(_allocated, 2);
            }
            set
            {
                _allocated = value;
            }
        }

        /// <summary>
        /// Nothing ties the five values together: Available is not computed from Limits and
        /// Consumed but returned as set.
        /// </summary>
        [DataMember]
        public double Available
        {
            get
            {
                return Math.Round(_available, 2);
            }
            set
            {
                _available = value;
            }
        }

        [DataMember]
        public double Balance
        {
            get
            {
                return Math.Round(_balance, 2);
            }
            set
            {
                _balance = value;
            }
        }
    }

    /// <summary>
    /// Uses the same rounding scheme as CreditBalanceLimits but has no Balance, and Limit reads
    /// from the field __limit.
    /// </summary>
    [DataContract]
    public class CreditInfo
    {
        [DataMember]
        public string Department;
        private double _available;
        private double _consumed;
        private double _allocated;
        private double __limit;

        [DataMember]
        public double Available
        {
            get
            {
                return Math.Round(_available, 2);
            }
            set
            {
                _available = value;
            }
        }

        [DataMember]
        public double Consumed
        {
            get
            {
                return Math.Round(_consumed, 2);
            }
            set
            {
                _consumed = value;
            }
        }

        [DataMember]
        public double Allocated
        {
            get
            {
                return Math.Round(_allocated, 2);
            }
            set
            {
                _allocated = value;
            }
        }

        [DataMember]
        public double Limit
        {
            get
            {
                return Math.Round(__limit, 2);
            }
            set
            {
                __limit = value;
            }
        }
    }

    [DataContract]
    public class CustomerInfo
    {
        [DataMember]
        public string Code;

        [DataMember]
        public string Contact;

        [DataMember]
        public string Name;

        [DataMember]
        public string Address;

        [DataMember]
        public string Status;

        /// <summary>
        /// An int, so it reads as zero when never set.
        /// </summary>
        [DataMember]
        public int CustomerSince;

        [DataMember]
        public string Telephone;

        [DataMember]
        public string Fax;

        [DataMember]
        public string Website;

        [DataMember]
        public string Email;

        /// <summary>
        /// TotalRecords is a string here, while the line classes use a double; parse it before any
        /// arithmetic.
        /// </summary>
        [DataMember]
        public string TotalRecords;

    }
}
