using System;
using System.IO;
using System.Net;
using System.Text;

namespace MELNELIN.eInspection.Utilities
{
    /// <summary>
    /// One HTTP request to a REST endpoint (IDM helper service, the eInspection services calling
    /// each other, the ERP meter / rental-office endpoints, the audit service). The URL is
    /// endPoint + path, joined as given. The body is sent as JSON, or as XML when isJson is false.
    /// </summary>
    public class RestClient
    {
        private readonly string endPoint;
        private readonly HttpVerb method;
        private readonly string postData;
        private readonly string path;
        private readonly bool isJson;

        public RestClient(string endPoint, HttpVerb method, string postData)
            : this(endPoint, method, postData, "")
        {
        }

        public RestClient(string endPoint, HttpVerb method, string postData, string path)
            : this(endPoint, method, postData, path, true)
        {
        }

        public RestClient(string endPoint, HttpVerb method, string postData, string path, bool isJson)
        {
            this.endPoint = endPoint;
            this.method = method;
            this.postData = postData;
            this.path = path;
            this.isJson = isJson;
        }

        /// <summary>
        /// Sends the request and returns the response body ("" when the reply has none). An error
        /// status is thrown by the framework as WebException (the admin pages catch it); any other
        /// non-200 success status throws ApplicationException, as DocumentHandler.MakeRequest does.
        /// </summary>
        public string MakeRequest()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(endPoint + path);
            request.Method = method.ToString();
            string contentType = isJson ? "application/json; charset=UTF-8" : "application/xml; charset=UTF-8";
            request.Accept = isJson ? "application/json" : "application/xml";
            request.ContentLength = 0;

            if (!string.IsNullOrEmpty(postData) && (method == HttpVerb.POST || method == HttpVerb.PUT))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(postData);
                request.ContentType = contentType;
                request.ContentLength = bytes.Length;
                using (Stream writeStream = request.GetRequestStream())
                {
                    writeStream.Write(bytes, 0, bytes.Length);
                }
            }
            else if (method == HttpVerb.POST || method == HttpVerb.PUT)
            {
                request.ContentType = contentType;
            }

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new ApplicationException(string.Format("Request failed. Received HTTP {0}", response.StatusCode));
                using (Stream responseStream = response.GetResponseStream())
                {
                    if (responseStream == null)
                        return string.Empty;
                    using (StreamReader reader = new StreamReader(responseStream))
                        return reader.ReadToEnd();
                }
            }
        }
    }
}
