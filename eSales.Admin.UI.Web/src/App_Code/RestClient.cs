namespace eSales.Admin.UI.Web
{
    /// <summary>
    /// The site's REST client: one JSON request to a service endpoint (Constants.*_SVC_EP) plus
    /// the route, returning the reply body. Hands on to MELNELIN.eSales.Utilities.RestClient;
    /// an error status throws WebException.
    /// </summary>
    public class RestClient : MELNELIN.eSales.Utilities.RestClient
    {
        public RestClient(string endPoint, HttpVerb method, string postData, string path)
            : base(endPoint, method, postData, path)
        {
        }
    }
}
