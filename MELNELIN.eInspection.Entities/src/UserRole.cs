using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    /// <summary>
    /// As in UserInfo, TotalRecords is carried on each role rather than on a wrapper. CreatedOn and
    /// ModifiedOn are strings, so no date format is enforced here. RoleId and TotalRecords read 0
    /// and IsActive reads false when absent.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserRole
    {
        /// <summary>
        /// User Role Id
        /// </summary>
        [DataMember]
        public int RoleId { get; set; }
        /// <summary>
        /// User Role Name
        /// </summary>
        [DataMember]
        public string RoleName { get; set; }
        /// <summary>
        /// User Role Description
        /// </summary>
        [DataMember]
        public string RoleDescription { get; set; }
        /// <summary>
        /// User Role Is Active 
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }
        /// <summary>
        /// Created By User
        /// </summary>
        [DataMember]
        public string CreatedBy { get; set; }
        /// <summary>
        /// Created By User Name
        /// </summary>
        [DataMember]
        public string CreatedByUser { get; set; }
        /// <summary>
        /// Modified By User
        /// </summary>
        [DataMember]
        public string ModifiedBy { get; set; }
        /// <summary>
        /// Modified By User Name
        /// </summary>
        [DataMember]
        public string ModifiedByUser { get; set; }
        /// <summary>
        /// User Role Created On
        /// </summary>
        [DataMember]
        public string CreatedOn { get; set; }
        /// <summary>
        /// User Role Modified On
        /// </summary>
        [DataMember]
        public string ModifiedOn { get; set; }
        /// <summary>
        /// Total Records
        /// </summary>
        [DataMember]
        public int TotalRecords { get; set; }
    }
}
