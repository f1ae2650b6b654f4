// Part of the stand-in for Mono 6.8's WCF gaps (shared/DESIGN.md, "Mono's WCF"): Mono's web message
// encoder cannot read an empty JSON or XML body, and the exception it throws ends the whole
// fastcgi-mono-server process. The clients post empty bodies to operations without parameters
// (e.g. /config/getappconfig, /get/countrycode). This module hands such a request to WCF as an
// empty raw body, which WrappedJsonHttpBehavior's formatter reads as "no members".
// Registered in Web.config: <system.web><httpModules><add name="EmptyPostBody" type="MonoWcf.EmptyPostBodyModule, MonoWcf" />.
using System;
using System.Web;

namespace MonoWcf
{
    /// <summary>
    /// Marks an empty POST body as application/octet-stream, so WCF does not parse it as JSON or XML.
    /// </summary>
    public class EmptyPostBodyModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.BeginRequest += (sender, e) =>
            {
                HttpRequest request = application.Context.Request;
                if (request.HttpMethod == "POST" && request.ContentLength == 0
                    && request.Path.IndexOf(".svc", StringComparison.OrdinalIgnoreCase) >= 0)
                    request.ContentType = "application/octet-stream";
            };
        }

        public void Dispose()
        {
        }
    }
}
