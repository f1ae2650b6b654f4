using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    /// <summary>
    /// Only AccessToken and Password use EmitDefaultValue = false. When null they are left out of
    /// the output entirely instead of being written as null, while every other member is always
    /// written. That omission applies to DataContract serialization only. Because the class is also
    /// [Serializable], binary serialization writes every backing field, Password included. RoleId,
    /// UserId and TotalRecords are ints and read 0 when absent, and the bools read false. Dates
    /// such as LastLoggedIn, LastLoginDate, ModifiedOn and CreatedDate are plain strings, so no
    /// date format is checked here. Language and UserLanguage are separate members, as are
    /// LastLoggedIn and LastLoginDate. ServiceCenter here is a string, not the ServiceCenter type.
    /// TotalRecords is carried on every record rather than on a list wrapper.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserInfo
    {
        /// <summary>
        /// Access Token (Allows Null)
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string AccessToken { get; set; }
        /// <summary>
        /// User Name
        /// </summary>
        [DataMember]
        public string UserName { get; set; }
        /// <summary>
        /// Password (Allows Null)
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Password { get; set; }
        /// <summary>
        /// Company List
        /// </summary>
        [DataMember]
        public string CompanyList { get; set; }
        /// <summary>
        /// User Company List
        /// </summary>
        [DataMember]
        public string UserCompanyList { get; set; }
        /// <summary>
        /// User First name
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }
        /// <summary>
        /// User Last name
        /// </summary>
        [DataMember]
        public string LastName { get; set; }
        /// <summary>
        /// User Dealer Name
        /// </summary>
        [DataMember]
        public string DealerName { get; set; }
        /// <summary>
        /// User Dealer Code
        /// </summary>
        [DataMember]
        public string DealerCode { get; set; }
        /// <summary>
        /// User Email Address
        /// </summary>
        [DataMember]
        public string EmailAddress { get; set; }
        /// <summary>
        /// User Principal Name
        /// </summary>
        [DataMember]
        public string PrincipalName { get; set; }
        /// <summary>
        /// User SAMUserName
        /// </summary>
        [DataMember]
        public string SAMUserName { get; set; }
        /// <summary>
        /// User Role Id
        /// </summary>
        [DataMember]
        public int RoleId { get; set; }
        /// <summary>
        /// User Id
        /// </summary>
        [DataMember]
        public int UserId { get; set; }
        /// <summary>
        /// Error Message 
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Last Logged In Date
        /// </summary>
        [DataMember]
        public string LastLoggedIn { get; set; }
        /// <summary>
        /// User Full Name
        /// </summary>
        [DataMember]
        public string UserFullName { get; set; }
        /// <summary>
        /// Total Records
        /// </summary>
        [DataMember]
        public int TotalRecords { get; set; }
        /// <summary>
        /// Active or Inactive
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }
        /// <summary>
        /// Created By User
        /// </summary>
        [DataMember]
        public string CreatedByUser { get; set; }
        /// <summary>
        /// Last Logged Out
        /// </summary>
        [DataMember]
        public string LastLoggedOut { get; set; }
        /// <summary>
        /// Modified by User
        /// </summary>
        [DataMember]
        public string ModifiedByUser { get; set; }
        /// <summary>
        /// User Role Name
        /// </summary>
        [DataMember]
        public string RoleName { get; set; }
        /// <summary>
        /// Modified Date
        /// </summary>
        [DataMember]
        public string ModifiedOn { get; set; }
        /// <summary>
        /// Created By
        /// </summary>
        [DataMember]
        public string CreatedBy { get; set; }
        /// <summary>
        /// Modified By
        /// </summary>
        [DataMember]
        public string ModifiedBy { get; set; }
        /// <summary>
        /// Created Date
        /// </summary>
        [DataMember]
        public string CreatedDate { get; set; }
        /// <summary>
        /// Service Center
        /// </summary>
        [DataMember]
        public string ServiceCenter { get; set; }
        /// <summary>
        /// User Language
        /// </summary>
        [DataMember]
        public string Language { get; set; }
        /// <summary>
        /// Can Delete 
        /// </summary>
        [DataMember]
        public bool CanDelete { get; set; }
        /// <summary>
        /// Employee Number
        /// </summary>
        [DataMember]
        public string EmployeeNo { get; set; }
        /// <summary>
        /// Is AD User
        /// </summary>
        [DataMember]
        public bool IsADUser { get; set; }
        /// <summary>
        /// CIn Alert
        /// </summary>
        [DataMember]
        public bool CInAlert { get; set; }
        /// <summary>
        /// COut Alert
        /// </summary>
        [DataMember]
        public bool COutAlert { get; set; }
        /// <summary>
        /// Service Center Address
        /// </summary>
        [DataMember]
        public string ServiceCenterAddress { get; set; }
        /// <summary>
        /// Service Center Code
        /// </summary>
        [DataMember]
        public string ServiceCenterCode { get; set; }
        /// <summary>
        /// Department Code
        /// </summary>
        [DataMember]
        public string DepartmentCode { get; set; }
        /// <summary>
        /// Employee Name
        /// </summary>
        [DataMember]
        public string EmployeeName { get; set; }
        /// <summary>
        /// Last Login Date
        /// </summary>
        [DataMember]
        public string LastLoginDate { get; set; }
        /// <summary>
        /// User Language
        /// </summary>
        [DataMember]
        public string UserLanguage { get; set; }
        /// <summary>
        /// Edition Name
        /// </summary>
        [DataMember]
        public string Edition { get; set; }
        /// <summary>
        /// Is Authorized for Replace Meter
        /// </summary>
        [DataMember]
        public bool AuthorizedForReplaceMeter { get; set; }

    }
}
