/*
 * Pairs a secret key with its value, with an int TotalRecords carried on each entry.
 */
namespace MELNELIN.eSales.Entities
{
    public class AzureVaultSecretsInfo
    {
        public string SecretKey { get; set; }
        public string SecretValue { get; set; }
        public int TotalRecords { get; set; }
    }
}
