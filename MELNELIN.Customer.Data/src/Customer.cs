/*
 * Reads customer-related data sets by handing a query text from ExtendDBProperties and a
 * dictionary of named values to DataManager.GetData, always with DataBaseType.OnlyNAV. Each public
 * method traces its entry and arguments, creates the shared DataManager on first use, rebuilds the
 * instance-level parameters dictionary, and returns the resulting DataSet. About half the methods
 * run the query once per name in companylist: they swap the company name entry on each pass and
 * merge every later result into the first one. The rest make a single GetData call after passing
 * the text through AddConditionsToQuery unconditionally. Any exception is traced by message and
 * rethrown unchanged, so callers see the original failure.
 */
#region Namespaces

using System;
using MELNELIN.eSales.Data.Entities;
using System.Configuration;
using System.Data;
using System.Collections.Generic;
using Generic = System.Collections.Generic;

using MELNELIN.eInfra.DiagnosticsSetup;

#endregion
namespace MELNELIN.Customer.Data
{
    /// <summary>
    /// An instance carries only the two private fields below, and every public method reassigns and
    /// reads the parameters field. Calls made on one instance therefore share that dictionary and
    /// the lazily built DataManager. No method keeps anything else between calls; each result is
    /// built fresh from its query.
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// Starts null and is created by the null check at the top of whichever query method runs
        /// first, then reused by every later call on this instance. The creation sits inside each
        /// try block, so a failing DataManager constructor is traced and rethrown the same way a
        /// failing query is.
        /// </summary>
        private DataManager DataManager = null;
        /// <summary>
        /// Replaced by a new dictionary near the start of every query method and then filled with
        /// that method's named values. Because it is a field and not a local, after any call it
        /// still holds the entries of the last query sent, including the last company name used by
        /// a per-company loop.
        /// </summary>
        private Dictionary<string, object> parameters = null;

        /// <summary>
        /// GetNearbyCustomers
        /// </summary>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <param name="radius"></param>
        /// <returns>DataSet</returns>
        public DataSet GetNearbyCustomers(string latitude, string longitude, Int32 radius,Generic.List<string> companylist)
        {
            // Per-company lookup: the latitude and longitude strings go into the parameter set
            // exactly as received, with no numeric parsing or range check here. The query then
            // runs once for each name in companylist, and all results are merged into one DataSet.
            // The radius argument is written to the trace line below together with the other
            // inputs.
            TraceUtils.TraceMethodEntry("GetNearbyCustomers_CustomerData");
            // This trace runs before the try block. string.Join therefore throws
            // ArgumentNullException on a null companylist without passing through the error trace
            // in the catch. An empty list logs an empty company list and the method goes on to
            // return null.
            TraceUtils.TraceInformation("Parameters - latitude:" + latitude + Environment.NewLine + "longitude:"
                + longitude + Environment.NewLine + "radius:" + radius + Environment.NewLine + "companylist:"
                + string.Join(",", companylist));
            // Acts as both the result and the merge target. It stays null until the first
            // company's GetData call returns, so an empty companylist skips the loop and the
            // method returns null rather than an empty DataSet.
            DataSet resultSet = null;
            try
            {
                // Lazy creation: only the first call on an instance pays for constructing the
                // DataManager. Every later method reuses the same object through this field.
                if (DataManager == null)
                    DataManager = new DataManager();

                // This is the base query text. It is the value that the IsDBObjectTypeQuery branch
                // inside the loop may rewrite, and the rewritten value is carried forward from
                // pass to pass.
                string dbSqlQuery = ExtendDBProperties.GET_NEARBY_CUSTOMERS;

                // A fresh dictionary discards whatever entries the previous call on this instance
                // left behind. Without it, keys added by an earlier method would still be present,
                // and the Add calls below would throw on duplicates.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.CURRENT_LOCATION_LAT, latitude);
                parameters.Add(ExtendDBParameters.CURRENT_LOCATION_LON, longitude);
                // One GetData call per company. Example: for companylist ["A","B"], the first pass
                // adds the company entry with "A" and keeps that DataSet. The second pass
                // overwrites the entry with "B", fetches again and merges that result into the
                // first DataSet. The two coordinate entries stay the same on both passes.
                foreach (string comp in companylist)
                {
                    // The presence check uses the literal key "@CompanyName", while Add uses
                    // ExtendDBParameters.COMPANY_NAME. Overwriting the value on later passes
                    // therefore depends on that constant holding the same key. Otherwise the
                    // second pass reaches Add again, and Dictionary.Add throws ArgumentException
                    // for the repeated key.
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    // The app setting is reread on every pass. Convert.ToBoolean returns false for
                    // a missing setting (null), so the query text is then used unchanged. It
                    // accepts "true" or "false" in any letter case. Any other value throws
                    // FormatException, which the catch block traces and rethrows.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    // The first result becomes the accumulator. Later results go through
                    // DataSet.Merge, which adds their tables and rows into it. Where a table has a
                    // primary key, an incoming row with a matching key updates the existing row
                    // instead of being added again; without keys, all rows are appended.
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is traced. The bare throw rethrows the same exception
                // object with its original stack trace, and the exit trace below is skipped on
                // this path.
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            // This is reached only when the try block completes. An exit entry in the trace
            // therefore marks a successful call, and an error entry with no exit marks a failed
            // one.
            TraceUtils.TraceMethodExit("GetNearbyCustomers_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetCustomersByContacts
        /// </summary>
        /// <param name="firstname"></param>
        /// <param name="lastname"></param>
        /// <returns>DataSet</returns>
        public DataSet GetCustomersByContacts(string firstname, string lastname, Generic.List<string> companylist)
        {
            // Same per-company loop and merge as GetNearbyCustomers, but keyed by first and last
            // name. Both names are passed to the parameter set as given, null or empty strings
            // included; no trimming or validation happens here.
            TraceUtils.TraceMethodEntry("GetCustomersByContacts_CustomerData");
            TraceUtils.TraceInformation("Parameters - firstname:" + firstname + Environment.NewLine + "lastname:"
                + lastname + Environment.NewLine + "companylist:"
                + string.Join(",", companylist));
            // Like every per-company method, this returns null when companylist is empty, because
            // no GetData call is made.
            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_CUSTOMERS_BY_CONTACT;

                // Rebuilt before the two name entries are added, so the name keys are unique in
                // this dictionary, and the only key touched again inside the loop is the company
                // name.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.FIRST_NAME, firstname);
                parameters.Add(ExtendDBParameters.LAST_NAME, lastname);
                // The two name entries stay fixed across passes and only the company value
                // changes. With N companies, the contact query runs N times and the results are
                // merged in list order.
                foreach (string comp in companylist)
                {
                    // The same literal-key rule as in GetNearbyCustomers applies: later passes
                    // overwrite the value only if COMPANY_NAME equals "@CompanyName".
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    // Both flags are false here, as in the plain lookups. The search methods
                    // further down pass true as the first flag.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                // The message is traced and the same exception is rethrown; callers handle it, not
                // this method.
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetCustomersByContacts_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// SearchCustomers
        /// </summary>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="whrClause"></param>
        /// <returns>DataSet</returns>
        public DataSet SearchCustomers(int pagestart, int rowcount, string whrClause, List<string> companylist)
        {
            // Paged customer search where a zero or blank input means the entry is left out. The
            // where clause is trimmed and added only if something remains, and page number and
            // page size are added only when they are non-zero. The query and its options are then
            // repeated per company and the results merged.
            TraceUtils.TraceMethodEntry("SearchCustomers_CustomerData");
            // The where clause is logged exactly as received, before trimming, so the trace can
            // show leading or trailing spaces that the query never receives.
            TraceUtils.TraceInformation("Parameters - whrClause:" + whrClause + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                // This is the same query text that FindCustomers uses. The two methods differ in
                // which entries they add and in the flags they pass to AddConditionsToQuery.
                string dbSqlQuery = ExtendDBProperties.GET_CUSTOMERS_BY_ADVANCED_SEARCH;

                parameters = new Dictionary<string, object>();
                // Trim throws NullReferenceException when whrClause is null; this happens inside
                // try, so it is traced and rethrown. Example: "  abc  " is sent as "abc", while a
                // clause of only spaces adds no WHERE_CLAUSE entry at all.
                if (whrClause.Trim() != string.Empty)
                    parameters.Add(ExtendDBParameters.WHERE_CLAUSE, whrClause.Trim());
                // Example: pagestart 0 with rowcount 25 adds only PAGE_SIZE with 25. Negative
                // numbers count as non-zero and are sent as given.
                if (pagestart != 0)
                    parameters.Add(ExtendDBParameters.PAGE_NUMBER, pagestart);
                if (rowcount != 0)
                    parameters.Add(ExtendDBParameters.PAGE_SIZE, rowcount);

                // The where and paging entries are identical for every company, so each company's
                // query gets the same page request. The merged DataSet therefore combines one
                // page's worth of results from each company.
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;

                    // The first flag is true here. The plain lookups pass false, false, and
                    // FindCustomers passes true, true. As elsewhere, the rewritten text carries
                    // over into the next company's pass.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, true, false);

                    // The merge step is the same as in the other per-company methods. If the
                    // returned tables carry primary keys, rows from different companies that share
                    // a key collapse into one row.
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("SearchCustomers_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// FindCustomers
        /// </summary>
        /// <param name="whrclause"></param>
        /// <returns>DataSet</returns>
        public DataSet FindCustomers(int pagestart, int rowcount, string whrclause, Generic.List<string> companylist)
        {
            // Runs the same advanced-search query as SearchCustomers, but always sends page
            // number, page size and where clause, whatever their values. It also calls
            // AddConditionsToQuery with both flags set to true. The trace labels the clause as
            // searchkey, although it goes into the WHERE_CLAUSE entry.
            TraceUtils.TraceMethodEntry("FindCustomers_CustomerData");
            TraceUtils.TraceInformation("Parameters - searchkey:" + whrclause + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_CUSTOMERS_BY_ADVANCED_SEARCH;

                parameters = new Dictionary<string, object>();
                // There is no zero check: pagestart 0 and rowcount 0 are sent as 0, where
                // SearchCustomers would omit both entries.
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pagestart);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, rowcount);
                // The clause is sent untrimmed. A null clause goes into the dictionary as a null
                // value instead of throwing, as the Trim call in SearchCustomers does.
                parameters.Add(ExtendDBParameters.WHERE_CLAUSE, whrclause);

                // One query per company with fixed paging and clause entries. An empty companylist
                // returns null, even though the three search entries were already added.
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;

                    // FindCustomers is the only method in this class that passes true for both
                    // flags. As in the other loops, the output of one pass is the input of the
                    // next.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, true, true);

                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("FindCustomers_CustomerData");
            return resultSet;
        }      

        /// <summary>
        /// GetARAgingBrackets
        /// </summary>
        /// <param name="agingcode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetARAgingBrackets(string agingcode, Generic.List<string> companylist)
        {
            // Runs the aging query once per company and merges the results. This is the only
            // per-company method that never calls AddConditionsToQuery, so the IsDBObjectTypeQuery
            // setting has no effect here. The agingcode argument is written to the trace line
            // below.
            TraceUtils.TraceMethodEntry("GetARAgingBrackets_CustomerData");
            TraceUtils.TraceInformation("Parameters - agingcode:" + agingcode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            // The result stays null for an empty companylist, as in the other loops.
            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                // The query text is used exactly as fetched on every pass, because nothing in this
                // method rewrites it.
                string dbSqlQuery = ExtendDBProperties.GET_AGING_INDEX;

                // The dictionary starts empty here. The loop's first pass adds the company name as
                // its only entry, and later passes overwrite it.
                parameters = new Dictionary<string, object>();
                // Example: for ["A","B"] the aging query runs with company "A" and then "B", and
                // the second DataSet is merged into the first.
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;

                    // Because the query text never changes here, every pass sends the identical
                    // text and differs only in the company value.
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetARAgingBrackets_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetSalesInvoices with filter
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="department"></param>
        /// <returns>DataSet</returns>
        public DataSet GetSalesInvoices(string customercode, string department, List<string> companylist)
        {
            // Fetches invoices for one customer and department, company by company. The overload
            // below uses the same query text and the same trace name but sends no department
            // entry. Trace output alone therefore does not show which overload ran.
            TraceUtils.TraceMethodEntry("GetSalesInvoices_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                + "department:" + department + Environment.NewLine
                + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_SALES_INVOICES;

                parameters = new Dictionary<string, object>();
                // The customer code and department are added once before the loop and stay the
                // same on every company pass; null values are stored as given.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                parameters.Add(ExtendDBParameters.DEPARTMENT, department);
                // The usual per-company loop: overwrite the company name, rewrite the text if the
                // setting is on, then fetch and merge.
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    // With the setting on, each pass feeds the previous pass's rewritten text back
                    // in, as in GetNearbyCustomers.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetSalesInvoices_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetSalesInvoices
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetSalesInvoices(string customercode, List<string> companylist)
        {
            // Same invoice query as the overload above, but the parameter set holds only the
            // customer code and the company name, so no department filter is sent.
            TraceUtils.TraceMethodEntry("GetSalesInvoices_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_SALES_INVOICES;

                // Fresh dictionary, so a department entry left by the other overload on this
                // instance is not carried into this query.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                // Repeats the query for each company and merges the results. An empty companylist
                // gives null.
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetSalesInvoices_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetSalesInvoicesLines
        /// </summary>
        /// <param name="invoicenumber"></param>
        /// <returns>DataSet</returns>
        public DataSet GetSalesInvoicesLines(string invoicenumber, List<string> companylist)
        {
            // Per-company fetch of the lines for one invoice, keyed by invoice number. The results
            // for all companies are merged into the first DataSet.
            TraceUtils.TraceMethodEntry("GetSalesInvoicesLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - invoicenumber:" + invoicenumber +
                Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_SALES_INVOICES_LINES;

                parameters = new Dictionary<string, object>();
                // INVOICE_NO is the same key used by the single-query invoice-line methods at the
                // end of the class. Each of those runs a different query text and takes no company
                // list.
                parameters.Add(ExtendDBParameters.INVOICE_NO, invoicenumber);
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    // The setting is reread on every pass; a missing setting leaves the text
                    // untouched.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetSalesInvoicesLines_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetCustomerInformation
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetCustomerInformation(string customercode, List<string> companylist)
        {
            // Per-company customer lookup by customer code. When the same code exists in several
            // companies, the merged DataSet holds a result from each company, unless the returned
            // tables define primary keys whose values collide.
            TraceUtils.TraceMethodEntry("GetCustomerInformation_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_CUSTOMER_INFO;

                parameters = new Dictionary<string, object>();
                // The code is stored as given. A customer code absent from every company yields
                // whatever GetData returns for no matches, merged once per company.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                // Company-by-company loop; the order of companylist decides which company's
                // DataSet becomes the accumulator that later results merge into.
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetCustomerInformation_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetAccountInformation
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetAccountInformation(string customercode, List<string> companylist)
        {
            // Account lookup for one customer code. It follows the same shape as
            // GetCustomerInformation: one fixed customer entry, a company entry changed per pass,
            // and merged results.
            TraceUtils.TraceMethodEntry("GetAccountInformation_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                // The query text comes from ExtendDBProperties and may be rewritten inside the
                // loop when IsDBObjectTypeQuery is on.
                string dbSqlQuery = ExtendDBProperties.GET_ACCOUNT_INFO;

                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                // Returns null for an empty companylist. Otherwise it runs one GetData call per
                // company and merges in list order.
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetAccountInformation_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetCustomerContacts
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetCustomerContacts(string customercode, List<string> companylist)
        {
            // Contact rows for one customer, gathered across every company in the list and merged
            // into a single DataSet.
            TraceUtils.TraceMethodEntry("GetCustomerContacts_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_CUSTOMER_CONTACTS;

                parameters = new Dictionary<string, object>();
                // This is the only fixed entry. The company entry is added on the first pass and
                // overwritten on later passes.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    // Both flags are false, matching the other plain lookups.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetCustomerContacts_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetSalesReps
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetSalesReps(string customercode, List<string> companylist)
        {
            // Per-company fetch of sales rep rows for one customer code. It behaves like the other
            // lookups: null for no companies, otherwise merged results.
            TraceUtils.TraceMethodEntry("GetSalesReps_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                string dbSqlQuery = ExtendDBProperties.GET_SALES_REPS;
                // Rebuilding the dictionary here keeps keys left by a previous call on this
                // instance out of this query.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    // With the setting on, the rewrite happens again on every company pass,
                    // starting from the previous pass's output.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetSalesReps_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetPaymentInfo
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetPaymentInfo(string customercode, List<string> companylist)
        {
            // Payment information for one customer, repeated for each company and merged; an error
            // on any company's query aborts the whole call.
            TraceUtils.TraceMethodEntry("GetPaymentInfo_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_PAYMENT_INFO;

                parameters = new Dictionary<string, object>();
                // The customer code is the only entry besides the company name.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    // If the second company's query throws, the rows already merged from the first
                    // company are lost, because the exception propagates and nothing is returned.
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetPaymentInfo_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetYearlySales
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetYearlySales(string customercode, List<string> companylist)
        {
            // Yearly sales rows for one customer code, fetched per company and merged into one
            // DataSet.
            TraceUtils.TraceMethodEntry("GetYearlySales_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_YEARLY_SALES;

                parameters = new Dictionary<string, object>();
                // Added once before the loop and shared by every company pass.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    // The first company's DataSet is the merge target; rows from later companies
                    // are added to its tables.
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetYearlySales_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetBalanceLimitInformation
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetBalanceLimitInformation(string customercode, List<string> companylist)
        {
            // Balance and limit rows for one customer, using the GET_BALANCE_INFO query and the
            // standard per-company loop.
            TraceUtils.TraceMethodEntry("GetBalanceLimitInformation_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_BALANCE_INFO;

                parameters = new Dictionary<string, object>();
                // Only the customer code and the company name reach GetData here.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    // Merge behaviour is the same as in GetNearbyCustomers: matching primary keys
                    // update rows in place, and tables without keys append rows.
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetBalanceLimitInformation_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetEquipmentSalesAgreement
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetEquipmentSalesAgreement(string customercode, int pagestart, int rowcount, string whereClause,
                string orderBy, List<string> companylist)
        {
            // Paged per-company fetch for one customer. Page number, page size, where clause and
            // order-by are sent on every pass exactly as given, zero and null included. The trace
            // line records only the customer code and company list, so paging and filter inputs do
            // not appear in the log.
            TraceUtils.TraceMethodEntry("GetEquipmentSalesAgreement_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_EQUIP_SALES_AGREEMENT;

                // Five fixed entries are added before the loop, so the loop only ever touches the
                // company name key.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                // There is no zero check, unlike SearchCustomers: pagestart 0 is sent as 0.
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pagestart);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, rowcount);
                // The where clause and order-by strings pass through untrimmed and unchecked; what
                // they mean is settled by the query and by AddConditionsToQuery.
                parameters.Add(ExtendDBParameters.WHERE_CLAUSE, whereClause);
                parameters.Add(ExtendDBParameters.ORDER_BY, orderBy);
                // Each company gets the same page request, and the pages are merged into one
                // DataSet.
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    // The first flag is false here even though paging entries are present. Only
                    // the two customer search methods pass true.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentSalesAgreement_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetRentalContracts
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetRentalContracts(string customercode, int pagestart, int rowcount, string whereClause, string orderBy, List<string> companylist)
        {
            // Same shape as GetEquipmentSalesAgreement but with the rental contracts query text.
            // Paging, where and order-by entries are sent unconditionally, and only the customer
            // code and company list are traced.
            TraceUtils.TraceMethodEntry("GetRentalContracts_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_RENTAL_CONTRACTS;

                parameters = new Dictionary<string, object>();
                // The customer code and the four paging and filter entries are fixed for all
                // company passes.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pagestart);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, rowcount);
                parameters.Add(ExtendDBParameters.WHERE_CLAUSE, whereClause);
                parameters.Add(ExtendDBParameters.ORDER_BY, orderBy);
                // Returns null when companylist is empty, although the five entries were already
                // added.
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    // The rewritten text carries into the next company's pass, as in the other
                    // loops.
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetRentalContracts_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetWarrantyInfo
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <returns>DataSet</returns>
        public DataSet GetWarrantyInfo(string unitnumber, List<string> companylist)
        {
            // Warranty lookup keyed by unit number instead of customer code, repeated per company
            // and merged.
            TraceUtils.TraceMethodEntry("GetWarrantyInfo_CustomerData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_WARRANTY_INFO;

                parameters = new Dictionary<string, object>();
                // UNIT_NUMBER is used only by this method in this class.
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitnumber);
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    // Same accumulate-then-merge step as the other per-company methods.
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetWarrantyInfo_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetCreditInformation
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetCreditInformation(string customercode, List<string> companylist)
        {
            // Credit information for one customer code across all listed companies, merged into
            // the first result.
            TraceUtils.TraceMethodEntry("GetCreditInformation_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_CREDIT_INFO;

                parameters = new Dictionary<string, object>();
                // This is the fixed entry; the company name is the only value that changes per
                // pass.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                foreach (string comp in companylist)
                {
                    if (!parameters.ContainsKey("@CompanyName"))
                        parameters.Add(ExtendDBParameters.COMPANY_NAME, comp);
                    else
                        parameters["@CompanyName"] = comp;
                    if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsDBObjectTypeQuery"]))
                        dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                    // A failure on any pass is traced and rethrown, and partial results are not
                    // returned.
                    if (resultSet == null)
                        resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
                    else
                        resultSet.Merge(DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV));
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetCreditInformation_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetEquipmentOpenQuotes
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetEquipmentOpenQuotes(string customercode, List<string> companylist)
        {
            // Single-query pattern: no per-company loop and exactly one GetData call.
            // AddConditionsToQuery runs every time regardless of the IsDBObjectTypeQuery setting.
            // The parameter set holds only the customer code; companylist appears in the trace
            // line.
            TraceUtils.TraceMethodEntry("GetEquipmentOpenQuotes_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_EQUIPMENT_QUOTES;
                // Fresh dictionary with a single entry added below; no company name key is added
                // in this method.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);

                // Unlike the per-company methods, this rewrite is not gated by the app setting, so
                // a missing or false IsDBObjectTypeQuery does not skip it.
                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                // Whatever GetData returns is handed straight back, with no merge, so an empty
                // companylist does not turn the result into null here.
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                // Traced by message and rethrown; the exit trace is skipped.
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentOpenQuotes_CustomerData");
            return resultSet;
        }

        // Get Equipment OpenQuotes for all Customers
        /// <summary>
        /// GetEquipmentOpenQuotes
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetEquipmentOpenQuotes(List<string> companylist)
        {
            // Overload for all customers: the same quote query with an empty parameter set, so
            // AddConditionsToQuery and GetData receive no entries at all. It shares its trace name
            // with the customer-code overload.
            TraceUtils.TraceMethodEntry("GetEquipmentOpenQuotes_CustomerData");
            TraceUtils.TraceInformation("Parameters-" + " companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_EQUIPMENT_QUOTES;
                // This dictionary is left empty. The overload above adds the customer code, which
                // is the only difference between the two calls.
                parameters = new Dictionary<string, object>();

                // The rewrite runs even with no entries, so its output depends only on the query
                // text and the two false flags.
                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentOpenQuotes_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetEquipmentOpenQuoteLines
        /// </summary>
        /// <param name="quoteno"></param>
        /// <returns>DataSet</returns>
        public DataSet GetEquipmentOpenQuoteLines(string quoteno, List<string> companylist)
        {
            // Fetches the lines of one equipment quote by its number in a single query, without a
            // per-company loop.
            TraceUtils.TraceMethodEntry("GetEquipmentOpenQuoteLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - quoteno:" + quoteno + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_EQUIPMENT_QUOTES_LINES;
                parameters = new Dictionary<string, object>();
                // The quote number goes under SALES_QUOTE_NO. The parts, rental and service
                // quote-line methods use the same key with their own query texts.
                parameters.Add(ExtendDBParameters.SALES_QUOTE_NO, quoteno);

                // The rewrite happens unconditionally, as in every single-query method.
                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentOpenQuoteLines_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetPartsOpenQuotes
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetPartsOpenQuotes(string customercode, List<string> companylist)
        {
            // Parts quotes for one customer code through the single-query pattern. The parameter
            // set carries only the customer code.
            TraceUtils.TraceMethodEntry("GetPartsOpenQuotes_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_PART_QUOTES;
                parameters = new Dictionary<string, object>();
                // Only entry; no company name is added here.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                // One GetData call with DataBaseType.OnlyNAV, and its result is returned without
                // merging.
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetPartsOpenQuotes_CustomerData");
            return resultSet;
        }

        // Get Parts OpenQuotes for all Customers
        /// <summary>
        /// GetPartsOpenQuotes
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetPartsOpenQuotes(List<string> companylist)
        {
            // Parts quotes for all customers: same query text as the customer-code overload, sent
            // with an empty dictionary.
            TraceUtils.TraceMethodEntry("GetPartsOpenQuotes_CustomerData");
            TraceUtils.TraceInformation("Parameters -" + " companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_PART_QUOTES;
                // Empty on purpose relative to the overload above, which differs only by the
                // customer code entry.
                parameters = new Dictionary<string, object>();

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                // The result of the single call is returned as is.
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetPartsOpenQuotes_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetPartsOpenQuoteLines
        /// </summary>
        /// <param name="quoteno"></param>
        /// <returns>DataSet</returns>
        public DataSet GetPartsOpenQuoteLines(string quoteno, List<string> companylist)
        {
            // Lines of one parts quote, keyed by SALES_QUOTE_NO in a single query.
            TraceUtils.TraceMethodEntry("GetPartsOpenQuoteLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - quoteno:" + quoteno + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_PART_QUOTES_LINES;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.SALES_QUOTE_NO, quoteno);

                // The rewrite runs unconditionally, as in the other single-query methods.
                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetPartsOpenQuoteLines_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetRentalOpenQuotes
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetRentalOpenQuotes(string customercode, List<string> companylist)
        {
            // Rental quotes for one customer in one query; the structure is the same as the
            // equipment and parts quote methods.
            TraceUtils.TraceMethodEntry("GetRentalOpenQuotes_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_RENTAL_QUOTES;
                parameters = new Dictionary<string, object>();
                // The customer code is the only entry sent.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetRentalOpenQuotes_CustomerData");
            return resultSet;
        }

        // Get Rental OpenQuotes for all Customers
        /// <summary>
        /// GetRentalOpenQuotes
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetRentalOpenQuotes(List<string> companylist)
        {
            // Rental quotes for all customers: an empty parameter set and the same query text as
            // the overload above.
            TraceUtils.TraceMethodEntry("GetRentalOpenQuotes_CustomerData");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_RENTAL_QUOTES;
                parameters = new Dictionary<string, object>();

                // With an empty dictionary, the rewrite depends only on the query text and the
                // flags.
                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetRentalOpenQuotes_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetRentalOpenQuoteLines
        /// </summary>
        /// <param name="quoteno"></param>
        /// <returns>DataSet</returns>
        public DataSet GetRentalOpenQuoteLines(string quoteno, List<string> companylist)
        {
            // Lines of one rental quote. The key is SALES_QUOTE_NO, the same key the sales, parts
            // and service quote-line methods use.
            TraceUtils.TraceMethodEntry("GetRentalOpenQuoteLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - quoteno:" + quoteno + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_RENTAL_QUOTES_LINES;
                parameters = new Dictionary<string, object>();
                // The quote number is stored as given; null is not rejected here.
                parameters.Add(ExtendDBParameters.SALES_QUOTE_NO, quoteno);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetRentalOpenQuoteLines_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetServiceOpenQuotes
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetServiceOpenQuotes(string customercode, List<string> companylist)
        {
            // Service quotes for one customer through a single GetData call.
            TraceUtils.TraceMethodEntry("GetServiceOpenQuotes_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_SERVICE_QUOTES;
                parameters = new Dictionary<string, object>();
                // The only entry; companylist appears in the trace line.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetServiceOpenQuotes_CustomerData");
            return resultSet;
        }

        // Get Service OpenQuotes for all Customers
        /// <summary>
        /// GetServiceOpenQuotes
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetServiceOpenQuotes(List<string> companylist)
        {
            // Service quotes for all customers: the same query text sent with no entries.
            TraceUtils.TraceMethodEntry("GetServiceOpenQuotes_CustomerData");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_SERVICE_QUOTES;
                parameters = new Dictionary<string, object>();

                // The rewrite and the fetch follow the same steps as the other all-customers
                // overloads.
                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetServiceOpenQuotes_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetServiceOpenQuoteLines
        /// </summary>
        /// <param name="quoteno"></param>
        /// <returns>DataSet</returns>
        public DataSet GetServiceOpenQuoteLines(string quoteno, List<string> companylist)
        {
            // Lines of one service quote, fetched by quote number in a single query.
            TraceUtils.TraceMethodEntry("GetServiceOpenQuoteLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - quoteno:" + quoteno + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_SERVICE_QUOTES_LINES;
                parameters = new Dictionary<string, object>();
                // The key is SALES_QUOTE_NO, shared with the other quote-line methods.
                parameters.Add(ExtendDBParameters.SALES_QUOTE_NO, quoteno);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetServiceOpenQuoteLines_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetEquipmentOrderHistory
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetEquipmentOrderHistory(string customercode, List<string> companylist)
        {
            // Equipment order history for one customer in one query; the customer code is the only
            // entry.
            TraceUtils.TraceMethodEntry("GetEquipmentOrderHistory_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_EQUIPMENT_ORDER_HISTORY;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);

                // The rewrite is unconditional here, unlike in the per-company lookups.
                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentOrderHistory_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetPartsOrderHistory
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetPartsOrderHistory(string customercode, List<string> companylist)
        {
            // Parts order history for one customer code through the single-query pattern.
            TraceUtils.TraceMethodEntry("GetPartsOrderHistory_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_PARTS_ORDER_HISTORY;
                parameters = new Dictionary<string, object>();
                // This is the only entry sent with the parts history query.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetPartsOrderHistory_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetRentalOrderHistory
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetRentalOrderHistory(string customercode, List<string> companylist)
        {
            // Rental order history for one customer code. Its line-level counterparts take either
            // a rental contract number or a customer code.
            TraceUtils.TraceMethodEntry("GetRentalOrderHistory_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_RENTAL_ORDER_HISTORY;
                parameters = new Dictionary<string, object>();
                // This is the only entry sent.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetRentalOrderHistory_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetServiceOrderHistory
        /// </summary>
        /// <param name="customercode"></param>
        /// <returns>DataSet</returns>
        public DataSet GetServiceOrderHistory(string customercode, List<string> companylist)
        {
            // Service order history for one customer in a single query.
            TraceUtils.TraceMethodEntry("GetServiceOrderHistory_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_SERVICE_ORDER_HISTORY;
                parameters = new Dictionary<string, object>();
                // The customer code is stored as given.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetServiceOrderHistory_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetEquipmentOrderHistoryLines
        /// </summary>
        /// <param name="salesorderno"></param>
        /// <returns>DataSet</returns>
        public DataSet GetEquipmentOrderHistoryLines(string salesorderno, List<string> companylist)
        {
            // Lines of one equipment sales order, keyed by SALES_ORDER_NO in one query.
            TraceUtils.TraceMethodEntry("GetEquipmentOrderHistoryLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - salesorderno:" + salesorderno + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_EQUIPMENT_ORDER_HISTORY_LINES;
                parameters = new Dictionary<string, object>();
                // SALES_ORDER_NO is also the key for the parts and service order-line methods; the
                // rental lines method uses RENTAL_CONTRACT_NO instead.
                parameters.Add(ExtendDBParameters.SALES_ORDER_NO, salesorderno);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentOrderHistoryLines_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetPartsOrderHistoryLines
        /// </summary>
        /// <param name="salesorderno"></param>
        /// <returns>DataSet</returns>
        public DataSet GetPartsOrderHistoryLines(string salesorderno, List<string> companylist)
        {
            // Lines of one parts sales order. An overload near the end of the class runs the same
            // query text keyed by customer code instead, and both overloads share this trace name.
            TraceUtils.TraceMethodEntry("GetPartsOrderHistoryLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - salesorderno:" + salesorderno + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_PARTS_ORDER_HISTORY_LINES;
                parameters = new Dictionary<string, object>();
                // Here the query receives the order number; the customer-code overload sends
                // CUSTOMER_CODE with the same text instead.
                parameters.Add(ExtendDBParameters.SALES_ORDER_NO, salesorderno);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetPartsOrderHistoryLines_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetRentalOrderHistoryLines
        /// </summary>
        /// <param name="rentalcontractno"></param>
        /// <returns>DataSet</returns>
        public DataSet GetRentalOrderHistoryLines(string rentalcontractno, List<string> companylist)
        {
            // Lines of one rental contract, keyed by RENTAL_CONTRACT_NO rather than a sales order
            // number.
            TraceUtils.TraceMethodEntry("GetRentalOrderHistoryLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - rentalcontractno:" + rentalcontractno + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_RENTAL_ORDER_HISTORY_LINES;
                parameters = new Dictionary<string, object>();
                // RENTAL_CONTRACT_NO is used only by this method in this class.
                parameters.Add(ExtendDBParameters.RENTAL_CONTRACT_NO, rentalcontractno);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetRentalOrderHistoryLines_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetServiceOrderHistoryLines
        /// </summary>
        /// <param name="salesorderno"></param>
        /// <returns>DataSet</returns>
        public DataSet GetServiceOrderHistoryLines(string salesorderno, List<string> companylist)
        {
            // Lines of one service sales order by order number, in a single query. A customer-code
            // overload near the end shares the query text and the trace name.
            TraceUtils.TraceMethodEntry("GetServiceOrderHistoryLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - salesorderno:" + salesorderno + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_SERVICE_ORDER_HISTORY_LINES;
                parameters = new Dictionary<string, object>();
                // The order number goes under SALES_ORDER_NO.
                parameters.Add(ExtendDBParameters.SALES_ORDER_NO, salesorderno);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetServiceOrderHistoryLines_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetRTSContracts
        /// </summary>
        /// <param name="contracttype"></param>
        /// <returns>DataSet</returns>
        public DataSet GetRTSContracts(string customercode, string contracttype, List<string> companylist)
        {
            // Rental contract headers for one customer and contract type. The query is
            // GET_RENTAL_CONTRACT_HEADERS, not the GET_RENTAL_CONTRACTS text used by
            // GetRentalContracts. The overload below drops the customer code.
            TraceUtils.TraceMethodEntry("GetRTSContracts_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine + "contracttype:"
                       + contracttype + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_RENTAL_CONTRACT_HEADERS;
                parameters = new Dictionary<string, object>();
                // Both entries are sent as given; neither is checked for null or empty.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                parameters.Add(ExtendDBParameters.CONTRACT_TYPE, contracttype);

                // The rewrite runs unconditionally before the single fetch.
                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetRTSContracts_CustomerData");
            return resultSet;
        }

        /// <summary>
        /// GetRTSContracts
        /// </summary>
        /// <param name="contracttype"></param>
        /// <returns>DataSet</returns>
        public DataSet GetRTSContracts(string contracttype, List<string> companylist)
        {
            // Contract headers filtered only by contract type, across customers. It shares the
            // query text and trace name with the overload above.
            TraceUtils.TraceMethodEntry("GetRTSContracts_CustomerData");
            TraceUtils.TraceInformation("Parameters - contracttype:" + contracttype + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_RENTAL_CONTRACT_HEADERS;
                parameters = new Dictionary<string, object>();
                // The contract type is the only entry, so the result is not narrowed to a
                // customer.
                parameters.Add(ExtendDBParameters.CONTRACT_TYPE, contracttype);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetRTSContracts_CustomerData");
            return resultSet;
        }


        /// <summary> 
        /// GetPartsOrderHistoryLines  
        /// </summary> 
        /// <param name="customercode"></param> 
        /// <returns>DataSet</returns> 
        public DataSet GetPartsOrderHistoryLines(string customercode)
        {
            // Runs the parts order-lines query keyed by customer code instead of order number,
            // with no company list. It shares its trace name with the order-number overload, so
            // logs show the argument label to tell them apart.
            TraceUtils.TraceMethodEntry("GetPartsOrderHistoryLines_CustomerData");
            // The trailing Environment.NewLine makes this trace entry end with a line break.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine);

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_PARTS_ORDER_HISTORY_LINES;
                parameters = new Dictionary<string, object>();
                // The customer code goes into the same query text that the other overload fills
                // with SALES_ORDER_NO.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetPartsOrderHistoryLines_CustomerData");
            return resultSet;
        }


        /// <summary> 
        /// GetRentalOrderHistoryLines 
        /// </summary> 
        /// <param name="customercode"></param> 
        /// <returns>DataSet</returns> 
        public DataSet GetRentalOrderHistoryLines(string customercode)
        {
            // Rental order lines keyed by customer code with no company list; it shares the query
            // text and the trace name with the rental-contract overload.
            TraceUtils.TraceMethodEntry("GetRentalOrderHistoryLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine);

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_RENTAL_ORDER_HISTORY_LINES;
                parameters = new Dictionary<string, object>();
                // CUSTOMER_CODE replaces the RENTAL_CONTRACT_NO entry used by the other overload.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                // A single GetData call with no merge; its result is returned directly.
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetRentalOrderHistoryLines_CustomerData");
            return resultSet;
        }


        /// <summary> 
        /// GetServiceOrderHistoryLines 
        /// </summary> 
        /// <param name="customercode"></param> 
        /// <returns>DataSet</returns> 
        public DataSet GetServiceOrderHistoryLines(string customercode)
        {
            // Service order lines keyed by customer code, using the same query text and trace name
            // as the order-number overload.
            TraceUtils.TraceMethodEntry("GetServiceOrderHistoryLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine);

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_SERVICE_ORDER_HISTORY_LINES;
                parameters = new Dictionary<string, object>();
                // The customer code stands in the place of the SALES_ORDER_NO entry sent by the
                // other overload.
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetServiceOrderHistoryLines_CustomerData");
            return resultSet;
        }


        /// <summary> 
        /// GetRentalInvoiceLines 
        /// </summary> 
        /// <param name="invoiceno"></param> 
        /// <returns>DataSet</returns> 
        public DataSet GetRentalInvoiceLines(string invoiceno)
        {
            // Lines of one rental invoice by invoice number. This and the two methods below take
            // no company list and run a single query each.
            TraceUtils.TraceMethodEntry("GetRentalInvoiceLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - invoiceno:" + invoiceno + Environment.NewLine);

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_RENTAL_INVOICE_LINES;
                parameters = new Dictionary<string, object>();
                // INVOICE_NO is the same key as in GetSalesInvoicesLines, here paired with the
                // rental invoice-lines query text.
                parameters.Add(ExtendDBParameters.INVOICE_NO, invoiceno);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                // The fetched DataSet goes straight to the caller.
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetRentalInvoiceLines_CustomerData");
            return resultSet;
        }


        /// <summary> 
        /// GetEquipmentInvoiceLines 
        /// </summary> 
        /// <param name="invoiceno"></param> 
        /// <returns>DataSet</returns> 
        public DataSet GetEquipmentInvoiceLines(string invoiceno)
        {
            // Lines of one equipment invoice, fetched by invoice number in a single query.
            TraceUtils.TraceMethodEntry("GetEquipmentInvoiceLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - invoiceno:" + invoiceno + Environment.NewLine);

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_EQUIPMENT_INVOICE_LINES;
                parameters = new Dictionary<string, object>();
                // The invoice number is stored as given; no trimming happens here.
                parameters.Add(ExtendDBParameters.INVOICE_NO, invoiceno);

                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentInvoiceLines_CustomerData");
            return resultSet;
        }


        /// <summary> 
        /// GetPartsInvoiceLines 
        /// </summary> 
        /// <param name="invoiceno"></param> 
        /// <returns>DataSet</returns> 
        public DataSet GetPartsInvoiceLines(string invoiceno)
        {
            // Lines of one parts invoice by invoice number. Unlike its rental and equipment
            // siblings, its trace line ends without Environment.NewLine.
            TraceUtils.TraceMethodEntry("GetPartsInvoiceLines_CustomerData");
            TraceUtils.TraceInformation("Parameters - invoiceno:" + invoiceno);

            DataSet resultSet = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string dbSqlQuery = ExtendDBProperties.GET_PARTS_INVOICE_LINES;
                parameters = new Dictionary<string, object>();
                // The same INVOICE_NO key is used with the parts invoice-lines query text.
                parameters.Add(ExtendDBParameters.INVOICE_NO, invoiceno);

                // The rewrite runs unconditionally, followed by one GetData call.
                dbSqlQuery = DataManager.AddConditionsToQuery(dbSqlQuery, parameters, false, false);
                resultSet = DataManager.GetData(dbSqlQuery, parameters, DataBaseType.OnlyNAV);
            }
            catch (Exception ex)
            {
                // Traced by message and rethrown unchanged, so the exit trace below is reached
                // only on success.
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetPartsInvoiceLines_CustomerData");
            return resultSet;
        }
        
        
    }
}
