// Stand-in for Enterprise Library Data's DatabaseFactory: the database named by a <connectionStrings> entry.
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        /// <summary>
        /// The database of the named connection string. The providerName stays as the data layer
        /// reads it (System.Data.SqlClient); MariaDB answers in SQL Server's place.
        /// </summary>
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
                throw new InvalidOperationException("The connection string \"" + name + "\" is not in the configuration.");
            return new SqlDatabase(settings.ConnectionString);
        }
    }
}
