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
            : base(connectionString, MySqlConnectorFactory.Instance)
        {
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
