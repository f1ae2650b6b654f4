/*
 * Holds string constants for data code: most are short key names, and one is a fixed local file
 * path.
 */
namespace MELNELIN.eSales.Data.Entities
{
    public class DataSettings
    {
        public const string BAAN_DB_CONNECTIONSTRING = "BaanDBConnectionString";
        public const string LOCAL_DB_CONNECTIONSTRING = "ConnectionString";
        public const string TENANT_DB_CONNECTIONSTRING = "TenantConnectionString";
        public const string IS_OBJECT_TYPE_QUERY = "IsDBObjectTypeQuery";
        public const string DB_SCHEMA = "Schema";
        public const string SP_SUFFIX = "SPSuffix";
        public const string PRODUCTNAME = "ProductName";
        public const string ENVIRONMENT = "Environment";
        /// <summary>
        /// Unlike the other constants, this is a full Windows path to an .xlsx workbook, written as
        /// a verbatim string so the backslashes need no escaping.
        /// </summary>
        public const string EXCEL_DB_PATH = @"C:\Users\SampleUser\Desktop\EXCELDB.xlsx";
    }
}
