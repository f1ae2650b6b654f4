// Stand-in for Microsoft.Owin.Security, .Cookies and .OpenIdConnect (not served by NuGet): challenge, options and the app-builder extensions.
using System;
using System.Collections.Generic;
using System.Web;
using Microsoft.Owin.Security.Cookies;
using Microsoft.Owin.Security.OpenIdConnect;

namespace Microsoft.Owin.Security
{
    /// <summary>Where the user goes back to once signed in.</summary>
    public class AuthenticationProperties
    {
        public string RedirectUri { get; set; }
    }

    public interface IAuthenticationManager
    {
        void Challenge(AuthenticationProperties properties, params string[] authenticationTypes);
    }

    internal class AuthenticationManager : IAuthenticationManager
    {
        internal const string ChallengeKey = "owin.Challenge";
        private readonly HttpContext context;

        public AuthenticationManager(HttpContext context)
        {
            this.context = context;
        }

        /// <summary>Records the challenge; the sign-in module turns it into the redirect to the provider when the request ends.</summary>
        public void Challenge(AuthenticationProperties properties, params string[] authenticationTypes)
        {
            context.Items[ChallengeKey] = new KeyValuePair<AuthenticationProperties, string[]>(properties ?? new AuthenticationProperties(), authenticationTypes);
        }
    }
}

namespace Microsoft.Owin.Security.Cookies
{
    public static class CookieAuthenticationDefaults
    {
        public const string AuthenticationType = "Cookies";
    }

    public class CookieAuthenticationOptions
    {
        public string AuthenticationType { get; set; } = CookieAuthenticationDefaults.AuthenticationType;

        public string CookieName { get; set; } = ".AspNet.Cookies";
    }
}

namespace Microsoft.Owin.Security.OpenIdConnect
{
    public static class OpenIdConnectAuthenticationDefaults
    {
        public const string AuthenticationType = "OpenIdConnect";
    }

    /// <summary>
    /// The provider: Authority is its base URL ({Authority}/oauth2/v2.0/authorize and /token);
    /// the code from the authorize step is redeemed with ClientId and ClientSecret.
    /// </summary>
    public class OpenIdConnectAuthenticationOptions
    {
        public string AuthenticationType { get; set; } = OpenIdConnectAuthenticationDefaults.AuthenticationType;

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string Authority { get; set; }

        public string RedirectUri { get; set; }

        public string Scope { get; set; } = "openid profile";
    }
}

namespace Owin
{
    public static class AppBuilderSecurityExtensions
    {
        internal const string CookieOptionsKey = "security.Cookies";
        internal const string OidcOptionsKey = "security.OpenIdConnect";

        public static IAppBuilder UseCookieAuthentication(this IAppBuilder app, CookieAuthenticationOptions options)
        {
            app.Properties[CookieOptionsKey] = options;
            return app;
        }

        public static IAppBuilder UseOpenIdConnectAuthentication(this IAppBuilder app, OpenIdConnectAuthenticationOptions options)
        {
            app.Properties[OidcOptionsKey] = options;
            return app;
        }
    }
}
