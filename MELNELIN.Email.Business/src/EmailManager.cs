/*
 * Sends e-mail and SMS notifications for users and for completed inspection, receiving and
 * shipping reports. Each public entry point loads the dealer's ApplicationConfig, copies its SMTP
 * settings into the shared smtpcredentials field, fetches a stored subject/body template with
 * getTemplateBody, fills its <%Name%> placeholders, and hands the result to SendEmail, which
 * queues an asynchronous SMTP send. Report mail and report SMS choose recipients from the
 * dealer/customer notification tables, filtered by the form's activity and by per-person
 * authorization flags. Report field values are read from the response JSON by
 * GetValueByDatasource. SendReportMail triggers SendReportSMS from its finally block. Every method
 * writes optional start, end and exception trace entries through LogUtility.
 */
using System;
using MELNELIN.Email.Data;
using System.Data;
using System.Collections.Generic;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Configuration;
using MELNELIN.Document.Business;
using MELNELIN.Template.Data;
using MELNELIN.Picture.Business;
using MELNELIN.Exception.Business;
using System.Threading;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Web;
using FieldInfo = MELNELIN.eInspection.Entities.FieldInfo;
using EmailTemplate = MELNELIN.Email.Data.EmailTemplate;

namespace MELNELIN.Email.Business
{
    /// <summary>
    /// Holds lazily created helpers in instance fields, so every call on the same instance reuses
    /// the same template reader and document handler. smtpcredentials is also instance state: each
    /// sending method overwrites it just before it calls SendEmail.
    /// </summary>
    public class EmailManager
    {
        /// <summary>
        /// Data-access object for templates, notification authorization, customer info and dealer
        /// lookup. Any method that reads through it creates it on first use when it is still null,
        /// and later calls reuse it.
        /// </summary>
        EmailTemplate mailtemplate;
        /// <summary>
        /// Rebuilt from ApplicationConfig by each sending method right before SendEmail is called,
        /// so at any moment it holds the SMTP settings of the latest call on this instance.
        /// </summary>
        private MailCredentials smtpcredentials;
        /// <summary>
        /// Report document handler. It is created on first need in SendReportMail,
        /// GetMailinformation or SendReportSMS, then shared by later calls on this instance.
        /// </summary>
        private DocumentHandler dochandler;
        /// <summary>
        /// Supplies the per-user, per-dealer ApplicationConfig (SMTP, report options, activity
        /// codes) and the notification recipient lists used throughout the report methods.
        /// </summary>
        private Application.Business.ApplicationConfiguration appconfiguration = new Application.Business.ApplicationConfiguration();
        /// <summary>
        /// Prefixed to the reflected method name with no separator to form the trace log's method
        /// name; for example SendEmail is logged as "EmailManagerSendEmail".
        /// </summary>
        static string className = "EmailManager";

        #region Exposed Methods

        /// <summary>
        /// Builds a MailMessage from the given addresses, body and attachment files and queues it
        /// with SmtpClient.SendAsync. Because the send is asynchronous, a true return only means no
        /// exception was raised while the message was being prepared. Delivery errors show up only
        /// in the SendCompleted event. The optional access token, line id, file name, company list
        /// and callsendcomplete flag are not used to build the mail; they are only carried through
        /// to client_SendCompleted and into the logs.
        /// </summary>
        public bool SendEmail(MailCredentials smtp, List<string> emailTo, List<string> ccTo, string subject, string body, string emailFrom, List<FileAttachment> attachments, List<string> companylist, bool callsendcomplete, string userid, string accesstoken = "", string responselinesid = "", string filename = "")
        {
            bool sendMail = false;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;           
            try
            {
                // Tracing runs only when the global switch is on and LogUtility selects this user
                // id for trace logging. That is why methodparams is usually built only inside this
                // branch.
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enablelog)
                {
                    // The body is written as "****" instead of its content, so mail text never
                    // reaches the trace log. The other parameters are logged as given.
                    methodparams = "Parameters - " + "subject:" + subject + Environment.NewLine +
                    "userid:" + userid + Environment.NewLine +
                    "body:****" + Environment.NewLine +
                    "emailFrom:" + emailFrom + Environment.NewLine +
                    "callsendcomplete:" + callsendcomplete.ToString() + Environment.NewLine +
                    "accesstoken:" + accesstoken + Environment.NewLine +
                    "responselinesid:" + responselinesid + Environment.NewLine +
                    "filename:" + filename + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }                   
                // The server string is used as the SMTP host. UseDefaultCredentials is turned off
                // before the credentials are assigned, so the username and password from
                // MailCredentials are the ones sent to the server.
                SmtpClient smtpClient = new SmtpClient(smtp.Server);
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = new NetworkCredential(smtp.Username, smtp.Password);
                // A null SMTPSSLEnabled means plain SMTP. Otherwise the value goes through
                // Convert.ToBoolean, so a text such as "true" or "True" turns SSL on and an
                // unparsable value throws inside the try.
                smtpClient.EnableSsl = smtp.SMTPSSLEnabled != null ? Convert.ToBoolean(smtp.SMTPSSLEnabled) : false;
                // The configured port is applied only in the SSL case. Without SSL the client
                // keeps its default port, which is 25 unless the application's mail settings say
                // otherwise.
                if (smtpClient.EnableSsl)
                {
                    smtpClient.Port = Convert.ToInt32(smtp.SMTPPort);
                }
                MailMessage mail = new MailMessage();
                // MailAddress throws FormatException for an address it cannot parse. That reaches
                // the catch below, which logs it and rethrows it to the caller.
                mail.From = new MailAddress(emailFrom);
                // When there are no To addresses, the CC list takes their place, and no CC header
                // is written at all. For example, To empty and CC ["a@x"] gives a mail addressed
                // To a@x.
                if (emailTo == null || emailTo.Count == 0)
                {
                    emailTo = ccTo;
                }
                else
                {
                    if (ccTo != null)
                    {
                        foreach (string ccaddress in ccTo)
                        {
                            // Null or empty entries are skipped, so a list produced by splitting
                            // "a@x;" can be passed without causing a MailAddress error.
                            if (ccaddress != "" && ccaddress != null)
                            {
                                mail.CC.Add(new MailAddress(ccaddress));
                            }
                        }
                    }
                }
                if (emailTo != null)
                {
                    foreach (string emailaddress in emailTo)
                    {
                        if (emailaddress != "" && emailaddress != null)
                        {
                            mail.To.Add(new MailAddress(emailaddress));
                        }
                    }
                }
                mail.Body = body;
                mail.Subject = subject;
                // Bodies are always sent as HTML. That is why callers fill templates with HTML
                // markup, such as <a> links and <font> tags.
                mail.IsBodyHtml = true;
                // Each FileAttachment path is opened from disk here, while the message is being
                // built.
                if (attachments != null && attachments.Count > 0)
                {
                    foreach (FileAttachment attachment in attachments)
                    {                        
                        int numericalValue = 0;
                        // When another process holds the file, the loop checks again once a
                        // second. After at most 10 sleeps (about ten seconds) it stops. If the
                        // file is still locked then, it is left out of the message with no error.
                        if(IsFileLocked(attachment.filepath))
                        {
                            do
                            {
                                System.Threading.Thread.Sleep(1000);
                                numericalValue++;
                            }
                            while (IsFileLocked (attachment.filepath) && numericalValue < 10);
                            if (!IsFileLocked(attachment.filepath))
                            {
                                // The Attachment constructor opens the file at that path. The file
                                // stays open until the message's attachments are disposed in the
                                // SendCompleted handler.
                                System.Net.Mail.Attachment mailAttachment = new System.Net.Mail.Attachment(attachment.filepath);
                                mail.Attachments.Add(mailAttachment);
                            }
                        }
                        else
                        {
                            System.Net.Mail.Attachment mailAttachment = new System.Net.Mail.Attachment(attachment.filepath);
                            mail.Attachments.Add(mailAttachment);
                        }                      
                    }
                }

              
                // The handler runs when the asynchronous send finishes. It releases the
                // attachments' file handles, the message and the client, and only then calls
                // client_SendCompleted with the values passed into this method. The handler must
                // be attached before SendAsync so the completion is not missed.
                smtpClient.SendCompleted += (sender, e) => {
                    mail.Attachments.Clear();
                    mail.Attachments.Dispose();
                    mail.Dispose();
                    smtpClient.Dispose();
                    client_SendCompleted(sender, e,accesstoken,responselinesid,filename,companylist,callsendcomplete);
                };
                // The message itself is passed as the user token, so it comes back in the
                // completion event arguments.
                object state = mail;
                // The mail is sent only when at least one To or CC list is non-empty. After the
                // fallback above, emailTo may already be the CC list.
                if ((emailTo != null && emailTo.Count > 0) || (ccTo != null && ccTo.Count > 0))
                {
                    smtpClient.SendAsync(mail, state);                  
                }
                // This flag is set before delivery is known. It is also set when the recipient
                // check above skipped the send.
                sendMail = true;
                string MailTo = string.Empty;
                string MailCC = string.Empty;
                // The address lists are joined with commas only for the transaction log line
                // below. They have no effect on the message.
                if (emailTo != null && emailTo.Count > 0) {
                    string[] To = emailTo.ToArray();
                    MailTo = string.Join(",", To);
                }
                if (ccTo != null && ccTo.Count > 0) {
                    string[] Cc = ccTo.ToArray();
                    MailCC = string.Join(",", Cc);
                }

                // One line is written to the transaction log file under PERFORMANCE_CHECKPATH. It
                // is marked "Successful Sent Mail" when any recipients exist and "Mail not sent"
                // otherwise, and it carries the line id, subject, addresses and user id.
                if (emailTo != null && emailTo.Count > 0 || ccTo != null && ccTo.Count > 0)
                {
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "(Successful Sent Mail: " + subject + " Mail To = " + MailTo + " Mail CC = " + MailCC + ") , Layer: BUSINESS ,UserID = " + userid, 0);
                }
                else {
                    Loggers.WritePerformanceLogFile(Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE, "RID -" + responselinesid + "(Mail not sent : " + subject + " Mail To = " + MailTo + " Mail CC = " + MailCC + ") , Layer: BUSINESS ,UserID = " + userid, 0);
                }

                if (enablelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {                
                // If logging was off, the parameter text was never built. It is built here so the
                // exception record still shows the call's inputs.
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "subject:" + subject + Environment.NewLine +
                    "userid:" + userid + Environment.NewLine +
                    "body:****" + Environment.NewLine +
                    "emailFrom:" + emailFrom + Environment.NewLine +
                    "callsendcomplete:" + callsendcomplete.ToString() + Environment.NewLine +
                    "accesstoken:" + accesstoken + Environment.NewLine +
                    "responselinesid:" + responselinesid + Environment.NewLine +
                    "filename:" + filename + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                // The bare throw rethrows the original exception with its stack trace, so callers
                // see the failure after it has been logged.
                throw;
            }
            return sendMail;
        }

        /// <summary>
        /// Sends the stored password to the given address using the dealer's forgot-password
        /// template. It looks up the dealer code from username and e-mail, loads that dealer's SMTP
        /// settings, then returns SendEmail's result. A missing template row makes template[0]
        /// throw; that exception is logged and rethrown.
        /// </summary>
        public bool ForgotPasswordMail(string username, string emailid, string password)
        {
            bool sendMail = false;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;
            try
            {
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (enablelog)
                {
                    methodparams = "Parameters - " + "username:" + username + Environment.NewLine +
                        "emailid:" + emailid + Environment.NewLine +
                        "password:****" + Environment.NewLine;
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }                
                // When the lookup finds no table, an empty dealer code is passed on to the
                // configuration and template lookups.
                string dealercode = GetDealerCode(username, emailid);
                ApplicationConfig appconfig = appconfiguration.GetApplicationConfiguration(username, dealercode);
                smtpcredentials = new MailCredentials();
                smtpcredentials.Server = appconfig.SMTPServer;
                smtpcredentials.Username = appconfig.SMTPUsername;
                smtpcredentials.Password = appconfig.SMTPPassword;
                // Port and SSL flag are copied only when SSL is enabled. Otherwise both stay null,
                // and SendEmail then uses plain SMTP on the client's default port.
                if (appconfig.SMTPSSLEnabled.ToString().ToLower() == "true")
                {
                    smtpcredentials.SMTPPort = appconfig.SMTPPort;
                    smtpcredentials.SMTPSSLEnabled = appconfig.SMTPSSLEnabled;
                }
                // Comma-free text from the AppUsers app setting. The test below is a lowercase
                // substring check, so any username that appears inside that text counts as an
                // application user.
                string appUsers = ConfigurationManager.AppSettings["AppUsers"];
                string Bodytemplatename = string.Empty;
                // AD-authenticated dealers get the AD template, unless the user is in AppUsers, in
                // which case they get the standard one. ADAuthentication goes through
                // Convert.ToBoolean, so it must hold a boolean or a "true"/"false" text.
                if (Convert.ToBoolean(appconfig.ADAuthentication) && (!appUsers.ToLower().Contains(username.ToLower())))
                {
                    Bodytemplatename = "AD_Forgot_Password";
                }
                else
                {
                    Bodytemplatename = "Forgot_Password";
                }
                // getTemplateBody returns [subject, body], or an empty list when no template row
                // exists.
                List<string> template = getTemplateBody(Bodytemplatename, dealercode, "HTML", username);
                // The username fills both the full-name and user-name placeholders, because no
                // other name is available here.
                string body = template[1].Replace("<%FullName%>", username).Replace("<%UserName%>", username).Replace("<%Password%>", password);
                // Sent with no CC, no attachments and callsendcomplete false, to the single given
                // address, from the dealer's configured sender.
                sendMail = this.SendEmail(smtpcredentials, new List<string>() { emailid }, null, template[0], body, appconfig.FromEmailAddress, null, null,false, username);
                if (enablelog)
                {
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {               
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "username:" + username + Environment.NewLine +
                        "emailid:" + emailid + Environment.NewLine +                      
                        "password:****" + Environment.NewLine;
                }
                LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return sendMail;
        }

        /// <summary>
        /// Mails a new user their login details using the dealer's registration template. AD users
        /// get the AD variant. The stored password is decrypted before it is inserted into the
        /// body.
        /// </summary>
        public bool SendUserRegistrationMail(UserInfo userinfo)
        {
            bool sendMail = false;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;
            try
            {
                
                // The numeric user id, as text, serves both as the trace-log key and as the user
                // argument for the configuration and template lookups.
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userinfo.UserId.ToString());
                if (enablelog)
                {
                    methodparams = "Parameters -" + "userid" + userinfo.UserId.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userinfo.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }                
                ApplicationConfig appconfig = appconfiguration.GetApplicationConfiguration(userinfo.UserId.ToString(), userinfo.DealerCode);
                smtpcredentials = new MailCredentials();
                smtpcredentials.Server = appconfig.SMTPServer;
                smtpcredentials.Username = appconfig.SMTPUsername;
                smtpcredentials.Password = appconfig.SMTPPassword;
                if (appconfig.SMTPSSLEnabled.ToString().ToLower() == "true")
                {
                    smtpcredentials.SMTPPort = appconfig.SMTPPort;
                    smtpcredentials.SMTPSSLEnabled = appconfig.SMTPSSLEnabled;
                }
                string Bodytemplatename = string.Empty;
                // IsADUser goes through Convert.ToBoolean, so a null value converts to false and
                // gives the standard template.
                if (Convert.ToBoolean(userinfo.IsADUser))
                {
                    Bodytemplatename = "AD_User_Registration";
                }
                else
                {
                    Bodytemplatename = "User_Registration";
                }
                List<string> template = getTemplateBody(Bodytemplatename, userinfo.DealerCode, "HTML", userinfo.UserId.ToString());
                // The login name shown is the principal name only when the config's
                // IsPrincipalName prints as exactly lowercase "true" and the user has a non-empty
                // principal name. Otherwise UserName is used. Security.Decrypt turns the stored
                // password back into plain text for the <%Password%> placeholder.
                string body = template[1].Replace("<%FullName%>", userinfo.UserFullName).Replace("<%UserName%>", (appconfig.IsPrincipalName.ToString() == "true" && userinfo.PrincipalName != null && userinfo.PrincipalName != "")?userinfo.PrincipalName:userinfo.UserName).Replace("<%Password%>", Security.Decrypt(userinfo.Password));
                // The mail goes to the user's own address only.
                sendMail = this.SendEmail(smtpcredentials, new List<string>() { userinfo.EmailAddress }, null, template[0], body, appconfig.FromEmailAddress, null, null, false, userinfo.UserId.ToString());
                if (enablelog)
                {
                    LogUtility.AddLogDetails(userinfo.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {           
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "Userid:" + userinfo.UserId.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userinfo.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return sendMail;
        }

        /// <summary>
        /// Sends a fixed confirmation message to one or more addresses to check that the dealer's
        /// SMTP setup works. The subject names the configured sender address, and the body repeats
        /// the address text that was given.
        /// </summary>
        public bool SendTestMail(string dealercode, string testemail, string userid)
        {
            bool sendMail = false;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;
            try
            {
                
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enablelog)
                {
                    methodparams = "Parameters - " + "dealercode:" + dealercode + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "testemail:" + testemail + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }                
                ApplicationConfig appconfig = appconfiguration.GetApplicationConfiguration(userid, dealercode);
                smtpcredentials = new MailCredentials();
                smtpcredentials.Server = appconfig.SMTPServer;
                smtpcredentials.Username = appconfig.SMTPUsername;
                smtpcredentials.Password = appconfig.SMTPPassword;
                if (appconfig.SMTPSSLEnabled.ToString().ToLower() == "true")
                {
                    smtpcredentials.SMTPPort = appconfig.SMTPPort;
                    smtpcredentials.SMTPSSLEnabled = appconfig.SMTPSSLEnabled;
                }
                string subject = string.Empty;

                // Only ';' separates addresses. For example "a@x;b@y;" gives ["a@x","b@y",""], and
                // SendEmail skips the empty last entry.
                List<string> mailTo = testemail.Split(';').ToList<string>();
                subject = "Requests from " + appconfig.FromEmailAddress + " are now setup & ready to use";
                string body = "Congratulations ! The email channel  for your Service desk has now been setup successfully.  " +
                "<br/>This request comes from the test email that is automatically sent to your email address ";
                body += testemail;
                body += ". <br/> <br/>Regards, <br/> Web Store";
                // An empty user id is passed, so SendEmail's own trace logging is keyed to no user
                // and is normally not selected.
                sendMail = this.SendEmail(smtpcredentials, mailTo, null, subject, body, appconfig.FromEmailAddress, null, null, false, "");
                if (enablelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {    
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "dealercode:" + dealercode + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "testemail:" + testemail + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return sendMail;
        }

        public void client_SendCompleted(object sender, AsyncCompletedEventArgs e,string accesstoken,string responselinesid,string filename,List<string> companylist,bool callsendcomplete)
        {
        }

        /// <summary>
        /// Builds and sends the report mail for one response line, then in the finally block sends
        /// the report SMS. Data comes from the first row of the filled template. Recipients come
        /// from the notification tables, plus the user and the customer when authorized. Reports
        /// arrive as attachments (integrated/unintegrated) or as links (any other option).
        /// Placeholders are filled from row columns and from the response JSON. Returns false when
        /// the template has no rows; otherwise it returns the result of the last SendEmail call.
        /// </summary>
        public bool SendReportMail(string accesstoken,string dealercode,string responselinesid,UserInfo user,List<string> filename,List<string> companylist, bool isresend = false)
        {
            bool sendMail = false;
            DataSet template = null;
            List<FileAttachment> attachments = null;
            List<string> media_urls = new List<string>();
            string template_name = string.Empty;
            List<string> ccaddress = null;            
            List<string> toaddress = null;
            string missingunits = string.Empty;
            string serialnumbers = string.Empty;
            List<string> template_data = new List<string>();
            List<Notification> notificationrecipientlist = new List<Notification>();
            List<NotificationAuthorization> notificationconsumerlist = new List<NotificationAuthorization>();
            Template.Data.Template template1 = new Template.Data.Template();
            PictureManager picturemanager = new PictureManager();
            List<Notification> customermail = new List<Notification>();
            bool customerhasnourl = false;
            bool consumerhassms = false;
            bool consumerhasemail = false;
            string formmasterid = string.Empty;
            string ordernumber = string.Empty;
            string servicecenter = string.Empty;
            DataRow templaterow = null;
            Dictionary<string, string> base64keyvalues = null;
            Dictionary<string, string> urlkeyvalues = null;
            Dictionary<string, string> videlinkkeyvalues = null;

            ApplicationConfig appconfig = null;
            bool notificationwithoutdealer = false;
            int NoActivityDefined = 0;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;
            try
            {
                // Tracing is keyed by the user's numeric id. When it is on, the parameter text
                // reads companylist[0], so the list must have an element.
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(user.UserId.ToString());
                if (enablelog)
                {
                    methodparams = "Parameters - " + "accesstoken:" + accesstoken + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "user:" + user.UserId + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "isresend:" + isresend.ToString() + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");                    
                }

                // The configuration is loaded before anything can fail, because the finally block
                // reads appconfig.IsSMSSend.
                appconfig = appconfiguration.GetApplicationConfiguration(user.UserId.ToString(), dealercode);
                // Returns a DataSet whose first table's first row holds the response line's form,
                // unit, order, service center, customer, report names and the ResponseText JSON
                // that later lookups parse.
                template = template1.GetFilledTemplate(responselinesid, "", companylist, user.UserName, dealercode, user.UserId.ToString());
                // A blank first company entry is replaced in place with the row's
                // CustomerMasterID. This changes the caller's list, and every later lookup that
                // receives companylist sees the filled value.
                if (companylist == null || (companylist.Count > 0 && (companylist[0] == string.Empty || companylist[0] == null))) { 
                    if (template != null && template.Tables.Count > 0 && template.Tables[0].Rows.Count > 0)
                    {
                        companylist[0] = template.Tables[0].Rows[0]["CustomerMasterID"].ToString().Trim();
                    }
				}
                picturemanager.GetPictureURL("", responselinesid, "image", companylist, user.UserId.ToString());
                // Everything below needs the template row. Without it the method returns false and
                // sends no mail, but the finally block still runs the SMS step.
                if (template != null && template.Tables.Count > 0 && template.Tables[0].Rows.Count > 0)
                {

                    templaterow = template.Tables[0].Rows[0];

                    // FormMasterID identifies the activity. It is compared against the config's
                    // Activity codes to pick templates and to filter notification entries.
                    formmasterid = templaterow["FormMasterID"].ToString().Trim();
                    ordernumber = templaterow["ServiceOrderNo"].ToString().Trim();
                    servicecenter = templaterow["ServiceCenter"].ToString().Trim();
                    string customer = templaterow["CustomerMasterID"].ToString().Trim();
                    // When the caller gives no report names, they come from the row's
                    // comma-separated ReportName. For example "A.pdf,B.pdf" gives
                    // ["A.pdf","B.pdf"]. An empty ReportName gives a single "" entry.
                    if (filename == null)
                    {
                        filename = new List<string>();
                        filename = templaterow["ReportName"].ToString().Trim().Split(new char[] { ',' }).ToList();
                    }

                    string serviceCenterFilter = string.Empty;
                    // Notification entries are looked up for the row's service center, or for the
                    // user's own service center when the row has none.
                    if (servicecenter != null && servicecenter.ToString().Trim() != "")
                    {
                        serviceCenterFilter = servicecenter;
                    }
                    else
                    {
                        serviceCenterFilter = user.ServiceCenterCode;
                    }
                    // Loads the customer-level recipient entries for this dealer, customer and
                    // service center. They are then filtered locally to the entries whose Activity
                    // equals this form.
                    notificationrecipientlist = appconfiguration.GetNotificationInfo(dealercode, customer, "0", serviceCenterFilter);
                    if (notificationrecipientlist != null && notificationrecipientlist.Count > 0)
                    {
                        List<Notification> tempnotificationrecipient = new List<Notification>();
                        foreach (Notification recipient in notificationrecipientlist)
                        {
                            // An entry counts as blank when its To, CC and SMS fields are all
                            // non-null and empty after trimming. A null field means the entry is
                            // not counted.
                            if (recipient.EmailAddressCC != null && recipient.EmailAddressCC.Trim() == "" && recipient.EmailAddressTo != null && recipient.EmailAddressTo.Trim() == "" && recipient.SMSNumber != null && recipient.SMSNumber.Trim() == "")
                            {
                                NoActivityDefined++;
                            }

                            // Only entries for this form's activity are kept. The exact string
                            // comparison means surrounding whitespace in Activity prevents a
                            // match.
                            if ((recipient.Activity == formmasterid))
                            {
                                tempnotificationrecipient.Add(recipient);
                            }
                        }
                        // When every returned entry is blank, the customer-level setup is treated
                        // as empty, even if some of those entries matched the activity. For
                        // example, 3 entries with 3 blank gives 3 == 3, which triggers the
                        // fallback below.
                        if (NoActivityDefined == notificationrecipientlist.Count)
                        {
                            notificationwithoutdealer = true;
                        }
                        notificationrecipientlist = new List<Notification>();
                        notificationrecipientlist = tempnotificationrecipient;
                    }

                    // This falls back to the dealer-level entries (customer "0", this activity,
                    // service center "0") when the filter left nothing or all entries were blank.
                    // For example, 3 entries with 1 blank and none for this activity leave an
                    // empty list and use the fallback.
                    if ((notificationrecipientlist == null || notificationrecipientlist.Count <= 0) || notificationwithoutdealer)
                    {
                        notificationrecipientlist = appconfiguration.GetNotificationInfo(dealercode, "0", formmasterid, "0");
                    }

                    // add the authorization for consumer
                    notificationconsumerlist = GetNotificationAuthorization(dealercode, user.UserId.ToString(), "", formmasterid);
                    // Authorization rows decide three flags. The "Customer" row sets whether the
                    // customer gets mail and whether they get SMS; the "User" row sets whether the
                    // acting user is added to the To list. If there are several rows for the same
                    // person, the last one wins.
                    if (notificationconsumerlist != null && notificationconsumerlist.Count > 0)
                    {
                        foreach (NotificationAuthorization consumer in notificationconsumerlist)
                        {
                            // customerhasnourl holds the customer's mail permission. When it is
                            // true, a second copy of the report goes to the customer's address
                            // further down.
                            if (consumer.AuthorizedPerson == "Customer")
                            {
                                customerhasnourl = consumer.IsAllowToGetMail;
                                consumerhassms = consumer.IsAllowToGetSMS;
                            }
                            if (consumer.AuthorizedPerson == "User")
                            {
                                consumerhasemail = consumer.IsAllowToGetMail;
                            }
                        }
                    }



                    // Created once and kept in the field, so later report calls on this instance
                    // reuse the same handler.
                    if (dochandler == null)
                    {
                        dochandler = new DocumentHandler();
                    }
                

                    // In both integrated and unintegrated modes the report files are attached. Any
                    // other option, for example "link", takes the else-if branch and puts URLs
                    // into the body.
                    if (appconfig.ReportSendingOption.Trim().ToLower() == "integrated" || appconfig.ReportSendingOption.Trim().ToLower() == "unintegrated")
                    {


                        if (filename != null && filename.Count > 0)
                        {
                            attachments = new List<FileAttachment>();
                            foreach (string report in filename)
                            {
                                // With IDM enabled, IDMlinkTopath resolves each report name in
                                // "filename" mode. Otherwise BHLsearch does. Each result maps a
                                // file name to a value that SendEmail opens as a disk path.
                                if (appconfig.IsIDMEnabled.Trim().ToLower() == "true")
                                {
                                    base64keyvalues = dochandler.IDMlinkTopath(accesstoken, dealercode, responselinesid, template, user.UserName, report, "filename", companylist);
                                }
                                else
                                {
                                    base64keyvalues = dochandler.BHLsearch(accesstoken, dealercode, responselinesid, template, user.UserName, report, "filename", companylist);
                                }
                                // Every entry returned for a report becomes one attachment, so a
                                // single report name can add several files.
                                if (base64keyvalues != null && base64keyvalues.Count > 0)
                                {
                                    foreach (var file in base64keyvalues)
                                    {

                                        FileAttachment fileatt = new FileAttachment();
                                        fileatt.filename = file.Key;
                                        fileatt.filepath = file.Value;
                                        attachments.Add(fileatt);
                                    }
                                }

                            }

                        }
                    }
                    else if (filename != null && filename.Count > 0)
                    {


                        // Link mode: each report name is resolved to a URL through IDMsearch or
                        // BHLpathTolink.
                        foreach (string report in filename)
                        {
                            string url = string.Empty;
                            if (appconfig.IsIDMEnabled.Trim().ToLower() == "true")
                            {


                                urlkeyvalues = dochandler.IDMsearch(accesstoken, dealercode, responselinesid, template, user.UserName, report, "filename", companylist);
                            }
                            else
                            {
                                urlkeyvalues = dochandler.BHLpathTolink(accesstoken, dealercode, responselinesid, template, user.UserName, report, "filename", companylist);
                            }
                            // Only the last value in the returned dictionary is kept. An empty
                            // string is added when nothing is found, so media_urls stays
                            // index-aligned with the filename list.
                            if (urlkeyvalues != null && urlkeyvalues.Count > 0)
                            {
                                foreach (var file in urlkeyvalues)
                                {
                                    url = file.Value;
                                }
                            }
                            media_urls.Add(url);
                        }


                    }


                    // Unintegrated mode also attaches the response's images, resolved in "images"
                    // mode with no report name. They are appended to the list filled by the report
                    // loop above.
                    if (appconfig.ReportSendingOption.Trim().ToLower() == "unintegrated")
                    {
                        if (appconfig.IsIDMEnabled.Trim().ToLower() == "true")
                        {
                            base64keyvalues = dochandler.IDMlinkTopath(accesstoken, dealercode, responselinesid, template, user.UserName, null, "images", companylist);
                        }
                        else
                        {
                            base64keyvalues = dochandler.BHLsearch(accesstoken, dealercode, responselinesid, template, user.UserName, null, "images", companylist);
                        }
                        if (base64keyvalues != null && base64keyvalues.Count > 0)
                        {
                            foreach (var file in base64keyvalues)
                            {

                                FileAttachment fileatt = new FileAttachment();
                                fileatt.filename = file.Key;
                                fileatt.filepath = file.Value;
                                attachments.Add(fileatt);
                            }
                        }
                    }
                    // With video enabled, the video links are collected here and are listed in the
                    // body further down; they are never attached.
                    if (appconfig.IsVideoEnabled.Trim().ToLower() == "true")
                    {
                        if (appconfig.IsIDMEnabled.Trim().ToLower() == "true")
                        {
                            videlinkkeyvalues = dochandler.IDMsearch(accesstoken, dealercode, responselinesid, template, user.UserName, null, "videos", companylist);
                        }
                        else
                        {
                            videlinkkeyvalues = dochandler.BHLpathTolink(accesstoken, dealercode, responselinesid, template, user.UserName, null, "videos", companylist);
                        }

                       
                    }

                    // Only the first remaining notification entry supplies the To and CC
                    // addresses. Any other entries for the same activity are ignored.
                    if (notificationrecipientlist != null && notificationrecipientlist.Count > 0)
                    {
                        if (notificationrecipientlist[0].EmailAddressTo != "")
                        {
                            // Both ';' and ',' separate addresses. For example "a@x;b@y,c@z"
                            // becomes "a@x,b@y,c@z" and splits into three entries.
                            toaddress = new List<string>((notificationrecipientlist[0].EmailAddressTo.Replace(';', ',').Split(new char[] { ',' })));
                        }
                        if (notificationrecipientlist[0].EmailAddressCC != "")
                        {
                            ccaddress = new List<string>((notificationrecipientlist[0].EmailAddressCC.Replace(';', ',').Split(new char[] { ',' })));
                        }

                    }

                    // The template is chosen by comparing the form id with the config's activity
                    // codes. Inspection in and out share one template. A form matching none of the
                    // four leaves template_name empty.
                    if (formmasterid == appconfig.Activity["INSPECTIONIN"].Trim() || formmasterid == appconfig.Activity["INSPECTIONOUT"].Trim())
                    {
                        template_name = "Inspection_Report";
                    }
                    else if (formmasterid == appconfig.Activity["CHECKIN"].Trim())
                    {
                        template_name = "Receiving_Report";
                    }
                    else if (formmasterid == appconfig.Activity["CHECKOUT"].Trim())
                    {
                        template_name = "Shipping_Report";
                    }

                    // The acting user is added to the To list only when they have an address and
                    // the "User" authorization allows mail. A To list is created if the
                    // notification entry had none.
                    if (user.EmailAddress != null && user.EmailAddress != "" && consumerhasemail)
                    {
                        if (toaddress == null)
                        {
                            toaddress = new List<string>();
                        }
                        toaddress.Add(user.EmailAddress);
                    }



                    // Port and SSL flag are copied only when SSL is on. This is the same rule used
                    // by the other senders.
                    smtpcredentials = new MailCredentials();
                    smtpcredentials.Server = appconfig.SMTPServer;
                    smtpcredentials.Username = appconfig.SMTPUsername;
                    smtpcredentials.Password = appconfig.SMTPPassword;
                    if (appconfig.SMTPSSLEnabled.ToString().ToLower() == "true")
                    {
                        smtpcredentials.SMTPPort = appconfig.SMTPPort;
                        smtpcredentials.SMTPSSLEnabled = appconfig.SMTPSSLEnabled;
                    }
                    // With an empty template_name, template_data stays an empty list. The two
                    // indexings below need the activity to have matched one of the four codes.
                    if (template_name != string.Empty)
                    {
                        template_data = getTemplateBody(template_name, dealercode, "HTML", user.UserId.ToString());
                    }

                    // Index 0 is the subject template and index 1 is the body template. They are
                    // filled separately, and the subject later gets a length limit.
                    StringBuilder bodystring = new StringBuilder(template_data[0]);
                    StringBuilder bodystring1 = new StringBuilder(template_data[1]);

                    // Link mode turns <%ReportLink%> into HTML anchors. With one report A at URL
                    // u1, the first pass gives "<a href='u1'>A</a> , <a
                    // href='<%ReportUrl%>'><%filename%></a>". The replacement after the loop
                    // removes that unfilled tail, which leaves "<a href='u1'>A</a>".
                    if (appconfig.ReportSendingOption.Trim().ToLower() == "link")
                    {
                        for (int linkcount = 0; media_urls.Count > linkcount; linkcount++)
                        {
                            bodystring1 = bodystring1.Replace("<%ReportLink%>", "<a href='<%ReportUrl%>'><%filename%></a><%NextReport%>");
                            bodystring1 = bodystring1.Replace("<%ReportUrl%>", media_urls[linkcount]);
                            bodystring1 = bodystring1.Replace("<%filename%>", filename[linkcount]);
                            bodystring1 = bodystring1.Replace("<%NextReport%>", " , <a href='<%ReportUrl%>'><%filename%></a>");
                        }
                        // This removes the template tail inserted for a following report when no
                        // later pass filled it.
                        bodystring1 = bodystring1.Replace(" , <a href='<%ReportUrl%>'><%filename%></a>", "");
                    }

                    string Service_Order_Number = "Service Order Number";
                    template1 = new Template.Data.Template();
                    // The label text comes from the translation table, so the body shows the
                    // localized "Service Order Number" caption.
                    Service_Order_Number = template1.GetTranslation("", "lbl_Service_Order_Number");
                    if (formmasterid == appconfig.Activity["INSPECTIONIN"].Trim() || formmasterid == appconfig.Activity["INSPECTIONOUT"].Trim())
                    {
                        if (ordernumber != string.Empty)
                        {
                            bodystring1 = bodystring1.Replace("<%ServiceOrderNumber%>", Service_Order_Number + " : " + ordernumber);
                        }
                    }

                    // Builds a numbered list. Each pass replaces the <%videolinks%> marker with
                    // "n) <a href='encoded url'>name</a><br/>" plus a new marker, so the next
                    // video is appended after it. For two videos the result is "label<br/>1)
                    // …<br/>2) …<br/><%videolinks%>".
                    if (videlinkkeyvalues != null && videlinkkeyvalues.Count > 0)
                    {
                        string listvideos = "";
                        listvideos = template1.GetTranslation("", "lbl_Videos_URLs_are_following")+"<br/>" +"<%videolinks%>";
                        int videolinkcount=1;
                        foreach (var videourl in videlinkkeyvalues)
                        {
                           
                            // UrlPathEncode escapes the URL path (for example spaces become %20)
                            // before it goes into the href. The dictionary key is used as the
                            // visible link text.
                            listvideos = listvideos.Replace("<%videolinks%>", videolinkcount.ToString() + ") <a href='" + HttpUtility.UrlPathEncode(videourl.Value) + "'>" + videourl.Key + "</a><br/>"+"<%Nextvideolinks%>");
                            listvideos = listvideos.Replace("<%Nextvideolinks%>", "<%videolinks%>");
                            videolinkcount = videolinkcount + 1;
                        }
                        // StringBuilder.Replace does not re-scan the text it inserts, so the
                        // marker left at the end of listvideos survives this replacement.
                        bodystring1 = bodystring1.Replace("<%videolinks%>", listvideos + "</br>");

                    }
                    // This clears that leftover marker. When there are no videos, it also removes
                    // the placeholder from the body.
                    bodystring1 = bodystring1.Replace("<%videolinks%>", "");

                    // A non-empty service center becomes a "name - " prefix for the subject's
                    // <%ServiceCenter%> placeholder.
                    string servicecentername = "";
                    if (servicecenter != "")
                    {
                        servicecentername = servicecenter + " - ";
                    }

                    string response = templaterow["ResponseText"].ToString().Trim();

                    // The "unit/configuration" field is an attachment-list field.
                    // GetValueByDatasource returns its raw JSON, which is parsed here into the
                    // configured units.
                    List<ConfigurationInfo> UnitDamages = JSONHelper.JsonDeserialize<List<ConfigurationInfo>>(GetValueByDatasource(response, "unit/configuration", "HTML", user.UserId.ToString()));

                    if (UnitDamages != null && UnitDamages.Count > 0)
                    {
                        foreach (ConfigurationInfo inspdamage in UnitDamages)
                        {
                            if (inspdamage.IsMissing)
                            {
                                // Missing units and all units are each built with a leading comma
                                // that is trimmed below. For example, U1 (missing) and U2 give
                                // ",U1" and ",U1,U2".
                                missingunits = missingunits + "," + inspdamage.UnitNo;
                            }
                            serialnumbers = serialnumbers + "," + inspdamage.UnitNo;
                        }
                    }
                    // After the trim the examples become "U1" and "Attachments:U1,U2". An empty
                    // list leaves both strings empty.
                    if (missingunits.Length > 0)
                    {
                        missingunits = missingunits.Remove(0, 1);
                    }

                    if (serialnumbers.Length > 0)
                    {
                        serialnumbers = "Attachments:" + serialnumbers.Remove(0, 1);
                    }

                    // The purpose value is read in HTML mode. It fills the subject wrapped in
                    // parentheses, and the body without them.
                    string purpose = GetValueByDatasource(response, "purpose", "HTML", user.UserId.ToString());

                    // The final Replace("  ", " ") makes a single pass over non-overlapping pairs.
                    // It turns a double space left by an empty placeholder into one space; three
                    // spaces become two.
                    bodystring = bodystring.Replace("<%ServiceCenter%>", servicecentername).Replace("<%UnitNo%>", templaterow["UnitNo"].ToString().Trim()).Replace("<%SerialNo%>", templaterow["SerialNo"].ToString().Trim()).Replace("<%Model%>", templaterow["Model"].ToString().Trim()).Replace("<%ModifiedBy%>", templaterow["ModifiedBy"].ToString().Trim()).Replace("<%MissingUnits%>", missingunits).Replace("<%attachment%>", serialnumbers).Replace("<%Purpose%>", string.IsNullOrEmpty(purpose.Trim()) ? "" : "(" + purpose.Trim() + ")").Replace("  ", " ");
                    // The subject is cut to its first 200 characters. The ternary inside is
                    // already covered by the length check.
                    if (bodystring!=null && bodystring.Length >200)
                    {
                        bodystring =  new StringBuilder(bodystring.ToString().Substring(0, bodystring.ToString().Length > 200 ? 200 : bodystring.ToString().Length));
                    }

                    // Fills the body placeholders from the template row and from values looked up
                    // in the response JSON. Each GetValueByDatasource call parses ResponseText
                    // again. In HTML mode, yes/no answers can come back wrapped in a red <font>
                    // tag.
                    bodystring1 = bodystring1.Replace("<%UnitNo%>", templaterow["UnitNo"].ToString().Trim()).Replace("<%SerialNo%>", templaterow["SerialNo"].ToString().Trim()).Replace("<%Model%>", templaterow["Model"].ToString().Trim()).Replace("<%ModifiedBy%>", templaterow["ModifiedBy"].ToString().Trim()).Replace("<%Manufacturer%>", GetValueByDatasource(templaterow["ResponseText"].ToString().Trim(), "manufacturer", "HTML", user.UserId.ToString())).Replace("<%Purpose%>", purpose.Trim()).Replace("<%BaseUnitNo%>", templaterow["BaseUnitNo"].ToString().Trim()).Replace("<%Damage%>", GetValueByDatasource(templaterow["ResponseText"].ToString().Trim(), "lbl_damage", "HTML", user.UserId.ToString())).Replace("<%Fuel%>", GetValueByDatasource(templaterow["ResponseText"].ToString().Trim(), "lbl_fuel", "HTML", user.UserId.ToString())).Replace("<%ExCleaning%>", GetValueByDatasource(templaterow["ResponseText"].ToString().Trim(), "lbl_ex_cleaning", "HTML", user.UserId.ToString())).Replace("<%RFIDTagNo%>", GetValueByDatasource(templaterow["ResponseText"].ToString().Trim(), "rfidnumber", "HTML", user.UserId.ToString())).Replace("<%MissingUnits%>", missingunits).Replace("<%attachment%>", "Attachments:" + missingunits);

                    // Records the final subject and the IDM upload-by-job setting in the
                    // transaction log before sending.
                    string logfilepath = Constants.PERFORMANCE_CHECKPATH + "\\" + Constants.TRANSACTION_FILE;
                    string content = "RID -" + responselinesid + "(Send Report Mail: " + bodystring.ToString() + " EnableIDMUploadByJob = " + appconfig.EnableIDMUploadByJob.ToString().ToLower() + ") , Layer: BUSINESS ,UserID = " + user.UserId.ToString();
                    Loggers.WritePerformanceLogFile(logfilepath, content, 0);

                    // callsendcomplete is true and the token and line id are passed, so the
                    // completion callback receives this report's context.
                    sendMail = this.SendEmail(smtpcredentials, toaddress, ccaddress, bodystring.ToString(), bodystring1.ToString(), appconfig.FromEmailAddress, attachments, companylist, true, user.UserId.ToString(), accesstoken, responselinesid);

                    // Customer contact rows are fetched only when the customer may receive mail or
                    // SMS. The result is also handed to the SMS step in finally.
                    if (customerhasnourl || consumerhassms)
                    {
                        customermail = GetCustomerinfo(dealercode, companylist, template.Tables[0].Rows[0]["Customer"].ToString().Trim(), user.UserId.ToString());
                    }

                    // On a first send (not a resend), the same subject, body and attachments also
                    // go to the customer's first address entry. That address text is split on ';'
                    // and ','. sendMail then holds the result of this second call.
                    if (!isresend && customerhasnourl && (customermail != null && customermail.Count > 0 && customermail[0].EmailAddressTo != null && customermail[0].EmailAddressTo != ""))
                    {
                        List<string> mailto = new List<string>((customermail[0].EmailAddressTo.Replace(';', ',').Split(new char[] { ',' })));
                        sendMail = this.SendEmail(smtpcredentials, mailto, null, bodystring.ToString(), bodystring1.ToString(), appconfig.FromEmailAddress, attachments, companylist, true, user.UserId.ToString(), accesstoken, responselinesid);
                    }
                }
                else
                {
                    // No template row means no mail. The finally block still decides whether to
                    // send SMS.
                    sendMail = false;
                }
                if (enablelog)
                {
                    LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {                            
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "accesstoken:" + accesstoken + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "user:" + user.UserId + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +                        
                        "isresend:" + isresend.ToString() + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }
            finally
            {
                // The finally block runs after success and after a logged, rethrown exception
                // alike. So SMS is attempted on a first send whenever the config enables it, and
                // the lists gathered so far are handed over.
                if (!isresend && appconfig.IsSMSSend.Trim().ToLower() == "true")
                {
                    if (filename != null && filename.Count > 0)
                    {
                        foreach (string reportname in filename)
                        {

                            // One SMS is sent per report name, each carrying that report's link.
                            this.SendReportSMS(accesstoken, dealercode, responselinesid, user, reportname, companylist, appconfig, notificationrecipientlist, notificationconsumerlist, customermail);
                        }
                    }
                    else
                    {
                        // With no report names, the file name is empty, and SendReportSMS then
                        // chooses the service-order message templates.
                        this.SendReportSMS(accesstoken, dealercode, responselinesid, user, "", companylist, appconfig, notificationrecipientlist, notificationconsumerlist, customermail);
                    }
                }
            }
            return sendMail;
        }

        /// <summary>
        /// Builds a plain-text mail (subject, body, To, CC) for a response line without sending it.
        /// It follows the report mail's recipient and template rules but uses the "TEXT" templates,
        /// puts URL-encoded report, image and video links into the body as text, and leaves CC as
        /// null when CC is used as the To list. Returns an empty MailInfo when the template has no
        /// rows.
        /// </summary>
        public MailInfo GetMailinformation(string accesstoken, string dealercode, string responselinesid, UserInfo user, List<string> filename, List<string> companylist)
        {
            MailInfo maildetails = new MailInfo();
            DataSet template = null;
            List<PictureInfo> videolist = null;
            List<string> templatebody = new List<string>();
            string missingunits = string.Empty;
            string serialnumbers = string.Empty;
            string ordedynamiclink = string.Empty;
            List<string> finalreportlink = new List<string>();
            Template.Data.Template template1 = new Template.Data.Template();
            PictureManager picturemanager = new PictureManager();
            List<Notification> notificationrecipientlist = new List<Notification>();
            List<NotificationAuthorization> notificationconsumerlist = new List<NotificationAuthorization>();
            bool customerhasnourl = false;
            bool consumerhassms = false;
            bool consumerhasemail = false;
            bool notificationwithoutdealer = false;
            int NoActivityDefined = 0;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;
            try
            {
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(user.UserId.ToString());
                if (enablelog)
                {
                    methodparams = "Parameters - " + "accesstoken:" + accesstoken + Environment.NewLine +
                        "userid:" + user.UserId.ToString() + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }                
               
                ApplicationConfig appconfig = appconfiguration.GetApplicationConfiguration(user.UserId.ToString(), dealercode);
                // The first row of the filled template supplies the form, order number, service
                // center and ResponseText used below.
                template = template1.GetFilledTemplate(responselinesid, "", companylist, user.UserName, dealercode, user.UserId.ToString());
                if (template != null && template.Tables.Count > 0 && template.Tables[0].Rows.Count > 0)
                {

                    DataRow templaterow = template.Tables[0].Rows[0];

                    string formmasterid = templaterow["FormMasterID"].ToString().Trim();
                    string ordernumber = templaterow["ServiceOrderNo"].ToString().Trim();
                    string servicecenter = templaterow["ServiceCenter"].ToString().Trim();
                    // Unlike SendReportMail, the customer comes from companylist[0] directly and
                    // not from the template row.
                    string customer = companylist[0].ToString();

                    string serviceCenterFilter = string.Empty;
                    if (servicecenter != null && servicecenter.ToString().Trim() != "")
                    {
                        serviceCenterFilter = servicecenter;
                    }
                    else
                    {
                        serviceCenterFilter = user.ServiceCenterCode;
                    }
                    // Same recipient selection as the report mail: customer-level entries filtered
                    // by activity, with the dealer-level fallback when the filter leaves nothing
                    // or every entry is blank.
                    notificationrecipientlist = appconfiguration.GetNotificationInfo(dealercode, customer, "0", serviceCenterFilter);
                    if (notificationrecipientlist != null && notificationrecipientlist.Count > 0)
                    {
                        List<Notification> tempnotificationrecipient = new List<Notification>();
                        foreach (Notification recipient in notificationrecipientlist)
                        {
                            if (recipient.EmailAddressCC != null && recipient.EmailAddressCC.Trim() == "" && recipient.EmailAddressTo != null && recipient.EmailAddressTo.Trim() == "" && recipient.SMSNumber != null && recipient.SMSNumber.Trim() == "")
                            {
                                NoActivityDefined++;
                            }

                            if ((recipient.Activity == formmasterid))
                            {
                                tempnotificationrecipient.Add(recipient);
                            }
                        }
                        if (NoActivityDefined == notificationrecipientlist.Count)
                        {
                            notificationwithoutdealer = true;
                        }
                        notificationrecipientlist = new List<Notification>();
                        notificationrecipientlist = tempnotificationrecipient;
                    }

                    if ((notificationrecipientlist == null || notificationrecipientlist.Count <= 0) || notificationwithoutdealer)
                    {
                        notificationrecipientlist = appconfiguration.GetNotificationInfo(dealercode, "0", formmasterid, "0");
                    }

                    // add the authorization for consumer
                    notificationconsumerlist = GetNotificationAuthorization(dealercode, user.UserId.ToString(), "", formmasterid);
                    if (notificationconsumerlist != null && notificationconsumerlist.Count > 0)
                    {
                        foreach (NotificationAuthorization consumer in notificationconsumerlist)
                        {
                            if (consumer.AuthorizedPerson == "Customer")
                            {
                                customerhasnourl = consumer.IsAllowToGetMail;
                                consumerhassms = consumer.IsAllowToGetSMS;
                            }
                            if (consumer.AuthorizedPerson == "User")
                            {
                                consumerhasemail = consumer.IsAllowToGetMail;
                            }
                        }
                    }


                    if (dochandler == null)
                    {
                        dochandler = new DocumentHandler();
                    }                    

                    Dictionary<string, string> urlkeyvalues = null;
                    Dictionary<string, string> videlinkkeyvalues = null;
                    // Every report name adds one link, taken from the last value the lookup
                    // returned. A lookup with no result adds an empty entry.
                    if (filename != null && filename.Count > 0)
                    {


                        foreach (string report in filename)
                        {
                            if (appconfig.IsIDMEnabled.Trim().ToLower() == "true")
                            {


                                urlkeyvalues = dochandler.IDMsearch(accesstoken, dealercode, responselinesid, template, user.UserName, report, "filename", companylist);
                            }
                            else
                            {
                                urlkeyvalues = dochandler.BHLpathTolink(accesstoken, dealercode, responselinesid, template, user.UserName, report, "filename", companylist);
                            }
                            string url = string.Empty;
                            if (urlkeyvalues != null && urlkeyvalues.Count > 0)
                            {
                                foreach (var file in urlkeyvalues)
                                {
                                    url = file.Value;

                                }
                            }

                            // UrlPathEncode escapes only the URL path characters, such as spaces,
                            // so the link stays usable in a text body.
                            finalreportlink.Add(HttpUtility.UrlPathEncode(url));
                        }
                    }
                    
                    // Links are joined with a blank line between them. For example ["u1","u2"]
                    // gives "u1\n\n u2". With no reports the link text is empty.
                    ordedynamiclink = finalreportlink.Count > 0 ? finalreportlink.Aggregate((a, b) => a + "\n\n " + b) : string.Empty;

                    // Image and video links are added only in unintegrated mode. Each group is
                    // headed by its translated label.
                    if (appconfig.ReportSendingOption.Trim().ToLower() == "unintegrated")
                    {
                        // The picture lookup is used only to see whether images or videos exist.
                        // The links themselves come from the document handler.
                        List<PictureInfo> orgimagelist = picturemanager.GetPictureURL("", responselinesid, "image", companylist);
                        if (appconfig.IsVideoEnabled.Trim().ToLower() == "true")
                        {
                            videolist = picturemanager.GetPictureURL("", responselinesid, "video", companylist);
                        }
                        // The same dictionary variable holds first the image links and then the
                        // video links. Each group is appended to the link text before it is
                        // reused.
                        if (orgimagelist != null)
                        {
                            if (appconfig.IsIDMEnabled.Trim().ToLower() == "true")
                            {
                                videlinkkeyvalues = dochandler.IDMsearch(accesstoken, dealercode, responselinesid, template, user.UserName, null, "images", companylist);
                            }
                            else
                            {
                                videlinkkeyvalues = dochandler.BHLpathTolink(accesstoken, dealercode, responselinesid, template, user.UserName, null, "images", companylist);
                            }

                            // The default label stays in place only when no image links were
                            // found, and in that case it is never appended.
                            string listofimages = " Images URLs are following: ";
                            if (videlinkkeyvalues != null && videlinkkeyvalues.Count > 0)
                            {
                                template1 = new Template.Data.Template();
                                listofimages = template1.GetTranslation("", "lbl_Images_URLs_are_following");
                                ordedynamiclink = ordedynamiclink + " \n \n" + listofimages;
                                foreach (var image in videlinkkeyvalues)
                                {
                                    ordedynamiclink = ordedynamiclink + " \n\n " + HttpUtility.UrlPathEncode(image.Value);
                                }
                            }
                        }



                        // Videos are checked only when video is enabled, since videolist stays
                        // null otherwise.
                        if (videolist != null)
                        {
                            if (appconfig.IsIDMEnabled.Trim().ToLower() == "true")
                            {
                                videlinkkeyvalues = dochandler.IDMsearch(accesstoken, dealercode, responselinesid, template, user.UserName, null, "videos", companylist);
                            }
                            else
                            {
                                videlinkkeyvalues = dochandler.BHLpathTolink(accesstoken, dealercode, responselinesid, template, user.UserName, null, "videos", companylist);
                            }

                            string listofvideos = "Videos URLs are following: ";
                            if (videlinkkeyvalues != null && videlinkkeyvalues.Count > 0)
                            {
                                template1 = new Template.Data.Template();
                                listofvideos = template1.GetTranslation("", "lbl_Videos_URLs_are_following");
                                ordedynamiclink = ordedynamiclink + " \n \n" + listofvideos;
                                foreach (var video in videlinkkeyvalues)
                                {
                                    ordedynamiclink = ordedynamiclink + " \n\n " + HttpUtility.UrlPathEncode(video.Value);
                                }
                            }
                        }
                    }
                    // As in the report mail, only the first notification entry gives To and CC.
                    // Both ';' and ',' separate addresses.
                    if (notificationrecipientlist != null && notificationrecipientlist.Count > 0)
                    {
                        if (notificationrecipientlist[0].EmailAddressTo != "")
                        {
                            maildetails.MailTo = new List<string>((notificationrecipientlist[0].EmailAddressTo.Replace(';', ',').Split(new char[] { ',' })));
                        }
                        if (notificationrecipientlist[0].EmailAddressCC != "")
                        {
                            maildetails.MailCC = new List<string>((notificationrecipientlist[0].EmailAddressCC.Replace(';', ',').Split(new char[] { ',' })));
                        }
                    }


                    string template_name = string.Empty;
                    if (formmasterid == appconfig.Activity["INSPECTIONIN"].Trim() || formmasterid == appconfig.Activity["INSPECTIONOUT"].Trim())
                    {
                        template_name = "Inspection_Report";
                    }
                    else if (formmasterid == appconfig.Activity["CHECKIN"].Trim())
                    {
                        template_name = "Receiving_Report";
                    }
                    else if (formmasterid == appconfig.Activity["CHECKOUT"].Trim())
                    {
                        template_name = "Shipping_Report";
                    }

                    // When there is no To list, CC is moved into To and CC is cleared. This
                    // mirrors what SendEmail does, so the caller receives the addresses as they
                    // would be sent.
                    if (maildetails.MailTo == null || maildetails.MailTo.Count == 0)
                    {
                        maildetails.MailTo = maildetails.MailCC;
                        maildetails.MailCC = null;
                    }

                    // The acting user is appended to To when their "User" authorization allows
                    // mail.
                    if (user.EmailAddress != null && user.EmailAddress != "" && consumerhasemail)
                    {
                        if (maildetails.MailTo == null)
                        {
                            maildetails.MailTo = new List<string>();
                        }
                        maildetails.MailTo.Add(user.EmailAddress);
                    }
                    // SMTP settings are stored in the shared field even though this method sends
                    // nothing.
                    smtpcredentials = new MailCredentials();
                    smtpcredentials.Server = appconfig.SMTPServer;
                    smtpcredentials.Username = appconfig.SMTPUsername;
                    smtpcredentials.Password = appconfig.SMTPPassword;
                    if (appconfig.SMTPSSLEnabled.ToString().ToLower() == "true")
                    {
                        smtpcredentials.SMTPPort = appconfig.SMTPPort;
                        smtpcredentials.SMTPSSLEnabled = appconfig.SMTPSSLEnabled;
                    }
                    if (template_name != string.Empty)
                    {
                        // The "TEXT" variant of the activity's template is requested. If no
                        // activity matched, templatebody stays empty and the indexing below
                        // throws.
                        templatebody = getTemplateBody(template_name, dealercode, "TEXT", user.UserId.ToString());
                    }

                    maildetails.MailSubject = templatebody[0];
                    maildetails.MailBody = templatebody[1];

                    string Service_Order_Number = "Service Order Number";
                    template1 = new Template.Data.Template();
                    Service_Order_Number = template1.GetTranslation("", "lbl_Service_Order_Number");
                    if (formmasterid == appconfig.Activity["INSPECTIONIN"].Trim() || formmasterid == appconfig.Activity["INSPECTIONOUT"].Trim())
                    {
                        if (ordernumber != string.Empty)
                        {
                            // Inspection mails with an order number get a tab-aligned caption
                            // line. In every other case the placeholder becomes a single space.
                            maildetails.MailBody = maildetails.MailBody.Replace("<%ServiceOrderNumber%>", "\n\n" + "\t" + Service_Order_Number + "\t" + ":\t " + ordernumber);
                        }
                        else
                        {
                            maildetails.MailBody = maildetails.MailBody.Replace("<%ServiceOrderNumber%>", " ");
                        }
                    }
                    else
                    {
                        maildetails.MailBody = maildetails.MailBody.Replace("<%ServiceOrderNumber%>", " ");
                    }
                    // Stored text templates hold two-character escape texts such as \n. These are
                    // turned into real newline, carriage return and tab characters.
                    maildetails.MailBody = maildetails.MailBody.Replace(@"\n", "\n");
                    maildetails.MailBody = maildetails.MailBody.Replace(@"\r", "\r");
                    maildetails.MailBody = maildetails.MailBody.Replace(@"\t", "\t");
                    string Report_Link = "Report Link";
                    Report_Link = template1.GetTranslation("", "lbl_report_link");
                    // The report placeholder gets the translated "Report Link" caption followed by
                    // all collected links.
                    maildetails.MailBody = maildetails.MailBody.Replace("<%ReportUrl%>", Report_Link + " : " + ordedynamiclink);


                    string servicecentername = "";
                    if (servicecenter != "")
                    {
                        servicecentername = servicecenter + " - ";
                    }
                    // Same unit parsing as the report mail. The lookup uses "HTML" mode, but the
                    // attachment-list branch returns raw JSON either way.
                    List<ConfigurationInfo> UnitDamages = JSONHelper.JsonDeserialize<List<ConfigurationInfo>>(GetValueByDatasource(template.Tables[0].Rows[0]["ResponseText"].ToString().Trim(), "unit/configuration", "HTML", user.UserId.ToString()));

                    if (UnitDamages != null && UnitDamages.Count > 0)
                    {
                        foreach (ConfigurationInfo inspdamage in UnitDamages)
                        {
                            if (inspdamage.IsMissing)
                            {
                                missingunits = missingunits + "," + inspdamage.UnitNo;
                            }
                            serialnumbers = serialnumbers + "," + inspdamage.UnitNo;
                        }
                    }
                    if (missingunits.Length > 0)
                    {
                        missingunits = missingunits.Remove(0, 1);
                    }
                    if (serialnumbers.Length > 0)
                    {
                        serialnumbers = "Attachments:" + serialnumbers.Remove(0, 1);
                    }

                    string purpose = GetValueByDatasource(template.Tables[0].Rows[0]["ResponseText"].ToString().Trim(), "purpose", "TEXT", user.UserId.ToString());
                    // Purpose is read in TEXT mode so no HTML colouring reaches the subject.
                    // Unlike the report mail, this subject is not length-limited.
                    maildetails.MailSubject = maildetails.MailSubject.Replace("<%ServiceCenter%>", servicecentername).Replace("<%UnitNo%>", template.Tables[0].Rows[0]["UnitNo"].ToString().Trim()).Replace("<%SerialNo%>", template.Tables[0].Rows[0]["SerialNo"].ToString().Trim()).Replace("<%Model%>", template.Tables[0].Rows[0]["Model"].ToString().Trim()).Replace("<%ModifiedBy%>", template.Tables[0].Rows[0]["ModifiedBy"].ToString().Trim()).Replace("<%MissingUnits%>", missingunits).Replace("<%attachment%>", serialnumbers).Replace("<%Purpose%>", string.IsNullOrEmpty(purpose.Trim()) ? "" : "(" + purpose.Trim() + ")").Replace("  ", " ");

                    // Every lookup here uses TEXT mode, so yes/no answers are never wrapped in
                    // font tags.
                    maildetails.MailBody = maildetails.MailBody.Replace("<%UnitNo%>", template.Tables[0].Rows[0]["UnitNo"].ToString().Trim()).Replace("<%SerialNo%>", template.Tables[0].Rows[0]["SerialNo"].ToString().Trim()).Replace("<%Model%>", template.Tables[0].Rows[0]["Model"].ToString().Trim()).Replace("<%ModifiedBy%>", template.Tables[0].Rows[0]["ModifiedBy"].ToString().Trim()).Replace("<%Manufacturer%>", GetValueByDatasource(template.Tables[0].Rows[0]["ResponseText"].ToString().Trim(), "manufacturer", "TEXT", user.UserId.ToString())).Replace("<%Purpose%>", purpose.Trim()).Replace("<%BaseUnitNo%>", template.Tables[0].Rows[0]["BaseUnitNo"].ToString().Trim()).Replace("<%Damage%>", GetValueByDatasource(template.Tables[0].Rows[0]["ResponseText"].ToString().Trim(), "lbl_damage", "TEXT", user.UserId.ToString())).Replace("<%Fuel%>", GetValueByDatasource(template.Tables[0].Rows[0]["ResponseText"].ToString().Trim(), "lbl_fuel", "TEXT", user.UserId.ToString())).Replace("<%ExCleaning%>", GetValueByDatasource(template.Tables[0].Rows[0]["ResponseText"].ToString().Trim(), "lbl_ex_cleaning", "TEXT", user.UserId.ToString())).Replace("<%RFIDTagNo%>", GetValueByDatasource(template.Tables[0].Rows[0]["ResponseText"].ToString().Trim(), "rfidnumber", "TEXT", user.UserId.ToString())).Replace("<%MissingUnits%>", missingunits).Replace("<%attachment%>", serialnumbers);

                }
                if (enablelog)
                {
                    LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {              
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "accesstoken:" + accesstoken + Environment.NewLine +
                        "userid:" + user.UserId.ToString() + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return maildetails;
        }

        /// <summary>
        /// Reads the dealer's notification authorization rows through the template data layer and
        /// maps each one to a NotificationAuthorization. A null or empty activity is sent as "0"
        /// and a null person as "". Returns null (not an empty list) when no rows come back.
        /// </summary>
        public List<NotificationAuthorization> GetNotificationAuthorization(string dealercode, string userid, string authorizedperson = null, string activity = null)
        {
            List<NotificationAuthorization> notificationauthorization = null;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;
            try
            {
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enablelog)
                {
                    methodparams = "Parameters - " + "dealercode:" + dealercode + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "authorizedperson:" + authorizedperson + Environment.NewLine +
                        "activity:" + activity + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }
                if (activity == null || activity == "")
                {
                    activity = "0";
                }
                if (authorizedperson == null)
                {
                    authorizedperson = "";
                }

                if (mailtemplate == null)
                {
                    mailtemplate = new EmailTemplate();
                }
                // The user id is passed to the data layer as well as the dealer, person and
                // activity filters.
                DataSet notificationinfo = mailtemplate.GetNotificationAuthorization(dealercode, authorizedperson, activity, userid);
                if (notificationinfo != null && notificationinfo.Tables.Count > 0 && notificationinfo.Tables[0].Rows.Count > 0)
                {
                    if (notificationauthorization == null)
                    {
                        notificationauthorization = new List<NotificationAuthorization>();
                    }
                    for (int i = 0; i < notificationinfo.Tables[0].Rows.Count; i++)
                    {
                        NotificationAuthorization authorization = new NotificationAuthorization();
                        // AllowToGetEmail and AllowToGetSMS go through Convert.ToBoolean, so the
                        // columns must hold boolean-compatible values.
                        authorization.IsAllowToGetMail = Convert.ToBoolean(notificationinfo.Tables[0].Rows[i]["AllowToGetEmail"]);
                        authorization.IsAllowToGetSMS = Convert.ToBoolean(notificationinfo.Tables[0].Rows[i]["AllowToGetSMS"]);
                        authorization.Activity = Convert.ToString(notificationinfo.Tables[0].Rows[i]["Activity"]);
                        authorization.AuthorizedPerson = Convert.ToString(notificationinfo.Tables[0].Rows[i]["AuthorizedPerson"]);
                        notificationauthorization.Add(authorization);
                    }
                }
                if (enablelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {               
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "dealercode:" + dealercode + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "authorizedperson:" + authorizedperson + Environment.NewLine +
                        "activity:" + activity + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return notificationauthorization;
        }

        /// <summary>
        /// Passes the authorization list to the data layer unchanged and returns its integer
        /// result. username is forwarded there, and userid is used only for tracing.
        /// </summary>
        public int SaveNotificationAuthorization(string dealercode, List<NotificationAuthorization> notificationauthorization, string username, string userid)
        {
            int returnval = 0;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;
            try
            {
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enablelog)
                {
                    methodparams = "Parameters - " + "dealercode:" + dealercode + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }

                if (mailtemplate == null)
                {
                    mailtemplate = new EmailTemplate();
                }

                returnval = mailtemplate.SaveNotificationAuthorization(dealercode, notificationauthorization, username);


                if (enablelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {               
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "dealercode:" + dealercode + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "username:" + username + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }

            return returnval;
        }



        /// <summary>
        /// Loads customer contact rows for a customer code and company list. Each row becomes a
        /// Notification holding the customer's e-mail as To and a phone text for SMS. Returns null
        /// when there are no rows.
        /// </summary>
        private List<Notification> GetCustomerinfo(string dealercode, List<string> companylist, string customercode, string userid)
        {
            List<Notification> notificationlist = null;

            string CCParam = string.Empty;
            DataSet customerinfo = null;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            try
            {
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enablelog)
                {
                    methodparams = "Parameters - " + "dealercode:" + dealercode + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "customercode:" + customercode + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }
                if (mailtemplate == null)
                {
                    mailtemplate = new EmailTemplate();
                }
                // The lookup uses the customer code and company list. dealercode appears only in
                // the trace parameters.
                customerinfo = mailtemplate.GetCustomerinfo(customercode, companylist, userid);
                if (customerinfo != null && customerinfo.Tables.Count > 0 && customerinfo.Tables[0].Rows.Count > 0)
                {
                    if (notificationlist == null)
                    {
                        notificationlist = new List<Notification>();
                    }
                    for (int i = 0; i < customerinfo.Tables[0].Rows.Count; i++)
                    {
                        Notification notification = new Notification();
                        notification.EmailAddressTo = customerinfo.Tables[0].Rows[i]["EmailId"].ToString();
                        // A DBNull cell converts to "", so it counts as empty here. With both
                        // numbers present, SMSNumber becomes "cell,telephone", which later splits
                        // into two recipients; otherwise whichever number exists is used alone.
                        if (customerinfo.Tables[0].Rows[i]["CellNumber"] != null && customerinfo.Tables[0].Rows[i]["CellNumber"].ToString() != "" && customerinfo.Tables[0].Rows[i]["Telephone"] != null && customerinfo.Tables[0].Rows[i]["Telephone"].ToString() != "")
                        {
                            notification.SMSNumber = customerinfo.Tables[0].Rows[i]["CellNumber"].ToString();
                            notification.SMSNumber = notification.SMSNumber + "," + customerinfo.Tables[0].Rows[i]["Telephone"].ToString();
                        }
                        else if (customerinfo.Tables[0].Rows[i]["CellNumber"] != null && customerinfo.Tables[0].Rows[i]["CellNumber"].ToString() != "")
                            notification.SMSNumber = customerinfo.Tables[0].Rows[i]["CellNumber"].ToString();
                        else if (customerinfo.Tables[0].Rows[i]["Telephone"] != null && customerinfo.Tables[0].Rows[i]["Telephone"].ToString() != "")
                            notification.SMSNumber = customerinfo.Tables[0].Rows[i]["Telephone"].ToString();
                        // A row with neither number is still added, with SMSNumber left unset.
                        notificationlist.Add(notification);
                    }
                }
                if (enablelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {                            
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "dealercode:" + dealercode + Environment.NewLine +
                        "userid:" + userid + Environment.NewLine +
                        "customercode:" + customercode + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return notificationlist;
        }

        /// <summary>
        /// Posts one SMS request to the URL in the SMSService app setting and returns the service's
        /// parsed reply. The request carries the body, an optional file URL and all numbers joined
        /// as "n1, n2". Only WebException is logged here. Other failures, including the status
        /// check below, pass up unlogged.
        /// </summary>
        public ResonseMessages SendSMS(List<string> PhoneNumbers, string body, string fileurl, bool isjson, string userid)
        {
            ResonseMessages responsemessages = null;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;
            // Read outside the try, so a missing setting throws before any logging.
            string SMSServiceURL = ConfigurationManager.AppSettings["SMSService"].ToString();
            RequestMessage requestmessage = new RequestMessage();
           
            string numerror = string.Empty;

            string jsonData = string.Empty;
            string responsedata = string.Empty;
            try
            {
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enablelog)
                {
                    methodparams = "Parameters - " + "body:" + body + Environment.NewLine +                     
                        "userid:" + userid + Environment.NewLine +
                        "fileurl:" + fileurl + Environment.NewLine +
                        "isjson:" + isjson.ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }
                requestmessage.smsbody = body;
                requestmessage.url = fileurl;
                // Aggregate on an empty list throws InvalidOperationException. Callers only call
                // this when at least one number exists.
                requestmessage.numbers = PhoneNumbers.Aggregate((a, b) => a + ", " + b);
                // The request object is always serialized to JSON. isjson changes only the Accept
                // and Content-Type headers.
                jsonData = JSONHelper.JsonSerializer<RequestMessage>(requestmessage);
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(SMSServiceURL);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentLength = 0;
                // The timeout is in milliseconds: 600000 ms is ten minutes for the request and
                // response.
                httpWebRequest.Timeout = 600000;
                if (isjson)
                {
                    httpWebRequest.Accept = "application/json; charset=UTF-8";
                    httpWebRequest.ContentType = "application/json; charset=UTF-8";
                }
                else
                {
                    httpWebRequest.Accept = "application/xml; charset=UTF-8";
                    httpWebRequest.ContentType = "application/xml; charset=UTF-8";
                }
                // ContentLength is set to the UTF-8 byte count before the stream is opened, as
                // HttpWebRequest requires for a buffered body.
                if (!string.IsNullOrEmpty(jsonData))
                {
                    byte[] bytes = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(jsonData);
                    httpWebRequest.ContentLength = bytes.Length;
                    using (Stream stream = httpWebRequest.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }


                // GetResponse itself throws WebException for error statuses such as 4xx and 5xx.
                // That is caught below.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    // Any other non-200 status that reaches here, for example 202, is turned into
                    // an ApplicationException.
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    {
                        throw new ApplicationException(string.Format("Request failed. Received HTTP {0}", httpWebResponse.StatusCode));
                    }
                    // Read the response.
                     using (Stream stream = httpWebResponse.GetResponseStream()) {
                        if (stream != null) {                        
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                responsedata = reader.ReadToEnd();                                
                            }
                        }
                    }
                }


                // The reply body is parsed as JSON into URL messages and per-number statuses that
                // SendReportSMS examines.
                responsemessages = JSONHelper.JsonDeserialize<ResonseMessages>(responsedata);
                if (enablelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (WebException ex)
            {               
                // A failed HTTP call is logged with its parameters and then rethrown.
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "body:" + body + Environment.NewLine +                        
                        "userid:" + userid + Environment.NewLine +
                        "fileurl:" + fileurl + Environment.NewLine +
                        "isjson:" + isjson.ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;

            }
            return responsemessages;
        }

        /// <summary>
        /// Sends the report or service-order SMS for a response line. Config, authorization and
        /// customer lists are loaded when the caller passes none, and the notification list is
        /// always reloaded. Numbers come from the first notification entry plus authorized customer
        /// numbers, with the country code added where needed. Service errors are turned into an
        /// exception that is logged and recorded, not rethrown, so failure shows only as a false
        /// return.
        /// </summary>
        public bool SendReportSMS(string accesstoken, string dealercode, string responselinesid, UserInfo user, string filename, List<string> companylist, ApplicationConfig appconfig = null, List<Notification> notificationlist = null, List<NotificationAuthorization> notificationConsumerlist = null, List<Notification> customermail = null, string errormessage = "")
        {
            ResonseMessages response = new ResonseMessages();
            bool senddata = false; DataSet template = null;
            Dictionary<string, string> base64keyvalues = null;
            DataRow templaterow = null;
            List<string> toNumbers = new List<string>();
            List<string> ccNumbers = new List<string>();
            List<string> custNumbers = new List<string>();
            string templatename = string.Empty;
            string templatebody = string.Empty;
            string countrycode = string.Empty;
            bool customerhasnourl = false;
            bool consumerhassms = false;
            string formmasterid = string.Empty;
            string Servicecenter = string.Empty;
            string fileurl = string.Empty;
            int NoActivityDefined = 0;
            bool notificationwithoutdealer = false;
            Template.Data.Template template1 = new Template.Data.Template();
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;
            try
            {
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(user.UserId.ToString());
                if (enablelog)
                {
                    methodparams = "Parameters - " + "accesstoken:" + accesstoken + Environment.NewLine +
                        "userid:" + user.UserId.ToString() + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "filename:" + filename + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }

                // SendReportMail passes its already-loaded config; direct callers get it loaded
                // here.
                if (appconfig == null)
                {
                    appconfig = appconfiguration.GetApplicationConfiguration(user.UserId.ToString(), dealercode);
                }

                // template is always null at this point, so the filled template is fetched on
                // every call.
                if (template == null)
                {
                    template = template1.GetFilledTemplate(responselinesid, "", companylist, user.UserName, dealercode, user.UserId.ToString());
                }

                if (template != null && template.Tables.Count > 0 && template.Tables[0].Rows.Count > 0)
                {
                    templaterow = template.Tables[0].Rows[0];
                    formmasterid = templaterow["FormMasterID"].ToString().Trim();
                    Servicecenter = templaterow["ServiceCenter"].ToString().Trim();
                }

                // The customer filter comes straight from companylist[0].
                string customer = companylist[0].ToString();
                string serviceCenterFilter = string.Empty;
                if (Servicecenter != null && Servicecenter.ToString().Trim() != "")
                {
                    serviceCenterFilter = Servicecenter;
                }
                else
                {
                    serviceCenterFilter = user.ServiceCenterCode;
                }
                // The notification list is rebuilt here even when one was passed in, using the
                // same activity filter and blank-entry rule as the mail methods.
                notificationlist = appconfiguration.GetNotificationInfo(dealercode, customer, "0", serviceCenterFilter);
                if (notificationlist != null && notificationlist.Count > 0)
                {
                    List<Notification> tempnotificationrecipient = new List<Notification>();
                    foreach (Notification recipient in notificationlist)
                    {
                        if (recipient.EmailAddressCC != null && recipient.EmailAddressCC.Trim() == "" && recipient.EmailAddressTo != null && recipient.EmailAddressTo.Trim() == "" && recipient.SMSNumber != null && recipient.SMSNumber.Trim() == "")
                        {
                            NoActivityDefined++;
                        }

                        if ((recipient.Activity == formmasterid))
                        {
                            tempnotificationrecipient.Add(recipient);
                        }
                    }
                    if (NoActivityDefined == notificationlist.Count)
                    {
                        notificationwithoutdealer = true;
                    }
                    notificationlist = new List<Notification>();
                    notificationlist = tempnotificationrecipient;
                }

                if ((notificationlist == null || notificationlist.Count <= 0) || notificationwithoutdealer)
                {
                    // The dealer-level fallback. Unlike the mail methods, this call also passes
                    // the user id.
                    notificationlist = appconfiguration.GetNotificationInfo(dealercode, "0", formmasterid, "0", user.UserId.ToString());
                }
                // add the authorization for consumer
                if (notificationConsumerlist == null)
                {
                    // A list passed from SendReportMail is reused. It is fetched only when the
                    // caller had none.
                    notificationConsumerlist = GetNotificationAuthorization(dealercode, user.UserId.ToString(), "", formmasterid);
                }
                if (notificationConsumerlist != null && notificationConsumerlist.Count > 0)
                {
                    foreach (NotificationAuthorization consumer in notificationConsumerlist)
                    {
                        // Only the "Customer" authorization matters for SMS. Its SMS flag decides
                        // below whether the customer's numbers are added.
                        if (consumer.AuthorizedPerson == "Customer")
                        {
                            customerhasnourl = consumer.IsAllowToGetMail;
                            consumerhassms = consumer.IsAllowToGetSMS;
                        }
                    }
                }
                // Only the first entry's SMS text and country code are used. Numbers may be
                // separated by ';' or ','.
                if (notificationlist != null && notificationlist.Count > 0)
                {
                    if (notificationlist[0].SMSNumber != "")
                    {
                        toNumbers = new List<string>((notificationlist[0].SMSNumber.Replace(';', ',').Split(new char[] { ',' })));
                    }
                    countrycode = notificationlist[0].CountryCode;
                }
                string backupmsgusr = string.Empty;
                // An empty file name means a service-order message. SO_Message is used when the
                // row has a real order number, where "undefined" counts as none; otherwise
                // SO_Error.
                if (filename == "")
                {
                    // templaterow is read here even when the template had no row.
                    if (templaterow["ServiceOrderNo"] != null && templaterow["ServiceOrderNo"].ToString().Trim() != "" && templaterow["ServiceOrderNo"].ToString().Trim() != "undefined")
                    {
                        templatename = "SO_Message";
                        if (errormessage != "" && errormessage != null)
                        {
                            backupmsgusr = errormessage;
                        }
                    }
                    else
                    {
                        // The incoming error message is not kept as a backup in this case, but it
                        // still fills <%ErrorMsg%> below.
                        templatename = "SO_Error";
                    }
                }
                else
                {
                    // With a file name, the message template follows the activity, as with the
                    // mail templates. A form matching none of them leaves templatename empty.
                    if (formmasterid == appconfig.Activity["INSPECTIONIN"].Trim() || formmasterid == appconfig.Activity["INSPECTIONOUT"].Trim())
                    {
                        templatename = "Inspection_Message";
                    }
                    else if (formmasterid == appconfig.Activity["CHECKIN"].Trim())
                    {
                        templatename = "Receiving_Message";
                    }
                    else if (formmasterid == appconfig.Activity["CHECKOUT"].Trim())
                    {
                        templatename = "Shipping_Message";
                    }
                }

                // Customer numbers are added only for report messages, never for service-order
                // messages, and only when the customer's SMS authorization is on.
                if (consumerhassms && templatename != "SO_Message" && templatename != "SO_Error")
                {
                    if (customermail == null)
                    {
                        customermail = GetCustomerinfo(dealercode, companylist, template.Tables[0].Rows[0]["Customer"].ToString().Trim(), user.UserId.ToString());
                    }
                    if (customermail != null && customermail.Count > 0 && customermail[0].SMSNumber != null && customermail[0].SMSNumber != "")
                    {
                        custNumbers = new List<string>((customermail[0].SMSNumber.Replace(';', ',').Split(new char[] { ',' })));
                    }
                    // Customer numbers are appended after the notification numbers, so one SMS
                    // request covers both.
                    toNumbers.AddRange(custNumbers);
                }
                //Phonenumber Validation and Concat
                foreach (string val in toNumbers)
                {
                    // Numbers starting with "+" and empty entries are passed as they are. Other
                    // numbers get the country code in front unless they already start with it.
                    // With code "91", "9876543210" becomes "919876543210", while "919876543210" is
                    // unchanged.
                    if (countrycode != null && countrycode != "" && val.Length > 0 && val.Substring(0, 1) != "+")
                    {
                        int lengthofccode = countrycode.Length;
                        // The prefix check takes as many leading characters as the country code
                        // has.
                        string Checkcode = val.Substring(0, lengthofccode);
                        if (!(countrycode.Substring(0, lengthofccode) == Checkcode))
                        {
                            ccNumbers.Add(countrycode + val);
                        }
                        else
                        {
                            ccNumbers.Add(val);
                        }
                    }
                    else
                    {
                        ccNumbers.Add(val);
                    }
                }
                // Only the body (index 1) of the SMS template is used; the subject part is
                // ignored.
                templatebody = getTemplateBody(templatename, dealercode, "SMS", user.UserId.ToString())[1];
                // Fills the message from the template row, the user's names and service center,
                // the response JSON lookups (HTML mode), the error text and the response line id.
                // The same full name fills both the user-name placeholders.
                templatebody = templatebody.Replace("<%UnitNo%>", templaterow["UnitNo"].ToString().Trim()).Replace("<%SerialNo%>", templaterow["SerialNo"].ToString().Trim()).Replace("<%Model%>", templaterow["Model"].ToString().Trim()).Replace("<%ServiceCenterName%>", user.ServiceCenter).Replace("<%UserFullName%>", user.FirstName + " " + user.LastName).Replace("<%ModifiedBy%>", templaterow["ModifiedBy"].ToString().Trim()).Replace("<%Manufacturer%>", GetValueByDatasource(templaterow["ResponseText"].ToString().Trim(), "manufacturer", "HTML", user.UserId.ToString())).Replace("<%Purpose%>", GetValueByDatasource(templaterow["ResponseText"].ToString().Trim(), "purpose", "HTML", user.UserId.ToString())).Replace("<%BaseUnitNo%>", templaterow["BaseUnitNo"].ToString().Trim()).Replace("<%ServiceOrderNumber%>", templaterow["ServiceOrderNo"].ToString().Trim()).Replace("<%RFIDTagNo%>", GetValueByDatasource(templaterow["ResponseText"].ToString().Trim(), "rfidnumber", "HTML", user.UserId.ToString())).Replace("<%UnitDescription%>", GetValueByDatasource(templaterow["ResponseText"].ToString().Trim(), "unitdesc", "HTML", user.UserId.ToString())).Replace("<%UserName%>", (user.FirstName + " " + user.LastName)).Replace("<%ErrorMsg%>", errormessage).Replace("<%ActivityID%>", responselinesid);

                // Joins serial, unit and description with "-", skipping empty parts. Serial S1,
                // unit U1 and description D give "-S1-U1-D". With no serial, unit U1 and
                // description D give "U1-D".
                string SerialUnitDesc = "";
                string UnitDesc = GetValueByDatasource(templaterow["ResponseText"].ToString().Trim(), "unitdesc", "HTML", user.UserId.ToString());

                if (templaterow["SerialNo"] != null && templaterow["SerialNo"].ToString().Trim() != "")
                {
                    SerialUnitDesc = SerialUnitDesc + "-" + templaterow["SerialNo"].ToString().Trim();
                }
                if (templaterow["UnitNo"] != null && templaterow["UnitNo"].ToString().Trim() != "")
                {
                    if (SerialUnitDesc != "")
                    {
                        SerialUnitDesc = SerialUnitDesc + "-" + templaterow["UnitNo"].ToString().Trim();
                    }
                    else
                    {
                        SerialUnitDesc = templaterow["UnitNo"].ToString().Trim();
                    }
                }
                if (UnitDesc != null && UnitDesc != "")
                {
                    if (SerialUnitDesc != "")
                    {
                        SerialUnitDesc = SerialUnitDesc + "-" + UnitDesc;
                    }
                    else
                    {
                        SerialUnitDesc = UnitDesc;
                    }
                }
                if (SerialUnitDesc != null && SerialUnitDesc != "")
                {
                    // The combined placeholder is left unreplaced when serial, unit and
                    // description are all empty.
                    templatebody = templatebody.Replace("<%SerialNo-UnitNo-UnitDescription%>", SerialUnitDesc);
                }

                // For service-order messages with an error text, the text is also appended at the
                // end as " with Message …".
                if (backupmsgusr != "")
                {
                    templatebody = templatebody + " with Message " + backupmsgusr;
                }
                // Report messages resolve their file to a link, keeping the last value returned,
                // and pass it with the SMS. Service-order messages send no URL.
                if (filename != null && filename != "")
                {
                    if (dochandler == null)
                    {
                        dochandler = new DocumentHandler();
                    }
                    if (appconfig.IsIDMEnabled.Trim().ToLower() == "true")
                    {
                        base64keyvalues = dochandler.IDMsearch(accesstoken, dealercode, responselinesid, template, user.UserName, filename, "filename", companylist);
                    }
                    else
                    {
                        base64keyvalues = dochandler.BHLpathTolink(accesstoken, dealercode, responselinesid, template, user.UserName, filename, "filename", companylist);
                    }
                    if (base64keyvalues != null && base64keyvalues.Count > 0)
                    {
                        foreach (var file in base64keyvalues)
                        {
                            fileurl = file.Value;
                        }
                    }
                    // No request is made when no numbers survived. The pre-made empty response
                    // then goes through the checks below.
                    if (ccNumbers != null && ccNumbers.Count > 0)
                    {
                        response = this.SendSMS(ccNumbers, templatebody, fileurl, true, user.UserId.ToString());
                    }

                }
                else
                {
                    if (ccNumbers != null && ccNumbers.Count > 0)
                    {
                        response = this.SendSMS(ccNumbers, templatebody, "", true, user.UserId.ToString());
                    }
                }

                // errormessage already holds the caller's text. Service URL problems and each
                // non-empty per-number message are added to it.
                if (response != null)
                {
                    if (!(response.URLMESSAGES == "" || response.URLMESSAGES == null))
                    {
                        // A report URL message from the service is prefixed "ReportURLError: " and
                        // replaces the earlier text.
                        errormessage = "ReportURLError: " + response.URLMESSAGES.ToString();
                    }

                    if (response.messageStatus.Count > 0)
                    {
                        foreach (MessageStatus ResponseMessage in response.messageStatus)
                        {
                            if (ResponseMessage.message != "")
                            {
                                errormessage = errormessage + " PhoneNumber:+" + ResponseMessage + " " + ResponseMessage.message;
                            }
                        }
                    }



                    // Any collected error text becomes an exception with Source "SMSService". It
                    // goes to this method's own catch instead of returning normally.
                    if (errormessage != "")
                    {
                        System.Exception ex = new System.Exception(errormessage);
                        ex.Source = "SMSService";
                        throw ex;
                    }
                    // true is returned only when a response was checked and no error text was
                    // collected.
                    senddata = true;
                }


                if (enablelog)
                {
                    LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                // Failures are logged and also saved through ExceptionManager together with the
                // current WCF request message and User-Agent header. They are not rethrown, so
                // callers, including SendReportMail's finally, continue.
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "accesstoken:" + accesstoken + Environment.NewLine +
                        "userid:" + user.UserId.ToString() + Environment.NewLine +
                        "dealercode:" + dealercode + Environment.NewLine +
                        "filename:" + filename + Environment.NewLine +
                        "responselinesid:" + responselinesid + Environment.NewLine +
                        "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(user.UserId.ToString(), methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                ExceptionManager exceptionmanager = new ExceptionManager();
                exceptionmanager.AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), null,
                    ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty);
            }
            // false here means either nothing was sent or a failure was recorded in the catch.
            return senddata;
        }

        /// <summary>
        /// Reads the template row for a code, dealer and body type (callers use "HTML", "TEXT" or
        /// "SMS"). Returns [Subject, Body] from the first row, or an empty list when nothing
        /// matches, so callers that index it need the template to exist.
        /// </summary>
        public List<string> getTemplateBody(string bodycode, string dealercode, string Bodytype, string username)
        {
            List<string> messagebody = new List<string>();
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;
            try
            {
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (enablelog)
                {
                    methodparams = "Parameters - " + "bodycode:" + bodycode + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "Bodytype:" + Bodytype + Environment.NewLine +
                         "username:" + username + Environment.NewLine;
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }
                if (mailtemplate == null)
                {
                    mailtemplate = new EmailTemplate();
                }

                // The username argument is forwarded to the data layer as well as used for
                // tracing.
                DataSet emailTemplateinfo = mailtemplate.GetTemplate(bodycode, dealercode, Bodytype,username);
                if (emailTemplateinfo != null && emailTemplateinfo.Tables.Count > 0 && emailTemplateinfo.Tables[0].Rows.Count > 0)
                {
                    messagebody.Add(emailTemplateinfo.Tables[0].Rows[0]["Subject"].ToString());
                    messagebody.Add(emailTemplateinfo.Tables[0].Rows[0]["Body"].ToString());
                }
                if (enablelog)
                {
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "bodycode:" + bodycode + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "Bodytype:" + Bodytype + Environment.NewLine +
                         "companylist:" + username + Environment.NewLine;
                }
                LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return messagebody;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Finds a user's dealer code from username and e-mail. Returns an empty string when the
        /// lookup gives no table.
        /// </summary>
        private string GetDealerCode(string username, string emailid)
        {
            string dealercode = string.Empty;
            DataSet dealer = null;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            string CCParam = string.Empty;
            try
            {
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (enablelog)
                {
                    methodparams = "Parameters - " + "username:" + username + Environment.NewLine +
                            "emailid:" + emailid + Environment.NewLine;
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }
                if (mailtemplate == null)
                {
                    mailtemplate = new EmailTemplate();
                }
                // Only the first row's DealerCode is used when several rows match.
                dealer = mailtemplate.GetDealerCode(username, emailid);
                if (dealer != null && dealer.Tables.Count > 0)
                {
                    dealercode = dealer.Tables[0].Rows[0]["DealerCode"].ToString();
                }
                if (enablelog)
                {
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "username:" + username + Environment.NewLine +
                            "emailid:" + emailid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return dealercode;
        }

        private List<string> GetRecipients(string username, string servicecenter, string mailto, string dealercode, List<string> companylist)
        {
            List<string> recipient = null;
            string CCParam = string.Empty;
            DataSet emailrecipient = null;
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            try
            {
                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(username);
                if (enablelog)
                {
                    methodparams = "Parameters - " + "username:" + username + Environment.NewLine +
                         "servicecenter:" + servicecenter + Environment.NewLine +
                         "mailto:" + mailto + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }
                if (mailtemplate == null)
                {
                    mailtemplate = new EmailTemplate();
                }

                if (mailto.Trim() != string.Empty)
                {
                    recipient = new List<string>((mailto.Replace(';', ',').Split(new char[] { ',' })));
                }

                emailrecipient = mailtemplate.GetRecipients(servicecenter, companylist, username);
                if (emailrecipient != null && emailrecipient.Tables.Count > 0 && emailrecipient.Tables[0].Rows.Count > 0)
                {
                    if (recipient == null)
                    {
                        recipient = new List<string>();
                    }
                    for (int i = 0; i < emailrecipient.Tables[0].Rows.Count; i++)
                    {
                        if (Helper.ValidateEmail(emailrecipient.Tables[0].Rows[i]["Email"].ToString()))
                        {
                            recipient.Add(emailrecipient.Tables[0].Rows[i]["Email"].ToString().Trim());
                        }
                    }
                }
                if (enablelog)
                {
                    LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "username:" + username + Environment.NewLine +
                         "servicecenter:" + servicecenter + Environment.NewLine +
                         "mailto:" + mailto + Environment.NewLine +
                         "dealercode:" + dealercode + Environment.NewLine +
                         "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(username, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }
            return recipient;
        }

        /// <summary>
        /// Reads the answer for one field out of a response's JSON. A field matches when its
        /// lowercased DataSource equals datasource, or, for question fields, when its lowercased
        /// question text does; datasource must therefore arrive lowercase. Textbox, dropdown,
        /// attachment-list and question fields each yield their value differently. Yes/no answers
        /// are translated and, in HTML mode, can be wrapped in red. Returns an empty string when
        /// nothing matches.
        /// </summary>
        private string GetValueByDatasource(string responsetext, string datasource, string texttype, string userid)
        {
            string methodname = className + MethodBase.GetCurrentMethod().Name;
            string methodparams = string.Empty;
            // The untranslated name is kept so the fuel rule below can still recognise "lbl_fuel"
            // after datasource has been replaced by its translation.
            string methodparams1=datasource;
            Template.Data.Template template = new Template.Data.Template();
            // Names starting with "lbl_" and longer than four characters are swapped for their
            // translation before matching. For example "lbl_damage" is matched against the
            // translated caption, while plain names such as "purpose" are used as given.
            if (datasource != null && datasource.ToString().Length > 4 && datasource.ToString().Substring(0, 4) == "lbl_")
            {
                datasource = template.GetTranslation("", datasource);
            }
            string returnval = string.Empty;
            TemplateInfo TaskDetails = null;
            try
            {

                bool enablelog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enablelog)
                {
                    methodparams = "Parameters - " + "responsetext:" + responsetext + Environment.NewLine + 
                        "userid:" + userid + Environment.NewLine +
                        "datasource:" + datasource + Environment.NewLine +
                        "texttype:" + texttype + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, methodparams, "", "", "");
                }                
                // The whole ResponseText is parsed on every call. Callers that look up many fields
                // parse it once per lookup.
                TaskDetails = JSONHelper.JsonDeserialize<TemplateInfo>(responsetext);
                foreach (SectionInfo Section in TaskDetails.SectionInfo)
                {
                    foreach (FieldInfo Field in Section.FieldInfo)
                    {
                        // Attachment-list selections are stored as JSON text. They are parsed into
                        // a typed unit list on the field before the search.
                        if (Field.UDSelectedOption != null)
                        {
                            Field.UDSelectedOptionValue = JSONHelper.JsonDeserialize<List<ConfigurationInfo>>(Field.UDSelectedOption.ToString());
                        }
                    }
                    if (TaskDetails != null)
                    {
                        // All sections are searched, and a later match overwrites an earlier one.
                        // break only leaves the current section's field loop.
                        foreach (SectionInfo HeaderSection in TaskDetails.SectionInfo)
                        {
                            if (HeaderSection.FieldInfo != null)
                            {
                                foreach (FieldInfo HeaderField in HeaderSection.FieldInfo)
                                {
                                    string mandate = HeaderField.ValidationType;
                                    if (HeaderField.DataSource != null)
                                    {
                                        if (HeaderField.DataSource.ToLower().Trim() == datasource)
                                        {
                                            // A textbox yields its first selected option when that
                                            // is non-empty. The search of this section stops
                                            // either way.
                                            if (HeaderField.FieldType.ToLower().Trim() == "textbox")
                                            {
                                                if (HeaderField.SelectedOption[0] != "")
                                                {
                                                    returnval = HeaderField.SelectedOption[0];
                                                }
                                                break;
                                            }
                                            else if (HeaderField.FieldType.ToLower().Trim() == "dropdown")
                                            {

                                                if (HeaderField.SelectedOption != null)
                                                {
                                                    // A dropdown yields the display text of the option
                                                    // whose key equals the first selected key. It stops
                                                    // this section's search only when a selection
                                                    // exists.
                                                    var options = from gr in HeaderField.Options.AsEnumerable() where gr.Key == HeaderField.SelectedOption[0].ToString() select new { gr.Value };
                                                    if (options != null && options.Any() && options.ToList()[0].Value != "")
                                                    {
                                                        returnval = options.ToList()[0].Value;
                                                    }
                                                    break;
                                                }

                                            }
                                            else if (HeaderField.FieldType.ToLower().Trim() == "attachmentlist" && HeaderField.UDSelectedOption != null)
                                            {
                                                // An attachment-list field yields its raw JSON
                                                // selection. That is what the "unit/configuration"
                                                // callers parse into units.
                                                returnval = HeaderField.UDSelectedOption;
                                                break;
                                            }
                                        }
                                    }
                                    else if (HeaderField.FieldType != null && HeaderField.FieldType.ToLower().Trim() == "question")
                                    {
                                        // Question fields have no DataSource. They are matched by
                                        // question text, and only when an answer has been
                                        // selected.
                                        if (HeaderField.SelectedOption != null && HeaderField.SelectedOption[0] != null)
                                        {
                                            if (HeaderField.QuestionText.Trim().ToLower() == datasource)
                                            {
                                                // The answer text whose key equals the selected key
                                                // becomes the value.
                                                var data = from x in HeaderField.AnswerText.AsEnumerable() where x.Key == HeaderField.SelectedOption[0].ToString() select new { x };
                                                if (data.ToList().Count > 0)
                                                {
                                                    returnval = data.ToList()[0].x.Value;
                                                }

                                                // For fuel, the result is forced to yes/no. A
                                                // selected key listed in MandateCommentOn gives
                                                // "lbl_no", any other key gives "lbl_yes", and the
                                                // local rule becomes MarkRedWhenNo.
                                                if (methodparams1 == "lbl_fuel")
                                                {
                                                    mandate = "MarkRedWhenNo";
                                                    if (HeaderField.MandateCommentOn != null)
                                                    {
                                                        if (HeaderField.MandateCommentOn.Contains(data.ToList()[0].x.Key))
                                                        {
                                                            returnval = "lbl_no";
                                                        }
                                                        else
                                                        {
                                                            returnval = "lbl_yes";
                                                        }
                                                    }
                                                }

                                                // Values that are label keys, such as the fuel
                                                // yes/no above, are replaced by their translated
                                                // text.
                                                if (returnval != null && returnval.ToString().Length > 4 && returnval.ToString().Substring(0, 4) == "lbl_")
                                                {
                                                    returnval = template.GetTranslation("", returnval);
                                                }
                                            }
                                            string yes = "yes";
                                            string no = "no";
                                            // Translated yes/no texts are compared
                                            // case-insensitively with the value to decide whether
                                            // red highlighting applies.
                                            yes = template.GetTranslation("", "lbl_yes");
                                            no = template.GetTranslation("", "lbl_no");
                                            if (returnval != null)
                                            {
                                                if (yes != null && returnval.ToLower() == yes.ToLower() || no != null && returnval.ToLower() == no.ToLower())
                                                {
                                                    // Highlighting applies only when the field has a
                                                    // validation type, and only in HTML mode.
                                                    // MarkRedWhenNo colours a "no" answer red,
                                                    // MarkRedWhenYes a "yes" answer; TEXT and SMS
                                                    // callers always get the plain word.
                                                    if (HeaderField.ValidationType != null && HeaderField.ValidationType != "")
                                                    {
                                                        
                                                        if (mandate.ToString().ToLower() == "markredwhenno" && returnval.ToLower() == no.ToLower() && texttype == "HTML")
                                                        {
                                                            returnval = "<font color='red' >" + returnval + "</font>";
                                                        }
                                                        if (mandate.ToString().ToLower() == "markredwhenyes" && returnval.ToLower() == yes.ToLower() && texttype == "HTML")
                                                        {
                                                            returnval = "<font color='red' >" + returnval + "</font>";
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (enablelog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (System.Exception ex)
            {
                if (methodparams == string.Empty)
                {
                    methodparams = "Parameters - " + "responsetext:" + responsetext + Environment.NewLine + 
                        "userid:" + userid + Environment.NewLine +
                        "datasource:" + datasource + Environment.NewLine +
                        "texttype:" + texttype + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, methodparams, "", ex.Message, ex.StackTrace);
                throw;
            }
            // Holds the last match found across all sections, or an empty string.
            return returnval;
        }

        /// <summary>
        /// Reports whether the file cannot be opened for exclusive reading right now. SendEmail
        /// uses it to wait for files still being written before attaching them.
        /// </summary>
        private bool IsFileLocked(string path)
{
    FileInfo file = new FileInfo(path);

    try
    {
        // FileShare.None fails when any other handle is open on the file. The stream is closed
        // immediately, so the check itself holds no lock.
        using (FileStream file1 = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
        {
            file1.Close();
        }
    }
    catch (IOException)
    {
        // Any IOException counts as locked. FileNotFoundException derives from IOException, so a
        // missing file also returns true, and SendEmail then waits about ten seconds and leaves it
        // out.
        return true;
    }
    return false;
}

        #endregion

    }
}
