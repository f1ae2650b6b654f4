namespace MELNELIN.eSales.Utilities
{
    /// <summary>
    /// One JSON request to a REST endpoint (IDM helper, licence service); the URL is
    /// endPoint + path. MELNELIN.eInspection.Utilities.RestClient does the work.
    /// </summary>
    public class RestClient : MELNELIN.eInspection.Utilities.RestClient
    {
        public RestClient(string endPoint, HttpVerb method, string postData, string path)
            : base(endPoint, method, postData, path)
        {
        }
    }
}
