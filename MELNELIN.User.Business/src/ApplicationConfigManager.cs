/*
 * Moves the application's configuration between callers and the data layer, encrypting or
 * decrypting selected fields on the way. SaveApplicationConfig turns SMTP and LDAP fields that
 * arrive encrypted back into plain text and encrypts the Azure sign-in fields, then passes the
 * object to User_.SaveApplicationConfig. GetApplicationConfig goes the other way. It reads
 * configuration rows from User_.GetApplicationConfig, may replace each flagged row's value with
 * one from a key-vault dictionary supplied by TenantDataHelper, and maps each known key onto an
 * ApplicationConfig property. The two methods share no state and build their own helper objects on
 * each call; the fields one encrypts are largely the ones the other decrypts.
 */
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.Tenant.Data;
using MELNELIN.User.Data;
using MELNELIN.eSales.Entities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using User_ = MELNELIN.User.Data.User;

namespace MELNELIN.User.Business
{
    /// <summary>
    /// SaveApplicationConfig & GetApplicationConfig
    /// </summary>
    public class ApplicationConfigManager
    {
        /// <summary>
        /// Returns whatever value the data layer's save reports; any exception is rethrown rather
        /// than turned into a result. The passed-in object is changed in place, so after the call
        /// the caller sees its fields in converted form.
        /// </summary>
        public int SaveApplicationConfig(ApplicationConfig appconfig)
        {
            // Entry and exit traces form a pair. The exit trace is skipped when an exception
            // escapes, because the catch rethrows.
            TraceUtils.TraceMethodEntry("SaveApplicationConfig_ApplicationConfigManager");
            int result = 0;
            try
            {
                User_ user = new User_();
                // Each SMTP field is converted separately, and a null field stays null instead of
                // going to Security.Decrypt. GetApplicationConfig encrypts these same three fields
                // when it reads them, so this step turns them back into plain text.
                if (appconfig.SMTPUsername != null)
                {
                    appconfig.SMTPUsername = Security.Decrypt(appconfig.SMTPUsername);
                }
                if (appconfig.SMTPServer != null)
                {
                    appconfig.SMTPServer = Security.Decrypt(appconfig.SMTPServer);
                }
                if (appconfig.SMTPPassword != null)
                {
                    appconfig.SMTPPassword = Security.Decrypt(appconfig.SMTPPassword);
                }
                // Unlike the SMTP fields, LDAPPath and ADUserId are handled as a pair. If either
                // one is non-null, both go through Security.Decrypt, including a partner that is
                // null.
                if (appconfig.LDAPPath != null || appconfig.ADUserId != null)
                {
                    appconfig.LDAPPath = Security.Decrypt(appconfig.LDAPPath);
                    appconfig.ADUserId = Security.Decrypt(appconfig.ADUserId);
                }

                // The Azure block runs when AzureApplicationName or AzureServiceName has text.
                // Every Azure, client-secret, redirect and MSAL field inside it is then encrypted,
                // whether or not that field is empty. When both names are null or empty, none of
                // these fields is touched and all go to the data layer as received.
                if (!string.IsNullOrEmpty(appconfig.AzureApplicationName) || !string.IsNullOrEmpty(appconfig.AzureServiceName))
                {
                    appconfig.AzureApplicationName = Security.Encrypt(appconfig.AzureApplicationName);
                    appconfig.AzureServiceName = Security.Encrypt(appconfig.AzureServiceName);
                    appconfig.AzureTenantName = Security.Encrypt(appconfig.AzureTenantName);
                    appconfig.AzureTenantID = Security.Encrypt(appconfig.AzureTenantID);
                    appconfig.AzureDomain = Security.Encrypt(appconfig.AzureDomain);
                    appconfig.AzureClientID = Security.Encrypt(appconfig.AzureClientID);
                    appconfig.InstanceURL = Security.Encrypt(appconfig.InstanceURL);
                    appconfig.ClientSecretID = Security.Encrypt(appconfig.ClientSecretID);
                    appconfig.ClientSecretValue = Security.Encrypt(appconfig.ClientSecretValue);
                    appconfig.RedirectURI_Web = Security.Encrypt(appconfig.RedirectURI_Web);
                    appconfig.RedirectURI_iOS = Security.Encrypt(appconfig.RedirectURI_iOS);
                    appconfig.RedirectURI_Admin = Security.Encrypt(appconfig.RedirectURI_Admin);

                    // MSALConfiguration_Android sits behind the same gate as the Azure names, and
                    // GetApplicationConfig decrypts it alongside them.
                    appconfig.MSALConfiguration_Android = Security.Encrypt(appconfig.MSALConfiguration_Android);
                }

                // The save runs only after all the conversions above, so the data layer receives
                // the converted values.
                result = user.SaveApplicationConfig(appconfig);
            }
            catch (Exception ex)
            {
                // Only the message is traced. The bare throw keeps the original exception and its
                // stack trace for the caller.
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("SaveApplicationConfig_ApplicationConfigManager");
            return result;
        }

        /// <summary>
        /// Returns null when the data set is null or its first table has no rows. Otherwise it
        /// returns a new ApplicationConfig filled from the rows, the two password links and, where
        /// enabled, the key vault. Throws an exception whose message starts with
        /// "AZUREKEYVAULT_MISSING" when vault mode needs a value the vault dictionary lacks.
        /// </summary>
        public ApplicationConfig GetApplicationConfig()
        {
            TraceUtils.TraceMethodEntry("GetApplicationConfig_ApplicationConfigManager");
            ApplicationConfig appConfig = null;
            try
            {
                // Starts as an empty dictionary so the lookups below always have a valid object.
                // It is read only when vault mode is on.
                var keyValuePairs = new Dictionary<string, string>();
                TenantDataHelper tenantDataHelper = new TenantDataHelper();
                // The vault flag is read once and steers both the link lookups and every row.
                // Vault values are fetched before the database rows, so a single dictionary serves
                // all lookups.
                bool keyVaultEnabled = tenantDataHelper.EnableKeyVault();
                if (keyVaultEnabled)
                {
                    // The fetched dictionary replaces the empty one. The row lookups below search
                    // it by underscore-free key names.
                    keyValuePairs = tenantDataHelper.GetKeyVaultAppConfig();
                }
                User_ user = new User_();
                DataSet ds = user.GetApplicationConfig();
                // Tables[0] is indexed directly, so a non-null data set must contain at least one
                // table. An empty first table gives a null result, not an empty config.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The two password links are set before any row is processed. They come from
                    // outside the database rows: from the vault dictionary in vault mode,
                    // otherwise from application settings.
                    appConfig = new ApplicationConfig();
                    if (keyVaultEnabled)
                    {
                        // In vault mode the link is taken only when the vault dictionary has the
                        // key and the KeyVaultConfigs application setting contains the name. That
                        // check is a substring match on the setting text, so the setting must
                        // exist. Failing either test throws rather than falling back to the
                        // ForgotPwdLink application setting.
                        if (keyValuePairs.ContainsKey("ForgotPwdLink") && (ConfigurationManager.AppSettings["KeyVaultConfigs"].Contains("ForgotPwdLink")))
                        {
                            appConfig.ForgotPwdLink = keyValuePairs["ForgotPwdLink"];
                        }
                        else
                        {
                            // The message puts the missing key between "|akv|" markers. The Data
                            // entries carry a status code, an "AZUREKEYVAULT" tag and the key
                            // name, for callers that read the exception's Data rather than its
                            // text.
                            Exception ex = new Exception("AZUREKEYVAULT_MISSING|akv|ForgotPwdLink|akv|")
                            { Data = { { "statusCode", "883" }, { "innerException", "AZUREKEYVAULT" }, { "Message", "ForgotPwdLink" } } };
                            throw ex;
                        }
                    }
                    else
                    {
                        // Outside vault mode the ForgotPwdLink application setting must exist; a
                        // missing entry gives null and the ToString call throws.
                        appConfig.ForgotPwdLink = ConfigurationManager.AppSettings["ForgotPwdLink"].ToString();
                    }
                    if (keyVaultEnabled)
                    {
                        // Same rule as ForgotPwdLink: the value must be in the vault dictionary
                        // and named in KeyVaultConfigs, with no fallback.
                        if (keyValuePairs.ContainsKey("ChangePwdLink") && (ConfigurationManager.AppSettings["KeyVaultConfigs"].Contains("ChangePwdLink")))
                        {
                            appConfig.ChangePwdLink = keyValuePairs["ChangePwdLink"];
                        }
                        else
                        {
                            Exception ex = new Exception("AZUREKEYVAULT_MISSING|akv|ChangePwdLink|akv|")
                            { Data = { { "statusCode", "883" }, { "innerException", "AZUREKEYVAULT" }, { "Message", "ChangePwdLink" } } };
                            throw ex;
                        }
                    }
                    else
                    {
                        // As with ForgotPwdLink, this application setting must exist outside vault
                        // mode.
                        appConfig.ChangePwdLink = ConfigurationManager.AppSettings["ChangePwdLink"].ToString();
                    }

                    // Each row is a ConfigurationKey/ConfigurationValue pair. Keys are compared in
                    // lower case, so "SMTPServer" and "smtpserver" fill the same property. Rows
                    // whose key matches no branch are skipped. A repeated key overwrites a plain
                    // property, but makes Dictionary.Add throw in the map branches.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Both values are reset for each row, so a vault value found for one row
                        // never carries into the next.
                        string keyVaultValue = string.Empty;
                        bool keyValueMatch = false;
                        // Convert.ToBoolean on IsKeyVault runs only in vault mode, because &&
                        // stops when the flag is false. Outside vault mode every row uses its
                        // database value, even if the row is flagged.
                        if (keyVaultEnabled && Convert.ToBoolean(ds.Tables[0].Rows[i]["IsKeyVault"]))
                        {
                            // The vault name is the row key with every underscore removed; for
                            // example, "RedirectURI_Web" is looked up as "RedirectURIWeb". A
                            // flagged row whose name is missing throws rather than falling back to
                            // its ConfigurationValue.
                            if (keyValuePairs.ContainsKey(ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().Replace("_", "")))
                            {
                                keyValueMatch = true;
                                keyVaultValue = keyValuePairs[ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().Replace("_", "")];
                            }
                            else
                            {
                                Exception ex = new Exception("AZUREKEYVAULT_MISSING|akv|" + ds.Tables[0].Rows[i]["ConfigurationKey"].ToString() + "|akv|")
                                { Data = { { "statusCode", "883" }, { "innerException", "AZUREKEYVAULT" }, { "Message", ds.Tables[0].Rows[i]["ConfigurationKey"].ToString() } } };
                                throw ex;
                            }
                        }

                        // Branches are tried in order and the first match wins. Most compare the
                        // whole lower-cased key. The four Contains branches match any key that
                        // includes their text, so a key matching several of them goes to the
                        // earliest one.
                        if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "companylist")
                        {
                            appConfig.CompanyList = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "recentsalesdays")
                        {
                            appConfig.RecentSalesDays = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "displayifcountzero")
                        {
                            appConfig.DisplayIfCountZero = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "smtpserver")
                        {
                            // SMTP values are returned encrypted whichever source they come from.
                            // SaveApplicationConfig decrypts the same fields when they come back.
                            appConfig.SMTPServer = keyValueMatch ? Security.Encrypt(keyVaultValue) : Security.Encrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "adminemail")
                        {
                            appConfig.AdminEmail = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "smtpusername")
                        {
                            appConfig.SMTPUsername = keyValueMatch ? Security.Encrypt(keyVaultValue) : Security.Encrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "smtppassword")
                        {
                            appConfig.SMTPPassword = keyValueMatch ? Security.Encrypt(keyVaultValue) : Security.Encrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower().Contains("equipmentdetails"))
                        {
                            // Each image-URL map is created at its first matching row, so the
                            // property stays null when no row matches. The map key is the original
                            // key as stored, not lower-cased, and Dictionary.Add throws if two
                            // rows share it.
                            if (appConfig.EquipmentsImagesConfigURL == null)
                            {
                                appConfig.EquipmentsImagesConfigURL = new Dictionary<string, string>();
                            }
                            appConfig.EquipmentsImagesConfigURL.Add(ds.Tables[0].Rows[i]["ConfigurationKey"].ToString(), keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower().Contains("productsubcategories"))
                        {
                            if (appConfig.ModelsImagesConfigURL == null)
                            {
                                appConfig.ModelsImagesConfigURL = new Dictionary<string, string>();
                            }
                            // Same lazy-creation pattern, for keys containing
                            // "productsubcategories". This branch is tested before the
                            // "productcategories" one.
                            appConfig.ModelsImagesConfigURL.Add(ds.Tables[0].Rows[i]["ConfigurationKey"].ToString(), keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower().Contains("productcategories"))
                        {
                            if (appConfig.ProductCategoriesImagesConfigURL == null)
                            {
                                appConfig.ProductCategoriesImagesConfigURL = new Dictionary<string, string>();
                            }
                            // A key containing "productcategories" lands here only if no earlier
                            // branch matched it. As with the other maps, a duplicate key makes Add
                            // throw.
                            appConfig.ProductCategoriesImagesConfigURL.Add(ds.Tables[0].Rows[i]["ConfigurationKey"].ToString(), keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "ldappath")
                        {
                            // LDAP fields are encrypted on the way out, matching their decryption
                            // in SaveApplicationConfig.
                            appConfig.LDAPPath = keyValueMatch ? Security.Encrypt(keyVaultValue) : Security.Encrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "aduserid")
                        {
                            appConfig.ADUserId = keyValueMatch ? Security.Encrypt(keyVaultValue) : Security.Encrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "adpassword")
                        {
                            // ADPassword is encrypted only when it comes from the vault; a
                            // database value is copied as stored.
                            appConfig.ADPassword = keyValueMatch ? Security.Encrypt(keyVaultValue) : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "isidmenabled")
                        {
                            appConfig.IsIdmEnabled = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "usestagingforidm")
                        {
                            appConfig.UseStagingForIdm = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "islmsenabled")
                        {
                            appConfig.IsLMSEnabled = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "lmscustomercode")
                        {
                            appConfig.LMSCustomerCode = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "lmsenvironmentcode")
                        {
                            appConfig.LMSEnvironmentCode = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "lmsapplicationcode")
                        {
                            appConfig.LMSApplicationCode = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "lmsservice")
                        {
                            appConfig.LMSservice = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "validationby")
                        {
                            appConfig.ValidationBy = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "readimagefiletypes")
                        {
                            appConfig.ReadImageFileTypes = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "readvideofiletypes")
                        {
                            appConfig.ReadVideoFileTypes = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "readothersfiletypes")
                        {
                            appConfig.ReadOthersFileTypes = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "writeimagefiletypes")
                        {
                            appConfig.WriteImageFileTypes = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "maximageselectionforupload")
                        {
                            appConfig.MaxImageSelectionForUpload = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "maxsizeofimage")
                        {
                            appConfig.MaxSizeOfImage = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "imgscalingfactor")
                        {
                            // The conditional operator groups to the right. A vault value is used
                            // as is; otherwise an empty database value becomes "0". For example,
                            // ConfigurationValue "" gives "0", "1.5" gives "1.5", and an empty
                            // vault value stays empty.
                            appConfig.ImgScalingFactor = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString() == "" ? "0" : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "minresolutionedge")
                        {
                            // Same right-grouped default as ImgScalingFactor: an empty database
                            // value becomes "0", while a vault value is kept unchanged.
                            appConfig.MinResolutionEdge = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString() == "" ? "0" : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "connectiontestapi")
                        {
                            appConfig.ConnectionTestAPI = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "isanalyticsenabled_web")
                        {
                            appConfig.IsAnalyticsEnabled_Web = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "isanalyticsenabled_admin")
                        {
                            appConfig.IsAnalyticsEnabled_Admin = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "analyticsscript_webhead")
                        {
                            appConfig.AnalyticsScript_WebHead = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "analyticsscript_adminhead")
                        {
                            appConfig.AnalyticsScript_AdminHead = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "analyticsscript_webbody")
                        {
                            appConfig.AnalyticsScript_WebBody = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "analyticsscript_adminbody")
                        {
                            appConfig.AnalyticsScript_AdminBody = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "googleapikey")
                        {
                            appConfig.GoogleAPIKey = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "authenticationtype")
                        {
                            appConfig.AuthenticationType = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "azureservicename")
                        {
                            // Azure and MSAL fields go the opposite way from the SMTP fields.
                            // Their value, from the vault or the database, is decrypted before
                            // being returned, matching the encryption in SaveApplicationConfig.
                            appConfig.AzureServiceName = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "azuretenantname")
                        {
                            appConfig.AzureTenantName = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "azuretenantid")
                        {
                            appConfig.AzureTenantID = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "azureapplicationname")
                        {
                            appConfig.AzureApplicationName = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "azuredomain")
                        {
                            appConfig.AzureDomain = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "azureclientid")
                        {
                            appConfig.AzureClientID = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "instanceurl")
                        {
                            appConfig.InstanceURL = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "clientsecretid")
                        {
                            appConfig.ClientSecretID = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "clientsecretvalue")
                        {
                            appConfig.ClientSecretValue = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "redirecturi_web")
                        {
                            appConfig.RedirectURI_Web = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "redirecturi_ios")
                        {
                            appConfig.RedirectURI_iOS = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "redirecturi_admin")
                        {
                            appConfig.RedirectURI_Admin = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "msalconfiguration_android")
                        {
                            appConfig.MSALConfiguration_Android = keyValueMatch ? Security.Decrypt(keyVaultValue) : Security.Decrypt(ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "showprodcat")
                        {
                            appConfig.ShowProdCat = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower().Contains("productcategorylist"))
                        {
                            if (appConfig.ProductCategoryList == null)
                            {
                                appConfig.ProductCategoryList = new Dictionary<string, string>();
                            }
                            // Only the segment after the first underscore becomes the map key; for
                            // example, "ProductCategoryList_Tools" and
                            // "ProductCategoryList_Tools_X" both give "Tools". A key with no
                            // underscore makes index [1] throw, and two keys with the same segment
                            // make Add throw.
                            appConfig.ProductCategoryList.Add(ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().Split('_')[1], keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString());
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "collectdiagnosticsurl")
                        {
                            appConfig.CollectDiagnosticsURL = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "collectdiagnosticssourceapp")
                        {
                            appConfig.CollectDiagnosticsSourceApp = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                        else if (ds.Tables[0].Rows[i]["ConfigurationKey"].ToString().ToLower() == "encryptdecrypturl")
                        {
                            // This is the last branch; a row whose key matches nothing up to here
                            // leaves the config unchanged.
                            appConfig.EncryptDecryptURL = keyValueMatch ? keyVaultValue : ds.Tables[0].Rows[i]["ConfigurationValue"].ToString();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Same trace-and-rethrow as in the save, so vault-missing exceptions reach the
                // caller with their Data entries intact.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetApplicationConfig_ApplicationConfigManager");
            // A null result means the data set was null or had no rows, not a failure, because
            // failures propagate as exceptions.
            return appConfig;
        }
    }
}
