// Stand-in for Microsoft.Owin.Host.SystemWeb with the cookie and OpenID Connect middleware (not served by NuGet): a plain sign-in as an ASP.NET module.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Claims;
using System.Text;
using System.Web;
using System.Web.Compilation;
using System.Web.Script.Serialization;
using System.Web.Security;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Cookies;
using Microsoft.Owin.Security.OpenIdConnect;
using Owin;

namespace Microsoft.Owin.Host.SystemWeb
{
    /// <summary>
    /// Runs the app's Startup once, then on each request: reads the sign-in cookie into
    /// HttpContext.User; turns a recorded OpenIdConnect challenge into the redirect to the
    /// provider's authorize endpoint (response_mode=form_post); and takes the provider's post
    /// back (code + id_token + state), redeems the code at the token endpoint, and signs the user
    /// in with the name and "access_token" claims.
    /// Registered in Web.config (system.web/httpModules).
    /// </summary>
    public class OwinHttpModule : IHttpModule
    {
        private const string NameClaim = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name";
        private const string Purpose = "Microsoft.Owin.Security";
        private static readonly object Sync = new object();
        private static AppBuilder builder;

        public void Init(HttpApplication application)
        {
            application.AuthenticateRequest += (s, e) => OnAuthenticate(((HttpApplication)s).Context);
            application.EndRequest += (s, e) => OnEndRequest(((HttpApplication)s).Context);
        }

        public void Dispose()
        {
        }

        private static AppBuilder Builder
        {
            get
            {
                lock (Sync)
                {
                    if (builder == null)
                    {
                        AppBuilder app = new AppBuilder();
                        Type startup = FindStartup();
                        if (startup != null)
                        {
                            MethodInfo configuration = startup.GetMethod("Configuration", new[] { typeof(IAppBuilder) });
                            object instance = configuration.IsStatic ? null : Activator.CreateInstance(startup);
                            configuration.Invoke(instance, new object[] { app });
                        }
                        builder = app;
                    }
                    return builder;
                }
            }
        }

        private static Type FindStartup()
        {
            List<Assembly> assemblies = BuildManager.GetReferencedAssemblies().Cast<Assembly>().ToList();
            foreach (Assembly assembly in assemblies)
            {
                OwinStartupAttribute attribute = assembly.GetCustomAttributes(typeof(OwinStartupAttribute), false).Cast<OwinStartupAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    return attribute.StartupType;
                }
            }
            return null;
        }

        private static T Option<T>(string key) where T : class
        {
            object value;
            return Builder.Properties.TryGetValue(key, out value) ? value as T : null;
        }

        private static void OnAuthenticate(HttpContext context)
        {
            CookieAuthenticationOptions cookieOptions = Option<CookieAuthenticationOptions>(AppBuilderSecurityExtensions.CookieOptionsKey);
            OpenIdConnectAuthenticationOptions oidc = Option<OpenIdConnectAuthenticationOptions>(AppBuilderSecurityExtensions.OidcOptionsKey);
            if (cookieOptions == null)
            {
                return;
            }
            if (oidc != null && context.Request.HttpMethod == "POST" && context.Request.Form["state"] != null
                && (context.Request.Form["code"] != null || context.Request.Form["id_token"] != null))
            {
                SignInFromProvider(context, cookieOptions, oidc);
                return;
            }
            HttpCookie cookie = context.Request.Cookies[cookieOptions.CookieName];
            if (cookie == null || string.IsNullOrEmpty(cookie.Value))
            {
                return;
            }
            try
            {
                // The cookie is claim lines of type, tab and value, protected by MachineKey.
                // Katana's cookie middleware stores a serialized AuthenticationTicket instead, so
                // a cookie written by one is not read by the other.
                string text = Encoding.UTF8.GetString(MachineKey.Unprotect(Convert.FromBase64String(cookie.Value), Purpose));
                List<Claim> claims = text.Split('\n').Where(l => l.Contains('\t'))
                    .Select(l => new Claim(l.Substring(0, l.IndexOf('\t')), l.Substring(l.IndexOf('\t') + 1))).ToList();
                context.User = new ClaimsPrincipal(new ClaimsIdentity(claims, cookieOptions.AuthenticationType, NameClaim, ClaimTypes.Role));
            }
            catch (Exception)
            {
                // A cookie that no longer unprotects (new machine key) counts as signed out.
            }
        }

        private static void SignInFromProvider(HttpContext context, CookieAuthenticationOptions cookieOptions, OpenIdConnectAuthenticationOptions oidc)
        {
            string[] state = Encoding.UTF8.GetString(MachineKey.Unprotect(FromBase64Url(context.Request.Form["state"]), Purpose)).Split('\n');
            string returnUri = state[0];
            string idToken = context.Request.Form["id_token"];
            string accessToken = null;
            string code = context.Request.Form["code"];
            if (!string.IsNullOrEmpty(code))
            {
                Dictionary<string, object> tokens = RedeemCode(oidc, code);
                accessToken = tokens.ContainsKey("access_token") ? Convert.ToString(tokens["access_token"]) : null;
                if (tokens.ContainsKey("id_token"))
                {
                    idToken = Convert.ToString(tokens["id_token"]);
                }
            }
            // The id_token's payload is only decoded. Katana's OpenIdConnect middleware validates
            // the token's signature, issuer, audience and lifetime before signing the user in.
            Dictionary<string, object> payload = ReadJwtPayload(idToken);
            // The nonce is compared only when both the token and the state carry one. Katana's
            // protocol validator by default rejects a token without a nonce.
            if (state.Length > 1 && payload.ContainsKey("nonce") && Convert.ToString(payload["nonce"]) != state[1])
            {
                throw new HttpException(400, "OpenID Connect: the nonce does not match.");
            }
            string name = new[] { "upn", "preferred_username", "unique_name", "email", "name" }
                .Where(payload.ContainsKey).Select(k => Convert.ToString(payload[k])).FirstOrDefault();
            List<string> lines = new List<string> { NameClaim + "\t" + name };
            if (accessToken != null)
            {
                lines.Add("access_token\t" + accessToken);
            }
            byte[] protectedClaims = MachineKey.Protect(Encoding.UTF8.GetBytes(string.Join("\n", lines)), Purpose);
            // The cookie carries no expiry and the server never expires it. Katana's cookie
            // middleware expires its ticket after ExpireTimeSpan, 14 days by default.
            context.Response.Cookies.Add(new HttpCookie(cookieOptions.CookieName, Convert.ToBase64String(protectedClaims)) { HttpOnly = true, Path = "/" });
            context.Response.Redirect(string.IsNullOrEmpty(returnUri) ? context.Request.Url.AbsolutePath : returnUri, false);
            context.ApplicationInstance.CompleteRequest();
        }

        private static Dictionary<string, object> RedeemCode(OpenIdConnectAuthenticationOptions oidc, string code)
        {
            string body = "grant_type=authorization_code&code=" + HttpUtility.UrlEncode(code)
                + "&client_id=" + HttpUtility.UrlEncode(oidc.ClientId)
                + "&client_secret=" + HttpUtility.UrlEncode(oidc.ClientSecret)
                + "&redirect_uri=" + HttpUtility.UrlEncode(oidc.RedirectUri);
            // The endpoint path is fixed on Authority. Katana's middleware reads its endpoints
            // from the provider's discovery document at
            // {Authority}/.well-known/openid-configuration.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(oidc.Authority.TrimEnd('/') + "/oauth2/v2.0/token");
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(reader.ReadToEnd());
            }
        }

        private static Dictionary<string, object> ReadJwtPayload(string jwt)
        {
            string[] parts = (jwt ?? string.Empty).Split('.');
            if (parts.Length < 2)
            {
                return new Dictionary<string, object>();
            }
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(FromBase64Url(parts[1])));
        }

        private static void OnEndRequest(HttpContext context)
        {
            if (!(context.Items[Microsoft.Owin.Security.AuthenticationManager.ChallengeKey] is KeyValuePair<AuthenticationProperties, string[]> challenge))
            {
                return;
            }
            OpenIdConnectAuthenticationOptions oidc = Option<OpenIdConnectAuthenticationOptions>(AppBuilderSecurityExtensions.OidcOptionsKey);
            if (oidc == null || !challenge.Value.Contains(oidc.AuthenticationType))
            {
                return;
            }
            string nonce = Guid.NewGuid().ToString("N");
            string returnUri = challenge.Key.RedirectUri ?? oidc.RedirectUri;
            string state = ToBase64Url(MachineKey.Protect(Encoding.UTF8.GetBytes(returnUri + "\n" + nonce), Purpose));
            // As with the token endpoint, the authorize URL is built from a fixed path rather than
            // from the discovery document.
            string url = oidc.Authority.TrimEnd('/') + "/oauth2/v2.0/authorize"
                + "?client_id=" + HttpUtility.UrlEncode(oidc.ClientId)
                + "&response_type=" + HttpUtility.UrlEncode("code id_token")
                + "&response_mode=form_post"
                + "&scope=" + HttpUtility.UrlEncode(oidc.Scope)
                + "&redirect_uri=" + HttpUtility.UrlEncode(oidc.RedirectUri ?? returnUri)
                + "&state=" + HttpUtility.UrlEncode(state)
                + "&nonce=" + nonce;
            context.Response.ClearContent();
            context.Response.StatusCode = 302;
            context.Response.RedirectLocation = url;
        }

        private static string ToBase64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static byte[] FromBase64Url(string text)
        {
            string s = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '='));
        }
    }
}
