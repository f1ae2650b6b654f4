/*
 * Loads logging and file settings from the application's appSettings into static readonly fields,
 * once per process, and defines the code that means success. LoggingConstants supplies fixed
 * message tags and the EnableNlog switch, and Constants supplies the values of fourteen setting
 * keys. Both classes read their settings no later than the first read of one of their static
 * fields, so later changes to the configuration are not picked up.
 */
using System;
using System.Configuration;

namespace MELNELIN.eInspection.Entities
{
    public static class LoggingConstants
    {
        public static readonly string MSG_METHOD_START = "begin";
        public static readonly string MSG_METHOD_END = "end";
        public static readonly string MSG_METHOD_EXCEPTION = "exception";
        public static readonly string MSG_METHOD_OTHERINFO = "other";
        /// <summary>
        /// Convert.ToBoolean gives false when the EnableNlog key is missing (null) and accepts
        /// "true" or "false" in any letter case; any other text throws FormatException, which
        /// surfaces as TypeInitializationException on first use of the class.
        /// </summary>
        public static readonly bool EnableLog=Convert.ToBoolean(ConfigurationManager.AppSettings["EnableNlog"]);
    }
    public class Constants
    {
        /// <summary>
        /// Each initializer calls ToString() on the setting, so a missing key throws
        /// NullReferenceException while the type initializes, and every later read of these fields
        /// fails with TypeInitializationException.
        /// </summary>
        public static readonly string PERFORMANCE_CHECKPATH = System.Configuration.ConfigurationManager.AppSettings["PerformanceLogPath"].ToString();
        public static readonly string USER_FILE=System.Configuration.ConfigurationManager.AppSettings["User"].ToString();
        public static readonly string APPLICATION_FILE=System.Configuration.ConfigurationManager.AppSettings["Application"].ToString();
        public static readonly string AUTHORIZATION_FILE=System.Configuration.ConfigurationManager.AppSettings["Authorization"].ToString();
        public static readonly string DOCUMENT_FILE=System.Configuration.ConfigurationManager.AppSettings["Document"].ToString();
        public static readonly string EQUIPMENTSEARCH_FILE=System.Configuration.ConfigurationManager.AppSettings["EquipmentSearch"].ToString();
        public static readonly string EQUIPMENT_FILE = System.Configuration.ConfigurationManager.AppSettings["Equipment"].ToString();
        public static readonly string EXCEPTION_FILE=System.Configuration.ConfigurationManager.AppSettings["Exception"].ToString();
        public static readonly string MAILER_FILE=System.Configuration.ConfigurationManager.AppSettings["Mailer"].ToString();
        public static readonly string PICTURE_FILE=System.Configuration.ConfigurationManager.AppSettings["Picture"].ToString();
        public static readonly string SIGNATURE_FILE=System.Configuration.ConfigurationManager.AppSettings["Signature"].ToString();
        public static readonly string TEMPLATE_FILE=System.Configuration.ConfigurationManager.AppSettings["Template"].ToString();
        public static readonly string TRANSACTION_FILE=System.Configuration.ConfigurationManager.AppSettings["Transaction"].ToString();
        public static readonly string VIDEO_FILE = System.Configuration.ConfigurationManager.AppSettings["Video"].ToString();
        /// <summary>The error code of a call that ended without error (a const: it needs no setting).</summary>
        public const string NO_ERROR_CODE = "0";
    }
}
