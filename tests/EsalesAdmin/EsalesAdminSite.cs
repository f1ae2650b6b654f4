using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace MELNELIN.Tests.EsalesAdmin
{
    /// <summary>
    /// A browser stand-in for the eSales admin site as ./start.sh serves it: keeps the session
    /// cookie, reads a page's hidden fields (__VIEWSTATE and the rest) and posts them back with the
    /// fields a user would fill in. Redirects are not followed, so a test sees them.
    /// </summary>
    public class EsalesAdminSite
    {
        public const string BaseUrl = "http://127.0.0.1:8080/eSalesAdmin/";
        private readonly CookieContainer cookies = new CookieContainer();

        public class Reply
        {
            public HttpStatusCode Status;
            public string Location;
            public string Body;
        }

        public Reply Get(string page)
        {
            return Send(page, null);
        }

        /// <summary>Posts the page's hidden fields back, with the given fields on top.</summary>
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
            return Send(page, body.ToString());
        }

        private Reply Send(string page, string form)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseUrl + page);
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
