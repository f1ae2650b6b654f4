/*
 * Carries one user role's fields between layers. [DataContract] makes DataContractSerializer write
 * only the [DataMember] properties, and [Serializable] also lets runtime serializers that honour
 * that attribute process the class.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    [Serializable]
    public class UserRole
    {
        [DataMember]
        public int RoleId { get; set; }
        [DataMember]
        public string RoleName { get; set; }
        [DataMember]
        public string RoleDescription { get; set; }
        [DataMember]
        public Boolean IsActive { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        [DataMember]
        public string CreatedByUser { get; set; }
        [DataMember]
        public string ModifiedBy { get; set; }
        [DataMember]
        public string ModifiedByUser { get; set; }
        /// <summary>
        /// Created and modified dates are held as strings, so their format is set by whatever code
        /// fills them and is not checked here.
        /// </summary>
        [DataMember]
        public string CreatedOn { get; set; }
        [DataMember]
        public string ModifiedOn { get; set; }
        /// <summary>
        /// A record count carried on the role object itself rather than on a separate list wrapper.
        /// </summary>
        [DataMember]
        public int TotalRecords { get; set; }
    }
}
