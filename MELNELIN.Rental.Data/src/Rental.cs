/*
 * Reads rental data from the ExtendDB database for one or more companies and returns each result
 * as a single DataSet. Every public method follows the same path: it traces entry, creates the
 * DataManager if it is missing, builds a new parameter dictionary and then runs one query per
 * company name, changing only the company parameter between runs. The first company's DataSet
 * becomes the result and each later one is merged into it, so an empty company list returns null.
 * Six methods can rebuild the query text for each company through AddConditionsToQuery when the
 * IsDBObjectTypeQuery app setting is true. Any exception is traced and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELNELIN.eInfra.DiagnosticsSetup;
using System.Data;
using System.Configuration;
using MELNELIN.eSales.Data.Entities;

namespace MELNELIN.Rental.Data
{
    public class Rental
    {
        /// <summary>
        /// Created on first use by whichever method runs first, then reused by later calls on the
        /// same instance. The field has the same name as its type: in new DataManager() the name
        /// resolves to the type, and everywhere else it refers to this field.
        /// </summary>
        private DataManager DataManager = null;

        /// <summary>
        /// Replaced with a new dictionary at the start of each method, so keys from one call never
        /// reach the next. Within a call, the same dictionary is changed in place as the company
        /// name changes.
        /// </summary>
        private Dictionary<string, object> parameters = null;

        /// <summary>
        /// GetSuggestionsForUnit
        /// </summary>
        /// <param name="companylist">companylist</param>
        /// <returns>GetSuggestionsForUnit</returns>
        public DataSet GetSuggestionsForUnit(List<string> companylist)
        {
            // Entry and exit traces use the method name plus a _RentalData suffix, so the two
            // lines of one call can be paired in the trace output.
            TraceUtils.TraceMethodEntry("GetSuggestionsForUnit_RentalData");
            // String.Join runs before the try block, so a null companylist throws
            // ArgumentNullException here and that error is not traced.
            TraceUtils.TraceInformation("Parameters - companylist:"+ String.Join(",", companylist));
            // Stays null when companylist is empty, because the loop then never runs, and the
            // caller receives that null.
            DataSet getSuggestionsForUnitResult = null;

            try
            {
                // The DataManager is kept in the field, so repeated calls on one instance share a
                // single DataManager.
                if (DataManager == null) DataManager = new DataManager();
                string query = ExtendDBProperties.GET_ALL_UNITNUMBERS;
                parameters = new Dictionary<string, object>();

                foreach (string datasetname in companylist)
                {
                    // The check uses the literal "@CompanyName", but the Add uses
                    // ExtendDBParameters.COMPANY_NAME. Later companies take the indexer branch
                    // only while both hold the same text; otherwise the second pass calls Add
                    // again and throws ArgumentException for a duplicate key. For companies A and
                    // B, the first pass adds the key with A and the second pass overwrites it with
                    // B.
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, datasetname);
                    else
                        parameters["@CompanyName"] = datasetname;

                    // The first company's DataSet becomes the result. Each later one is merged in
                    // with DataSet.Merge, which matches tables by name, combines rows that share a
                    // primary key and appends the remaining rows.
                    if (getSuggestionsForUnitResult == null)
                        getSuggestionsForUnitResult = DataManager.GetData(query, parameters, DataBaseType.ExtendDB);
                    else
                        getSuggestionsForUnitResult.Merge(DataManager.GetData(query, parameters, DataBaseType.ExtendDB));
                }
            }
            catch (Exception ex)
            {
                // Only the message is traced. The bare throw rethrows the original exception with
                // its stack trace intact, and the exit trace below is skipped when a call fails.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            // Reached only when every company query succeeded.
            TraceUtils.TraceMethodExit("GetSuggestionsForUnit_RentalData");
            return getSuggestionsForUnitResult;
        }

        /// <summary>
        /// GetSuggestionsForRentalCategory
        /// </summary>
        /// <param name="companylist">companylist</param>
        /// <param name="searchkey">searchkey</param>
        /// <returns>GetSuggestionsForRentalCategory</returns>
        public DataSet GetSuggestionsForRentalCategory(List<string> companylist, string searchkey)
        {
            TraceUtils.TraceMethodEntry("GetSuggestionsForRentalCategory_RentalData");
            // The search key is not traced, only the company list.
            TraceUtils.TraceInformation("Parameters - companylist:" + String.Join(",", companylist));
            DataSet getSuggestionsForRentalCategory = null;          

            try
            {
                if (DataManager == null) DataManager = new DataManager();
                string query = ExtendDBProperties.GET_RENTAL_CATEGORY_AUTO_SUGGEST;
                // Reset here so the search key and company keys from any earlier call are cleared
                // before this query runs.
                parameters = new Dictionary<string, object>();
                // Added once before the loop because it is the same for every company; only the
                // company name changes between queries.
                parameters.Add(ExtendDBParameters.SEARCH_KEY, searchkey);
              
                foreach (string datasetname in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, datasetname);
                    else
                        parameters["@CompanyName"] = datasetname;

                    // The query text is never passed through AddConditionsToQuery here, so the
                    // IsDBObjectTypeQuery setting has no effect on this method.
                    if (getSuggestionsForRentalCategory == null)
                        getSuggestionsForRentalCategory = DataManager.GetData(query, parameters, DataBaseType.ExtendDB);
                    else
                        getSuggestionsForRentalCategory.Merge(DataManager.GetData(query, parameters, DataBaseType.ExtendDB));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetSuggestionsForRentalCategory_RentalData");
            return getSuggestionsForRentalCategory;
        }

        /// <summary>
        /// To Get Unit Rental Details
        /// </summary>
        /// <param name="unitnumber">unit number</param>
        /// <param name="companylist">company list</param>
        /// <returns>Unit Rental Details</returns>
        public DataSet GetRentalUnitDetails(string unitnumber, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalUnitDetails_RentalData");
            // Only the company list and unit number are traced.
            TraceUtils.TraceInformation("Parameters -companylist:" + String.Join(",", companylist) +
                    Environment.NewLine + "unitnumber:" + unitnumber);
            DataSet getUnitOnRentalResult = null;
            try
            {
                if (DataManager == null) DataManager = new DataManager();
                string query = ExtendDBProperties.GET_UNIT_DETAILS;
                parameters = new Dictionary<string, object>();
                // The unit number stays fixed across all companies, so a unit found in several
                // companies yields rows from each of them in the merged result.
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitnumber);
                foreach (string datasetname in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, datasetname);
                    else
                        parameters["@CompanyName"] = datasetname;

                    // Convert.ToBoolean returns false when the setting is absent and throws
                    // FormatException for text other than true or false; the catch below traces
                    // and rethrows that exception. When the setting is true, the query is rebuilt
                    // on every pass from the base GET_UNIT_DETAILS text with the current
                    // parameters, not from the previous pass's query, so conditions do not pile up
                    // across companies.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        query = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_UNIT_DETAILS, parameters, false, false);
                    // Runs either the plain constant query or the rebuilt one, depending on the
                    // setting checked just above.
                    if (getUnitOnRentalResult == null)
                        getUnitOnRentalResult = DataManager.GetData(query, parameters, DataBaseType.ExtendDB);
                    else
                        getUnitOnRentalResult.Merge(DataManager.GetData(query, parameters, DataBaseType.ExtendDB));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalUnitDetails_RentalData");
            return getUnitOnRentalResult;
        }

        /// <summary>
        /// To Get Unit Rental Rate Details
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="companylist"></param>
        /// <returns>DataSet</returns>
        public DataSet GetUnitRentalRateDetails(string unitnumber, DateTime startDate, DateTime endDate, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetUnitRentalRateDetails_RentalData");
            // The trace records the unit number and companies but not the start and end dates.
            TraceUtils.TraceInformation("Parameters -companylist:" + String.Join(",", companylist) +
                    Environment.NewLine + "unitnumber:" + unitnumber);
            DataSet getUnitOnRentalResult = null;
            try
            {
                if (DataManager == null) DataManager = new DataManager();
                string query = ExtendDBProperties.GET_UNIT_RENTAL_RATE;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitnumber);
                // Both dates are passed as DateTime values, and the same range is used for every
                // company.
                parameters.Add(ExtendDBParameters.START_DATE, startDate);
                parameters.Add(ExtendDBParameters.END_DATE, endDate);
                foreach (string datasetname in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, datasetname);
                    else
                        parameters["@CompanyName"] = datasetname;

                    // Rebuilt from GET_UNIT_RENTAL_RATE on each pass, so the conditions always
                    // match the current company's parameters.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        query = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_UNIT_RENTAL_RATE, parameters, false, false);
                    // Rate rows from all companies end up in one DataSet, with no marker added
                    // here to show which company each row came from.
                    if (getUnitOnRentalResult == null)
                        getUnitOnRentalResult = DataManager.GetData(query, parameters, DataBaseType.ExtendDB);
                    else
                        getUnitOnRentalResult.Merge(DataManager.GetData(query, parameters, DataBaseType.ExtendDB));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetUnitRentalRateDetails_RentalData");
            return getUnitOnRentalResult;
        }

        /// <summary>
        /// To Get Rental Availability by Model
        /// </summary>
        /// <param name="modelcode">modelcode</param>
        /// <param name="currequipoffice">currequipoffice</param>
        /// <param name="companylist">companylist</param>
        /// <returns>DataSet</returns>
        public DataSet GetRentalAvailabilitybyModel(string modelcode, string manufacturer, string currequipoffice, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalAvailabilitybyModel_RentalData");
            // Only the company list and model code are traced; the manufacturer and office are
            // not.
            TraceUtils.TraceInformation("Parameters - companylist:" + String.Join(",", companylist) +
                       Environment.NewLine + "modelcode:" + modelcode);
            DataSet getRentalAvailabilitybyModelResult = null;
            try
            {
                if (DataManager == null) DataManager = new DataManager();

                string query = ExtendDBProperties.GET_AVAILABLE_MODELS;
                parameters = new Dictionary<string, object>();
                // The model code, manufacturer and current equipment office are all set once and
                // stay fixed for the loop.
                parameters.Add(ExtendDBParameters.MODEL_CODE, modelcode);
                parameters.Add(ExtendDBParameters.MANUFACTURER, manufacturer);
                parameters.Add(ExtendDBParameters.CURRENT_EQUIPMENT_OFFICE, currequipoffice);
                foreach (string datasetname in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, datasetname);
                    else
                        parameters["@CompanyName"] = datasetname;

                    // Rebuilt from GET_AVAILABLE_MODELS with the three filters and the current
                    // company each time the setting is true.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        query = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_AVAILABLE_MODELS, parameters, false, false);
                    // Availability rows for the model from every company are gathered into one
                    // DataSet.
                    if (getRentalAvailabilitybyModelResult == null)
                        getRentalAvailabilitybyModelResult = DataManager.GetData(query, parameters, DataBaseType.ExtendDB);
                    else
                        getRentalAvailabilitybyModelResult.Merge(DataManager.GetData(query, parameters, DataBaseType.ExtendDB));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalAvailabilitybyModel_RentalData");
            return getRentalAvailabilitybyModelResult;
        }

        /// <summary>
        ///To Get Rental Availability by RentalCategory
        /// </summary>
        /// <param name="categorycode">categorycode</param>
        /// <param name="currequipoffice">currequipoffice</param>
        /// <param name="pageindex">pageindex</param>
        /// <param name="pagesize">pagesize</param>
        /// <param name="companylist">companylist</param>
        /// <returns>DataSet</returns>
        public DataSet GetRentalAvailabilitybyRentalCategory(string categorycode, string currequipoffice, string pageindex, string pagesize, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalAvailabilitybyRentalCategory_RentalData");
            // Only the company list is traced, not the category, office or paging values.
            TraceUtils.TraceInformation("Parameters - companylist:" + String.Join(",", companylist));
            DataSet getRentalAvailabilitybyCategoryResult = null;
            try
            {
                if (DataManager == null) DataManager = new DataManager();

                string query = ExtendDBProperties.GET_UNITS_ON_RENTAL_CATEGORY;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.RENTAL_CATEGORY, categorycode);
                parameters.Add(ExtendDBParameters.CURRENT_EQUIPMENT_OFFICE, currequipoffice);
                // The page number and page size are passed on as the strings the caller gave, with
                // no parsing here. They go into each company's query separately, so with two
                // companies and a page size of 20, the merged DataSet can hold up to 40 rows when
                // each query fills its page.
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pageindex);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, pagesize);

                foreach (string datasetname in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, datasetname);
                    else
                        parameters["@CompanyName"] = datasetname;

                    // Rebuilt from GET_UNITS_ON_RENTAL_CATEGORY each time the setting is true, so
                    // the category, office, paging and company values all feed the generated
                    // conditions.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        query = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_UNITS_ON_RENTAL_CATEGORY, parameters, false, false);
                    if (getRentalAvailabilitybyCategoryResult == null)
                        getRentalAvailabilitybyCategoryResult = DataManager.GetData(query, parameters, DataBaseType.ExtendDB);
                    else
                        getRentalAvailabilitybyCategoryResult.Merge(DataManager.GetData(query, parameters, DataBaseType.ExtendDB));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalAvailabilitybyRentalCategory_RentalData");
            return getRentalAvailabilitybyCategoryResult;
        }


        /// <summary>
        /// To Get Rental Pricing equipment pop up
        /// </summary>
        /// <param name="unitnumber">unitnumber</param>
        /// <param name="companylist">companylist</param>
        /// <returns>DataSet</returns>
        public DataSet GetRentalPricing(string unitnumber, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalPricing_RentalData");
            // The unit number is appended with no separator after its label in this trace line.
            TraceUtils.TraceInformation("Parameters - companylist:" + String.Join(",", companylist) +
                       Environment.NewLine + "unitnumber" + unitnumber);
            DataSet getRentalPricingResult = null;
            try
            {
                if (DataManager == null) DataManager = new DataManager();
                string query = ExtendDBProperties.GET_RENTAL_PRICING;
                parameters = new Dictionary<string, object>();
                // The same unit number is priced in every company's query.
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitnumber);
                foreach (string datasetname in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, datasetname);
                    else
                        parameters["@CompanyName"] = datasetname;

                    // Rebuilt from GET_RENTAL_PRICING with the current company when the setting is
                    // true.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        query = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_RENTAL_PRICING, parameters, false, false);
                    // Pricing rows from each company are merged into the first company's DataSet.
                    if (getRentalPricingResult == null)
                        getRentalPricingResult = DataManager.GetData(query, parameters, DataBaseType.ExtendDB);
                    else
                        getRentalPricingResult.Merge(DataManager.GetData(query, parameters, DataBaseType.ExtendDB));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalPricing_RentalData");
            return getRentalPricingResult;
        }

        /// <summary>
        /// To Get Equipment Configuration
        /// </summary>
        /// <param name="configurationcode">configurationcode</param>
        /// <param name="companylist">companylist</param>
        /// <returns>DataSet</returns>
        public DataSet GetEquipmentConfiguration(string configurationcode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentConfiguration_RentalData");
            // The configuration code and company list are both traced so that a failing call can
            // be matched to its inputs.
            TraceUtils.TraceInformation("Parameters - companylist:" + String.Join(",", companylist) +
                    Environment.NewLine + "configurationcode:" + configurationcode);
            DataSet getEquipmentConfigurationResult = null;
            try
            {
                if (DataManager == null) DataManager = new DataManager();
                string query = ExtendDBProperties.GET_UNITDETAILS_BY_CONFIGURATION;
                parameters = new Dictionary<string, object>();
                // The configuration code stays fixed across the company loop.
                parameters.Add(ExtendDBParameters.CONFIGURATION_CODE, configurationcode);
                foreach (string datasetname in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, datasetname);
                    else
                        parameters["@CompanyName"] = datasetname;

                    // Rebuilt from GET_UNITDETAILS_BY_CONFIGURATION each time the setting is true.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        query = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_UNITDETAILS_BY_CONFIGURATION, parameters, false, false);
                    // Unit detail rows for the configuration from every company are merged into
                    // one result.
                    if (getEquipmentConfigurationResult == null)
                        getEquipmentConfigurationResult = DataManager.GetData(query, parameters, DataBaseType.ExtendDB);
                    else
                        getEquipmentConfigurationResult.Merge(DataManager.GetData(query, parameters, DataBaseType.ExtendDB));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentConfiguration_RentalData");
            return getEquipmentConfigurationResult;
        }

        /// <summary>
        /// To Search Rental Model by modelflname
        /// </summary>
        /// <param name="searchkey">searchkey</param>
        /// <param name="companylist">companylist</param>
        /// <returns>DataSet</returns>
        public DataSet SearchRentalModelHeaders(string searchkey, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("SearchRentalModelHeaders_RentalData");
            // Both the search key and the company list are traced.
            TraceUtils.TraceInformation("Parameters - searchkey:" + searchkey +
                    Environment.NewLine + "companylist:" + String.Join(",", companylist));
            DataSet searchRentalModelHeadersResult = null;
            try
            {
                if (DataManager == null) DataManager = new DataManager();
                string query = ExtendDBProperties.GET_RENTAL_MODELCODE;
                parameters = new Dictionary<string, object>();
                // The search key is sent under the model code parameter, not the search key
                // parameter, so the query receives it as the model code.
                parameters.Add(ExtendDBParameters.MODEL_CODE, searchkey);
                // Unlike the unit lookups, this loop keeps the constant query text and ignores the
                // IsDBObjectTypeQuery setting.
                foreach (string datasetname in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, datasetname);
                    else
                        parameters["@CompanyName"] = datasetname;

                    // Model rows from all companies are merged into one DataSet.
                    if (searchRentalModelHeadersResult == null)
                        searchRentalModelHeadersResult = DataManager.GetData(query, parameters, DataBaseType.ExtendDB);
                    else
                        searchRentalModelHeadersResult.Merge(DataManager.GetData(query, parameters, DataBaseType.ExtendDB));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SearchRentalModelHeaders_RentalData");
            return searchRentalModelHeadersResult;
        }

        /// <summary>
        /// To Get Departments Auto Suggest
        /// </summary>
        /// <param name="searchkey">searchkey</param>
        /// <param name="companylist">companylist</param>
        /// <returns>DataSet</returns>
        public DataSet GetDepartmentsAutoSuggest(string searchkey, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetDepartmentsAutoSuggest_RentalData");
            // Both the search key and the company list are traced.
            TraceUtils.TraceInformation("Parameters - searchkey:" + searchkey +
                    Environment.NewLine + "companylist:" + String.Join(",", companylist));
            // The variable name is shared with the model search, but here it holds department
            // suggestion rows.
            DataSet searchRentalModelHeadersResult = null;
            try
            {
                if (DataManager == null) DataManager = new DataManager();
                string query = ExtendDBProperties.GET_DEPARTMENT_AUTO_SUGGEST;
                parameters = new Dictionary<string, object>();
                // Sent under the search key parameter, which is the same key the rental category
                // suggestions use.
                parameters.Add(ExtendDBParameters.SEARCH_KEY, searchkey);
                // The query text stays the constant for every company; AddConditionsToQuery is not
                // called in this method.
                foreach (string datasetname in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, datasetname);
                    else
                        parameters["@CompanyName"] = datasetname;

                    // Department rows from all companies are merged into one DataSet.
                    if (searchRentalModelHeadersResult == null)
                        searchRentalModelHeadersResult = DataManager.GetData(query, parameters, DataBaseType.ExtendDB);
                    else
                        searchRentalModelHeadersResult.Merge(DataManager.GetData(query, parameters, DataBaseType.ExtendDB));
                }
            }
            catch (Exception ex)
            {
                // The message is traced and the original exception continues to the caller; no
                // partial result is returned.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetDepartmentsAutoSuggest_RentalData");
            // Returns null for an empty company list, otherwise the department rows merged from
            // every company queried.
            return searchRentalModelHeadersResult;
        }

    }
}
