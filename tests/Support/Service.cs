using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace MELNELIN.Tests.Support
{
    /// <summary>
    /// Calls the started services as their callers do (./start.sh; tests/run.sh starts it):
    /// a POST of a wrapped JSON body to http://127.0.0.1:8080/&lt;app&gt;/&lt;Class&gt;.svc/&lt;path&gt;.
    /// </summary>
    public static class Service
    {
        public const string Root = "http://127.0.0.1:8080/";

        public class Reply
        {
            public HttpStatusCode Status;
            public string Body;

            /// <summary>The body parsed: dictionaries, object arrays, strings, numbers, booleans.</summary>
            public Dictionary<string, object> Json
            {
                get { return (Dictionary<string, object>)new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.DeserializeObject(Body); }
            }
        }

        /// <summary>POSTs an object (anonymous or dictionary) as JSON to app/path, e.g.
        /// Post("eInspectionServices/eInspectionUserService.svc/login", new { username = "u", password = "p" }).</summary>
        public static Reply Post(string path, object body)
        {
            return Send("POST", path, new JavaScriptSerializer().Serialize(body));
        }

        public static Reply Get(string path)
        {
            return Send("GET", path, null);
        }

        private static Reply Send(string method, string path, string json)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Root + path);
            request.Method = method;
            request.Timeout = 120000;
            if (json != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(json);
                request.ContentType = "application/json";
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return new Reply { Status = response.StatusCode, Body = reader.ReadToEnd() };
            }
        }
    }
}
