// Stand-in for Enterprise Library Data's Database: commands, parameters and the four Execute calls, run over MySqlConnector on MariaDB.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// A database reached through a connection string. Every Execute call opens its own
    /// connection and closes it when done (a reader closes it when the reader is closed).
    /// </summary>
    public abstract class Database
    {
        #region Private Members
        private static readonly Regex bracketedName = new Regex(@"\[([^\]]*)\]");
        private readonly string connectionString;
        private readonly DbProviderFactory dbProviderFactory;
        private static readonly ConcurrentDictionary<string, string[]> declaredParameters = new ConcurrentDictionary<string, string[]>();
        private static readonly ConcurrentDictionary<string, bool> noCountProcedures = new ConcurrentDictionary<string, bool>();
        #endregion

        #region Constructor
        protected Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            if (string.IsNullOrEmpty(connectionString))
                throw new ArgumentException("The connection string is empty.", "connectionString");
            // Under Mono's WCF a request thread can carry a leftover ambient transaction that is never
            // committed; the program uses none, so its connections don't enlist (writes were lost otherwise).
            DbConnectionStringBuilder builder = dbProviderFactory.CreateConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            builder["AutoEnlist"] = false;
            this.connectionString = builder.ConnectionString;
            this.dbProviderFactory = dbProviderFactory;
        }
        #endregion

        #region Public Methods
        public string ConnectionString
        {
            get { return connectionString; }
        }

        /// <summary>
        /// A command calling the stored procedure; SQL Server's [Schema].[name] becomes MariaDB's `Schema`.`name`.
        /// </summary>
        public virtual DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            if (string.IsNullOrEmpty(storedProcedureName))
                throw new ArgumentException("The stored procedure name is empty.", "storedProcedureName");
            DbCommand command = dbProviderFactory.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = bracketedName.Replace(storedProcedureName, "`$1`");
            return command;
        }

        public virtual DbCommand GetSqlStringCommand(string query)
        {
            if (string.IsNullOrEmpty(query))
                throw new ArgumentException("The query is empty.", "query");
            DbCommand command = dbProviderFactory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            return command;
        }

        public virtual void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, ParameterDirection.Input, string.Empty, DataRowVersion.Default, value);
        }

        public virtual void AddParameter(DbCommand command, string name, DbType dbType, ParameterDirection direction,
            string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Direction = direction;
            parameter.SourceColumn = sourceColumn;
            parameter.SourceVersion = sourceVersion;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Every result set of the command, in order, as Table, Table1, ...
        /// </summary>
        public virtual DataSet ExecuteDataSet(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            using (DbConnection connection = OpenConnection(command))
            using (DbDataAdapter adapter = dbProviderFactory.CreateDataAdapter())
            {
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);
            }
            command.Connection = null;
            return dataSet;
        }

        public virtual IDataReader ExecuteReader(DbCommand command)
        {
            DbConnection connection = OpenConnection(command);
            try
            {
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        public virtual int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = OpenConnection(command))
            {
                int rows = command.ExecuteNonQuery();
                if (command.CommandType == CommandType.StoredProcedure && SetsNoCount(command))
                    rows = -1;
                command.Connection = null;
                return rows;
            }
        }

        public virtual object ExecuteScalar(DbCommand command)
        {
            using (DbConnection connection = OpenConnection(command))
            {
                object result = command.ExecuteScalar();
                command.Connection = null;
                return result;
            }
        }
        #endregion

        #region Private Methods
        private DbConnection OpenConnection(DbCommand command)
        {
            DbConnection connection = dbProviderFactory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            command.Connection = connection;
            if (command.CommandType == CommandType.StoredProcedure)
                AddOmittedParameters(command);
            return connection;
        }

        /// <summary>
        /// SQL Server procedures give their parameters defaults, so callers leave some out (e.g. an empty
        /// search filter); MariaDB's have none: a declared parameter the caller did not add is sent as NULL.
        /// </summary>
        private void AddOmittedParameters(DbCommand command)
        {
            string[] parts = command.CommandText.Replace("`", "").Split('.');
            string[] declared = declaredParameters.GetOrAdd(command.CommandText, key =>
            {
                using (DbCommand query = command.Connection.CreateCommand())
                {
                    query.CommandText = "SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = "
                        + (parts.Length > 1 ? "@schema" : "DATABASE()") + " AND SPECIFIC_NAME = @name AND PARAMETER_MODE = 'IN' ORDER BY ORDINAL_POSITION";
                    AddQueryParameter(query, "@schema", parts[0]);
                    AddQueryParameter(query, "@name", parts[parts.Length - 1]);
                    List<string> names = new List<string>();
                    using (IDataReader reader = query.ExecuteReader())
                        while (reader.Read())
                            names.Add(reader.GetString(0));
                    return names.ToArray();
                }
            });
            foreach (string name in declared)
            {
                bool given = false;
                foreach (DbParameter parameter in command.Parameters)
                    given |= string.Equals(parameter.ParameterName.TrimStart('@', '?'), name, StringComparison.OrdinalIgnoreCase);
                if (!given)
                    AddParameter(command, "@" + name, DbType.String, ParameterDirection.Input, string.Empty, DataRowVersion.Default, null);
            }
        }

        /// <summary>
        /// SQL Server answers -1 for a procedure that runs with SET NOCOUNT ON, where MariaDB reports the rows it
        /// changed: a MariaDB procedure written from such a one says so with COMMENT 'NOCOUNT'.
        /// </summary>
        private static bool SetsNoCount(DbCommand command)
        {
            string[] parts = command.CommandText.Replace("`", "").Split('.');
            return noCountProcedures.GetOrAdd(command.CommandText, key =>
            {
                using (DbCommand query = command.Connection.CreateCommand())
                {
                    query.CommandText = "SELECT COUNT(*) FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = "
                        + (parts.Length > 1 ? "@schema" : "DATABASE()") + " AND ROUTINE_NAME = @name AND ROUTINE_COMMENT = 'NOCOUNT'";
                    AddQueryParameter(query, "@schema", parts[0]);
                    AddQueryParameter(query, "@name", parts[parts.Length - 1]);
                    return Convert.ToInt32(query.ExecuteScalar()) > 0;
                }
            });
        }

        private static void AddQueryParameter(DbCommand command, string name, string value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
        #endregion
    }
}
