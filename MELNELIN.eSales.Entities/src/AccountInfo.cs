/*
 * Holds an account's payment terms, credit analyst, credit rating, currency and taxable flag, all
 * as strings serialized through the data contract.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class AccountInfo
    {
        [DataMember]
        public string TermsOfPayment;
        [DataMember]
        public string CreditAnalyst;
        [DataMember]
        public string CreditRating;
        [DataMember]
        public string Currency;
        [DataMember]
        public string Taxable;

        
    }
}
