// Stand-in for the parts of WCF's WebHttpBehavior that Mono 6.8 gets wrong for the REST services
// (shared/DESIGN.md, "Mono's WCF"): wrapped JSON requests with several parameters, the request
// message read twice (catch blocks log RequestMessage.ToString()), WebFaultException<T> replies, and the
// request's HttpContext under ASP.NET compatibility.
// Replies keep Mono's own formatter. Registered in Web.config under <behaviorExtensions>; its
// companion EmptyPostBodyModule under <httpModules>.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Web;
using System.Xml;

namespace MonoWcf
{
    /// <summary>
    /// webHttp endpoint behavior: Mono's own, with a request formatter that binds every member of a
    /// wrapped JSON body to the parameter of that name, and an error handler for WebFaultException&lt;T&gt;.
    /// </summary>
    public class WrappedJsonHttpBehavior : WebHttpBehavior
    {
        protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint)
        {
            IDispatchMessageFormatter monoFormatter = base.GetRequestDispatchFormatter(operationDescription, endpoint);
            return new WrappedJsonRequestFormatter(operationDescription, endpoint, GetQueryStringConverter(operationDescription), monoFormatter, DefaultBodyStyle);
        }

        protected override void AddServerErrorHandlers(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            base.AddServerErrorHandlers(endpoint, endpointDispatcher);
            endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new WebFaultErrorHandler());
        }

        /// <summary>
        /// A webHttp endpoint has no session, so a PerSession service (the default) gets a new instance for each
        /// request, as in .NET; Mono's session provider would keep one instance for every request of the channel.
        /// </summary>
        public override void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            base.ApplyDispatchBehavior(endpoint, endpointDispatcher);
            ServiceBehaviorAttribute service = endpointDispatcher.ChannelDispatcher.Host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            if (service == null || service.InstanceContextMode == InstanceContextMode.PerSession)
                endpointDispatcher.DispatchRuntime.InstanceContextProvider = null;
            ServiceHostingEnvironmentSection hosting = ConfigurationManager.GetSection("system.serviceModel/serviceHostingEnvironment") as ServiceHostingEnvironmentSection;
            if (hosting != null && hosting.AspNetCompatibilityEnabled)
                foreach (DispatchOperation operation in endpointDispatcher.DispatchRuntime.Operations)
                    operation.CallContextInitializers.Add(new AspNetContextInitializer());
        }
    }

    /// <summary>
    /// ASP.NET compatibility (serviceHostingEnvironment aspNetCompatibilityEnabled): the operation runs with its
    /// request's HttpContext.Current, as .NET gives it. Mono reads the setting nowhere and invokes the operation on
    /// another thread, where HttpContext.Current is null; its request context (an HttpRequestContext) holds the
    /// request's HttpContext as Context.Source.
    /// </summary>
    internal class AspNetContextInitializer : ICallContextInitializer
    {
        public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
        {
            HttpContext previous = HttpContext.Current;
            RequestContext request = OperationContext.Current != null ? OperationContext.Current.RequestContext : null;
            object info = request != null ? request.GetType().GetProperty("Context")?.GetValue(request, null) : null;
            HttpContext.Current = info != null ? info.GetType().GetProperty("Source")?.GetValue(info, null) as HttpContext : null;
            return previous;
        }

        public void AfterInvoke(object correlationState)
        {
            HttpContext.Current = (HttpContext)correlationState;
        }
    }

    /// <summary>
    /// Web.config element for <see cref="WrappedJsonHttpBehavior"/>:
    /// &lt;add name="wrappedJsonHttp" type="MonoWcf.WrappedJsonHttpBehaviorElement, MonoWcf" /&gt;.
    /// </summary>
    public class WrappedJsonHttpBehaviorElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(WrappedJsonHttpBehavior); }
        }

        /// <summary>Reply format when an operation names none (as webHttp's defaultOutgoingResponseFormat).</summary>
        [ConfigurationProperty("defaultOutgoingResponseFormat", DefaultValue = WebMessageFormat.Xml)]
        public WebMessageFormat DefaultOutgoingResponseFormat
        {
            get { return (WebMessageFormat)base["defaultOutgoingResponseFormat"]; }
            set { base["defaultOutgoingResponseFormat"] = value; }
        }

        protected override object CreateBehavior()
        {
            return new WrappedJsonHttpBehavior { DefaultOutgoingResponseFormat = DefaultOutgoingResponseFormat };
        }
    }

    /// <summary>
    /// Request formatter for one operation. A wrapped JSON body {"a":…,"b":…} is read member by member
    /// into the parameters of those names (absent ones keep their default); UriTemplate variables are
    /// bound as Mono binds them. Other requests (GET, raw, bare, XML) go to Mono's own formatter.
    /// </summary>
    internal class WrappedJsonRequestFormatter : IDispatchMessageFormatter
    {
        readonly OperationDescription operation;
        readonly ServiceEndpoint endpoint;
        readonly QueryStringConverter converter;
        readonly IDispatchMessageFormatter monoFormatter;
        readonly bool wrapped;
        readonly UriTemplate template;
        readonly MessagePartDescription[] parts;
        readonly ParameterInfo[] methodParameters;

        public WrappedJsonRequestFormatter(OperationDescription operation, ServiceEndpoint endpoint, QueryStringConverter converter, IDispatchMessageFormatter monoFormatter, WebMessageBodyStyle defaultBodyStyle)
        {
            this.operation = operation;
            this.endpoint = endpoint;
            this.converter = converter;
            this.monoFormatter = monoFormatter;

            string uriTemplate = null;
            WebMessageBodyStyle style = defaultBodyStyle;
            WebInvokeAttribute invoke = operation.Behaviors.Find<WebInvokeAttribute>();
            WebGetAttribute get = operation.Behaviors.Find<WebGetAttribute>();
            if (invoke != null)
            {
                uriTemplate = invoke.UriTemplate;
                if (invoke.IsBodyStyleSetExplicitly) style = invoke.BodyStyle;
            }
            else if (get != null)
            {
                uriTemplate = get.UriTemplate;
                if (get.IsBodyStyleSetExplicitly) style = get.BodyStyle;
            }
            wrapped = style == WebMessageBodyStyle.Wrapped || style == WebMessageBodyStyle.WrappedRequest;
            template = new UriTemplate(uriTemplate ?? operation.Name);
            MessageDescription input = operation.Messages.First(m => m.Direction == MessageDirection.Input);
            parts = input.Body.Parts.OrderBy(p => p.Index).ToArray();
            MethodInfo method = operation.SyncMethod ?? operation.BeginMethod;
            methodParameters = method != null ? method.GetParameters() : new ParameterInfo[0];
        }

        public void DeserializeRequest(Message message, object[] parameters)
        {
            // Written once now, the text stays with the message: the services' catch blocks log
            // OperationContext.Current.RequestContext.RequestMessage.ToString() after the body was read.
            try
            {
                message.ToString();
            }
            catch (InvalidOperationException)
            {
                // A raw body (no XML to write) has no text form; Mono's own error then stands.
            }

            WebBodyFormatMessageProperty format = null;
            object property;
            if (message.Properties.TryGetValue(WebBodyFormatMessageProperty.Name, out property))
                format = property as WebBodyFormatMessageProperty;
            // An empty POST body arrives as raw (EmptyPostBodyModule); a raw body cannot fill a wrapped
            // operation without a Stream parameter: only the UriTemplate variables are bound.
            bool emptyBody = format != null && format.Format == WebContentFormat.Raw && !parts.Any(p => p.Type == typeof(Stream));
            if (!wrapped || message.IsEmpty || format == null || (format.Format != WebContentFormat.Json && !emptyBody))
            {
                monoFormatter.DeserializeRequest(message, parameters);
                return;
            }

            // As Mono's own formatter does: the WebOperationContext extension (removed again by its reply formatter).
            IncomingWebRequestContext incoming = null;
            if (OperationContext.Current != null)
            {
                OperationContext.Current.Extensions.Add(new WebOperationContext(OperationContext.Current));
                incoming = WebOperationContext.Current.IncomingRequest;
            }

            for (int i = 0; i < parameters.Length && i < parts.Length; i++)
                parameters[i] = DefaultValue(i);

            UriTemplateMatch match = message.Headers.To != null ? template.Match(endpoint.Address.Uri, message.Headers.To) : null;
            if (match != null && incoming != null)
                incoming.UriTemplateMatch = match;

            bool[] bound = new bool[parts.Length];
            if (match != null)
            {
                for (int i = 0; i < parts.Length && i < parameters.Length; i++)
                {
                    string value = match.BoundVariables[parts[i].Name.ToUpperInvariant()];
                    if (value != null)
                    {
                        parameters[i] = converter.ConvertStringToValue(value, parts[i].Type);
                        bound[i] = true;
                    }
                }
            }

            if (emptyBody)
                return;
            using (XmlDictionaryReader reader = message.GetReaderAtBodyContents())
            {
                reader.MoveToContent();
                if (reader.IsEmptyElement)
                    return;
                reader.ReadStartElement();
                while (reader.MoveToContent() == XmlNodeType.Element)
                {
                    // JSON member names that are not XML names come as <item item="name">.
                    string name = reader.GetAttribute("item") ?? reader.LocalName;
                    int index = Array.FindIndex(parts, p => p.Name == name);
                    if (index < 0 || index >= parameters.Length || bound[index])
                    {
                        reader.Skip();
                        continue;
                    }
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(parts[index].Type, reader.LocalName);
                    parameters[index] = serializer.ReadObject(reader, false) ?? DefaultValue(index);
                }
            }
        }

        public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
        {
            return monoFormatter.SerializeReply(messageVersion, parameters, result);
        }

        /// <summary>The parameter's declared default, else default(T).</summary>
        object DefaultValue(int index)
        {
            MessagePartDescription part = parts[index];
            ParameterInfo info = methodParameters.FirstOrDefault(p => p.Name == part.Name);
            if (info != null && info.HasDefaultValue)
                return info.DefaultValue;
            return part.Type.IsValueType ? Activator.CreateInstance(part.Type) : null;
        }
    }

    /// <summary>
    /// Writes a WebFaultException&lt;T&gt;'s Detail as the JSON body, with its StatusCode. Any other
    /// error (but Mono's own 404 for an unknown path) becomes a JSON string of its message with
    /// status 500: the SOAP fault Mono would write instead cannot be written without an envelope,
    /// and that failure ends the whole fastcgi-mono-server process.
    /// </summary>
    internal class WebFaultErrorHandler : IErrorHandler
    {
        public bool HandleError(Exception error)
        {
            return !(error is EndpointNotFoundException);
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            if (error is EndpointNotFoundException)
                return;
            object detail = error.Message;
            HttpStatusCode status = HttpStatusCode.InternalServerError;
            Type detailType = typeof(string);
            if (IsWebFault(error))
            {
                Type type = error.GetType();
                detail = type.GetProperty("Detail").GetValue(error, null);
                status = (HttpStatusCode)type.GetProperty("StatusCode").GetValue(error, null);
                detailType = type.GetGenericArguments()[0];
            }

            fault = Message.CreateMessage(version, null, detail, new DataContractJsonSerializer(detailType));
            fault.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Json));
            HttpResponseMessageProperty http = new HttpResponseMessageProperty { StatusCode = status };
            http.Headers[HttpResponseHeader.ContentType] = "application/json; charset=utf-8";
            fault.Properties.Add(HttpResponseMessageProperty.Name, http);
        }

        static bool IsWebFault(Exception error)
        {
            return error != null && error.GetType().IsGenericType
                && error.GetType().GetGenericTypeDefinition() == typeof(WebFaultException<>);
        }
    }
}
