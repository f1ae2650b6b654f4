// Stand-in for the Owin / Microsoft.Owin packages (not served by NuGet): the app builder a Startup class configures and the per-request context.
using System;
using System.Collections.Generic;
using System.Web;
using Microsoft.Owin.Security;

namespace Owin
{
    /// <summary>What a Startup's Configuration method is handed: it collects the sign-in middleware options.</summary>
    public interface IAppBuilder
    {
        IDictionary<string, object> Properties { get; }
    }

    internal class AppBuilder : IAppBuilder
    {
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }
}

namespace Microsoft.Owin
{
    /// <summary>Names the class whose Configuration(IAppBuilder) method sets up the sign-in.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class OwinStartupAttribute : Attribute
    {
        public OwinStartupAttribute(Type startupType)
        {
            StartupType = startupType;
        }

        public Type StartupType { get; }
    }

    /// <summary>The OWIN view of one request.</summary>
    public interface IOwinContext
    {
        IAuthenticationManager Authentication { get; }
    }

    internal class OwinContext : IOwinContext
    {
        public OwinContext(HttpContext context)
        {
            Authentication = new AuthenticationManager(context);
        }

        public IAuthenticationManager Authentication { get; }
    }
}

namespace System.Web
{
    using Microsoft.Owin;

    public static class HttpContextExtensions
    {
        private const string Key = "owin.Context";

        /// <summary>The OWIN context of the request (one per request).</summary>
        public static IOwinContext GetOwinContext(this HttpContext context)
        {
            IOwinContext owin = context.Items[Key] as IOwinContext;
            if (owin == null)
            {
                owin = new OwinContext(context);
                context.Items[Key] = owin;
            }
            return owin;
        }
    }
}
