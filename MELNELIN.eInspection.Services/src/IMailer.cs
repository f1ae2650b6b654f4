/*
 * Declares a WCF REST contract for outgoing mail and SMS and for notification authorization
 * settings. Every operation is a JSON POST with Wrapped body style, so arguments arrive as members
 * of one JSON object named after the parameters, and the result comes back inside an object whose
 * member is the operation name plus "Result". Each operation can fault with an ExceptionInfo
 * detail.
 */
using System.ServiceModel;
using MELNELIN.eInspection.Entities;
using System.Collections.Generic;
using System.ServiceModel.Web;

namespace MELNELIN.eInspection.Services
{
    [ServiceContract]
    public interface IMailer
    {
        /// <summary>
        /// SMTP settings come with each request as a MailCredentials argument, and the three lists
        /// become JSON arrays; the userid default of null is a C# call default, not part of the
        /// wire contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
        RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, UriTemplate = "sendmail")]
        bool SendEmail(MailCredentials smtp, List<string> emailTo, List<string> ccTo, string subject, string body, string emailFrom, List<FileAttachment> attachments, string userid = null);

        /// <summary>
        /// Over HTTP a body that omits isresend deserializes to false, the same as the C# default;
        /// a successful call answers {"SendReportMailResult": true}.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json, UriTemplate = "report/sendmail")]
        bool SendReportMail(string accesstoken, string dealercode, string responselinesid, string username, List<string> filename, List<string> companylist, bool isresend = false);

        /// <summary>
        /// Takes the same arguments as SendReportMail apart from isresend, but returns a MailInfo
        /// instead of a bool.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json, UriTemplate = "get/mail")]
        MailInfo GetMailinformation(string accesstoken, string dealercode, string responselinesid, string username, List<string> filename, List<string> companylist);

        /// <summary>
        /// This route has no leading slash while the notification routes have one; both resolve
        /// against the service base address, so the difference does not change the URL.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
          RequestFormat = WebMessageFormat.Json,
          ResponseFormat = WebMessageFormat.Json, UriTemplate = "sendsms")]
        ResonseMessages SendSMS(List<string> PhoneNumbers, string body, string fileurl, bool isjson, string userid = null);

        /// <summary>
        /// The last three strings are optional in C#; a request that leaves them out of the JSON
        /// object gets null for them.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
          RequestFormat = WebMessageFormat.Json,
          ResponseFormat = WebMessageFormat.Json, UriTemplate = "/get/notificationauthorization")]
        List<NotificationAuthorization> GetNotificationAuthorization(string accesstoken, string dealercode, string username, string userid = null, string authorizedperson = null, string activity = null);

        /// <summary>
        /// Takes the list in the shape GetNotificationAuthorization returns and answers with an
        /// int.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ExceptionInfo))]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped,
             RequestFormat = WebMessageFormat.Json,
             ResponseFormat = WebMessageFormat.Json, UriTemplate = "/save/notificationauthorization")]
        int SaveNotificationAuthorization(string accesstoken, string dealercode, string username, List<NotificationAuthorization> notificationauthorization, string userid = null);
    }
}
