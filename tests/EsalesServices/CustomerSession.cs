using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// A signed-in caller of the started eSalesCustomerServices.svc: logs in as admin over
    /// eSalesUserServices.svc/login, then posts customer/&lt;path&gt; with its userid and access token
    /// (and companylist ["100"] unless the arguments name one), and gives the operation's result.
    /// </summary>
    internal sealed class CustomerSession
    {
        private const string Customers = "eSalesServices/eSalesCustomerServices.svc/customer/";

        public readonly int UserId;
        public readonly string Token;

        public CustomerSession()
        {
            Dictionary<string, object> user = (Dictionary<string, object>)Service.Post("eSalesServices/eSalesUserServices.svc/login",
                new { username = "admin", password = "admin", menucode = "ADMIN", source = "WEB" }).Json["ValidateUserResult"];
            UserId = (int)user["UserId"];
            Token = (string)user["AccessToken"];
        }

        /// <summary>The operation's result ({"&lt;Op&gt;Result": …}) for the arguments given (an anonymous object).</summary>
        public object Call(string path, object args, string token = null)
        {
            Dictionary<string, object> fields = new Dictionary<string, object>
            {
                { "userid", UserId }, { "accesstoken", token ?? Token }, { "companylist", new[] { "100" } }
            };
            foreach (var p in args.GetType().GetProperties())
            {
                fields[p.Name] = p.GetValue(args, null);
            }
            Service.Reply reply = Service.Post(Customers + path, fields);
            Assert.True(reply.Status == HttpStatusCode.OK, path + ": " + reply.Status + " " + reply.Body);
            // dates come as "\/Date(ms+0000)\/", which Mono's JavaScriptSerializer can't read: kept as text
            string body = reply.Body.Replace("\\/Date(", "Date(").Replace(")\\/", ")");
            return new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Deserialize<Dictionary<string, object>>(body).Values.Single();
        }

        /// <summary>The result as a list of rows.</summary>
        public List<Dictionary<string, object>> Rows(string path, object args)
        {
            object result = Call(path, args);
            Assert.True(result != null, path + " answered null");
            return ((System.Collections.IEnumerable)result).Cast<Dictionary<string, object>>().ToList();
        }

        /// <summary>A dictionary result ([{"Key": k, "Value": v}, …]) with its keys as text.</summary>
        public Dictionary<string, object> Map(string path, object args)
        {
            return Rows(path, args).ToDictionary(kv => kv["Key"] is Dictionary<string, object> ? (string)((Dictionary<string, object>)kv["Key"])["Description"] : kv["Key"].ToString(), kv => kv["Value"]);
        }
    }
}
