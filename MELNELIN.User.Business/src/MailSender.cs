using System;
using System.Data;
using System.Net;
using System.Net.Mail;
using MELNELIN.eSales.Entities;
using MELNELIN.User.Data;
using MELNELIN.ExceptionHandler.Business;
namespace MELNELIN.User.Business
{
    public class MailSender
    {
        /// <summary>
        /// SendMail method to send the mail by the mentioned port number with ssl/tls security
        /// </summary>
        /// <param name="SMTPserver"></param>
        /// <param name="fromMailAddress"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="toMailAddress"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns>bool</returns>
        public static bool SendMail(string SMTPserver, string fromMailAddress, string username, string password, string toMailAddress, string subject, string body)
        {
            bool isMailsent = false;
            try
            {
                SmtpClient smtp = new SmtpClient(SMTPserver);
                smtp.Credentials = new NetworkCredential(username, password);

                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(fromMailAddress);
                mail.To.Add(new MailAddress(toMailAddress));
                mail.Body = body;
                mail.Subject = subject;
                mail.IsBodyHtml = true;

                if (System.Configuration.ConfigurationManager.AppSettings["SMTPPort"] != null && System.Configuration.ConfigurationManager.AppSettings["SMTPPort"] != string.Empty)
                {
                    smtp.Port = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["SMTPPort"]);
                }

                smtp.EnableSsl = System.Configuration.ConfigurationManager.AppSettings["IsSSL"] != null && Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsSSL"]);

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                smtp.Send(mail);
                isMailsent = true;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    new ExceptionManager().SaveException(ex.InnerException, "", "", 0);
                }
                else
                {

                    new ExceptionManager().SaveException(ex, "", "", 0);
                }
                isMailsent = false;
                throw;
            }
            return isMailsent;
        }

        /// <summary>
        /// Get Email template based on the mail template code
        /// </summary>
        /// <param name="code"></param>
        /// <returns>EmailTemplate</returns>
        public EmailTemplate GetEmailTemplate(string code)
        {
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodEntry("GetEmailTemplate_MailSender");
            EmailTemplate template = new EmailTemplate();
            try
            {
                DataSet ds = new Data.User().GetEmailTemplate(code);
                if (ds != null && ds.Tables != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    template.Subject = ds.Tables[0].Rows[0]["Subject"].ToString();
                    template.Body = ds.Tables[0].Rows[0]["Body"].ToString();
                }
            }
            catch (Exception ex)
            {
                eInfra.DiagnosticsSetup.TraceUtils.TraceError(ex.Message);
            }
            eInfra.DiagnosticsSetup.TraceUtils.TraceMethodExit("GetEmailTemplate_MailSender");
            return template;
        }
    }
}
