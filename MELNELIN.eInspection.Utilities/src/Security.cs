namespace MELNELIN.eInspection.Utilities
{
    /// <summary>
    /// Encryption of stored values for the eInspection layers. Hands on to
    /// MELNELIN.eInfra.DiagnosticsSetup.Security, the one implementation (key from the
    /// EncryptionKey appSetting), so values are shared with the eSales side and the admin sites.
    /// </summary>
    public static class Security
    {
        public static string Encrypt(string plainText)
        {
            return MELNELIN.eInfra.DiagnosticsSetup.Security.Encrypt(plainText);
        }

        public static string Decrypt(string cipherText)
        {
            return MELNELIN.eInfra.DiagnosticsSetup.Security.Decrypt(cipherText);
        }
    }
}
