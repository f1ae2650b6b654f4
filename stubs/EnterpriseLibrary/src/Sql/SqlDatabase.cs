// Stand-in for Enterprise Library Data's Sql.SqlDatabase: the SQL Server database, here MariaDB through MySqlConnector.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString)
            : base(WithoutAutoEnlist(connectionString), MySqlConnectorFactory.Instance)
        {
        }

        /// <summary>
        /// The data layer takes no part in System.Transactions: a connection never joins an ambient transaction
        /// (under Mono's WCF host one was seen on request threads, and the XA transaction it opened was never ended,
        /// leaving its rows locked).
        /// </summary>
        private static string WithoutAutoEnlist(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return connectionString;
            return new MySqlConnectionStringBuilder(connectionString) { AutoEnlist = false }.ConnectionString;
        }

        /// <summary>
        /// As SQL Server's client does, a date parameter given as text (e.g. DateTime.UtcNow.ToString())
        /// is read as a date in the current culture before it is sent; MariaDB would refuse the text.
        /// </summary>
        public override void AddParameter(DbCommand command, string name, DbType dbType, ParameterDirection direction,
            string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            string text = value as string;
            if (text != null && (dbType == DbType.DateTime || dbType == DbType.DateTime2 || dbType == DbType.Date))
                value = Convert.ToDateTime(text, CultureInfo.CurrentCulture);
            base.AddParameter(command, name, dbType, direction, sourceColumn, sourceVersion, value);
        }
    }
}
