/*
 * Signs in twice with the seeded admin account: a wrong password gives null rather than a UserInfo
 * carrying an error, and the right one gives user 1 with no error message and a 36-character
 * access token.
 */
using MELNELIN.eInspection.Entities;
using MELNELIN.User.Business;
using Xunit;

namespace MELNELIN.Tests.Business
{
    /// <summary>
    /// eInspection sign-in through 021 Authentication, 027 User.Data and MariaDB (db/20_users.sql: admin / admin).
    /// </summary>
    [Collection("Database")]
    public class AuthenticationTests
    {
        [Fact]
        public void WrongPasswordIsRejectedAndTheRightOneGetsAToken()
        {
            UserInfo rejected = new Authentication().ValidateUser("admin", "not-the-password");
            UserInfo accepted = new Authentication().ValidateUser("admin", "admin");

            Assert.Null(rejected);
            // If the right password were also rejected, accepted would be null and this line would
            // fail with a NullReferenceException rather than an assertion message.
            Assert.Null(accepted.ErrorMessage);
            Assert.Equal(1, accepted.UserId);
            Assert.Equal(36, accepted.AccessToken.Length);
        }
    }
}
