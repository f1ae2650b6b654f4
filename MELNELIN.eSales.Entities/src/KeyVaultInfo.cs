/*
 * Holds key vault settings: a bool switch with the vault URL, client id, tenant id and client
 * secret.
 */
namespace MELNELIN.eSales.Entities
{
    public class KeyVaultInfo
    {
        public bool EnableKeyVault { get; set; }

        public string KeyVaultURL { get; set; }

        public string ClientID { get; set; }

        public string TenantID { get; set; }

        public string ClientSecret { get; set; }
    }
}
