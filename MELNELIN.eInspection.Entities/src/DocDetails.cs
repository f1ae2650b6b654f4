/*
 * Carries a role name and its description; it is a data contract but, unlike most entities here,
 * is not marked [Serializable].
 */
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [DataContract]
    public class DocDetails
    {
        [DataMember]
        public string RoleName { get; set; }

        [DataMember]
        public string RoleDescription { get; set; }
    }
}
