/*
 * Runs a named database object, either a stored procedure or SQL text, against one of three
 * databases chosen by DataBaseType or against a connection string the caller gives. It returns a
 * DataSet, a reader, a row count or the first output value. Each call reuses or rebuilds a cached
 * Database for the requested key, then picks text or stored-procedure commands from the configured
 * provider name and the object-type flag. In stored-procedure mode it binds each input as a string
 * before executing. The plain and key-vault connection strings are static and start empty, so
 * GetConnections, or GetKeyVaultConnections with UpdateKeyVaultVariable, has to run before the
 * first query on any instance.
 */
using MELNELIN.eInfra.DiagnosticsSetup;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace MELNELIN.eSales.Data.Entities
{
    /// <summary>
    /// Each instance keeps its resolved Database, last command and last results in fields that
    /// every call overwrites, so one instance must not serve two calls at the same time. The
    /// connection strings behind those Database objects are shared by all instances.
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Read once in the constructor and never replaced. Its ProviderName drives the command
        /// choice in every method, including the overload that receives its own connection string.
        /// </summary>
        private ConnectionStringSettings connectionstring;
        /// <summary>
        /// Reused across calls for as long as datasourcekey still equals the requested key, so a
        /// run of calls against one database builds only one SqlDatabase.
        /// </summary>
        private Database datasource;
        private DbCommand command;
        private DataSet resultdataset;
        /// <summary>
        /// When true, SqlClient and DB2 objects run as SQL text and GetData and both SetData
        /// overloads skip parameter binding. When false, they run as stored procedures with bound
        /// parameters.
        /// </summary>
        private bool isdbobjecttypequery;
        /// <summary>
        /// Holds either a boxed DataBaseType or a connection string. Object.Equals between the two
        /// kinds is always false, so switching between the enum overloads and the string overload
        /// always rebuilds the Database.
        /// </summary>
        private object datasourcekey;


       
        private string extenddb = string.Empty;
        /// <summary>
        /// Starts as an empty string and keeps the last output value between SetData calls. A call
        /// with no output parameters therefore returns whatever an earlier call on this instance
        /// left here.
        /// </summary>
        private object resultobject = string.Empty;

        /// <summary>
        /// Static switch read only while a Database is being built, when the requested key differs
        /// from the cached one or nothing is cached. An instance that keeps asking for the same
        /// database goes on using the Database it already holds after this changes.
        /// </summary>
        private static bool isKeyVaultEnable = false;
        /// <summary>
        /// A lookup for a DataBaseType with no entry throws KeyNotFoundException, which the calling
        /// method traces and rethrows.
        /// </summary>
        private static Dictionary<DataBaseType, string> keyVaultConnStrings = new Dictionary<DataBaseType, string>();

        /// <summary>
        /// Plain connection strings for EXTEND, LOCAL and TENANT. GetConnections sets them together
        /// and GetDatabase reads them, and they are shared by every instance.
        /// </summary>
        private static string ConnErp = string.Empty;
        private static string ConnLocal = string.Empty;
        private static string ConnTenant = string.Empty;

        /// <summary>
        /// Compared against the trimmed, lowercased provider name, so these must stay all
        /// lowercase.
        /// </summary>
        private const string sqlclient = "system.data.sqlclient";
        private const string oledb = "system.data.oledb";
        private const string ibmdb2 = "ibm.data.db2";

        /// <summary>
        /// The named connection string entry has to exist, because every data method reads its
        /// ProviderName. Convert.ToBoolean(null) returns false, so an absent object-type setting
        /// selects stored-procedure mode.
        /// </summary>
        public DataManager()
        {
            extenddb = DataSettings.BAAN_DB_CONNECTIONSTRING;
            connectionstring = ConfigurationManager.ConnectionStrings[extenddb];
            isdbobjecttypequery = Convert.ToBoolean(ConfigurationManager.AppSettings[DataSettings.IS_OBJECT_TYPE_QUERY]);
        }
        

        /// <summary>
        /// database connection
        /// </summary>
        /// <param name="databaseobject">object can be table/view/sp for database</param>
        /// <param name="parameters">parameters for input</param>
        /// <param name="typeofdatabase">enum to chose type of database (EXTEND when not given)</param>
        public DataSet GetData(string databaseobject, Dictionary<string, object> parameters, DataBaseType typeofdatabase = DataBaseType.EXTEND)
        {
            try
            {
                TraceUtils.TraceMethodEntry("GetData_DataManager");
                // A null parameters dictionary is traced as an empty one, so tracing does not
                // throw on null input. Null values concatenate as empty text, so "Key=" appears in
                // the log.
                TraceUtils.TraceInformation("Parameters - databaseobject:" + databaseobject + 
                    Environment.NewLine + "parameters:" + String.Join(";",(parameters ?? new Dictionary<string, object>()).Select(x=>(x.Key + "=" + x.Value)).ToArray()) + 
                    Environment.NewLine + "typeofdatabase:" + typeofdatabase.ToString());

                // A new Database is built only when none exists or the key differs. The enum
                // aliases share values, so calling with DataBaseType.Crm after a call with LOCAL
                // reuses the same Database, since both equal 1.
                if (datasource == null || !Equals(datasourcekey, typeofdatabase))
                {
                    // Cleared before the new key is stored. If building the Database throws,
                    // datasource stays null and the next call rebuilds it instead of using a stale
                    // one.
                    datasource = null;
                    datasourcekey = typeofdatabase;
                    if (isKeyVaultEnable)
                    {
                        // The key-vault path builds a SqlDatabase directly from the stored string
                        // for this exact enum value. Aliases such as eSales look up the EXTEND
                        // entry, because they share its value.
                        datasource = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(keyVaultConnStrings[typeofdatabase]);
                    }
                    else
                    {
                        // GetDatabase returns null for a value outside the three declared cases,
                        // and the command calls below then have no Database to use.
                        datasource = GetDatabase(typeofdatabase);
                    }
                   
                }
                // OLE DB always runs the object as SQL text. SqlClient and DB2 use text in query
                // mode and a stored procedure otherwise. Any other provider gets text.
                if (connectionstring.ProviderName.Trim().ToLower() == oledb)
                {
                    command = datasource.GetSqlStringCommand(databaseobject);
                }
                else if (connectionstring.ProviderName.Trim().ToLower() == sqlclient || connectionstring.ProviderName.Trim().ToLower() == ibmdb2)
                {
                    if (isdbobjecttypequery)
                    {
                        command = datasource.GetSqlStringCommand(databaseobject);
                    }
                    else
                    {
                        command = datasource.GetStoredProcCommand(databaseobject);
                    }
                }
                else
                {
                    command = datasource.GetSqlStringCommand(databaseobject);
                }
                // Parameters are bound only in stored-procedure mode. In query mode the values
                // must already be inside the SQL text, for example through AddConditionsToQuery.
                if (!isdbobjecttypequery)
                {
                    if (parameters != null)
                        foreach (KeyValuePair<string, object> param in parameters)
                        {
                            // Every value is bound as DbType.String whatever its runtime type,
                            // which leaves the conversion to the declared parameter type to the
                            // database.
                            datasource.AddInParameter(command, param.Key, DbType.String, param.Value);
                        }
                }
                // The filled DataSet is also kept in resultdataset until the next call on this
                // instance.
                resultdataset = datasource.ExecuteDataSet(command);
            }
            catch (Exception ex)
            {
                // Only the message is traced, and the bare throw keeps the original stack. The
                // exit trace is skipped when a call fails.
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetData_DataManager");
            return resultdataset;
        }


        /// <summary>
        /// database connection
        /// </summary>
        /// <param name="databaseobject">object can be table/view/sp for database</param>
        /// <param name="parameters">parameters for input</param>
        /// <param name="connectionString">connection string of the database</param>
        public DataSet GetData(string databaseobject, Dictionary<string, object> parameters, string connectionString)
        {
            try
            {
                TraceUtils.TraceMethodEntry("GetData_DataManager");
                TraceUtils.TraceInformation("Parameters - databaseobject:" + databaseobject +
                    Environment.NewLine + "parameters:" + String.Join(";", (parameters ?? new Dictionary<string, object>()).Select(x => (x.Key + "=" + x.Value)).ToArray()));

                // The cache key here is the connection string text itself, so only an identical
                // string reuses the Database. A SqlDatabase is always built, whatever provider the
                // string is meant for.
                if (datasource == null || !Equals(datasourcekey, connectionString))
                {
                    datasource = null;
                    datasourcekey = connectionString;
                    datasource = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(connectionString);

                }
                // The command type still comes from the provider of the configured
                // connectionstring field, not from the string passed in.
                if (connectionstring.ProviderName.Trim().ToLower() == oledb)
                {
                    command = datasource.GetSqlStringCommand(databaseobject);
                }
                else if (connectionstring.ProviderName.Trim().ToLower() == sqlclient || connectionstring.ProviderName.Trim().ToLower() == ibmdb2)
                {
                    if (isdbobjecttypequery)
                    {
                        command = datasource.GetSqlStringCommand(databaseobject);
                    }
                    else
                    {
                        command = datasource.GetStoredProcCommand(databaseobject);
                    }
                }
                else
                {
                    command = datasource.GetSqlStringCommand(databaseobject);
                }
                if (!isdbobjecttypequery)
                {
                    if (parameters != null)
                        foreach (KeyValuePair<string, object> param in parameters)
                        {
                            datasource.AddInParameter(command, param.Key, DbType.String, param.Value);
                        }
                }
                resultdataset = datasource.ExecuteDataSet(command);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetData_DataManager");
            return resultdataset;
        }

        /// <summary>
        /// returns dbreader
        /// </summary>
        public IDataReader GetDataByReader(string databaseobject, Dictionary<string, object> parameters, DataBaseType typeofdatabase)
        {
            IDataReader results = null;
            try
            {
                TraceUtils.TraceMethodEntry("GetDataByReader_DataManager");
                TraceUtils.TraceInformation("Parameters - databaseobject:" + databaseobject +
                    Environment.NewLine + "parameters:" + String.Join(";", (parameters ?? new Dictionary<string, object>()).Select(x => (x.Key + "=" + x.Value)).ToArray()) +
                    Environment.NewLine + "typeofdatabase:" + typeofdatabase.ToString());

                // Uses the same cache rule as GetData, so on one instance a reader call and a
                // DataSet call for the same key share one Database.
                if (datasource == null || !Equals(datasourcekey, typeofdatabase))
                {
                    datasource = null;
                    datasourcekey = typeofdatabase;
                    if (isKeyVaultEnable)
                    {
                        datasource = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(keyVaultConnStrings[typeofdatabase]);
                    }
                    else
                    {
                        datasource = GetDatabase(typeofdatabase);
                    }
                }
                // For any provider other than OLE DB, the object-type flag alone decides the
                // command type. In stored-procedure mode a provider that is neither SqlClient nor
                // DB2 therefore runs a stored procedure here, while GetData would send it as text.
                if (connectionstring.ProviderName.Trim().ToLower() == oledb)
                {
                    command = datasource.GetSqlStringCommand(databaseobject);
                }
                else if (isdbobjecttypequery)
                {
                    command = datasource.GetSqlStringCommand(databaseobject);
                }
                else
                {
                    command = datasource.GetStoredProcCommand(databaseobject);
                }
                // Here the parameters are bound in both modes, even when the object runs as SQL
                // text.
                if (parameters != null)
                    foreach (KeyValuePair<string, object> param in parameters)
                    {
                        datasource.AddInParameter(command, param.Key, DbType.String, param.Value);
                    }
                // The reader keeps its connection open while it is read. The caller owns it and
                // has to close or dispose it.
                results = (datasource.ExecuteReader(command));

              
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);

                throw;
            }
            TraceUtils.TraceMethodExit("GetDataByReader_DataManager");
            // Runs outside the try block, so an I/O error here reaches the caller without the
            // error trace. The appended text has no line break, so successive entries run
            // together.
            System.IO.File.AppendAllText(@"C:\eSales\Log\log.txt", "In DataManager closing at " + DateTime.Now.ToLongTimeString());
            return results;
        }



        /// <summary>
        /// Appends a WHERE clause built from parameterlist to query, but only for OLE DB or for
        /// SqlClient in query mode; every other setup gets the query back unchanged. For example,
        /// with SqlClient in query mode, exact match and AND, "SELECT * FROM V" with
        /// {City:"O'Hare", Zip:"10"} becomes "SELECT * FROM V WHERE
        /// LOWER(LTRIM(RTRIM(City)))=LOWER(LTRIM(RTRIM('O''Hare'))) AND
        /// LOWER(LTRIM(RTRIM(Zip)))=LOWER(LTRIM(RTRIM('10')))".
        /// </summary>
        public string AddConditionsToQuery(string query, Dictionary<string, object> parameterlist, bool islikequery = false, bool isorquery = false)
        {
            TraceUtils.TraceMethodEntry("GetDataByReader_DataManager");
            TraceUtils.TraceInformation("Parameters - query:" + query +
                    Environment.NewLine + "parameters:" + String.Join(";", (parameterlist ?? new Dictionary<string, object>()).Select(x => (x.Key + "=" + x.Value)).ToArray()) +
                    Environment.NewLine + "islikequery:" + islikequery.ToString() +
                    Environment.NewLine + "isorquery:" + isorquery.ToString());
            string finalquery = string.Empty;
            try
            {
                // These paging and company entries are removed from the caller's own dictionary,
                // so the caller no longer sees them after this returns. A null parameterlist skips
                // all four removals.
                if (parameterlist != null && parameterlist.ContainsKey("CompanyName"))
                {
                    parameterlist.Remove("CompanyName");
                }
                if (parameterlist != null && parameterlist.ContainsKey("StartRow"))
                {
                    parameterlist.Remove("StartRow");
                }
                if (parameterlist != null && parameterlist.ContainsKey("EndRow"))
                {
                    parameterlist.Remove("EndRow");
                }
                if (parameterlist != null && parameterlist.ContainsKey("IsCountZero"))
                {
                    parameterlist.Remove("IsCountZero");
                }
                // finalquery starts empty, so a null query yields "" rather than null.
                finalquery += query;
                if (connectionstring.ProviderName.Trim().ToLower() == oledb || (connectionstring.ProviderName.Trim().ToLower() == sqlclient && isdbobjecttypequery))
                {
                    // A null or empty list adds no WHERE keyword at all.
                    if (parameterlist != null && parameterlist.Count > 0)
                    {
                        finalquery += " WHERE ";
                        for (int i = 0; i < parameterlist.Count; i++)
                        {
                            // ElementAt walks the dictionary from the start on each pass, so the
                            // terms appear in the dictionary's enumeration order.
                            KeyValuePair<string, object> dbparam = parameterlist.ElementAt(i);

                            if (!islikequery)
                            {
                                if (connectionstring.ProviderName.Trim().ToLower() == sqlclient && isdbobjecttypequery)
                                {
                                    // Single quotes in the value are doubled so the value stays
                                    // inside its literal. Keys are inserted as written, so they
                                    // must be column names. A null value throws on ToString, and
                                    // the catch below traces and rethrows it.
                                    finalquery = finalquery + "LOWER(LTRIM(RTRIM(" + dbparam.Key + ")))=LOWER(LTRIM(RTRIM('" + dbparam.Value.ToString().Replace("'", "''") + "')))";
                                }
                                else
                                {
                                    finalquery = finalquery + dbparam.Key + "='" + dbparam.Value.ToString().Replace("'", "''") + "'";
                                }
                            }
                            else
                            {
                                if (connectionstring.ProviderName.Trim().ToLower() == sqlclient && isdbobjecttypequery)
                                {
                                    // The value is wrapped in % on both sides, so "ab" matches any
                                    // column text containing "ab". A % or _ inside the value still
                                    // acts as a wildcard.
                                    finalquery = finalquery + "LOWER(LTRIM(RTRIM(" + dbparam.Key + "))) LIKE LOWER(LTRIM(RTRIM('%" + dbparam.Value.ToString().Replace("'", "''") + "%')))";
                                }
                                else
                                {
                                    finalquery = finalquery + dbparam.Key + " LIKE '%" + dbparam.Value.ToString().Replace("'", "''") + "%'";
                                }
                            }
                            // A joiner goes only between terms, never after the last one.
                            // isorquery applies to every join, so one call cannot mix AND with OR.
                            if (i < parameterlist.Count - 1)
                            {
                                if (isorquery)
                                    finalquery += " OR ";
                                else
                                    finalquery += " AND ";
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            return finalquery;
        }

        /// <summary>
        /// database connection
        /// </summary>
        /// <param name="databaseobject">object can be table/view/sp for database</param>
        /// <param name="parameters">parameters for input</param>
        /// <param name="typeofdatabase">enum to chose type of database</param>
        public int SetData(string databaseobject, Dictionary<string, object> parameters, DataBaseType typeofdatabase)
        {
            int result = 0;
            try
            {
                TraceUtils.TraceMethodEntry("GetData_DataManager");
                TraceUtils.TraceInformation("Parameters - databaseobject:" + databaseobject +
                    Environment.NewLine + "parameters:" + String.Join(";", (parameters ?? new Dictionary<string, object>()).Select(x => (x.Key + "=" + x.Value)).ToArray()) +
                    Environment.NewLine + "typeofdatabase:" + typeofdatabase.ToString());

                // Shares the cached Database with the read methods, so a write after a read on the
                // same key reuses that connection setup.
                if (datasource == null || !Equals(datasourcekey, typeofdatabase))
                {
                    datasource = null;
                    datasourcekey = typeofdatabase;
                    if (isKeyVaultEnable)
                    {
                        datasource = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(keyVaultConnStrings[typeofdatabase]);
                    }
                    else
                    {
                        datasource = GetDatabase(typeofdatabase);
                    }
                }
                if (connectionstring.ProviderName.Trim().ToLower() == oledb)
                {
                    command = datasource.GetSqlStringCommand(databaseobject);
                }
                else if (connectionstring.ProviderName.Trim().ToLower() == sqlclient || connectionstring.ProviderName.Trim().ToLower() == ibmdb2)
                {
                    if (isdbobjecttypequery)
                    {
                        command = datasource.GetSqlStringCommand(databaseobject);
                    }
                    else
                    {
                        command = datasource.GetStoredProcCommand(databaseobject);
                    }
                }
                else
                {
                    command = datasource.GetSqlStringCommand(databaseobject);
                }

                if (!isdbobjecttypequery)
                {
                    if (parameters != null)
                        foreach (KeyValuePair<string, object> param in parameters)
                        {
                            datasource.AddInParameter(command, param.Key, DbType.String, param.Value);
                        }
                }

                // Returns the affected-row count that ExecuteNonQuery reports for the command.
                result = datasource.ExecuteNonQuery(command);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetData_DataManager");
            return result;
        }

        /// <summary>
        /// database connection
        /// </summary>
        /// <param name="databaseobject">object can be table/view/sp for database</param>
        /// <param name="inparameters">parameters for input</param>
        /// <param name="outparameters">parameters for output</param>
        /// <param name="typeofdatabase">enum to chose type of database</param>
        public object SetData(string databaseobject, Dictionary<string, object> inparameters, Dictionary<string, object> outparameters, DataBaseType typeofdatabase)
        {
            try
            {
                TraceUtils.TraceMethodEntry("SetData_DataManager");
                TraceUtils.TraceInformation("Parameters - databaseobject:" + databaseobject +
                    Environment.NewLine + "parameters:" + String.Join(";", (inparameters ?? new Dictionary<string, object>()).Select(x => (x.Key + "=" + x.Value)).ToArray()) +
                    Environment.NewLine + "typeofdatabase:" + typeofdatabase.ToString());

                if (datasource == null || !Equals(datasourcekey, typeofdatabase))
                {
                    datasource = null;
                    datasourcekey = typeofdatabase;
                    if (isKeyVaultEnable)
                    {
                        datasource = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(keyVaultConnStrings[typeofdatabase]);
                    }
                    else
                    {
                        datasource = GetDatabase(typeofdatabase);
                    }
                }
                if (connectionstring.ProviderName.Trim().ToLower() == oledb)
                {
                    command = datasource.GetSqlStringCommand(databaseobject);
                }
                else if (connectionstring.ProviderName.Trim().ToLower() == sqlclient || connectionstring.ProviderName.Trim().ToLower() == ibmdb2)
                {
                    if (isdbobjecttypequery)
                    {
                        command = datasource.GetSqlStringCommand(databaseobject);
                    }
                    else
                    {
                        command = datasource.GetStoredProcCommand(databaseobject);
                    }
                }
                else
                {
                    command = datasource.GetSqlStringCommand(databaseobject);
                }



                // In query mode neither input nor output parameters are bound, so the SQL text
                // must carry everything.
                if (!isdbobjecttypequery)
                {
                    if (inparameters != null)
                        foreach (KeyValuePair<string, object> param in inparameters)
                        {
                            datasource.AddInParameter(command, param.Key, DbType.String, param.Value);
                        }
                    // Each output parameter is added as InputOutput and typed by its key. The
                    // names from ExtendDBParameters.USER_ID, ROLE_ID and ROLE_MENU_ID become Int32
                    // and carry the caller's value. ACCESS_TOKEN becomes a Guid, and any other key
                    // a Boolean starting at false. Keys must be passed in the form those
                    // properties return, for example "@UserId" for SqlClient stored procedures.
                    if (outparameters != null && outparameters.Count != 0)
                    {
                        foreach (KeyValuePair<string, object> param in outparameters)
                        {
                            if (param.Key == ExtendDBParameters.USER_ID || param.Key == ExtendDBParameters.ROLE_ID || param.Key == ExtendDBParameters.ROLE_MENU_ID)
                            {
                                datasource.AddParameter(command, param.Key, DbType.Int32, ParameterDirection.InputOutput, "", DataRowVersion.Current, param.Value);
                            }
                            else if (param.Key == ExtendDBParameters.ACCESS_TOKEN)
                            {
                                // The caller's value for the token is not used. The parameter
                                // starts at Guid.Empty, the value of new Guid().
                                datasource.AddParameter(command, param.Key, DbType.Guid, ParameterDirection.InputOutput, "", DataRowVersion.Current, new Guid());
                            }
                            else
                            {
                                datasource.AddParameter(command, param.Key, DbType.Boolean, ParameterDirection.InputOutput, "", DataRowVersion.Current, false);
                            }

                        }
                    }

                }
                // The row count is discarded here, and only an output value is returned.
                datasource.ExecuteNonQuery(command);
                if (outparameters != null && outparameters.Count != 0)
                {
                    // Only the first output key in the dictionary's enumeration order is read
                    // back, as text, and a DBNull result becomes "". Output parameters exist only
                    // in stored-procedure mode, so this lookup relies on that mode.
                    resultobject = command.Parameters[outparameters.Keys.ElementAt(0)].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("SetData_DataManager");
            return resultobject;
        }

        /// <summary>
        /// Wraps the shared plain connection string for the given value in a SqlDatabase. Alias
        /// names land in these cases because they share values, and any other value, such as a cast
        /// integer, returns null.
        /// </summary>
        public Database GetDatabase(DataBaseType typeofdatabase)
        {
            Database datasource = null;
            switch (typeofdatabase)
            {
                case DataBaseType.EXTEND:
                    datasource = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(ConnErp);
                    break;

                case DataBaseType.LOCAL:
                    datasource = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(ConnLocal);
                    break;

                case DataBaseType.TENANT:
                    datasource = new Microsoft.Practices.EnterpriseLibrary.Data.Sql.SqlDatabase(ConnTenant);
                    break;

            }
            return datasource;
        }

        /// <summary>
        /// All three keys must be present. The lookups run in order, so an absent LOCAL key throws
        /// after ConnErp has already been replaced. Instances that already hold a cached Database
        /// keep using it until they ask for a different key.
        /// </summary>
        public void GetConnections(Dictionary<DataBaseType, string> keyValuePairs)
        {
            ConnErp = keyValuePairs[DataBaseType.EXTEND];
            ConnLocal = keyValuePairs[DataBaseType.LOCAL];
            ConnTenant = keyValuePairs[DataBaseType.TENANT];
        }

        /// <summary>
        /// Changes the static flag for every instance at once, not only for this one.
        /// </summary>
        public void UpdateKeyVaultVariable(bool isEnable)
        {
            isKeyVaultEnable = isEnable;
        }

        /// <summary>
        /// Stores the caller's dictionary itself, not a copy, so later changes the caller makes to
        /// it show up in later lookups.
        /// </summary>
        public void GetKeyVaultConnections(Dictionary<DataBaseType, string> keyValuePairs)
        {
            keyVaultConnStrings = keyValuePairs;
        }

    }


}
