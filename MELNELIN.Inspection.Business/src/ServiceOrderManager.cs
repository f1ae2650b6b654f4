/*
 * Creates a service order for an inspection response through the ZensaTra ServiceOrder call, reads
 * back its status from the inspection data layer, and reports failures by e-mail and in the
 * returned object rather than by throwing. GenerateServiceOrder loads the dealer's application
 * configuration and fetches the filled template for the response. It then asks
 * GetValueByDatasource to read a service center from the template JSON, and that value takes
 * precedence over the one passed in. CheckIfServiceOrderExists is a separate lookup of an existing
 * order for a unit. Both public methods use the inspection data object held in a field:
 * GenerateServiceOrder replaces it with a fresh one whenever an order number comes back, while
 * CheckIfServiceOrderExists creates one only if none exists. Every method writes start and end
 * trace entries only when tracing is on for the user, and writes exception entries regardless.
 */
namespace MELNELIN.Inspection.Business
{
    using MELNELIN.Application.Business;
    using MELNELIN.Equipment.Data;
    using MELNELIN.eInspection.ZensaTra;
    using MELNELIN.eInspection.Entities;
    using MELNELIN.eInspection.Utilities;
    using MELNELIN.Email.Business;
    using MELNELIN.Inspection.Data;
    using MELNELIN.Template.Data;
    using MELNELIN.User.Data;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    using System.Reflection;

    public class ServiceOrderManager
    {
        /// <summary>
        /// Shared data-layer object; GenerateServiceOrder overwrites it after a successful
        /// creation, and CheckIfServiceOrderExists reuses whatever is there.
        /// </summary>
        private MELNELIN.Inspection.Data.Inspection inspection;
        /// <summary>
        /// Prefixed to each method name to form the log label, with no separator, e.g.
        /// "ServiceOrderManagerGenerateServiceOrder".
        /// </summary>
        private static string className = "ServiceOrderManager";
        /// <summary>
        /// Created on first use in GenerateServiceOrder and kept for later calls on the same
        /// instance; the catch block there reads it again to load mail settings.
        /// </summary>
        private ApplicationConfiguration applicationconfiguration;

        /// <summary>
        /// Method to generate and save the service order info to DB
        /// </summary>
        /// <param name="responselinesid">The response lines id.</param>
        /// <param name="unitno">The unit no.</param>
        /// <param name="username">The user name.</param>
        /// <param name="serialno">The serial no.</param>
        /// <param name="servicecenter">The service center.</param>
        /// <param name="modelcode">The model code.</param>
        /// <param name="dealercode">The dealer code.</param>
        /// <param name="currentcompany">The current company.</param>
        /// <param name="userid">The user id.</param>
        /// <param name="user">The user.</param>
        /// <returns>
        /// The value of service order number
        /// </returns>
        public ServiceOrderDetails GenerateServiceOrder(string responselinesid, string unitno, string username, string serialno, string servicecenter, string modelcode, string dealercode, string currentcompany, string userid, UserInfo user = null)
        {
            // Returns null when the current company is not in the configured list, or whatever
            // CreateServiceOrder returns on success, including null. When a step in the main path
            // throws, it returns a details object whose ServiceorderMessage holds the exception
            // message. Such exceptions are logged, turned into an SO_Error e-mail and not
            // rethrown.
            string exceptionMessage = string.Empty;
            MELNELIN.eInspection.ZensaTra.ServiceOrder serviceorderCYRANIA;
            ServiceOrderDetails serviceorderdetails = null;
            string chargeablejobcodeid = string.Empty;
            string nonchargeablejobcodeid = string.Empty;
            DataSet dsFilledTemplate = null;
            Template templateData = null;
            // Holds only the current company; it is passed to the template, SMS and e-mail calls,
            // and its first entry is read again in the catch block.
            List<string> companylist = new List<string>();
            companylist.Add(currentcompany);
            string headerservicecenter = string.Empty;
            EmailManager emailManager = null;
            ApplicationConfig appConfig = new ApplicationConfig();
            List<Notification> notificationInfo = new List<Notification>();
            List<NotificationAuthorization> authInfo = new List<NotificationAuthorization>();
            string errormsg = "";

            string uiText = className + MethodBase.GetCurrentMethod().Name;
            string uiQuery = string.Empty;
            string exceptionQuery = string.Empty;

            try
            {
                // Start and end entries need both the global switch and this user being selected
                // for tracing; the exception entry in the catch block is written either way.
                bool blnconfigenable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (blnconfigenable)
                {
                    // The parameter text is kept in uiQuery so the catch block can reuse it; when
                    // tracing is off it stays empty and is built there instead.
                    uiQuery = "Parameters - " + nameof(responselinesid) + ":" + responselinesid + Environment.NewLine + nameof(userid) + ":" + userid + Environment.NewLine + nameof(username) + ":" + username + Environment.NewLine + nameof(unitno) + ":" + unitno + Environment.NewLine + nameof(serialno) + ":" + serialno + Environment.NewLine + nameof(servicecenter) + ":" + servicecenter + Environment.NewLine + nameof(modelcode) + ":" + modelcode + Environment.NewLine + nameof(dealercode) + ":" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_START, uiQuery, string.Empty, string.Empty, string.Empty);
                }

                if (this.applicationconfiguration == null)
                {
                    applicationconfiguration = new ApplicationConfiguration();
                }

                // Configuration is loaded per user and dealer; it supplies the company list, the
                // job code maps and the SMS switch.
                appConfig = applicationconfiguration.GetApplicationConfiguration(userid, dealercode);

                // This is a substring test on the trimmed list text, e.g. a list "C1,C2" with
                // current company "C1" passes; when it fails nothing is created and the method
                // returns null.
                if (appConfig.CompanyList.Trim().Contains(currentcompany))
                {
                    serviceorderCYRANIA = new MELNELIN.eInspection.ZensaTra.ServiceOrder();
                    // Job codes are looked up under keys suffixed with the company, e.g.
                    // "ChargeableJobCodeID_C1", and a missing key gives an empty string. An empty
                    // chargeable code is still passed on, but an empty non-chargeable code stops
                    // creation below.
                    chargeablejobcodeid = appConfig.ChargeableJobCodeID.ContainsKey("ChargeableJobCodeID_" + currentcompany) ? appConfig.ChargeableJobCodeID["ChargeableJobCodeID_" + currentcompany] : string.Empty;
                    nonchargeablejobcodeid = appConfig.NonChargeableJobCodeID.ContainsKey("NonChargeableJobCodeID_" + currentcompany) ? appConfig.NonChargeableJobCodeID["NonChargeableJobCodeID_" + currentcompany] : string.Empty;

                    if (templateData == null)
                    {
                        templateData = new Template();
                    }

                    // The template is fetched for this response line with the single-company list,
                    // and only the first row's ResponseText JSON is examined.
                    dsFilledTemplate = templateData.GetFilledTemplate(responselinesid, string.Empty, companylist, username, dealercode, userid, string.Empty);
                    if (dsFilledTemplate != null && dsFilledTemplate.Tables.Count > 0 && dsFilledTemplate.Tables[0].Rows.Count > 0)
                    {
                        DataRow drtemplate = dsFilledTemplate.Tables[0].Rows[0];
                        // An empty result means no field supplied a service center, so the passed
                        // value is kept; an exception from the JSON scan falls into the catch
                        // below.
                        headerservicecenter = this.GetValueByDatasource(drtemplate["ResponseText"].ToString().Trim(), "servicecenter", userid);
                    }

                    // servicecenter availablity
                    if (headerservicecenter != string.Empty && headerservicecenter != null)
                    {
                        servicecenter = headerservicecenter;
                    }

                    if (servicecenter != string.Empty && servicecenter != null)
                    {
                        // The value is trimmed whichever source it came from, e.g. " SC01 "
                        // becomes "SC01".
                        servicecenter = servicecenter.Trim();
                    }

                    string extendservicetypecode = string.Empty;

                    //Read ExtendServiceOrder values
                    if (ConfigurationManager.AppSettings["eXtendServiceOrder_" + currentcompany] != null)
                    {
                        extendservicetypecode = ConfigurationManager.AppSettings["eXtendServiceOrder_" + currentcompany].ToString();
                    }
                    else
                    {
                        extendservicetypecode = ConfigurationManager.AppSettings["eXtendServiceOrder"].ToString();
                    }

                    // If CreateServiceOrder throws, this empty instance is what the catch block
                    // fills with the error message and returns.
                    serviceorderdetails = new ServiceOrderDetails();

                    // Create Service Order
                    if (nonchargeablejobcodeid != string.Empty && extendservicetypecode != string.Empty)
                    {
                        // Creation needs both the non-chargeable job code and the service type
                        // code. The throw below is caught by this method's own catch, so its text
                        // becomes the returned ServiceorderMessage and the error e-mail's message.
                        serviceorderdetails = serviceorderCYRANIA.CreateServiceOrder(responselinesid, unitno, serialno, modelcode, servicecenter, chargeablejobcodeid, nonchargeablejobcodeid, extendservicetypecode, currentcompany, userid);
                    }
                    else
                    {
                        throw new Exception("Please Maintain non chargable code in Admin.");
                    }

                    // The status lookup and the SMS happen only when a non-blank order number came
                    // back; otherwise the result of CreateServiceOrder is returned as it is.
                    if (serviceorderdetails != null && serviceorderdetails.ServiceOrderNumber != null && serviceorderdetails.ServiceOrderNumber.Trim() != string.Empty)
                    {
                        // A new data object replaces any earlier one in the shared field, so a
                        // later CheckIfServiceOrderExists on this instance reuses it.
                        this.inspection = new MELNELIN.Inspection.Data.Inspection();
                       
                        if (serviceorderdetails.ServiceOrderNumber != null && serviceorderdetails.ServiceOrderNumber != string.Empty)
                        {
                            DataSet serviceOrderData = this.inspection.GetServiceOrderDetails(serviceorderdetails.ServiceOrderNumber, currentcompany, userid);
                            if (serviceOrderData != null && serviceOrderData.Tables[0].Rows.Count > 0)
                            {
                                // Each row overwrites the status and creation time, so with
                                // several rows the last row's values are returned.
                                for (int rowindex = 0; rowindex < serviceOrderData.Tables[0].Rows.Count; rowindex++)
                                {
                                    serviceorderdetails.ServiceOrderStatus = Convert.ToString(serviceOrderData.Tables[0].Rows[rowindex]["ServiceOrderStatus"]);
                                    // ToLocalTime treats a value of unspecified kind as UTC, so
                                    // the stored CreatedOn is shifted into the local time zone of
                                    // the machine running this code.
                                    serviceorderdetails.SOCreatedOn = (DateTime?)(Convert.ToDateTime(serviceOrderData.Tables[0].Rows[rowindex]["CreatedOn"]).ToLocalTime());
                                }
                            }

                            if (emailManager == null)
                            {
                                emailManager = new EmailManager();
                            }

                            // The SMS goes out only when IsSMSSend reads "true" in any letter case
                            // after trimming; it carries the message returned by
                            // CreateServiceOrder.
                            if (appConfig.IsSMSSend.Trim().ToLower() == "true")
                            {
                                emailManager.SendReportSMS(string.Empty, dealercode, responselinesid, user, string.Empty, companylist, appConfig, null, null, null, serviceorderdetails.ServiceorderMessage);
                            }
                        }
                    }
                }

                if (blnconfigenable)
                {
                    LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (uiQuery == string.Empty)
                {
                    uiQuery = "Parameters - " + nameof(responselinesid) + ":" + responselinesid + Environment.NewLine + nameof(userid) + ":" + userid + Environment.NewLine + nameof(username) + ":" + username + Environment.NewLine + nameof(unitno) + ":" + unitno + Environment.NewLine + nameof(serialno) + ":" + serialno + Environment.NewLine + nameof(servicecenter) + ":" + servicecenter + Environment.NewLine + nameof(modelcode) + ":" + modelcode + Environment.NewLine + nameof(dealercode) + ":" + dealercode + Environment.NewLine;
                }

                // From here the failure is reported by e-mail and through the returned object; the
                // original exception is not rethrown.
                LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_EXCEPTION, uiQuery, string.Empty, ex.Message, ex.StackTrace);
                errormsg = ex.Message;

                List<string> tomail = null;
                List<string> ccmail = null;
                List<string> emaillist = new List<string>();
                MailCredentials credentials = null;

                ApplicationConfig applicationConfig;
                // Configuration is loaded again here, because appConfig may still be the empty
                // instance from its declaration if the first load failed. An exception raised
                // anywhere in this catch block leaves the method uncaught.
                applicationConfig = applicationconfiguration.GetApplicationConfiguration(userid, dealercode);
                credentials = new MailCredentials();
                credentials.Server = applicationConfig.SMTPServer;
                credentials.Username = applicationConfig.SMTPUsername;
                credentials.Password = applicationConfig.SMTPPassword;
                tomail = new List<string>();
                ccmail = new List<string>();
                // Port and SSL flag are copied only when SSL is enabled; otherwise the credentials
                // keep their own defaults for them.
                if (applicationConfig.SMTPSSLEnabled.ToString().ToLower() == "true")
                {
                    credentials.SMTPPort = applicationConfig.SMTPPort;
                    credentials.SMTPSSLEnabled = applicationConfig.SMTPSSLEnabled;
                }

                // The recipient lookup uses the current company, read back from the single-entry
                // list.
                string company = companylist[0].ToString();
                // Recipients are looked up for this dealer, company and the user's service center
                // first. If none are found, the shared "0" entry is used.
                notificationInfo = applicationconfiguration.GetNotificationInfo(dealercode, company, "2", user?.ServiceCenterCode, userid);
                if (notificationInfo == null || notificationInfo.Count <= 0)
                {
                    //// Common measure notification
                    notificationInfo = applicationconfiguration.GetNotificationInfo(dealercode, "0", "2", "0", userid);
                }

                // Only the first notification record supplies addresses; blank To or CC text
                // leaves the empty lists created above.
                if (notificationInfo != null && notificationInfo.Count > 0)
                {
                    if (notificationInfo[0].EmailAddressTo != string.Empty)
                    {
                        tomail = new List<string>(notificationInfo[0].EmailAddressTo.Replace(';', ',').Split(','));
                    }

                    if (notificationInfo[0].EmailAddressCC != string.Empty)
                    {
                        ccmail = new List<string>(notificationInfo[0].EmailAddressCC.Replace(';', ',').Split(','));
                    }
                }

                // Get Center Admin

                User usermaster = new User();
                // Selects active users with role 1 for this dealer and company. Single quotes in
                // both values are doubled so they stay inside the SQL string literals, e.g. AB'C
                // becomes AB''C.
                string whereAdmin = "U.RoleId = '1' AND U.IsActive = '1'" + "AND U.Dealercode='" + (dealercode ?? string.Empty).Replace("'", "''") + "' AND CompanyList= '" + (currentcompany ?? string.Empty).Replace("'", "''") + "'";
                DataSet adminList = usermaster.GetAllUsers("0", "0", whereAdmin, string.Empty);
                // The e-mail is sent whenever the query returns a DataSet, even one with no rows.
                if (adminList != null)
                {
                    EmailManager emailmanager = new EmailManager();
                    // Entries 0 and 1 of the SO_Error template get the same placeholder
                    // replacements, except that only entry 1 receives <%ErrorMsg%>; e.g.
                    // <%UnitNo%> becomes the unit number passed in.
                    List<string> emailBodyList = emailmanager.getTemplateBody("SO_Error", dealercode, "HTML", userid);
                    // The configured eInspectionEmailGroup address is added to the To list, so the
                    // mail has a recipient even when no notification record was found.
                    tomail.Add(ConfigurationManager.AppSettings["eInspectionEmailGroup"]);
                    string fileName = emailBodyList[0];
                    string filebody = emailBodyList[1];
                    fileName = fileName.Replace("<%Company%>", currentcompany).Replace("<%UnitNo%>", unitno).Replace("<%UserName%>", username).Replace("<%ActivityID%>", responselinesid);
                    filebody = filebody.Replace("<%Company%>", currentcompany).Replace("<%UnitNo%>", unitno).Replace("<%UserName%>", username).Replace("<%ErrorMsg%>", ex.Message).Replace("<%ActivityID%>", responselinesid);
                    emailmanager.SendEmail(credentials, tomail, ccmail, fileName, filebody, applicationConfig.FromEmailAddress, null, companylist, false, userid, string.Empty, string.Empty, string.Empty);
                }

                // The result object is created here if the failure happened before it was.
                serviceorderdetails = serviceorderdetails ?? new ServiceOrderDetails();
                // The exception message overwrites any message already on the result, so callers
                // read ServiceorderMessage to learn why creation failed.
                serviceorderdetails.ServiceorderMessage = errormsg;
            }

            return serviceorderdetails;
        }

        /// <summary>
        /// Method to Check If Service Order Exists
        /// </summary>
        /// <param name="unitno">The unit no.</param>
        /// <param name="serialno">The serial no.</param>
        /// <param name="servicecenter">The service center.</param>
        /// <param name="modelcode">The model code.</param>
        /// <param name="company">The company.</param>
        /// <param name="dealercode">The dealer code.</param>
        /// <param name="userid">The user id.</param>
        /// <returns>
        /// The value of service order number
        /// </returns>
        public ServiceOrderDetails CheckIfServiceOrderExists(string unitno, string serialno, string servicecenter, string modelcode, string company, string userid, string dealercode)
        {
            // Returns null when no order is found; otherwise only the first row is used. The data
            // lookup is keyed by unit number, serial number and company.
            DataSet dstSO = null;
            ServiceOrderDetails soDetails = null;
            string uiText = className + MethodBase.GetCurrentMethod().Name;
            string uiQuery = string.Empty;
            string exceptionQuery = string.Empty;
            try
            {
                bool blnconfigenable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (blnconfigenable)
                {
                    uiQuery = "Parameters - " + nameof(unitno) + ":" + unitno + Environment.NewLine + nameof(userid) + ":" + userid + Environment.NewLine + nameof(serialno) + ":" + serialno + Environment.NewLine + nameof(servicecenter) + ":" + servicecenter + Environment.NewLine + nameof(modelcode) + ":" + modelcode + Environment.NewLine + nameof(company) + ":" + company + Environment.NewLine + nameof(dealercode) + ":" + dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_START, uiQuery, string.Empty, string.Empty, string.Empty);
                }

                // Reuses the data object left by an earlier GenerateServiceOrder call on this
                // instance, or creates one.
                if (this.inspection == null)
                {
                    this.inspection = new MELNELIN.Inspection.Data.Inspection();
                }

                dstSO = inspection.CheckIfServiceOrderExists(unitno, serialno, company, userid);

                if (dstSO != null && dstSO.Tables.Count > 0 && dstSO.Tables[0].Rows.Count > 0)
                {
                    soDetails = new ServiceOrderDetails();
                    soDetails.ServiceOrderNumber = dstSO.Tables[0].Rows[0]["ServiceOrderNo"].ToString();
                    soDetails.ResponseLinesID = dstSO.Tables[0].Rows[0]["ResponseLinesID"].ToString();
                    // CompletedOn is shifted to local time like SOCreatedOn; a DBNull there makes
                    // Convert.ToDateTime throw, which is logged and rethrown.
                    soDetails.CompletedOn = (DateTime?)(Convert.ToDateTime(dstSO.Tables[0].Rows[0]["CompletedOn"]).ToLocalTime());
                }

                if (blnconfigenable)
                {
                    LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (uiQuery == string.Empty)
                {
                    uiQuery = "Parameters - " + nameof(unitno) + ":" + unitno + Environment.NewLine + nameof(userid) + ":" + userid + Environment.NewLine + nameof(serialno) + ":" + serialno + Environment.NewLine + nameof(servicecenter) + ":" + servicecenter + Environment.NewLine + nameof(modelcode) + ":" + modelcode + Environment.NewLine + nameof(company) + ":" + company + Environment.NewLine + nameof(dealercode) + ":" + dealercode + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_EXCEPTION, uiQuery, string.Empty, ex.Message, ex.StackTrace);
                // Unlike GenerateServiceOrder, this method rethrows after logging, so callers must
                // handle failures themselves.
                throw;
            }

            return soDetails;
        }

        ////To GEt Header Service Center Value ("eXtend Service Center");
        private string GetValueByDatasource(string responsetext, string datasource, string userid)
        {
            // Returns an empty string when no field matches. A field with a DataSource is matched
            // on its trimmed, lowercased DataSource. A field without one is matched only if it is
            // a question whose trimmed, lowercased QuestionText equals the argument.
            string value = string.Empty;
            TemplateInfo tempinfo = null;
            string uiText = className + MethodBase.GetCurrentMethod().Name;
            string uiQuery = string.Empty;
            string exceptionQuery = string.Empty;
            try
            {
                bool blnconfigenable = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (blnconfigenable)
                {
                    uiQuery = "Parameters - " + nameof(responsetext) + ":" + responsetext + Environment.NewLine + nameof(userid) + ":" + userid + Environment.NewLine + nameof(datasource) + ":" + datasource + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_START, uiQuery, string.Empty, string.Empty, string.Empty);
                }

                // Any exception while deserialising or scanning is logged and rethrown by the
                // catch at the end.
                tempinfo = JSONHelper.JsonDeserialize<TemplateInfo>(responsetext);
                foreach (MELNELIN.eInspection.Entities.SectionInfo secinfo in tempinfo.SectionInfo)
                {
                    foreach (var field in secinfo.FieldInfo)
                    {
                        // Selections held as JSON text are expanded into configuration entries on
                        // each field of the current section.
                        if (field.UDSelectedOption != null)
                        {
                            field.UDSelectedOptionValue = JSONHelper.JsonDeserialize<List<ConfigurationInfo>>(field.UDSelectedOption.ToString());
                        }
                    }

                    // This full scan of all sections sits inside the loop over sections, so it
                    // repeats once per section; each pass reads the same fields, and later matches
                    // overwrite value.
                    if (tempinfo != null)
                    {
                        foreach (MELNELIN.eInspection.Entities.SectionInfo section in tempinfo.SectionInfo)
                        {
                            if (section.FieldInfo != null)
                            {
                                foreach (MELNELIN.eInspection.Entities.FieldInfo HeaderField in section.FieldInfo)
                                {
                                    if (HeaderField.DataSource != null)
                                    {
                                        // The argument is compared as it is, so it must already be
                                        // lowercase and trimmed; GenerateServiceOrder passes
                                        // "servicecenter".
                                        if (HeaderField.DataSource.ToLower().Trim() == datasource)
                                        {
                                            if (HeaderField.FieldType.ToLower().Trim() == "textbox")
                                            {
                                                // For a textbox the first selected option is taken
                                                // when non-empty; the break ends this section's
                                                // field scan at the first textbox match, even when
                                                // its value is empty.
                                                if (HeaderField.SelectedOption[0] != string.Empty)
                                                {
                                                    value = HeaderField.SelectedOption[0];
                                                }

                                                break;
                                            }
                                            else if (HeaderField.FieldType.ToLower().Trim() == "dropdown")
                                            {
                                                if (HeaderField.SelectedOption != null)
                                                {
                                                    // For a dropdown, the selected key is returned only
                                                    // if it appears among the options.
                                                    var matchingOptions = from g in HeaderField.Options.AsEnumerable()
                                                                    where g.Key == HeaderField.SelectedOption[0].ToString()
                                                                    select new
                                                                    {
                                                                        Key = g.Key
                                                                    };
                                                    // E.g. selected "SC01" with option keys "SC01" and
                                                    // "SC02" yields "SC01", while a blank matching key
                                                    // leaves value unchanged. The break below runs
                                                    // whether or not a match was found.
                                                    if (matchingOptions != null && matchingOptions.Any() && matchingOptions.ToList()[0].Key != string.Empty)
                                                    {
                                                        value = matchingOptions.ToList()[0].Key;
                                                    }

                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (HeaderField.FieldType != null)
                                        {
                                            // Question fields have no break, so a later matching
                                            // question overwrites an earlier one.
                                            if (HeaderField.FieldType.ToLower().Trim() == "question")
                                            {
                                                if (HeaderField.SelectedOption != null)
                                                {
                                                    if (HeaderField.SelectedOption[0] != null)
                                                    {
                                                        if (HeaderField.QuestionText.Trim().ToLower() == datasource)
                                                        {
                                                            var matchingAnswers = from x in HeaderField.AnswerText.AsEnumerable() where x.Key == HeaderField.SelectedOption[0].ToString() select new { x };
                                                            // The answer whose key equals the first selected
                                                            // option supplies the value; if none has that key,
                                                            // indexing the empty list throws and the exception
                                                            // reaches the catch.
                                                            value = matchingAnswers.ToList()[0].x.Value;

                                                            // For "fuel" the answer text is replaced by a flag:
                                                            // "No" if MandateCommentOn contains the selected
                                                            // key, otherwise "Yes"; e.g. with "3" selected and
                                                            // "3" in MandateCommentOn the result is "No".
                                                            if (datasource == "fuel" && HeaderField.MandateCommentOn != null)
                                                            {
                                                                if (HeaderField.MandateCommentOn.Contains(matchingAnswers.ToList()[0].x.Key))
                                                                {
                                                                    value = "No";
                                                                }
                                                                else
                                                                {
                                                                    value = "Yes";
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
                    }
                }

                if (blnconfigenable)
                {
                    LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (uiQuery == string.Empty)
                {
                    uiQuery = "Parameters - " + nameof(responsetext) + ":" + responsetext + Environment.NewLine + nameof(userid) + ":" + userid + Environment.NewLine + nameof(datasource) + ":" + datasource + Environment.NewLine;
                }

                LogUtility.AddLogDetails(userid, uiText, LoggingConstants.MSG_METHOD_EXCEPTION, uiQuery, string.Empty, ex.Message, ex.StackTrace);
                // In GenerateServiceOrder this rethrown exception lands in its catch and triggers
                // the SO_Error e-mail.
                throw;
            }

            return value;
        }
    }
}
