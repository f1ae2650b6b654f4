/*
 * Data contract for one service order row, with order number, service center, order and promise
 * dates, stock number and model, status, money figures and currency. Amount, Tax and Total keep
 * values as set and return them rounded to two decimals, so 250.5049 reads as 250.5.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class ServiceSales
    {
        [DataMember]
        public string OrderNo;

        [DataMember]
        public string ServiceCenter;

        [DataMember]
        public DateTime? OrderDate;

        [DataMember]
        public DateTime? PromiseDate;

        [DataMember]
        public string StockNo;

        [DataMember]
        public string Model;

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
        /// Total is not recomputed from Amount and Tax; each getter rounds only its own stored
        /// value.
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

        [DataMember]
        public string Currency;
    }
}
