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
            return Send(BaseUrl + page, null);
        }

        /// <summary>Follows a redirect the site sent (its Location header).</summary>
        public Reply Follow(Reply redirect)
        {
            return Send(new System.Uri(new System.Uri(BaseUrl), redirect.Location).ToString(), null);
        }

        /// <summary>Posts the form's hidden fields back, with the given fields on top.</summary>
        public Reply PostBack(string page, Reply form, IDictionary<string, string> fields)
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
            foreach (KeyValuePair<string, string> value in values)
            {
                body.Append(body.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(value.Key)).Append('=').Append(HttpUtility.UrlEncode(value.Value));
            }
            return Send(BaseUrl + page, body.ToString());
        }

        private Reply Send(string url, string form)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            request.AllowAutoRedirect = false;
            if (form != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(form);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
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
