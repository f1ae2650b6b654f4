namespace MELNELIN.eInfra.DiagnosticsSetup
{
    /// <summary>
    /// Encryption of tenant and key-vault values (TenantDataHelper). Hands on to Security, so the
    /// same key and format serve every stored value.
    /// </summary>
    public static class CommonCls
    {
        public static string Encrypt(string plainText)
        {
            return Security.Encrypt(plainText);
        }

        public static string Decrypt(string cipherText)
        {
            return Security.Decrypt(cipherText);
        }
    }
}
