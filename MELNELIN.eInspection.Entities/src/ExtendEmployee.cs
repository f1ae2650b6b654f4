/*
 * Pairs an employee number with the employee's name, both strings, for exchange as a data
 * contract.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class ExtendEmployee
    {
        [DataMember]
        public string EmployeeNo { get; set; }

        [DataMember]
        public string EmployeeName { get; set; }
    }
}
