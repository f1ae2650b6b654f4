using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace MELNELIN.Tests.Support
{
    /// <summary>
    /// A browser stand-in for an admin site as ./start.sh serves it: keeps the session
    /// cookie, posts a page's hidden fields (__VIEWSTATE, __EVENTVALIDATION …) back with the fields
    /// a user fills in, and does not follow redirects, so a test sees them.
    /// </summary>
    public class AdminSite
    {
        public const string EinspectionAdmin = "eInspectionAdmin";
        public const string EsalesAdmin = "eSalesAdmin";
        public readonly string BaseUrl;
        private readonly CookieContainer cookies = new CookieContainer();

        /// <param name="app">the site's path: EinspectionAdmin or EsalesAdmin</param>
        public AdminSite(string app)
        {
            BaseUrl = "http://127.0.0.1:8080/" + app + "/";
        }

        public class Reply
        {
            public HttpStatusCode Status;
            public string Location;
            public string Body;
        }

        public Reply Get(string page)
        {
            return Send(BaseUrl + page, null, null);
        }

        /// <summary>Follows a redirect the site sent (its Location header).</summary>
        public Reply Follow(Reply redirect)
        {
            return Send(new System.Uri(new System.Uri(BaseUrl), redirect.Location).ToString(), null, null);
        }

        /// <summary>Posts the form's hidden fields back, with the given fields on top.</summary>
        public Reply PostBack(string page, Reply form, IDictionary<string, string> fields)
        {
            return PostBack(page, form, fields, null, null, null);
        }

        /// <summary>
        /// Posts the form back as multipart/form-data when a file is given (an upload control's
        /// name, the file's name and content), else as the urlencoded form above.
        /// </summary>
        public Reply PostBack(string page, Reply form, IDictionary<string, string> fields, string fileField, string fileName, byte[] file)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (Match hidden in Regex.Matches(form.Body, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                Match name = Regex.Match(hidden.Value, "name=\"([^\"]+)\"");
                Match value = Regex.Match(hidden.Value, "value=\"([^\"]*)\"");
                if (name.Success)
                {
                    values[name.Groups[1].Value] = value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : "";
                }
            }
            foreach (KeyValuePair<string, string> field in fields)
            {
                values[field.Key] = field.Value;
            }
            StringBuilder body = new StringBuilder();
            if (fileField != null)
            {
                string boundary = "----AdminSite" + System.Guid.NewGuid().ToString("N");
                foreach (KeyValuePair<string, string> value in values)
                {
                    body.Append("--").Append(boundary).Append("\r\nContent-Disposition: form-data; name=\"").Append(value.Key).Append("\"\r\n\r\n").Append(value.Value).Append("\r\n");
                }
                body.Append("--").Append(boundary).Append("\r\nContent-Disposition: form-data; name=\"").Append(fileField).Append("\"; filename=\"").Append(fileName).Append("\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                MemoryStream multipart = new MemoryStream();
                byte[] head = Encoding.UTF8.GetBytes(body.ToString());
                byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
                multipart.Write(head, 0, head.Length);
                multipart.Write(file, 0, file.Length);
                multipart.Write(tail, 0, tail.Length);
                return Send(BaseUrl + page, multipart.ToArray(), "multipart/form-data; boundary=" + boundary);
            }
            foreach (KeyValuePair<string, string> value in values)
            {
                body.Append(body.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(value.Key)).Append('=').Append(HttpUtility.UrlEncode(value.Value));
            }
            return Send(BaseUrl + page, Encoding.UTF8.GetBytes(body.ToString()), "application/x-www-form-urlencoded");
        }

        /// <summary>Calls a page method (page.aspx/Method) with a JSON body, as a page's script does.</summary>
        public Reply PostJson(string method, string json)
        {
            return Send(BaseUrl + method, Encoding.UTF8.GetBytes(json), "application/json; charset=utf-8");
        }

        private Reply Send(string url, byte[] bytes, string contentType)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            request.AllowAutoRedirect = false;
            if (bytes != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                request.ContentLength = bytes.Length;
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
                return new Reply { Status = response.StatusCode, Location = response.Headers["Location"], Body = reader.ReadToEnd() };
            }
        }
    }
}
