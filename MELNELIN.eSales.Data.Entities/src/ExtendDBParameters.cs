/*
 * Turns each logical parameter into the exact name a command needs for the configured provider and
 * command mode, so callers can fill parameter dictionaries without knowing either setting. The
 * static constructor reads the provider name and the query flag once into static fields. Every
 * getter then tests for DB2, then SqlClient, and falls through to any other provider.
 * DataManager.SetData compares output keys with USER_ID, ROLE_ID, ROLE_MENU_ID and ACCESS_TOKEN to
 * type them. DataManager.AddConditionsToQuery removes the bare names CompanyName, StartRow, EndRow
 * and IsCountZero, which ties those properties to that method.
 */
using System.Configuration;
using MELNELIN.eInfra.DiagnosticsSetup;
using System;
using System.Collections.Generic;
using System.Data.Common;
namespace MELNELIN.eSales.Data.Entities
{
     /// <summary>
    /// This class is used to return the 
    /// Database parameter name based on 
    /// the provider name.
    /// </summary>
    public class ExtendDBParameters
    {
        #region Private  Members

        /// <summary>
        /// This is the raw provider invariant name from the connection string. Every getter trims
        /// and lowercases it before comparing, so " System.Data.SqlClient " still matches
        /// sqlclient.
        /// </summary>
        private static string dataprovider;
        /// <summary>
        /// This is compared against the trimmed, lowercased provider name, so it must stay all
        /// lowercase or no SqlClient branch would ever be taken.
        /// </summary>
        private const string sqlclient = "system.data.sqlclient";
        /// <summary>
        /// Tested before sqlclient in every getter, against the same trimmed, lowercased provider
        /// name. Under DB2 a getter returns its own value, which is "" for most search and paging
        /// names and the bare name for account, role and settings names.
        /// </summary>
        private const string ibmdb2 = "ibm.data.db2";
        /// <summary>
        /// True means database objects are plain queries, so SqlClient names come back without "@".
        /// False means stored procedures, so SqlClient names carry the "@" prefix.
        /// </summary>
        private static bool IsQuery;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendDBParameters"/> class.
        /// </summary>
        static ExtendDBParameters()
        {
            // This runs once per AppDomain, before the first property is read, so changing the
            // provider or the object-type setting needs a restart. If the "BaanDBConnectionString"
            // entry is missing, the indexer returns null and this line throws. The type then fails
            // with TypeInitializationException on every later access.
            dataprovider = ConfigurationManager.ConnectionStrings["BaanDBConnectionString"].ProviderName;
            // Convert.ToBoolean(null) returns false, so a missing "IsDBObjectTypeQuery" setting
            // selects stored-procedure mode. Any text other than "true" or "false"
            // (case-insensitive, surrounding spaces allowed) throws FormatException, which makes
            // the whole type unusable.
            IsQuery = Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]);
        }

        #endregion

        /// <summary>
        /// Gets the current location lat.
        /// </summary>
        public static string CURRENT_LOCATION_LAT
        {
            // Every getter follows the same three-way rule. IBM DB2 gets its own value, which is
            // often "" here. SqlClient returns "@Name" for stored procedures and "Name" for
            // queries. Any other provider returns the bare "Name" whatever IsQuery says.
            get
            {
                // Trim and ToLower run again on every read. The result still cannot change after
                // the static constructor, because dataprovider is never reassigned.
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // An empty name is returned for DB2, so callers that add a parameter under
                    // this name must handle "" for this provider.
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Latitude";
                    }
                    else
                    {
                        return "Latitude";
                    }
                }
                else return "Latitude";
            }
        }  

        /// <summary>
        /// Gets the current location lon.
        /// </summary>
        public static string CURRENT_LOCATION_LON
        {
            // Pairs with CURRENT_LOCATION_LAT. SqlClient stored procedures get "@Longitude",
            // SqlClient queries and other providers get "Longitude", and DB2 gets "", so a DB2
            // caller has a name for neither coordinate.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Longitude";
                    }
                    else
                    {
                        return "Longitude";
                    }
                }
                else return "Longitude";
            }
        }  

        /// <summary>
        /// Gets the radius by which user want to search.
        /// </summary>
        public static string SEARCH_RADIUS
        {
            // In DB2 stored-procedure mode the latitude, longitude and radius names all come back
            // "". In DB2 query mode the two coordinates are still "" but the radius is "Radius".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // This is the reverse of the usual pattern. DB2 gets a name only in query mode
                    // and "" for stored procedures.
                    if (IsQuery)
                    {
                        return "Radius";
                    }
                    else
                    {
                        return "";
                    }
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    // SqlClient always gets "@Radius" here, in query mode as well, unlike the
                    // other SqlClient branches that drop the "@" for queries.
                    return "@Radius";
                }
                else return "Radius";

            }
        }  
        /// <summary>
        /// Gets the first name.
        /// </summary>
        public static string FIRST_NAME
        {
            // DB2 gets "", SqlClient stored procedures get "@FirstName", and SqlClient queries and
            // every other provider get "FirstName".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@FirstName";
                    }
                    else
                    {
                        return "FirstName";
                    }
                }
                else return "FirstName";
            }
        }   

        /// <summary>
        /// Gets the manufacturer.
        /// </summary>
        public static string MANUFACTURER
        {
            // The single name is "Manufacturer". MANUFACTURER_LIST uses another stem,
            // "ManufacturerCodeList", so neither name can be built from the other.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Manufacturer";
                    }
                    else
                    {
                        return "Manufacturer";
                    }
                }
                else return "Manufacturer";
            }
        }
        /// <summary>
        /// Gets the UserName.
        /// </summary>
        public static string USER_NAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // Unlike the search fields above, the account and user fields from here on
                    // give DB2 the bare name instead of "".
                    return "UserName";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@UserName";
                    }
                    else
                    {
                        return "UserName";
                    }
                }
                else return "UserName";
            }
        }
        /// <summary>
        /// Gets the last name.
        /// </summary>
        public static string LAST_NAME
        {
            // This sits right after USER_NAME but gives DB2 "" rather than "LastName". The bare
            // name appears only for SqlClient queries and other providers.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@LastName";
                    }
                    else
                    {
                        return "LastName";
                    }
                }
                else return "LastName";
            }
        } 

        /// <summary>
        /// Gets the product category.
        /// </summary>
        public static string PRODUCT_CATEGORY
        {
            // DB2 gets "" here. DEF_PRODUCT_CATEGORY uses the stem "DefProductCategory", which has
            // no "Code" suffix, so the two names are not parallel.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // The product category maps to "ProductCategoryCode", with a "Code" suffix
                        // the property name lacks.
                        return "@ProductCategoryCode";
                    }
                    else
                    {
                        return "ProductCategoryCode";
                    }
                }
                else return "ProductCategoryCode";
            }
        } 

        /// <summary>
        /// Gets the def product category.
        /// </summary>
        public static string DEF_PRODUCT_CATEGORY
        {
            // Returns "" for DB2, "@DefProductCategory" for SqlClient stored procedures and
            // "DefProductCategory" for every other case.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@DefProductCategory";
                    }
                    else
                    {
                        return "DefProductCategory";
                    }
                }
                else return "DefProductCategory";
            }
        } 

        /// <summary>
        /// Gets the rental category.
        /// </summary>
        public static string RENTAL_CATEGORY
        {
            // With an OLE DB provider this returns "RentalCategoryCode" whatever IsQuery holds,
            // the same text SqlClient gets in query mode.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // The rental category maps to "RentalCategoryCode". RENTAL_CATEGORIES is a
                        // separate parameter, "RentalCategories".
                        return "@RentalCategoryCode";
                    }
                    else
                    {
                        return "RentalCategoryCode";
                    }
                }
                else return "RentalCategoryCode";
            }
        } 

        /// <summary>
        /// Gets the current equipment office.
        /// </summary>
        public static string CURRENT_EQUIPMENT_OFFICE
        {
            // DB2 gets "", SqlClient stored procedures get "@CurrEquipOffice", and all other cases
            // get "CurrEquipOffice".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // This is the short form "CurrEquipOffice". EQUIP_OFFICE uses
                        // "EquipmentOffice" and is a different parameter.
                        return "@CurrEquipOffice";
                    }
                    else
                    {
                        return "CurrEquipOffice";
                    }
                }
                else return "CurrEquipOffice";
            }
        } 

        /// <summary>
        /// Gets the model code.
        /// </summary>
        public static string MODEL_CODE
        {
            // For SqlClient in stored-procedure mode DataManager binds the value under
            // "@ModelCode" as a string. In query mode "ModelCode" is meant to appear as a column
            // name in the SQL text.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@ModelCode";
                    }
                    else
                    {
                        return "ModelCode";
                    }
                }
                else return "ModelCode";
            }
        } 

        /// <summary>
        /// Gets the unit number.
        /// </summary>
        public static string UNIT_NUMBER
        {
            // DB2 gets "", SqlClient stored procedures get "@UnitNo", and every other case gets
            // "UnitNo".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // The unit number maps to the abbreviated name "UnitNo".
                        return "@UnitNo";
                    }
                    else
                    {
                        return "UnitNo";
                    }
                }
                else return "UnitNo";
            }
        } 

        /// <summary>
        /// Gets the customer code.
        /// </summary>
        public static string CUSTOMER_CODE
        {
            // In query mode the bare "CustomerCode" is what AddConditionsToQuery writes into the
            // WHERE clause as a column name, since it inserts keys exactly as given. For example,
            // "CustomerCode='C1'" under OLE DB.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@CustomerCode";
                    }
                    else
                    {
                        return "CustomerCode";
                    }
                }
                else return "CustomerCode";
            }
        } 

        /// <summary>
        /// Gets the department.
        /// </summary>
        public static string DEPARTMENT
        {
            // DB2 gets "", SqlClient stored procedures get "@Department", and SqlClient queries
            // and other providers get "Department".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Department";
                    }
                    else
                    {
                        return "Department";
                    }
                }
                else return "Department";
            }
        }   
        /// <summary>
        /// Gets the CustomerName.
        /// </summary>
        public static string CUSTOMER_NAME
        {
            // Distinct from CUSTOMER_CODE and from GENERAL_CUSTOMER_SEARCH's "FindCustomer". For
            // SqlClient stored procedures this is "@CustomerName", otherwise "CustomerName", and
            // "" on DB2.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@CustomerName";
                    }
                    else
                    {
                        return "CustomerName";
                    }
                }
                else return "CustomerName";
            }
        }   

        /// <summary>
        /// Gets the search key.
        /// </summary>
        public static string SEARCH_KEY
        {
            // SEARCH_KEY and SEARCH_NO_KEY differ only by "No" in the stem, "@SearchKey" versus
            // "@SearchNoKey" for SqlClient stored procedures, so a swap binds the value to the
            // other parameter.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@SearchKey";
                    }
                    else
                    {
                        return "SearchKey";
                    }
                }
                else return "SearchKey";
            }
        }   

        /// <summary>
        /// Gets the search no key.
        /// </summary>
        public static string SEARCH_NO_KEY
        {
            // DB2 gets "" for this name as well as for SEARCH_KEY.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@SearchNoKey";
                    }
                    else
                    {
                        return "SearchNoKey";
                    }
                }
                else return "SearchNoKey";
            }
        } 

        /// <summary>
        /// Gets the physical status.
        /// </summary>
        public static string PHYSICAL_STATUS
        {
            // DB2 gets "", SqlClient stored procedures get "@PhysicalStatus", and every other case
            // gets "PhysicalStatus".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@PhysicalStatus";
                    }
                    else
                    {
                        return "PhysicalStatus";
                    }
                }
                else return "PhysicalStatus";
            }
        } 

        /// <summary>
        /// Gets the equipment status.
        /// </summary>
        public static string EQUIPMENT_STATUS
        {
            // EQUIPMENT_STATUS and PHYSICAL_STATUS are separate names. For SqlClient stored
            // procedures this one is "@EquipmentStatus", otherwise "EquipmentStatus", and "" on
            // DB2.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@EquipmentStatus";
                    }
                    else
                    {
                        return "EquipmentStatus";
                    }
                }
                else return "EquipmentStatus";
            }
        }  

        /// <summary>
        /// Gets the equipment type.
        /// </summary>
        public static string EQUIPMENT_TYPE
        {
            // DB2 gets "", SqlClient stored procedures get "@EquipmentType", and all other cases
            // get "EquipmentType".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@EquipmentType";
                    }
                    else
                    {
                        return "EquipmentType";
                    }
                }
                else return "EquipmentType";
            }
        }  

        /// <summary>
        /// Gets the used equipment.
        /// </summary>
        public static string USED_EQUIPMENT
        {
            // DB2 gets "", SqlClient stored procedures get "@UsedEquipment", and every other case
            // gets "UsedEquipment".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@UsedEquipment";
                    }
                    else
                    {
                        return "UsedEquipment";
                    }
                }
                else return "UsedEquipment";
            }
        }  
        /// <summary>
        /// Gets the rental categories.
        /// </summary>
        public static string RENTAL_CATEGORIES
        {
            // DB2 gets "", SqlClient stored procedures get "@RentalCategories", and other cases
            // get "RentalCategories", a stem with no "Code" suffix.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@RentalCategories";
                    }
                    else
                    {
                        return "RentalCategories";
                    }
                }
                else return "RentalCategories";
            }
        }  

        /// <summary>
        /// Gets the city.
        /// </summary>
        public static string CITY
        {
            // DB2 gets "", SqlClient stored procedures get "@City", and SqlClient queries and
            // other providers get "City".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@City";
                    }
                    else
                    {
                        return "City";
                    }
                }
                else return "City";
            }
        } 
        /// <summary>
        /// Gets the ZipCode.
        /// </summary>
        public static string ZIP_CODE
        {
            // DB2 gets "", SqlClient stored procedures get "@ZipCode", and every other case gets
            // "ZipCode".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@ZipCode";
                    }
                    else
                    {
                        return "ZipCode";
                    }
                }
                else return "ZipCode";
            }
        }
        
        /// <summary>
        /// Gets the Telephone Number.
        /// </summary>
        public static string TELEPHONE
        {
            // DB2 gets "", SqlClient stored procedures get "@Telephone", and all other cases get
            // "Telephone".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Telephone";
                    }
                    else
                    {
                        return "Telephone";
                    }
                }
                else return "Telephone";
            }
        }  
        /// <summary>
        /// Gets the contact name.
        /// </summary>
        public static string CONTACTNAME
        {
            // The property name CONTACTNAME has no underscore, but the returned stem is
            // "ContactName". It is "@ContactName" for SqlClient stored procedures and "" on DB2.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@ContactName";
                    }
                    else
                    {
                        return "ContactName";
                    }
                }
                else return "ContactName";
            }
        } 

        /// <summary>
        /// Gets the part code.
        /// </summary>
        public static string PART_CODE
        {
            // PART_CODE and PARENT_PART_CODE both give DB2 "", so neither part name exists for
            // that provider.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@PartCode";
                    }
                    else
                    {
                        return "PartCode";
                    }
                }
                else return "PartCode";
            }
        } 

        /// <summary>
        /// Gets the parent part code.
        /// </summary>
        public static string PARENT_PART_CODE
        {
            // For SqlClient stored procedures this is "@ParentPartCode", and for SqlClient queries
            // and other providers "ParentPartCode".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@ParentPartCode";
                    }
                    else
                    {
                        return "ParentPartCode";
                    }
                }
                else return "ParentPartCode";
            }
        } 

        /// <summary>
        /// Gets the configuration code.
        /// </summary>
        public static string CONFIGURATION_CODE
        {
            // DB2 gets "", SqlClient stored procedures get "@ConfigurationCode", and every other
            // case gets "ConfigurationCode". CONFIG_KEY and CONFIG_VALUE are separate names with a
            // "str" prefix.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@ConfigurationCode";
                    }
                    else
                    {
                        return "ConfigurationCode";
                    }
                }
                else return "ConfigurationCode";
            }
        }   

        /// <summary>
        /// Gets the sales quote no.
        /// </summary>
        public static string SALES_QUOTE_NO
        {
            // SALES_QUOTE_NO and SALES_ORDER_NO both shorten "Number" to "No", "@SalesQuoteNo" and
            // "@SalesOrderNo" for SqlClient stored procedures, and both give "" on DB2.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@SalesQuoteNo";
                    }
                    else
                    {
                        return "SalesQuoteNo";
                    }
                }
                else return "SalesQuoteNo";
            }
        } 

        /// <summary>
        /// Gets the sales order no.
        /// </summary>
        public static string SALES_ORDER_NO
        {
            // DB2 gets "", SqlClient stored procedures get "@SalesOrderNo", and other cases get
            // "SalesOrderNo".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@SalesOrderNo";
                    }
                    else
                    {
                        return "SalesOrderNo";
                    }
                }
                else return "SalesOrderNo";
            }
        } 

        /// <summary>
        /// Gets the rental contract no.
        /// </summary>
        public static string RENTAL_CONTRACT_NO
        {
            // DB2 gets "", SqlClient stored procedures get "@RentalContractNo", and every other
            // case gets "RentalContractNo".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@RentalContractNo";
                    }
                    else
                    {
                        return "RentalContractNo";
                    }
                }
                else return "RentalContractNo";
            }
        } 

        /// <summary>
        /// Gets the aging code.
        /// </summary>
        public static string AGING_CODE
        {
            // DB2 gets "", SqlClient stored procedures get "@AgingCode", and all other cases get
            // "AgingCode".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@AgingCode";
                    }
                    else
                    {
                        return "AgingCode";
                    }
                }
                else return "AgingCode";
            }
        }
        /// <summary>
        /// Gets the Invoice No.
        /// </summary>
        public static string INVOICE_NO
        {
            // Like the sales and contract numbers, the stem ends in "No": "@InvoiceNo" for
            // SqlClient stored procedures, "InvoiceNo" otherwise, "" on DB2.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@InvoiceNo";
                    }
                    else
                    {
                        return "InvoiceNo";
                    }
                }
                else return "InvoiceNo";
            }
        }     

        /// <summary>
        /// Gets the contract type.
        /// </summary>
        public static string CONTRACT_TYPE
        {
            // DB2 gets "", SqlClient stored procedures get "@ContractType", and SqlClient queries
            // and other providers get "ContractType".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@ContractType";
                    }
                    else
                    {
                        return "ContractType";
                    }
                }
                else return "ContractType";
            }
        } 

        /// <summary>
        /// Gets the start row.
        /// </summary>
        public static string START_ROW
        {
            // In query mode or under OLE DB the bare "StartRow" is one of the keys
            // AddConditionsToQuery removes, so a row bound passed under this name never becomes a
            // WHERE term.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // START_ROW and END_ROW are bounds for SqlClient only. DB2 gets "" for
                        // both.
                        return "@StartRow";
                    }
                    else
                    {
                        return "StartRow";
                    }
                }
                else return "StartRow";
            }
        } 

        /// <summary>
        /// Gets the end row.
        /// </summary>
        public static string END_ROW
        {
            // The bare "EndRow" is removed by AddConditionsToQuery in the same way as "StartRow".
            // The "@EndRow" form used by SqlClient stored procedures is bound as a string
            // parameter.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@EndRow";
                    }
                    else
                    {
                        return "EndRow";
                    }
                }
                else return "EndRow";
            }
        }  

        /// <summary>
        /// Gets the Company Name.
        /// </summary>
        public static string COMPANY_NAME
        {
            // The bare "CompanyName" is the first key AddConditionsToQuery removes. A company
            // value passed under this name in query mode or under OLE DB therefore never filters
            // the query.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@CompanyName";
                    }
                    else
                    {
                        return "CompanyName";
                    }
                }
                else return "CompanyName";
            }
        }

        /// <summary>
        /// Gets the General Customer Search.
        /// </summary>
        public static string GENERAL_CUSTOMER_SEARCH
        {

            // DB2 gets "" here too, like the other customer names above.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // The general customer search maps to "FindCustomer", not to a name built
                        // from the property name.
                        return "@FindCustomer";

                    }
                    else
                    {
                        return "FindCustomer";
                    }
                }
                else return "FindCustomer";
            }
        }

        /// <summary>
        /// Gets the display if available.
        /// </summary>
        public static string DISPLAY_IF_AVAIL
        {
            // The bare "IsCountZero" is also removed by AddConditionsToQuery, so in query mode or
            // under OLE DB this flag never reaches the WHERE clause.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // This property maps to "IsCountZero", not to a name built from the
                        // property name.
                        return "@IsCountZero";
                    }
                    else
                    {
                        return "IsCountZero";
                    }
                }
                else return "IsCountZero";
            }
        }   

        /// <summary>
        /// Gets the part description.
        /// </summary>
        public static string PART_DESCRIPTION
        {
            // DB2 gets "", SqlClient stored procedures get "@PartDescription", and every other
            // case gets "PartDescription".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@PartDescription";
                    }
                    else
                    {
                        return "PartDescription";
                    }
                }
                else return "PartDescription";
            }
        }

        /// <summary>
        /// Gets the manufacturer List.
        /// </summary>
        public static string MANUFACTURER_LIST
        {
            // DB2 gets "", SqlClient stored procedures get "@ManufacturerCodeList", and all other
            // cases get "ManufacturerCodeList".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // The manufacturer list maps to "ManufacturerCodeList", not to
                        // "ManufacturerList".
                        return "@ManufacturerCodeList";
                    }
                    else
                    {
                        return "ManufacturerCodeList";
                    }
                }
                else return "ManufacturerCodeList";

            }
        }

        /// <summary>
        /// Gets the in stock status.
        /// </summary>
        public static string IN_STOCK_STATUS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // The in-stock filter has a name only for SqlClient stored procedures.
                        // Query mode, DB2 and any other provider all get "".
                        return "@InStockStatus";

                    }
                    else
                    {
                        // This is an empty name in query mode, not the bare "InStockStatus".
                        return "";
                    }
                }
                else return "";
            }
        }
        /// <summary>
        /// Gets the EmailId
        /// </summary>
        public static string EMAIL_ID
        {
            // Returns "EmailId" in every case except SqlClient stored procedures, where it is
            // "@EmailId".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "EmailId";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@EmailId";

                    }
                    else
                    {
                        return "EmailId";
                    }
                }
                else return "EmailId";
            }
        }
        /// <summary>
        /// Gets the UserId
        /// </summary>
        public static string USER_ID
        {
            // DataManager.SetData compares each output key with this value. A matching key is
            // bound as an Int32 InputOutput parameter carrying the caller's value, so under
            // SqlClient stored procedures the key must be exactly "@UserId".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "UserId";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@UserId";

                    }
                    else
                    {
                        return "UserId";
                    }
                }
                else return "UserId";
            }
        }
        /// <summary>
        /// Gets the Password
        /// </summary>
        public static string PASSWORD
        {
            // Returns "Password" in every case except SqlClient stored procedures, where it is
            // "@Password".
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "Password";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Password";

                    }
                    else
                    {
                        return "Password";
                    }
                }
                else return "Password";
            }
        }
        /// <summary>
        /// The role and menu fields follow the user-field rule: DB2 gets the bare name rather than
        /// "".
        /// </summary>
        public static string ROLE_ID
        {
            // Also matched by DataManager.SetData to type an output parameter as Int32. The key
            // has to equal "@RoleId" under SqlClient stored procedures and "RoleId" in every other
            // case.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "RoleId";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@RoleId";

                    }
                    else
                    {
                        return "RoleId";
                    }
                }
                else return "RoleId";
            }
        }

        public static string COMPANY_LIST
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "CompanyList";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@CompanyList";

                    }
                    else
                    {
                        return "CompanyList";
                    }
                }
                else return "CompanyList";
            }
        }

        public static string USER_COMPANY_LIST
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "UserCompanyList";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@UserCompanyList";

                    }
                    else
                    {
                        return "UserCompanyList";
                    }
                }
                else return "UserCompanyList";
            }
        }

        public static string IS_ACTIVE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "IsActive";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // IS_ACTIVE has a duplicate, ISACTIVE, that returns the same names. Keep
                        // both in step.
                        return "@IsActive";

                    }
                    else
                    {
                        return "IsActive";
                    }
                }
                else return "IsActive";
            }
        }
        public static string IS_VALID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "IsValid";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@IsValid";

                    }
                    else
                    {
                        return "IsValid";
                    }
                }
                else return "IsValid";
            }
        }
        public static string MODIFIED_BY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "ModifiedBy";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@ModifiedBy";

                    }
                    else
                    {
                        return "ModifiedBy";
                    }
                }
                else return "ModifiedBy";
            }
        }
        public static string ACCESS_TOKEN
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "AccessToken";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@AccessToken";

                    }
                    else
                    {
                        return "AccessToken";
                    }
                }
                else return "AccessToken";
            }
        }
        /// <summary>
        /// DB2 gets "" here, as it does for WHERE_CLAUSE and the paging names, so none of the
        /// ordering or paging inputs has a DB2 name.
        /// </summary>
        public static string ORDER_BY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // The stored-procedure parameter is "@strOrderBy", while query mode and
                        // other providers use "OrderBy". The two names differ by more than the "@"
                        // prefix, so they cannot be derived from each other.
                        return "@strOrderBy";
                    }
                    else
                    {
                        return "OrderBy";
                    }
                }
                else return "OrderBy";
            }
        }
        /// <summary>
        /// The stem "iPageIndex" shares nothing with the property name, so a lookup by "PageNumber"
        /// text would not find the parameter.
        /// </summary>
        public static string PAGE_NUMBER
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // The page index only exists for SqlClient stored procedures. Every other
                        // combination yields "".
                        return "@iPageIndex";
                    }
                    else
                    {
                        return "";
                    }
                }
                else return "";
            }
        }

        public static string PAGE_SIZE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // The page size follows the same rule as PAGE_NUMBER: a name only for
                        // SqlClient stored procedures, "" otherwise.
                        return "@iPageSize";
                    }
                    else
                    {
                        return "";
                    }
                }
                else return "";
            }
        }
        /// <summary>
        /// DB2 gets "" here, as it does for ORDER_BY, so neither clause name is available for DB2.
        /// </summary>
        public static string WHERE_CLAUSE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // The stored-procedure parameter is "@strWhereClause", while query mode
                        // and other providers use "Where", so the names do not share a stem.
                        return "@strWhereClause";
                    }
                    else
                    {
                        return "Where";
                    }
                }
                else return "Where";
            }
        }
        public static string ROLE_NAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "RoleName";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@RoleName";
                    }
                    else
                    {
                        return "RoleName";
                    }
                }
                else return "RoleName";
            }
        }
        public static string ROLE_DESC
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "RoleDesc";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@RoleDesc";
                    }
                    else
                    {
                        return "RoleDesc";
                    }
                }
                else return "RoleDesc";
            }
        }
        /// <summary>
        /// MENU_ID gives "MenuId", while ROLE_MENU_ID gives "RoleMenuMappingId", so the combined
        /// name is not MenuId with a prefix. SqlClient stored procedures add "@".
        /// </summary>
        public static string MENU_ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "MenuId";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@MenuId";
                    }
                    else
                    {
                        return "MenuId";
                    }
                }
                else return "MenuId";
            }
        }
        public static string ROLE_MENU_ID
        {
            // This is the third name DataManager.SetData checks to type an output parameter as
            // Int32, so the key must match "@RoleMenuMappingId" under SqlClient stored procedures.
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // The role menu identifier maps to "RoleMenuMappingId", not to "RoleMenuId".
                    return "RoleMenuMappingId";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@RoleMenuMappingId";
                    }
                    else
                    {
                        return "RoleMenuMappingId";
                    }
                }
                else return "RoleMenuMappingId";
            }
        }
        public static string IS_VIEW
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "IsView";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@IsView";
                    }
                    else
                    {
                        return "IsView";
                    }
                }
                else return "IsView";
            }
        }
        public static string CONFIG_KEY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // The configuration key keeps its "str" prefix in every mode. SqlClient stored
                    // procedures add "@" in front of it, giving "@strConfigurationKey".
                    return "strConfigurationKey";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@strConfigurationKey";
                    }
                    else
                    {
                        return "strConfigurationKey";
                    }
                }
                else return "strConfigurationKey";
            }
        }
        public static string CONFIG_VALUE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // As with CONFIG_KEY, the "str" prefix is part of the name for all providers.
                    return "strConfigurationValue";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@strConfigurationValue";
                    }
                    else
                    {
                        return "strConfigurationValue";
                    }
                }
                else return "strConfigurationValue";
            }
        }
        public static string EmailTemplateCode
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // The email template code maps to "strCode" for every provider, with
                    // "@strCode" for SqlClient stored procedures.
                    return "strCode";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@strCode";
                    }
                    else
                    {
                        return "strCode";
                    }
                }
                else return "strCode";
            }
        }
        public static string LINE_OF_BUSINESS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "LineOfBusiness";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@LineOfBusiness";
                    }
                    else
                    {
                        return "LineOfBusiness";
                    }
                }
                else return "LineOfBusiness";
            }
        }
        public static string FLEET_STATUS
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "FleetStatus";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@FleetStatus";
                    }
                    else
                    {
                        return "FleetStatus";
                    }
                }
                else return "FleetStatus";
            }
        }
        public static string EQUIP_OFFICE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // EQUIP_OFFICE maps to "EquipmentOffice". CURRENT_EQUIPMENT_OFFICE is a
                    // separate property that maps to "CurrEquipOffice" and returns "" for DB2.
                    return "EquipmentOffice";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@EquipmentOffice";
                    }
                    else
                    {
                        return "EquipmentOffice";
                    }
                }
                else return "EquipmentOffice";
            }
        }
        /// <summary>
        /// START_DATE and END_DATE give DB2 the bare names "StartDate" and "EndDate", unlike
        /// START_ROW and END_ROW, which give DB2 "".
        /// </summary>
        public static string START_DATE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "StartDate";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@StartDate";
                    }
                    else
                    {
                        return "StartDate";
                    }
                }
                else return "StartDate";
            }
        }
        public static string END_DATE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "EndDate";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@EndDate";
                    }
                    else
                    {
                        return "EndDate";
                    }
                }
                else return "EndDate";
            }
        }
        /// <summary>
        /// LANGUAGE_CODE and DATA_LANGUAGE_CODE are separate names, "LanguageCode" and
        /// "DataLanguageCode", each with "@" added for SqlClient stored procedures.
        /// </summary>
        public static string LANGUAGE_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "LanguageCode";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@LanguageCode";
                    }
                    else
                    {
                        return "LanguageCode";
                    }
                }
                else return "LanguageCode";
            }
        }
       
        public static string DATA_LANGUAGE_CODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "DataLanguageCode";
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@DataLanguageCode";
                    }
                    else
                    {
                        return "DataLanguageCode";
                    }
                }
                else return "DataLanguageCode";
            }
        }

        public static string EDITION
        {
            get
            {
                // From here on every field gives DB2 the same bare name as query mode.
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "Edition"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Edition";
                    }
                    else
                    {
                        return "Edition";
                    }
                }
                else return "Edition";
            }
        }

        public static string SCREEN
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "Screen"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Screen";
                    }
                    else
                    {
                        return "Screen";
                    }
                }
                else return "Screen";
            }
        }

        public static string PID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "Pid"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Pid";
                    }
                    else
                    {
                        return "Pid";
                    }
                }
                else return "Pid";
            }
        }

        /// <summary>
        /// SEARCH_STRING, SEARCH_TYPE and SEARCH_QUERY each give DB2 their bare name, unlike
        /// SEARCH_KEY and SEARCH_NO_KEY, which give DB2 "".
        /// </summary>
        public static string SEARCH_STRING
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "SearchString"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@SearchString";
                    }
                    else
                    {
                        return "SearchString";
                    }
                }
                else return "SearchString";
            }
        }

        public static string PICTURE_NAME
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "PictureName"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@PictureName";
                    }
                    else
                    {
                        return "PictureName";
                    }
                }
                else return "PictureName";
            }
        }

        public static string TIME_ZONE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "TimeZone"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@TimeZone";
                    }
                    else
                    {
                        return "TimeZone";
                    }
                }
                else return "TimeZone";
            }
        }

        public static string ID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "Id"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Id";
                    }
                    else
                    {
                        return "Id";
                    }
                }
                else return "Id";
            }
        }

        public static string DLCode
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "DLCode"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@DLCode";
                    }
                    else
                    {
                        return "DLCode";
                    }
                }
                else return "DLCode";
            }
        }

        public static string CALL_FROM
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // The lowercase leading "c" is part of the name in every mode, giving
                    // "callFrom" and "@callFrom".
                    return "callFrom"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@callFrom";
                    }
                    else
                    {
                        return "callFrom";
                    }
                }
                else return "callFrom";
            }
        }

        public static string SEARCH_TYPE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "SearchType"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@SearchType";
                    }
                    else
                    {
                        return "SearchType";
                    }
                }
                else return "SearchType";
            }
        }

        public static string SEARCH_QUERY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "SearchQuery"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@SearchQuery";
                    }
                    else
                    {
                        return "SearchQuery";
                    }
                }
                else return "SearchQuery";
            }
        }

        public static string RESET_TO_DEFAULT
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "ResetToDefault"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@ResetToDefault";
                    }
                    else
                    {
                        return "ResetToDefault";
                    }
                }
                else return "ResetToDefault";
            }
        }

        public static string PLATFORM
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "Platform"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Platform";
                    }
                    else
                    {
                        return "Platform";
                    }
                }
                else return "Platform";
            }
        }

        public static string GET_ACTIVE_LIST
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "GetActiveList"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@GetActiveList";
                    }
                    else
                    {
                        return "GetActiveList";
                    }
                }
                else return "GetActiveList";
            }
        }

        public static string PRODUCT
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "Product"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Product";
                    }
                    else
                    {
                        return "Product";
                    }
                }
                else return "Product";
            }
        }

        public static string ENVIRONMENT
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "Environment"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Environment";
                    }
                    else
                    {
                        return "Environment";
                    }
                }
                else return "Environment";
            }
        }

        /// <summary>
        /// COMPANY gives "Company", a stem separate from COMPANY_NAME's "CompanyName" and
        /// COMPANY_LIST's "CompanyList". Unlike COMPANY_NAME, it has a DB2 name.
        /// </summary>
        public static string COMPANY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "Company"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@Company";
                    }
                    else
                    {
                        return "Company";
                    }
                }
                else return "Company";
            }
        }

        public static string ENTERPRISEUNIT
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "EnterpriseUnit"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@EnterpriseUnit";
                    }
                    else
                    {
                        return "EnterpriseUnit";
                    }
                }
                else return "EnterpriseUnit";
            }
        }

        public static string KEYVALUEURL
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // The property is named KEYVALUEURL, but the parameter name is "KeyVaultURL".
                    return "KeyVaultURL"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@KeyVaultURL";
                    }
                    else
                    {
                        return "KeyVaultURL";
                    }
                }
                else return "KeyVaultURL";
            }
        }

        public static string ClIENTID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // The property name is spelled with a lowercase "l", but the parameter name is
                    // "ClientID".
                    return "ClientID"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@ClientID";
                    }
                    else
                    {
                        return "ClientID";
                    }
                }
                else return "ClientID";
            }
        }

        public static string ClIENTSECRET
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    // The property name is spelled with a lowercase "l", but the parameter name is
                    // "ClientSecret".
                    return "ClientSecret"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@ClientSecret";
                    }
                    else
                    {
                        return "ClientSecret";
                    }
                }
                else return "ClientSecret";
            }
        }

        /// <summary>
        /// The stem ends in a capital "D", "TenantID", while USER_ID ends in "UserId", so the two
        /// suffixes are not spelled alike.
        /// </summary>
        public static string TENANTID
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "TenantID"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@TenantID";
                    }
                    else
                    {
                        return "TenantID";
                    }
                }
                else return "TenantID";
            }
        }

        public static string CREATEDBY
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "CreatedBy"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@CreatedBy";
                    }
                    else
                    {
                        return "CreatedBy";
                    }
                }
                else return "CreatedBy";
            }
        }

        public static string ISACTIVE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "IsActive"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        // ISACTIVE returns exactly the same names as IS_ACTIVE. Editing one
                        // without the other lets callers of the two properties drift apart.
                        return "@IsActive";
                    }
                    else
                    {
                        return "IsActive";
                    }
                }
                else return "IsActive";
            }
        }

        /// <summary>
        /// TENANTCODE gives "TenantCode", separate from TENANTID's "TenantID". SqlClient stored
        /// procedures add "@" to it.
        /// </summary>
        public static string TENANTCODE
        {
            get
            {
                if (dataprovider.Trim().ToLower() == ibmdb2)
                {
                    return "TenantCode"; 
                }
                else if (dataprovider.Trim().ToLower() == sqlclient)
                {
                    if (!IsQuery)
                    {
                        return "@TenantCode";
                    }
                    else
                    {
                        return "TenantCode";
                    }
                }
                else return "TenantCode";
            }
        }
    }
}
