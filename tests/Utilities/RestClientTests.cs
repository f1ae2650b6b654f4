/*
 * Tests RestClient against a one-shot HttpListener on a free loopback port. Serve answers a single
 * request with a chosen status and echoes method, path, content type and body, so each test sees
 * exactly what the client sent. The tests check that the path is appended to the end point, that
 * JSON and XML bodies get their content types, and that an error status surfaces as a
 * WebException.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MELNELIN.eInspection.Utilities;
using Xunit;

namespace MELNELIN.Tests.Utilities
{
    public class RestClientTests
    {
        /// <summary>Answers one request on 127.0.0.1 with the given status, echoing method, content type and body.</summary>
        private static string Serve(int status, Func<string, string> call)
        {
            // Binding port 0 lets the system pick a free port; the probe is stopped so
            // HttpListener can take it, though another process could claim it in between.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string prefix = "http://127.0.0.1:" + port + "/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                Task server = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + context.Request.ContentType + " " + body);
                    context.Response.StatusCode = status;
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                });
                try
                {
                    return call(prefix);
                }
                finally
                {
                    // Bounded wait: if the client never sent a request, GetContext would block, so
                    // the test gives up after five seconds and disposing the listener ends it.
                    server.Wait(5000);
                }
            }
        }

        [Fact]
        public void MakeRequest_PostsTheBodyToEndPointPlusPath()
        {
            string echo = Serve(200, url => new RestClient(url, HttpVerb.POST, "{\"a\":\"b\"}", "pictures/geturls").MakeRequest());

            Assert.Equal("POST /pictures/geturls application/json; charset=UTF-8 {\"a\":\"b\"}", echo);
            // The query string is left out of the echoed AbsolutePath; the final false argument
            // makes the body go out as application/xml.
            string xml = Serve(200, url => new RestClient(url + "office?Company=100", HttpVerb.POST, "<x/>", "", false).MakeRequest());
            Assert.StartsWith("POST /office application/xml", xml);
        }

        [Fact]
        public void MakeRequest_ThrowsWebExceptionOnErrorStatus()
        {
            WebException error = null;
            try
            {
                Serve(500, url => new RestClient(url, HttpVerb.POST, "{}").MakeRequest());
            }
            catch (WebException ex)
            {
                error = ex;
            }

            Assert.NotNull(error);
            // The error response stays attached to the exception, so its status code can still be
            // read.
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
        }
    }
}
