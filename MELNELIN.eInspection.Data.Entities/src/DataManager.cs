/*
 * Runs SQL text or stored procedures against one of three configured databases through Enterprise
 * Library, using caller dictionaries as parameters. Each public method resolves a Database from
 * the DataBaseType, picks a text or stored-procedure command from the provider name of the
 * BaanDBConnectionString entry and the IsDBObjectTypeQuery setting, then binds parameters with a
 * type chosen by key name and executes. When IsDBObjectTypeQuery is true, no parameters are bound
 * in GetData, SetData, SetDataByScalar or SaveData, so callers first build the conditions into the
 * text with AddConditionsToQuery. The connection, command and last results are held in fields that
 * every call overwrites.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace MELNELIN.eInspection.Data.Entities
{
    /// <summary>
    /// One instance keeps the connection entry and query-mode flag read at construction, plus the
    /// command and result of its latest call; calls made at the same time on one instance share and
    /// overwrite those fields.
    /// </summary>
    public class DataManager
    {
        #region Private Members 
        /// <summary>
        /// Read once from BaanDBConnectionString; the provider test in every method uses this entry
        /// even when the LOCAL or JOB database is chosen, so all three databases are treated as
        /// having its provider. If the entry is missing this stays null and the first ProviderName
        /// read throws NullReferenceException.
        /// </summary>
        private ConnectionStringSettings connectionstring;
        /// <summary>
        /// Replaced at the start of each call by the Database resolved for the requested
        /// DataBaseType.
        /// </summary>
        private Database datasource;
        /// <summary>
        /// Built fresh by each call; SetData with out parameters reads its results back from here
        /// after executing.
        /// </summary>
        private DbCommand command;
        private DataSet resultdataset;
        /// <summary>
        /// True means databaseobject is SQL text: commands become text commands, GetData, SetData,
        /// SetDataByScalar and SaveData bind no parameters, and AddConditionsToQuery writes WHERE
        /// clauses for sqlclient.
        /// </summary>
        private bool isdbobjecttypequery;
        /// <summary>
        /// The provider constants are lower case because each comparison runs ProviderName through
        /// Trim().ToLower() first, so "System.Data.SqlClient" matches.
        /// </summary>
        private const string sqlclient = "system.data.sqlclient";
        private const string oledb = "system.data.oledb";
        private const string ibmdb2 = "ibm.data.db2";
        private string extenddb = string.Empty;
        private string localdb = string.Empty;
        private string jobdb = string.Empty;
        /// <summary>
        /// Starts as string.Empty and is only replaced when out parameters are read, so the
        /// out-parameter SetData returns the value left by an earlier call when it is given no out
        /// parameters.
        /// </summary>
        private object resultobject = string.Empty;
        #endregion
        
        #region Constructor
        public DataManager()
        {
            this.extenddb = "BaanDBConnectionString";
            this.localdb = "LocalDBConnectionString";
            this.jobdb = "JobDBConnectionString";
            // Only the extend entry is kept as a ConnectionStringSettings; the local and job names
            // are only passed to DatabaseFactory.
            this.connectionstring = ConfigurationManager.ConnectionStrings[this.extenddb];
            // Convert.ToBoolean turns a missing setting (null) into false and accepts "true" or
            // "false" in any case; any other text throws FormatException and the constructor
            // fails.
            this.isdbobjecttypequery = Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Gets the Object list from specified database ojbect
        /// </summary>
        /// <param name="databaseobject">SP/Function/Tables</param>
        /// <param name="parameters">Mapped parameters as Key and values</param>
        /// <param name="typeofdatabase">Specifies EXTENDDB/LOCAL db (LOCAL when not given)</param>
        /// <returns></returns>
        public DataSet GetData(string databaseobject, Dictionary<string, object> parameters = null, DataBaseType typeofdatabase = DataBaseType.LOCAL)
        {
            try
            {
                // The enum has only three distinct values, so aliases such as SqlServer or Offline
                // match LOCAL here and OfflineDMS matches JOB; an integer cast outside them
                // selects nothing and leaves datasource from an earlier call, or null on a new
                // instance.
                if (typeofdatabase == DataBaseType.EXTEND)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.extenddb);
                }
                else if (typeofdatabase == DataBaseType.LOCAL)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.localdb);
                }
                else if (typeofdatabase == DataBaseType.JOB)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.jobdb);
                }

                // OLE DB always gets a text command; SQL Server and DB2 get a stored-procedure
                // command unless IsDBObjectTypeQuery is set; any other provider name falls to
                // text.
                if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.oledb)
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }
                else if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.sqlclient
                    || this.connectionstring.ProviderName.Trim().ToLower() == DataManager.ibmdb2)
                {
                    if (this.isdbobjecttypequery)
                    {
                        this.command = this.datasource.GetSqlStringCommand(databaseobject);
                    }
                    else
                    {
                        this.command = this.datasource.GetStoredProcCommand(databaseobject);
                    }
                }
                else
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }

                // In query mode the dictionary is ignored, so any filter values must already be
                // inside databaseobject.
                if (!this.isdbobjecttypequery && parameters != null)
                {
                    foreach (KeyValuePair<string, object> item in parameters)
                    {
                        // Only these five date keys are bound as DateTime; every other value,
                        // numbers included, is bound as DbType.String.
                        if (item.Key == ExtendDBParameters.CREATEDDATE || item.Key == ExtendDBParameters.MODIFIEDON || item.Key == ExtendDBParameters.CREATEDDATEUTC || item.Key == ExtendDBParameters.MODIFIEDONUTC || item.Key == ExtendDBParameters.CURRENT_DATE)
                        {
                            this.datasource.AddInParameter(this.command, item.Key, DbType.DateTime, item.Value);
                        }
                        else
                        {
                            this.datasource.AddInParameter(this.command, item.Key, DbType.String, item.Value);
                        }
                    }
                }

                // The DataSet is also kept in resultdataset, which is what the method returns.
                this.resultdataset = this.datasource.ExecuteDataSet(this.command);
            }
            catch (Exception)
            {
                // Rethrows the original exception with its stack; nothing is wrapped or logged.
                throw;
            }
            return this.resultdataset;
        }
        /// <summary>
        /// Gets the datareader from specified database ojbect
        /// </summary>
        /// <param name="databaseobject">SP/Function/Tables</param>
        /// <param name="parameters">Mapped parameters as Key and values</param>
        /// <param name="typeofdatabase">Specifies EXTENDDB/LOCAL db</param>
        /// <returns></returns>
        public IDataReader GetDataByReader(string databaseobject, Dictionary<string, object> parameters, DataBaseType typeofdatabase)
        {
            // Stays null only if an exception escapes, in which case nothing is returned.
            IDataReader dataReader = null;
            try
            {
                if (typeofdatabase == DataBaseType.EXTEND)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.extenddb);
                }
                else if (typeofdatabase == DataBaseType.LOCAL)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.localdb);
                }
                else if (typeofdatabase == DataBaseType.JOB)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.jobdb);
                }

                // Unlike GetData, any provider other than OLE DB follows IsDBObjectTypeQuery here,
                // so an unknown provider can still get a stored-procedure command.
                if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.oledb)
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }
                else if (this.isdbobjecttypequery)
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }
                else
                {
                    this.command = this.datasource.GetStoredProcCommand(databaseobject);
                }

                // Parameters are bound even in query mode, and all of them as DbType.String, with
                // no date handling.
                if (parameters != null)
                {
                    foreach (KeyValuePair<string, object> item in parameters)
                    {
                        this.datasource.AddInParameter(this.command, item.Key, DbType.String, item.Value);
                    }
                }
                // The open reader goes to the caller, who owns it and must close or dispose it to
                // release the underlying connection.
                dataReader = this.datasource.ExecuteReader(this.command);
            }
            catch (Exception)
            {
                throw;
            }
            return dataReader;
        }

        /// <summary>
        /// Adds Conditions to given queryString
        /// </summary>
        /// <param name="query">Given query string</param>
        /// <param name="parameterlist">Parameters</param>
        /// <param name="islikequery">Is Like query</param>
        /// <param name="isorquery">Whether or Or</param>
        /// <returns></returns>
        public string AddConditionsToQuery(string query, Dictionary<string, object> parameterlist, bool islikequery = false, bool isorquery = false)
        {
            // Starts empty; the query is appended first and then, when conditions apply, the WHERE
            // terms.
            string condition = string.Empty;
            try
            {
                //remove extra non table columns
                if (parameterlist.ContainsKey("CompanyName"))
                {
                    // These four keys are paging and display values rather than table columns;
                    // they are removed from the caller's own dictionary, so the caller sees them
                    // gone after the call.
                    parameterlist.Remove("CompanyName");
                }
                if (parameterlist.ContainsKey("StartRow"))
                {
                    parameterlist.Remove("StartRow");
                }
                if (parameterlist.ContainsKey("EndRow"))
                {
                    parameterlist.Remove("EndRow");
                }
                if (parameterlist.ContainsKey("IsCountZero"))
                {
                    parameterlist.Remove("IsCountZero");
                }

                // With no conditions added, the return value is the query exactly as given.
                condition += query;

                // Conditions are written only for OLE DB, or for SQL Server in query mode; for
                // DB2, or for SQL Server with stored procedures, the query comes back with no
                // WHERE clause.
                if ((this.connectionstring.ProviderName.Trim().ToLower() == DataManager.oledb || (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.sqlclient && this.isdbobjecttypequery)))
                {
                    // An empty dictionary adds no WHERE keyword, so the query stays unchanged.
                    if (parameterlist != null && parameterlist.Count > 0)
                    {
                        condition += " WHERE ";
                        for (int i = 0; i < parameterlist.Count; i++)
                        {
                            // Entries are taken by position in the dictionary's enumeration order,
                            // which fixes the order of the terms.
                            KeyValuePair<string, object> item = parameterlist.ElementAt(i);
                            // Single quotes are doubled so the value stays inside its SQL string
                            // literal; each value must be non-null because ToString is called on
                            // it. Example: O'Hare becomes O''Hare.
                            string value = item.Value.ToString().Replace("'", "''");

                            if (!islikequery)
                            {
                                if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.sqlclient && this.isdbobjecttypequery)
                                {
                                    // SQL Server matches trimmed and case-folded text on both
                                    // sides. Example: key Name, value " Bob " gives
                                    // LOWER(LTRIM(RTRIM(Name)))=LOWER(LTRIM(RTRIM(' Bob '))). The
                                    // key is written in as a column name as it stands.
                                    condition = condition + "LOWER(LTRIM(RTRIM(" + item.Key + ")))=LOWER(LTRIM(RTRIM('" + value + "')))";
                                }
                                else
                                {
                                    // OLE DB gets a plain equality, so case and surrounding spaces
                                    // must match exactly, e.g. Name='Bob'.
                                    condition = condition + item.Key + "='" + value + "'";
                                }
                            }
                            else
                            {
                                if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.sqlclient && this.isdbobjecttypequery)
                                {
                                    // The value is wrapped in % on both sides, so it matches
                                    // anywhere in the column; the trim applies to the whole
                                    // pattern including the % signs.
                                    condition = condition + "LOWER(LTRIM(RTRIM(" + item.Key + "))) LIKE LOWER(LTRIM(RTRIM('%" + value + "%')))";
                                }
                                else
                                {
                                    // Example: key Name, value ob gives Name LIKE '%ob%'.
                                    condition = condition + item.Key + " LIKE '%" + value + "%'";
                                }
                            }

                            // A joiner goes only between terms. Example: two entries with
                            // isorquery false give " WHERE A='1' AND B='2'" after the query.
                            if (i < parameterlist.Count - 1)
                            {
                                if (isorquery) condition += " OR ";
                                else condition += " AND ";
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return condition;
        }
        /// <summary>
        /// Execute DataObjects based on passed DbType
        /// </summary>
        /// <param name="databaseobject">SP/Function/Tables</param>
        /// <param name="parameters">Mapped parameters as Key and values</param>
        /// <param name="typeofdatabase">Specifies EXTENDDB/LOCAL db (LOCAL when not given)</param>
        /// <returns>Returns /rows effected</returns>
        public int SetData(string databaseobject, Dictionary<string, object> parameters, DataBaseType typeofdatabase = DataBaseType.LOCAL)
        {
            int result = 0;
            try
            {
                if (typeofdatabase == DataBaseType.EXTEND)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.extenddb);
                }
                else if (typeofdatabase == DataBaseType.LOCAL)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.localdb);
                }
                else if (typeofdatabase == DataBaseType.JOB)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.jobdb);
                }

                if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.oledb)
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }
                else if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.sqlclient
                    || this.connectionstring.ProviderName.Trim().ToLower() == DataManager.ibmdb2)
                {
                    if (this.isdbobjecttypequery)
                    {
                        this.command = this.datasource.GetSqlStringCommand(databaseobject);
                    }
                    else
                    {
                        this.command = this.datasource.GetStoredProcCommand(databaseobject);
                    }
                }
                else
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }

                if (!this.isdbobjecttypequery && parameters != null)
                {
                    foreach (KeyValuePair<string, object> item in parameters)
                    {

                        // LOGO_VALUE is bound as DbType.Binary so image bytes pass unchanged; it
                        // is checked before the date keys.
                        if (item.Key != ExtendDBParameters.LOGO_VALUE)
                        {
                            // The same five date keys as GetData are bound as DateTime; every
                            // other key goes as String.
                            if (item.Key == ExtendDBParameters.CREATEDDATE
                                || item.Key == ExtendDBParameters.MODIFIEDON
                                || item.Key == ExtendDBParameters.CREATEDDATEUTC
                                || item.Key == ExtendDBParameters.MODIFIEDONUTC
                                || item.Key == ExtendDBParameters.CURRENT_DATE)
                            {
                                this.datasource.AddInParameter(this.command, item.Key, DbType.DateTime, item.Value);
                            }
                            else
                            {
                                this.datasource.AddInParameter(this.command, item.Key, DbType.String, item.Value);
                            }
                        }
                        else
                        {
                            this.datasource.AddInParameter(this.command, item.Key, DbType.Binary, item.Value);
                        }
                    }
                }

                // Returns the count from ExecuteNonQuery; for stored procedures that use SET
                // NOCOUNT ON this is -1 rather than the rows changed.
                result = this.datasource.ExecuteNonQuery(this.command);
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }
        /// <summary>
        /// Execute DataObjects based on passed DbType with Out Parameters
        /// </summary>
        /// <param name="databaseobject">SP/Function/Tables</param>
        /// <param name="inparameters">Mapped parameters as Key and values</param>
        /// <param name="outparameters">OutParameters to get the Output</param>
        /// <param name="typeofdatabase">Specifies EXTENDDB/LOCAL db</param>
        /// <returns></returns>
        public object SetData(string databaseobject, Dictionary<string, object> inparameters, Dictionary<string, object> outparameters, DataBaseType typeofdatabase)
        {
            try
            {
                if (typeofdatabase == DataBaseType.EXTEND)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.extenddb);
                }
                else if (typeofdatabase == DataBaseType.LOCAL)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.localdb);
                }
                else if (typeofdatabase == DataBaseType.JOB)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.jobdb);
                }

                if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.oledb)
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }
                else if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.sqlclient
                    || this.connectionstring.ProviderName.Trim().ToLower() == DataManager.ibmdb2)
                {
                    if (this.isdbobjecttypequery)
                    {
                        this.command = this.datasource.GetSqlStringCommand(databaseobject);
                    }
                    else
                    {
                        this.command = this.datasource.GetStoredProcCommand(databaseobject);
                    }
                }
                else
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }

                // In query mode neither in nor out parameters are bound, so only the command text
                // runs.
                if (!this.isdbobjecttypequery)
                {
                    if (inparameters != null)
                    {
                        foreach (KeyValuePair<string, object> item in inparameters)
                        {
                            // Unlike the other SetData, CURRENT_DATE is not in this list and is
                            // bound as String here.
                            if (item.Key == ExtendDBParameters.CREATEDDATE
                                || item.Key == ExtendDBParameters.MODIFIEDON
                                || item.Key == ExtendDBParameters.CREATEDDATEUTC
                                || item.Key == ExtendDBParameters.MODIFIEDONUTC)
                            {
                                this.datasource.AddInParameter(this.command, item.Key, DbType.DateTime, item.Value);
                            }
                            else
                            {
                                this.datasource.AddInParameter(this.command, item.Key, DbType.String, item.Value);
                            }
                        }
                    }

                    // An out parameter's type comes only from its key: the four ID keys are Int32,
                    // ACCESS_TOKEN is Guid, every other key is Boolean.
                    if (outparameters != null && outparameters.Count != 0)
                    {
                        foreach (KeyValuePair<string, object> item in outparameters)
                        {
                            if (item.Key == ExtendDBParameters.USER_ID ||
                                item.Key == ExtendDBParameters.ROLE_ID ||
                                item.Key == ExtendDBParameters.ROLE_MENU_ID || 
                                item.Key == ExtendDBParameters.ERROR_ID)
                            {
                                // Only these Int32 parameters send the caller's value in; the
                                // direction is InputOutput, so the procedure can read it and
                                // overwrite it.
                                this.datasource.AddParameter(this.command, item.Key, DbType.Int32, ParameterDirection.InputOutput, "", DataRowVersion.Current, (object)item.Value);
                            }
                            else if (item.Key == ExtendDBParameters.ACCESS_TOKEN)
                            {
                                // The caller's value is not sent: Guid.Empty goes in and the
                                // procedure is expected to set the token.
                                this.datasource.AddParameter(this.command, item.Key, DbType.Guid, ParameterDirection.InputOutput, "", DataRowVersion.Current, default(Guid));
                            }
                            else 
                            {
                                // The caller's value is not sent; false goes in as the starting
                                // value of the output flag.
                                this.datasource.AddParameter(this.command, item.Key, DbType.Boolean, ParameterDirection.InputOutput, "", DataRowVersion.Current, false);
                            }
                        }
                    }
                }

                // The row count is not used; the result of this overload comes from the out
                // parameters instead.
                this.datasource.ExecuteNonQuery(this.command);

                if (outparameters != null && outparameters.Count != 0)
                {
                    // Only the first key in the out dictionary's enumeration order is read back,
                    // as a string; other out values are left in command.Parameters. Example: an
                    // Int32 USER_ID set to 15 returns "15".
                    this.resultobject = this.command.Parameters[outparameters.Keys.ElementAt(0)].Value.ToString();
                }
            }
            catch (Exception)
            {
                throw;
            }
            // A string when out parameters were read, otherwise whatever resultobject already
            // held.
            return this.resultobject;
        }

        /// <summary>
        /// Execute DataObjects based on passed DbType
        /// </summary>
        /// <param name="databaseobject">SP/Function/Tables</param>
        /// <param name="parameters">Mapped parameters as Key and values</param>
        /// <param name="typeofdatabase">Specifies EXTENDDB/LOCAL db</param>
        /// <returns></returns>
        public object SetDataByScalar(string databaseobject, Dictionary<string, object> parameters, DataBaseType typeofdatabase)
        {
            // Replaced by the scalar result, which can be null or DBNull when the command returns
            // no row or a null first column.
            object result = 0;
            try
            {
                if (typeofdatabase == DataBaseType.EXTEND)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.extenddb);
                }
                else if (typeofdatabase == DataBaseType.LOCAL)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.localdb);
                }
                else if (typeofdatabase == DataBaseType.JOB)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.jobdb);
                }

                if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.oledb)
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }
                else if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.sqlclient
                    || this.connectionstring.ProviderName.Trim().ToLower() == DataManager.ibmdb2)
                {
                    if (this.isdbobjecttypequery)
                    {
                        this.command = this.datasource.GetSqlStringCommand(databaseobject);
                    }
                    else
                    {
                        this.command = this.datasource.GetStoredProcCommand(databaseobject);
                    }
                }
                else
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }

                // Every value is bound as DbType.String here, dates included.
                if (!this.isdbobjecttypequery && parameters != null)
                {
                    foreach (KeyValuePair<string, object> item in parameters)
                    {
                        this.datasource.AddInParameter(this.command, item.Key, DbType.String, item.Value);
                    }
                }

                // The raw object from the first column of the first row is returned unconverted,
                // so the caller casts it.
                result = this.datasource.ExecuteScalar(this.command);
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }
        /// <summary>
        /// Executes and gets back the inseretd id based on passed DbType
        /// </summary>
        /// <param name="databaseobject">SP/Function/Tables</param>
        /// <param name="parameters">Mapped parameters as Key and values</param>
        /// <param name="typeofdatabase">Specifies EXTENDDB/LOCAL db</param>
        /// <returns></returns>
        public int SaveData(string databaseobject, Dictionary<string, object> parameters, DataBaseType typeofdatabase)
        {
            int result = 0;
            try
            {
                if (typeofdatabase == DataBaseType.EXTEND)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.extenddb);
                }
                else if (typeofdatabase == DataBaseType.LOCAL)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.localdb);
                }
                else if (typeofdatabase == DataBaseType.JOB)
                {
                    this.datasource = DatabaseFactory.CreateDatabase(this.jobdb);
                }

                if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.oledb)
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }
                else if (this.connectionstring.ProviderName.Trim().ToLower() == DataManager.sqlclient
                    || this.connectionstring.ProviderName.Trim().ToLower() == DataManager.ibmdb2)
                {
                    if (this.isdbobjecttypequery)
                    {
                        this.command = this.datasource.GetSqlStringCommand(databaseobject);
                    }
                    else
                    {
                        this.command = this.datasource.GetStoredProcCommand(databaseobject);
                    }
                }
                else
                {
                    this.command = this.datasource.GetSqlStringCommand(databaseobject);
                }

                if (!this.isdbobjecttypequery && parameters != null)
                {
                    foreach (KeyValuePair<string, object> item in parameters)
                    {
                        // Four date keys are bound as DateTime; CURRENT_DATE is not among them and
                        // goes as String.
                        if (item.Key == ExtendDBParameters.CREATEDDATE || item.Key == ExtendDBParameters.MODIFIEDON || item.Key == ExtendDBParameters.CREATEDDATEUTC || item.Key == ExtendDBParameters.MODIFIEDONUTC)
                        {
                            this.datasource.AddInParameter(this.command, item.Key, DbType.DateTime, item.Value);
                        }
                        else
                        {
                            this.datasource.AddInParameter(this.command, item.Key, DbType.String, item.Value);
                        }
                    }
                }

                // The first column of the first row, such as a new identity, becomes an int: null
                // gives 0, a decimal 42 gives 42, and DBNull throws InvalidCastException.
                result = Convert.ToInt32(this.datasource.ExecuteScalar(this.command));
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }
        #endregion
    }
}
