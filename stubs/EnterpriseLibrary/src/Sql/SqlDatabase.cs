// Stand-in for Enterprise Library Data's Sql.SqlDatabase: the SQL Server database, here MariaDB through MySqlConnector.
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString)
            : base(connectionString, MySqlConnectorFactory.Instance)
        {
        }
    }
}
