using System.Configuration;

namespace MELNELIN.eInspectionAdmin
{
    /// <summary>
    /// The eInspection service endpoints the admin pages call, one appSetting of Web.config each
    /// (the full .svc address; the pages append the operation route, e.g. "/login").
    /// </summary>
    public class Constants
    {
        public static readonly string USER_SVC_EP = ConfigurationManager.AppSettings["USER_SVC_EP"];
        public static readonly string APPLICATION_SVC_EP = ConfigurationManager.AppSettings["APPLICATION_SVC_EP"];
        public static readonly string TEMPLATE_SVC_EP = ConfigurationManager.AppSettings["TEMPLATE_SVC_EP"];
        public static readonly string MAIL_SVC_EP = ConfigurationManager.AppSettings["MAIL_SVC_EP"];
        public static readonly string AUTHORIZATION_SVC_EP = ConfigurationManager.AppSettings["AUTHORIZATION_SVC_EP"];
        public static readonly string SIGNATURE_SVC_EP = ConfigurationManager.AppSettings["SIGNATURE_SVC_EP"];
        public static readonly string EQUIPMENT_SVC_EP = ConfigurationManager.AppSettings["EQUIPMENT_SVC_EP"];
        public static readonly string ERROR_SVC_EP = ConfigurationManager.AppSettings["ERROR_SVC_EP"];
    }
}
