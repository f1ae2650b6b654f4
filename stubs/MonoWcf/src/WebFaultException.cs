// Stand-in for System.ServiceModel.Web.WebFaultException<T>, which Mono 6.8 does not have.
// The services throw it with an ExceptionInfo and an HTTP status; WrappedJsonErrorHandler
// (registered by WrappedJsonHttpBehavior) writes its Detail as JSON with that status.
using System.Net;
using System.ServiceModel;

namespace System.ServiceModel.Web
{
    /// <summary>
    /// A fault whose detail goes back to the caller as the body, with the given HTTP status code.
    /// </summary>
    public class WebFaultException<T> : FaultException<T>
    {
        /// <summary>Creates the fault with its detail and HTTP status code.</summary>
        public WebFaultException(T detail, HttpStatusCode statusCode)
            : base(detail, new FaultReason(statusCode.ToString()))
        {
            StatusCode = statusCode;
        }

        /// <summary>The HTTP status code of the reply.</summary>
        public HttpStatusCode StatusCode { get; private set; }
    }
}
