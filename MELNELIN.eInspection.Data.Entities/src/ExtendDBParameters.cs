/*
 * Gives data-access code the parameter name to use for each logical value, chosen by the
 * configured database provider and one application setting. A caller reads a static property such
 * as FIRST_NAME and gets back a string it can use when it builds a command. Both configuration
 * values are read into static fields when the type initializes, and no member writes them after
 * that. Each getter then normalizes the provider name and tests it first against the DB2 constant
 * and then against the SQL Server constant together with the query flag. It returns one of three
 * string literals and keeps no other state, so properties can be read in any order.
 */
using System;
using System.Linq;
using System.Configuration;

namespace MELNELIN.eInspection.Data.Entities
{
    /// <summary>
    /// Static map from a logical parameter to the name the configured database expects. With SQL
    /// Server and IsDBObjectTypeQuery false, each name gets an "@" prefix, for stored procedure
    /// calls. With DB2, a property gives either an empty string or the bare name, depending on the
    /// property. With SQL Server in query mode, or with any other provider, it gives the bare name.
    /// Every getter works this out again on each call from the two static fields below, so all
    /// properties follow one setting for the life of the app domain.
    /// </summary>
    public class ExtendDBParameters
    {

        /// <summary>
        /// Read once, when the type is first used. If the "BaanDBConnectionString" entry is
        /// missing, ConnectionStrings returns null and this line throws inside the type
        /// initializer. The first access to any property then fails with
        /// TypeInitializationException, and every later access fails the same way. A config change
        /// takes effect only after the app domain restarts.
        /// </summary>
        private static String dataprovider = System.Configuration.ConfigurationManager.ConnectionStrings["BaanDBConnectionString"].ProviderName;

        /// <summary>
        /// Compared with the provider name after Trim().ToLower(), so this constant must stay all
        /// lowercase or it will never match. The provider name in config can use any case and
        /// surrounding spaces. For example, " System.Data.SqlClient " matches.
        /// </summary>
        private const String sqlclient = "system.data.sqlclient";

        /// <summary>
        /// Also lowercase for the same reason. The DB2 test comes first in every getter, so a DB2
        /// provider never reaches the SQL Server branch.
        /// </summary>
        private const String ibmdb2 = "ibm.data.db2";
        /// <summary>
        /// Convert.ToBoolean(string) returns false for a null string. A missing IsDBObjectTypeQuery
        /// setting therefore means stored procedure mode, and SQL Server names get the "@" prefix.
        /// Text other than "true" or "false" (any case) throws FormatException in the type
        /// initializer, and then the whole class is unusable. This flag only matters for SQL
        /// Server. DB2 and unknown providers never look at it.
        /// </summary>
        private static bool IsQuery = System.Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]);

        public static string CURRENT_LOCATION_LAT
        {
            // Trim and ToLower run again in each comparison, so a provider that is not DB2 is
            // normalized twice on every read. The outcome is the same on every call, because
            // neither static field is reassigned anywhere in the class.
            get
            {
                // The DB2 branch returns an empty name for this and most other properties. Callers
                // that build parameters from these values must accept an empty string on DB2.
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Latitude");
                else return String.Concat("Latitude");
            }
        }

        public static string CURRENT_LOCATION_LON
        {
            get
            {
                // The DB2 result is an empty string, not null. A caller that tests with
                // String.IsNullOrEmpty treats it the same as a missing name, but a plain null
                // check lets it through.
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Longitude");
                else return String.Concat("Longitude");
            }
        }

        public static string SEARCH_RADIUS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Radius");
                else return String.Concat("Radius");
            }
        }

        /// <summary>
        /// Trace with a provider that matches neither constant, for example "System.Data.OleDb":
        /// both tests fail and the result is "FirstName", whatever IsQuery holds. That is the same
        /// text SQL Server gets in query mode.
        /// </summary>
        public static string FIRST_NAME
        {
            // String.Concat with a single literal returns that literal unchanged. The result of
            // each branch is therefore exactly the quoted text, with no spaces added or removed.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@FirstName");
                else return String.Concat("FirstName");
            }
        }

        /// <summary>
        /// One of the properties that returns the real bare name on DB2 instead of an empty string.
        /// If DB2 returns "" for a property, switching it to a bare name changes what DB2 callers
        /// receive.
        /// </summary>
        public static string USER_NAME
        {
            // The DB2 branch and the final branch both return "UserName", so only SQL Server
            // procedure mode produces a different string. If one of the two bare literals is
            // edited and the other is not, DB2 output and fallback output stop agreeing.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("UserName");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@UserName");
                else return String.Concat("UserName");
            }
        }

        /// <summary>
        /// The returned name keeps the property's own spelling, "IsPrincipleName", in every mode
        /// other than DB2. A procedure or query must declare that exact text to receive the value.
        /// </summary>
        public static string IS_PRINCIPLE_NAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsPrincipleName");
                else return String.Concat("IsPrincipleName");
            }
        }

        /// <summary>
        /// LAST_NAME and FIRST_NAME follow the same three-way rule. Both are "" on DB2, so on that
        /// provider the two name parts cannot be told apart by name.
        /// </summary>
        public static string LAST_NAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@LastName");
                else return String.Concat("LastName");
            }
        }

        public static string PRODUCT_CATEGORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ProductCategoryCode");
                else return String.Concat("ProductCategoryCode");
            }
        }

        public static string PRODUCT_CATEGORY_NAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ProductCategoryName");
                else return String.Concat("ProductCategoryName");
            }
        }

        public static string MODEL_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ModelCode");
                else return String.Concat("ModelCode");
            }
        }

        /// <summary>
        /// The number suffix is shortened to "No" in the returned name, "UnitNo". BASE_UNIT_NUMBER
        /// and OLD_UNIT_NUMBER follow the same pattern with "BaseUnitNo" and "OldUnitNo", so
        /// database objects must use the short form for all three.
        /// </summary>
        public static string UNIT_NUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@UnitNo");
                else return String.Concat("UnitNo");
            }
        }

        /// <summary>
        /// "BaseUnitNo" is a name of its own, distinct from "UnitNo". A procedure can therefore
        /// accept the unit and its base unit as two parameters in one call.
        /// </summary>
        public static string BASE_UNIT_NUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@BaseUnitNo");
                else return String.Concat("BaseUnitNo");
            }
        }

        /// <summary>
        /// The database name is just "Type", not "UnitType". A stored procedure or query must use
        /// that exact name.
        /// </summary>
        public static string UNIT_TYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Type");
                else return String.Concat("Type");
            }
        }

        public static string SERIAL_NUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@SerialNo");
                else return String.Concat("SerialNo");
            }
        }

        public static string CYCLE_COUNT_NUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@CycleCountNo");
                else return String.Concat("CycleCountNo");
            }
        }

        /// <summary>
        /// ERPOWNEROFFICE, ERPCURRENTOFFICE and APPCURRENTOFFICE give three distinct names outside
        /// DB2: "ErpOwnerOffice", "ErpCurrentOffice" and "AppCurrentOffice". All three become "" on
        /// DB2.
        /// </summary>
        public static string ERPOWNEROFFICE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ErpOwnerOffice");
                else return String.Concat("ErpOwnerOffice");
            }
        }

        public static string ERPCURRENTOFFICE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ErpCurrentOffice");
                else return String.Concat("ErpCurrentOffice");
            }
        }

        public static string APPCURRENTOFFICE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@AppCurrentOffice");
                else return String.Concat("AppCurrentOffice");
            }
        }

        /// <summary>
        /// CUSTOMER_CODE gives "CustomerCode" and CUSTOMER_NAME gives "CustomerName".
        /// CUSTOMERMASTERID further down is a third, separate customer name, "CustomerMasterID".
        /// All three are "" on DB2.
        /// </summary>
        public static string CUSTOMER_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@CustomerCode");
                else return String.Concat("CustomerCode");
            }
        }

        public static string DEPARTMENT
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Department");
                else return String.Concat("Department");
            }
        }

        public static string CUSTOMER_NAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@CustomerName");
                else return String.Concat("CustomerName");
            }
        }

        /// <summary>
        /// SEARCH_KEY gives "SearchKey". GENERAL_CUSTOMER_SEARCH further down gives the unrelated
        /// "FindCustomer", so a procedure that takes both must declare both names.
        /// </summary>
        public static string SEARCH_KEY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@SearchKey");
                else return String.Concat("SearchKey");
            }
        }

        public static string ADDRESS_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@AddressCode");
                else return String.Concat("AddressCode");
            }
        }

        public static string CITY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@City");
                else return String.Concat("City");
            }
        }

        public static string ZIP_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ZipCode");
                else return String.Concat("ZipCode");
            }
        }

        public static string TELEPHONE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Telephone");
                else return String.Concat("Telephone");
            }
        }

        public static string CONTACTNAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ContactName");
                else return String.Concat("ContactName");
            }
        }

        public static string PART_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@PartCode");
                else return String.Concat("PartCode");
            }
        }

        /// <summary>
        /// PARENT_PART_CODE ("ParentPartCode") and PART_CODE ("PartCode") are separate names, so a
        /// procedure can receive both in one call. Both are "" on DB2.
        /// </summary>
        public static string PARENT_PART_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ParentPartCode");
                else return String.Concat("ParentPartCode");
            }
        }

        /// <summary>
        /// Returns "ConfigurationCode" in query mode. This is a different name from CONFIG_KEY and
        /// CONFIG_VALUE further down, which carry a "str" prefix.
        /// </summary>
        public static string CONFIGURATION_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ConfigurationCode");
                else return String.Concat("ConfigurationCode");
            }
        }

        /// <summary>
        /// SALES_QUOTE_NO and SALES_ORDER_NO shorten the suffix to "No": "SalesQuoteNo" and
        /// "SalesOrderNo". SERVICE_ORDER_NO further down is instead all lowercase and keeps its
        /// name on DB2.
        /// </summary>
        public static string SALES_QUOTE_NO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@SalesQuoteNo");
                else return String.Concat("SalesQuoteNo");
            }
        }

        public static string SALES_ORDER_NO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@SalesOrderNo");
                else return String.Concat("SalesOrderNo");
            }
        }

        /// <summary>
        /// RENTAL_CONTRACT_NO and RENTAL_POSITION_NO give "RentalContractNo" and
        /// "RentalPositionNo". Both are "" on DB2, so on that provider they cannot be told apart by
        /// name.
        /// </summary>
        public static string RENTAL_CONTRACT_NO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@RentalContractNo");
                else return String.Concat("RentalContractNo");
            }
        }

        public static string RENTAL_POSITION_NO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@RentalPositionNo");
                else return String.Concat("RentalPositionNo");
            }
        }

        public static string AGING_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@AgingCode");
                else return String.Concat("AgingCode");
            }
        }

        public static string INVOICE_NO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@InvoiceNo");
                else return String.Concat("InvoiceNo");
            }
        }

        public static string CONTRACT_TYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ContractType");
                else return String.Concat("ContractType");
            }
        }

        /// <summary>
        /// START_ROW and END_ROW give "StartRow" and "EndRow" in query mode. PAGE_NUMBER and
        /// PAGE_SIZE below give "" in that mode, so of these four, only the row bounds produce
        /// usable names in both SQL Server modes.
        /// </summary>
        public static string START_ROW
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@StartRow");
                else return String.Concat("StartRow");
            }
        }

        public static string END_ROW
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@EndRow");
                else return String.Concat("EndRow");
            }
        }

        /// <summary>
        /// COMPANY_NAME is "" on DB2. COMPANY_LIST further down returns "CompanyList" on DB2, so
        /// the two company names behave differently there.
        /// </summary>
        public static string COMPANY_NAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@CompanyName");
                else return String.Concat("CompanyName");
            }
        }

        /// <summary>
        /// The property name and the database name differ. GENERAL_CUSTOMER_SEARCH maps to
        /// "FindCustomer", so searches in the database object must use FindCustomer.
        /// </summary>
        public static string GENERAL_CUSTOMER_SEARCH
        {
            get
            {
                // Trace with "System.Data.SqlClient" and IsQuery false: "@FindCustomer". With
                // IsQuery true, the second test fails and the result is "FindCustomer".
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@FindCustomer");
                else return String.Concat("FindCustomer");
            }
        }

        /// <summary>
        /// DISPLAY_IF_AVAIL maps to "IsCountZero". The database name, not the property name, has to
        /// match the procedure's parameter list.
        /// </summary>
        public static string DISPLAY_IF_AVAIL
        {
            get
            {
                // The IsCountZero name is returned in full in both SQL Server modes,
                // "@IsCountZero" or "IsCountZero", and is "" on DB2.
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsCountZero");
                else return String.Concat("IsCountZero");
            }
        }

        public static string PART_DESCRIPTION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@PartDescription");
                else return String.Concat("PartDescription");
            }
        }

        /// <summary>
        /// The returned name, "ManufacturerCodeList", is longer than the property name.
        /// MANUFACTURER_CODE further down returns the shorter and unrelated "Manufacturer".
        /// </summary>
        public static string MANUFACTURER_LIST
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ManufacturerCodeList");
                else return String.Concat("ManufacturerCodeList");
            }
        }

        public static string IN_STOCK_STATUS
        {
            get
            {
                // Trace with SQL Server and IsDBObjectTypeQuery set to "true": the first test
                // fails, the second fails because IsQuery is true, and the final branch returns
                // "".
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@InStockStatus");
                else return String.Concat("");
            }
        }

        /// <summary>
        /// Returns "EmailId" on every provider, with "@" only in SQL Server procedure mode. EMAILID
        /// further down returns lowercase "emailid" and serves different database objects. Keep the
        /// two apart.
        /// </summary>
        public static string EMAIL_ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("EmailId");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@EmailId");
                else return String.Concat("EmailId");
            }
        }

        /// <summary>
        /// EMAIL_TO and EMAIL_CC return their names on DB2 as well, "EmailAddressTo" and
        /// "EmailAddressCC". Neither one yields "" under any provider.
        /// </summary>
        public static string EMAIL_TO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("EmailAddressTo");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@EmailAddressTo");
                else return String.Concat("EmailAddressTo");
            }
        }

        public static string EMAIL_CC
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("EmailAddressCC");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@EmailAddressCC");
                else return String.Concat("EmailAddressCC");
            }
        }

        /// <summary>
        /// Identity-related names from here to ACCESS_TOKEN return the bare name on DB2 as well.
        /// DB2 code that binds by name depends on these exact spellings.
        /// </summary>
        public static string USER_ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("UserId");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@UserId");
                else return String.Concat("UserId");
            }
        }

        /// <summary>
        /// PASSWORD returns "Password" in mixed case. NEW_PASSWORD and CURRENT_PASSWORD further
        /// down return lowercase "newpassword" and "currentpassword", so any comparison that
        /// matches names by case must keep the three apart.
        /// </summary>
        public static string PASSWORD
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("Password");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Password");
                else return String.Concat("Password");
            }
        }

        public static string AD_AUTHENTICATION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("ADAuthentication");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ADAuthentication");
                else return String.Concat("ADAuthentication");
            }
        }

        /// <summary>
        /// ROLE_ID, ROLE_NAME and ROLE_DESC all return their bare names on DB2. Of these, only
        /// ROLE_DESC uses an abbreviation in the returned text, "RoleDesc".
        /// </summary>
        public static string ROLE_ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("RoleId");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@RoleId");
                else return String.Concat("RoleId");
            }
        }

        public static string IS_VIEW
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("IsView");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsView");
                else return String.Concat("IsView");
            }
        }

        public static string ROLE_MENU_ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("RoleMenuMappingId");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@RoleMenuMappingId");
                else return String.Concat("RoleMenuMappingId");
            }
        }

        /// <summary>
        /// Returns "MenuId" with a lowercase "d", the same casing as RoleId and UserId. The
        /// uppercase "ID" names further down, such as "HeaderID", follow a different convention.
        /// </summary>
        public static string MENU_ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("MenuId");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@MenuId");
                else return String.Concat("MenuId");
            }
        }

        /// <summary>
        /// Returns "CompanyList" under every provider, with "@" only in SQL Server procedure mode.
        /// Unlike COMPANY_NAME, it is never empty.
        /// </summary>
        public static string COMPANY_LIST
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("CompanyList");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@CompanyList");
                else return String.Concat("CompanyList");
            }
        }

        public static string IS_ACTIVE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("IsActive");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsActive");
                else return String.Concat("IsActive");
            }
        }

        public static string ROLE_NAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("RoleName");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@RoleName");
                else return String.Concat("RoleName");
            }
        }

        public static string ROLE_DESC
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("RoleDesc");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@RoleDesc");
                else return String.Concat("RoleDesc");
            }
        }

        /// <summary>
        /// IS_VALID is one of the identity names that keeps "IsValid" on DB2. In query mode it is
        /// also "IsValid", so only procedure mode changes the text.
        /// </summary>
        public static string IS_VALID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("IsValid");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsValid");
                else return String.Concat("IsValid");
            }
        }

        public static string MODIFIED_BY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("ModifiedBy");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ModifiedBy");
                else return String.Concat("ModifiedBy");
            }
        }

        /// <summary>
        /// MODIFIEDON returns "ModifiedOn" on DB2, but MODIFIEDONUTC further down returns "" there.
        /// On DB2 only the local-time name is available.
        /// </summary>
        public static string MODIFIEDON
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("ModifiedOn");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ModifiedOn");
                else return String.Concat("ModifiedOn");
            }
        }

        /// <summary>
        /// This is the last of the identity names that keep their bare name on DB2. The next
        /// property, ORDER_BY, returns "" on DB2 again.
        /// </summary>
        public static string ACCESS_TOKEN
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("AccessToken");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@AccessToken");
                else return String.Concat("AccessToken");
            }
        }

        public static string ORDER_BY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@strOrderBy");
                else return String.Concat("OrderBy");
            }
        }

        public static string PAGE_NUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@iPageIndex");
                else return String.Concat("");
            }
        }

        public static string PAGE_SIZE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@iPageSize");
                else return String.Concat("");
            }
        }

        public static string WHERE_CLAUSE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@strWhereClause");
                else return String.Concat("Where");
            }
        }

        /// <summary>
        /// Maps to "DMLFlag" in both SQL Server modes. Only the "@" prefix differs between them.
        /// </summary>
        public static string DML_FLAG
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@DMLFlag");
                else return String.Concat("DMLFlag");
            }
        }

        public static string EQUIPMENTMOVEMENTRESPONSEMANDATORYHEADERID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@EquipmentMovementResponseMandatoryHeaderID");
                else return String.Concat("EquipmentMovementResponseMandatoryHeaderID");
            }
        }

        /// <summary>
        /// The property name is mixed case, unlike its neighbours. Callers refer to it as
        /// ExtendDBParameters.InspectionResponseMandatoryHeaderID, so renaming it breaks those
        /// references.
        /// </summary>
        public static string InspectionResponseMandatoryHeaderID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@InspectionResponseMandatoryHeaderID");
                else return String.Concat("InspectionResponseMandatoryHeaderID");
            }
        }

        /// <summary>
        /// PHOTOURL and PHOTONAME give "PhotoURL" and "PhotoName". The uppercase "URL" must be
        /// matched exactly by anything that compares names case-sensitively.
        /// </summary>
        public static string PHOTOURL
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@PhotoURL");
                else return String.Concat("PhotoURL");
            }
        }

        public static string PHOTONAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@PhotoName");
                else return String.Concat("PhotoName");
            }
        }

        /// <summary>
        /// The returned name is "SinatureURL" in both SQL Server modes and for other providers,
        /// spelled exactly so. The database parameter or column must use that same spelling to
        /// match.
        /// </summary>
        public static string SIGNATUREURL
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@SinatureURL");
                else return String.Concat("SinatureURL");
            }
        }

        public static string CREATEDDATE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@CreatedDate");
                else return String.Concat("CreatedDate");
            }
        }

        public static string WORKFLOWID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@WorkFlowID");
                else return String.Concat("WorkFlowID");
            }
        }

        /// <summary>
        /// CREATEDBY returns "" on DB2, while MODIFIED_BY returns "ModifiedBy" there. The
        /// created/modified pair therefore does not behave the same way on DB2.
        /// </summary>
        public static string CREATEDBY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@CreatedBy");
                else return String.Concat("CreatedBy");
            }
        }

        public static string PHOTOID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@PhotoID");
                else return String.Concat("PhotoID");
            }
        }

        public static string PHOTOCAPTION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@PhotoCaption");
                else return String.Concat("PhotoCaption");
            }
        }

        public static string FIELDID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@FieldID");
                else return String.Concat("FieldID");
            }
        }

        /// <summary>
        /// ANNOTATIONID and ANNOTATIONTEXT give "AnnotationID" and "AnnotationText". Both are "" on
        /// DB2.
        /// </summary>
        public static string ANNOTATIONID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@AnnotationID");
                else return String.Concat("AnnotationID");
            }
        }

        public static string ANNOTATIONTEXT
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@AnnotationText");
                else return String.Concat("AnnotationText");
            }
        }

        public static string XCOORDINATES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@XCoordinates");
                else return String.Concat("XCoordinates");
            }
        }

        public static string YCOORDINATES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@YCoordinates");
                else return String.Concat("YCoordinates");
            }
        }

        public static string SIGNERNAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@SignerName");
                else return String.Concat("SignerName");
            }
        }

        public static string SIGNATURETYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@SignatureType");
                else return String.Concat("SignatureType");
            }
        }

        /// <summary>
        /// The "ID" suffix is uppercase in the returned name, "FormMasterID". HEADERID, FIELDID and
        /// the other inspection identifiers in this stretch use the same uppercase form.
        /// </summary>
        public static string FORMMASTERID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@FormMasterID");
                else return String.Concat("FormMasterID");
            }
        }

        public static string HEADERID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@HeaderID");
                else return String.Concat("HeaderID");
            }
        }

        public static string TEMPLATE_TYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@TemplateType");
                else return String.Concat("TemplateType");
            }
        }

        /// <summary>
        /// DEALER_CODE and DEALER_NAME give "DealerCode" and "DealerName". Both are "" on DB2, like
        /// the customer names above.
        /// </summary>
        public static string DEALER_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@DealerCode");
                else return String.Concat("DealerCode");
            }
        }

        /// <summary>
        /// Returns "IsActivitySubmissionRestricted" in query mode. Procedure mode adds "@", and DB2
        /// returns "".
        /// </summary>
        public static string ISACTIVITYSUBMISSIONRESTRICTED
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsActivitySubmissionRestricted");
                else return String.Concat("IsActivitySubmissionRestricted");
            }
        }

        public static string DEALER_NAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@DealerName");
                else return String.Concat("DealerName");
            }
        }

        /// <summary>
        /// EMPLOYEENO returns "" on DB2, while EMPLOYEELIST further down returns "EmployeeList"
        /// there.
        /// </summary>
        public static string EMPLOYEENO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@EmployeeNo");
                else return String.Concat("EmployeeNo");
            }
        }

        /// <summary>
        /// Returns "IsADUser" with an uppercase "AD", the same casing AD_AUTHENTICATION uses.
        /// Unlike AD_AUTHENTICATION, this one is "" on DB2.
        /// </summary>
        public static string ISADUSER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsADUser");
                else return String.Concat("IsADUser");
            }
        }

        public static string CUSTOMERMASTERID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@CustomerMasterID");
                else return String.Concat("CustomerMasterID");
            }
        }

        public static string ACTIVITYMASTERID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ActivityMasterID");
                else return String.Concat("ActivityMasterID");
            }
        }

        public static string SERVICECENTER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ServiceCenter");
                else return String.Concat("ServiceCenter");
            }
        }

        /// <summary>
        /// LANGUAGE returns "Language" and USER_LANGUAGE further down returns "UserLanguage". They
        /// are separate names, and both are "" on DB2.
        /// </summary>
        public static string LANGUAGE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Language");
                else return String.Concat("Language");
            }
        }

        public static string RESPONSETEXT
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ResponseText");
                else return String.Concat("ResponseText");
            }
        }

        /// <summary>
        /// RESPONSELINESID and LOCALRESPONSELINESID give separate names, "ResponseLinesID" and
        /// "LocalResponseLinesID", so a procedure can take both in one call.
        /// </summary>
        public static string RESPONSELINESID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ResponseLinesID");
                else return String.Concat("ResponseLinesID");
            }
        }

        /// <summary>
        /// Returns "" on DB2, while IS_ACTIVE above returns "IsActive" on DB2. Both give the same
        /// SQL Server names. Choose the one whose DB2 behaviour the caller needs.
        /// </summary>
        public static string ISACTIVE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsActive");
                else return String.Concat("IsActive");
            }
        }

        /// <summary>
        /// INSPECTIONTYPE and INSPECTEDBY return "" on DB2, while INSPECTIONNO further down keeps
        /// "InspectionNo" there.
        /// </summary>
        public static string INSPECTIONTYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@InspectionType");
                else return String.Concat("InspectionType");
            }
        }

        public static string INSPECTEDBY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@InspectedBy");
                else return String.Concat("InspectedBy");
            }
        }

        /// <summary>
        /// The property name says template code, but the database name is "strCode". The "str"
        /// prefix is part of the name in every mode.
        /// </summary>
        public static string EmailTemplateCode
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("strCode");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@strCode");
                else return String.Concat("strCode");
            }
        }

        public static string EMAILID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("emailid");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@emailid");
                else return String.Concat("emailid");
            }
        }

        public static string NEW_PASSWORD
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("newpassword");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@newpassword");
                else return String.Concat("newpassword");
            }
        }

        /// <summary>
        /// All three branches use the lowercase form, so DB2 also gets "currentpassword". Only SQL
        /// Server procedure mode adds "@".
        /// </summary>
        public static string CURRENT_PASSWORD
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("currentpassword");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@currentpassword");
                else return String.Concat("currentpassword");
            }
        }

        /// <summary>
        /// CONFIG_KEY and CONFIG_VALUE carry the "str" prefix in their returned names,
        /// "strConfigurationKey" and "strConfigurationValue", in every mode including DB2.
        /// </summary>
        public static string CONFIG_KEY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("strConfigurationKey");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@strConfigurationKey");
                else return String.Concat("strConfigurationKey");
            }
        }

        public static string LOGO_KEY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("strLogoKey");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@strLogoKey");
                else return String.Concat("strLogoKey");
            }
        }

        public static string LOGO_VALUE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("strLogoValue");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@strLogoValue");
                else return String.Concat("strLogoValue");
            }
        }

        /// <summary>
        /// LOGO_TYPE has no "str" prefix ("LogoType"), unlike LOGO_KEY and LOGO_VALUE just above
        /// ("strLogoKey", "strLogoValue"). The three logo names do not share one pattern.
        /// </summary>
        public static string LOGO_TYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("LogoType");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@LogoType");
                else return String.Concat("LogoType");
            }
        }

        public static string CONFIG_VALUE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("strConfigurationValue");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@strConfigurationValue");
                else return String.Concat("strConfigurationValue");
            }
        }

        /// <summary>
        /// BODY_CODE maps to "tempcode", and the lowercase form is kept in every mode.
        /// </summary>
        public static string BODY_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("tempcode");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@tempcode");
                else return String.Concat("tempcode");
            }
        }

        public static string APP_REQUEST
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("apprequest");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@apprequest");
                else return String.Concat("apprequest");
            }
        }

        public static string SERVICE_ORDER_NO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("serviceorderno");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@serviceorderno");
                else return String.Concat("serviceorderno");
            }
        }

        #region Constants - Exception Management
        /// <summary>
        /// This group uses a plain second "if" instead of "else if". Behaviour is the same as the
        /// other getters, because the DB2 branch has already returned. Order still matters: DB2 is
        /// checked first and then SQL Server procedure mode. Everything else falls to the bare
        /// name.
        /// </summary>
        public static string REFERRER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("Referrer");
                // Reached only when the provider is not DB2. SQL Server in procedure mode gets
                // "@Referrer". SQL Server in query mode and unknown providers get "Referrer".
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Referrer");
                else return String.Concat("Referrer");
            }
        }

        /// <summary>
        /// Error-logging names here return the bare name on DB2, so exception records can be
        /// written by name on DB2 too.
        /// </summary>
        public static string REFERRER_FORM_DATA
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("ReferrerFormData");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ReferrerFormData");
                else return String.Concat("ReferrerFormData");
            }
        }

        public static string QUERY_STRING_DATA
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("QueryStringData");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@QueryStringData");
                else return String.Concat("QueryStringData");
            }
        }

        public static string SOURCE
        {
            get
            {
                // Trace with provider "Ibm.Data.Db2": after trimming and lowercasing it equals the
                // DB2 constant, so the result is "Source" whatever IsQuery holds.
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("Source");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Source");
                else return String.Concat("Source");
            }
        }

        public static string MESSAGE
        {
            get
            {
                // MESSAGE returns "Message". ERROR_MESSAGE in the later notification region
                // returns "ErrorMessage", a separate name.
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("Message");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Message");
                else return String.Concat("Message");
            }
        }

        public static string STACK_TRACE
        {
            get
            {
                // Trace with "System.Data.SqlClient" and IsQuery false: the DB2 test fails, the
                // second test matches and the result is "@StackTrace". With IsQuery true, the
                // result is "StackTrace".
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("StackTrace");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@StackTrace");
                else return String.Concat("StackTrace");
            }
        }

        public static string TARGET_SITE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("TargetSite");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@TargetSite");
                else return String.Concat("TargetSite");
            }
        }

        public static string MSG_TYPE
        {
            get
            {
                // MSG_TYPE ("MsgType") and EXCEPTION_TYPE ("ExceptionType") are separate names,
                // and both are kept on DB2.
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("MsgType");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@MsgType");
                else return String.Concat("MsgType");
            }
        }

        public static string EXCEPTION_TYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("ExceptionType");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ExceptionType");
                else return String.Concat("ExceptionType");
            }
        }

        public static string APPLICATION_LAYER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("ApplicationLayer");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ApplicationLayer");
                else return String.Concat("ApplicationLayer");
            }
        }

        public static string USER_AGENT
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("UserAgent");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@UserAgent");
                else return String.Concat("UserAgent");
            }
        }

        /// <summary>
        /// "ErrorID" keeps the uppercase "ID" in every mode. Parameter lookups that compare names
        /// case-sensitively need this exact spelling.
        /// </summary>
        public static string ERROR_ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("ErrorID");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ErrorID");
                else return String.Concat("ErrorID");
            }
        }

        /// <summary>
        /// FILENAME returns "FileName" with an uppercase "N". FILE_TYPE and FILE_PATH in the
        /// documentation region use the same "File" prefix.
        /// </summary>
        public static string FILENAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("FileName");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@FileName");
                else return String.Concat("FileName");
            }
        }

        public static string SIGNATURE_MASTER_ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("SignatureMasterID");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@SignatureMasterID");
                else return String.Concat("SignatureMasterID");
            }
        }

        public static string ISMANDATORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("IsMandatory");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsMandatory");
                else return String.Concat("IsMandatory");
            }
        }

        public static string DISPLAY_TYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("DisplayType");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@DisplayType");
                else return String.Concat("DisplayType");
            }
        }

        /// <summary>
        /// SEQUENCE returns "Sequence" under every provider. METER_SEQUENCE in the notification
        /// region is a separate name, "MeterSequence", and returns "" on DB2.
        /// </summary>
        public static string SEQUENCE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("Sequence");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Sequence");
                else return String.Concat("Sequence");
            }
        }

        public static string IS_COMPLETION_MANDATORY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("IsMandatory");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsMandatory");
                else return String.Concat("IsMandatory");
            }
        }
        /// <summary>
        /// The mixed-case property name is part of the public surface, and callers use it as
        /// written.
        /// </summary>
        public static string IDMSession
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("IDMSession");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IDMSession");
                else return String.Concat("IDMSession");
            }
        }
        /// <summary>
        /// This is the last name in the exception region. Like the rest of that region, it keeps
        /// its bare name, "EquipmentFound", on DB2.
        /// </summary>
        public static string EQUIPMENTFOUND
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("EquipmentFound");
                if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@EquipmentFound");
                else return String.Concat("EquipmentFound");
            }
        }
        #endregion
        #region Constants - Local Related Parameters
        /// <summary>
        /// Local sync-related names return "" on DB2, like most of the inspection names above.
        /// </summary>
        public static string LOCALRESPONSELINESID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@LocalResponseLinesID");
                else return String.Concat("LocalResponseLinesID");
            }
        }
        /// <summary>
        /// The property is spelled LOCALAUDITRAILID, while the returned name is
        /// "LocalAuditTrailID". C# callers use the first spelling, and database objects declare the
        /// second.
        /// </summary>
        public static string LOCALAUDITRAILID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@LocalAuditTrailID");
                else return String.Concat("LocalAuditTrailID");
            }
        }
        public static string MODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Mode");
                else return String.Concat("Mode");
            }
        }
        /// <summary>
        /// EVENTLOG maps to "Event", not "EventLog". Database objects must declare Event.
        /// </summary>
        public static string EVENTLOG
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Event");
                else return String.Concat("Event");
            }
        }

        /// <summary>
        /// The UTC variants are separate names from CreatedDate and ModifiedOn. A procedure can
        /// accept both the local and the UTC value as distinct parameters.
        /// </summary>
        public static string CREATEDDATEUTC
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@CreatedDateUTC");
                else return String.Concat("CreatedDateUTC");
            }
        }
        public static string MODIFIEDONUTC
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ModifiedOnUTC");
                else return String.Concat("ModifiedOnUTC");
            }
        }
        #endregion

        #region Constants - Notification Management
        /// <summary>
        /// DEVICE_TOKEN and DEVICE_TYPE give "DeviceToken" and "DeviceType" outside DB2, and "" on
        /// DB2.
        /// </summary>
        public static string DEVICE_TOKEN
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@DeviceToken");
                else return String.Concat("DeviceToken");
            }
        }
        public static string DEVICE_TYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@DeviceType");
                else return String.Concat("DeviceType");
            }
        }
        /// <summary>
        /// METER_READING and METER_SEQUENCE give "MeterReading" and "MeterSequence". Both are "" on
        /// DB2.
        /// </summary>
        public static string METER_READING
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@MeterReading");
                else return String.Concat("MeterReading");
            }
        }
        public static string METER_SEQUENCE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@MeterSequence");
                else return String.Concat("MeterSequence");
            }
        }
        /// <summary>
        /// RFID_TAG_NUMBER maps to the shortened "RFIDTagNo".
        /// </summary>
        public static string RFID_TAG_NUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@RFIDTagNo");
                else return String.Concat("RFIDTagNo");
            }
        }
        /// <summary>
        /// RFID_TYPE returns "" on DB2, while RFID_TRANSACTION_ID in the stock region returns
        /// "RFIDTransactionID" there.
        /// </summary>
        public static string RFID_TYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@RFIDType");
                else return String.Concat("RFIDType");
            }
        }
        public static string BRANCH
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Branch");
                else return String.Concat("Branch");
            }
        }
        /// <summary>
        /// TRANSACTION_NO, TRANSACTION_ON and TRANSACTION_ID differ only in their last letters
        /// ("TransactionNo", "TransactionOn", "TransactionID"). Picking the wrong property still
        /// compiles and yields the wrong name.
        /// </summary>
        public static string TRANSACTION_NO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@TransactionNo");
                else return String.Concat("TransactionNo");
            }
        }
        public static string TRANSACTION_ON
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@TransactionOn");
                else return String.Concat("TransactionOn");
            }
        }
        public static string TRANSACTION_ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@TransactionID");
                else return String.Concat("TransactionID");
            }
        }
        /// <summary>
        /// Returns "PushNotificationID" with an uppercase "ID". It is "" on DB2, like IS_SENT and
        /// SENT_ON below.
        /// </summary>
        public static string PUSH_NOTIFICATION_ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@PushNotificationID");
                else return String.Concat("PushNotificationID");
            }
        }
        public static string IS_SENT
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsSent");
                else return String.Concat("IsSent");
            }
        }
        public static string SENT_ON
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@SentOn");
                else return String.Concat("SentOn");
            }
        }
        /// <summary>
        /// Unlike the other notification names around it, this one returns the bare name on DB2
        /// instead of "".
        /// </summary>
        public static string NOTIFICATION_VALUE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("NotificationValue");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@NotificationValue");
                else return String.Concat("NotificationValue");
            }
        }
        /// <summary>
        /// START_DATE and END_DATE return "" on DB2, while START_DAY and PRIOR_DAY in the service
        /// variance region keep their bare names there.
        /// </summary>
        public static string START_DATE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@StartDate");
                else return String.Concat("StartDate");
            }
        }
        public static string END_DATE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@EndDate");
                else return String.Concat("EndDate");
            }
        }
        /// <summary>
        /// Also returns the bare name on DB2, unlike most of this region.
        /// </summary>
        public static string NOTIFICATION_RESULT
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("NotificationResult");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@NotificationResult");
                else return String.Concat("NotificationResult");
            }
        }
        #endregion
        #region Constants - Stock Management
        /// <summary>
        /// Stock status names return the bare name on DB2 as well.
        /// </summary>
        public static string STATUS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("Status");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Status");
                else return String.Concat("Status");
            }
        }

        /// <summary>
        /// Returns "RFIDTransactionID" under every provider, with "@" only in SQL Server procedure
        /// mode.
        /// </summary>
        public static string RFID_TRANSACTION_ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("RFIDTransactionID");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@RFIDTransactionID");
                else return String.Concat("RFIDTransactionID");
            }
        }
        #endregion

        #region Constants - Service Record
        /// <summary>
        /// SERVICECENTER_CODE keeps "ServiceCenterCode" on DB2, whereas SERVICECENTER further up
        /// returns "" there. Under SQL Server the two give distinct names.
        /// </summary>
        public static string SERVICECENTER_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("ServiceCenterCode");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ServiceCenterCode");
                else return String.Concat("ServiceCenterCode");
            }
        }
        public static string SERVICECENTER_ADDRESS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("ServiceCenterAddress");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ServiceCenterAddress");
                else return String.Concat("ServiceCenterAddress");
            }
        }
        #endregion

        #region Constants for print Server
        /// <summary>
        /// This is the only property in the print server region. It returns "PrinterName", with "@"
        /// added in procedure mode, and keeps the bare name on DB2.
        /// </summary>
        public static string PRINTERNAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("PrinterName");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@PrinterName");
                else return String.Concat("PrinterName");
            }
        }
        #endregion

        #region Constants for Role privilege

        public static string PLATFORM
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("Platform");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Platform");
                else return String.Concat("Platform");
            }
        }
        #endregion
        #region Constants for EmployeeList
        public static string EMPLOYEELIST
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("EmployeeList");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@EmployeeList");
                else return String.Concat("EmployeeList");
            }
        }
        /// <summary>
        /// BODY_TYPE returns "BodyType" in mixed case, while BODY_CODE above returns lowercase
        /// "tempcode". The two share no common stem.
        /// </summary>
        public static string BODY_TYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("BodyType");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@BodyType");
                else return String.Concat("BodyType");
            }
        }
        public static string RENT_READY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("RentReady");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@RentReady");
                else return String.Concat("RentReady");
            }
        }

        /// <summary>
        /// INSPECTIONNO keeps "InspectionNo" on DB2, unlike INSPECTIONTYPE and INSPECTEDBY, which
        /// return "" there.
        /// </summary>
        public static string INSPECTIONNO
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("InspectionNo");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@InspectionNo");
                else return String.Concat("InspectionNo");
            }
        }
        #endregion

        #region Secondary Unit number

        /// <summary>
        /// Returns "OldUnitNo" outside DB2 and "" on DB2, the same behaviour as UNIT_NUMBER and
        /// BASE_UNIT_NUMBER.
        /// </summary>
        public static string OLD_UNIT_NUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@OldUnitNo");
                else return String.Concat("OldUnitNo");
            }
        }
        #endregion

        #region ALarm setting
        public static string CURRENT_DATE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@LastLoginDate");
                else return String.Concat("LastLoginDate");
            }
        }
        #endregion

        #region User Defined Language Translation
        public static string USER_LANGUAGE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@UserLanguage");
                else return String.Concat("UserLanguage");
            }
        }
        #endregion
        #region Constants - Notification Management
        /// <summary>
        /// A second "Notification Management" region. These properties belong to the same class and
        /// follow the same provider rules as the first region.
        /// </summary>
        public static string SMS_NUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@SMSNumber");
                else return String.Concat("SMSNumber");
            }
        }
        /// <summary>
        /// The returned name is "Athorizedperson", spelled and cased exactly so, and it differs
        /// from the property spelling. A parameter declared with any other spelling will not match.
        /// </summary>
        public static string AUTHORIZED_PERSON
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Athorizedperson");
                else return String.Concat("Athorizedperson");
            }
        }
        /// <summary>
        /// SMS_NUMBER and COUNTRY_CODE give "SMSNumber" and "CountryCode". Both return "" on DB2.
        /// </summary>
        public static string COUNTRY_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@CountryCode");
                else return String.Concat("CountryCode");
            }
        }
        /// <summary>
        /// IS_ALLOW_TO_GET_MAIL and IS_ALLOW_TO_GET_SMS keep their bare names on DB2, while
        /// SMS_NUMBER and COUNTRY_CODE in the same region return "" there.
        /// </summary>
        public static string IS_ALLOW_TO_GET_MAIL
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("IsAllowToGetMail");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsAllowToGetMail");
                else return String.Concat("IsAllowToGetMail");
            }
        }
        public static string IS_ALLOW_TO_GET_SMS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("IsAllowToGetSMS");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsAllowToGetSMS");
                else return String.Concat("IsAllowToGetSMS");
            }
        }
        public static string ERROR_MESSAGE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("ErrorMessage");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ErrorMessage");
                else return String.Concat("ErrorMessage");
            }
        }
        /// <summary>
        /// Returns "QuestionAnswerData" under every provider, with "@" only in SQL Server procedure
        /// mode.
        /// </summary>
        public static string QUESTIONANSWERDATA
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("QuestionAnswerData");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@QuestionAnswerData");
                else return String.Concat("QuestionAnswerData");
            }
        }
        /// <summary>
        /// The property is spelled TRNSACTIONCHECKSUM, but the database name is
        /// "TransactionChecksum". Callers use the property spelling, and database objects use the
        /// returned one.
        /// </summary>
        public static string TRNSACTIONCHECKSUM
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("TransactionChecksum");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@TransactionChecksum");
                else return String.Concat("TransactionChecksum");
            }
        }
        #endregion
        #region Constants - Push Notification property to Platform
        /// <summary>
        /// Key
        /// </summary>
        public static string KEY
        {
            // Worked case: DB2 gives "Key", SQL Server in procedure mode gives "@Key", and query
            // mode gives "Key".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("Key");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Key");
                else return String.Concat("Key");
            }
        }
        #endregion

        #region Constants - Concern Status
        /// <summary>
        /// Manufacturer code
        /// </summary>
        public static string MANUFACTURER_CODE
        {
            // MANUFACTURER_CODE maps to "Manufacturer", without "Code". Database objects must
            // declare Manufacturer.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("Manufacturer");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Manufacturer");
                else return String.Concat("Manufacturer");
            }
        }

        /// <summary>
        /// Is_Status_Updated
        /// </summary>
        public static string IS_STATUS_UPDATED
        {
            get
            {
                // Returns "IsStatusUpdated" in every mode, with "@" added only in procedure mode.
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("IsStatusUpdated");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@IsStatusUpdated");
                else return String.Concat("IsStatusUpdated");
            }
        }
        #endregion

        #region Constants - Service Variance
        /// <summary>
        /// Measurement
        /// </summary>
        public static string MEASUREMENT
        {
            get
            {
                // MEASUREMENT, START_DAY and PRIOR_DAY all keep their bare names on DB2:
                // "Measurement", "StartDay" and "PriorDay".
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("Measurement");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Measurement");
                else return String.Concat("Measurement");
            }
        }

        /// <summary>
        /// Start day
        /// </summary>
        public static string START_DAY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("StartDay");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@StartDay");
                else return String.Concat("StartDay");
            }
        }

        /// <summary>
        /// Prior Day
        /// </summary>
        public static string PRIOR_DAY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("PriorDay");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@PriorDay");
                else return String.Concat("PriorDay");
            }
        }
        #endregion

        #region Constants - Documentation
        public static string ETOOLS_DOCUMENT_ID
        {
            get
            {
                // The returned name begins with a lowercase "e", "eToolsDocumentID", in every
                // mode, and ends in an uppercase "ID".
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("eToolsDocumentID");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@eToolsDocumentID");
                else return String.Concat("eToolsDocumentID");
            }
        }

        /// <summary>
        /// Uses snake case, "is_sales", in every mode. This is the only such name in the class, so
        /// it must match the database object exactly.
        /// </summary>
        public static string IS_SALES
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("is_sales");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@is_sales");
                else return String.Concat("is_sales");
            }
        }
        /// <summary>
        /// FILE_TYPE and FILE_PATH give "FileType" and "FilePath" under every provider, with "@"
        /// only in procedure mode.
        /// </summary>
        public static string FILE_TYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("FileType");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@FileType");
                else return String.Concat("FileType");
            }
        }
        public static string FILE_PATH
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("FilePath");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@FilePath");
                else return String.Concat("FilePath");
            }
        }
        /// <summary>
        /// FILE_ATTRIBUTE maps to "FileAttributeObj". The "Obj" suffix is part of the name in every
        /// mode.
        /// </summary>
        public static string FILE_ATTRIBUTE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("FileAttributeObj");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@FileAttributeObj");
                else return String.Concat("FileAttributeObj");
            }
        }
        #endregion

        #region Constants - WMS Integration
        /// <summary>
        /// ApplicationName
        /// </summary>
        public static string APPLICATIONNAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("ApplicationName");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@ApplicationName");
                else return String.Concat("ApplicationName");
            }
        }

        /// <summary>
        /// PID
        /// </summary>
        public static string PID
        {
            get
            {
                // Returned all in uppercase: "PID" on DB2, in query mode and with other providers,
                // and "@PID" in SQL Server procedure mode.
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("PID");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@PID");
                else return String.Concat("PID");
            }
        }

        /// <summary>
        /// Tenant Code
        /// </summary>
        public static string TENANT_CODE
        {
            // TENANT_CODE and EDITION keep their bare names on DB2: "TenantCode" and "Edition".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("TenantCode");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@TenantCode");
                else return String.Concat("TenantCode");
            }
        }

        /// <summary>
        /// Edition
        /// </summary>
        public static string EDITION
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("Edition");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@Edition");
                else return String.Concat("Edition");
            }
        }
        #endregion

        #region Constants - Change Meter No
        /// <summary>
        /// The property name is spelled AUTHORZEFORMETERREPLACE, while the returned name is
        /// "AuthorizeForMeterReplace".
        /// </summary>
        public static string AUTHORZEFORMETERREPLACE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2) return String.Concat("AuthorizeForMeterReplace");
                else if (dataprovider.Trim().ToLower() == sqlclient && IsQuery == false) return String.Concat("@AuthorizeForMeterReplace");
                else return String.Concat("AuthorizeForMeterReplace");
            }
        }
        #endregion
    }
}
