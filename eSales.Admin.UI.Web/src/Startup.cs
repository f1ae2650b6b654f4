using System;
using eSales.Admin.UI.Web.App_Code;
using MELNELIN.eSales.Entities;
using Microsoft.Owin;
using Microsoft.Owin.Security.Cookies;
using Microsoft.Owin.Security.OpenIdConnect;
using Owin;

[assembly: OwinStartup(typeof(eSales.Admin.UI.Web.Startup))]

namespace eSales.Admin.UI.Web
{
    /// <summary>
    /// The Azure AD sign-in of the login page (Default.aspx: Challenge("OpenIdConnect"), then the
    /// name and "access_token" claims). Runs once per application start, which is why
    /// AuthenticationSetup restarts the application after switching to Azure AD: the client,
    /// tenant, instance and redirect settings are read from the stored application configuration.
    /// </summary>
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            app.UseCookieAuthentication(new CookieAuthenticationOptions());

            ApplicationConfig config = null;
            try
            {
                string response = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, "", "/config/getappconfig").MakeRequest();
                config = JSONHelper.JsonDeserialize<ApplicationConfig>(response);
            }
            catch (Exception)
            {
                // Without the services only the password sign-in is offered; the login page
                // shows the error of its own configuration call.
            }

            if (config != null && string.Equals(config.AuthenticationType, "azuread", StringComparison.OrdinalIgnoreCase))
            {
                app.UseOpenIdConnectAuthentication(new OpenIdConnectAuthenticationOptions
                {
                    ClientId = config.AzureClientID,
                    ClientSecret = config.ClientSecretValue,
                    Authority = (config.InstanceURL ?? string.Empty).TrimEnd('/') + "/" + config.AzureTenantID,
                    RedirectUri = config.RedirectURI_Admin
                });
            }
        }
    }
}
