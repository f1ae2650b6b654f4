/*
 * Data contract for a sales contact, with name, department, telephone and email, all stored as
 * plain strings.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class SalesReps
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
}
