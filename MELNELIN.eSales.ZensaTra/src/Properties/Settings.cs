// Generated settings of MELNELIN.eSales.ZensaTra: the ERP endpoint the OrderHistory client starts with.
// The configuration file may override it in applicationSettings/MELNELIN.eSales.ZensaTra.Properties.Settings.
namespace MELNELIN.eSales.ZensaTra.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// One shared instance, built through ApplicationSettingsBase.Synchronized so that reads
        /// from several threads go through a synchronized wrapper.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Returns that same instance on every call, so callers read settings here rather than
        /// constructing Settings.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Application-scoped, with no setter, so the value is read-only at run time. The default
        /// URL applies only when the configuration file gives no value.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:9101/ESAOrderHistory")]
        public string MELNELIN_eSales_ZensaTra_OrderHistory_ESAOrderHistoryService {
            get {
                // The indexer key must match the property name exactly; otherwise
                // ApplicationSettingsBase throws SettingsPropertyNotFoundException.
                return ((string)(this["MELNELIN_eSales_ZensaTra_OrderHistory_ESAOrderHistoryService"]));
            }
        }
    }
}
