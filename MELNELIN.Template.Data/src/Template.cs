/*
 * Fetches inspection-related data from a database, such as templates, service centers, equipment,
 * rentals, addresses, users, meter readings and translations, by passing a query name from
 * ExtendDBProperties and a parameter dictionary to DataManager.GetData. Most methods follow the
 * same path. They write a start trace entry if tracing is on, create the DataManager on first use,
 * and rebuild the shared parameters dictionary from their arguments. They then run the query once
 * per company in companylist, merging each result into the first DataSet. DataManager and
 * parameters are instance fields shared by every method. A failure is logged with the call's
 * arguments, except in GetTemplateSchema and GetTranslation, and the original exception is
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using MELNELIN.eInspection.Data.Entities;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;

namespace MELNELIN.Template.Data
{
    /// <summary>
    /// Holds one DataManager that is created lazily and one parameter dictionary, reused by every
    /// query method. GetExtendUsers, GetMeterReading and GetTranslation each query once; every
    /// other method queries once per company and merges the results.
    /// </summary>
    public class Template
    {
        /// <summary>
        /// Joined to the running method's name with no separator to form the name logged by
        /// LogUtility, so GetTemplate logs as "TemplateGetTemplate".
        /// </summary>
        static string className = "Template";
        /// <summary>
        /// Stays null until a query method first runs, which creates it; all later calls on this
        /// instance reuse that same DataManager.
        /// </summary>
        DataManager DataManager;

        /// <summary>
        /// Each query method replaces this with a new dictionary before adding keys, so no key from
        /// an earlier call reaches the next one; the per-company loops then change only the company
        /// entry between queries.
        /// </summary>
        Dictionary<string, object> parameters;

        /// <summary>
        /// Returns template rows for a template type and dealer by running GET_TEMPLATE once for
        /// each company and merging the results into one DataSet; returns null when companylist is
        /// null or empty, because no query runs.
        /// </summary>
        public DataSet GetTemplate(string templatetype, string dealercode, string productcategoryname, List<string> companylist, string manufaturercode, string userid)
        {
            // Stays null until the first company's query returns; that result then becomes the
            // DataSet that later company results are merged into and that is returned.
            DataSet data = null;
                        // Reflection supplies the running method's name, so here methodname is
                        // "Template" plus "GetTemplate", giving "TemplateGetTemplate".
                        string methodname = className + MethodInfo.GetCurrentMethod().Name;
            // Holds the formatted argument text. It stays empty when no start entry was written,
            // and the catch block checks for that before building it.
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                // Tracing applies only when logging is enabled overall and LogUtility selects this
                // user; because of &&, the per-user lookup is skipped entirely when logging is
                // off.
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // Writes one "name:value" line per argument; only the first company of the
                    // list is written, not the whole list.
                    Parameters = String.Concat("Parameters - templatetype:",templatetype,Environment.NewLine,"dealercode:",dealercode,Environment.NewLine,"productcategoryname:",productcategoryname,Environment.NewLine,"manufaturercode:",manufaturercode,Environment.NewLine,"userid:",userid,Environment.NewLine,"companylist:",companylist[0].ToString(),Environment.NewLine);
                    // The start entry carries the argument text; the end entry written after the
                    // queries pairs with it under the same method name.
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                // Lazy creation: the first method called on this instance builds the DataManager,
                // and every later call reuses it.
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string getttemplate = ExtendDBProperties.GET_TEMPLATE;
                // Type and dealer code are always added, even when null, so the query receives
                // both keys on every call.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.TEMPLATE_TYPE, templatetype);
                parameters.Add(ExtendDBParameters.DEALER_CODE , dealercode);
                // A null category leaves the category key out of the dictionary instead of sending
                // a null value.
                if (productcategoryname!=null)
                parameters.Add(ExtendDBParameters.PRODUCT_CATEGORY_NAME, productcategoryname);
                if (productcategoryname != null)
                    parameters.Add(ExtendDBParameters.MANUFACTURER_CODE, manufaturercode);
                // With a null or empty list the loop never runs; no query is issued and the method
                // returns null rather than an empty DataSet.
                if (companylist != null && companylist.Count > 0)
                {
                    // All other parameters stay fixed and only the company value changes. For
                    // companies A and B, GET_TEMPLATE runs with A and then with B, and B's result
                    // is merged into A's.
                    foreach (string companyname in companylist)
                    {
                        // The first pass adds the company key and later passes overwrite it. The
                        // literal checked here must be the same key
                        // ExtendDBParameters.COMPANY_NAME adds; otherwise the second pass would
                        // call Add on an existing key and throw.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        // The first company's result is kept as returned; only the following
                        // results go through Merge.
                        if (data == null)
                        {
                            data = DataManager.GetData(getttemplate, parameters, DataBaseType.READER);
                        }
                        else
                        {
                            // DataSet.Merge folds the next result into the kept DataSet, matching
                            // tables by name. Rows whose primary key already exists are updated,
                            // other rows are appended, and tables not yet present are added.
                            data.Merge(DataManager.GetData(getttemplate, parameters, DataBaseType.READER));
                        }
                    }
                }

                // Written only when the start entry was written, so a traced call leaves a start
                // and end pair in the log.
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
           }
            catch (Exception ex)
            {
                // Parameters is still empty here when tracing was off, or when the failure came
                // before the start entry was built, so the argument text is built now for the
                // error entry.
                if (Parameters == string.Empty)
                {
                    Parameters = String.Concat("Parameters - templatetype:",templatetype,Environment.NewLine,"dealercode:",dealercode,Environment.NewLine,"productcategoryname:",productcategoryname,Environment.NewLine,"manufaturercode:",manufaturercode,Environment.NewLine,"userid:",userid,Environment.NewLine,"companylist:",companylist[0].ToString(),Environment.NewLine); 
                }
                // The exception entry is written whether or not tracing is enabled for this user,
                // and it carries the exception's message and stack trace.
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // A bare throw rethrows the same exception object with its original stack trace,
                // so callers see the underlying failure, not a new exception from this class.
                throw;
            }
            // Null when companylist was null or empty; otherwise the first company's DataSet with
            // any later results merged into it.
            return data;
        }

        /// <summary>
        /// Uses the same per-company query-and-merge as GetTemplate, but against
        /// GET_TEMPLATE_SCHEMA with only type, dealer and company, and writes no trace or exception
        /// log entries.
        /// </summary>
        public DataSet GetTemplateSchema(string templatetype, string dealercode, List<string> companylist)
        {
            // Null is also the result when companylist is null or empty, since the loop below then
            // makes no call.
            DataSet data = null;

            try
            {
                // This method may be the first one called on the instance, so it also creates the
                // DataManager when needed.
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string getttemplateschema = ExtendDBProperties.GET_TEMPLATE_SCHEMA;
                // A new dictionary for the schema query, with just the template type and dealer
                // code before the company key is added.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.TEMPLATE_TYPE, templatetype);
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                // Each company in the list adds one schema query, so a list of three companies
                // costs three database round trips.
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // On the first pass the company key is added; from the second pass on its
                        // value is replaced in place.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        // The first schema result is kept and later ones are merged in, so tables
                        // with the same name from different companies end up as one table.
                        if (data == null)
                        {
                            data = DataManager.GetData(getttemplateschema, parameters, DataBaseType.READER);
                        }
                        else
                        {
                            data.Merge(DataManager.GetData(getttemplateschema, parameters, DataBaseType.READER));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The catch only rethrows, so schema failures reach the caller unchanged and
                // without a log entry from this method.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns the service centers for an employee id across every company in the list, run
        /// through GetData in STORE_PROCEDURE mode; null for a null or empty list.
        /// </summary>
        public DataSet GetServiceCenters(string accesstoken, string extendemployeeid, List<string> companylist, string userid)
        {
            DataSet data = null;
            // Logged as "TemplateGetServiceCenters", which is how this method's entries can be
            // found in the trace log.
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // The access token is written as a fixed mask, "****", instead of its value,
                    // so the token text never appears in the log.
                    Parameters = String.Concat("Parameters - accesstoken:", "****", Environment.NewLine, "userid:", userid, Environment.NewLine, "extendemployeeid:", extendemployeeid, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine);
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                // Shares the DataManager created by whichever method ran first on this instance.
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string getservicecenters = ExtendDBProperties.GET_SERVICE_CENTERS;
                parameters = new Dictionary<string, object>();
                // The employee id is sent under the USER_ID key; the userid argument is used here
                // only to decide on tracing and to tag log entries.
                parameters.Add(ExtendDBParameters.USER_ID, extendemployeeid);
                // An empty list skips every query and leaves data null even when tracing wrote a
                // start entry.
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // The company value is the only entry that changes from one pass to the
                        // next.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        if (data == null)
                        {
                            // Unlike GetTemplate, the service-center query passes
                            // DataBaseType.STORE_PROCEDURE to GetData.
                            data = DataManager.GetData(getservicecenters, parameters, DataBaseType.STORE_PROCEDURE);
                        }
                        else
                        {
                            // Each later company's service centers are merged into the first
                            // result by table name.
                            data.Merge(DataManager.GetData(getservicecenters, parameters, DataBaseType.STORE_PROCEDURE));
                        }
                    }
                }
                // Reached only after every company has been queried; if any query throws, the
                // catch logs the error instead.
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
           }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    // The masked token is used here too, so the error entry also leaves out the
                    // token value.
                    Parameters = String.Concat("Parameters - accesstoken:", "****", Environment.NewLine, "userid:", userid, Environment.NewLine, "extendemployeeid:", extendemployeeid, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine); 
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // The exception has been logged above and is passed on unchanged.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns the equipment office rows for an employee and a service center code across all
        /// listed companies, using STORE_PROCEDURE mode.
        /// </summary>
        public DataSet GetEquipmentOffice(string accesstoken, string extendemployeeid, List<string> companylist, string userid, string servicecentercode)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // This start entry also records servicecentercode, after the company line.
                    Parameters = String.Concat("Parameters - accesstoken:", "****", Environment.NewLine, "userid:", userid, Environment.NewLine, "extendemployeeid:", extendemployeeid, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine, "servicecentercode:", servicecentercode, Environment.NewLine);
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string getequipmentoffice = ExtendDBProperties.GET_EQUIPMENT_OFFICE;
                // Rebuilt for this call, so keys left from a previous method, such as a dealer
                // code, are not sent.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.USER_ID, extendemployeeid);
                // The service center code stays the same for every company query; only the company
                // entry is replaced in the loop.
                parameters.Add(ExtendDBParameters.SERVICECENTER, servicecentercode);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // The second and later passes go to the indexer, which overwrites the
                        // value without changing the key set.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }
                        
                        if (data == null)
                        {
                            // The first company's office data becomes the result that later
                            // companies merge into.
                            data = DataManager.GetData(getequipmentoffice, parameters, DataBaseType.STORE_PROCEDURE);
                        }
                        else
                        {
                            // With companies A, B and C, this line runs twice: once for B and once
                            // for C.
                            data.Merge(DataManager.GetData(getequipmentoffice, parameters, DataBaseType.STORE_PROCEDURE));
                        }
                    }
                }
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
           }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = String.Concat("Parameters - accesstoken:", "****", Environment.NewLine, "userid:", userid, Environment.NewLine, "extendemployeeid:", extendemployeeid, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine); 
                }
                // The entry is written under "TemplateGetEquipmentOffice" together with the
                // exception's message and stack trace.
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns equipment details for a unit number across companies. customercode defaults to
        /// an empty string, and that empty string is still sent as the customer parameter rather
        /// than being left out.
        /// </summary>
        public DataSet GetUnitData(string accesstoken, string unitno, List<string> companylist, string userid, string customercode = "")
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // Records unitno and customercode; the token is masked like in the other
                    // token-taking methods.
                    Parameters = String.Concat("Parameters - accesstoken:", "****", Environment.NewLine, "userid:", userid, Environment.NewLine, "unitno:", unitno, Environment.NewLine, "customercode:", customercode, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine);
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                // Unit data comes from the GET_EQUIPMENT_DETAILS query constant.
                string getunitdata = ExtendDBProperties.GET_EQUIPMENT_DETAILS;
                parameters = new Dictionary<string, object>();
                // Unit number and customer code are added once and stay fixed for every company in
                // the loop.
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                parameters.Add(ExtendDBParameters.CUSTOMER_CODE, customercode);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // Company handling is identical to the other looping methods: add on the
                        // first pass, overwrite afterwards.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }


                        if (data == null)
                        {
                            // The first company's equipment details become the returned DataSet.
                            data = DataManager.GetData(getunitdata, parameters, DataBaseType.STORE_PROCEDURE);
                        }
                        else
                        {
                            // Details for later companies are merged into it; a unit found in
                            // several companies gives rows from each unless a primary key makes
                            // them overlap.
                            data.Merge(DataManager.GetData(getunitdata, parameters, DataBaseType.STORE_PROCEDURE));
                        }
                    }
                }
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
           }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = String.Concat("Parameters - accesstoken:", "****", Environment.NewLine, "userid:", userid, Environment.NewLine, "unitno:", unitno, Environment.NewLine, "customercode:", customercode, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine); 
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // Rethrown after logging, so GetUnitData never swallows a failure or returns a
                // partial DataSet on error.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns the received-from rows for a unit number across all listed companies; takes no
        /// access token and queries in STORE_PROCEDURE mode.
        /// </summary>
        public DataSet GetReceivedFrom(string unitno, List<string> companylist, string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // Only userid, unitno and the first company are recorded, because these are
                    // the method's only arguments.
                    Parameters = String.Concat("Parameters - userid:", userid, Environment.NewLine, "unitno:", unitno, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine);
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                // Names the GET_EQUIPMENT_RECEIVEDFROM query, which each company pass below
                // reruns.
                string Receivedfrom = ExtendDBProperties.GET_EQUIPMENT_RECEIVEDFROM;
                parameters = new Dictionary<string, object>();
                // The unit number is the only fixed parameter; the company key is added inside the
                // loop.
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // A dictionary rebuilt just above always lacks the company key on the
                        // first pass, so that pass takes the Add branch.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        if (data == null)
                        {
                            // The first result is kept as is.
                            data = DataManager.GetData(Receivedfrom, parameters, DataBaseType.STORE_PROCEDURE);
                        }
                        else
                        {
                            // Later companies' received-from rows are merged in by table name.
                            data.Merge(DataManager.GetData(Receivedfrom, parameters, DataBaseType.STORE_PROCEDURE));
                        }
                    }
                }

                // The end entry follows the last company query.
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = String.Concat("Parameters - userid:", userid, Environment.NewLine, "unitno:", unitno, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine);
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // Callers receive the original exception after it has been logged.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns location rows for a unit number across all listed companies from
        /// GET_EQUIPMENT_LOCATION, following the same shape as GetReceivedFrom.
        /// </summary>
        public DataSet GetLocation(string unitno, List<string> companylist, string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters =string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // The argument text matches the layout used by GetReceivedFrom: userid,
                    // unitno, then the first company.
                    Parameters = String.Concat("Parameters - userid:",userid, Environment.NewLine,"unitno:",unitno,Environment.NewLine,"companylist:",companylist[0].ToString(),Environment.NewLine);
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                // The location query is rerun once per company with the same unit number.
                string location = ExtendDBProperties.GET_EQUIPMENT_LOCATION;
                parameters = new Dictionary<string, object>();
                // The unit number goes in once, before the company loop starts.
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // Only the company value varies between the location queries.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }
                        if (data == null)
                        {
                            // The first location result starts the returned DataSet.
                            data = DataManager.GetData(location, parameters, DataBaseType.STORE_PROCEDURE);
                        }
                        else
                        {
                            // Location rows from later companies are appended or updated by
                            // primary key through Merge.
                            data.Merge(DataManager.GetData(location, parameters, DataBaseType.STORE_PROCEDURE));
                        }
                    }
                }
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = String.Concat("Parameters - userid:",userid, Environment.NewLine,"unitno:",unitno,Environment.NewLine,"companylist:",companylist[0].ToString(),Environment.NewLine); 
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // Rethrows after writing the exception entry.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns the purpose master rows for a dealer across all listed companies; this query
        /// passes DataBaseType.READER to GetData.
        /// </summary>
        public DataSet GetPurposeMaster(string accesstoken, string dealercode, List<string> companylist, string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // The dealer code is recorded with the masked token and the first company.
                    Parameters = String.Concat("Parameters - accesstoken:", "****", Environment.NewLine, "userid:", userid, Environment.NewLine, "dealercode:", dealercode, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine);
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                // GET_PURPOSE_MASTER is run once per company with the dealer code held fixed.
                string getpurposemaster = ExtendDBProperties.GET_PURPOSE_MASTER;
                parameters = new Dictionary<string, object>();
                // The dealer code is the only fixed key, so each query is keyed by dealer plus
                // company.
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // Add on the first pass, overwrite on later passes, as in the other
                        // looping methods.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        if (data == null)
                        {
                            // Runs in READER mode, like GetTemplate, rather than STORE_PROCEDURE.
                            data = DataManager.GetData(getpurposemaster, parameters, DataBaseType.READER);
                        }
                        else
                        {
                            // Later companies' purpose rows are merged into the first result.
                            data.Merge(DataManager.GetData(getpurposemaster, parameters, DataBaseType.READER));
                        }
                    }
                }
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = String.Concat("Parameters - accesstoken:", "****", Environment.NewLine, "userid:", userid, Environment.NewLine, "dealercode:", dealercode, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine);
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // The original exception goes back to the caller after being logged.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns the saved inspection data for a response line across all listed companies.
        /// Unlike GetTemplate, category and manufacturer are always sent, even when null or the
        /// default empty string.
        /// </summary>
        public DataSet GetFilledTemplate(string responselineid, string productcategoryname, List<string> companylist, string username, string dealercode, string userid,string manufacturer="")
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // This entry records seven arguments, including username and manufacturer.
                    Parameters = String.Concat("Parameters - responselineid:",responselineid,Environment.NewLine,"userid:",userid,Environment.NewLine,"productcategoryname:",productcategoryname,Environment.NewLine,"username:",username,Environment.NewLine,"dealercode:",dealercode,Environment.NewLine,"manufacturer:",manufacturer,Environment.NewLine,"companylist:",companylist[0].ToString(),Environment.NewLine);
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                // Filled-template data comes from the GET_INSPECTION_DATA query.
                string getfilledtemplate = ExtendDBProperties.GET_INSPECTION_DATA;
                parameters = new Dictionary<string, object>();
                // Response line, category, user name, dealer and manufacturer are added
                // unconditionally and stay fixed across company passes.
                parameters.Add(ExtendDBParameters.RESPONSELINESID, responselineid);
                parameters.Add(ExtendDBParameters.PRODUCT_CATEGORY_NAME, productcategoryname);
                parameters.Add(ExtendDBParameters.USER_NAME,username);
                parameters.Add(ExtendDBParameters.DEALER_CODE,dealercode);
                parameters.Add(ExtendDBParameters.MANUFACTURER_CODE, manufacturer);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // The company key is added once and then overwritten for each further
                        // company.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        if (data == null)
                        {
                            // READER mode, as with the template query.
                            data = DataManager.GetData(getfilledtemplate, parameters, DataBaseType.READER);
                        }
                        else
                        {
                            // For two companies, the inspection data of the second is merged into
                            // the first before the DataSet is returned.
                            data.Merge(DataManager.GetData(getfilledtemplate, parameters, DataBaseType.READER));
                        }
                    }
                }
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = String.Concat("Parameters - responselineid:",responselineid,Environment.NewLine,"userid:",userid,Environment.NewLine,"productcategoryname:",productcategoryname,Environment.NewLine,"username:",username,Environment.NewLine,"dealercode:",dealercode,Environment.NewLine,"manufacturer:",manufacturer,Environment.NewLine,"companylist:",companylist[0].ToString(),Environment.NewLine); 
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // Rethrows after the exception entry; no partial data is returned on failure.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns the department description for an employee id across all listed companies, in
        /// STORE_PROCEDURE mode.
        /// </summary>
        public DataSet GetDepartmentDescription(string accesstoken,string extendemployeeid,List<string> companylist,string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // The employee id and first company are logged along with the masked token.
                    Parameters = String.Concat("Parameters - accesstoken:","****",Environment.NewLine,"userid:",userid,Environment.NewLine,"extendemployeeid:",extendemployeeid,Environment.NewLine,"companylist:",companylist[0].ToString(),Environment.NewLine);
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                // GET_DEPARTMENTDESCRIPTION is run once per company.
                string getdeptdesc = ExtendDBProperties.GET_DEPARTMENTDESCRIPTION;
                parameters = new Dictionary<string, object>();
                // As in GetServiceCenters, the employee id travels under the USER_ID key.
                parameters.Add(ExtendDBParameters.USER_ID,extendemployeeid);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // Company handling matches the other looping methods.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        if (data == null)
                        {
                            // The first department result is kept.
                            data = DataManager.GetData(getdeptdesc, parameters, DataBaseType.STORE_PROCEDURE);
                        }
                        else
                        {
                            // Each later company's department rows are merged into it.
                            data.Merge(DataManager.GetData(getdeptdesc, parameters, DataBaseType.STORE_PROCEDURE));
                        }
                    }
                }
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
           }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = String.Concat("Parameters - accesstoken:","****",Environment.NewLine,"userid:",userid,Environment.NewLine,"extendemployeeid:",extendemployeeid,Environment.NewLine,"companylist:",companylist[0].ToString(),Environment.NewLine); 
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // Logged, then rethrown unchanged.
                throw;
            }
            return data;
        }
        /// <summary>
        /// Returns the address rows for an address code across all listed companies, in
        /// STORE_PROCEDURE mode.
        /// </summary>
        public DataSet GetAddress(string addresscode,List<string> companylist,string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // Only the address code, userid and first company are recorded.
                    Parameters = String.Concat("Parameters - addresscode:",addresscode,Environment.NewLine,"userid:",userid,Environment.NewLine,"companylist:",companylist[0].ToString(),Environment.NewLine);
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                // GET_ADDRESS is rerun per company with the same address code.
                string getaddress = ExtendDBProperties.GET_ADDRESS;
                parameters = new Dictionary<string, object>();
                // The address code is fixed for every company pass.
                parameters.Add(ExtendDBParameters.ADDRESS_CODE, addresscode);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // The first pass adds the company key and later passes replace its value.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        if (data == null)
                        {
                            // The first company's address rows become the result.
                            data = DataManager.GetData(getaddress, parameters, DataBaseType.STORE_PROCEDURE);
                        }
                        else
                        {
                            // Addresses from later companies are merged in by table name.
                            data.Merge(DataManager.GetData(getaddress, parameters, DataBaseType.STORE_PROCEDURE));
                        }
                    }
                }
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = String.Concat("Parameters - addresscode:",addresscode,Environment.NewLine,"userid:",userid,Environment.NewLine,"companylist:",companylist[0].ToString(),Environment.NewLine);
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // Rethrown after logging.
                throw;
            }
            return data;
        }
        /// <summary>
        /// Returns dealer purpose mapping rows across all listed companies using
        /// GET_PURPOSE_MAPPING in READER mode, with the same arguments and flow as
        /// GetPurposeMaster.
        /// </summary>
        public DataSet GeteXtendPurposeMapping(string accesstoken, string dealercode, List<string> companylist, string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // Logs the same fields as GetPurposeMaster, under the name
                    // "TemplateGeteXtendPurposeMapping".
                    Parameters = String.Concat("Parameters - accesstoken:", "****", Environment.NewLine, "userid:", userid, Environment.NewLine, "dealercode:", dealercode, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine);
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                // The local keeps the name getpurposemaster but holds the GET_PURPOSE_MAPPING
                // query name, which is what each GetData call below receives.
                string getpurposemaster = ExtendDBProperties.GET_PURPOSE_MAPPING;
                parameters = new Dictionary<string, object>();
                // The dealer code is the one fixed key here.
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // Company key handling is unchanged from the other looping methods.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        if (data == null)
                        {
                            // The first company's mapping rows start the result.
                            data = DataManager.GetData(getpurposemaster, parameters, DataBaseType.READER);
                        }
                        else
                        {
                            // Later companies' mappings are merged into it.
                            data.Merge(DataManager.GetData(getpurposemaster, parameters, DataBaseType.READER));
                        }
                    }
                }
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = String.Concat("Parameters - accesstoken:", "****", Environment.NewLine, "userid:", userid, Environment.NewLine, "dealercode:", dealercode, Environment.NewLine, "companylist:", companylist[0].ToString(), Environment.NewLine);
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // The original exception is rethrown after the log entry.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Looks up one translated message for a language and key, running GET_TRANSALATION once in
        /// READER mode. Returns the first row's LanguageMessage text, or an empty string when the
        /// first table has no rows.
        /// </summary>
        public string GetTranslation(string language, string key)
        {
            // The default result: an empty string is returned when no row matches.
            string message = string.Empty;
            DataSet dataset = null;
            try
            {
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string Translation = ExtendDBProperties.GET_TRANSALATION;
                // Only the language and key are sent; this query takes no company.
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.LANGUAGE, language);
                parameters.Add(ExtendDBParameters.KEY, key);
                if (dataset == null)
                {
                    dataset = DataManager.GetData(Translation, parameters, DataBaseType.READER);
                }
                else
                {
                    dataset.Merge(DataManager.GetData(Translation, parameters, DataBaseType.READER));
                }
                // Only row 0 of table 0 is read. If the key matches several rows, the first row's
                // LanguageMessage is returned; a DBNull value there becomes an empty string
                // through ToString.
                if (dataset != null && dataset.Tables[0].Rows.Count > 0)
                {
                    message = dataset.Tables[0].Rows[0]["LanguageMessage"].ToString();
                }
           }
            catch (Exception)
            {
                // Rethrows without logging, because this method takes no userid for LogUtility.
                throw;
            }
            return message;
        }

        /// <summary>
        /// Returns rental line information for a unit, activity and rental contract position across
        /// all listed companies, in STORE_PROCEDURE mode.
        /// </summary>
        public DataSet GetRentalLineInfo(string unitno, string activitytype, string Rentalcontractno, string rentalpositionno, List<string> companylist, string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // Built with + instead of String.Concat; this text ends with the company value
                    // and has no trailing newline.
                    Parameters = "Parameters - userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "rentalcontractno:" + Rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString();
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                // GET_RENTAL_INFO is run once per company.
                string getrentallineinfo = ExtendDBProperties.GET_RENTAL_INFO;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                // The activity type argument is sent under the ACTIVITYMASTERID key.
                parameters.Add(ExtendDBParameters.ACTIVITYMASTERID, activitytype);
                parameters.Add(ExtendDBParameters.RENTAL_CONTRACT_NO, Rentalcontractno);
                // Contract number and position number, with unit and activity, make four fixed
                // keys before the company key is added.
                parameters.Add(ExtendDBParameters.RENTAL_POSITION_NO, rentalpositionno);

                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // Only the company value changes between rental queries.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        if (data == null)
                        {
                            // The first rental result is kept.
                            data = DataManager.GetData(getrentallineinfo, parameters, DataBaseType.STORE_PROCEDURE);
                        }
                        else
                        {
                            // Later companies' rental rows are merged into it.
                            data.Merge(DataManager.GetData(getrentallineinfo, parameters, DataBaseType.STORE_PROCEDURE));
                        }
                    }
                }
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = "Parameters - userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "activitytype:" + activitytype + Environment.NewLine + "rentalcontractno:" + Rentalcontractno + Environment.NewLine + "rentalpositionno:" + rentalpositionno + Environment.NewLine + "companylist:" + companylist[0].ToString();
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // Logged, then rethrown.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns rental service offices for every listed company; the company is the only
        /// parameter, so each pass differs only in company name.
        /// </summary>
        public DataSet GetRentalOffices(List<string> companylist, string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // Only userid and the first company are recorded.
                    Parameters = "Parameters - userid:" + userid + Environment.NewLine +  "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string getrentaloffices = ExtendDBProperties.GET_RENTAL_SERVICE_OFFICE;
                // The dictionary starts empty here; the loop adds the company key as its first and
                // only entry.
                parameters = new Dictionary<string, object>();
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            // After this Add the dictionary holds exactly one key.
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        if (data == null)
                        {
                            // The first company's offices become the result.
                            data = DataManager.GetData(getrentaloffices, parameters, DataBaseType.STORE_PROCEDURE);
                        }
                        else
                        {
                            // Offices of later companies are merged in by table name.
                            data.Merge(DataManager.GetData(getrentaloffices, parameters, DataBaseType.STORE_PROCEDURE));
                        }
                    }
                }

                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = "Parameters - userid:" + userid + Environment.NewLine +  "companylist:" + companylist[0].ToString() + Environment.NewLine; 
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // Rethrown after the exception entry.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns the address of one office code across all listed companies, in STORE_PROCEDURE
        /// mode.
        /// </summary>
        public DataSet GetOfficeAddress(List<string> companylist,string officecode,string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // Records the office code along with userid and the first company.
                    Parameters = "Parameters - userid:" + userid + Environment.NewLine + "officecode:" + officecode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                // GET_ADDRESS_SERVICE_OFFICE is rerun once per company.
                string getoffceaddress = ExtendDBProperties.GET_ADDRESS_SERVICE_OFFICE;
                parameters = new Dictionary<string, object>();
                // The office code is sent under the SERVICECENTER_CODE key and stays fixed for
                // every pass.
                parameters.Add(ExtendDBParameters.SERVICECENTER_CODE, officecode);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // Add on the first pass, overwrite afterwards.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        if (data == null)
                        {
                            // The first office address result is kept.
                            data = DataManager.GetData(getoffceaddress, parameters, DataBaseType.STORE_PROCEDURE);
                        }
                        else
                        {
                            // Address rows from later companies are merged into it.
                            data.Merge(DataManager.GetData(getoffceaddress, parameters, DataBaseType.STORE_PROCEDURE));
                        }
                    }
                }
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = "Parameters - userid:" + userid + Environment.NewLine + "officecode:" + officecode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine; 
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // Logged, then rethrown.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns the users for one company and service center with a single GET_EXTEND_USERS
        /// query in STORE_PROCEDURE mode; there is no company list, so no loop and no merge.
        /// </summary>
        public DataSet GetExtendUsers(string companyname, string servicecentercode, string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // The company is logged directly because the method takes a single company
                    // name, not a list.
                    Parameters = "Parameters - companyname:" + companyname + Environment.NewLine + "userid:" + userid + Environment.NewLine + "servicecentercode:" + servicecentercode + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string getpeoplelist = ExtendDBProperties.GET_EXTEND_USERS;
                parameters = new Dictionary<string, object>();
                // The dictionary is new, so the company key can be added with a plain Add; no key
                // check is needed.
                parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                parameters.Add(ExtendDBParameters.SERVICECENTER_CODE, servicecentercode);
                 
                // Whatever GetData returns is passed back as is, without merging.
                data = DataManager.GetData(getpeoplelist, parameters, DataBaseType.STORE_PROCEDURE);
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = "Parameters - companyname:" + companyname + Environment.NewLine + "userid:" + userid + Environment.NewLine + "servicecentercode:" + servicecentercode + Environment.NewLine; 
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // Rethrown after logging, so callers see the original exception.
                throw;
            }
            return data;
        }
        /// <summary>
        /// Returns activity information for a unit, model, dealer and old unit number across all
        /// listed companies, in READER mode.
        /// </summary>
        public DataSet GetActivityInformation(string unitno, string model, string dealercode, string oldunitno, List<string> companylist, string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // Logs all four lookup values plus userid and the first company.
                    Parameters = "Parameters - userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "model:" + model + Environment.NewLine + "oldunitno:"+oldunitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                // GET_ACTIVITY_INFORMATION is rerun once per company.
                string getacitivityinformation = ExtendDBProperties.GET_ACTIVITY_INFORMATION;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                parameters.Add(ExtendDBParameters.MODEL_CODE, model);
                parameters.Add(ExtendDBParameters.DEALER_CODE, dealercode);
                // Unit, model, dealer and old unit number are the four fixed keys, added before
                // the company loop.
                parameters.Add(ExtendDBParameters.OLD_UNIT_NUMBER, oldunitno);
                if (companylist != null && companylist.Count > 0)
                {
                    foreach (string companyname in companylist)
                    {
                        // Only the company value changes between the activity queries.
                        if (!this.parameters.ContainsKey("@CompanyName"))
                        {
                            this.parameters.Add(ExtendDBParameters.COMPANY_NAME, companyname);
                        }
                        else
                        {
                            this.parameters["@CompanyName"] = companyname;
                        }

                        if (data == null)
                        {
                            // The first company's activity data is kept.
                            data = DataManager.GetData(getacitivityinformation, parameters, DataBaseType.READER);
                        }
                        else
                        {
                            // Later companies' activity rows are merged into it.
                            data.Merge(DataManager.GetData(getacitivityinformation, parameters, DataBaseType.READER));
                        }
                    }
                }
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = "Parameters - userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "dealercode:" + dealercode + Environment.NewLine + "model:" + model + Environment.NewLine + "oldunitno:" + oldunitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine; 
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // The original exception is passed on after the log entry.
                throw;
            }
            return data;
        }

        /// <summary>
        /// Returns meter readings for a unit with a single STORE_PROCEDURE query that uses only the
        /// first company in the list; any further companies are not queried.
        /// </summary>
        public DataSet GetMeterReading(string accesstoken, string unitno, List<string> companylist, string userid)
        {
            DataSet data = null;
            string methodname = className + MethodInfo.GetCurrentMethod().Name;
            string Parameters = string.Empty;
            string EnterdTime = string.Empty;
            try
            {
                bool isEmployeeForTraceLog = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (isEmployeeForTraceLog)
                {
                    // The token is masked; the unit number and first company are recorded.
                    Parameters = "Parameters - accesstoken:" + "****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_START, Parameters, string.Empty, string.Empty, string.Empty);
                }
                if (DataManager == null)
                {
                    DataManager = new DataManager();
                }
                string getmeterreading = ExtendDBProperties.GET_METER_READING;
                parameters = new Dictionary<string, object>();
                // Indexes the list directly, so companylist must be non-null with at least one
                // entry; a null list throws NullReferenceException and an empty one
                // ArgumentOutOfRangeException, and the catch then logs it.
                parameters.Add(ExtendDBParameters.COMPANY_NAME, companylist[0]);
                parameters.Add(ExtendDBParameters.UNIT_NUMBER, unitno);
                // One query, one result, with no merge step.
                data = DataManager.GetData(getmeterreading, parameters, DataBaseType.STORE_PROCEDURE);
                if (isEmployeeForTraceLog)
                {
                    LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (Parameters == string.Empty)
                {
                    Parameters = "Parameters - accesstoken:" + "****" + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine; 
                }
                LogUtility.AddLogDetails(userid, methodname, LoggingConstants.MSG_METHOD_EXCEPTION, Parameters, string.Empty, ex.Message, ex.StackTrace);
                // Rethrown after the exception entry is written.
                throw;
            }
            return data;
        }

    }
}
