/*
 * Checks that text with quotes and non-ASCII letters, encrypted by CommonCls.Encrypt, decrypts
 * through both Security classes, that Security.Encrypt gives a different cipher for the same text,
 * and that empty input decrypts to empty.
 */
using MELNELIN.eInfra.DiagnosticsSetup;
using Xunit;

namespace MELNELIN.Tests.Utilities
{
    public class SecurityTests
    {
        [Fact]
        public void Encrypt_DecryptsBackThroughEveryName()
        {
            string plain = "Smtp-Pässwörd \"1\"";

            string cipher = CommonCls.Encrypt(plain);

            Assert.NotEqual(plain, cipher);
            Assert.NotEqual(cipher, Security.Encrypt(plain));
            Assert.Equal(plain, Security.Decrypt(cipher));
            Assert.Equal(plain, MELNELIN.eInspection.Utilities.Security.Decrypt(cipher));
            Assert.Equal("", MELNELIN.eInspection.Utilities.Security.Decrypt(""));
        }
    }
}
