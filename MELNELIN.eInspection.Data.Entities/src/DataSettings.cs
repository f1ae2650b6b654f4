/*
 * Defines constant names for database connection strings, an object-type query flag and a schema
 * setting, plus one spreadsheet file path.
 */
namespace MELNELIN.eInspection.Data.Entities
{
    public class DataSettings
    {
        public const string BAAN_DB_CONNECTIONSTRING = "BaanDBConnectionString";
        public const string LOCAL_DB_CONNECTIONSTRING = "LocalDBConnectionString";
        public const string JOB_DB_CONNECTIONSTRING = "JobDBConnectionString";
        public const string IS_OBJECT_TYPE_QUERY = "IsDBObjectTypeQuery";
        public const string DB_SCHEMA = "Schema";
        /// <summary>
        /// Verbatim string keeps backslashes literal; the path is absolute and fixed when compiled.
        /// </summary>
        public const string EXCEL_DB_PATH = @"C:\Users\SampleUser\Desktop\EXCELDB.xlsx";
    }
}
