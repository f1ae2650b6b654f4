/*
 * Pairs one menu entry with one role as a data contract: menu id, name and code, role id and name,
 * the isView flag, the modifier's id and a RoleMenuId.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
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

    [DataMember]
    public bool isView { get; set; }

    [DataMember]
    public int ModifiedBy { get; set; }

    [DataMember]
    public int RoleMenuId { get; set; }
  }
}
