/*
 * Fetches part records for a list of companies: auto-suggest part codes, search results, details,
 * prices, warehouse availability, and replacement and alternate parts. Every public method follows
 * the same path. It traces its entry and arguments, creates the shared DataManager on first use,
 * and puts a fresh dictionary in the parameters field. It then runs one query per company with
 * that company's name set, merging each DataSet into the first. Five methods rebuild the query
 * text through DataManager.AddConditionsToQuery when the IsDBObjectTypeQuery app setting is true.
 * Errors are traced by message and rethrown, and an empty company list yields null.
 */
#region Using Directives
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Data.Entities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
#endregion

namespace MELNELIN.Part.Data
{
    /// <summary>
    /// Holds no state beyond a lazily created DataManager and the parameters of the latest call, so
    /// one instance can serve many calls in sequence.
    /// </summary>
    public class Part
    {
        /// <summary>
        /// Stays null until the first method call on this instance creates it; every later call on
        /// the same instance reuses that object.
        /// </summary>
        private DataManager DataManager = null;
        /// <summary>
        /// Each method replaces this with a new dictionary at its start, so between calls it holds
        /// the most recent call's parameters, ending with the last company's name.
        /// </summary>
        private Dictionary<string, object> parameters = null;

        #region GetPartsForAutoSuggest
        /// <summary>
        /// Runs GET_PARTCODES once per company with the part code and company name, and returns the
        /// merged rows. It never reads IsDBObjectTypeQuery, so the query text stays fixed. For
        /// companies A and B it makes two GetData calls, and the result is A's DataSet with B's
        /// rows merged in.
        /// </summary>
        public DataSet GetPartsForAutoSuggest(string partcode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsForAutoSuggest_PartsData");
            // String.Join throws ArgumentNullException for a null company list here, before the
            // try block, so that error reaches the caller without a TraceError entry.
            TraceUtils.TraceInformation("Parameters - partcode:" + partcode + Environment.NewLine + "companylist:" + String.Join(",", companylist));

            DataSet dsparts = null;
            try
            {
                // The first call on this instance builds the DataManager; later calls skip this
                // and reuse it.
                if (DataManager == null)
                    DataManager = new DataManager();
                string sQuery = null;
                sQuery = ExtendDBProperties.GET_PARTCODES;
                // A new dictionary per call keeps keys from an earlier call, such as the search
                // overload's paging entries, out of this query.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.PART_CODE, partcode);
                // Each company gets its own query run; the part code entry stays the same on every
                // pass.
                foreach (string company in companylist)
                {
                    // The first pass adds the company entry, and later passes overwrite the
                    // "@CompanyName" entry in place, so the dictionary holds one company at a
                    // time.
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;
                    // DataSet.Merge adds the new rows to the first result; for tables with a
                    // primary key, rows with a matching key are updated instead of added twice.
                    if (dsparts == null)
                        dsparts = this.DataManager.GetData(sQuery, parameters);
                    else
                        dsparts.Merge(this.DataManager.GetData(sQuery, parameters));
                }
            }
            catch (Exception ex)
            {
                // Only the message is traced; the bare throw rethrows with the original stack
                // trace, and the exit trace below is skipped.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsForAutoSuggest_PartsData");

            // Null when companylist is empty, since no query ran.
            return dsparts;
        }
        #endregion
        #region GetPartsForSearch
        /// <summary>
        /// Runs GET_PARTS_DETAILS once per company with only the company name as a parameter and
        /// merges the results. It shares its query text with GetPartsDetails but never rebuilds it
        /// through AddConditionsToQuery.
        /// </summary>
        public DataSet GetPartsForSearch(List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsForSearch_PartsData");
            TraceUtils.TraceInformation("Parameters - companylist:" + String.Join(",", companylist));

            DataSet dsparts = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                string sQuery = null;
                sQuery = ExtendDBProperties.GET_PARTS_DETAILS;
                // Only the company name goes into this dictionary, so no part code filter reaches
                // the query.
                parameters = new Dictionary<string, object>();

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;
                    // With companies A, B and C, A's DataSet is kept and the rows from B and then
                    // C are merged into it.
                    if (dsparts == null)
                        dsparts = this.DataManager.GetData(sQuery, parameters);
                    else
                        dsparts.Merge(this.DataManager.GetData(sQuery, parameters));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsForSearch_PartsData");

            return dsparts;
        }
        #endregion
        #region GetPartsDetails
        /// <summary>
        /// Same per-company loop over GET_PARTS_DETAILS with a part code, except that the query
        /// text may be rebuilt on each pass inside the loop.
        /// </summary>
        public DataSet GetPartsDetails(String partcode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsDetails_PartsData");
            TraceUtils.TraceInformation("Parameters - partcode:" + partcode + Environment.NewLine + "companylist:" + String.Join(",", companylist));

            DataSet dsparts = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                string sQuery = null;
                sQuery = ExtendDBProperties.GET_PARTS_DETAILS;
                // The dictionary is new for this call, so the company entry is added on the first
                // pass and replaced afterward.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.PART_CODE, partcode);

                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // Runs only when the IsDBObjectTypeQuery app setting parses as true. A missing
                    // setting gives false, and a value that is not "true" or "false" makes
                    // Convert.ToBoolean throw FormatException. The conditions are built from the
                    // base query text on each pass, so every company gets its own conditions.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        sQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_PARTS_DETAILS, parameters, false, false);
                    
                    // When the setting is false, sQuery is still the base text assigned before the
                    // loop, and the same text runs for every company.
                    if (dsparts == null)
                        dsparts = this.DataManager.GetData(sQuery, parameters);
                    else
                        dsparts.Merge(this.DataManager.GetData(sQuery, parameters));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsDetails_PartsData");

            return dsparts;
        }
        #endregion
        #region GetPartPrice
        /// <summary>
        /// Runs GET_PARTS_PRICE once per company for one part and returns the merged price rows.
        /// </summary>
        public DataSet GetPartPrice(String partcode, String businesspartnerid, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartPrice_PartsData");
            TraceUtils.TraceInformation("Parameters - partcode:" + partcode + Environment.NewLine + "businesspartnerid:" + businesspartnerid + Environment.NewLine + "companylist:" + String.Join(",", companylist));

            DataSet dspartsPrice = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                string sQuery = null;
                sQuery = ExtendDBProperties.GET_PARTS_PRICE;
                parameters = new Dictionary<string, object>();
                // The part code entry is added once, before the loop, and stays unchanged for
                // every company.
                parameters.Add(ExtendDBParameters.PART_CODE, partcode);
                
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;

                    // Same IsDBObjectTypeQuery switch as in GetPartsDetails, rebuilding from
                    // GET_PARTS_PRICE with the current company's parameters, so each pass starts
                    // again from the base text.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        sQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_PARTS_PRICE, parameters, false, false);
                    
                    // The first company's DataSet becomes the result and later ones merge into it.
                    if (dspartsPrice == null)
                        dspartsPrice = this.DataManager.GetData(sQuery, parameters);
                    else
                        dspartsPrice.Merge(this.DataManager.GetData(sQuery, parameters));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartPrice_PartsData");

            return dspartsPrice;
        }
        #endregion
        #region GetAvailabilityByWarehouse
        /// <summary>
        /// Runs GET_WAREHOUSE_DETAILS once per company for one part and merges the rows from every
        /// company into one DataSet.
        /// </summary>
        public DataSet GetAvailabilityByWarehouse(String partcode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetAvailabilityByWarehouse_PartsData");
            TraceUtils.TraceInformation("Parameters - partcode:" + partcode + Environment.NewLine + "companylist:" + String.Join(",", companylist));

            DataSet dsparts = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                string sQuery = null;
                sQuery = ExtendDBProperties.GET_WAREHOUSE_DETAILS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.PART_CODE, partcode);
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;
                    
                    // The setting is read again on each pass; when true, the text is rebuilt from
                    // GET_WAREHOUSE_DETAILS and the current parameters.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        sQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_WAREHOUSE_DETAILS, parameters, false, false);
                    if (dsparts == null)
                        dsparts = this.DataManager.GetData(sQuery, parameters);
                    else
                        dsparts.Merge(this.DataManager.GetData(sQuery, parameters));
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetAvailabilityByWarehouse_PartsData");

            return dsparts;
        }
        #endregion
        #region GetReplacementPartsDetails
        /// <summary>
        /// Runs GET_REPLACEDPART_DETAILS per company. The part code goes in under the
        /// PARENT_PART_CODE key rather than PART_CODE, which the other single-part methods use.
        /// </summary>
        public DataSet GetReplacementPartsDetails(String partcode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetReplacementPartsDetails_PartsData");
            TraceUtils.TraceInformation("Parameters - partcode" + partcode + Environment.NewLine + "companylist:" + String.Join(",", companylist));

            DataSet dsparts = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                string sQuery = null;
                sQuery = ExtendDBProperties.GET_REPLACEDPART_DETAILS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.PARENT_PART_CODE, partcode);
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;
                    
                    // When true, the text is rebuilt from GET_REPLACEDPART_DETAILS with the parent
                    // part code and current company as parameters.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        sQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_REPLACEDPART_DETAILS, parameters, false, false);
                    if (dsparts == null)
                        dsparts = this.DataManager.GetData(sQuery, parameters);
                    else
                        dsparts.Merge(this.DataManager.GetData(sQuery, parameters));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetReplacementPartsDetails_PartsData");

            return dsparts;
        }
        #endregion
        #region GetAlternatePartsDetails
        /// <summary>
        /// Same flow as GetReplacementPartsDetails, with GET_ALTERNATEPART_DETAILS as the query and
        /// the part code again passed as PARENT_PART_CODE.
        /// </summary>
        public DataSet GetAlternatePartsDetails(String partcode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetAlternatePartsDetails_PartsData");
            TraceUtils.TraceInformation("Parameters - partcode:" + partcode + Environment.NewLine + "companylist:" + String.Join(",", companylist));

            DataSet dsparts = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                string sQuery = null;
                sQuery = ExtendDBProperties.GET_ALTERNATEPART_DETAILS;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.PARENT_PART_CODE, partcode);
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;
                    
                    // Rebuilt from the base text on each pass, so conditions built for one company
                    // do not carry into the next.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        sQuery = DataManager.AddConditionsToQuery(ExtendDBProperties.GET_ALTERNATEPART_DETAILS, parameters, false, false);
                    
                    // The first company's DataSet becomes the result and the later ones merge into
                    // it.
                    if (dsparts == null)
                        dsparts = this.DataManager.GetData(sQuery, parameters);
                    else
                        dsparts.Merge(this.DataManager.GetData(sQuery, parameters));
                }


            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetAlternatePartsDetails_PartsData");

            return dsparts;
        }
        #endregion

        #region GetPartsForSearch-ExtendIt

        /// <summary>
        /// Paged, filtered search run per company against GET_PARTS_SEARCH. The part code and
        /// description are sent only when they hold non-blank text, while page number, page size,
        /// order-by text and the in-stock flag are always sent. Each company's call gets the same
        /// page number and size, so paging applies per company and not to the merged set. With
        /// three companies and a page size of 20, up to 60 rows can come back if each call returns
        /// one page.
        /// </summary>
        public DataSet GetPartsForSearch(Int32 pageindex, Int32 pagesize, String orderbyClause, String partcode, String partdescription, string manufacturerlist, bool instockstatus, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartsForSearch_PartsData");
            TraceUtils.TraceInformation("Parameters - partcode:" + partcode + Environment.NewLine + "partdescription:" + partdescription + Environment.NewLine + "manufacturerlist:" + String.Join(",", manufacturerlist) + Environment.NewLine + "instockstatus:" + instockstatus.ToString() + Environment.NewLine + "companylist:" + String.Join(",", companylist));

            DataSet dsparts = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                string sQuery = null;
                sQuery = ExtendDBProperties.GET_PARTS_SEARCH;
                parameters = new Dictionary<string, object>();
               
                // A whitespace-only code such as "  " trims to empty and is left out, so the query
                // receives no part code entry at all.
                if (partcode != null && partcode.Trim() != String.Empty)
                    parameters.Add(ExtendDBParameters.PART_CODE, partcode);
                // The same rule applies to the description: null, empty and blank text all omit
                // the entry.
                if (partdescription != null && partdescription.Trim() != String.Empty)
                    parameters.Add(ExtendDBParameters.PART_DESCRIPTION, partdescription);
                if (manufacturerlist != null)
                    parameters.Add(ExtendDBParameters.MANUFACTURER_LIST, string.Join(",", manufacturerlist));
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pageindex);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, pagesize);
                // orderbyClause is added as given, null included, since Dictionary accepts null
                // values.
                parameters.Add(ExtendDBParameters.ORDER_BY, orderbyClause);
                parameters.Add(ExtendDBParameters.IN_STOCK_STATUS, instockstatus);

                // The optional entries added above stay fixed on every pass; only the company name
                // changes.
                foreach (string company in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, company);
                    else
                        parameters["@CompanyName"] = company;
                    // The search results from every company end up in one DataSet, with no
                    // ordering applied after the merge.
                    if (dsparts == null)
                        dsparts = this.DataManager.GetData(sQuery, parameters);
                    else
                        dsparts.Merge(this.DataManager.GetData(sQuery, parameters));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            // Traces the same method name as the list-only GetPartsForSearch overload, so trace
            // output does not tell the two apart.
            TraceUtils.TraceMethodExit("GetPartsForSearch_PartsData");

            return dsparts;
        }
        #endregion
    }
}
