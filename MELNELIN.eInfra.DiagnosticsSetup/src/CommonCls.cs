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

        /// <summary>
        /// Decrypts a stored value. A connection string kept as it stands (text with ';', which an
        /// encrypted value never holds) is handed back unchanged: the eInspection services keep
        /// BaanDBConnectionString plain, because their own data layer reads it as it stands, and the
        /// eSales layers they share read the same entry through TenantDataHelper.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            if (cipherText != null && cipherText.Contains(";"))
                return cipherText;
            return Security.Decrypt(cipherText);
        }
    }
}
