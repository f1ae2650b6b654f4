/*
 * Pairs a menu entry (id, name, code) with a role (id, name), the RoleMenuId link id, a view flag,
 * and the names of its creator and modifier.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class MenuInfo
    {
        [DataMember]
        public int MenuId { get; set; }
        [DataMember]
        public string MenuName { get; set; }
        [DataMember]
        public string MenuCode { get; set; }
        [DataMember]
        public int RoleId { get; set; }
        [DataMember]
        public string RoleName { get; set; }
        /// <summary>
        /// Lowercase, unlike its neighbours; with no Name set, DataContractSerializer writes it as
        /// isView.
        /// </summary>
        [DataMember]
        public bool isView { get; set; }
        [DataMember]
        public string ModifiedBy { get; set; }
        [DataMember]
        public int RoleMenuId { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
    }
}
