/*
 * Data contract for a user's credentials, profile, preferences, audit fields, company lists, menu
 * access entries and error details. The class is marked both Serializable and DataContract.
 * Serializable lets it go through field-based serialization, which copies the auto-property
 * backing fields. DataContractSerializer instead emits only the DataMember properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [Serializable]
    [DataContract]
    public class UserInfo
    {
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// EmitDefaultValue = false leaves Password out of the serialized output only while it is
        /// null; a password that is set is still written.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Password { get; set; }

        [DataMember]
        public string ServerUrl { get; set; }

        [DataMember]
        public int SearchRadius { get; set; }

        [DataMember]
        public string DistanceUnit { get; set; }

        [DataMember]
        public int FontSize { get; set; }

        [DataMember]
        public string AccessToken { get; set; }

        [DataMember]
        public List<string> CompanyList { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string EmailId { get; set; }

        [DataMember]
        public int RoleId { get; set; }

        [DataMember]
        public string RoleName { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Audit and login/logout times are strings, so this class does no date parsing or time
        /// zone handling. The int ids read 0 when unset.
        /// </summary>
        [DataMember]
        public int CreatedBy { get; set; }

        [DataMember]
        public string CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public string ModifiedOn { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public string ModifiedByUser { get; set; }

        [DataMember]
        public string CreatedByUser { get; set; }

        [DataMember]
        public string LastLoggedIn { get; set; }

        [DataMember]
        public string LastLoggedOut { get; set; }

        [DataMember]
        public int TotalRecords { get; set; }

        [DataMember]
        public string UserFullName { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public List<string> UserCompanyList { get; set; }

        /// <summary>
        /// Each MenuInfo entry is serialized as part of this contract, so MenuInfo must itself be
        /// serializable by the same serializer.
        /// </summary>
        [DataMember]
        public List<MenuInfo> AccessControlList { get; set; }

        [DataMember]
        public bool CanDelete { get; set; }

        [DataMember]
        public int ErrorCode { get; set; }

        [DataMember]
        public string LanguageCode { get; set; }

        [DataMember]
        public string Edition { get; set; }

        [DataMember]
        public string EditionName { get; set; }

        [DataMember]
        public string DataLanguageCode { get; set; }

        [DataMember]
        public string CollectDiagnosticsQueryString { get; set; }
    }
}
