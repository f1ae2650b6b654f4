using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    /// <summary>
    /// Environment, version and authentication mode sent to the client.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomerInformation
    {
        [DataMember]
        public string Environment { get; set; }

        [DataMember]
        public string Version { get; set; }


        /// <summary>
        /// Same meaning as the matching members in ApplicationConfig, kept here as separate copies.
        /// </summary>
        [DataMember]
        public string DealerCode { get; set; } //to pass a static dealer code  to the user profile details

        [DataMember]
        public string IsPrincipalName { get; set; }// to specify user profile detail should mapped based on EmployeeNo OR PrincipalName


        /// <summary>
        /// support for AD authentication
        /// </summary>
        [DataMember]
        public string ADAuthentication { get; set; }  //to Specify enable/disable AD authentication
    }
}
