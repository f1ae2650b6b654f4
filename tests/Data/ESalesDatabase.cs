using System.Collections.Generic;
using System.Configuration;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Data.Entities;

namespace MELNELIN.Tests.Data
{
    /// <summary>
    /// Hands the eSales DataManager its three connections, as TenantDataHelper does from
    /// configuration (GenerateConfigConnStringObjects): ConnectionString and TenantConnectionString
    /// decrypted. BaanDBConnectionString is plain in tests/App.config, because the eInspection
    /// DataManager of this same process reads it as it stands.
    /// </summary>
    internal static class ESalesDatabase
    {
        public static void Connect()
        {
            new DataManager().GetConnections(new Dictionary<DataBaseType, string>
            {
                { DataBaseType.Baan, ConfigurationManager.ConnectionStrings["BaanDBConnectionString"].ConnectionString },
                { DataBaseType.Crm, CommonCls.Decrypt(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString) },
                { DataBaseType.Tenant, CommonCls.Decrypt(ConfigurationManager.ConnectionStrings["TenantConnectionString"].ConnectionString) },
            });
        }
    }
}
