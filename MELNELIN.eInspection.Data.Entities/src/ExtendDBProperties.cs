/*
 * Turns a fixed set of data-operation names into command text, using three application settings
 * and the provider name of one connection string. The static constructor reads those values once
 * into private static fields. Most property getters then compare the trimmed, lowercased provider
 * name with the two lower-case constants and check the query-mode flag, and from that pick a
 * stored procedure name, a table SELECT, a worksheet SELECT or an empty string. GET_ALL_UNITS
 * instead compares against literal provider names. Procedure names are either schema-dot-name,
 * which ignores Version, or bracketed schema and name, usually with an underscore and Version
 * appended. Nothing is written after initialization, so the getters only read shared state, and an
 * empty string is what they give for combinations that have no command text.
 */
namespace MELNELIN.eInspection.Data.Entities
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Maps each data operation to the command text for the configured provider. Every getter
    /// follows one three-way rule. An IBM DB2 provider gets an empty string. SqlClient gets either
    /// a plain SELECT or a stored procedure name, depending on IsDBObjectTypeQuery. Any other
    /// provider gets a SELECT against a spreadsheet sheet. No result is cached: each read
    /// recomputes from the static fields, and since those are fixed at type initialization, the
    /// same property always returns the same string within one AppDomain.
    /// </summary>
    public class ExtendDBProperties
    {
        /// <summary>
        /// Raw ProviderName of the connection string. It is not normalized when loaded, so each
        /// comparison trims and lowercases it again.
        /// </summary>
        private static string dataprovider;
        /// <summary>
        /// Must stay all lower case. The getters compare against dataprovider.Trim().ToLower(), so
        /// an upper-case character here would make its branch unreachable.
        /// </summary>
        private const string sqlclient = "system.data.sqlclient";
        /// <summary>
        /// Same lower-case rule as sqlclient. The DB2 branch is tested first in every getter.
        /// </summary>
        private const string ibmdb2 = "ibm.data.db2";
        /// <summary>
        /// Affects only the SqlClient branch. True selects plain SELECT text; false selects a
        /// stored procedure name. DB2 and sheet results ignore it.
        /// </summary>
        private static bool IsQuery;
        /// <summary>
        /// Prefixed to every stored procedure name. Unbracketed names require a plain identifier
        /// with no spaces or dots; bracketed names accept more characters, but a "]" would end the
        /// quoted name early.
        /// </summary>
        private static string schema;
        /// <summary>
        /// Appended, after an underscore, only to names built in square-bracket form. Names built
        /// as schema + ".name" never carry a version, so changing the Version setting leaves them
        /// unchanged.
        /// </summary>
        private static string version;

        /// <summary>
        /// Static constructor. It runs once per AppDomain, before the first property is read, and
        /// the CLR lets only one thread run it, so concurrent first reads all see the same
        /// settings. Config file changes made after that are not seen until the AppDomain restarts.
        /// If any statement here throws, every later access to any member of this class throws
        /// TypeInitializationException for the rest of the AppDomain's life.
        /// </summary>
        static ExtendDBProperties()
        {
            IsQuery = false;
            schema = string.Empty;
            // A missing Version key leaves version null, which concatenates as empty. With schema
            // "dbo", a versioned name then becomes "[dbo].[usp_GetUsers_]" instead of, for Version
            // "2", "[dbo].[usp_GetUsers_2]".
            version = ConfigurationManager.AppSettings["Version"];
            // The connection string entry named BaanDBConnectionString must exist. If it is
            // missing, the indexer returns null, reading ProviderName throws, and the whole type
            // becomes unusable as described above. The provider name is stored exactly as
            // configured; each getter trims and lowercases it when it compares.
            dataprovider = ConfigurationManager.ConnectionStrings["BaanDBConnectionString"].ProviderName;
            // Convert.ToBoolean on a string behaves as follows. A missing key (null) gives false.
            // "true" or "false" parse in any letter case and with surrounding white space.
            // Anything else, such as "1" or "yes", throws FormatException, and that fails type
            // initialization.
            IsQuery = Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]);
            // A missing Schema key leaves schema null, which also concatenates as empty.
            // Unbracketed names then start with a bare dot, e.g.
            // ".eSales_GetAllProductCategories", and bracketed names start with "[].".
            schema = ConfigurationManager.AppSettings["Schema"];
        }

        /// <summary>
        /// The class exposes no setters, so each property's candidate strings are fixed in its
        /// getter. The choice among them depends only on the provider, IsDBObjectTypeQuery and, for
        /// bracketed names, Schema and Version. Here, SqlClient in procedure mode with Schema
        /// "sales" returns "sales.eSales_GetAllProductCategories".
        /// </summary>
        public static string GET_PRODUCT_CATEGORIES
        {
            get
            {
                // The checks run in this order: DB2 first, then SqlClient, then the fallback. Any
                // provider name matching neither, including an empty one, reaches the sheet query,
                // so supporting another provider means adding a branch above the final return.
                // Case and surrounding spaces are ignored, e.g. " System.Data.SqlClient " matches.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from ProductCategory" : schema + ".eSales_GetAllProductCategories";
                // "[Name$]" is the worksheet form used by spreadsheet OLE DB drivers. The "$"
                // marks a sheet, the brackets are needed because "$" is not valid in an unquoted
                // name, and the text before "$" must equal the sheet tab name.
                return
                    "select * from [ProductCategory$]"
                    ;
            }
        }
        /// <summary>
        /// SqlClient with IsDBObjectTypeQuery set to "false" and Schema "dbo" returns
        /// "dbo.eSales_GetAllModelsByCategory". With the flag set to " True " (any case, padded) it
        /// returns the ProductSubCategories SELECT instead.
        /// </summary>
        public static string GET_MODELS_BY_PRODUCTCATEGORIES
        {
            get
            {
                // In query and sheet mode this returns the same ProductSubCategories source as
                // GET_MODELCODE; only the stored procedure differs. No WHERE clause is added, so
                // every row comes back in those modes.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from ProductSubCategories" : schema + ".eSales_GetAllModelsByCategory";
                // Any provider name that, after trimming and lowercasing, matches neither constant
                // lands here whatever IsDBObjectTypeQuery says, and the worksheet must be named
                // ProductSubCategories.
                return
                    "select * from [ProductSubCategories$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode with Schema "dbo" gives "dbo.eSales_GetModelsOnAutoSuggest". The name
        /// carries no Version suffix, so it stays the same across Version changes.
        /// </summary>
        public static string GET_MODELCODE
        {
            get
            {
                // Shares its table and sheet with GET_MODELS_BY_PRODUCTCATEGORIES. On SqlClient in
                // procedure mode it uses the auto-suggest procedure instead.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from ProductSubCategories" : schema + ".eSales_GetModelsOnAutoSuggest";
                // The sheet text is identical to GET_MODELS_BY_PRODUCTCATEGORIES, so a caller
                // comparing the two strings cannot tell the operations apart on a spreadsheet
                // source.
                return
                    "select * from [ProductSubCategories$]"
                    ;
            }
        }
        /// <summary>
        /// With Schema "dbo", procedure mode returns "dbo.eSales_GetEquipmentDetails".
        /// GET_EQUIPMENT_DETAILS with Version "2" returns
        /// "[dbo].[eInspection_usp_GetEquipmentDetails_2]", a different database object.
        /// </summary>
        public static string GET_EQUIPMENTS
        {
            get
            {
                // Unversioned, schema-prefixed procedure. GET_EQUIPMENT_DETAILS further down uses
                // a separate, versioned eInspection_ procedure over the same EquipmentDetails
                // source.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentDetails" : schema + ".eSales_GetEquipmentDetails";
                // The EquipmentDetails sheet is also the fallback for the equipment configuration,
                // unsubmitted-inspection, product category, details, location, received-from and
                // unit configuration properties, so renaming that tab affects all of them at once.
                return
                    "select * from [EquipmentDetails$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode with Schema "dbo" returns "dbo.eSales_GetMeterReadings". Unlike
        /// GET_METER_READING, this property also yields a table SELECT and a sheet SELECT.
        /// </summary>
        public static string GET_METER_READINGS
        {
            get
            {
                // Plural form. It maps to an unversioned eSales procedure and to the
                // EquipmentMeterReading table. GET_METER_READING at the end of the class is a
                // separate, procedure-only operation.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentMeterReading" : schema + ".eSales_GetMeterReadings";
                // The sheet is EquipmentMeterReading, singular, while the property name is plural.
                // The tab name must match this text, not the property name.
                return
                    "select * from [EquipmentMeterReading$]"
                    ;
            }
        }
        /// <summary>
        /// With Schema "dbo", procedure mode yields "dbo.usp_GetEquipmentProperty". It is the only
        /// form of this operation that contains no pricing wording.
        /// </summary>
        public static string GET_EQUIPMENT_PRICING
        {
            get
            {
                // The procedure name does not follow the property name: pricing maps to
                // usp_GetEquipmentProperty. GET_RENTAL_PRICING follows the same pattern with
                // usp_GetRentalProperty.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentPricing" : schema + ".usp_GetEquipmentProperty";
                // Sheet and table share the name EquipmentPricing, so only the procedure name
                // departs from the property's wording.
                return
                    "select * from [EquipmentPricing$]"
                    ;
            }
        }
        /// <summary>
        /// Resolves to the LinkedSalesOrder table, the schema-qualified eSales_GetLinkedSalesOrder
        /// procedure, or the LinkedSalesOrder sheet. None of the three forms depends on Version.
        /// </summary>
        public static string GET_LINKED_SALES_ORDER
        {
            get
            {
                // As in the other getters, the provider name is trimmed and lowercased again for
                // each comparison, so a configured value of " IBM.Data.DB2 " returns "" here.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from LinkedSalesOrder" : schema + ".eSales_GetLinkedSalesOrder";
                // The LinkedSalesOrder sheet is referenced only by this property.
                return
                    "select * from [LinkedSalesOrder$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "dbo.usp_GetEquipmentText" for Schema "dbo". The two-column
        /// projection shapes only the SELECT and sheet forms; the columns the procedure returns are
        /// set by the database object.
        /// </summary>
        public static string GET_EQUIPMENT_TEXT
        {
            get
            {
                // Unlike most properties, query and sheet mode select two named columns. The Texts
                // table or sheet must have UnitNo and EquipmentText columns, or the command fails
                // when it runs.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select UnitNo, EquipmentText from Texts" : schema + ".usp_GetEquipmentText";
                // This uses the same Texts sheet as GET_EQUIPMENT_OPTIONTEXT, so that one sheet
                // has to carry UnitNo, EquipmentText and OptionText for both properties to run.
                return
                    "select UnitNo, EquipmentText from [Texts$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "dbo.usp_GetOptionText" for Schema "dbo". Like the equipment text
        /// property, this name is unversioned.
        /// </summary>
        public static string GET_EQUIPMENT_OPTIONTEXT
        {
            get
            {
                // Reads the same Texts source as GET_EQUIPMENT_TEXT but projects OptionText. Both
                // properties depend on the UnitNo column name being stable.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select UnitNo, OptionText from Texts" : schema + ".usp_GetOptionText";
                // The spreadsheet form projects OptionText beside UnitNo, so a missing OptionText
                // column fails this command even when GET_EQUIPMENT_TEXT works.
                return
                    "select UnitNo, OptionText from [Texts$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.eSales_GetUnitNumbersByModel" for Schema "dbo". That procedure
        /// name is the only form of this operation that mentions unit numbers.
        /// </summary>
        public static string GET_UNITS_BY_MODEL
        {
            get
            {
                // Returns the whole UnitsByModel source in query and sheet mode, with no filter by
                // model.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from UnitsByModel" : schema + ".eSales_GetUnitNumbersByModel";
                // The UnitsByModel sheet is also the fallback for GET_ALL_UNITS, which reaches it
                // through a different, case-sensitive comparison.
                return
                    "select * from [UnitsByModel$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.eSales_GetEquipments_AdvanceSearch" for Schema "dbo". The
        /// underscore before AdvanceSearch is part of the name and has to stay.
        /// </summary>
        public static string GET_EQUIPMENT_BY_ADVANCED_SEARCH
        {
            get
            {
                // The DB2 test comes first, so a DB2 provider gets "" even when
                // IsDBObjectTypeQuery is false and a procedure name would otherwise be built.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentAdvancedSearch" : schema + ".eSales_GetEquipments_AdvanceSearch";
                // Sheet and table are both EquipmentAdvancedSearch. Only the procedure spells the
                // search as AdvanceSearch.
                return
                    "select * from [EquipmentAdvancedSearch$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode with Schema "dbo" gives "dbo.usp_GetIvoiceLines", while the table and
        /// sheet forms use the EquipmentInvoiceLines name.
        /// </summary>
        public static string GET_EQUIPMENT_INVOICE_LINES
        {
            get
            {
                // The procedure name is passed verbatim, and SQL Server resolves it by exact name,
                // so this string has to match the deployed object character for character.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentInvoiceLines" : schema + ".usp_GetIvoiceLines";
                // Equipment, parts and rental invoice lines each read their own sheet; no tab is
                // shared among them.
                return
                    "select * from [EquipmentInvoiceLines$]"
                    ;
            }
        }
        /// <summary>
        /// Unlike the other getters, this one compares the raw provider name with case-sensitive
        /// equality and no trimming. Only the exact strings "IBM.Data.DB2" and
        /// "System.Data.SqlClient" take the first two branches. IsDBObjectTypeQuery is not
        /// consulted, so SqlClient always gets the table SELECT and never a procedure name.
        /// </summary>
        public static string GET_ALL_UNITS
        {
            get
            {
                // A configured ProviderName of "system.data.sqlclient" or " System.Data.SqlClient"
                // does not match these literals, even though the other getters accept both
                // spellings.
                if (dataprovider == "IBM.Data.DB2") return "";
                else if (dataprovider == "System.Data.SqlClient")
                    return "select * from UnitsByModel";
                // Any provider that fails the exact comparisons reaches this sheet query,
                // including a SqlClient name written in different letter case or with surrounding
                // spaces.
                return
                    "select * from [UnitsByModel$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "dbo.usp_GetCustomers" for Schema "dbo", an unversioned usp_ name
        /// that carries no nearby wording.
        /// </summary>
        public static string GET_NEARBY_CUSTOMERS
        {
            get
            {
                // GET_NEARBY_CUSTOMERS, GET_CUSTOMERS_BY_CONTACT and
                // GET_CUSTOMERS_BY_ADVANCED_SEARCH all return the same unfiltered Customers SELECT
                // in query and sheet mode. They differ only when stored procedures are used.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Customers" : schema + ".usp_GetCustomers";
                // The Customers sheet serves all three customer lookup properties, so on a
                // spreadsheet source each of them returns the full customer list.
                return
                    "select * from [Customers$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode with Schema "dbo" returns "dbo.eSales_GetAllCustomersByContactName",
        /// unversioned like the other eSales_ names.
        /// </summary>
        public static string GET_CUSTOMERS_BY_CONTACT
        {
            get
            {
                // Same Customers source as GET_NEARBY_CUSTOMERS outside procedure mode. The
                // procedure here is the contact-name lookup.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Customers" : schema + ".eSales_GetAllCustomersByContactName";
                return
                    "select * from [Customers$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode with Schema "dbo" returns "dbo.eSales_GetCustomers_AdvanceSearch", built
        /// the same way as the equipment advanced-search name.
        /// </summary>
        public static string GET_CUSTOMERS_BY_ADVANCED_SEARCH
        {
            get
            {
                // Same Customers source again outside procedure mode. The procedure here is the
                // advanced search.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Customers" : schema + ".eSales_GetCustomers_AdvanceSearch";
                return
                    "select * from [Customers$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "dbo.usp_GetInvoices" for Schema "dbo". The table and sheet are
        /// named Invoices, separate from the SalesInvoices source below.
        /// </summary>
        public static string GET_INVOICES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Invoices" : schema + ".usp_GetInvoices";
                return
                    "select * from [Invoices$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "dbo.usp_GetSalesInvoices". Table and sheet are SalesInvoices,
        /// while the lines property reads SalesInvoiceLines.
        /// </summary>
        public static string GET_SALES_INVOICES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from SalesInvoices" : schema + ".usp_GetSalesInvoices";
                return
                    "select * from [SalesInvoices$]"
                    ;
            }
        }
        /// <summary>
        /// The names are spelled two ways. The table and sheet are SalesInvoiceLines, while the
        /// procedure is usp_GetSalesInvoicesLines with an extra s, and each string has to match its
        /// own object.
        /// </summary>
        public static string GET_SALES_INVOICES_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from SalesInvoiceLines" : schema + ".usp_GetSalesInvoicesLines";
                return
                    "select * from [SalesInvoiceLines$]"
                    ;
            }
        }
        /// <summary>
        /// This maps to eSales_GetContactInformation in procedure mode and to the ContactPerson
        /// table or sheet otherwise. None of these names contains the word Customer.
        /// </summary>
        public static string GET_CUSTOMER_CONTACTS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from ContactPerson" : schema + ".eSales_GetContactInformation";
                return
                    "select * from [ContactPerson$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode with Schema "dbo" gives "dbo.eSales_GetSalesRepInformation". Table and
        /// sheet are SalesReps.
        /// </summary>
        public static string GET_SALES_REPS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from SalesReps" : schema + ".eSales_GetSalesRepInformation";
                return
                    "select * from [SalesReps$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.eSales_GetPaymentInformation". The other modes read
        /// PaymentInfo.
        /// </summary>
        public static string GET_PAYMENT_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from PaymentInfo" : schema + ".eSales_GetPaymentInformation";
                return
                    "select * from [PaymentInfo$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.usp_GetYearlySalesDetails". Its Details suffix does not appear
        /// in the YearlySales table or sheet names.
        /// </summary>
        public static string GET_YEARLY_SALES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from YearlySales" : schema + ".usp_GetYearlySalesDetails";
                return
                    "select * from [YearlySales$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.eSales_GetAccountInformation". Account, credit and balance
        /// information each map to their own procedure, table and sheet.
        /// </summary>
        public static string GET_ACCOUNT_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from AccountInfo" : schema + ".eSales_GetAccountInformation";
                return
                    "select * from [AccountInfo$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.eSales_GetCreditInformation". Table and sheet are CreditInfo.
        /// </summary>
        public static string GET_CREDIT_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from CreditInfo" : schema + ".eSales_GetCreditInformation";
                return
                    "select * from [CreditInfo$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.eSales_GetBalanceInformation". Table and sheet are
        /// BalanceInfo.
        /// </summary>
        public static string GET_BALANCE_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from BalanceInfo" : schema + ".eSales_GetBalanceInformation";
                return
                    "select * from [BalanceInfo$]"
                    ;
            }
        }
        /// <summary>
        /// With Schema "dbo", procedure mode gives "dbo.eSales_GetCustomerSalesFleet".
        /// </summary>
        public static string GET_EQUIP_SALES_AGREEMENT
        {
            get
            {
                // Sales agreements map to eSales_GetCustomerSalesFleet. GET_RENTAL_CONTRACTS maps
                // to the rental counterpart, eSales_GetCustomerRentalFleet.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentSalesAgreement" : schema + ".eSales_GetCustomerSalesFleet";
                // Table and sheet are named EquipmentSalesAgreement, although the procedure speaks
                // of a sales fleet.
                return
                    "select * from [EquipmentSalesAgreement$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode with Schema "dbo" gives "dbo.eSales_GetAgingBrackets".
        /// </summary>
        public static string GET_AGING_INDEX
        {
            get
            {
                // The procedure is named for aging brackets while the table and sheet are named
                // AgingIndex. A spreadsheet source needs a sheet called AgingIndex.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from AgingIndex" : schema + ".eSales_GetAgingBrackets";
                return
                    "select * from [AgingIndex$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "dbo.eSales_GetCustomerRentalFleet". Table and sheet are
        /// RentalContracts, separate from the RentalContractHeaders source of
        /// GET_RENTAL_CONTRACT_HEADERS.
        /// </summary>
        public static string GET_RENTAL_CONTRACTS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalContracts" : schema + ".eSales_GetCustomerRentalFleet";
                return
                    "select * from [RentalContracts$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.eSales_GetWarrantyInformation". Table and sheet are
        /// WarrantyInfo.
        /// </summary>
        public static string GET_WARRANTY_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from WarrantyInfo" : schema + ".eSales_GetWarrantyInformation";
                return
                    "select * from [WarrantyInfo$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.eSales_GetCustomerInformation". The table and sheet forms read
        /// CustomerInfo, not the Customers source used by the customer lookup properties.
        /// </summary>
        public static string GET_CUSTOMER_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from CustomerInfo" : schema + ".eSales_GetCustomerInformation";
                return
                    "select * from [CustomerInfo$]"
                    ;
            }
        }
        /// <summary>
        /// With Schema "dbo", procedure mode gives "dbo.usp_GetUnitQuotes". Table and sheet are
        /// EquipmentQuotes.
        /// </summary>
        public static string GET_EQUIPMENT_QUOTES
        {
            get
            {
                // Equipment quotes map to usp_GetUnitQuotes, not a name built from the property.
                // The quote-lines property pairs with usp_GetUnitQuotesLines.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentQuotes" : schema + ".usp_GetUnitQuotes";
                return
                    "select * from [EquipmentQuotes$]"
                    ;
            }
        }
        /// <summary>
        /// Table and sheet are EquipmentQuoteLines, with singular Quote, while the procedure is
        /// usp_GetUnitQuotesLines. Each string must match its own object.
        /// </summary>
        public static string GET_EQUIPMENT_QUOTES_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentQuoteLines" : schema + ".usp_GetUnitQuotesLines";
                return
                    "select * from [EquipmentQuoteLines$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.usp_GetPartQuotes". Table and sheet are PartQuotes.
        /// </summary>
        public static string GET_PART_QUOTES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from PartQuotes" : schema + ".usp_GetPartQuotes";
                return
                    "select * from [PartQuotes$]"
                    ;
            }
        }
        /// <summary>
        /// The procedure here is usp_GetPartQuoteLines with singular Quote, unlike the rental and
        /// service line procedures, which use QuotesLines.
        /// </summary>
        public static string GET_PART_QUOTES_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from PartQuoteLines" : schema + ".usp_GetPartQuoteLines";
                return
                    "select * from [PartQuoteLines$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.usp_GetRentalQuotes" for Schema "dbo". Table and sheet are
        /// RentalQuotes.
        /// </summary>
        public static string GET_RENTAL_QUOTES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalQuotes" : schema + ".usp_GetRentalQuotes";
                return
                    "select * from [RentalQuotes$]"
                    ;
            }
        }
        /// <summary>
        /// The procedure name usp_GetRentalQuotesLines uses the plural Quotes, while the table and
        /// sheet use RentalQuoteLines.
        /// </summary>
        public static string GET_RENTAL_QUOTES_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalQuoteLines" : schema + ".usp_GetRentalQuotesLines";
                return
                    "select * from [RentalQuoteLines$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.usp_GetServiceQuotes". Equipment, parts, rental and service
        /// quotes each have their own header and lines pair of properties.
        /// </summary>
        public static string GET_SERVICE_QUOTES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from ServiceQuotes" : schema + ".usp_GetServiceQuotes";
                return
                    "select * from [ServiceQuotes$]"
                    ;
            }
        }
        /// <summary>
        /// This has the same plural and singular split as the rental lines: the procedure is
        /// usp_GetServiceQuotesLines, the table and sheet ServiceQuoteLines.
        /// </summary>
        public static string GET_SERVICE_QUOTES_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from ServiceQuoteLines" : schema + ".usp_GetServiceQuotesLines";
                return
                    "select * from [ServiceQuoteLines$]"
                    ;
            }
        }
        /// <summary>
        /// The four order-history properties follow one pattern: an unversioned usp_ procedure in
        /// procedure mode, or a table and sheet of the same name otherwise. For Schema "dbo" this
        /// one yields "dbo.usp_GetEquipmentOrderHistory".
        /// </summary>
        public static string GET_EQUIPMENT_ORDER_HISTORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentOrderHistory" : schema + ".usp_GetEquipmentOrderHistory";
                return
                    "select * from [EquipmentOrderHistory$]"
                    ;
            }
        }
        /// <summary>
        /// The procedure uses singular Part (usp_GetPartOrderHistory), while the table and sheet
        /// use PartsOrderHistory.
        /// </summary>
        public static string GET_PARTS_ORDER_HISTORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from PartsOrderHistory" : schema + ".usp_GetPartOrderHistory";
                return
                    "select * from [PartsOrderHistory$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "dbo.usp_GetRentalOrderHistory". Table and sheet are
        /// RentalOrderHistory.
        /// </summary>
        public static string GET_RENTAL_ORDER_HISTORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalOrderHistory" : schema + ".usp_GetRentalOrderHistory";
                return
                    "select * from [RentalOrderHistory$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "dbo.usp_GetServiceOrderHistory". Table and sheet are
        /// ServiceOrderHistory.
        /// </summary>
        public static string GET_SERVICE_ORDER_HISTORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from ServiceOrderHistory" : schema + ".usp_GetServiceOrderHistory";
                return
                    "select * from [ServiceOrderHistory$]"
                    ;
            }
        }
        /// <summary>
        /// This is the line-level counterpart to GET_EQUIPMENT_ORDER_HISTORY. With Schema "dbo" the
        /// procedure is "dbo.usp_GetEquipmentOrderHistoryLines".
        /// </summary>
        public static string GET_EQUIPMENT_ORDER_HISTORY_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentOrderHistoryLines" : schema + ".usp_GetEquipmentOrderHistoryLines";
                return
                    "select * from [EquipmentOrderHistoryLines$]"
                    ;
            }
        }
        /// <summary>
        /// Again the procedure says Part and the table and sheet say Parts:
        /// usp_GetPartOrderHistoryLines against PartsOrderHistoryLines.
        /// </summary>
        public static string GET_PARTS_ORDER_HISTORY_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from PartsOrderHistoryLines" : schema + ".usp_GetPartOrderHistoryLines";
                return
                    "select * from [PartsOrderHistoryLines$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "dbo.usp_GetRentalOrderHistoryLines". Table and sheet carry the
        /// same name.
        /// </summary>
        public static string GET_RENTAL_ORDER_HISTORY_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalOrderHistoryLines" : schema + ".usp_GetRentalOrderHistoryLines";
                return
                    "select * from [RentalOrderHistoryLines$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "dbo.usp_GetServiceOrderHistoryLines". Table and sheet carry the
        /// same name.
        /// </summary>
        public static string GET_SERVICE_ORDER_HISTORY_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from ServiceOrderHistoryLines" : schema + ".usp_GetServiceOrderHistoryLines";
                return
                    "select * from [ServiceOrderHistoryLines$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "dbo.usp_GetRentalContractHeaders". The RentalContractHeaders
        /// table and sheet are separate from RentalContracts.
        /// </summary>
        public static string GET_RENTAL_CONTRACT_HEADERS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalContractHeaders" : schema + ".usp_GetRentalContractHeaders";
                return
                    "select * from [RentalContractHeaders$]"
                    ;
            }
        }
        /// <summary>
        /// A missing Version key turns the procedure into
        /// "[dbo].[eInspection_RentalAvailabilityByUnit_]" for Schema "dbo", while the unversioned
        /// siblings in this group stay as they were.
        /// </summary>
        public static string GET_UNIT_DETAILS
        {
            get
            {
                // This is the only property in the rental-availability group that builds a
                // bracketed, versioned name. With schema "dbo" and version "2" it yields
                // "[dbo].[eInspection_RentalAvailabilityByUnit_2]". Its siblings use unversioned
                // schema.name form.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalAvailableUnits" : "[" + schema + "].[eInspection_RentalAvailabilityByUnit_" + version + "]";
                return
                    "select * from [RentalAvailableUnits$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode with Schema "dbo" gives "dbo.eSales_RentalAvailabilityByModel", a name
        /// without the Get verb. Table and sheet are RentalAvailabilityOfModel.
        /// </summary>
        public static string GET_AVAILABLE_MODELS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalAvailabilityOfModel" : schema + ".eSales_RentalAvailabilityByModel";
                return
                    "select * from [RentalAvailabilityOfModel$]"
                    ;
            }
        }
        public static string GET_ALL_UNITNUMBERS
        {
            get
            {
                // Shares RentalAvailableUnits with GET_UNIT_DETAILS and
                // GET_UNITDETAILS_BY_CONFIGURATION in query and sheet mode. In procedure mode it
                // uses its own unversioned procedure.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalAvailableUnits" : schema + ".eSales_GetUnitNumbers";
                return
                    "select * from [RentalAvailableUnits$]"
                    ;
            }
        }
        /// <summary>
        /// With Schema "dbo", procedure mode gives "dbo.usp_GetRentalProperty". Table and sheet are
        /// RentalPricing, so only the procedure uses Property wording.
        /// </summary>
        public static string GET_RENTAL_PRICING
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalPricing" : schema + ".usp_GetRentalProperty";
                return
                    "select * from [RentalPricing$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.usp_GetRentalIvoiceLines". Like the equipment invoice-lines
        /// name, it is passed verbatim and must equal the deployed procedure.
        /// </summary>
        public static string GET_RENTAL_INVOICE_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalInvoiceLines" : schema + ".usp_GetRentalIvoiceLines";
                return
                    "select * from [RentalInvoiceLines$]"
                    ;
            }
        }
        public static string GET_UNITDETAILS_BY_CONFIGURATION
        {
            get
            {
                // Third reader of RentalAvailableUnits. Only the procedure filters by
                // configuration code; the SELECT and sheet forms return all rows.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from RentalAvailableUnits" : schema + ".eSales_RentalUnitDetailsByConfigurationCode";
                return
                    "select * from [RentalAvailableUnits$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.eSales_GetPartDetails". Outside that mode the PartDetails
        /// source is shared with GET_PARTCODES.
        /// </summary>
        public static string GET_PARTS_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from PartDetails" : schema + ".eSales_GetPartDetails";
                return
                    "select * from [PartDetails$]"
                    ;
            }
        }
        /// <summary>
        /// This uses the same PartDetails table and sheet as GET_PARTS_DETAILS outside procedure
        /// mode. In procedure mode it calls the auto-suggest procedure,
        /// "dbo.eSales_PartAutoSuggest" for Schema "dbo".
        /// </summary>
        public static string GET_PARTCODES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from PartDetails" : schema + ".eSales_PartAutoSuggest";
                return
                    "select * from [PartDetails$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.usp_GetPartsPrice". Table and sheet are PartsPrice.
        /// </summary>
        public static string GET_PARTS_PRICE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from PartsPrice" : schema + ".usp_GetPartsPrice";
                return
                    "select * from [PartsPrice$]"
                    ;
            }
        }
        /// <summary>
        /// The procedure name speaks of part availability (eSales_GetPartAvailability), the table
        /// and sheet of WarehouseDetails. Only this property links the two.
        /// </summary>
        public static string GET_WAREHOUSE_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from WarehouseDetails" : schema + ".eSales_GetPartAvailability";
                return
                    "select * from [WarehouseDetails$]"
                    ;
            }
        }
        /// <summary>
        /// Table and sheet are ReplacePartDetails, and the procedure is usp_GetReplacedPart. The
        /// two forms of the word replace differ, and each must match its own object.
        /// </summary>
        public static string GET_REPLACEDPART_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from ReplacePartDetails" : schema + ".usp_GetReplacedPart";
                return
                    "select * from [ReplacePartDetails$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.eSales_GetAlternateParts". Table and sheet are
        /// AlternatePartDetails.
        /// </summary>
        public static string GET_ALTERNATEPART_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from AlternatePartDetails" : schema + ".eSales_GetAlternateParts";
                return
                    "select * from [AlternatePartDetails$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "dbo.eSales_GetPartsInvoiceLines", an eSales_ name, while the
        /// equipment and rental invoice-lines names use the usp_ prefix.
        /// </summary>
        public static string GET_PARTS_INVOICE_LINES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from PartsInvoiceLines" : schema + ".eSales_GetPartsInvoiceLines";
                return
                    "select * from [PartsInvoiceLines$]"
                    ;
            }
        }
        public static string GET_PARTS_SEARCH
        {
            get
            {
                // Only the stored procedure path produces a command here. Query mode and the sheet
                // fallback both give "", so this operation exists only on SqlClient with
                // IsDBObjectTypeQuery false.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : schema + ".eSales_GetParts_AdvanceSearch";
                // A spreadsheet or any other provider receives "" here, the same value DB2
                // receives.
                return
                    ""
                    ;
            }
        }
        public static string GET_ALL_USERS
        {
            get
            {
                // Bracketed, versioned form: with schema "dbo" and version "2" this yields
                // "[dbo].[usp_GetUsers_2]". The brackets let schema and version contain characters
                // a bare identifier would reject.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Users" : "[" + schema + "].[usp_GetUsers_" + version + "]";
                return
                    "select * from [Users$]"
                    ;
            }
        }
        public static string GET_EXTEND_USERS
        {
            get
            {
                // Same Users source as GET_ALL_USERS outside procedure mode. In procedure mode it
                // calls the eInspection_-prefixed variant, so the two can return different data
                // only on SqlClient with IsQuery false.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Users" : "[" + schema + "].[eInspection_usp_GetUsers_" + version + "]";
                return
                "select * from [Users$]"
                ;
            }
        }
        public static string GET_APP_CONFIG
        {
            get
            {
                // Plural procedure usp_GetApplicationConfigurations_. GET_APPLICATIONCONFIGURATION
                // further down calls the singular usp_GetApplicationConfiguration_; the two names
                // differ by one letter.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from ApplicationConfigurations" : "[" + schema + "].[usp_GetApplicationConfigurations_" + version + "]";
                return
                "select * from [ApplicationConfigurations$]"
                ;
            }
        }
        public static string GET_USER_DETAILS
        {
            get
            {
                // The query table (mstUsers) and the sheet (UserDetails) have different names. A
                // spreadsheet source needs a sheet named UserDetails, not mstUsers.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from mstUsers" : "[" + schema + "].[usp_mst_GetUserDetails_" + version + "]";
                return "select * from [UserDetails$]"
                ;
            }
        }

        /// <summary>
        /// Outside procedure mode this returns the same Users SELECT as GET_ALL_USERS, REMOVE_USER
        /// and CHECK_USER_EXISTS, so those operations cannot be told apart by their text in that
        /// mode. In procedure mode, Schema "dbo" and Version "2" give "[dbo].[usp_SaveUser_2]".
        /// </summary>
        public static string SAVE_USER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Users" : "[" + schema + "].[usp_SaveUser_" + version + "]";
                return
                    "select * from [Users$]"
                    ;
            }
        }

        /// <summary>
        /// Procedure mode with Schema "dbo" and Version "4" gives
        /// "[dbo].[usp_SaveErrorLogDetails_4]". Query mode and the spreadsheet path get a SELECT
        /// over ErrorLogDetails.
        /// </summary>
        public static string SAVE_ERROR_LOG
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from ErrorLogDetails" : "[" + schema + "].[usp_SaveErrorLogDetails_" + version + "]";
                return
                    "select * from [ErrorLogDetails$]"
                    ;
            }
        }

        /// <summary>
        /// Outside procedure mode this returns the Users SELECT. In procedure mode, with Schema
        /// "dbo" and Version "3", it returns "[dbo].[usp_DeleteUser_3]".
        /// </summary>
        public static string REMOVE_USER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Users" : "[" + schema + "].[usp_DeleteUser_" + version + "]";
                return
                    "select * from [Users$]"
                    ;
            }
        }

        /// <summary>
        /// Roles is the SELECT and sheet source shared with CHECK_ROLE_EXISTS and GET_ROLES. The
        /// procedure, "[dbo].[usp_DeleteRole_3]" for Schema "dbo" and Version "3", belongs to
        /// removal alone.
        /// </summary>
        public static string REMOVE_ROLE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Roles" : "[" + schema + "].[usp_DeleteRole_" + version + "]";
                return
                    "select * from [Roles$]"
                    ;
            }
        }

        public static string GET_EMAIL_TEMPLATE
        {
            get
            {
                // Returns "" in every mode except SqlClient with stored procedures.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetEmailTemplate_" + version + "]";
                return
                    ""
                    ;
            }
        }
        public static string GET_ALL_MENUS
        {
            get
            {
                // Menus and role-menu mappings read separate sources. rolemenumappings is lower
                // case in both the table and the sheet name.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from MenuMaster" : "[" + schema + "].[usp_GetAllMenus_" + version + "]";
                return
                    "select * from [MenuMaster$]"
                    ;
            }
        }
        /// <summary>
        /// This reads the lower-case rolemenumappings source outside procedure mode. In procedure
        /// mode the versioned name ends in ByRoleId, for example
        /// "[dbo].[usp_GetRoleMenuMappingsByRoleId_2]".
        /// </summary>
        public static string GET_ROLE_MENU
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from rolemenumappings" : "[" + schema + "].[usp_GetRoleMenuMappingsByRoleId_" + version + "]";
                return
                    "select * from [rolemenumappings$]"
                    ;
            }
        }
        /// <summary>
        /// In procedure mode, Schema "dbo" and Version "2" give "[dbo].[usp_SaveRole_2]".
        /// </summary>
        public static string SAVE_ROLE_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Roels" : "[" + schema + "].[usp_SaveRole_" + version + "]";
                // Unlike GET_ROLES and REMOVE_ROLE, providers other than SqlClient and DB2 get ""
                // here rather than a Roles sheet query.
                return "";
            }
        }
        /// <summary>
        /// A command exists only in SqlClient procedure mode. There is no table or sheet form for
        /// saving role-menu mappings.
        /// </summary>
        public static string SAVE_ROLE_MENU_MAP
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveRoleMenuMappings_" + version + "]";
                return "";
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[usp_CheckRoleExists_2]" for Schema "dbo" and Version "2".
        /// In the other modes the whole Roles source comes back with no filter.
        /// </summary>
        public static string CHECK_ROLE_EXISTS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Roles" : "[" + schema + "].[usp_CheckRoleExists_" + version + "]";
                return
                    "select * from [Roles$]"
                    ;
            }
        }
        public static string GEN_ACCESSTOKEN
        {
            get
            {
                // Unversioned schema.name form, unlike the versioned VALIDATE_ACCESSTOKEN below.
                // Changing the Version setting switches validation but not token generation.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from secAccessTokens" : schema + ".usp_sec_GenerateAccessToken";
                // The sheet fallback reads UserDetails, the same sheet that GET_USER_DETAILS,
                // VALIDATE_USER, DEL_ACCESSTOKEN and UPDATE_PASSWORD use, while query mode reads
                // secAccessTokens.
                return
                    "select * from [UserDetails$]"
                    ;
            }
        }

        public static string DEL_ACCESSTOKEN
        {
            get
            {
                // Also unversioned, so it stays on the same procedure when Version changes.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from secDeleteAccessToken" : schema + ".usp_sec_DeleteAccessToken";
                // Query mode here names secDeleteAccessToken, a different table from the
                // secAccessTokens used by GEN_ACCESSTOKEN and the AccessToken source used by
                // VALIDATE_ACCESSTOKEN.
                return
                    "select * from [UserDetails$]"
                    ;
            }
        }
        public static string VALIDATE_ACCESSTOKEN
        {
            get
            {
                // Versioned bracketed name. With schema "dbo" and version "2" this becomes
                // "[dbo].[usp_ValidateAccessToken_2]".
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from AccessToken" : "[" + schema + "].[usp_ValidateAccessToken_" + version + "]";
                // The AccessToken table and sheet here are separate from the secAccessTokens table
                // and UserDetails sheet that token generation reads.
                return
                    "select * from [AccessToken$]"
                    ;
            }
        }
        public static string UPDATE_PASSWORD
        {
            get
            {
                // Query mode gives "", so on SqlClient a command exists only when IsQuery is
                // false. That procedure is unversioned.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : schema + ".usp_mst_UpdatePassword";
                // Although query mode gives "", the sheet fallback still returns the UserDetails
                // SELECT, so a non-SqlClient provider does get command text here.
                return
                    "select * from [UserDetails$]"
                    ;
            }
        }
        /// <summary>
        /// With Schema "dbo" and Version "2" the versioned procedure is "[dbo].[usp_GetRoles_2]".
        /// Query and sheet forms read Roles.
        /// </summary>
        public static string GET_ROLES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Roles" : "[" + schema + "].[usp_GetRoles_" + version + "]";
                return
                    "select * from [Roles$]"
                    ;
            }
        }
        public static string GET_EDITION
        {
            get
            {
                // Editions are read through a versioned procedure, or from the Editions table or
                // sheet.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Editions" : "[" + schema + "].[usp_GetEditions_" + version + "]";
                return
                    "select * from [Editions$]"
                    ;
            }
        }
        public static string CHECK_USER_EXISTS
        {
            get
            {
                // Query and sheet mode return every row of Users. Only the procedure receives the
                // lookup.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from Users" : "[" + schema + "].[usp_CheckUserExists_" + version + "]";
                return
                    "select * from [Users$]"
                    ;
            }
        }

        /// <summary>
        /// Procedure mode yields the unversioned, unbracketed "dbo.usp_eInfra_GetExceptions" for
        /// Schema "dbo". Providers other than SqlClient get "".
        /// </summary>
        public static string GET_ALL_EXCEPTIONS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from " : schema + ".usp_eInfra_GetExceptions";
                return
                ""
                ;
            }
        }

        public static string SAVE_IMAGE_LOCATION
        {
            get
            {
                // In every image and signature property from here through GET_SIGNATURE_URL, only
                // SqlClient with IsQuery false yields a command; all other combinations give "".
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveImageLocation_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "[dbo].[usp_DeleteImage_2]" for Schema "dbo" and Version "2".
        /// </summary>
        public static string DELETE_IMAGE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_DeleteImage_" + version + "]";
                return
                    ""
                    ;
            }
        }
        public static string SAVE_IMAGE_ANNOTATION
        {
            get
            {
                // Annotation save, delete and get use three separate versioned procedures. All
                // three switch together when Version changes.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveImageAnnotation_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "[dbo].[usp_DeleteImageAnnotation_2]" for Schema "dbo" and Version
        /// "2".
        /// </summary>
        public static string DELETE_IMAGE_ANNOTATION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_DeleteImageAnnotation_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Procedure mode yields "[dbo].[usp_GetImageAnnotation_2]" for Schema "dbo" and Version
        /// "2".
        /// </summary>
        public static string GET_IMAGE_ANNOTATION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetImageAnnotation_" + version + "]";
                return
                    ""
                    ;
            }
        }
        public static string SAVE_SIGNATURE_LOCATION
        {
            get
            {
                // The property name says location, but the procedure is usp_SaveSignatures_. The
                // name here has to match the deployed procedure exactly.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveSignatures_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Image and signature URLs are read by separate procedures: usp_GetImageURLs_ here and
        /// usp_GetSinatureURLs_ in GET_SIGNATURE_URL.
        /// </summary>
        public static string GET_IMAGE_URL
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetImageURLs_" + version + "]";
                return
                    ""
                    ;
            }
        }
        public static string GET_SIGNATURE_URL
        {
            get
            {
                // Passed verbatim. This must match the deployed procedure name exactly, including
                // its spelling.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetSinatureURLs_" + version + "]";
                return
                    ""
                    ;
            }
        }

        public static string SAVE_INSPECTION
        {
            get
            {
                // Save, submit and the eInspection_ submit variant are three distinct versioned
                // procedures, all available only in SqlClient procedure mode.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveInspection_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Submitting uses usp_SubmitInspection_ and saving uses usp_SaveInspection_. Both take the
        /// same Version suffix, so with Version "2" they become usp_SubmitInspection_2 and
        /// usp_SaveInspection_2.
        /// </summary>
        public static string SUBMIT_INSPECTION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SubmitInspection_" + version + "]";
                return
                    ""
                    ;
            }
        }

        public static string SUBMIT_INSPECTION_IN_EXTEND
        {
            get
            {
                // Differs from SUBMIT_INSPECTION only by the eInspection_ prefix.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_SubmitInspection_" + version + "]";
                return
                    ""
                    ;
            }
        }
        public static string SAVE_CYCLE_COUNT_IN_EXTEND
        {
            get
            {
                // Passed verbatim; SQL Server resolves the procedure by this exact name.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_SaveCycleCountDeatils_" + version + "]";
                return
                    ""
                    ;
            }
        }

        public static string GET_LATEST_INSPECTION
        {
            get
            {
                // Procedure-only. With schema "dbo" and version "2" this becomes
                // "[dbo].[usp_GetLatestInspection_2]".
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetLatestInspection_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// This is procedure-only. Schema "dbo" and Version "2" give
        /// "[dbo].[usp_GetWorkFlowAuthorization_2]".
        /// </summary>
        public static string GET_WORKFLOW_AUTHORIZATION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetWorkFlowAuthorization_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// The procedure name keeps the upper-case GET, usp_GETEmployeeForTraceLog_. SQL Server
        /// matches identifiers under the database collation, so under a case-sensitive collation
        /// this exact casing is required.
        /// </summary>
        public static string GET_EMPLOYEEFORTRACELOG
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GETEmployeeForTraceLog_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// This is procedure-only and reads inspection history. GET_LATEST_INSPECTION calls a
        /// separate procedure.
        /// </summary>
        public static string GET_INSPECTION_HISTORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetInspectionHistory_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// In procedure mode, Schema "dbo" and Version "2" give "[dbo].[usp_GetTemplate_2]".
        /// Providers other than SqlClient get "".
        /// </summary>
        public static string GET_TEMPLATE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from " : "[" + schema + "].[usp_GetTemplate_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// In procedure mode, Schema "dbo" and Version "2" give "[dbo].[usp_GetInspectionData_2]".
        /// Providers other than SqlClient get "".
        /// </summary>
        public static string GET_INSPECTION_DATA
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from " : "[" + schema + "].[usp_GetInspectionData_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// In procedure mode, Schema "dbo" and Version "2" give "[dbo].[usp_GetTemplateSchema_2]".
        /// That name is separate from the plain template procedure.
        /// </summary>
        public static string GET_TEMPLATE_SCHEMA
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from " : "[" + schema + "].[usp_GetTemplateSchema_" + version + "]";
                return
                    ""
                    ;
            }
        }


        /// <summary>
        /// In procedure mode the eInspection_ prefix sits inside the brackets, giving
        /// "[dbo].[eInspection_usp_GetServiceCenters_2]". Non-SqlClient providers get "".
        /// </summary>
        public static string GET_SERVICE_CENTERS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from " : "[" + schema + "].[eInspection_usp_GetServiceCenters_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetEquipmentOffices_2]". The property name
        /// is singular and the procedure name plural.
        /// </summary>
        public static string GET_EQUIPMENT_OFFICE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from " : "[" + schema + "].[eInspection_usp_GetEquipmentOffices_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// The purpose master maps to usp_GetMovementPurpose_, a name that does not contain Master.
        /// </summary>
        public static string GET_PURPOSE_MASTER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from " : "[" + schema + "].[usp_GetMovementPurpose_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[usp_GetPurposeMapping_2]" for Schema "dbo" and Version "2".
        /// </summary>
        public static string GET_PURPOSE_MAPPING
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from " : "[" + schema + "].[usp_GetPurposeMapping_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// The three equipment lookups, by unit, serial and barcode number, are separate
        /// eInspection_ procedures, and all three return "" outside SqlClient procedure mode.
        /// </summary>
        public static string GET_EQUIPMENT_BY_UNITNUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetEquipmentByUnitNumber_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// The serial and barcode lookups use the plural Equipments, for example
        /// "[dbo].[eInspection_usp_GetEquipmentsBySerialNo_2]", while the unit-number lookup uses
        /// the singular.
        /// </summary>
        public static string GET_EQUIPMENT_BY_SERIALNUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetEquipmentsBySerialNo_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetEquipmentsByBarcodeNo_2]" for Schema
        /// "dbo" and Version "2".
        /// </summary>
        public static string GET_EQUIPMENT_BY_BARCODENUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetEquipmentsByBarcodeNo_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Unit-number suggestions call eInspection_usp_SearchUnitNumber_, while serial suggestions
        /// call the parallel SearchSerialNo procedure.
        /// </summary>
        public static string GET_SUGGESTIONS_FOR_UNITNUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_SearchUnitNumber_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_SearchSerialNo_2]". Every other case gives
        /// "".
        /// </summary>
        public static string GET_SUGGESTIONS_FOR_SERIALNO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_SearchSerialNo_" + version + "]";
                return
                    ""
                    ;
            }
        }

        public static string GET_EQUIPMENT_CONFIGURATION
        {
            get
            {
                // From here through GET_UNIT_CONFIGURATION, several properties share the
                // EquipmentDetails table and sheet outside procedure mode and differ only in the
                // procedure called.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentDetails" : "[" + schema + "].[eInspection_usp_GetEquipmentConfiguration_" + version + "]";
                return "select * from [EquipmentDetails$]";
            }
        }
        public static string GET_UNSUBMITTED_INSPECTION_EQUIPMENT
        {
            get
            {
                // Passed verbatim; it must match the deployed procedure name exactly.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentDetails" : "[" + schema + "].[usp_GetUnsbmittedInspectionEquipments_" + version + "]";
                return "select * from [EquipmentDetails$]";
            }
        }
        public static string GET_PRODUCT_CATEGORY
        {
            get
            {
                // Distinct from GET_PRODUCT_CATEGORIES near the top, which uses an unversioned
                // eSales procedure. This one is versioned and eInspection_-prefixed.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentDetails" : "[" + schema + "].[eInspection_usp_GetProductCategory_" + version + "]";
                return "select * from [EquipmentDetails$]";
            }
        }
        public static string GET_SIGNATURE_INFO
        {
            get
            {
                // Reads SignatureMaster in query and sheet mode. SAVE_SIGNATURE_INFO has no query
                // or sheet form.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from SignatureMaster" : "[" + schema + "].[usp_GetSignatureInfo_" + version + "]";
                return
                    "select * from [SignatureMaster$]"
                    ;
            }
        }
        /// <summary>
        /// The versioned procedure is "[dbo].[eInspection_usp_GetEquipmentDetails_2]". Outside
        /// procedure mode it reads the same EquipmentDetails source as GET_EQUIPMENTS.
        /// </summary>
        public static string GET_EQUIPMENT_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentDetails" : "[" + schema + "].[eInspection_usp_GetEquipmentDetails_" + version + "]";
                return
                    "select * from [EquipmentDetails$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetEquipmentLocation_2]" for Schema "dbo"
        /// and Version "2".
        /// </summary>
        public static string GET_EQUIPMENT_LOCATION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentDetails" : "[" + schema + "].[eInspection_usp_GetEquipmentLocation_" + version + "]";
                return
                    "select * from [EquipmentDetails$]"
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetEquipmentReceivedFrom_2]" for Schema
        /// "dbo" and Version "2".
        /// </summary>
        public static string GET_EQUIPMENT_RECEIVEDFROM
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentDetails" : "[" + schema + "].[eInspection_usp_GetEquipmentReceivedFrom_" + version + "]";
                return
                    "select * from [EquipmentDetails$]"
                    ;
            }
        }
        
        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetUnitConfiguration_2]". It is a separate
        /// object from the equipment configuration procedure.
        /// </summary>
        public static string GET_UNIT_CONFIGURATION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from EquipmentDetails" : "[" + schema + "].[eInspection_usp_GetUnitConfiguration_" + version + "]";
                return
                    "select * from [EquipmentDetails$]"
                    ;
            }
        }

        public static string VALIDATE_USER
        {
            get
            {
                // Same sources as GET_USER_DETAILS outside procedure mode (mstUsers and the
                // UserDetails sheet), but a different procedure.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "select * from mstUsers" : "[" + schema + "].[usp_ValidateUser_" + version + "]";
                return
                "select * from [UserDetails$]"
                ;
            }
        }

        public static string SETPASSWORD_IF_USER_EXISTS
        {
            get
            {
                // Set and change password are separate versioned procedures, and both exist only
                // in SqlClient procedure mode.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SetPasswordIfUserExists_" + version + "]";
                return "";
            }
        }

        /// <summary>
        /// This is the change-password counterpart: Schema "dbo" and Version "2" give
        /// "[dbo].[usp_ChangePasswordIfUserExists_2]", and every other case returns "". It differs
        /// from UPDATE_PASSWORD, which is unversioned and has a sheet fallback.
        /// </summary>
        public static string CHANGEPASSWORD_IF_USER_EXISTS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_ChangePasswordIfUserExists_" + version + "]";
                return "";
            }
        }

        // SAVING USER NOTIFICATION SETTING
        public static string SAVE_USER_NOTIFICATION_SETTING
        {
            get
            {
                // Only SqlClient in procedure mode gives a command; every other case gives "".
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveUserNotificationSetting_" + version + "]";
                // Spreadsheet and other non-SqlClient providers get "" here, as DB2 does.
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Saving application configurations uses the plural usp_SaveApplicationConfigurations_,
        /// matching GET_APP_CONFIG rather than the singular GET_APPLICATIONCONFIGURATION.
        /// </summary>
        public static string SAVE_APP_CONFIGS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveApplicationConfigurations_" + version + "]";
                return "";
            }
        }

        /// <summary>
        /// This saves logos. The read side is GET_APPLICATIONLOGO, with the singular
        /// usp_GetApplicationLogo_.
        /// </summary>
        public static string SAVE_APP_LOGOS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveApplicationLogos_" + version + "]";
                return "";
            }
        }
        /// <summary>
        /// This is the write counterpart to GET_SIGNATURE_INFO. Schema "dbo" and Version "2" give
        /// "[dbo].[usp_SaveSignatureInfo_2]".
        /// </summary>
        public static string SAVE_SIGNATURE_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveSignatureInfo_" + version + "]";
                return "";
            }
        }

        public static string GET_APPLICATIONCONFIGURATION
        {
            get
            {
                // Singular procedure name; see GET_APP_CONFIG for the plural one.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetApplicationConfiguration_" + version + "]";
                return "";
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[usp_GetApplicationLogo_2]". Every other case gives "".
        /// </summary>
        public static string GET_APPLICATIONLOGO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetApplicationLogo_" + version + "]";
                return "";
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[usp_GetApplicationInformation_2]" for Schema "dbo" and
        /// Version "2".
        /// </summary>
        public static string GET_APP_INFORMATION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetApplicationInformation_" + version + "]";
                return "";
            }
        }
        public static string GET_DEALER_CODE
        {
            get
            {
                // Separate from GET_DEALERCODEBYUSERID, which calls its own procedure.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetDealerCode_" + version + "]";
                return "";
            }

        }
        /// <summary>
        /// This is a procedure-only save of a service order number:
        /// "[dbo].[usp_SaveServiceOrderNo_2]" for Schema "dbo" and Version "2".
        /// </summary>
        public static string SAVE_SERVICE_ORDERNO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveServiceOrderNo_" + version + "]";
                return "";
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[usp_GetEmployeeID_2]". There is no table or sheet form.
        /// </summary>
        public static string GET_EMPLOYEEID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetEmployeeID_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Mail recipients come from an eInspection_ procedure. Every non-procedure case yields "".
        /// </summary>
        public static string GET_MAIL_RECIPIENTS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetMailRecipients_" + version + "]";
                return
                    ""
                    ;
            }
        }

        public static string GET_EMPLOYEEDETAILS
        {
            get
            {
                // Three easily confused employee properties exist. This one calls
                // usp_GetEmployeeDetails_, GET_EMPLOYEEDETAIL calls
                // eInspection_usp_GetEmployeeDetails_, and GET_EMPLOYEE_INFORMATION calls
                // usp_GetEmployeeDeviceInformation_.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetEmployeeDetails_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[usp_SaveReportFilename_2]" for Schema "dbo" and Version
        /// "2".
        /// </summary>
        public static string SAVE_REPORT_FILENAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveReportFilename_" + version + "]";
                return "";
            }
        }
        public static string GET_DEALERCODEBYUSERID
        {
            get
            {
                // Distinct from GET_DEALER_CODE; it selects by user through its own versioned
                // procedure.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetDealerCodeByUserID_" + version + "]";
                return "";
            }

        }
        /// <summary>
        /// The procedure is usp_GetFormMasterData_. Its Data suffix is absent from the property
        /// name.
        /// </summary>
        public static string GET_FORM_MASTER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetFormMasterData_" + version + "]";
                return
                    ""
                    ;
            }
        }

        public static string GET_WORKFLOW_DETAILS
        {
            get
            {
                // Read and update of workflow details are separate versioned procedures.
                // GET_WORKFLOW_AUTHORIZATION is a third, also separate.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetWorkFlowDetails_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// This is the update counterpart to GET_WORKFLOW_DETAILS. Version "2" with Schema "dbo"
        /// gives "[dbo].[usp_UpdateWorkFlowDetails_2]".
        /// </summary>
        public static string UPDATE_WORKFLOW_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_UpdateWorkFlowDetails_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Reading unsubmitted activities and deleting an activity go through two separate
        /// versioned procedures. Both return "" outside SqlClient procedure mode.
        /// </summary>
        public static string GET_UNSUBMITTED_ACTIVITIES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetUnsubmittedActivities_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Procedure mode gives "[dbo].[usp_DeleteActivity_2]" for Schema "dbo" and Version "2".
        /// </summary>
        public static string DELETE_ACTIVITY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_DeleteActivity_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Procedure mode gives "[dbo].[usp_SaveAuditTrail_2]". There is no table or sheet form for
        /// the audit trail.
        /// </summary>
        public static string SAVE_AUDITTRAIL
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveAuditTrail_" + version + "]";
                return
                    ""
                    ;
            }
        }

        public static string GET_ACTIVITY_INFORMATION
        {
            get
            {
                // The procedure name does not follow the property name: activity information maps
                // to usp_GetLatestActivities_Equipment_.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetLatestActivities_Equipment_" + version + "]";
                return "";
            }
        }

        /// <summary>
        /// Device details are saved through usp_SaveDeviceRegistration_, so the database object is
        /// named for registration rather than details.
        /// </summary>
        public static string SAVE_DEVICE_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveDeviceRegistration_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Procedure mode gives "[dbo].[usp_SaveRFIDDetails_2]" for Schema "dbo" and Version "2".
        /// </summary>
        public static string SAVE_RFID_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveRFIDDetails_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetEmployeeListByBranch_2]". Every other
        /// case gives "".
        /// </summary>
        public static string GET_EMPLOYEELIST_BY_BRANCH
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetEmployeeListByBranch_" + version + "]";
                return
                    ""
                    ;
            }
        }

        public static string GET_EMPLOYEE_INFORMATION
        {
            get
            {
                // Maps to the device-information procedure, not to an employee-details procedure.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetEmployeeDeviceInformation_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Procedure mode gives "[dbo].[usp_SavePushNotificationDetails_2]" for Schema "dbo" and
        /// Version "2".
        /// </summary>
        public static string SAVE_PUSHNOTIFICATION_DETAILS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SavePushNotificationDetails_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetPreviousActivityInfo_2]". It is separate
        /// from the latest-activities procedure behind GET_ACTIVITY_INFORMATION.
        /// </summary>
        public static string GET_PREVIOUS_ACTIVITYINFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetPreviousActivityInfo_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// This reads usp_GetRFIDNotifications_, plural, while SAVE_RFID_DETAILS and
        /// UPDATE_RFIDTRANSACTION write through procedures of their own.
        /// </summary>
        public static string GET_RFIDNOTIFICATION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetRFIDNotifications_" + version + "]";
                return
                    ""
                    ;
            }
        }
        public static string GET_EMPLOYEEDETAIL
        {
            get
            {
                // Differs from GET_EMPLOYEEDETAILS only by the eInspection_ prefix and the plural
                // in the property name.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetEmployeeDetails_" + version + "]";
                return
                    ""
                    ;
            }
        }
        public static string UPDATE_RFIDTRANSACTION
        {
            get
            {
                // Passed verbatim; the procedure updates RFID transaction status and must exist
                // under exactly this versioned name.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_UpdateRFIDTransactionStatus_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetJobCodes_2]" for Schema "dbo" and
        /// Version "2".
        /// </summary>
        public static string GET_JOBCODES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetJobCodes_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// The property says DETAIL and the procedure says Details:
        /// "[dbo].[eInspection_usp_GetServiceOrderDetails_2]" for Version "2".
        /// </summary>
        public static string GET_SERVICEORDER_DETAIL
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetServiceOrderDetails_" + version + "]";
                return
                    ""
                    ;
            }
        }
        public static string CHECK_SERVICEORDER_EXISTS
        {
            get
            {
                // Procedure-only. With schema "dbo" and version "2" this becomes
                // "[dbo].[usp_CheckServiceOrderExists_2]".
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_CheckServiceOrderExists_" + version + "]";
                return "";
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetServiceCenterAddress_2]". It is separate
        /// from GET_SERVICE_CENTERS.
        /// </summary>
        public static string GET_SERVICECENTER_ADDRESS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetServiceCenterAddress_" + version + "]";
                return "";
            }
        }
        /// <summary>
        /// This is the read side of printer configuration. SAVE_PRINTINFORMATION writes through
        /// usp_SavePrinterConfiguration_.
        /// </summary>
        public static string GET_PRINTER_CONFIGURATION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetPrinterConfiguration_" + version + "]";
                return "";
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetDepartmentDescription_2]". Every other
        /// case gives "".
        /// </summary>
        public static string GET_DEPARTMENTDESCRIPTION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetDepartmentDescription_" + version + "]";
                return ""
                    ;
            }
        }
        public static string SAVE_PRINTINFORMATION
        {
            get
            {
                // The property name says print information, but the procedure saves printer
                // configuration. It pairs with GET_PRINTER_CONFIGURATION.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SavePrinterConfiguration_" + version + "]";
                return ""
                    ;
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetNonServiceOfficeEmployees_2]" for Schema
        /// "dbo" and Version "2".
        /// </summary>
        public static string GET_NONSERVICEOFFICE_EMPLOYEES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetNonServiceOfficeEmployees_" + version + "]";
                return ""
                    ;
            }
        }
        /// <summary>
        /// Rent-ready reads and saves are a pair of eInspection_ procedures that share the Version
        /// suffix.
        /// </summary>
        public static string GET_RENTREADY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetRentReady_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_SaveRentReady_2]" for Schema "dbo" and
        /// Version "2".
        /// </summary>
        public static string SAVE_RENTREADY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_SaveRentReady_" + version + "]";
                return
                    ""
                    ;
            }
        }

        public static string SAVE_INSPECTION_NO
        {
            get
            {
                // Separate from SAVE_INSPECTION. Both exist only in SqlClient procedure mode.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveInspectionNo_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Procedure mode gives "[dbo].[eInspection_usp_GetAddress_2]". It is separate from the
        /// service center and rental office address procedures.
        /// </summary>
        public static string GET_ADDRESS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetAddress_" + version + "]";
                return
                    ""
                    ;
            }
        }
        /// <summary>
        /// Notification info is read and saved through a usp_ pair, with Version "2" giving
        /// usp_GetNotificationInfo_2 and usp_SaveNotificationInfo_2.
        /// </summary>
        public static string GET_NOTIFICATION_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetNotificationInfo_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Procedure mode gives "[dbo].[usp_SaveNotificationInfo_2]" for Schema "dbo" and Version
        /// "2".
        /// </summary>
        public static string SAVE_NOTIFICATION_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveNotificationInfo_" + version + "]";
                return
                    ""
                    ;
            }
        }


        /// <summary>
        /// The property says MAILID and the procedure is eInspection_usp_GetCustomerMail_. Only
        /// this mapping links the two names.
        /// </summary>
        public static string GET_CUSTOMER_MAILID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetCustomerMail_" + version + "]";
                return ""
                    ;
            }
        }
        public static string GET_NOTIFICATION_AUTHORIZATION
        {
            get
            {
                // Authorization reads and saves map to the NotificationConsumer procedures, not to
                // names built from the property.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetNotificationConsumer_" + version + "]";
                return "";
            }
        }

        /// <summary>
        /// This is the save counterpart of GET_NOTIFICATION_AUTHORIZATION. Version "2" with Schema
        /// "dbo" gives "[dbo].[usp_SaveNotificationConsumer_2]".
        /// </summary>
        public static string SAVE_NOTIFICATION_AUTHORIZATION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveNotificationConsumer_" + version + "]";
                return "";
            }
        }
        public static string GET_COUNTRYDAILING_CODE
        {
            get
            {
                // Passed verbatim, including its spelling, which must match the deployed
                // procedure.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetCountryDailingCode_" + version + "]";
                return "";
            }
        }

        /// <summary>
        /// Rental question answers are read and saved through a versioned pair, with Version "2"
        /// giving usp_GetRentalQuestionAnswer_2.
        /// </summary>
        public static string GET_RENTALQUESTIONANSWER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetRentalQuestionAnswer_" + version + "]";
                return "";
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[usp_SaveRentalQuestionAnswer_2]" for Schema "dbo" and
        /// Version "2".
        /// </summary>
        public static string SAVE_RENTALQUESTIONANSWER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveRentalQuestionAnswer_" + version + "]";
                return "";
            }
        }

        /// <summary>
        /// The property says LANGUAGES and the procedure is usp_GetAllLanguages_, so Version "2"
        /// gives "[dbo].[usp_GetAllLanguages_2]".
        /// </summary>
        public static string GET_LANGUAGES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetAllLanguages_" + version + "]";
                return "";
            }
        }

        public static string GET_TRANSALATION
        {
            get
            {
                // The procedure name does not follow the property name. It must match the deployed
                // object exactly as written here.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetMeassageByLanguage_" + version + "]";
                return "";
            }
        }

        public static string GET_IDM_UPLOAD_STATUS_BYTRANSACTION
        {
            get
            {
                // The procedure name carries neither IDM nor the transaction wording; only this
                // mapping links the two names.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetUploadStatus_" + version + "]";
                return "";
            }
        }

        /// <summary>
        /// This is the save side of upload status, usp_SaveUploadStatus_. As with the read side,
        /// the name carries no IDM wording.
        /// </summary>
        public static string SAVE_IDM_UPLOAD_STATUS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_SaveUploadStatus_" + version + "]";
                return "";
            }
        }

        public static string GET_UPLOADED_FILES
        {
            get
            {
                // Uploaded and not-uploaded files are read by two separate versioned procedures.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetUploadedFiles_" + version + "]";
                return "";
            }
        }
        /// <summary>
        /// Procedure mode gives "[dbo].[usp_GetNotUploadedFiles_2]" for Schema "dbo" and Version
        /// "2".
        /// </summary>
        public static string GET_NOT_UPLOADED_FILES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetNotUploadedFiles_" + version + "]";
                return "";
            }
        }


        /// <summary>
        /// The property says RENTAL_INFO and the procedure is eInspection_usp_GetRentalLineInfo_,
        /// which adds the word Line.
        /// </summary>
        public static string GET_RENTAL_INFO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetRentalLineInfo_" + version + "]";
                return
                    ""
                    ;
            }
        }
        public static string GET_RENTAL_SERVICE_OFFICE
        {
            get
            {
                // Rental offices and rental return office addresses use separate eInspection_
                // procedures.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetRentalOffices_" + version + "]";
                return
                    ""
                    ;
            }
        }

        /// <summary>
        /// Rental return office addresses come from eInspection_usp_GetRentalReturnOfficeAddress_,
        /// for example "[dbo].[eInspection_usp_GetRentalReturnOfficeAddress_2]".
        /// </summary>
        public static string GET_ADDRESS_SERVICE_OFFICE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetRentalReturnOfficeAddress_" + version + "]";
                return
                    ""
                    ;
            }
        }

        public static string SAVE_DOCUMENT
        {
            get
            {
                // Bracketed but unversioned, and eJob_-prefixed. Schema "dbo" gives
                // "[dbo].[eJob_SaveFile]" whatever Version is set to.
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[eJob_SaveFile]";
                return
                    ""
                    ;
            }
        }

        public static string GET_DEVICETOKEN_OF_USER_BY_ID
        {
            get
            {
                // Procedure-only. With schema "dbo" and version "2" this becomes
                // "[dbo].[usp_GetUserDeviceTokenBytransaction_2]".
                if (dataprovider.Trim().ToLower() == ibmdb2) return "";
                else if (dataprovider.Trim().ToLower() == sqlclient)
                    return (IsQuery) ? "" : "[" + schema + "].[usp_GetUserDeviceTokenBytransaction_" + version + "]";
                return
                    ""
                    ;
            }
        }
        public static string GET_METER_READING
        {
            get
            {
                // Same three-way rule as every other getter, written with braces. Unlike
                // GET_METER_READINGS, the only case that yields a command is SqlClient in
                // procedure mode.
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // DB2 returns "" here, as in the other getters, before the SqlClient test
                    // runs.
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // Schema "ops" and Version "5" give
                    // "[ops].[eInspection_usp_GetMeterReading_5]". With IsDBObjectTypeQuery true
                    // the result is "" even on SqlClient.
                    return (IsQuery) ? "" : "[" + schema + "].[eInspection_usp_GetMeterReading_" + version + "]";
                }
                // Other providers also get "", so this property never refers to the
                // EquipmentMeterReading sheet that GET_METER_READINGS uses.
                return
                    ""
                    ;
            }
        }

    }
}
