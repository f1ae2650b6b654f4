// Generated settings of MELNELIN.eInspection.ZensaTra: the ERP endpoints the OrderHistory and
// RentalContractLinesStatus clients start with. The configuration file may override them in
// applicationSettings/MELNELIN.eInspection.ZensaTra.Properties.Settings.
namespace MELNELIN.eInspection.ZensaTra.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// One instance is created when the type initializes, and it is wrapped by
        /// ApplicationSettingsBase.Synchronized so that threads reading settings at the same time
        /// share it through a thread-safe wrapper.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Callers read both endpoint URLs through this shared instance rather than creating their
        /// own Settings.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Application-scoped settings are read-only at run time, so the property has no setter;
        /// the DefaultSettingValue URL applies only when no configured value is found.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:9101/ESAOrderHistory")]
        public string MELNELIN_eInspection_ZensaTra_OrderHistory_ESAOrderHistoryService {
            get {
                // The indexer key must match the property name exactly; if one is renamed without
                // the other, the lookup no longer finds this setting.
                return ((string)(this["MELNELIN_eInspection_ZensaTra_OrderHistory_ESAOrderHistoryService"]));
            }
        }

        /// <summary>
        /// The same rules apply to this endpoint: it is read-only and falls back to its local
        /// default URL.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:9101/RentalContractLinesStatus")]
        public string MELNELIN_eInspection_ZensaTra_UpdateRentalContractStatus_RentalContractLinesStatusService {
            get {
                return ((string)(this["MELNELIN_eInspection_ZensaTra_UpdateRentalContractStatus_RentalContractLinesStatusService"]));
            }
        }
    }
}
