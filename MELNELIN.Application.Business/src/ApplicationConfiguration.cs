/*
 * Reads and saves dealer-level settings by calling a data-layer class of the same name and turning
 * the DataSets it returns into entity objects. Those objects are a large ApplicationConfig built
 * from key/value rows, header logos as Base64 text, customer information, notification recipients,
 * country dialling codes, a user's dealer code and form names. Every public method first creates
 * the shared data-layer instance if it is still null, so the methods can be called in any order on
 * one instance. Most methods follow one pattern: an optional start trace, the data call and
 * mapping, an end trace on success, and on any exception an exception entry followed by a bare
 * rethrow. GetCompanyList is the only method that calls another method here,
 * GetApplicationConfiguration, so it inherits that method's mapping and its trace entries wrap the
 * inner ones. Empty results come back differently per method (null, an empty string or an empty
 * object), so callers need to know which applies.
 */
using MELNELIN.Application.Data;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;


namespace MELNELIN.Application.Business
{
    /// <summary>
    /// Business-side wrapper over the data-layer class of the same name. Each public method turns
    /// the DataSet it gets back into entity objects. Most methods also write start, end and
    /// exception trace entries.
    /// </summary>
    public class ApplicationConfiguration
    {
        /// <summary>
        /// Created on first use by whichever method runs first, then reused by every later call on
        /// this instance.
        /// </summary>
        private MELNELIN.Application.Data.ApplicationConfiguration applicationconfiguration;
        /// <summary>
        /// Prefix for the traced method name. It is joined to the reflected method name with no
        /// separator, so GetDealerCode logs as "ApplicationConfigurationGetDealerCode". It is a
        /// literal rather than being taken from the type, so it has to be changed by hand if the
        /// class is renamed.
        /// </summary>
        static string className = "ApplicationConfiguration";
        /// <summary>
        /// Loads every configuration row for the given user and dealer and folds the rows into one
        /// ApplicationConfig. Each row is tested against a chain of key checks. Most keys must
        /// equal a fixed lower-case name, but the six path families match by Contains and the two
        /// job code families by StartsWith, so those families can hold any number of suffixed
        /// entries. Scalar settings end up as the raw text of ConfigurationValue, with no parsing
        /// or trimming. A failure is logged and rethrown, so the method returns a non-null object
        /// or throws.
        /// </summary>
        public MELNELIN.eInspection.Entities.ApplicationConfig GetApplicationConfiguration(string userid, string dealercode)
        {
            // This is null only before the object is built. Any exception in that window is
            // rethrown by the catch, so a caller never receives this null.
            MELNELIN.eInspection.Entities.ApplicationConfig appconfig = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            // Empty until tracing fills it. The catch treats string.Empty as the signal to rebuild
            // the parameter text, so this must start as string.Empty; a null start value would not
            // equal string.Empty and the exception entry would carry no parameters.
            string traceParameters = string.Empty;
            string sessionModifiedData = string.Empty;
            try
            {
                // Trace entries are written only when logging is switched on globally and the user
                // is chosen for trace logging. Exception entries are written in every case.
                bool isTraceCategoryLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                // The flag is computed once per call and reused for the end entry. A change to the
                // logging switch in the middle of a call therefore cannot produce an end entry
                // without its start entry.
                if (isTraceCategoryLogEnabled)
                {
                    // Each argument gets one labelled line. For example, dealercode D1 and userid
                    // U1 give "Parameters - dealercode:D1", a newline, then "userid:U1" and a
                    // newline. The catch builds the same text again, so change both places
                    // together.
                    traceParameters = "Parameters - dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    // In every call in this class the fifth argument is empty. The last two carry
                    // the exception message and stack trace in exception entries, so a start entry
                    // leaves them blank.
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, traceParameters, string.Empty, string.Empty, string.Empty);
                }

                // Each public method repeats this lazy check, so none of them depends on another
                // having run first. Once created, the object is kept for the life of this
                // instance.
                if (applicationconfiguration == null)
                {
                    applicationconfiguration = new MELNELIN.Application.Data.ApplicationConfiguration();
                }

                // A null result, or a first table with no rows, skips all mapping below. The
                // method then returns an ApplicationConfig whose Activity is an empty dictionary
                // and whose DealerCode is not set.
                var configdata = applicationconfiguration.GetApplicationConfiguration(userid,dealercode);

                 appconfig = new MELNELIN.eInspection.Entities.ApplicationConfig();
                 // Activity is the only dictionary created up front. The path and job code
                 // dictionaries below start null and are created on their first matching row, so
                 // callers must null-check those but can always enumerate Activity.
                 appconfig.Activity = new Dictionary<string, string>();

                // Only the first table is read. Each row is one
                // ConfigurationKey/ConfigurationValue pair. Keys are matched after lower-casing,
                // so stored keys may use any case.
                if (configdata != null && configdata.Tables[0].Rows.Count > 0)
                {
                    // Rows are visited in the order the data layer returns them. That order
                    // decides which value wins for a repeated scalar key, and the order in which
                    // dictionary entries are added. A key that is a database null reads as an
                    // empty string, matches no branch, and the row is skipped.
                    for (int inc = 0; inc < configdata.Tables[0].Rows.Count; inc++)
                    {
                        // The checks run in order and the first match wins, so a row fills at most
                        // one property. Keys that match no branch are ignored. If a scalar key
                        // appears twice, the later row overwrites the earlier one.
                        if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "companylist")
                        {
                            // The whole comma-separated list is stored as one string, and
                            // GetCompanyList splits it later. If no companylist row exists,
                            // CompanyList keeps whatever value the new ApplicationConfig gave it.
                            appconfig.CompanyList = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "smtpserver")
                        {
                            // The server name is copied verbatim. A blank stored value gives an
                            // empty string, which is different from having no smtpserver row at
                            // all.
                            appconfig.SMTPServer = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "smtpport")
                        {
                            // The port stays text and is not parsed here. A value such as "25 "
                            // keeps its trailing space, and a non-numeric value is not rejected at
                            // this point.
                            appconfig.SMTPPort = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "smtpsslenabled")
                        {
                            // Flag-style settings such as this one are not converted to bool.
                            // Whatever spelling the row holds, for example "True", "true" or "1",
                            // is passed on unchanged, and callers do any comparison.
                            appconfig.SMTPSSLEnabled = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "fromemailaddress")
                        {
                            // The sender address is copied without any format check here.
                            appconfig.FromEmailAddress = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "adminemail")
                        {
                            appconfig.AdminEmail = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "inspectionreportto")
                        {
                            // The To and CC settings are each taken as a single string, and any
                            // separator inside the value is left as stored.
                            appconfig.InspectionReportTo = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "inspectionreportcc")
                        {
                            appconfig.InspectionReportCC = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "emmreportto")
                        {
                            appconfig.EMMReportTo = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "emmreportcc")
                        {
                            appconfig.EMMReportCC = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "reportpictures")
                        {
                            // Report options like this one are stored as raw text, and this method
                            // does not check them against any set of allowed values.
                            appconfig.ReportPictures = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isimagemandatory")
                        {
                            appconfig.IsImageMandatory = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "ismeterupdate")
                        {
                            appconfig.IsMeterUpdate = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "iscyclecount")
                        {
                            appconfig.IsCycleCount = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "issignaturemandatory")
                        {
                            appconfig.IsSignatureMandatory = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isreportsend")
                        {
                            // IsReportSend and IsReportView are independent keys. In this mapping,
                            // setting one has no effect on the other.
                            appconfig.IsReportSend = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isreportview")
                        {
                            appconfig.IsReportView = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "smtpusername")
                        {
                            // The username is copied as stored, while the password in the next
                            // branch goes through decryption. The two are therefore read under
                            // different rules.
                            appconfig.SMTPUsername = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "smtppassword")
                        {
                            // Only this value is passed through Security.Decrypt. Every other
                            // setting, including ADPassword, is copied exactly as stored.
                            appconfig.SMTPPassword = Security.Decrypt(configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "checkin")
                        {
                            // The four activity keys go into Activity under their stored spelling,
                            // not the lower-cased one. A key stored twice with the same spelling
                            // makes Dictionary.Add throw, and the whole load fails through the
                            // catch below.
                            appconfig.Activity.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "checkout")
                        {
                            // This follows the same rule as checkin: the stored spelling becomes
                            // the dictionary key, and the default comparer is case-sensitive. Rows
                            // "CheckOut" and "checkout" therefore become two separate entries
                            // rather than a duplicate-key failure.
                            appconfig.Activity.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "inspectionin")
                        {
                            appconfig.Activity.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "inspectionout")
                        {
                            appconfig.Activity.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "generateserviceorder")
                        {
                            appconfig.GenerateServiceOrder = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "bhlbasepath")
                        {
                            // Base paths are copied verbatim, and no trailing separator is added
                            // or removed. Code that joins paths onto this value must allow for
                            // either form.
                            appconfig.BHLBasePath = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "submitinspectioninextend")
                        {
                            appconfig.SubmitInspectionInExtend = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "reportsendingoption")
                        {
                            appconfig.ReportSendingOption = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "reportfilepath")
                        {
                            appconfig.ReportFilePath = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "inspectionlogo")
                        {
                            // The value is copied as text from ConfigurationValue. It is separate
                            // from the binary header logos, which GetApplicationLogo returns
                            // Base64-encoded.
                            appconfig.InspectionLogo = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "showexpiredunit")
                        {
                            appconfig.ShowExpiredUnit = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower().Contains("inspectionreportpathinextend"))
                        {
                            // The path family branches match by Contains, not equality, so
                            // "InspectionReportPathinExtend_2" and "XInspectionReportPathinExtend"
                            // both land here. These branches come after the exact-match branches
                            // above, so a key that equals one of those names never reaches them.
                            if (appconfig.InspectionReportPathinExtend == null)
                            {
                                // Created on first use, so the property stays null when the dealer
                                // has no rows in this family.
                                appconfig.InspectionReportPathinExtend = new Dictionary<string, string>();
                            }
                            // The original key is kept as the dictionary key. Two rows with the
                            // same key make Add throw, and the exception is rethrown by the catch.
                            appconfig.InspectionReportPathinExtend.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower().Contains("inspectionimagespathinextend"))
                        {
                            if (appconfig.InspectionImagesPathinExtend == null)
                            {
                                appconfig.InspectionImagesPathinExtend = new Dictionary<string, string>();
                            }
                            // The same Contains rule and duplicate-key behaviour apply as for the
                            // report path dictionary above. Each matching row adds its own entry
                            // under the key as stored.
                            appconfig.InspectionImagesPathinExtend.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower().Contains("checkinreportpathinextend"))
                        {
                            if (appconfig.CheckinReportPathinExtend == null)
                            {
                                appconfig.CheckinReportPathinExtend = new Dictionary<string, string>();
                            }
                            // For example, rows "CheckinReportPathinExtend1" and
                            // "CheckinReportPathinExtend2" give a dictionary with two entries
                            // under exactly those keys.
                            appconfig.CheckinReportPathinExtend.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower().Contains("checkinimagespathinextend"))
                        {
                            if (appconfig.CheckinImagesPathinExtend == null)
                            {
                                appconfig.CheckinImagesPathinExtend = new Dictionary<string, string>();
                            }
                            appconfig.CheckinImagesPathinExtend.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower().Contains("checkoutreportpathinextend"))
                        {
                            if (appconfig.CheckoutReportPathinExtend == null)
                            {
                                appconfig.CheckoutReportPathinExtend = new Dictionary<string, string>();
                            }
                            appconfig.CheckoutReportPathinExtend.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower().Contains("checkoutimagespathinextend"))
                        {
                            if (appconfig.CheckoutImagesPathinExtend == null)
                            {
                                appconfig.CheckoutImagesPathinExtend = new Dictionary<string, string>();
                            }
                            // Six path families are handled by these branches. Their order matters
                            // only for a key that contains more than one family name, and such a
                            // key is added to the first family tested.
                            appconfig.CheckoutImagesPathinExtend.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "showconfigurationlookup")
                        {
                            appconfig.ShowConfigurationLookup = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "checkinrestrictonmissingattachments")
                        {
                            // Check-in and check-out attachment rules come from separate keys. The
                            // rental variants further down use their own keys and do not fall back
                            // to these.
                            appconfig.CheckinRestrictOnMissingAttachments = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "checkoutrestrictonmissingattachments")
                        {
                            appconfig.CheckoutRestrictOnMissingAttachments = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isprincipalname")
                        {
                            appconfig.IsPrincipalName = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "adauthentication")
                        {
                            // ADAuthentication and IsPrincipalName are also returned by
                            // GetAppInformation. That method reads them by row position from a
                            // second result set, not by key.
                            appconfig.ADAuthentication = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "ldappath")
                        {
                            appconfig.LDAPPath = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "aduserid")
                        {
                            appconfig.ADUserId = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "adpassword")
                        {
                            appconfig.ADPassword = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "downloadableequipmentcount")
                        {
                            // Numeric limits such as this count are left as text. An empty or
                            // non-numeric value is not rejected here.
                            appconfig.DownloadableEquipmentCount = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "imagequality")
                        {
                            // Convert.ToString is used here, while the other branches call
                            // ToString. For a database null both give an empty string, so the
                            // result is the same.
                            appconfig.ImageQuality = Convert.ToString(configdata.Tables[0].Rows[inc]["ConfigurationValue"]);
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isofflinefeatureenabled")
                        {
                            appconfig.IsOfflineFeatureEnabled = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "setimagecanvasquality")
                        {
                            appconfig.SetImageCanvasQuality = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "photouploadlimit")
                        {
                            appconfig.PhotoUploadLimit = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isrfidavailable")
                        {
                            appconfig.IsRFIDAvailable = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "fcmprojectid")
                        {
                            appconfig.FCMProjectID = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower().StartsWith("chargeablejobcodeid"))
                        {
                            // Left null when no chargeable job code keys exist. Callers must allow
                            // for a null dictionary here.
                            if (appconfig.ChargeableJobCodeID == null)
                            {
                                // The job code families match by StartsWith.
                                // "NonChargeableJobCodeID1" does not start with
                                // "chargeablejobcodeid", so it falls through to the next branch. A
                                // key such as "ChargeableJobCodeID_A" lands here under its stored
                                // spelling.
                                appconfig.ChargeableJobCodeID = new Dictionary<string, string>();
                            }
                            // A repeated key makes Add throw and the whole load fails, as with the
                            // other dictionaries.
                            appconfig.ChargeableJobCodeID.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower().StartsWith("nonchargeablejobcodeid"))
                        {
                            if (appconfig.NonChargeableJobCodeID == null)
                            {
                                appconfig.NonChargeableJobCodeID = new Dictionary<string, string>();
                            }
                            // This stays null when no non-chargeable rows exist, like its
                            // chargeable counterpart.
                            appconfig.NonChargeableJobCodeID.Add(configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString(), configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString());
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "confirmserviceordergeneration")
                        {
                            appconfig.ConfirmServiceOrderGeneration = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isprintenabled")
                        {
                            appconfig.IsPrintEnabled = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "dealername")
                        {
                            // DealerName comes from a configuration row, but DealerCode is set
                            // afterwards from the method argument and not from any row.
                            appconfig.DealerName = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "branchrestriction")
                        {
                            appconfig.BranchRestriction = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isopenmailbox")
                        {
                            appconfig.IsOpenMailBox = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "imagefilepath")
                        {
                            appconfig.ImageFilePath = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "showrentready")
                        {
                            appconfig.ShowRentReady = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "rentalcontract")
                        {
                            appconfig.RentalContract = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isidmenabled")
                        {
                            // IsIDMEnabled and EnableIDMUploadByJob are separate keys, and no link
                            // between them is enforced here; either can be set without the other.
                            appconfig.IsIDMEnabled = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "issmssend")
                        {
                            appconfig.IsSMSSend = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "enableidmuploadbyjob")
                        {
                            appconfig.EnableIDMUploadByJob = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "enablesavereportonlocal")
                        {
                            appconfig.EnableSaveReportOnLocal = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "enablesalesflag")
                        {
                            appconfig.EnableSalesFlag = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "enablerentalcontractupdation")
                        {
                            appconfig.EnableRentalContractUpdation = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "videonumberlimit")
                        {
                            // Video limits stay text. A VideoNumberLimit of "5" and a
                            // VideoDurationLimit of "30" reach callers as strings, with no unit
                            // attached here.
                            appconfig.VideoNumberLimit = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "videodurationlimit")
                        {
                            appconfig.VideoDurationLimit = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isattachvideolink")
                        {
                            appconfig.IsAttachVideoLink = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "videoquality")
                        {
                            appconfig.VideoQuality = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isvideoenabled")
                        {
                            appconfig.IsVideoEnabled = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "islmsenabled")
                        {
                            appconfig.IsLMSEnabled = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "imageresizeonreport")
                        {
                            // ImageResizeOnReport and the scaling and resolution values below are
                            // all stored as text and are not checked against each other here.
                            appconfig.ImageResizeOnReport = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "defaultimgscalingfactor")
                        {
                            appconfig.DefaultImgScalingFactor = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "defaultminresolutionedge")
                        {
                            appconfig.DefaultMinResolutionEdge = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "imgscalingfactor")
                        {
                            // The Default pair and the plain ImgScalingFactor and
                            // MinResolutionEdge pair are separate keys matched exactly. A
                            // "imgscalingfactor" row therefore never fills the default value, and
                            // the reverse is also true.
                            appconfig.ImgScalingFactor = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "minresolutionedge")
                        {
                            appconfig.MinResolutionEdge = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "isshowlinkedid")
                        {
                            appconfig.IsShowLinkedId = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "rentalcheckoutrestrictonmissingattachments")
                        {
                            // These keys are matched by equality, so the rental key does not
                            // collide with the non-rental checkout key, even though one name ends
                            // with the other.
                            appconfig.RentalCheckoutRestrictOnMissingAttachments = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                        else if (configdata.Tables[0].Rows[inc]["ConfigurationKey"].ToString().ToLower() == "rentalcheckinrestrictonmissingattachments")
                        {
                            appconfig.RentalCheckinRestrictOnMissingAttachments = configdata.Tables[0].Rows[inc]["ConfigurationValue"].ToString();
                        }
                    }
                    // Set only when at least one configuration row came back.
                    appconfig.DealerCode = dealercode;
                }
                // This line is reached only when mapping finished without an exception. A start
                // entry followed by an end entry, with no exception entry, means the call
                // succeeded.
                if (isTraceCategoryLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                // The parameter text is empty here when tracing was off, or when the failure came
                // before it was built. It is rebuilt so the exception entry always carries the
                // inputs.
                if (traceParameters == string.Empty)
                {
                    traceParameters = "Parameters - dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, traceParameters, string.Empty, ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace for the caller after logging.
                throw;
            }
            // The object built above is returned, and on this path it is never null.
            return appconfig;
        }

        /// <summary>
        /// Passes the entity through to the data layer unchanged. The return value is whatever the
        /// data layer reports; this method only adds tracing.
        /// </summary>
        public int SaveApplicationConfig(MELNELIN.eInspection.Entities.ApplicationConfig appconfig,string dealercode,string createdby,string modifiedby, string userid)
        {
            int success = 0;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string traceParameters = string.Empty;
            string sessionModifiedData = string.Empty;
            try
            {
                bool isTraceCategoryLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceCategoryLogEnabled)
                {
                    // Only the four string arguments are traced. The ApplicationConfig itself,
                    // including its password fields, is not written to the log by this method.
                    traceParameters = "Parameters - dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine+"createdby:"+createdby+Environment.NewLine+"modifiedby:"+modifiedby + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, traceParameters, string.Empty, string.Empty, string.Empty);
                }

                if (applicationconfiguration == null)
                {
                    applicationconfiguration = new MELNELIN.Application.Data.ApplicationConfiguration();
                }

                // Any exception from the data layer is logged with the creator and modifier values
                // and then rethrown. Zero comes back only if the data layer itself returns zero.
                success = applicationconfiguration.SaveApplicationConfig(appconfig, dealercode, createdby, modifiedby, userid);

                if (isTraceCategoryLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                // The text is rebuilt with the same four labels as the start entry, so the start
                // and exception entries for one call read alike.
                if (traceParameters == string.Empty)
                {
                    traceParameters = "Parameters - dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine+"createdby:"+createdby + Environment.NewLine+"modifiedby:"+modifiedby + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, traceParameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return success;
        }

        /// <summary>
        /// Note the argument order: the data layer receives company right after dealercode, ahead
        /// of createdby and modifiedby. This differs from this method's own parameter order.
        /// </summary>
        public int SaveApplicationLogo(MELNELIN.eInspection.Entities.ApplicationLogo applogo, string dealercode, string createdby, string modifiedby, string company, string servicecenter, string logotype, string userid)
        {
            int success = 0;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string traceParameters = string.Empty;
            string sessionModifiedData = string.Empty;
            try
            {
                bool isTraceCategoryLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceCategoryLogEnabled)
                {
                    // Labels follow this method's own parameter order, userid first, which differs
                    // from the order passed to the data layer below. The logo content in applogo
                    // is not traced.
                    traceParameters = "Parameters - userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine+"logotype:"+logotype+Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, traceParameters, string.Empty, string.Empty, string.Empty);
                }

                if (applicationconfiguration == null)
                {
                    applicationconfiguration = new MELNELIN.Application.Data.ApplicationConfiguration();
                }

                // The data-layer argument order is dealercode, company, createdby, modifiedby,
                // servicecenter, logotype. Keep this mapping if either signature changes.
                success = applicationconfiguration.SaveApplicationLogo(applogo, dealercode,company,createdby,modifiedby,servicecenter,logotype, userid);

                if (isTraceCategoryLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (traceParameters == string.Empty)
                {
                    traceParameters = "Parameters - userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "logotype:" + logotype +Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, traceParameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return success;
        }

        /// <summary>
        /// Builds the company list from the comma-separated CompanyList setting. The full
        /// configuration is reloaded on every call.
        /// </summary>
        public List<string> GetCompanyList(string accesstoken, string dealercode,string userid)
        {
            // The list starts empty, but any failure rethrows. Callers therefore get either the
            // split result or an exception, never this empty list because of an error.
            List<string> companyList = new List<string>();
            MELNELIN.eInspection.Entities.ApplicationConfig applicationconfig = new MELNELIN.eInspection.Entities.ApplicationConfig();
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string traceParameters = string.Empty;
            string sessionModifiedData = string.Empty;
            try
            {
                // The nested GetApplicationConfiguration call checks the trace flag again for
                // itself, and it also creates the shared data-layer object if needed.
                bool isTraceCategoryLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceCategoryLogEnabled)
                {
                    // A non-empty access token is always logged as "***". A null or empty token is
                    // logged as it is, so the token value itself never reaches the log.
                    traceParameters = "Parameters - accesstoken:" + (string.IsNullOrEmpty(accesstoken) ? accesstoken : "***") + Environment.NewLine + "userid:" + userid +Environment.NewLine+"dealercode:"+dealercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, traceParameters, string.Empty, string.Empty, string.Empty);
                }

                // Throws when the dealer has no companylist row, because CompanyList is then null.
                // Split keeps empty entries and surrounding spaces, so "A, B," gives ["A", " B",
                // ""].
                companyList = GetApplicationConfiguration(userid, dealercode).CompanyList.Split(',').ToList();

                // By this point the nested call has already written its own start and end entries,
                // so a traced GetCompanyList shows two pairs, one inside the other.
                if (isTraceCategoryLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (traceParameters == string.Empty)
                {
                    traceParameters = "Parameters - accesstoken:" + (string.IsNullOrEmpty(accesstoken) ? accesstoken : "***") + Environment.NewLine + "userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine;
                }
                // An error from the inner GetApplicationConfiguration is logged there first, then
                // logged again here under this method's name before being rethrown.
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, traceParameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // An empty CompanyList value gives a one-item list holding an empty string, not an
            // empty list, because Split on "" returns one element.
            return companyList;
        }


        /// <summary>
        /// Looks up the dealer code for a user. Unlike several loaders here, it checks the table
        /// count first, so a DataSet with no tables returns an empty string instead of throwing. A
        /// database null in DealerCode also reads as an empty string, so callers cannot tell it
        /// apart from no row.
        /// </summary>
        public string GetDealerCode(string userid)
        {
            string dealercode = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string traceParameters = string.Empty;
            string sessionModifiedData = string.Empty;
            try
            {
                bool isTraceCategoryLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceCategoryLogEnabled)
                {
                    traceParameters = "Parameters - userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, traceParameters, string.Empty, string.Empty, string.Empty);
                }

                if (applicationconfiguration == null)
                {
                    applicationconfiguration = new MELNELIN.Application.Data.ApplicationConfiguration();
                }

                var dealerdata = applicationconfiguration.GetDealerCode(userid);
                // When the user maps to several rows, only the first row's DealerCode is used. No
                // rows gives an empty string, not null.
                if (dealerdata != null && dealerdata.Tables.Count > 0 && dealerdata.Tables[0].Rows.Count > 0)
                {
                    dealercode = dealerdata.Tables[0].Rows[0]["DealerCode"].ToString();
                }

                if (isTraceCategoryLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (traceParameters == string.Empty)
                {
                    traceParameters = "Parameters - userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, traceParameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return dealercode;
        }

        /// <summary>
        /// No trace logging here, and no userid parameter to key it on. Errors are only rethrown.
        /// </summary>
        public string GetActivityName(string formmasterid)
        {
            // This stays empty when the data set is empty or when no row matches. It is also empty
            // when the matched FormFullName is blank, because splitting "" yields one empty word.
            string activityname=string.Empty;

            try
            {
                if (applicationconfiguration == null)
                {
                    applicationconfiguration = new MELNELIN.Application.Data.ApplicationConfiguration();
                }

                // All form master rows are loaded on each call and scanned linearly.
                var appconfigdata = applicationconfiguration.GetFormMasterData();

                // The table count is checked, so a DataSet with no tables is treated the same as
                // one with no rows.
                if (appconfigdata != null && appconfigdata.Tables.Count > 0 && appconfigdata.Tables[0].Rows.Count > 0)
                {
                    // Rows are scanned in the order returned, and the loop stops at the first
                    // match, so if two rows share a FormMasterID the earlier one wins. The
                    // comparison is ordinal and case-sensitive: " 7 " matches "7", but "a7" does
                    // not match "A7".
                    foreach (DataRow dr in appconfigdata.Tables[0].Rows)
                    {
                        // Both sides are trimmed before comparing. A null formmasterid throws here
                        // once any row exists.
                        if (dr["FormMasterID"].ToString().Trim() == formmasterid.Trim())
                        {
                               // Only the first space-separated word of FormFullName is returned,
                               // so "Check In Report" gives "Check". No matching row gives an
                               // empty string.
                               activityname = dr["FormFullName"].ToString().Trim().Split(' ')[0];
                               break;
                        }
                    }
                }
           }
            catch (Exception)
            {
                // The bare rethrow keeps the original stack trace and writes no log entry, so
                // errors here reach the caller without any entry from this class.
                throw;
            }
            return activityname;
        }

        /// <summary>
        /// This is the same lookup as GetActivityName, but it returns the first word of FormID
        /// instead of FormFullName and adds the usual tracing. Each call reloads all form master
        /// rows through GetFormMasterData and scans them in order.
        /// </summary>
        public string GetFormName(string formmasterid, string userid)
        {
            string formname = string.Empty;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string traceParameters = string.Empty;
            string sessionModifiedData = string.Empty;
            try
            {
                bool isTraceCategoryLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceCategoryLogEnabled)
                {
                    traceParameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, traceParameters, string.Empty, string.Empty, string.Empty);
                }

                if (applicationconfiguration == null)
                {
                    applicationconfiguration = new MELNELIN.Application.Data.ApplicationConfiguration();
                }

                var formdata = applicationconfiguration.GetFormMasterData();
                if (formdata != null && formdata.Tables.Count > 0 && formdata.Tables[0].Rows.Count > 0)
                {
                    foreach(DataRow dr in formdata.Tables[0].Rows)
                    {
                        // The comparison is trimmed and case-sensitive, as in GetActivityName. A
                        // null formmasterid throws once a row is reached, and the catch logs that
                        // with "formmasterid:" and an empty value.
                        if (dr["FormMasterID"].ToString().Trim() == formmasterid.Trim())
                        {
                            // Only the part of FormID before the first space is returned.
                            formname = dr["FormID"].ToString().Trim().Split(' ')[0];
                            // The loop stops at the first match, so a duplicated FormMasterID
                            // resolves to the earliest row. For example, FormID "F101 Draft" gives
                            // "F101".
                            break;
                        }
                    }
                }

                if (isTraceCategoryLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (traceParameters == string.Empty)
                {
                    traceParameters = "Parameters - formmasterid:" + formmasterid + Environment.NewLine + "userid:" + userid + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, traceParameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            // An empty string means nothing matched, but it is also the result for a matched row
            // whose FormID is blank, and the caller cannot tell the two apart.
            return formname;
        }

        /// <summary>
        /// Fetches header logos for a dealer, company, service centre and logo type, and returns
        /// them as Base64 strings grouped by activity. All five arguments go to the data layer.
        /// Apart from that, this method's only selection is the three LogoKey names it recognises.
        /// </summary>
        public MELNELIN.eInspection.Entities.ApplicationLogo GetApplicationLogo(string dealercode, string company, string servicecenter, string logotype, string userid)
        {
            MELNELIN.eInspection.Entities.ApplicationLogo applogo = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string traceParameters = string.Empty;
            string sessionModifiedData = string.Empty;
            try
            {
                bool isTraceCategoryLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceCategoryLogEnabled)
                {
                    traceParameters = "Parameters - dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine+"company:"+company+Environment.NewLine+"servicecenter:"+ servicecenter+Environment.NewLine+"logotype:"+logotype+Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, traceParameters, string.Empty, string.Empty, string.Empty);
                }

                if (applicationconfiguration == null)
                {
                    applicationconfiguration = new MELNELIN.Application.Data.ApplicationConfiguration();
                }

                var logodata = applicationconfiguration.GetApplicationLogo(dealercode,company,servicecenter,logotype, userid);
                // Always returns a new ApplicationLogo. Each logo dictionary stays null unless a
                // row with that LogoKey is found.
                applogo = new MELNELIN.eInspection.Entities.ApplicationLogo();
                // There is no table-count check here, so the data layer must return at least one
                // table. An empty first table leaves every logo dictionary null.
                if (logodata != null && logodata.Tables[0].Rows.Count > 0)
                {
                    // Keys other than inspectionin, checkin and checkout are ignored.
                    for (int inc = 0; inc < logodata.Tables[0].Rows.Count; inc++)
                    {
                        if (logodata.Tables[0].Rows[inc]["LogoKey"].ToString().ToLower() == "inspectionin")
                        {
                            if (applogo.InspectionHeaderLogo == null)
                            {
                                applogo.InspectionHeaderLogo = new Dictionary<string, string>();
                            }
                            // LogoValue must be binary. The cast fails for a database null, and
                            // that failure is logged and rethrown. The bytes are returned
                            // Base64-encoded, keyed by the stored LogoKey spelling.
                            applogo.InspectionHeaderLogo.Add(logodata.Tables[0].Rows[inc]["LogoKey"].ToString(), Convert.ToBase64String((byte[])logodata.Tables[0].Rows[inc]["LogoValue"]));
                        }
                        else if (logodata.Tables[0].Rows[inc]["LogoKey"].ToString().ToLower() == "checkin")
                        {
                            // LogoKey is lower-cased only for the test. Because the stored
                            // spelling becomes the key, "CheckIn" and "checkin" rows become two
                            // entries, while two rows with the same spelling make Add throw.
                            if (applogo.CheckinHeaderLogo == null)
                            {
                                applogo.CheckinHeaderLogo = new Dictionary<string, string>();
                            }
                            // Base64 turns every three bytes into four characters. For example,
                            // bytes 01 02 03 become "AQID", and a 30,000-byte image becomes a
                            // 40,000-character string.
                            applogo.CheckinHeaderLogo.Add(logodata.Tables[0].Rows[inc]["LogoKey"].ToString(), Convert.ToBase64String((byte[])logodata.Tables[0].Rows[inc]["LogoValue"]));
                        }
                        else if (logodata.Tables[0].Rows[inc]["LogoKey"].ToString().ToLower() == "checkout")
                        {
                            if (applogo.CheckoutHeaderLogo == null)
                            {
                                applogo.CheckoutHeaderLogo = new Dictionary<string, string>();
                            }
                            applogo.CheckoutHeaderLogo.Add(logodata.Tables[0].Rows[inc]["LogoKey"].ToString(), Convert.ToBase64String((byte[])logodata.Tables[0].Rows[inc]["LogoValue"]));
                        }
                    }
                }
                if (isTraceCategoryLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (traceParameters == string.Empty)
                {
                    traceParameters = "Parameters - dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine + "company:" + company + Environment.NewLine + "servicecenter:" + servicecenter + Environment.NewLine + "logotype:" + logotype + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, traceParameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return applogo;
        }

        /// <summary>
        /// Returns null when the first table has no rows. There is no trace logging here.
        /// </summary>
        public MELNELIN.eInspection.Entities.CustomerInformation GetAppInformation(string dealercode,string company)
        {
            MELNELIN.eInspection.Entities.CustomerInformation custinfo = null;

            try
            {
                if (applicationconfiguration == null)
                {
                    applicationconfiguration = new MELNELIN.Application.Data.ApplicationConfiguration();
                }

                var custdata = applicationconfiguration.GetAppInformation(dealercode,company);
                // The table-count check covers only the first table. The second table is indexed
                // below without its own check, so it must be present whenever the first has rows.
                if (custdata != null && custdata.Tables.Count > 0 && custdata.Tables[0].Rows.Count > 0)
                {
                    custinfo = new MELNELIN.eInspection.Entities.CustomerInformation();
                    // DealerCode is filled from CustomerMasterId, not from a DealerCode column.
                    custinfo.DealerCode = custdata.Tables[0].Rows[0]["CustomerMasterId"].ToString();
                    // Version and Environment come from the same first row as CustomerMasterId,
                    // and any further rows in that table are ignored.
                    custinfo.Version = custdata.Tables[0].Rows[0]["ApplicationVersion"].ToString();
                    custinfo.Environment = custdata.Tables[0].Rows[0]["Environment"].ToString();
                    // The second result set is read by row position. Row 0 is taken as
                    // ADAuthentication and row 1 as IsPrincipalName, so the query must return
                    // exactly that order and at least two rows, or this throws.
                    custinfo.ADAuthentication = custdata.Tables[1].Rows[0]["ConfigurationValue"].ToString();
                    custinfo.IsPrincipalName = custdata.Tables[1].Rows[1]["ConfigurationValue"].ToString();
                }
            }
            catch (Exception)
            {
                // The bare rethrow writes no log entry; this method has no userid to key tracing
                // on.
                throw;
            }
            return custinfo;
        }

        /// <summary>
        /// Returns null, not an empty list, when no notification rows exist. Callers must check for
        /// null.
        /// </summary>
        public List<MELNELIN.eInspection.Entities.Notification> GetNotificationInfo(string dealercode,string company,string Activityid,string serviceofficecode,string userid = "")
        {
            // This variable is reused across rows, but a fresh object is assigned on every
            // iteration before it is added, so the list entries are distinct objects.
            MELNELIN.eInspection.Entities.Notification notificationInfo = null;
            List<MELNELIN.eInspection.Entities.Notification> nationinfo = null;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string traceParameters = string.Empty;
            string sessionModifiedData = string.Empty;
            try
            {
                // userid defaults to an empty string. When a caller omits it, that empty value is
                // what both the trace check and the data-layer call receive.
                bool isTraceCategoryLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceCategoryLogEnabled)
                {
                    traceParameters = "Parameters - dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine+"company:"+company+Environment.NewLine+"Activityid:"+ Activityid+Environment.NewLine+"serviceofficecode:"+serviceofficecode+Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, traceParameters, string.Empty, string.Empty, string.Empty);
                }

                if (applicationconfiguration == null)
                {
                    applicationconfiguration = new MELNELIN.Application.Data.ApplicationConfiguration();
                }

                var nationdata = applicationconfiguration.GetNotificationInfo(dealercode, company, Activityid,serviceofficecode,userid);

                // There is no table-count check here, so the data layer must return at least one
                // table.
                if (nationdata != null && nationdata.Tables[0].Rows.Count > 0)
                {
                    nationinfo = new List<MELNELIN.eInspection.Entities.Notification>();
                    // One Notification is built per row, in the order returned. A database null in
                    // any column comes through as an empty string; for example, a row with no CC
                    // gives an empty EmailAddressCC.
                    for (int inc=0;inc<nationdata.Tables[0].Rows.Count;inc++ )
                    {
                        notificationInfo = new MELNELIN.eInspection.Entities.Notification();
                        notificationInfo.Activity = nationdata.Tables[0].Rows[inc]["Activity"].ToString();
                        notificationInfo.EmailAddressTo = nationdata.Tables[0].Rows[inc]["EmailAddressTo"].ToString();
                        notificationInfo.EmailAddressCC = nationdata.Tables[0].Rows[inc]["EmailAddressCC"].ToString();
                        notificationInfo.Company = nationdata.Tables[0].Rows[inc]["Company"].ToString();
                        // The SMS column is mapped to SMSNumber. The other columns keep their
                        // names.
                        notificationInfo.SMSNumber = nationdata.Tables[0].Rows[inc]["SMS"].ToString();
                        notificationInfo.CountryCode = nationdata.Tables[0].Rows[inc]["CountryCode"].ToString();
                        nationinfo.Add(notificationInfo);
                    }

                    
                }

                if (isTraceCategoryLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (traceParameters == string.Empty)
                {
                    traceParameters = "Parameters - dealercode:" + dealercode + Environment.NewLine + "userid:" + userid + Environment.NewLine + "company:" + company + Environment.NewLine + "Activityid:" + Activityid+ Environment.NewLine + "serviceofficecode:" + serviceofficecode+ Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, traceParameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return nationinfo;
        }


        /// <summary>
        /// The list is passed through unchanged. How empty or null lists are handled is left to the
        /// data layer.
        /// </summary>
        public int SaveNotificationInfo(List<MELNELIN.eInspection.Entities.Notification> notification,string dealercode, string createdby, string modifiedby, string company,string serviceofficecode,string userid)
        {
            int success = 0;
            string methodName = className + MethodBase.GetCurrentMethod().Name;
            string traceParameters = string.Empty;
            string sessionModifiedData = string.Empty;
            try
            {
                bool isTraceCategoryLogEnabled = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (isTraceCategoryLogEnabled)
                {
                    // The notification list is not part of the trace text. Only the scalar
                    // arguments are logged, in userid-first order.
                    traceParameters = "Parameters - userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "company:" + company + Environment.NewLine + "serviceofficecode:" + serviceofficecode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, traceParameters, string.Empty, string.Empty, string.Empty);
                }

                if (applicationconfiguration == null)
                {
                    applicationconfiguration = new MELNELIN.Application.Data.ApplicationConfiguration();
                }

                // Arguments go through in this method's own order, unlike SaveApplicationLogo,
                // which reorders them.
                success = applicationconfiguration.SaveNotificationInfo(notification,dealercode, createdby, modifiedby, company,serviceofficecode , userid);

                if (isTraceCategoryLogEnabled)
                {
                    LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (traceParameters == string.Empty)
                {
                    traceParameters = "Parameters - userid:" + userid + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "createdby:" + createdby + Environment.NewLine + "modifiedby:" + modifiedby + Environment.NewLine + "company:" + company + Environment.NewLine + "serviceofficecode:" + serviceofficecode + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, traceParameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return success;
        }

        /// <summary>
        /// Returns null when no rows come back. There is no trace logging here.
        /// </summary>
        public List<MELNELIN.eInspection.Entities.NationInfo> GetAllCountryCode()
        {
            List<MELNELIN.eInspection.Entities.NationInfo> nationinfo = null;

            try
            {
                if (applicationconfiguration == null)
                {
                    applicationconfiguration = new MELNELIN.Application.Data.ApplicationConfiguration();
                }

                // The call takes no arguments, so every call fetches the full country list from
                // the data layer again.
                var nationdata = applicationconfiguration.GetAllCountryCode();

                // The data layer must return at least one table, as with the other loaders that
                // have no table-count check.
                if (nationdata != null && nationdata.Tables[0].Rows.Count > 0)
                {
                    nationinfo = new List<MELNELIN.eInspection.Entities.NationInfo>();
                    for (int inc = 0; inc < nationdata.Tables[0].Rows.Count; inc++)
                    {
                        // Each row gives one NationInfo carrying only a name and a code, and the
                        // row order is kept in the list.
                        MELNELIN.eInspection.Entities.NationInfo nation = new MELNELIN.eInspection.Entities.NationInfo();
                        nation.CountryName = nationdata.Tables[0].Rows[inc]["CountryName"].ToString();
                        // DailingCode is the column and property name as stored. Values are copied
                        // as text without formatting.
                        nation.DailingCode = nationdata.Tables[0].Rows[inc]["DailingCode"].ToString();
                        nationinfo.Add(nation);
                    }

                }
            }
            catch (Exception)
            {
                // The bare rethrow writes no log entry; there is no userid here to key tracing on.
                throw;
            }
            return nationinfo;
        }

    }
}
