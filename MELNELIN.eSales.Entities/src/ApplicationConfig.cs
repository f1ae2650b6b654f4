/*
 * Gathers application-wide settings into one serializable object: company list and display
 * options, password links, SMTP mail settings, Idm and LMS switches, image, video and file upload
 * limits, analytics scripts, key vault values, Azure tenant and client values, LDAP settings,
 * redirect URIs and product category lists. Every member except the four dictionaries is a string,
 * so flags and numbers must be parsed by whoever reads them. No member has an initializer, so
 * anything not assigned or deserialized stays null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    /// <summary>
    /// Marked DataContract, so DataContractSerializer writes only the DataMember properties, and
    /// also Serializable, so field-based formatters can handle it too.
    /// </summary>
    [DataContract]
    [Serializable()]
    public class ApplicationConfig
    {
        [DataMember]
        public string CompanyList { get; set; }
        /// <summary>
        /// A day count kept as text; it has to be parsed to a number before use, and an empty or
        /// non-numeric value would not parse.
        /// </summary>
        [DataMember]
        public string RecentSalesDays { get; set; }
        [DataMember]
        public string DisplayIfCountZero { get; set; }
        [DataMember]
        public string ModifiedBy { get; set; }
        [DataMember]
        public string ModifiedByUser { get; set; }
        [DataMember]
        public string ModifiedOn { get; set; }

        [DataMember]
        public string ConnectionTestAPI { get; set; }
        [DataMember]
        public string GoogleAPIKey { get; set; }
        [DataMember]
        public string ForgotPwdLink { get; set; }
        [DataMember]
        public string ChangePwdLink { get; set; }

        [DataMember]
        public string SMTPServer { get; set; }
        [DataMember]
        public string AdminEmail { get; set; }
        [DataMember]
        public string SMTPUsername { get; set; }
        [DataMember]
        public string SMTPPassword { get; set; }
        /// <summary>
        /// A string rather than a bool, like the other on/off switches in this class, so any text
        /// can be stored and no value is checked here.
        /// </summary>
        [DataMember]
        public string IsIdmEnabled { get; set; }
        [DataMember]
        public string UseStagingForIdm { get; set; }
        [DataMember]
        public string IsLMSEnabled { get; set; }
        [DataMember]
        public string LMSCustomerCode { get; set; }
        [DataMember]
        public string LMSEnvironmentCode { get; set; }
        [DataMember]
        public string LMSApplicationCode { get; set; }
        [DataMember]
        public string LMSservice { get; set; }
        /// <summary>
        /// Maps from a string key to a URL string; null until assigned, so readers must check for
        /// null before a lookup.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> EquipmentsImagesConfigURL { get; set; }
        [DataMember]
        public Dictionary<string, string> ModelsImagesConfigURL { get; set; }
        [DataMember]
        public Dictionary<string, string> ProductCategoriesImagesConfigURL { get; set; }
        [DataMember]
        public string ReadImageFileTypes { get; set; }
        [DataMember]
        public string WriteImageFileTypes { get; set; }
        /// <summary>
        /// Upload limits, image size, scaling factor and minimum edge are also strings, with no
        /// unit or range checks here.
        /// </summary>
        [DataMember]
        public string MaxImageSelectionForUpload { get; set; }
        [DataMember]
        public string MaxSizeOfImage { get; set; }
        [DataMember]
        public string ImgScalingFactor { get; set; }
        [DataMember]
        public string MinResolutionEdge { get; set; }
        [DataMember]
        public string ReadVideoFileTypes { get; set; }
        [DataMember]
        public string ReadOthersFileTypes { get; set; }
        [DataMember]
        public string IsAnalyticsEnabled_Web { get; set; }
        [DataMember]
        public string IsAnalyticsEnabled_Admin { get; set; }
        [DataMember]
        public string AnalyticsScript_WebHead { get; set; }
        [DataMember]
        public string AnalyticsScript_AdminHead { get; set; }
        [DataMember]
        public string AnalyticsScript_WebBody { get; set; }
        [DataMember]
        public string AnalyticsScript_AdminBody { get; set; }
        /// <summary>
        /// Key vault switch followed by its URL, client id, client secret and tenant id;
        /// KeyVaultInfo holds the same five values but with a bool switch.
        /// </summary>
        [DataMember]
        public string EnableAzureVault { get; set; }
        [DataMember]
        public string KeyVaultURL { get; set; }
        [DataMember]
        public string ClientId { get; set; }
        [DataMember]
        public string ClientSecret { get; set; }
        [DataMember]
        public string TenantId { get; set; }
        /// <summary>
        /// The authentication type sits beside the LDAP path and AD credentials and the Azure
        /// tenant, client and redirect values that follow.
        /// </summary>
        [DataMember]
        public string AuthenticationType { get; set; }
        [DataMember]
        public string LDAPPath { get; set; }
        [DataMember]
        public string ADUserId { get; set; }
        [DataMember]
        public string ADPassword { get; set; }
        [DataMember]
        public string ValidationBy { get; set; }
        [DataMember]
        public string AzureServiceName { get; set; }
        [DataMember]
        public string AzureTenantName { get; set; }
        [DataMember]
        public string AzureTenantID { get; set; }
        [DataMember]
        public string AzureApplicationName { get; set; }
        [DataMember]
        public string AzureDomain { get; set; }
        [DataMember]
        public string AzureClientID { get; set; }
        [DataMember]
        public string InstanceURL { get; set; }
        [DataMember]
        public string ClientSecretID { get; set; }
        [DataMember]
        public string ClientSecretValue { get; set; }
        [DataMember]
        public string RedirectURI_Web { get; set; }
        [DataMember]
        public string RedirectURI_iOS { get; set; }
        [DataMember]
        public string RedirectURI_Admin { get; set; }
        [DataMember]
        public string MSALConfiguration_Android { get; set; }
        [DataMember]
        public string ShowProdCat { get; set; }
        [DataMember]
        public string DefProdCatList { get; set; }
        /// <summary>
        /// A dictionary of product categories, while ShowProdCat and DefProdCatList above are plain
        /// strings.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> ProductCategoryList { get; set; }
        [DataMember]
        public string CollectDiagnosticsURL { get; set; }
        [DataMember]
        public string EncryptDecryptURL { get; set; }
        [DataMember]
        public string CollectDiagnosticsSourceApp { get; set; }

    }
}
