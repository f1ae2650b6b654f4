/*
 * Maps each named database operation to the command text the data layer runs, chosen from the
 * configured provider and three app settings. The field initialiser reads the provider name from
 * the BaanDBConnectionString entry. The static constructor then caches IsDBObjectTypeQuery, Schema
 * and SPSuffix. Each property getter re-tests the cached provider string. The DB2 provider gets an
 * empty string, SqlClient gets either plain select text or a schema-qualified procedure name, and
 * any other provider gets a select over a "[Name$]" object. Nothing changes these static fields
 * after start-up, so all callers in one AppDomain receive identical strings.
 */
namespace MELNELIN.eSales.Data.Entities
{
    /// <summary>
    /// Configurable database object names.
    /// </summary>    
    public class ExtendDBProperties
    {
        /// <summary>
        /// Read once, when the type is first touched. If no connection string is named
        /// BaanDBConnectionString, the indexer yields null and the ProviderName access throws. That
        /// surfaces as a TypeInitializationException on every later use of this class in the same
        /// AppDomain, not just the first.
        /// </summary>
        private static string dataprovider = System.Configuration.ConfigurationManager.ConnectionStrings["BaanDBConnectionString"].ProviderName;
        /// <summary>
        /// Compared against the provider name after Trim and ToLower. A configured value such as "
        /// System.Data.SqlClient " still selects the SQL Server branch.
        /// </summary>
        private const string sqlclient = "system.data.sqlclient";
        /// <summary>
        /// Any provider that matches neither this nor sqlclient falls through to the final branch
        /// of each property, which returns bracketed "[Name$]" object names instead.
        /// </summary>
        private const string ibmdb2 = "ibm.data.db2";
        /// <summary>
        /// Field initialisers run before the static constructor body, so this false is only the
        /// value seen if the constructor throws partway through.
        /// </summary>
        private static bool IsQuery=false;
        /// <summary>
        /// Stays empty only until the static constructor runs; after that it holds whatever the
        /// Schema app setting contains, including null when the key is absent.
        /// </summary>
        private static string schema=string.Empty;
        /// <summary>
        /// Appended to every stored procedure name except the key-vault ones. With SPSuffix "v2", a
        /// name becomes "..._v2]".
        /// </summary>
        private static string SPSuffix = string.Empty;

        /// <summary>
        /// Runs once per AppDomain after the field initialisers above. Edits to the app settings
        /// take effect only when the AppDomain restarts, because every property reads these cached
        /// fields.
        /// </summary>
        static ExtendDBProperties()
        {
            // Convert.ToBoolean returns false for a missing key (null) and accepts "true" or
            // "false" in any letter case. Any other text, such as "1" or "yes", throws
            // FormatException and makes the whole type unusable.
            IsQuery = System.Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]);
            // A null schema is not rejected. String concatenation treats null as empty, so stored
            // procedure names would start with "[]." and leave schema resolution to the database.
            schema = System.Configuration.ConfigurationManager.AppSettings["Schema"];
            // A missing SPSuffix also concatenates as empty. For example,
            // "eSales_GetAllProductCategories_" followed by nothing gives
            // "[dbo].[eSales_GetAllProductCategories_]" when Schema is "dbo".
            SPSuffix = System.Configuration.ConfigurationManager.AppSettings["SPSuffix"];
        }
        #region --Catalogue--
        /// <summary>
        /// Every property below follows the same three-way choice. The DB2 provider yields an empty
        /// string. SqlClient yields either a plain select (IsQuery true) or a bracketed
        /// "[schema].[procedure_suffix]" name. Any other provider yields a select over a "[Name$]"
        /// object. The provider comparison is repeated on each get, so callers pay the Trim and
        /// ToLower cost every time.
        /// </summary>
        public static string GET_PRODUCT_CATEGORIES
        {
            // The result is recomputed on each read. Under SqlClient with IsQuery false, Schema
            // "dbo" and SPSuffix "v2", it is "[dbo].[eSales_GetAllProductCategories_v2]". With
            // IsQuery true the getter returns the fixed select, whatever Schema and SPSuffix hold.
            get
            {
                // The DB2 check comes first. Reordering the branches would not change the result,
                // because the two provider names can never both match.
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // IsQuery decides whether callers receive ad hoc SQL text or a procedure name.
                    // Callers must set the command type to match: text for a select, stored
                    // procedure for a bracketed name.
                    if (IsQuery)
                        return "select * from ProductCategory";
                    else
                        return "[" + schema + "].[eSales_GetAllProductCategories_" + SPSuffix + "]";
                }
                else
                    return "select * from [ProductCategory$]";
            }
        }
        /// <summary>
        /// The _ML variants differ from their base property only in the stored procedure name,
        /// which gains "_ML_" before the suffix. In query mode and in the "[Name$]" branch they
        /// return exactly the same text as the base property. Any language filtering must therefore
        /// come from the caller or from the procedure.
        /// </summary>
        public static string GET_PRODUCT_CATEGORIES_ML
        {
            // The getter repeats the base property's three tests in the same order. A change to
            // the provider or to IsDBObjectTypeQuery therefore moves both properties between modes
            // together.
            get
            {
                // After trimming and lowercasing, the provider must equal "ibm.data.db2" exactly.
                // A name such as "IBM.Data.DB2.Core" matches neither constant and lands in the
                // final "[Name$]" branch instead.
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // With Schema "dbo" and no SPSuffix setting, this branch yields
                    // "[dbo].[eSales_GetAllProductCategories_ML_]". The underscore that ends the
                    // "_ML_" literal stays in the name.
                    if (IsQuery)
                        return "select * from ProductCategory";
                    else
                        return "[" + schema + "].[eSales_GetAllProductCategories_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [ProductCategory$]";
            }
        }
        /// <summary>
        /// Worked example: with Schema "dbo" and SPSuffix "v2", this returns
        /// "[dbo].[eSales_GetAllModelsByCategory_v2]".
        /// </summary>
        public static string GET_MODELS_BY_PRODUCTCATEGORIES
        {
            // No branch puts a category value into the returned text. The string names only the
            // table or procedure to run.
            get
            {
                // Trim removes only leading and trailing white space. A provider written as
                // "System.Data.SqlClient;" becomes "system.data.sqlclient;", fails both
                // comparisons and falls to the "[ProductSubCategories$]" select.
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // The select has no WHERE clause, so query mode returns all
                    // ProductSubCategories rows. Any narrowing by category happens outside this
                    // text.
                    if (IsQuery)
                        return "select * from ProductSubCategories";
                    else
                        return "[" + schema + "].[eSales_GetAllModelsByCategory_" + SPSuffix + "]";
                }
                else
                    return "select * from [ProductSubCategories$]";
            }
        }
        /// <summary>
        /// With Schema "sales" and SPSuffix "3", this gives
        /// "[sales].[eSales_GetAllModelsByCategory_ML_3]". The base property gives the same string
        /// without "ML_".
        /// </summary>
        public static string GET_MODELS_BY_PRODUCTCATEGORIES_ML
        {
            // Schema and SPSuffix are read only on the SqlClient path with IsQuery false. Changing
            // either setting leaves the DB2, query-mode and "[Name$]" results untouched.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // In query mode this returns the same ProductSubCategories text as
                    // GET_MODELCODE and the rental model properties. The string alone does not
                    // show which operation was asked for.
                    if (IsQuery)
                        return "select * from ProductSubCategories";
                    else
                        return "[" + schema + "].[eSales_GetAllModelsByCategory_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [ProductSubCategories$]";
            }
        }
        /// <summary>
        /// Shares its query-mode text with GET_MODELS_BY_PRODUCTCATEGORIES. The two properties are
        /// told apart only by the procedure they name.
        /// </summary>
        public static string GET_MODELCODE
        {
            // The procedure stem differs from GET_MODELS_BY_PRODUCTCATEGORIES. With Schema "dbo"
            // and SPSuffix "1", this yields "[dbo].[eSales_GetModelsOnAutoSuggest_1]".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // The auto-suggest select returns whole ProductSubCategories rows. It carries
                    // no prefix match or row limit, so filtering on typed text is left outside
                    // this string.
                    if (IsQuery)
                        return "select * from ProductSubCategories";
                    else
                        return "[" + schema + "].[eSales_GetModelsOnAutoSuggest_" + SPSuffix + "]";
                }
                else
                    return "select * from [ProductSubCategories$]";
            }
        }
        /// <summary>
        /// The language variant keeps the non-SqlClient fallback "select * from
        /// [ProductSubCategories$]". The rental model and rental category auto-suggest properties
        /// return the same text in that branch.
        /// </summary>
        public static string GET_MODELCODE_ML
        {
            // With IsQuery false, Schema "dbo" and SPSuffix "v2", this returns
            // "[dbo].[eSales_GetModelsOnAutoSuggest_ML_v2]".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // The query-mode text matches GET_MODELCODE's. Moving a caller between the
                    // base and language property makes a difference only when IsQuery is false.
                    if (IsQuery)
                        return "select * from ProductSubCategories";
                    else
                        return "[" + schema + "].[eSales_GetModelsOnAutoSuggest_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [ProductSubCategories$]";
            }
        }
        /// <summary>
        /// Square brackets around schema and procedure let either part contain characters that
        /// would otherwise need quoting. The bracketing does not escape a "]" inside the configured
        /// values.
        /// </summary>
        public static string GET_EQUIPMENTS
        {
            // With Schema "ops" and SPSuffix "x", the result is
            // "[ops].[eSales_GetEquipmentDetails_x]".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // Query mode selects every column and row of EquipmentDetails. No equipment
                    // key appears in the text.
                    if (IsQuery)
                        return "select * from EquipmentDetails";
                    else
                        return "[" + schema + "].[eSales_GetEquipmentDetails_" + SPSuffix + "]";
                }
                else
                    return "select * from [EquipmentDetails$]";
            }
        }

        /// <summary>
        /// With Schema "dbo" and an empty SPSuffix, the only distinct output is
        /// "[dbo].[eSales_GetEquipmentDetails_ML_]". Every other branch returns the same text as
        /// GET_EQUIPMENTS.
        /// </summary>
        public static string GET_EQUIPMENTS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // Setting IsDBObjectTypeQuery to "true" sends this property and GET_EQUIPMENTS
                    // to one select. The language distinction then exists only in procedure mode.
                    if (IsQuery)
                        return "select * from EquipmentDetails";
                    else
                        return "[" + schema + "].[eSales_GetEquipmentDetails_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [EquipmentDetails$]";
            }
        }

        /// <summary>
        /// In query mode this returns the same EquipmentDetails select as GET_EQUIPMENTS, so
        /// configuration data is not separated from equipment data unless procedures are used.
        /// </summary>
        public static string GET_EQUIPMENT_CONFIGURATION
        {
            // With Schema "dbo" and SPSuffix "v2", the procedure name is
            // "[dbo].[eSales_GetEquipmentConfiguration_v2]".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // The configuration-specific procedure is reached only when IsQuery is false.
                    // Otherwise this branch falls back to the general EquipmentDetails select.
                    if (IsQuery)
                        return "select * from EquipmentDetails";
                    else
                        return "[" + schema + "].[eSales_GetEquipmentConfiguration_" + SPSuffix + "]";
                }
                else
                    return "select * from [EquipmentDetails$]";
            }
        }
        /// <summary>
        /// A provider that is neither DB2 nor SqlClient gets "select * from [EquipmentDetails$]".
        /// That is the same text the equipment and equipment-configuration properties and their
        /// language variants return.
        /// </summary>
        public static string GET_EQUIPMENT_CONFIGURATION_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from EquipmentDetails";
                    else
                        return "[" + schema + "].[eSales_GetEquipmentConfiguration_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [EquipmentDetails$]";
            }
        }
        /// <summary>
        /// No language variant of meter readings exists among these properties. Callers have this
        /// name only.
        /// </summary>
        public static string GET_METER_READINGS
        {
            // With Schema "fleet" and SPSuffix "2", this yields
            // "[fleet].[eSales_GetMeterReadings_2]". With IsQuery true it selects all of
            // EquipmentMeterReading.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // The query-mode text names no unit or date. The whole EquipmentMeterReading
                    // table is returned.
                    if (IsQuery)
                        return "select * from EquipmentMeterReading";
                    else
                        return "[" + schema + "].[eSales_GetMeterReadings_" + SPSuffix + "]";
                }
                else
                    return "select * from [EquipmentMeterReading$]";
            }
        }
        /// <summary>
        /// The procedure name is built as schema + ".usp_GetEquipmentProperty", with no brackets
        /// and no SPSuffix. Schema "dbo" with SPSuffix "v2" gives "dbo.usp_GetEquipmentProperty",
        /// so the suffix setting does not rename it.
        /// </summary>
        public static string GET_EQUIPMENT_PRICING
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // With a null Schema, concatenation treats null as empty and yields
                    // ".usp_GetEquipmentProperty", a name that begins with a dot.
                    if (IsQuery)
                        return "select * from EquipmentPricing";
                    else
                        return schema + ".usp_GetEquipmentProperty";
                }
                else
                    return "select * from [EquipmentPricing$]";
            }
        }
        /// <summary>
        /// With Schema "dbo" and SPSuffix "v2", this yields
        /// "[dbo].[eSales_GetLinkedSalesOrder_v2]". The query text and the "[Name$]" text both read
        /// LinkedSalesOrder.
        /// </summary>
        public static string GET_LINKED_SALES_ORDER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // IsQuery true gives "select * from LinkedSalesOrder", a plain table read with
                    // no order key in the text.
                    if (IsQuery)
                        return "select * from LinkedSalesOrder";
                    else
                        return "[" + schema + "].[eSales_GetLinkedSalesOrder_" + SPSuffix + "]";
                }
                else
                    return "select * from [LinkedSalesOrder$]";
            }
        }
        /// <summary>
        /// The language variant returns "[dbo].[eSales_GetLinkedSalesOrder_ML_v2]" for the same
        /// settings. Every other branch returns the base property's text.
        /// </summary>
        public static string GET_LINKED_SALES_ORDER_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from LinkedSalesOrder";
                    else
                        return "[" + schema + "].[eSales_GetLinkedSalesOrder_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [LinkedSalesOrder$]";
            }
        }
        /// <summary>
        /// In query mode this returns only the UnitNo and EquipmentText columns. In procedure mode
        /// it names the same eSales_GetTexts procedure as GET_EQUIPMENT_OPTIONTEXT, so callers must
        /// pick the column they need from the shared result.
        /// </summary>
        public static string GET_EQUIPMENT_TEXT
        {
            // This select lists its columns instead of using "*". The query-mode result therefore
            // has exactly two columns, UnitNo and EquipmentText, in both the SqlClient and
            // "[Texts$]" branches.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // With Schema "dbo" and SPSuffix "v2", this yields
                    // "[dbo].[eSales_GetTexts_v2]". GET_EQUIPMENT_OPTIONTEXT returns the same
                    // string for those settings.
                    if (IsQuery)
                        return "select UnitNo, EquipmentText from Texts";
                    else
                        return "[" + schema + "].[eSales_GetTexts_" + SPSuffix + "]";
                }
                else
                    return "select UnitNo, EquipmentText from [Texts$]";
            }
        }
        /// <summary>
        /// Pairs with GET_EQUIPMENT_TEXT. Only the selected column differs in query mode, and the
        /// procedure name is identical.
        /// </summary>
        public static string GET_EQUIPMENT_OPTIONTEXT
        {
            // The getter mirrors GET_EQUIPMENT_TEXT branch for branch. Only the second selected
            // column changes.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // OptionText is the only column that differs from the equipment-text query.
                    // UnitNo is common to both, so rows from the two queries can be matched on it.
                    if (IsQuery)
                        return "select UnitNo, OptionText from Texts";
                    else
                        return "[" + schema + "].[eSales_GetTexts_" + SPSuffix + "]";
                }
                else
                    return "select UnitNo, OptionText from [Texts$]";
            }
        }
        /// <summary>
        /// UnitNo values from this result are the keys also used by the Texts queries above.
        /// </summary>
        public static string GET_UNITS_BY_MODEL
        {
            // With IsQuery true this returns all UnitsByModel rows. No branch places the model in
            // the text.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // With Schema "dbo" and SPSuffix "v2", the procedure is
                    // "[dbo].[eSales_GetUnitNumbersByModel_v2]".
                    if (IsQuery)
                        return "select * from UnitsByModel";
                    else
                        return "[" + schema + "].[eSales_GetUnitNumbersByModel_" + SPSuffix + "]";
                }
                else
                    return "select * from [UnitsByModel$]";
            }
        }

        /// <summary>
        /// Equipment and unit advanced searches use separate procedures but follow the same
        /// "_AdvanceSearch_" naming. Renaming one pattern in the database means editing every
        /// matching property here.
        /// </summary>
        public static string GET_EQUIPMENT_BY_ADVANCED_SEARCH
        {
            // With Schema "dbo" and SPSuffix "v2", the procedure is
            // "[dbo].[eSales_GetEquipments_AdvanceSearch_v2]". Query mode reads
            // EquipmentAdvancedSearch with no search terms in the text.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from EquipmentAdvancedSearch";
                    else
                        return "[" + schema + "].[eSales_GetEquipments_AdvanceSearch_" + SPSuffix + "]";
                }
                else
                    return "select * from [EquipmentAdvancedSearch$]";
            }
        }

        /// <summary>
        /// The language variant puts "ML_" after "AdvanceSearch_". The same settings give
        /// "[dbo].[eSales_GetEquipments_AdvanceSearch_ML_v2]".
        /// </summary>
        public static string GET_EQUIPMENT_BY_ADVANCED_SEARCH_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from EquipmentAdvancedSearch";
                    else
                        return "[" + schema + "].[eSales_GetEquipments_AdvanceSearch_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [EquipmentAdvancedSearch$]";
            }
        }

        /// <summary>
        /// In query mode unit advanced search reads UnitAdvancedSearch, and other providers read
        /// "[UnitAdvancedSearch$]". The procedure stem is eSales_GetUnits_AdvanceSearch_.
        /// </summary>
        public static string GET_UNITS_BY_ADVANCED_SEARCH
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from UnitAdvancedSearch";
                    else
                        return "[" + schema + "].[eSales_GetUnits_AdvanceSearch_" + SPSuffix + "]";
                }
                else
                    return "select * from [UnitAdvancedSearch$]";
            }
        }
        /// <summary>
        /// With Schema "sales" and an empty SPSuffix, this yields
        /// "[sales].[eSales_GetUnits_AdvanceSearch_ML_]".
        /// </summary>
        public static string GET_UNITS_BY_ADVANCED_SEARCH_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from UnitAdvancedSearch";
                    else
                        return "[" + schema + "].[eSales_GetUnits_AdvanceSearch_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [UnitAdvancedSearch$]";
            }
        }
        /// <summary>
        /// Like GET_EQUIPMENT_PRICING, this builds an unbracketed name with no suffix. Schema "dbo"
        /// gives "dbo.usp_GetIvoiceLines", used exactly as written as the database object name.
        /// </summary>
        public static string GET_EQUIPMENT_INVOICE_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // IsQuery true selects EquipmentInvoiceLines, while procedure mode reaches a
                    // usp_ object. The two modes address differently named objects.
                    if (IsQuery)
                        return "select * from EquipmentInvoiceLines";
                    else
                        return schema + ".usp_GetIvoiceLines";
                }
                else
                    return "select * from [EquipmentInvoiceLines$]";
            }
        }
        /// <summary>
        /// From here on, several properties have a procedure name and nothing else usable. The
        /// query branch and the non-SqlClient branch both return an empty string, so these objects
        /// work only with SqlClient when IsQuery is false.
        /// </summary>
        public static string GET_MANUFACTURERS
        {
            // With Schema "dbo" and SPSuffix "v2", the only non-empty result is
            // "[dbo].[eSales_GetAllManufacturers_v2]". DB2, query mode and other providers all
            // return "".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[eSales_GetAllManufacturers_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// The only non-empty result is the language procedure name, for example
        /// "[dbo].[eSales_GetAllManufacturers_ML_v2]".
        /// </summary>
        public static string GET_MANUFACTURERS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[eSales_GetAllManufacturers_ML_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// This has the same shape as GET_MANUFACTURERS: only SqlClient with IsQuery false yields
        /// text. With Schema "dbo" and SPSuffix "v2", that text is
        /// "[dbo].[eSales_GetAllLineOfBusiness_v2]".
        /// </summary>
        public static string GET_LINE_OF_BUSINESS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[eSales_GetAllLineOfBusiness_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// With Schema "dbo" and an empty SPSuffix, this yields
        /// "[dbo].[eSales_GetAllLineOfBusiness_ML_]". Every other case returns "".
        /// </summary>
        public static string GET_LINE_OF_BUSINESS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[eSales_GetAllLineOfBusiness_ML_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// No language variant of offices exists among these properties. The only non-empty result
        /// is a name such as "[dbo].[eSales_GetAllEquipmentOffices_v2]".
        /// </summary>
        public static string GET_EQUIP_OFFICE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[eSales_GetAllEquipmentOffices_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// GET_MODELS returns text only as a procedure name, while GET_MODELS_BY_PRODUCTCATEGORIES
        /// also offers a ProductSubCategories select. In query mode the two are therefore not
        /// interchangeable.
        /// </summary>
        public static string GET_MODELS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[eSales_GetAllModels_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// With Schema "dbo" and SPSuffix "v2", the result is "[dbo].[eSales_GetAllModels_ML_v2]".
        /// DB2, query mode and other providers return "".
        /// </summary>
        public static string GET_MODELS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[eSales_GetAllModels_ML_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// A rental category list, available only through a stored procedure, as with
        /// GET_MANUFACTURERS.
        /// </summary>
        public static string GET_RENTALCATEGORY
        {
            // Only SqlClient with IsQuery false yields text, for example
            // "[dbo].[eSales_GetAllRentalCategory_v2]".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[eSales_GetAllRentalCategory_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// The language variant yields "[dbo].[eSales_GetAllRentalCategory_ML_v2]" for the same
        /// settings. The rental-category auto-suggest properties further down use a different stem.
        /// </summary>
        public static string GET_RENTALCATEGORY_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[eSales_GetAllRentalCategory_ML_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// Several rental and auto-suggest properties return the same RentalAvailableUnits select
        /// in query mode. Only the procedure name tells the operations apart.
        /// </summary>
        public static string GET_AUTOSUGGEST_UNITNUMBERS
        {
            // With Schema "dbo" and SPSuffix "v2", this yields
            // "[dbo].[eSales_GetUnitAutoSuggest_v2]". No language variant of the unit auto-suggest
            // exists among these properties.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // Every property that reads RentalAvailableUnits in query mode returns this
                    // same select, so those operations get identical rows when IsQuery is true.
                    if (IsQuery)
                        return "select * from RentalAvailableUnits";
                    else
                        return "[" + schema + "].[eSales_GetUnitAutoSuggest_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailableUnits$]";
            }
        }

        /// <summary>
        /// Query mode and the "[Name$]" branch read RentalAvailableUnits here, as the unit
        /// auto-suggest does. Only the procedure name, for example
        /// "[dbo].[eSales_GetManufacturerAutoSuggest_v2]", sets the two apart.
        /// </summary>
        public static string GET_AUTOSUGGEST_MANNUFACTURER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailableUnits";
                    else
                        return "[" + schema + "].[eSales_GetManufacturerAutoSuggest_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailableUnits$]";
            }
        }

        /// <summary>
        /// For Schema "dbo" and SPSuffix "v2", the language variant gives
        /// "[dbo].[eSales_GetManufacturerAutoSuggest_ML_v2]". The other branches repeat the base
        /// property's text.
        /// </summary>
        public static string GET_AUTOSUGGEST_MANNUFACTURER_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailableUnits";
                    else
                        return "[" + schema + "].[eSales_GetManufacturerAutoSuggest_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailableUnits$]";
            }
        }
        /// <summary>
        /// Product-category auto-suggest also falls back to RentalAvailableUnits, whereas
        /// GET_PRODUCT_CATEGORIES reads ProductCategory. In query mode the two return rows from
        /// different objects.
        /// </summary>
        public static string GET_AUTOSUGGEST_PRODUCTCATEGORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailableUnits";
                    else
                        return "[" + schema + "].[eSales_GetProductCategoryAutoSuggest_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailableUnits$]";
            }
        }
        /// <summary>
        /// With Schema "dbo" and an empty SPSuffix, this yields
        /// "[dbo].[eSales_GetProductCategoryAutoSuggest_ML_]".
        /// </summary>
        public static string GET_AUTOSUGGEST_PRODUCTCATEGORY_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailableUnits";
                    else
                        return "[" + schema + "].[eSales_GetProductCategoryAutoSuggest_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailableUnits$]";
            }
        }
        /// <summary>
        /// This names a write procedure. It uses the usp_mst_ prefix rather than eSales_, so
        /// database deployments must keep both prefixes in step with these strings.
        /// </summary>
        public static string SAVE_UPLOADED_IMAGES_DATA
        {
            // Only SqlClient with IsQuery false yields text. For Schema "dbo" and SPSuffix "v2",
            // it is "[dbo].[usp_mst_SaveImageData_v2]"; there is no select fallback.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[usp_mst_SaveImageData_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// The read counterpart of SAVE_UPLOADED_IMAGES_DATA follows the same rule, for example
        /// "[dbo].[usp_mst_GetUploadedImages_v2]". It returns "" in query mode and for other
        /// providers.
        /// </summary>
        public static string GET_UPLOADED_IMAGES_DATA
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[usp_mst_GetUploadedImages_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        #endregion

        #region --Customer--
        /// <summary>
        /// Customer region. In the "[Name$]" branch, table names carry a trailing "$", and the
        /// brackets are required because "$" is not valid in an unquoted identifier.
        /// </summary>
        public static string GET_NEARBY_CUSTOMERS
        {
            // Nearby customers use the unbracketed form with no suffix. Schema "crm" yields
            // "crm.usp_GetCustomers", whatever SPSuffix holds.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // Query mode selects all Customers rows. The contact and advanced customer
                    // search properties below return the same text.
                    if (IsQuery)
                        return "select * from Customers";
                    else
                        return schema + ".usp_GetCustomers";
                }
                else
                    return "select * from [Customers$]";
            }
        }
        /// <summary>
        /// Worked example: with Schema "sales" and SPSuffix "2", this returns
        /// "[sales].[eSales_GetAllCustomersByContactName_2]".
        /// </summary>
        public static string GET_CUSTOMERS_BY_CONTACT
        {
            // In query mode and in the "[Name$]" branch, this returns the same text as
            // GET_NEARBY_CUSTOMERS. The two differ only in procedure mode.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from Customers";
                    else
                        return "[" + schema + "].[eSales_GetAllCustomersByContactName_" + SPSuffix + "]";
                }
                else
                    return "select * from [Customers$]";
            }
        }
        /// <summary>
        /// With Schema "sales" and SPSuffix "2", the language variant gives
        /// "[sales].[eSales_GetAllCustomersByContactName_ML_2]".
        /// </summary>
        public static string GET_CUSTOMERS_BY_CONTACT_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from Customers";
                    else
                        return "[" + schema + "].[eSales_GetAllCustomersByContactName_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [Customers$]";
            }
        }
        /// <summary>
        /// With Schema "dbo" and SPSuffix "v2", the procedure is
        /// "[dbo].[eSales_GetCustomers_AdvanceSearch_v2]". It follows the "_AdvanceSearch_" pattern
        /// used for equipment, units and parts.
        /// </summary>
        public static string GET_CUSTOMERS_BY_ADVANCED_SEARCH
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from Customers";
                    else
                        return "[" + schema + "].[eSales_GetCustomers_AdvanceSearch_" + SPSuffix + "]";
                }
                else
                    return "select * from [Customers$]";
            }
        }
        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetCustomers_AdvanceSearch_ML_v2]" for the
        /// same settings.
        /// </summary>
        public static string GET_CUSTOMERS_BY_ADVANCED_SEARCH_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from Customers";
                    else
                        return "[" + schema + "].[eSales_GetCustomers_AdvanceSearch_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [Customers$]";
            }
        }
        public static string GET_INVOICES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from Invoices";
                    else
                        return schema + ".";
                }
                else
                    return "select * from [Invoices$]";
            }
        }
        /// <summary>
        /// Sales invoices use the unbracketed form. Schema "dbo" gives "dbo.usp_GetSalesInvoices",
        /// and SPSuffix is not appended.
        /// </summary>
        public static string GET_SALES_INVOICES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from SalesInvoices";
                    else
                        return schema + ".usp_GetSalesInvoices";
                }
                else
                    return "select * from [SalesInvoices$]";
            }
        }
        /// <summary>
        /// The matching lines object also has no brackets or suffix. Schema "dbo" gives
        /// "dbo.usp_GetSalesInvoicesLines", and query mode reads SalesInvoiceLines.
        /// </summary>
        public static string GET_SALES_INVOICES_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from SalesInvoiceLines";
                    else
                        return schema + ".usp_GetSalesInvoicesLines";
                }
                else
                    return "select * from [SalesInvoiceLines$]";
            }
        }
        /// <summary>
        /// Contact and sales-rep lookups each have an _ML twin that changes only the procedure
        /// name.
        /// </summary>
        public static string GET_CUSTOMER_CONTACTS
        {
            // With Schema "dbo" and SPSuffix "v2", this yields
            // "[dbo].[eSales_GetContactInformation_v2]". Query mode reads ContactPerson.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ContactPerson";
                    else
                        return "[" + schema + "].[eSales_GetContactInformation_" + SPSuffix + "]";
                }
                else
                    return "select * from [ContactPerson$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetContactInformation_ML_v2]". The other
        /// branches match GET_CUSTOMER_CONTACTS.
        /// </summary>
        public static string GET_CUSTOMER_CONTACTS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ContactPerson";
                    else
                        return "[" + schema + "].[eSales_GetContactInformation_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [ContactPerson$]";
            }
        }

        /// <summary>
        /// With Schema "dbo" and SPSuffix "v2", the result is
        /// "[dbo].[eSales_GetSalesRepInformation_v2]". Query mode reads SalesReps.
        /// </summary>
        public static string GET_SALES_REPS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from SalesReps";
                    else
                        return "[" + schema + "].[eSales_GetSalesRepInformation_" + SPSuffix + "]";
                }
                else
                    return "select * from [SalesReps$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetSalesRepInformation_ML_v2]". The other
        /// branches match GET_SALES_REPS.
        /// </summary>
        public static string GET_SALES_REPS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from SalesReps";
                    else
                        return "[" + schema + "].[eSales_GetSalesRepInformation_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [SalesReps$]";
            }
        }
        /// <summary>
        /// Payment information follows the bracketed pattern, for example
        /// "[dbo].[eSales_GetPaymentInformation_v2]". Query mode reads PaymentInfo.
        /// </summary>
        public static string GET_PAYMENT_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from PaymentInfo";
                    else
                        return "[" + schema + "].[eSales_GetPaymentInformation_" + SPSuffix + "]";
                }
                else
                    return "select * from [PaymentInfo$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetPaymentInformation_ML_v2]" for the same
        /// settings.
        /// </summary>
        public static string GET_PAYMENT_INFO_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from PaymentInfo";
                    else
                        return "[" + schema + "].[eSales_GetPaymentInformation_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [PaymentInfo$]";
            }
        }
        /// <summary>
        /// Yearly sales use the unbracketed form with no suffix. Schema "dbo" yields
        /// "dbo.usp_GetYearlySalesDetails", and a null Schema yields ".usp_GetYearlySalesDetails".
        /// </summary>
        public static string GET_YEARLY_SALES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from YearlySales";
                    else
                        return schema + ".usp_GetYearlySalesDetails";
                }
                else
                    return "select * from [YearlySales$]";
            }
        }

        /// <summary>
        /// This uses the bracketed form, for example "[dbo].[eSales_GetAccountInformation_v2]".
        /// Query mode reads AccountInfo.
        /// </summary>
        public static string GET_ACCOUNT_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from AccountInfo";
                    else
                        return "[" + schema + "].[eSales_GetAccountInformation_" + SPSuffix + "]";
                }
                else
                    return "select * from [AccountInfo$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetAccountInformation_ML_v2]".
        /// </summary>
        public static string GET_ACCOUNT_INFO_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from AccountInfo";
                    else
                        return "[" + schema + "].[eSales_GetAccountInformation_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [AccountInfo$]";
            }
        }

        /// <summary>
        /// Credit information has no language variant here. Schema "dbo" with SPSuffix "v2" gives
        /// "[dbo].[eSales_GetCreditInformation_v2]".
        /// </summary>
        public static string GET_CREDIT_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from CreditInfo";
                    else
                        return "[" + schema + "].[eSales_GetCreditInformation_" + SPSuffix + "]";
                }
                else
                    return "select * from [CreditInfo$]";
            }
        }
        /// <summary>
        /// Balance information likewise has a single name, for example
        /// "[dbo].[eSales_GetBalanceInformation_v2]". Query mode reads BalanceInfo.
        /// </summary>
        public static string GET_BALANCE_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from BalanceInfo";
                    else
                        return "[" + schema + "].[eSales_GetBalanceInformation_" + SPSuffix + "]";
                }
                else
                    return "select * from [BalanceInfo$]";
            }
        }
        /// <summary>
        /// The procedure name here ("CustomerSalesFleet") does not follow the property name.
        /// Searching the database by property name will not find it.
        /// </summary>
        public static string GET_EQUIP_SALES_AGREEMENT
        {
            // With Schema "dbo" and SPSuffix "v2", the result is
            // "[dbo].[eSales_GetCustomerSalesFleet_v2]".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from EquipmentSalesAgreement";
                    else
                        return "[" + schema + "].[eSales_GetCustomerSalesFleet_" + SPSuffix + "]";
                }
                else
                    return "select * from [EquipmentSalesAgreement$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetCustomerSalesFleet_ML_v2]". Query mode
        /// still reads EquipmentSalesAgreement.
        /// </summary>
        public static string GET_EQUIP_SALES_AGREEMENT_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from EquipmentSalesAgreement";
                    else
                        return "[" + schema + "].[eSales_GetCustomerSalesFleet_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [EquipmentSalesAgreement$]";
            }
        }
        /// <summary>
        /// Returns aging brackets from a procedure whose name differs from the AgingIndex table
        /// used in query mode.
        /// </summary>
        public static string GET_AGING_INDEX
        {
            // Schema "dbo" with SPSuffix "v2" gives "[dbo].[eSales_GetAgingBrackets_v2]". There is
            // no language variant.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from AgingIndex";
                    else
                        return "[" + schema + "].[eSales_GetAgingBrackets_" + SPSuffix + "]";
                }
                else
                    return "select * from [AgingIndex$]";
            }
        }
        /// <summary>
        /// Like GET_EQUIP_SALES_AGREEMENT, this maps to a "fleet" procedure rather than one named
        /// after contracts.
        /// </summary>
        public static string GET_RENTAL_CONTRACTS
        {
            // Schema "dbo" with SPSuffix "v2" gives "[dbo].[eSales_GetCustomerRentalFleet_v2]".
            // Query mode reads RentalContracts, not the RentalContractHeaders object used in the
            // order region.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalContracts";
                    else
                        return "[" + schema + "].[eSales_GetCustomerRentalFleet_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalContracts$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetCustomerRentalFleet_ML_v2]".
        /// </summary>
        public static string GET_RENTAL_CONTRACTS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalContracts";
                    else
                        return "[" + schema + "].[eSales_GetCustomerRentalFleet_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalContracts$]";
            }
        }

        /// <summary>
        /// For those settings, warranty information gives
        /// "[dbo].[eSales_GetWarrantyInformation_v2]". Query mode reads WarrantyInfo, and there is
        /// no language variant.
        /// </summary>
        public static string GET_WARRANTY_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from WarrantyInfo";
                    else
                        return "[" + schema + "].[eSales_GetWarrantyInformation_" + SPSuffix + "]";
                }
                else
                    return "select * from [WarrantyInfo$]";
            }
        }
        /// <summary>
        /// Customer information gives "[dbo].[eSales_GetCustomerInformation_v2]". Query mode reads
        /// CustomerInfo, not the Customers table used by the search properties.
        /// </summary>
        public static string GET_CUSTOMER_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from CustomerInfo";
                    else
                        return "[" + schema + "].[eSales_GetCustomerInformation_" + SPSuffix + "]";
                }
                else
                    return "select * from [CustomerInfo$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetCustomerInformation_ML_v2]".
        /// </summary>
        public static string GET_CUSTOMER_INFO_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from CustomerInfo";
                    else
                        return "[" + schema + "].[eSales_GetCustomerInformation_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [CustomerInfo$]";
            }
        }
        #endregion

        #region --Order--
        /// <summary>
        /// Order region. Quote and order-history properties pair a header object with a matching
        /// "Lines" object; callers load lines separately from headers.
        /// </summary>
        public static string GET_EQUIPMENT_QUOTES
        {
            // Each quote, order-history and contract-header property in this region builds its
            // procedure name as schema + ".usp_...", without SPSuffix. Schema "dbo" gives
            // "dbo.usp_GetUnitQuotes" for any suffix.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from EquipmentQuotes";
                    else
                        return schema + ".usp_GetUnitQuotes";
                }
                else
                    return "select * from [EquipmentQuotes$]";
            }
        }
        /// <summary>
        /// Equipment quote lines give "dbo.usp_GetUnitQuotesLines" for Schema "dbo". Query mode
        /// reads EquipmentQuoteLines, with no header key in the text.
        /// </summary>
        public static string GET_EQUIPMENT_QUOTES_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from EquipmentQuoteLines";
                    else
                        return schema + ".usp_GetUnitQuotesLines";
                }
                else
                    return "select * from [EquipmentQuoteLines$]";
            }
        }
        /// <summary>
        /// Part quotes give "dbo.usp_GetPartQuotes" for Schema "dbo". Query mode reads PartQuotes.
        /// </summary>
        public static string GET_PART_QUOTES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from PartQuotes";
                    else
                        return schema + ".usp_GetPartQuotes";
                }
                else
                    return "select * from [PartQuotes$]";
            }
        }
        /// <summary>
        /// The equipment, rental and service lines procedures end in "QuotesLines", but this one
        /// ends in "QuoteLines". The text is used exactly as written as the database object name.
        /// </summary>
        public static string GET_PART_QUOTES_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from PartQuoteLines";
                    else
                        return schema + ".usp_GetPartQuoteLines";
                }
                else
                    return "select * from [PartQuoteLines$]";
            }
        }
        /// <summary>
        /// Rental quotes give "dbo.usp_GetRentalQuotes" for Schema "dbo" and ".usp_GetRentalQuotes"
        /// when Schema is null.
        /// </summary>
        public static string GET_RENTAL_QUOTES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalQuotes";
                    else
                        return schema + ".usp_GetRentalQuotes";
                }
                else
                    return "select * from [RentalQuotes$]";
            }
        }
        /// <summary>
        /// Rental quote lines give "dbo.usp_GetRentalQuotesLines". Query mode reads
        /// RentalQuoteLines.
        /// </summary>
        public static string GET_RENTAL_QUOTES_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalQuoteLines";
                    else
                        return schema + ".usp_GetRentalQuotesLines";
                }
                else
                    return "select * from [RentalQuoteLines$]";
            }
        }
        /// <summary>
        /// Service quotes give "dbo.usp_GetServiceQuotes". Query mode reads ServiceQuotes.
        /// </summary>
        public static string GET_SERVICE_QUOTES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ServiceQuotes";
                    else
                        return schema + ".usp_GetServiceQuotes";
                }
                else
                    return "select * from [ServiceQuotes$]";
            }
        }
        /// <summary>
        /// Service quote lines give "dbo.usp_GetServiceQuotesLines" for Schema "dbo".
        /// </summary>
        public static string GET_SERVICE_QUOTES_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ServiceQuoteLines";
                    else
                        return schema + ".usp_GetServiceQuotesLines";
                }
                else
                    return "select * from [ServiceQuoteLines$]";
            }
        }
        /// <summary>
        /// The equipment order-history header gives "dbo.usp_GetEquipmentOrderHistory". Its lines
        /// property comes after the four history headers.
        /// </summary>
        public static string GET_EQUIPMENT_ORDER_HISTORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from EquipmentOrderHistory";
                    else
                        return schema + ".usp_GetEquipmentOrderHistory";
                }
                else
                    return "select * from [EquipmentOrderHistory$]";
            }
        }
        /// <summary>
        /// The procedure is "usp_GetPartOrderHistory", with "Part" in the singular, while the
        /// property and query table say "Parts".
        /// </summary>
        public static string GET_PARTS_ORDER_HISTORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from PartsOrderHistory";
                    else
                        return schema + ".usp_GetPartOrderHistory";
                }
                else
                    return "select * from [PartsOrderHistory$]";
            }
        }
        /// <summary>
        /// Rental order history gives "dbo.usp_GetRentalOrderHistory" for Schema "dbo". Query mode
        /// reads RentalOrderHistory.
        /// </summary>
        public static string GET_RENTAL_ORDER_HISTORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalOrderHistory";
                    else
                        return schema + ".usp_GetRentalOrderHistory";
                }
                else
                    return "select * from [RentalOrderHistory$]";
            }
        }
        /// <summary>
        /// Service order history gives "dbo.usp_GetServiceOrderHistory". Query mode reads
        /// ServiceOrderHistory.
        /// </summary>
        public static string GET_SERVICE_ORDER_HISTORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ServiceOrderHistory";
                    else
                        return schema + ".usp_GetServiceOrderHistory";
                }
                else
                    return "select * from [ServiceOrderHistory$]";
            }
        }
        /// <summary>
        /// The lines counterpart gives "dbo.usp_GetEquipmentOrderHistoryLines". Query mode reads
        /// EquipmentOrderHistoryLines with no header key in the text.
        /// </summary>
        public static string GET_EQUIPMENT_ORDER_HISTORY_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from EquipmentOrderHistoryLines";
                    else
                        return schema + ".usp_GetEquipmentOrderHistoryLines";
                }
                else
                    return "select * from [EquipmentOrderHistoryLines$]";
            }
        }
        /// <summary>
        /// This gives "dbo.usp_GetPartOrderHistoryLines", keeping the singular "Part" of its header
        /// procedure.
        /// </summary>
        public static string GET_PARTS_ORDER_HISTORY_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from PartsOrderHistoryLines";
                    else
                        return schema + ".usp_GetPartOrderHistoryLines";
                }
                else
                    return "select * from [PartsOrderHistoryLines$]";
            }
        }
        /// <summary>
        /// Rental history lines give "dbo.usp_GetRentalOrderHistoryLines" for Schema "dbo".
        /// </summary>
        public static string GET_RENTAL_ORDER_HISTORY_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalOrderHistoryLines";
                    else
                        return schema + ".usp_GetRentalOrderHistoryLines";
                }
                else
                    return "select * from [RentalOrderHistoryLines$]";
            }
        }
        /// <summary>
        /// Service history lines give "dbo.usp_GetServiceOrderHistoryLines" for Schema "dbo".
        /// </summary>
        public static string GET_SERVICE_ORDER_HISTORY_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ServiceOrderHistoryLines";
                    else
                        return schema + ".usp_GetServiceOrderHistoryLines";
                }
                else
                    return "select * from [ServiceOrderHistoryLines$]";
            }
        }
        /// <summary>
        /// Rental contract headers have no lines property here. Schema "dbo" gives
        /// "dbo.usp_GetRentalContractHeaders".
        /// </summary>
        public static string GET_RENTAL_CONTRACT_HEADERS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalContractHeaders";
                    else
                        return schema + ".usp_GetRentalContractHeaders";
                }
                else
                    return "select * from [RentalContractHeaders$]";
            }
        }
        #endregion

        #region --Rental--
        /// <summary>
        /// Rental region. Unit, model and rental-category availability each map to an
        /// "eSales_RentalAvailability..." procedure.
        /// </summary>
        public static string GET_UNIT_DETAILS
        {
            // With Schema "dbo" and SPSuffix "v2", the result is
            // "[dbo].[eSales_RentalAvailabilityByUnit_v2]". Query mode reads RentalAvailableUnits,
            // the object shared with the auto-suggest and rental-rate properties.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailableUnits";
                    else
                        return "[" + schema + "].[eSales_RentalAvailabilityByUnit_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailableUnits$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_RentalAvailabilityByUnit_ML_v2]".
        /// </summary>
        public static string GET_UNIT_DETAILS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailableUnits";
                    else
                        return "[" + schema + "].[eSales_RentalAvailabilityByUnit_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailableUnits$]";
            }
        }
        
        /// <summary>
        /// Model availability reads RentalAvailabilityOfModel in query mode. The procedure for
        /// those settings is "[dbo].[eSales_RentalAvailabilityByModel_v2]".
        /// </summary>
        public static string GET_AVAILABLE_MODELS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailabilityOfModel";
                    else
                        return "[" + schema + "].[eSales_RentalAvailabilityByModel_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailabilityOfModel$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_RentalAvailabilityByModel_ML_v2]".
        /// </summary>
        public static string GET_AVAILABLE_MODELS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailabilityOfModel";
                    else
                        return "[" + schema + "].[eSales_RentalAvailabilityByModel_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailabilityOfModel$]";
            }
        }

        /// <summary>
        /// The procedure stem and the query table share one name, RentalAvailabilityRentalCategory.
        /// The procedure is "[dbo].[eSales_RentalAvailabilityRentalCategory_v2]".
        /// </summary>
        public static string GET_UNITS_ON_RENTAL_CATEGORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailabilityRentalCategory";
                    else
                        return "[" + schema + "].[eSales_RentalAvailabilityRentalCategory_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailabilityRentalCategory$]";
            }
        }
        /// <summary>
        /// The language variant gives "[dbo].[eSales_RentalAvailabilityRentalCategory_ML_v2]".
        /// </summary>
        public static string GET_UNITS_ON_RENTAL_CATEGORY_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailabilityRentalCategory";
                    else
                        return "[" + schema + "].[eSales_RentalAvailabilityRentalCategory_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailabilityRentalCategory$]";
            }
        }
        /// <summary>
        /// Shares the RentalAvailableUnits query with the unit auto-suggest properties. In
        /// procedure mode it names eSales_GetUnitNumbers.
        /// </summary>
        public static string GET_ALL_UNITNUMBERS
        {
            // Schema "dbo" with SPSuffix "v2" gives "[dbo].[eSales_GetUnitNumbers_v2]". This stem
            // differs from GET_UNITS_BY_MODEL's eSales_GetUnitNumbersByModel_.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailableUnits";
                    else
                        return "[" + schema + "].[eSales_GetUnitNumbers_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailableUnits$]";
            }
        }
        /// <summary>
        /// Rental pricing uses the unbracketed form, "dbo.usp_GetRentalProperty", in parallel with
        /// GET_EQUIPMENT_PRICING's "usp_GetEquipmentProperty". SPSuffix is not appended.
        /// </summary>
        public static string GET_RENTAL_PRICING
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalPricing";
                    else
                        return schema + ".usp_GetRentalProperty";
                }
                else
                    return "select * from [RentalPricing$]";
            }
        }
        /// <summary>
        /// This is unbracketed and has no suffix. Schema "dbo" gives
        /// "dbo.usp_GetRentalIvoiceLines", used exactly as written, while parts invoice lines use
        /// the bracketed eSales_ form.
        /// </summary>
        public static string GET_RENTAL_INVOICE_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalInvoiceLines";
                    else
                        return schema + ".usp_GetRentalIvoiceLines";
                }
                else
                    return "select * from [RentalInvoiceLines$]";
            }
        }

        /// <summary>
        /// Looks up unit details by configuration code. In query mode it falls back to the same
        /// RentalAvailableUnits select.
        /// </summary>
        public static string GET_UNITDETAILS_BY_CONFIGURATION
        {
            // With Schema "dbo" and SPSuffix "v2", this yields
            // "[dbo].[eSales_RentalUnitDetailsByConfigurationCode_v2]". The configuration code
            // itself is not part of the text.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailableUnits";
                    else
                        return "[" + schema + "].[eSales_RentalUnitDetailsByConfigurationCode_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailableUnits$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_RentalUnitDetailsByConfigurationCode_ML_v2]".
        /// </summary>
        public static string GET_UNITDETAILS_BY_CONFIGURATION_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailableUnits";
                    else
                        return "[" + schema + "].[eSales_RentalUnitDetailsByConfigurationCode_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailableUnits$]";
            }
        }       

        /// <summary>
        /// Like GET_MODELCODE, rental model auto-suggest returns the ProductSubCategories select in
        /// query mode. Only the procedure "[dbo].[eSales_GetRentedModelsOnAutoSuggest_v2]" differs.
        /// </summary>
        public static string GET_RENTAL_MODELCODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ProductSubCategories";
                    else
                        return "[" + schema + "].[eSales_GetRentedModelsOnAutoSuggest_" + SPSuffix + "]";
                }
                else
                    return "select * from [ProductSubCategories$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetRentedModelsOnAutoSuggest_ML_v2]".
        /// </summary>
        public static string GET_RENTAL_MODELCODE_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ProductSubCategories";
                    else
                        return "[" + schema + "].[eSales_GetRentedModelsOnAutoSuggest_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [ProductSubCategories$]";
            }
        }
        /// <summary>
        /// The procedure name spelling ("Renatal") must match the database object exactly.
        /// Correcting it here alone would break the lookup.
        /// </summary>
        public static string GET_RENTAL_CATEGORY_AUTO_SUGGEST
        {
            // Schema "dbo" with SPSuffix "v2" gives
            // "[dbo].[eSales_GetRenatalCategoryOnAutoSuggest_v2]". In query mode it returns the
            // model auto-suggests' ProductSubCategories select, not a rental-category object.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ProductSubCategories";
                    else
                        return "[" + schema + "].[eSales_GetRenatalCategoryOnAutoSuggest_" + SPSuffix + "]";
                }
                else
                    return "select * from [ProductSubCategories$]";
            }
        }
        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetRenatalCategoryOnAutoSuggest_ML_v2]", with
        /// the same spelling as the base procedure.
        /// </summary>
        public static string GET_RENTAL_CATEGORY_AUTO_SUGGEST_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ProductSubCategories";
                    else
                        return "[" + schema + "].[eSales_GetRenatalCategoryOnAutoSuggest_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [ProductSubCategories$]";
            }
        }

        /// <summary>
        /// Department auto-suggest uses a dedicated DepartmentsAutoSuggest object in every branch,
        /// unlike the other rental auto-suggests.
        /// </summary>
        public static string GET_DEPARTMENT_AUTO_SUGGEST
        {
            // Schema "dbo" with SPSuffix "v2" gives "[dbo].[eSales_GetDepartmentsAutoSuggest_v2]".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from DepartmentsAutoSuggest";
                    else
                        return "[" + schema + "].[eSales_GetDepartmentsAutoSuggest_" + SPSuffix + "]";
                }
                else
                    return "select * from [DepartmentsAutoSuggest$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetDepartmentsAutoSuggest_ML_v2]". The other
        /// branches read DepartmentsAutoSuggest.
        /// </summary>
        public static string GET_DEPARTMENT_AUTO_SUGGEST_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from DepartmentsAutoSuggest";
                    else
                        return "[" + schema + "].[eSales_GetDepartmentsAutoSuggest_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [DepartmentsAutoSuggest$]";
            }
        }

        /// <summary>
        /// Rental rate has no language variant. Schema "dbo" with SPSuffix "v2" gives
        /// "[dbo].[eSales_GetUnitRentalRate_v2]", and query mode uses the RentalAvailableUnits
        /// select.
        /// </summary>
        public static string GET_UNIT_RENTAL_RATE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from RentalAvailableUnits";
                    else
                        return "[" + schema + "].[eSales_GetUnitRentalRate_" + SPSuffix + "]";
                }
                else
                    return "select * from [RentalAvailableUnits$]";
            }
        }
        #endregion

        #region --Parts--
        /// <summary>
        /// Parts region. GET_PARTCODES shares the PartDetails query with GET_PARTS_DETAILS and
        /// differs only by its auto-suggest procedure.
        /// </summary>
        public static string GET_PARTS_DETAILS
        {
            // Schema "dbo" with SPSuffix "v2" gives "[dbo].[eSales_GetPartDetails_v2]". Query mode
            // reads PartDetails.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from PartDetails";
                    else
                        return "[" + schema + "].[eSales_GetPartDetails_" + SPSuffix + "]";
                }
                else
                    return "select * from [PartDetails$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetPartDetails_ML_v2]".
        /// </summary>
        public static string GET_PARTS_DETAILS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from PartDetails";
                    else
                        return "[" + schema + "].[eSales_GetPartDetails_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [PartDetails$]";
            }
        }

        /// <summary>
        /// The auto-suggest stem is eSales_PartAutoSuggest_, without "Get", giving
        /// "[dbo].[eSales_PartAutoSuggest_v2]". No language variant exists here.
        /// </summary>
        public static string GET_PARTCODES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from PartDetails";
                    else
                        return "[" + schema + "].[eSales_PartAutoSuggest_" + SPSuffix + "]";
                }
                else
                    return "select * from [PartDetails$]";
            }
        }
        /// <summary>
        /// Parts price uses the unbracketed form with no suffix: "dbo.usp_GetPartsPrice" for Schema
        /// "dbo".
        /// </summary>
        public static string GET_PARTS_PRICE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from PartsPrice";
                    else
                        return schema + ".usp_GetPartsPrice";
                }
                else
                    return "select * from [PartsPrice$]";
            }
        }
        /// <summary>
        /// Warehouse details map to a part-availability procedure. Stock per warehouse is expected
        /// in that result.
        /// </summary>
        public static string GET_WAREHOUSE_DETAILS
        {
            // Schema "dbo" with SPSuffix "v2" gives "[dbo].[eSales_GetPartAvailability_v2]", while
            // query mode reads WarehouseDetails.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from WarehouseDetails";
                    else
                        return "[" + schema + "].[eSales_GetPartAvailability_" + SPSuffix + "]";
                }
                else
                    return "select * from [WarehouseDetails$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetPartAvailability_ML_v2]".
        /// </summary>
        public static string GET_WAREHOUSE_DETAILS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from WarehouseDetails";
                    else
                        return "[" + schema + "].[eSales_GetPartAvailability_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [WarehouseDetails$]";
            }
        }
        /// <summary>
        /// Replaced parts use the unbracketed form, "dbo.usp_GetReplacedPart". Query mode reads
        /// ReplacePartDetails.
        /// </summary>
        public static string GET_REPLACEDPART_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ReplacePartDetails";
                    else
                        return schema + ".usp_GetReplacedPart";
                }
                else
                    return "select * from [ReplacePartDetails$]";
            }
        }
        /// <summary>
        /// Alternate parts use the bracketed form: "[dbo].[eSales_GetAlternateParts_v2]".
        /// </summary>
        public static string GET_ALTERNATEPART_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from AlternatePartDetails";
                    else
                        return "[" + schema + "].[eSales_GetAlternateParts_" + SPSuffix + "]";
                }
                else
                    return "select * from [AlternatePartDetails$]";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetAlternateParts_ML_v2]".
        /// </summary>
        public static string GET_ALTERNATEPART_DETAILS_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from AlternatePartDetails";
                    else
                        return "[" + schema + "].[eSales_GetAlternateParts_ML_" + SPSuffix + "]";
                }
                else
                    return "select * from [AlternatePartDetails$]";
            }
        }
        /// <summary>
        /// Unlike equipment and rental invoice lines, this uses the bracketed form with a suffix:
        /// "[dbo].[eSales_GetPartsInvoiceLines_v2]".
        /// </summary>
        public static string GET_PARTS_INVOICE_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from PartsInvoiceLines";
                    else
                        return "[" + schema + "].[eSales_GetPartsInvoiceLines_" + SPSuffix + "]";
                }
                else
                    return "select * from [PartsInvoiceLines$]";
            }
        }
        #endregion

        #region --Search--
        /// <summary>
        /// Parts search exists only as a stored procedure. Every other provider and query mode
        /// returns an empty string.
        /// </summary>
        public static string GET_PARTS_SEARCH
        {
            // The only non-empty result is a name such as
            // "[dbo].[eSales_GetParts_AdvanceSearch_v2]". The equipment, unit and customer
            // advanced searches have a select fallback; this one does not.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[eSales_GetParts_AdvanceSearch_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// The language variant gives "[dbo].[eSales_GetParts_AdvanceSearch_ML_v2]". Every other
        /// case returns "".
        /// </summary>
        public static string GET_PARTS_SEARCH_ML
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[eSales_GetParts_AdvanceSearch_ML_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        #endregion

        #region --User--

        /// <summary>
        /// User region. Most non-SqlClient branches here return the "[UserDetails$]" select
        /// whatever the operation, including saves and token calls. A caller running that text
        /// would read user rows rather than perform the named action.
        /// </summary>
        public static string GET_ALL_USERS
        {
            // Schema "dbo" with SPSuffix "v2" gives "[dbo].[usp_mst_GetUsers_v2]". Query mode
            // reads mstUsers, while other providers read UserDetails, a differently named object.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from mstUsers";
                    else
                        return "[" + schema + "].[usp_mst_GetUsers_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// Query mode reads trnDefaultSearchMappings, but the other-provider branch still returns
        /// the UserDetails select.
        /// </summary>
        public static string GET_USER_DEFAULT_SETUP
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from trnDefaultSearchMappings";
                    else
                        return "[" + schema + "].[usp_mst_GetUserDefaultSetup_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// Schema "dbo" with SPSuffix "v2" gives "[dbo].[usp_mst_GetUserDetails_v2]". The query
        /// text is the same mstUsers select as GET_ALL_USERS.
        /// </summary>
        public static string GET_USER_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from mstUsers";
                    else
                        return "[" + schema + "].[usp_mst_GetUserDetails_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// Validation runs in the usp_mst_ValidateUser procedure. In query mode the text selects
        /// every row of mstUsers, so any filtering falls to the caller.
        /// </summary>
        public static string VALIDATE_USER
        {
            // For Schema "dbo" and SPSuffix "v2", the procedure name is
            // "[dbo].[usp_mst_ValidateUser_v2]".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // The query text names no user and no credential. It returns every mstUsers
                    // row.
                    if (IsQuery)
                        return "select * from mstUsers";
                    else
                        return "[" + schema + "].[usp_mst_ValidateUser_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// In query mode this returns a select over mstUsers, not insert or update text. Only the
        /// procedure "[dbo].[usp_mst_SaveUser_v2]" names a save.
        /// </summary>
        public static string SAVE_USER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // Running this text in query mode reads mstUsers and writes nothing.
                    if (IsQuery)
                        return "select * from mstUsers";
                    else
                        return "[" + schema + "].[usp_mst_SaveUser_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// Query mode returns the trnDefaultSearchMappings select, the same text as
        /// GET_USER_DEFAULT_SETUP. The save procedure is "[dbo].[usp_mst_SaveUserDefaultSetup_v2]".
        /// </summary>
        public static string SAVE_USER_DEFAULT_SETUP
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from trnDefaultSearchMappings";
                    else
                        return "[" + schema + "].[usp_mst_SaveUserDefaultSetup_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// Token generation, deletion and validation use the usp_sec_ prefix, separate from the
        /// usp_mst_ objects.
        /// </summary>
        public static string GEN_ACCESSTOKEN
        {
            // Schema "dbo" with SPSuffix "v2" gives "[dbo].[usp_sec_GenerateAccessToken_v2]".
            // Query mode reads secAccessTokens.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from secAccessTokens";
                    else
                        return "[" + schema + "].[usp_sec_GenerateAccessToken_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// Query mode reads secDeleteAccessToken here, while token generation and validation read
        /// secAccessTokens.
        /// </summary>
        public static string DEL_ACCESSTOKEN
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from secDeleteAccessToken";
                    else
                        return "[" + schema + "].[usp_sec_DeleteAccessToken_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// Validation shares the secAccessTokens select with GEN_ACCESSTOKEN. Only the procedure
        /// "[dbo].[usp_sec_ValidateAccessToken_v2]" differs.
        /// </summary>
        public static string VALIDATE_ACCESSTOKEN
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from secAccessTokens";
                    else
                        return "[" + schema + "].[usp_sec_ValidateAccessToken_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// Password updates are available only as a procedure under SqlClient. The query-mode text
        /// is empty.
        /// </summary>
        public static string UPDATE_PASSWORD
        {
            // The empty strings come from DB2 and from SqlClient query mode. Other providers still
            // get the UserDetails select.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[usp_mst_UpdatePassword_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// Roles read mstRoles in query mode and "[mstRoles$]" otherwise, so the object name is the
        /// same in both, unlike the user properties.
        /// </summary>
        public static string GET_ROLES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from mstRoles";
                    else
                        return "[" + schema + "].[usp_mst_GetRoles_" + SPSuffix + "]";
                }
                else
                    return "select * from [mstRoles$]";
            }
        }

        /// <summary>
        /// Schema "dbo" with SPSuffix "v2" gives "[dbo].[usp_mst_CheckUserExists_v2]". Query mode
        /// returns all mstUsers rows with no name filter.
        /// </summary>
        public static string CHECK_USER_EXISTS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from mstUsers";
                    else
                        return "[" + schema + "].[usp_mst_CheckUserExists_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// User deletion yields text only as the procedure "[dbo].[usp_mst_DeleteUser_v2]". DB2,
        /// query mode and other providers return "".
        /// </summary>
        public static string DELETE_USER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[usp_mst_DeleteUser_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Names the procedure that supplies stored grid column order, backed by
        /// mstColumnCustomizeGrid in query mode.
        /// </summary>
        public static string GRID_COLUMN_ORDER
        {
            // Schema "dbo" with SPSuffix "v2" gives
            // "[dbo].[usp_mst_GetCustomizeGridColumnOrder_v2]". Other providers read
            // "[mstColumnCustomizeGrid$]".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from mstColumnCustomizeGrid";
                    else
                        return "[" + schema + "].[usp_mst_GetCustomizeGridColumnOrder_" + SPSuffix + "]";
                }
                else
                    return "select * from [mstColumnCustomizeGrid$]";
            }
        }

        /// <summary>
        /// The unit grid's column order: the same procedure as GRID_COLUMN_ORDER.
        /// </summary>
        public static string UNIT_GRID_COLUMN_ORDER
        {
            // Delegation repeats GRID_COLUMN_ORDER's full provider and IsQuery choice on each
            // read. Any change there changes both results, including the empty DB2 string.
            get { return GRID_COLUMN_ORDER; }
        }

        /// <summary>
        /// Unlike most user-region properties, other providers get "" here instead of a UserDetails
        /// select. The procedure is "[dbo].[usp_mst_GetLanguages_v2]".
        /// </summary>
        public static string GET_LANGUAGES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from mstLanguageMaster";
                    else
                        return "[" + schema + "].[usp_mst_GetLanguages_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// Query mode and other providers return user selects, mstUsers and UserDetails, not a
        /// versions object. The procedure is "[dbo].[usp_mst_GetAppVersions_v2]".
        /// </summary>
        public static string GET_APP_VERSIONS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from mstUsers";
                    else
                        return "[" + schema + "].[usp_mst_GetAppVersions_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }
        /// <summary>
        /// Other providers get "" here, while query mode returns the mstRoles select. The procedure
        /// is "[dbo].[usp_mst_SaveRole_v2]".
        /// </summary>
        public static string SAVE_ROLE_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from mstRoles";
                    else
                        return "[" + schema + "].[usp_mst_SaveRole_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Query mode reads mstMenus. Other providers fall back to the UserDetails select.
        /// </summary>
        public static string GET_ALL_MENUS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from mstMenus";
                    else
                        return "[" + schema + "].[usp_mst_GetAllMenus_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// Only the procedure "[dbo].[usp_mst_SaveRoleMenuMappings_v2]" is non-empty. DB2, query
        /// mode and other providers return "".
        /// </summary>
        public static string SAVE_ROLE_MENU_MAP
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[usp_mst_SaveRoleMenuMappings_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Query mode selects all mstRoleMenuMappings rows. The role id appears only in the
        /// procedure stem, usp_mst_GetRoleMenuMappingsByRoleId_, never as a value in the text.
        /// </summary>
        public static string GET_ROLE_MENU
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from mstRoleMenuMappings";
                    else
                        return "[" + schema + "].[usp_mst_GetRoleMenuMappingsByRoleId_" + SPSuffix + "]";
                }
                else
                    return "select * from [UserDetails$]";
            }
        }

        /// <summary>
        /// Other providers read "[RoleDetails$]" here, whereas GET_ROLES reads "[mstRoles$]".
        /// </summary>
        public static string CHECK_ROLE_EXISTS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from mstRoles";
                    else
                        return "[" + schema + "].[usp_mst_CheckRoleExists_" + SPSuffix + "]";
                }
                else
                    return "select * from [RoleDetails$]";
            }
        }



        /// <summary>
        /// Exception listing and logging use the usp_eInfra_ prefix, a third naming family
        /// alongside eSales_ and usp_mst_.
        /// </summary>
        public static string GET_ALL_EXCEPTIONS
        {
            // Schema "dbo" with SPSuffix "v2" gives "[dbo].[usp_eInfra_GetExceptions_v2]". DB2 and
            // other providers return "".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from ";
                    else
                        return "[" + schema + "].[usp_eInfra_GetExceptions_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Only the procedure "[dbo].[usp_eInfra_SaveAppLogDetails_v2]" is non-empty. Its stem
        /// speaks of app log details rather than exceptions.
        /// </summary>
        public static string SAVE_EXCEPTION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[usp_eInfra_SaveAppLogDetails_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }
        #endregion

        /// <summary>
        /// Application configuration reads and writes exist only as SqlClient procedures. Other
        /// providers receive an empty string.
        /// </summary>
        public static string SAVE_APP_CONFIGS
        {
            // Schema "dbo" with SPSuffix "v2" gives
            // "[dbo].[usp_mst_SaveApplicationConfigurations_v2]". Query mode has no text for this
            // save.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[usp_mst_SaveApplicationConfigurations_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// The read counterpart gives "[dbo].[usp_mst_GetApplicationConfigurations_v2]" and is
        /// empty in every other case.
        /// </summary>
        public static string GET_APP_CONFIG
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[usp_mst_GetApplicationConfigurations_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// For email templates, only the procedure "[dbo].[usp_mst_GetEmailTemplate_v2]" is
        /// non-empty. DB2, query mode and other providers return "".
        /// </summary>
        public static string GET_EMAIL_TEMPLATE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "";
                    else
                        return "[" + schema + "].[usp_mst_GetEmailTemplate_" + SPSuffix + "]";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Editions are read from Editions in query mode and from "[Editions$]" otherwise. The
        /// procedure is "[dbo].[usp_mst_GetEditions_v2]".
        /// </summary>
        public static string GET_EDITION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from Editions";
                    else
                        return "[" + schema + "].[usp_mst_GetEditions_" + SPSuffix + "]";
                }
                else
                    return "select * from [Editions$]";
            }
        }

        /// <summary>
        /// The three key-vault procedures are built without SPSuffix, so changing the SPSuffix
        /// setting never renames them. Only Schema affects their names, for example
        /// "[dbo].[usp_GetKeyVaultConfiguration]".
        /// </summary>
        public static string GETKEYVAULTCONFIG
        {
            // In query mode this selects every TblKeyVaultConfiguration row. Other providers read
            // "[TblKeyVaultConfiguration$]".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from TblKeyVaultConfiguration";
                    else
                        return "[" + schema + "].[usp_GetKeyVaultConfiguration]";
                }
                else
                    return "select * from [TblKeyVaultConfiguration$]";
            }
        }
        
        /// <summary>
        /// Same rule as GETKEYVAULTCONFIG: no suffix is appended, and the query-mode text is the
        /// same TblKeyVaultConfiguration select.
        /// </summary>
        public static string SAVEKEYVAULTCONFIG
        {
            // The save procedure "[dbo].[usp_SaveKeyVaultConfiguration]" uses the plain usp_
            // prefix with no mst_ or sec_ segment. The other two key-vault names do the same.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from TblKeyVaultConfiguration";
                    else
                        return "[" + schema + "].[usp_SaveKeyVaultConfiguration]";
                }
                else
                    return "select * from [TblKeyVaultConfiguration$]";
            }
        }

        /// <summary>
        /// The update and save procedures are distinct objects even though their query-mode text is
        /// identical.
        /// </summary>
        public static string UPDATEKEYVAULTCONFIG
        {
            // The update procedure is "[dbo].[usp_UpdateKeyVaultConfiguration]" for Schema "dbo",
            // whatever SPSuffix holds.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                    return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (IsQuery)
                        return "select * from TblKeyVaultConfiguration";
                    else
                        return "[" + schema + "].[usp_UpdateKeyVaultConfiguration]";
                }
                else
                    return "select * from [TblKeyVaultConfiguration$]";
            }
        }
    }
}
