/*
 * Service endpoint addresses built once, when the type is initialized, by appending each service
 * file name to the RootService app setting, plus HTML snippets for the sort-direction carets.
 */
using System.Configuration;

namespace eSales.Admin.UI.Web.App_Code
{
    public class Constants
    {
        /// <summary>
        /// This is read in the static initializer, so a missing RootService key makes ToString
        /// throw and the type fails to load. The names below are appended directly, so the setting
        /// must end with a slash.
        /// </summary>
        public static readonly string RootService = ConfigurationManager.AppSettings["RootService"].ToString();
        public static readonly string USER_SVC_EP = RootService + "eSalesUserServices.svc";
        public static readonly string EQUIPMENT_SVC_EP = RootService + "eSalesEquipmentServices.svc";
        public static readonly string DOCUMENT_SVC_EP = RootService + "eSalesDocumentServices.svc";
        public static readonly string ERROR_SVC_EP = RootService + "eSalesExceptionServices.svc";
        public const string SORT_ASCENDING = " <i class=\"fa fa-caret-up fa-lg\"></i>";
        public const string SORT_DESCENDING = " <i class=\"fa fa-caret-down fa-lg\"></i>";
    }
}
