/*
 * Supplies database connection strings and vault secrets to a DataManager, switching between
 * connection strings from the config file and values read from the vault. The constructor reads
 * app settings and registers the decrypted config connection strings. GetKeyVaultConfiguration
 * reads the vault settings row from the tenant database. When that row is active, it loads the
 * secrets into a static cache shared by every instance and registers the Baan and Crm connections
 * again from vault values. Save and Update write encrypted settings, clear the cache and reload it
 * when active. Secret lookups read the cache first and go to the vault only when it is empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Data.Entities;
using MELNELIN.eSales.Entities;
using MELNELIN.KeyVaultDLL;

namespace MELNELIN.Tenant.Data
{
    public class TenantDataHelper
    {
        #region Variables

        /// <summary>
        /// Each method that needs the DataManager creates it on first use. The constructor creates
        /// it through GenerateConfigConnStringObjects, so it is normally set before any public
        /// call.
        /// </summary>
        private DataManager DataManager;
        /// <summary>
        /// Holds the parameter set of the latest query. Each query method replaces it just before
        /// calling GetData.
        /// </summary>
        private Dictionary<string, object> parameters;

        /// <summary>
        /// Static, so one cache serves all instances in the process. An empty dictionary means
        /// nothing is loaded. GetKeyVaultAppConfig fills it and ClearKeyVaultDictionary swaps in a
        /// new empty one.
        /// </summary>
        private static Dictionary<string, string> keyVaultDictionary = new Dictionary<string, string>();

        private string ProductName = string.Empty;
        private string EnvironmentName = string.Empty;

        private NameValueCollection appsettings = null;

        /// <summary>
        /// Kept in its encrypted config form. Every use passes it through DecryptString first.
        /// </summary>
        private string tenantConnection = string.Empty;

        #endregion


        public TenantDataHelper()
        {
            // The settings must be read before GenerateConfigConnStringObjects runs, because it
            // uses tenantConnection. A missing TenantConnectionString entry makes the ToString
            // call throw a NullReferenceException.
            appsettings = ConfigurationManager.AppSettings;
            ProductName = ConfigurationManager.AppSettings["ProductName"];
            EnvironmentName = ConfigurationManager.AppSettings["Environment"];
            tenantConnection = ConfigurationManager.ConnectionStrings["TenantConnectionString"].ToString();

            // Registers the Baan, Crm and Tenant connections from config at construction, so the
            // DataManager has connections before any vault lookup is made.
            GenerateConfigConnStringObjects();
        }

        /// <summary>
        /// Get all KeyVault congig and assign it to dictionary
        /// </summary>
        /// <returns>Dictionary<string, string></returns>
        public Dictionary<string, string> GetKeyVaultAppConfig()
        {
            try
            {
                Dictionary<string, string> configData = new Dictionary<string, string>();
                TraceUtils.TraceInformation("Parameters - ''");
                // A cache hit returns the static dictionary itself, not a copy, so changes made by
                // a caller show up in the cache.
                if (keyVaultDictionary != null && keyVaultDictionary.Count > 0)
                {
                    configData = keyVaultDictionary;
                }
                else
                {
                    configData = new KeyVaultManager(tenantConnection, ProductName, EnvironmentName, "", 0, "").GetKeyVaultSecrets();
                    // The manager reports a failed read as an "|ERROR|" entry. Here that entry
                    // becomes an exception whose message wraps the vault's error text and whose
                    // Data carries the status code. The catch below then clears the cache.
                    if (configData != null && configData.ContainsKey("|ERROR|"))
                    {
                        throw new Exception("AZUREKEYVAULT_ERR|akv|" + configData["|ERROR|"] + "|akv|")
                        {
                            Data = {
                                    { "statusCode", "883" },
                                    { "innerException","AZUREKEYVAULT" },
                                    {"Message", "ForgotPwdLink"}
                                }
                        };
                    }
                    // The result is stored only after the error check, so a failed read is never
                    // cached. The Baan and Crm connections are then built again from the new
                    // values.
                    keyVaultDictionary = configData;
                    // GenerateConnStringObjects reads the BaanDBConnectionString and
                    // ConnectionString keys from the cache. If the vault lacks either key, a
                    // KeyNotFoundException reaches the catch below.
                    GenerateConnStringObjects();
                }

                return configData;
            }
            catch (Exception ex)
            {
                // Clearing on any failure also empties a cache that was already stored before the
                // failure. The next call therefore goes to the vault again.
                ClearKeyVaultDictionary();
                throw;
            }
        }

        /// <summary>
        /// Genarate Key Vault value for a KEY
        /// </summary>
        /// <param name="key"></param>
        /// <returns>string</returns>
        public string GetKeyVaultAppConfigByKey(string key)
        {
            try
            {
                TraceUtils.TraceInformation("Parameters - key:" + key + Environment.NewLine);
                string configData;
                if (keyVaultDictionary != null && keyVaultDictionary.Count > 0)
                {
                    // The indexer throws KeyNotFoundException when the key was not loaded. An
                    // empty cache takes the other branch and fetches from the vault.
                    configData = keyVaultDictionary[key];
                }
                else
                {
                    // This path fetches the single secret, then loads the cache, which also
                    // builds the connections from it.
                    configData = new KeyVaultManager(tenantConnection, ProductName, EnvironmentName, "", 0, "").GetSecretByName(key);
                    // The dictionary it returns is discarded; the call runs only to fill the cache
                    // and build the connections. The caller gets the single secret fetched on the
                    // line above.
                    GetKeyVaultAppConfig();
                }
                return configData;
            }
            catch (Exception ex)
            {
                // Rethrows with the stack trace intact. Nothing is cleared here, but a failure
                // inside the nested GetKeyVaultAppConfig already cleared the cache.
                throw;
            }
        }

        /// <summary>
        /// Clear all the KeyVault disctionary and add empty values
        /// </summary>
        public void ClearKeyVaultDictionary()
        {
            // A new instance is assigned rather than calling Clear(). Any dictionary returned to
            // callers earlier keeps its old contents.
            keyVaultDictionary = new Dictionary<string, string>();

            if (DataManager == null) { DataManager = new DataManager(); }
            // Tells the DataManager the vault is off after every clear, including the clear done
            // when a load fails.
            DataManager.UpdateKeyVaultVariable(false);
        }

        /// <summary>
        /// Genarate the connection objects after retriving KeyVault values
        /// </summary>
        public void GenerateConnStringObjects()
        {
            if (DataManager == null)
            {
                DataManager = new DataManager();
            }
            Dictionary<DataBaseType, string> conn = new Dictionary<DataBaseType, string>();

            // Vault values are used as they are, while the tenant string from config is still
            // decrypted. A missing key throws KeyNotFoundException, for example right after
            // ClearKeyVaultDictionary has run.
            string baanConn = keyVaultDictionary["BaanDBConnectionString"];
            string dbConn = keyVaultDictionary["ConnectionString"];
            string tenantConn = tenantConnection;
            conn.Add(DataBaseType.Baan, baanConn);
            conn.Add(DataBaseType.Crm, dbConn);
            conn.Add(DataBaseType.Tenant, DecryptString(tenantConn));
            DataManager.GetKeyVaultConnections(conn);
        }

        /// <summary>
        /// Counterpart to GenerateConnStringObjects for the config file: all three strings are
        /// decrypted, and the dictionary goes to GetConnections rather than GetKeyVaultConnections.
        /// A missing config entry throws a NullReferenceException.
        /// </summary>
        public void GenerateConfigConnStringObjects()
        {
            if (DataManager == null)
            {
                DataManager = new DataManager();
            }
            Dictionary<DataBaseType, string> conn = new Dictionary<DataBaseType, string>();

            string baanConn = ConfigurationManager.ConnectionStrings["BaanDBConnectionString"].ToString();
            string dbConn = ConfigurationManager.ConnectionStrings["ConnectionString"].ToString();
            string tenantConn = tenantConnection;
            conn.Add(DataBaseType.Baan, DecryptString(baanConn));
            conn.Add(DataBaseType.Crm, DecryptString(dbConn));
            conn.Add(DataBaseType.Tenant, DecryptString(tenantConn));
            DataManager.GetConnections(conn);
        }

        /// <summary>
        /// Get Configuration values from eSales.ER_DataBaseInfo
        /// </summary>
        /// <param name="product"></param>
        /// <param name="company"></param>
        /// <param name="environment"></param>
        /// <param name="enterpriseUnit"></param>
        /// <returns>KeyVaultInfo</returns>
        public KeyVaultInfo GetKeyVaultConfiguration(string product, string company, string environment, string enterpriseUnit)
        {
            TraceUtils.TraceMethodEntry("GetKeyVaultConfiguration_TenantData");
            TraceUtils.TraceInformation("Parameters - product:" + product + Environment.NewLine + "company:" + company + Environment.NewLine + "environment:" + environment + Environment.NewLine + "enterpriseUnit:" + enterpriseUnit + Environment.NewLine);
            KeyVaultInfo keyVaultInfo = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }

                string StrQry = ExtendDBProperties.GETKEYVAULTCONFIG;
                parameters = new Dictionary<string, object>()
                {
                    { ExtendDBParameters.PRODUCT, product },
                    { ExtendDBParameters.ENVIRONMENT, environment },
                    { ExtendDBParameters.COMPANY, company },
                    { ExtendDBParameters.ENTERPRISEUNIT, enterpriseUnit }
                };

                // Passes the decrypted tenant string directly, so the lookup works whichever
                // connections the DataManager currently holds.
                DataSet ds = DataManager.GetData(StrQry, parameters, DecryptString(tenantConnection));

                // Assumes the result has at least one table. With no rows the method returns null
                // and the DataManager is not told anything.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    keyVaultInfo = new KeyVaultInfo();
                    // Every row writes into the same object, so the last row wins. With two rows,
                    // the first active and the second inactive, the first loads the vault, the
                    // second passes false to the DataManager, and the result reports
                    // EnableKeyVault as false.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        keyVaultInfo.KeyVaultURL = DecryptString(dr["KeyVaultURL"].ToString());
                        keyVaultInfo.ClientID = DecryptString(dr["ClientID"].ToString());
                        keyVaultInfo.TenantID = DecryptString(dr["TenantID"].ToString());
                        keyVaultInfo.ClientSecret = DecryptString(dr["ClientSecret"].ToString());
                        // A DBNull in IsActive makes Convert.ToBoolean throw InvalidCastException.
                        keyVaultInfo.EnableKeyVault = Convert.ToBoolean(dr["IsActive"]);
                        DataManager.UpdateKeyVaultVariable(keyVaultInfo.EnableKeyVault);
                        if (keyVaultInfo.EnableKeyVault)
                        {
                            // With a filled cache, GetKeyVaultAppConfig returns early without
                            // building connections. The next call makes sure they are built. With
                            // an empty cache, the connections are built twice.
                            GetKeyVaultAppConfig();
                            GenerateConnStringObjects();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged before rethrowing. The exit trace below is skipped on
                // failure.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetKeyVaultConfiguration_TenantData");
            return keyVaultInfo;
        }

        /// <summary>
        /// Save Configuration Values to eSales.ER_DataBaseInfo
        /// </summary>
        /// <param name="keyValueUrl"></param>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <param name="tenantId"></param>
        /// <param name="product"></param>
        /// <param name="environment"></param>
        /// <param name="createdBy"></param>
        /// <param name="tenantCode"></param>
        /// <param name="company"></param>
        /// <param name="enterpriseUnit"></param>
        /// <param name="isActive"></param>
        /// <returns>DataSet</returns>
        public DataSet SaveKeyVaultConfiguration(string keyValueUrl, string clientId, string clientSecret, string tenantId, string product,
                                                 string environment, string createdBy, string tenantCode, string company, string enterpriseUnit, string isActive)
        {
            TraceUtils.TraceMethodEntry("SaveKeyVaultConfiguration_TenantData");
            TraceUtils.TraceInformation("Parameters - keyValueUrl:" + keyValueUrl + Environment.NewLine +
                                              "clientId:" + clientId + Environment.NewLine +
                                              "clientSecret:***" + Environment.NewLine +
                                              "tenantId:" + tenantId + Environment.NewLine +
                                              "product:" + product + Environment.NewLine +
                                              "environment:" + environment + Environment.NewLine +
                                              "createdBy:" + createdBy + Environment.NewLine +
                                              "tenantCode:" + tenantCode + Environment.NewLine +
                                              "company:" + company + Environment.NewLine +
                                              "enterpriseUnit:" + enterpriseUnit + Environment.NewLine +
                                              "isActive:" + isActive + Environment.NewLine);
            DataSet ds = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }

                string StrQry = ExtendDBProperties.SAVEKEYVAULTCONFIG;
                // Only the four vault credentials are encrypted, matching the DecryptString calls
                // in GetKeyVaultConfiguration. The other fields are stored as given.
                parameters = new Dictionary<string, object>()
                {
                    { ExtendDBParameters.KEYVALUEURL, EncryptString(keyValueUrl) },
                    { ExtendDBParameters.ClIENTID, EncryptString(clientId) },
                    { ExtendDBParameters.ClIENTSECRET, EncryptString(clientSecret) },
                    { ExtendDBParameters.TENANTID,EncryptString(tenantId) },
                    { ExtendDBParameters.PRODUCT, product },
                    { ExtendDBParameters.ENVIRONMENT, environment },
                    { ExtendDBParameters.CREATEDBY, createdBy },
                    { ExtendDBParameters.TENANTCODE, tenantCode },
                    { ExtendDBParameters.COMPANY, company },
                    { ExtendDBParameters.ENTERPRISEUNIT, enterpriseUnit },
                    { ExtendDBParameters.ISACTIVE, isActive }
                };

                // The write also goes through GetData. Any DataSet the statement returns is handed
                // back to the caller.
                ds = DataManager.GetData(StrQry, parameters, DecryptString(tenantConnection));

                // Clearing before the reload stops GetKeyVaultAppConfig from returning the old
                // cached secrets instead of fetching the ones just saved.
                ClearKeyVaultDictionary();
                // Parses the string: "true" or "False" is accepted, null gives false, and "1"
                // throws FormatException. This runs after the write and the clear, so a bad value
                // fails with the row already saved and the cache empty.
                if (Convert.ToBoolean(isActive))
                {
                    // Fetches the secrets again with the new settings. GenerateConnStringObjects
                    // repeats the connection build that this call has just done.
                    GetKeyVaultAppConfig();
                    GenerateConnStringObjects();
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SaveKeyVaultConfiguration_TenantData");
            return ds;
        }

        /// <summary>
        /// Update Configuration Values in eSales.ER_DataBaseInfo
        /// </summary>
        /// <param name="keyValueUrl"></param>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <param name="tenantId"></param>
        /// <param name="product"></param>
        /// <param name="environment"></param>
        /// <param name="modifiedBy"></param>
        /// <param name="tenantCode"></param>
        /// <param name="company"></param>
        /// <param name="enterpriseUnit"></param>
        /// <param name="isActive"></param>
        /// <returns>DataSet</returns>
        public DataSet UpdateKeyVaultConfiguration(string keyValueUrl, string clientId, string clientSecret, string tenantId, string product,
                                                  string environment, string modifiedBy, string tenantCode, string company, string enterpriseUnit, string isActive)
        {
            TraceUtils.TraceMethodEntry("UpdateKeyVaultConfiguration_TenantData");
            TraceUtils.TraceInformation("Parameters - keyValueUrl:" + keyValueUrl + Environment.NewLine +
                                              "clientId:" + clientId + Environment.NewLine +
                                              "clientSecret:***" + Environment.NewLine +
                                              "tenantId:" + tenantId + Environment.NewLine +
                                              "product:" + product + Environment.NewLine +
                                              "environment:" + environment + Environment.NewLine +
                                              "modifiedBy:" + modifiedBy + Environment.NewLine +
                                              "tenantCode:" + tenantCode + Environment.NewLine +
                                              "company:" + company + Environment.NewLine +
                                              "enterpriseUnit:" + enterpriseUnit + Environment.NewLine +
                                              "isActive:" + isActive + Environment.NewLine);
            DataSet ds = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }

                string StrQry = ExtendDBProperties.UPDATEKEYVAULTCONFIG;
                parameters = new Dictionary<string, object>()
                {
                    { ExtendDBParameters.KEYVALUEURL, EncryptString(keyValueUrl) },
                    { ExtendDBParameters.ClIENTID, EncryptString(clientId) },
                    { ExtendDBParameters.ClIENTSECRET, EncryptString(clientSecret) },
                    { ExtendDBParameters.TENANTID,EncryptString(tenantId) },
                    { ExtendDBParameters.PRODUCT, product },
                    { ExtendDBParameters.ENVIRONMENT, environment },
                    { ExtendDBParameters.MODIFIED_BY, modifiedBy },
                    { ExtendDBParameters.TENANTCODE, tenantCode },
                    { ExtendDBParameters.COMPANY, company },
                    { ExtendDBParameters.ENTERPRISEUNIT, enterpriseUnit },
                    { ExtendDBParameters.ISACTIVE, isActive }
                };

                // Same order as SaveKeyVaultConfiguration: write, clear the cache, then reload if
                // active. Only the query and the modified-by parameter differ.
                ds = DataManager.GetData(StrQry, parameters, DecryptString(tenantConnection));

                ClearKeyVaultDictionary();
                // The same string parsing and failure timing apply as in
                // SaveKeyVaultConfiguration.
                if (Convert.ToBoolean(isActive))
                {
                    GetKeyVaultAppConfig();
                    GenerateConnStringObjects();
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("UpateKeyVaultConfiguration_TenantData");
            return ds;
        }

        /// <summary>
        /// Get is KeyVault enbaled boolean value from Tenant DB
        /// </summary>
        /// <returns></returns>
        public bool EnableKeyVault()
        {
            try
            {
                TraceUtils.TraceMethodEntry("EnableKeyVault_TenantData");
                TraceUtils.TraceInformation("Parameters - ''");
                // Beyond reading the flag, this call loads the cache and sets up the vault
                // connections when the row is active. Callers that only check the flag still
                // trigger the vault fetch.
                KeyVaultInfo keyVaultInfo = GetKeyVaultConfiguration(ProductName, "0", EnvironmentName, string.Empty);
                // The null-conditional yields a null bool? when no row exists. Convert.ToBoolean
                // of null returns false, so a missing row reads as disabled.
                return Convert.ToBoolean(keyVaultInfo?.EnableKeyVault);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Encrypt a given data
        /// </summary>
        /// <param name="orgData"></param>
        /// <returns>string</returns>
        public string EncryptString(string orgData)
        {
            try
            {
                // Only a mask is traced, so the plaintext never reaches the trace output.
                TraceUtils.TraceInformation("Parameters - orgData:***" + Environment.NewLine);
                return CommonCls.Encrypt(orgData);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Decrypt a given data
        /// </summary>
        /// <param name="orgData"></param>
        /// <returns>string</returns>
        public string DecryptString(string orgData)
        {
            try
            {
                // Config and database values are decrypted again on each use; nothing here caches
                // the plaintext.
                TraceUtils.TraceInformation("Parameters - orgData:***" + Environment.NewLine);
                return CommonCls.Decrypt(orgData);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

    }
}
