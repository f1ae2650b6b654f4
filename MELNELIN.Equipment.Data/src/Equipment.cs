/*
 * Reads equipment, unit, model and lookup data for a list of companies and returns each result as
 * a DataSet. Most public methods follow the same path. They create the shared DataManager on first
 * use and rebuild the parameters dictionary. They then run one query per company, changing only
 * the company value each time, and merge every later result into the DataSet returned first. When
 * the IsDBObjectTypeQuery app setting is true, many of them first pass the query constant and the
 * current parameters through AddConditionsToQuery. The auto-suggest methods instead send all
 * companies as one comma-joined value in a single query, and the column-order lookup reads from
 * the eInfraWrite database rather than eSales.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using MELNELIN.eSales.Data.Entities;
using MELNELIN.eInfra.DiagnosticsSetup;
using System.Runtime.Caching;
using System.Configuration;
using MELNELIN.User.Business;
using InspectionDataManager = MELNELIN.eInspection.Data.Entities.DataManager;

namespace MELNELIN.Equipment.Data
{
    public partial class Equipment
    {
        private InspectionDataManager InspectionDataManager = null;
        /// <summary>
        /// Created by whichever query method runs first on this instance and then reused for every
        /// later query made through the same object.
        /// </summary>
        private DataManager DataManager = null;
        /// <summary>
        /// A shared field rather than a local. Each query method replaces it with a new dictionary
        /// at its start, so it only ever holds the parameters of the latest call. Within a call,
        /// only the company entry changes between the per-company queries.
        /// </summary>
        private Dictionary<string, object> parameters = null;
        /// <summary>
        /// Assigned in the constructor from the application configuration. The product category,
        /// model and search queries pass it unchanged as the DISPLAY_IF_AVAIL parameter.
        /// </summary>
        private string displayifzero = string.Empty;
        /// <summary>
        /// Filled in the constructor. The query methods below read the IsDBObjectTypeQuery setting
        /// through ConfigurationManager.AppSettings directly, not through this field.
        /// </summary>
        private NameValueCollection appsettings = null;
        /// <summary>
        /// DisplayIfCountZero is read once here, so each instance keeps the value it got at
        /// construction for all of its later queries.
        /// </summary>
        public Equipment(){
            appsettings = System.Configuration.ConfigurationManager.AppSettings;
            MELNELIN.User.Business.ApplicationConfigManager ApplicationConfigManager = new MELNELIN.User.Business.ApplicationConfigManager();
            displayifzero = ApplicationConfigManager.GetApplicationConfig().DisplayIfCountZero;    
        }
        /// <summary>
        /// Method call to fetch Product category list from SQL.
        /// </summary>
        /// <param name="pageindex">Page index</param>
        /// <param name="pagesize">Page size</param>
        /// <returns>List of Product categories</returns>
        public DataSet GetProductCategories(int pageindex,int pagesize, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList)
        {
            // Runs the paged product category query for each company with the same language,
            // default-category, paging and display parameters. Results are combined with
            // DataSet.Merge, so all tables of each later result are merged, not only the first.
            TraceUtils.TraceMethodEntry("GetProductCategories_EquipmentData");
            // The page index and size are logged under the labels startrow and endrow. A null
            // company list makes string.Join throw here, before the try block, so that error is
            // not traced by the catch below.
            TraceUtils.TraceInformation("Parameters - startrow:" + pageindex + Environment.NewLine + "endrow:" + pagesize + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet unitlistgetResponse = null;
           
            try
            {
                // Lazy creation means the first method called on an instance pays for building the
                // DataManager; every later call reuses it.
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_PRODUCT_CATEGORIES_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                // Example: with showProdCat false, the default category parameter is an empty
                // string whatever defProdCatList holds. With showProdCat true, it carries
                // defProdCatList exactly as given.
                parameters.Add(ExtendDBParameters.DEF_PRODUCT_CATEGORY, showProdCat ? defProdCatList : string.Empty);
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pageindex);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, pagesize);

                parameters.Add(ExtendDBParameters.DISPLAY_IF_AVAIL, displayifzero);

                // Example: for companies A and B, the first pass adds the company parameter with A
                // and runs the query. The second pass overwrites "@CompanyName" with B, runs the
                // same query again and merges B's result into A's. An empty list runs no query at
                // all.
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // The DataSet from the first company becomes the response object itself, and
                    // later companies are merged into it, so the caller gets the first GetData
                    // result, extended.
                    if (unitlistgetResponse == null)
                        unitlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                        unitlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                }
               
               
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                // The message is traced and the original exception rethrown with its stack intact.
                // The exit trace below is not written on this path.
                throw;
            }
            TraceUtils.TraceMethodExit("GetProductCategories_EquipmentData");
            // Null when the company list is empty, since the loop never assigns the response.
            return unitlistgetResponse;

        }

        /// <summary>
        /// Method call to fetch Models by product category from SQL.
        /// </summary>
        /// <param name="productcategory">Product category</param>
        /// <param name="pageindex">Page index</param>
        /// <param name="pagesize">Page size</param>
        /// <returns>List of Models</returns>
        public DataSet GetModelsByProductCategory(string productcategory, int pageindex,
            int pagesize,List<string> companylist, string dataLanguageCode)
        {
            // Filters models by one product category with the same paging and display parameters
            // as the category list. The company loop and the optional query conditions follow the
            // same pattern used across this class.
            TraceUtils.TraceMethodEntry("GetModelsByProductCategory_EquipmentData");
            TraceUtils.TraceInformation("Parameters - startrow:" + pageindex + Environment.NewLine + "endrow:" + pagesize + Environment.NewLine + "productcategory:" + productcategory + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_MODELS_BY_PRODUCTCATEGORIES_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                // The category is sent exactly as passed; this method applies no default-category
                // switch like the one in GetProductCategories.
                parameters.Add(ExtendDBParameters.PRODUCT_CATEGORY, productcategory);
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pageindex);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, pagesize);
                parameters.Add(ExtendDBParameters.DISPLAY_IF_AVAIL, displayifzero);                

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // Convert.ToBoolean returns false for a missing setting, so without the key
                    // the constant query text is used unchanged. A value other than true or false
                    // (case and surrounding spaces ignored) throws a FormatException inside the
                    // try, which is traced and rethrown.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                    {
                        // The conditions are built from the ExtendDBProperties constant on each
                        // pass, so every company gets its own conditions.
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_MODELS_BY_PRODUCTCATEGORIES_ML, parameters, false, false);
                    }


                    // DataSet.Merge is used here, so every table in each company's result is
                    // merged into the first company's DataSet.
                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                        equipmentlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                }
              
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetModelsByProductCategory_EquipmentData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch unit numbers from SQL.
        /// </summary>
        /// <param name="modelcode">Model Code</param>
        /// <param name="manufacturer">Manufacturer</param>
        /// <returns>List of Unit numbers</returns>
        public DataSet GetUnitNumbersByModelCode(string modelcode, string manufacturer, List<string> companylist)
        {
            // Looks up units for one model code and manufacturer per company. The manufacturer
            // value is sent to the query but is not written to the trace.
            TraceUtils.TraceMethodEntry("GetUnitNumbersByModelCode_EquipmentData");
            TraceUtils.TraceInformation("Parameters - modelcode:" + modelcode + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_UNITS_BY_MODEL;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.MODEL_CODE, modelcode);
                // Model code and manufacturer are both fixed for the whole call; only the company
                // parameter varies between the per-company queries.
                parameters.Add(ExtendDBParameters.MANUFACTURER, manufacturer);
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // When the flag is false, dataBaseQuery keeps the plain constant set before
                    // the loop for every company.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_UNITS_BY_MODEL, parameters, false, false);

                    // All tables of each later result are merged, through DataSet.Merge.
                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                        equipmentlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                }
             
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetUnitNumbersByModelCode_EquipmentData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch all unit numbers from SQL.
        /// </summary>
        /// <param name="companylist">Company List</param>
        /// <returns>List of Unit numbers</returns>
        public DataSet GetAllUnitNumbers(List<string> companylist)
        {
            // Sends only the company parameter. This method never passes the query through
            // AddConditionsToQuery, whatever IsDBObjectTypeQuery holds.
            TraceUtils.TraceMethodEntry("GetAllUnitNumbers_EquipmentData");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_ALL_UNITNUMBERS;

                // The dictionary starts empty, so after the first pass it holds exactly one entry,
                // the company.
                parameters = new Dictionary<string, object>();

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                        equipmentlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                }
             
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetAllUnitNumbers_EquipmentData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch equipment details from SQL.
        /// </summary>
        /// <param name="unitnumber">Unit number</param>
        /// <returns>Equipment details</returns>
        public DataSet GetEquipmentDetails(string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            // Fetches the details of one unit for each company. Unlike the list lookups above, it
            // merges only the first table of each later result into the first table of the
            // response.
            TraceUtils.TraceMethodEntry("GetEquipmentDetails_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_EQUIPMENTS_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                // The same unit number is queried in every company, so one unit can yield a row
                // from each company that has it.
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitnumber);

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // Conditions are rebuilt from the constant on every pass, so each company's
                    // query text reflects its own company value.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                    {
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_EQUIPMENTS_ML, parameters, false, false);
                    }

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                    {
                        // DataTable.Merge with preserveChanges true adds the later company's rows
                        // to the first table. Where the table has a primary key and a row matches,
                        // the existing row's current values are kept. Any further tables in the
                        // later result are not merged.
                        equipmentlistgetResponse.Tables[0].Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales).Tables[0], true);
                    }

                }
             
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentDetails_EquipmentData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch equipment details from SQL.
        /// </summary>
        /// <param name="companylist">Company List</param>
        /// <returns>Equipment details by advanced search</returns>
        public DataSet GetEquipmentDetails(List<string> companylist, int pageindex,int pagesize, string productcategorycode,
            string manufacturercodelist, string lineofbusinesslist, string modelcodelist, string fleetstatuslist, 
            string equipofficelist, string searchkey, string physicalstatuslist, string equipmentstatuslist,
            string equipmenttypelist, string usedequipmentlist,string rentalcategorieslist, string dataLanguageCode, string searchNokey)    
        {
            // Advanced search over equipment: language, paging, display flag and a set of filter
            // values are sent to one fixed query for every company. Only the first table of each
            // later result is merged.
            TraceUtils.TraceMethodEntry("GetEquipmentDetails_EquipmentData");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                   // This query is never passed through AddConditionsToQuery here, so the same
                   // text runs for every company regardless of the IsDBObjectTypeQuery setting.
                   string dataBaseQuery = ExtendDBProperties.GET_EQUIPMENT_BY_ADVANCED_SEARCH_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                // Both the search key and the no-key search value are sent exactly as the caller
                // passes them; the method neither checks nor combines them.
                parameters.Add(ExtendDBParameters.SEARCH_NO_KEY, searchNokey);
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pageindex);
                parameters.Add(ExtendDBParameters.DISPLAY_IF_AVAIL, displayifzero);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, pagesize);
                parameters.Add(ExtendDBParameters.PRODUCT_CATEGORY, productcategorycode);
                // Each filter is one string chosen by the caller and forwarded unchanged; this
                // method neither splits, trims nor validates any of them.
                parameters.Add(ExtendDBParameters.MANUFACTURER_LIST, manufacturercodelist);
                parameters.Add(ExtendDBParameters.LINE_OF_BUSINESS, lineofbusinesslist);
                parameters.Add(ExtendDBParameters.MODEL_CODE, modelcodelist);
                parameters.Add(ExtendDBParameters.FLEET_STATUS, fleetstatuslist);
                parameters.Add(ExtendDBParameters.EQUIP_OFFICE, equipofficelist);
                parameters.Add(ExtendDBParameters.SEARCH_KEY, searchkey);
                parameters.Add(ExtendDBParameters.PHYSICAL_STATUS, physicalstatuslist);
                parameters.Add(ExtendDBParameters.EQUIPMENT_STATUS, equipmentstatuslist);
                parameters.Add(ExtendDBParameters.EQUIPMENT_TYPE, equipmenttypelist);
                parameters.Add(ExtendDBParameters.USED_EQUIPMENT, usedequipmentlist);
                parameters.Add(ExtendDBParameters.RENTAL_CATEGORIES, rentalcategorieslist);

                

                
                // The same page index and size go to every company's query, and the merge does not
                // re-page. The combined first table therefore holds whatever each company's query
                // returned for that page.
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                    {
                        // Rows from later companies are merged into the first table with
                        // preserveChanges true; other tables in the later result are dropped.
                        equipmentlistgetResponse.Tables[0].Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales).Tables[0], true);
                    }
                }

            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentDetails_EquipmentData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch unit details from SQL.
        /// </summary>
        /// <param name="companylist">Company List</param>
        /// <returns>Unit details by advanced search</returns>
        public DataSet GetUnitDetails(List<string> companylist, int pageindex, int pagesize, string orderby, string productcategorycode,
            string manufacturercodelist, string lineofbusinesslist, string modelcodelist, string fleetstatuslist,
            string equipofficelist, string searchkey, string physicalstatuslist, string equipmentstatuslist,
            string equipmenttypelist, string usedequipmentlist, string rentalcategorieslist, string dataLanguageCode, string searchNokey)      
        {
            // Advanced search over units with the same filters as the equipment search plus an
            // order-by value. It runs one fixed query per company and merges only the first table
            // of each later result.
            TraceUtils.TraceMethodEntry("GetUnitDetails_EquipmentData");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_UNITS_BY_ADVANCED_SEARCH_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                parameters.Add(ExtendDBParameters.SEARCH_NO_KEY, searchNokey);
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pageindex);
                parameters.Add(ExtendDBParameters.DISPLAY_IF_AVAIL, displayifzero);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, pagesize);
                // The order-by value is passed straight to the query. Sorting therefore happens
                // within each company's result, and the merge below does not re-sort the combined
                // rows.
                parameters.Add(ExtendDBParameters.ORDER_BY, orderby);
                parameters.Add(ExtendDBParameters.PRODUCT_CATEGORY, productcategorycode);
                parameters.Add(ExtendDBParameters.MANUFACTURER_LIST, manufacturercodelist);
                parameters.Add(ExtendDBParameters.LINE_OF_BUSINESS, lineofbusinesslist);
                parameters.Add(ExtendDBParameters.MODEL_CODE, modelcodelist);
                parameters.Add(ExtendDBParameters.FLEET_STATUS, fleetstatuslist);
                parameters.Add(ExtendDBParameters.EQUIP_OFFICE, equipofficelist);
                parameters.Add(ExtendDBParameters.SEARCH_KEY, searchkey);
                parameters.Add(ExtendDBParameters.PHYSICAL_STATUS, physicalstatuslist);
                parameters.Add(ExtendDBParameters.EQUIPMENT_STATUS, equipmentstatuslist);
                parameters.Add(ExtendDBParameters.EQUIPMENT_TYPE, equipmenttypelist);
                parameters.Add(ExtendDBParameters.USED_EQUIPMENT, usedequipmentlist);
                parameters.Add(ExtendDBParameters.RENTAL_CATEGORIES, rentalcategorieslist);



                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // The first company's DataSet is returned. Later companies contribute only
                    // rows of their first table, merged with preserveChanges true.
                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                    {
                        equipmentlistgetResponse.Tables[0].Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales).Tables[0], true);
                    }
                }

            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentDetails_EquipmentData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch equipment configuration from SQL.
        /// </summary>
        /// <param name="configurationcode">Configuration code</param>
        /// <returns>Equipment configuration details</returns>
        public DataSet GetEquipmentConfigurationDetails(string configurationcode, List<string> companylist, string dataLanguageCode)
        {
            // Fetches the configuration for one configuration code in each company, with
            // conditions optionally added per company. It keeps only the first table of each later
            // result.
            TraceUtils.TraceMethodEntry("GetEquipmentConfigurationDetails_EquipmentData");
            TraceUtils.TraceInformation("Parameters - configurationcode:" + configurationcode + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_EQUIPMENT_CONFIGURATION_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                // One configuration code is used for every company in the list.
                parameters.Add(ExtendDBParameters.CONFIGURATION_CODE, configurationcode);
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                    {
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_EQUIPMENT_CONFIGURATION_ML, parameters, false, false);
                    }

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                    {                        
                        // Later companies add rows to the first table only, with preserveChanges
                        // true keeping current values of any row matched by primary key.
                        equipmentlistgetResponse.Tables[0].Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales).Tables[0], true);
                    }
                }
             
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentConfigurationDetails_EquipmentData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch equipment meter readings from SQL.
        /// </summary>
        /// <param name="unitnumber">Unit number</param>
        /// <returns>Equipment meter readings</returns>
        public DataSet GetEquipmentMeterReadings(string unitnumber, List<string> companylist)
        {
            // Reads meter readings for one unit from each company. This query takes no language
            // code.
            TraceUtils.TraceMethodEntry("GetEquipmentMeterReadings_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_METER_READINGS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitnumber);

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // Each pass rebuilds the conditions from the GET_METER_READINGS constant, so a
                    // previous company's conditions never carry into the next one.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_METER_READINGS, parameters, false, false);

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                    {
                        // Only the first table of each later company's result is merged.
                        equipmentlistgetResponse.Tables[0].Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales).Tables[0], true);
                    }
                }
                
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentMeterReadings_EquipmentData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch equipment pricing from SQL.
        /// </summary>
        /// <param name="unitnumber">Unit number</param>
        /// <returns>Equipment pricing</returns>
        public DataSet GetEquipmentPricing(string unitnumber, List<string> companylist)
        {
            // Reads pricing for one unit from each company without a language code. It follows the
            // same per-company query, optional conditions and first-table merge as the meter
            // readings.
            TraceUtils.TraceMethodEntry("GetEquipmentPricing_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_EQUIPMENT_PRICING;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitnumber);

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // With the flag false, the plain constant text is used for every company.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_EQUIPMENT_PRICING, parameters, false, false);

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                    {
                        // Rows merge into the first table with preserveChanges true; other tables
                        // in the later result are ignored.
                        equipmentlistgetResponse.Tables[0].Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales).Tables[0], true);
                    }
                }
               
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentPricing_EquipmentData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch sales orders linked to a unit from SQL.
        /// </summary>
        /// <param name="unitnumber">Unit number</param>
        /// <returns>Linked sales orders</returns>
        public DataSet GetSalesOrderLinkedToUnit(string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            // Reads the sales orders linked to one unit in each company, with a language code. It
            // merges the first table of each later result into the first company's result.
            TraceUtils.TraceMethodEntry("GetSalesOrderLinkedToUnit_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_LINKED_SALES_ORDER_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitnumber);

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // Conditions are built from the current parameters, so they include the
                    // language code, unit number and the company of this pass.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_LINKED_SALES_ORDER_ML, parameters, false, false);

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                    {
                        equipmentlistgetResponse.Tables[0].Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales).Tables[0], true);
                    }
                }
               
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetSalesOrderLinkedToUnit_EquipmentData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to Search model header from SQL.
        /// </summary>
        /// <param name="searchkey">Searched key</param>
        /// <returns>Model headers</returns>
        public DataSet SearchModelHeaders(string searchkey, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList)
        {
            // Searches model headers by key for each company. It then stores the latest result in
            // the shared process-wide MemoryCache under fixed keys, so each call replaces whatever
            // an earlier search stored there.
            TraceUtils.TraceMethodEntry("SearchModelHeaders_EquipmentData");
            TraceUtils.TraceInformation("Parameters - searchkey:" + searchkey + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_MODELCODE_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                // Example: showProdCat true with defProdCatList sends that list as the default
                // category value; showProdCat false sends an empty string.
                parameters.Add(ExtendDBParameters.DEF_PRODUCT_CATEGORY, showProdCat ? defProdCatList : string.Empty);
                // The search key is sent as the model code parameter.
                parameters.Add(ExtendDBParameters.MODEL_CODE, searchkey);
                // The query runs once per company and the results are merged into one DataSet.
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                        equipmentlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                }
                // MemoryCache.Default is one cache shared by all instances in the process, so
                // every Equipment object reads and writes the same entries.
                ObjectCache cache = MemoryCache.Default;
                // With an empty company list, the loop above runs nothing. The query then runs
                // once here with no company parameter, so the method still returns and caches a
                // result.
                if (companylist.Count == 0)
                    equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                // The indexer stores the entry with no expiration. Because the cache is written
                // only after the queries succeed, a failing query leaves the previously stored
                // suggestions in place.
                cache["Suggestions"] = equipmentlistgetResponse;
                // Local time from DateTime.Now, recording when the suggestions above were stored.
                cache["TimeOfStoring"] = DateTime.Now;
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SearchModelHeaders_CustomerData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch equipment texts from SQL.
        /// </summary>
        /// <param name="unitnumber">Unit number</param>
        /// <returns>Equipment text</returns>
        public DataSet GetEquipmentText(string unitnumber, List<string> companylist)
        {
            // Reads the text entries of one unit for each company, with the "@Text" flag set to
            // "TRUE". Only the first table of each later result is merged.
            TraceUtils.TraceMethodEntry("GetEquipmentText_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_EQUIPMENT_TEXT;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitnumber);
                // The flag is sent as the literal string "TRUE", not a boolean;
                // GetEquipmentOptionText sends "FALSE" under the same key.
                parameters.Add("@Text", "TRUE");
                

              foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // AddConditionsToQuery sees the "@Text" entry too, since it receives the whole
                    // dictionary.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_EQUIPMENT_TEXT, parameters, false, false);

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                    {
                        // Later companies add rows only to the first table, with preserveChanges
                        // true.
                        equipmentlistgetResponse.Tables[0].Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales).Tables[0], true);
                    }
                }
               
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentText_EquipmentData");
            return equipmentlistgetResponse;
        }

        public DataSet GetEquipmentOptionText(string unitnumber, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentOptionText_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_EQUIPMENT_OPTIONTEXT;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitnumber);
                // The string "FALSE" here is the only parameter value that differs from the text
                // query apart from the query constant itself.
                parameters.Add("@Text", "FALSE");

                 foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_EQUIPMENT_OPTIONTEXT, parameters, false, false);

                    if (equipmentlistgetResponse == null) 
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                    {
                        // DataSet.Merge combines all tables, where GetEquipmentText merges only
                        // the first.
                        equipmentlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                    }
                }
                 
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentOptionText_EquipmentData");
            return equipmentlistgetResponse;
        }
       
        /// <summary>
        /// Method call to fetch Rental details from SQL.
        /// </summary>
        /// <param name="unitnumber">Unit number</param>
        /// <returns>Equipment Rental details</returns>
        public DataSet GetRentalDetails(string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            // Reads rental details for one unit per company using the unit details query. All
            // tables of each later result are merged through DataSet.Merge.
            TraceUtils.TraceMethodEntry("GetRentalDetails_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_UNIT_DETAILS_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitnumber);

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // Conditions are rebuilt from GET_UNIT_DETAILS_ML on each pass with the
                    // current company.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_UNIT_DETAILS_ML, parameters, false, false);

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                        equipmentlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                }
               
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalDetails_EquipmentData");
            return equipmentlistgetResponse;
        }
        
        /// <summary>
        /// Method call to fetch manufacturers from SQL.
        /// </summary>
        /// <returns>Manufacturers</returns>
        public DataSet GetManufacturers(List<string> companylist, string dataLanguageCode)
        {
            // Lists manufacturers per company in the given language, with optional conditions per
            // company and a full DataSet merge.
            TraceUtils.TraceMethodEntry("GetManufacturers_EquipmentData");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_MANUFACTURERS_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
              
                // Example: for a list of one company, the query runs once and its DataSet is
                // returned unmerged.
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"])){
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_MANUFACTURERS_ML, parameters, false, false);
                    }

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                        equipmentlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                 }
              
               
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetManufacturers_EquipmentData");
            return equipmentlistgetResponse;
        }
        /// <summary>
        /// Method call to fetch line of business from SQL.
        /// </summary>
        /// <returns>Line of business</returns>
        public DataSet GetLineOfBusiness(List<string> companylist, string dataLanguageCode)
        {
            // Lists lines of business per company in the given language, following the same loop
            // and full merge as GetManufacturers.
            TraceUtils.TraceMethodEntry("GetLineOfBusines_EquipmentData");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_LINE_OF_BUSINESS_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // When the flag is true, conditions are built from the language code and the
                    // current company, the only two parameters here.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_LINE_OF_BUSINESS_ML, parameters, false, false);

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                        equipmentlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                }
                
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetLineOfBusines_EquipmentData");
            return equipmentlistgetResponse;
        }
        /// <summary>
        /// Method call to fetch equipment offices from SQL.
        /// </summary>
        /// <returns>Equipment offices</returns>
        public DataSet GetEquipmentOffices(List<string> companylist)
        {
            // Lists equipment offices per company. No language code is sent, so the company is the
            // only parameter.
            TraceUtils.TraceMethodEntry("GetEquipmentOffice_EquipmentData");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_EQUIP_OFFICE;
                // Starts empty; the loop adds the company on its first pass and overwrites it
                // afterwards.
                parameters = new Dictionary<string, object>();

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_EQUIP_OFFICE, parameters, false, false);

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                        equipmentlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                }
               
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentOffice_EquipmentData");
            return equipmentlistgetResponse;
        }
        /// <summary>
        /// Method call to fetch equipment models from SQL.
        /// </summary>
        /// <returns>Equipment models</returns>
        public DataSet GetModels(List<string> companylist, string dataLanguageCode)
        {
            // Lists models per company in the given language, together with the display value read
            // in the constructor. All tables of each later result are merged.
            TraceUtils.TraceMethodEntry("GetModels_EquipmentData");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_MODELS_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                // The same displayifzero value is sent for every company and every call made on
                // this instance.
                parameters.Add(ExtendDBParameters.DISPLAY_IF_AVAIL, displayifzero);

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_MODELS_ML, parameters, false, false);

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                        equipmentlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                }
               
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetModels");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch Rental Category from SQL.
        /// </summary>
        /// <returns>Equipment Rental Category</returns>
        public DataSet GetRentalCategory(List<string> companylist, string dataLanguageCode)
        {
            // Lists rental categories per company in the given language, with optional conditions
            // and a full DataSet merge.
            TraceUtils.TraceMethodEntry("GetRentalCategory_EquipmentData");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_RENTALCATEGORY_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // When the flag is false, the GET_RENTALCATEGORY_ML constant runs unchanged
                    // for every company.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_RENTALCATEGORY_ML, parameters, false, false);

                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
                    else
                        equipmentlistgetResponse.Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales));
                }
               
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetModels");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call to fetch Unit Grid Column display order and Col width.
        /// </summary>
        /// <param name="companylist">Companies from App settings</param>
        /// <param name="userid">Login UserID</param>
        /// <returns>Column Order and Col width</returns>
        public DataSet GetunitGridColumnOrder(List<string> companylist, int userid)
        {
            // Reads one user's column order and widths for the unit grid in each company, querying
            // the eInfraWrite database rather than eSales. Only the first table of each later
            // result is merged.
            TraceUtils.TraceMethodEntry("GetunitGridColumnOrder_EquipmentData");
            TraceUtils.TraceInformation("Parameters - userid:" + userid + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet equipmentlistgetResponse = null;

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.UNIT_GRID_COLUMN_ORDER;
                parameters = new Dictionary<string, object>();
                // The user id is sent as an int, as given, for every company.
                parameters.Add(ExtendDBParameters.USER_ID, userid);

                foreach (string company in companylist){
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"])) {
                        dataBaseQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.UNIT_GRID_COLUMN_ORDER, parameters, false, false);
                    }

                    // Both the first query and the later ones target eInfraWrite; changing one
                    // without the other would merge rows from different databases.
                    if (equipmentlistgetResponse == null)
                        equipmentlistgetResponse = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eInfraWrite);
                    else
                    {                        
                        equipmentlistgetResponse.Tables[0].Merge(DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eInfraWrite).Tables[0],true);
                    }
                }               

            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentPricing_EquipmentData");
            return equipmentlistgetResponse;
        }

        /// <summary>
        /// Method call autosuggest Unit No from DB.
        /// </summary>
        /// <param name="unitno">unitno</param>
        /// <param name="company">company</param>
        /// <returns>Return autosuggest matched Unit No</returns>
        public DataSet GetAutoSuggestUnitNumbers(string unitno, List<string> company)
        {
            // Returns unit numbers matching a partial value in one query. The whole company list
            // is joined into a single comma-separated parameter instead of one query per company.
            TraceUtils.TraceMethodEntry("GetAutoSuggestUnitNumbers_EquipmentData");
            TraceUtils.TraceInformation("Parameters - Unit No:" + unitno);
            TraceUtils.TraceInformation("Parameters - Company:" + string.Join(",", company));
            // This empty DataSet is replaced by the query result on success. On failure the
            // exception is rethrown, so the caller never receives this empty instance.
            DataSet response = new DataSet();

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_AUTOSUGGEST_UNITNUMBERS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                // Example: companies A and B are sent as "A,B". An empty list sends an empty
                // string; a null list has already thrown at the trace above.
                parameters.Add(ExtendDBParameters.COMPANY_NAME, string.Join(",", company));
                response = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetAutoSuggestUnitNumbers_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call autosuggest Manufacturer from DB.
        /// </summary>
        /// <param name="manufacturer">manufacturer</param>
        /// <param name="company">company</param>
        /// <returns>Return autosuggest matched Manufacturer</returns>
        public DataSet GetAutoSuggestManufacturer(string manufacturer, List<string> company, string dataLanguageCode, bool showProdCat, string defProdCatList)
        {
            // Returns manufacturers matching a partial value in a single query over all companies,
            // in the given language and with the optional default product category list.
            TraceUtils.TraceMethodEntry("GetAutoSuggestManufacturer_EquipmentData");
            TraceUtils.TraceInformation("Parameters - Manufacturer:" + manufacturer);
            TraceUtils.TraceInformation("Parameters - Company:" + string.Join(",", company));
            DataSet response = new DataSet();

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_AUTOSUGGEST_MANNUFACTURER_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                // showProdCat decides whether defProdCatList is sent at all; when it is false, an
                // empty string goes instead.
                parameters.Add(ExtendDBParameters.DEF_PRODUCT_CATEGORY, showProdCat ? defProdCatList : string.Empty);
                parameters.Add(ExtendDBParameters.MANUFACTURER, manufacturer);
                // All companies go in one comma-joined value, so the query runs once however many
                // companies are listed.
                parameters.Add(ExtendDBParameters.COMPANY_NAME, string.Join(",", company));
                response = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetAutoSuggestManufacturer_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call autosuggest Product Category from DB.
        /// </summary>
        /// <param name="productcategory">productcategory</param>
        /// <param name="company">company</param>
        /// <returns>Return autosuggest matched Product Category</returns>
        public DataSet GetAutoSuggestProductCategory(string productcategory, List<string> company, string dataLanguageCode, bool showProdCat, string defProdCatList)
        {
            // Returns product categories matching a partial value in a single query over the
            // comma-joined companies, in the given language and with the optional default category
            // list.
            TraceUtils.TraceMethodEntry("GetAutoSuggestProductCategory_EquipmentData");
            TraceUtils.TraceInformation("Parameters - Product Category:" + productcategory);
            TraceUtils.TraceInformation("Parameters - Company:" + string.Join(",", company));
            DataSet response = new DataSet();

            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dataBaseQuery = ExtendDBProperties.GET_AUTOSUGGEST_PRODUCTCATEGORY_ML;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.DATA_LANGUAGE_CODE, dataLanguageCode);
                // With showProdCat true and a non-empty defProdCatList, that list is sent
                // alongside the typed category; otherwise an empty string is sent.
                parameters.Add(ExtendDBParameters.DEF_PRODUCT_CATEGORY, showProdCat ? defProdCatList : string.Empty);
                parameters.Add(ExtendDBParameters.PRODUCT_CATEGORY, productcategory);
                // Joined with commas and sent as one value, as in the other auto-suggest methods.
                parameters.Add(ExtendDBParameters.COMPANY_NAME, string.Join(",", company));
                response = DataManager.GetData(dataBaseQuery, parameters, DataBaseType.eSales);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetAutoSuggestProductCategory_EquipmentData");
            return response;
        }
    }
}
