/*
 * Switches settings that every sign-in reads, with try/finally so each switch is turned back even
 * when an assertion fails. The Azure test gets a token from the external authority and passes it
 * to the service's login, along with a copy altered at the end. The vault test round-trips a value
 * through encrypt and decrypt, turns the vault on, reads its settings, links and key names, and
 * turns it off again.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// eSales service jobs that change what every sign-in reads (the authentication type, the Key Vault settings):
    /// they run alone, after the parallel tests, and put back what they changed.
    /// </summary>
    [CollectionDefinition("eSales services setup", DisableParallelization = true)]
    public class EsalesServicesSetupCollection
    {
    }

    /// <summary>
    /// Azure AD sign-in (stubs/Azure) while AuthenticationType is AzureAD, and the Key Vault settings
    /// (/azurevault/*, over the Key Vault of stubs/Azure): eSalesUserServices.svc over 021 Authentication /
    /// UserProfileManager, 020 TenantDataHelper and 045 KeyVaultManager.
    /// </summary>
    [Collection("eSales services setup")]
    public class AccountSetupTests
    {
        private const string Users = AccountTests.Users;

        [Fact]
        public void AzureAdUserSignsInWithTheTokenOfTheSignInStandIn()
        {
            // admin, named in AppUsers, stays a local user.
            Assert.Equal("1", AccountTests.Result(Users + "config/saveconfig", AccountTests.AsAdmin(new { appConfig = new { AuthenticationType = "AzureAD", ModifiedBy = "1" } })));
            // From here on every sign-in runs under AzureAD, so the finally block writes "ad" back
            // whatever fails.
            try
            {
                string token = AccountTests.AzureSignIn("sam.sales@melnelin.onmicrosoft.com", "Sam#2026");
                Dictionary<string, object> azure = (Dictionary<string, object>)AccountTests.Result(Users + "login", new
                {
                    username = "sam.sales@melnelin.onmicrosoft.com", password = "", menucode = "CUSTOMER", source = "WEB", isAzureLogin = true, token
                });
                // This keeps the same length and user and changes only the last four characters;
                // the null result shows that the service checks the token's content, not just its
                // presence.
                object forged = AccountTests.Result(Users + "login", new
                {
                    username = "sam.sales@melnelin.onmicrosoft.com", password = "", menucode = "CUSTOMER", source = "WEB", isAzureLogin = true, token = token.Substring(0, token.Length - 4) + "AAAA"
                });

                Assert.Equal(5, azure["UserId"]);
                // 36 characters is the length of a hyphenated GUID.
                Assert.Equal(36, ((string)azure["AccessToken"]).Length);
                Assert.Null(forged);
            }
            finally
            {
                AccountTests.Result(Users + "config/saveconfig", AccountTests.AsAdmin(new { appConfig = new { AuthenticationType = "ad", ModifiedBy = "1" } }));
            }
        }

        [Fact]
        public void KeyVaultSettingsLoadTheVaultUntilTurnedOff()
        {
            // Encryption is checked before the vault is turned on, so it runs under the normal
            // settings.
            string encrypted = (string)AccountTests.Result(Users + "azurevault/encryptdecrypt", AccountTests.AsAdmin(new { conversionType = "Encrypt", data = "vault-test" }));
            Assert.Equal("vault-test", AccountTests.Result(Users + "azurevault/encryptdecrypt", AccountTests.AsAdmin(new { conversionType = "Decrypt", data = encrypted })));
            try
            {
                // saveconfigdetails answers the string "True", unlike the "1" that saveconfig
                // answers.
                Assert.Equal("True", Save(true));
                Dictionary<string, object> vault = (Dictionary<string, object>)AccountTests.Result(Users + "azurevault/getconfigdetails", AccountTests.AsAdmin(new { }));
                Dictionary<string, object> links = (Dictionary<string, object>)AccountTests.Result(Users + "config/getlinks", new { });
                object[] keys = (object[])AccountTests.Result(Users + "azurevault/getallkeys", AccountTests.AsAdmin(new { }));

                Assert.Equal(true, vault["EnableKeyVault"]);
                Assert.Equal("http://127.0.0.1:9109/", vault["KeyVaultURL"]);
                Assert.Equal("local-client", vault["ClientID"]);
                Assert.Equal("http://127.0.0.1:8080/eSalesAdmin/ForgotPassword.aspx", links["ForgotPwdLink"]);
                // Assert.Equal compares sequences, so the key names must also come back in this
                // order.
                Assert.Equal(new[] { "BaanDBConnectionString", "ConnectionString", "ForgotPwdLink", "ChangePwdLink", "AppUsers" }, keys);
            }
            finally
            {
                // The off switch is asserted as well, so a vault left on is reported here.
                Assert.Equal("True", Save(false));
            }
            // This reread sits outside the try, so it checks the off state only after the finally
            // has run.
            Dictionary<string, object> off = (Dictionary<string, object>)AccountTests.Result(Users + "azurevault/getconfigdetails", AccountTests.AsAdmin(new { }));
            Assert.Equal(false, off["EnableKeyVault"]);
        }

        /// <summary>
        /// The URL, client and tenant values are fixed; only the enable flag differs between the
        /// two saves.
        /// </summary>
        private static object Save(bool enableKeyVault)
        {
            return AccountTests.Result(Users + "azurevault/saveconfigdetails", AccountTests.AsAdmin(new
            {
                enableKeyVault, keyValueUrl = "http://127.0.0.1:9109/", clientId = "local-client", clientSecret = "local-secret",
                tenantId = "7d6a1c52-4b1e-4f3a-9a57-2f0c1e8b9d10", createdBy = "1"
            }));
        }
    }
}
