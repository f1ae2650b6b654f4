/*
 * Builds equipment search results, autocomplete suggestions and filter lookup tables for a list of
 * companies. Each public method creates the shared Data.Equipment object in EqpData if it is still
 * null, runs one query on it and maps the columns of the first result table into ModelInfo,
 * EquipmentInfo, ManufactureInfo, ProductCategory, dictionaries or string lists.
 * SearchModelHeaders can reuse a very recent identical result kept in the process-wide
 * MemoryCache. SearchModels adds paging totals, duplicate removal and image URLs from IdmManager
 * or ImageManager, chosen by application config. Every public method traces its entry, logs the
 * message of any exception in its try block and rethrows it, so the exit trace runs only on
 * success.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Linq;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Entities;
using MELNELIN.User.Business;
using MELNELIN.Document.Business;
using System.Runtime.Caching;

namespace MELNELIN.Equipment.Business
{
    /// <summary>
    /// Apart from the collaborators created on first use and kept in the fields below, nothing is
    /// kept between calls; the cached search entries read by SearchModelHeaders live in
    /// MemoryCache.Default and are shared by every instance in the process.
    /// </summary>
    public class ModelSearchManager
    {
        /// <summary>
        /// Data access object that the first public method to run creates and that later calls on
        /// this instance reuse.
        /// </summary>
        Data.Equipment EqpData;

        NameValueCollection appsettings;

        /// <summary>
        /// SearchModels creates a new one on each call that asks for images; only its IsIdmEnabled
        /// setting is read.
        /// </summary>
        ApplicationConfigManager appconfigmangr;

        /// <summary>
        /// Created by the first image lookup that runs with IDM enabled in application config, then
        /// reused.
        /// </summary>
        IdmManager IdmManager;

        /// <summary>
        /// Created by the non-IDM image path or by either default-image path in SearchModels, then
        /// reused.
        /// </summary>
        ImageManager ImgManager;

        /// <summary>
        /// Returns one ModelInfo per row of the first result table, with every field trimmed.
        /// Unlike SearchModels, no duplicates are removed. An identical request made within two
        /// seconds of the cached result's stored time reuses that DataSet instead of running the
        /// query.
        /// </summary>
        public List<ModelInfo> SearchModelHeaders(string searchkey, List<string> companylist, string dataLanguageCode, bool showProdCat = false, string defProdCatList = "")
        {
            TraceUtils.TraceMethodEntry("SearchModelHeaders_ModelSearchManager");
            // A null companylist makes string.Join throw ArgumentNullException here, outside the
            // try, so that failure is neither traced as an error nor passed through the catch.
            TraceUtils.TraceInformation("Parameters - searchkey:" + searchkey + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<ModelInfo> suggestions = new List<ModelInfo>();
            DataSet ds = null;
            try
            {
                if (EqpData == null)
                {
                    EqpData = new Data.Equipment();
                }
                // Single quotes are doubled before the key reaches the data layer, so O'Neil
                // becomes O''Neil. The cached-result path skips the query.
                searchkey = searchkey.Replace("'", "''");
                // MemoryCache.Default is a single cache for the whole process, so the three
                // entries read and written below are shared by all callers of this method,
                // whatever company they serve. A null searchkey has already failed at the quote
                // replacement above, inside the try.
                ObjectCache cache = MemoryCache.Default;
                // The cached "Suggestions" DataSet is reused only for the request it answers,
                // kept beside it as "SuggestionsRequest" (key, company list, language and
                // category filter). "Suggestions" and "TimeOfStoring" are written together by
                // the data layer. If "Suggestions" exists and "TimeOfStoring" does not, the
                // unboxing cast below throws.
                string request = searchkey + "|" + string.Join(",", companylist) + "|" + dataLanguageCode + "|" + showProdCat + "|" + defProdCatList;
                // Both tests must pass: a "Suggestions" entry exists, and the last recorded
                // request string matches this one exactly. Example: key "pump", companies C1 and
                // C2, language EN and default arguments give "pump|C1,C2|EN|False|"; listing the
                // companies as C2,C1 gives a different string and a new query.
                if (cache.GetCacheItem("Suggestions") != null && (string)cache["SuggestionsRequest"] == request)
                {
                    // Example: a result stored 1.5 seconds ago passes the check below and is
                    // reused; one stored exactly 2 seconds ago fails it and the query runs again.
                    TimeSpan diff = DateTime.Now.Subtract((DateTime)cache["TimeOfStoring"]);
                    // TotalSeconds is the whole elapsed time, so an entry stored 61 seconds ago
                    // is not reused.
                    if (diff.TotalSeconds < 2)
                    {
                        // The cached DataSet is only read by the loop below and is never changed
                        // here.
                        ds = (DataSet)cache["Suggestions"];
                    }
                    else
                    {
                        // The request matches but the entry is too old, so the same query runs
                        // again. This method does not write the result or a new time into the
                        // cache itself.
                        ds = EqpData.SearchModelHeaders(searchkey, companylist, dataLanguageCode, showProdCat, defProdCatList);
                    }
                }
                else
                {
                    // There is no cached result, or it answers a different request, so the data
                    // layer is queried with the quote-doubled key.
                    ds = EqpData.SearchModelHeaders(searchkey, companylist, dataLanguageCode, showProdCat, defProdCatList);
                }
                // Written after both paths, so the next call compares against this request. If the
                // query above throws, this line is skipped and the previous request string stays.
                cache["SuggestionsRequest"] = request;

                // A null DataSet, or one with no tables, gives an empty list rather than an error.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Only the first table is read; any other tables in the DataSet are ignored.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // ToString on a DBNull column gives an empty string, so a null column
                        // becomes "" here rather than null.
                        string modelno = row["ModelCode"].ToString();
                        string modeldesc = row["ModelDescription"].ToString();
                        string manufacturercode = row["ManufacturerCode"].ToString();
                        string productcategorycode = row["ProductCategoryCode"].ToString();
                        ModelInfo model = new ModelInfo();
                        model.Code = modelno.Trim();
                        model.Description = modeldesc.Trim();
                        model.Manufacturer = manufacturercode.Trim();
                        model.ProductCategoryCode = productcategorycode.Trim();
                        suggestions.Add(model);
                    }
                }
            }
            catch (Exception expctn)
            {
                // Only the message is traced. The bare throw rethrows the original exception with
                // its stack trace, and the exit trace below is skipped.
                TraceUtils.TraceError(expctn.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SearchModelHeaders_ModelSearchManager");
            return suggestions;
        }

        /// <summary>
        /// This is to serach models based on the filter criteria passed.
        /// </summary>
        public List<ModelInfo> SearchModels(int pageindex, int pagesize, List<string> productcategorylist, List<string> manufacturerlist, List<string> lineofbusinesslist, List<string> unitnumber, List<string> modelcodelist, List<string> fleetstatuslist, List<string> equipmentofficelist, string searchkey, List<string> physicalstatuslist, List<string> equipmentstatuslist, List<string> equipmenttypelist, List<string> usedequipmentlist, List<string> rentalcategorieslist, List<string> companylist, string dataLanguageCode, bool imagesRequired , string searchNokey)
        {
            TraceUtils.TraceMethodEntry("SearchModels_ModelSearchManager");
            // Only some filters are traced; the office, status, type, used-equipment and rental
            // lists are not. A null productcategorylist, manufacturerlist, lineofbusinesslist,
            // unitnumber, modelcodelist, fleetstatuslist or companylist throws
            // ArgumentNullException here, outside the try, so only the remaining lists may be
            // null.
            TraceUtils.TraceInformation("Parameters - productcategory:" + string.Join(",", productcategorylist) + Environment.NewLine + 
                "manufacturer:" + string.Join(",", manufacturerlist) + Environment.NewLine + "lineofbusiness:" + string.Join(",", lineofbusinesslist) + Environment.NewLine + 
                "unitnumber:" + string.Join(",", unitnumber) + Environment.NewLine + "modelcode:" + string.Join(",", modelcodelist) + Environment.NewLine + 
                "fleetstatus:" + string.Join(",", fleetstatuslist) + Environment.NewLine + "searchkey:" + searchkey + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // Collects the distinct models in row order. When images are requested, it is replaced
            // by the list the image manager returns.
            List<ModelInfo> productsublist = new List<ModelInfo>();
            ModelInfo model = null;
            DataSet ds = null;
            DocumentManager DocManager = new DocumentManager();
            string productcategories = string.Empty;
            string manufacturers = string.Empty;
            string lineofbusinessls = string.Empty;
            string modelcodes = string.Empty;
            string fleetstatuses = string.Empty;
            string equipmentofficelists = string.Empty;
            string physicalstatuses = string.Empty;
            string equipmentstatuses = string.Empty;
            string equipmenttype = string.Empty;
            string usedequipment = string.Empty;
            string rentalrelevant = string.Empty;
            appsettings = ConfigurationManager.AppSettings;

            try
            {                
                if (EqpData == null)
                {
                    EqpData = new Data.Equipment();
                }

                // Every filter follows the same rule: a non-empty list is joined with commas, and
                // a null or empty list becomes null rather than an empty string. Example:
                // ["EXC","LDR"] gives "EXC,LDR", and [] gives null.
                if (productcategorylist != null && productcategorylist.Count > 0)
                {
                    productcategories = string.Join(",", productcategorylist.ToArray());
                    // Quotes are doubled for product categories, manufacturers, offices, model
                    // codes and lines of business, so D'AMICO becomes D''AMICO. The fleet,
                    // physical status, equipment status, type, used-equipment and rental lists are
                    // passed as joined, without doubling.
                    productcategories = productcategories.Replace("'", "''");
                }
                else
                {
                    productcategories = null;
                }

                if (manufacturerlist != null && manufacturerlist.Count > 0)
                {
                    manufacturers = string.Join(",", manufacturerlist.ToArray());
                    manufacturers = manufacturers.Replace("'", "''");
                }
                else
                {
                    manufacturers = null;
                }

                if (equipmentofficelist != null && equipmentofficelist.Count > 0)
                {
                    equipmentofficelists = string.Join(",", equipmentofficelist.ToArray());
                    equipmentofficelists = equipmentofficelists.Replace("'", "''");
                }
                else
                {
                    equipmentofficelists = null;
                }

                if (fleetstatuslist != null && fleetstatuslist.Count > 0)
                {
                    fleetstatuses = string.Join(",", fleetstatuslist.ToArray());
                }
                else
                {
                    fleetstatuses = null;
                }

                if (modelcodelist != null && modelcodelist.Count > 0)
                {
                    modelcodes = string.Join(",", modelcodelist.ToArray());
                    modelcodes = modelcodes.Replace("'", "''");
                }
                else
                {
                    modelcodes = null;
                }

                if (lineofbusinesslist != null && lineofbusinesslist.Count > 0)
                {
                    lineofbusinessls = string.Join(",", lineofbusinesslist.ToArray());
                    lineofbusinessls = lineofbusinessls.Replace("'", "''");
                }
                else
                {
                    lineofbusinessls = null;
                }

                if (physicalstatuslist != null && physicalstatuslist.Count > 0)
                {
                    physicalstatuses = string.Join(",", physicalstatuslist.ToArray());
                }
                else
                {
                    physicalstatuses = null;
                }

                if (equipmentstatuslist != null && equipmentstatuslist.Count > 0)
                {
                    equipmentstatuses = string.Join(",", equipmentstatuslist.ToArray());
                }
                else
                {
                    equipmentstatuses = null;
                }

                if (equipmenttypelist != null && equipmenttypelist.Count > 0)
                {
                    equipmenttype = string.Join(",", equipmenttypelist.ToArray());
                }
                else
                {
                    equipmenttype = null;
                }

                if (usedequipmentlist != null && usedequipmentlist.Count > 0)
                {
                    usedequipment = string.Join(",", usedequipmentlist.ToArray());
                }
                else
                {
                    usedequipment = null;
                }

                if (rentalcategorieslist != null && rentalcategorieslist.Count > 0)
                {
                    rentalrelevant = string.Join(",", rentalcategorieslist.ToArray());
                }
                else
                {
                    rentalrelevant = null;
                }

                // pageindex and pagesize go straight to the data layer, and no further paging is
                // applied here. Model rows come from the first table. TotalRecords comes from the
                // first row of the second table.
                ds = EqpData.GetEquipmentDetails(companylist, pageindex, pagesize, productcategories, manufacturers, lineofbusinessls, modelcodes, fleetstatuses, equipmentofficelists, searchkey, physicalstatuses, equipmentstatuses, equipmenttype, usedequipment, rentalrelevant, dataLanguageCode, searchNokey);
                // With no rows, productsublist stays empty, but the image step below still runs
                // with nothing to update.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        model = new ModelInfo();
                        model.Code = ds.Tables[0].Rows[i]["ModelCode"].ToString().Trim();
                        model.Description = ds.Tables[0].Rows[i]["Description"].ToString().Trim();
                        model.Manufacturer = ds.Tables[0].Rows[i]["Manufacturer"].ToString().Trim();
                        model.ProductCategoryCode = ds.Tables[0].Rows[i]["ProductCategoryCode"].ToString().Trim();
                        // Convert.ToInt32 on the text form throws FormatException for empty or
                        // non-numeric text, such as a DBNull column. That ends the whole search
                        // through the outer catch.
                        model.UnitCount = Convert.ToInt32(ds.Tables[0].Rows[i]["UnitCount"].ToString().Trim());
                        // Every model gets the same value from the first row of the second table.
                        // If that table is missing, this throws and the search is aborted.
                        model.TotalRecords = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalRecords"].ToString());
                        // Only the first row for each Code and Manufacturer pair is kept, compared
                        // case-sensitively. Example: rows (X1, ACME), (X1, ACME) and (X1, BETA)
                        // keep two models, and the second ACME row's UnitCount is dropped, not
                        // added.
                        if (!productsublist.Any(p => p.Code == model.Code.Trim() && p.Manufacturer == model.Manufacturer.Trim()))
                        {
                            productsublist.Add(model);
                        }
                    }
                }



                // In either image branch, the list is replaced by the result the image manager
                // returns.
                if (imagesRequired)
                {
                    try
                    {
                        //Added for getting the config setting
                        appconfigmangr = new ApplicationConfigManager();
                        // The setting is read on every call. Any failure in this read, including a
                        // value Convert.ToBoolean cannot convert, or in either lookup below, goes
                        // to the catch below.
                        if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled))
                        {
                            if (IdmManager == null)
                            {
                                IdmManager = new IdmManager();
                            }
                            // The source passed here is "ProductSubCategories" without a company
                            // suffix, unlike the default-image source built below.
                            productsublist = IdmManager.GetProductSubCategoriesImages(productsublist, companylist, "ProductSubCategories", dataLanguageCode);
                        }
                        else
                        {
                            if (ImgManager == null)
                            {
                                ImgManager = new ImageManager();
                            }
                            productsublist = ImgManager.GetProductSubCategoryImages(productsublist, companylist, dataLanguageCode);
                        }
                    }
                    catch (Exception )
                    {
                        // Any exception from the config read or the image lookups is absorbed here
                        // without being traced. Every model gets the same default image instead.
                        // An exception thrown inside this fallback goes to the outer catch.
                        if (ImgManager == null)
                        {
                            ImgManager = new ImageManager();
                        }
                        // The default image source uses only the first company. Example: companies
                        // C01 and C02 give "ProductSubCategories_C01". An empty companylist throws
                        // ArgumentOutOfRangeException, which the outer catch traces and rethrows.
                        string source = "ProductSubCategories_" + companylist[0];
                        string defaultImage = ImgManager.GetDefaultImage(source, dataLanguageCode);
                        productsublist.ForEach(a => a.ImageURL = defaultImage);
                    }
                }
                else
                {
                    // When images are not requested, no per-model lookup is made. Every model gets
                    // the first company's default image, as in the fallback above.
                    if (ImgManager == null)
                    {
                        ImgManager = new ImageManager();
                    }
                    string source = "ProductSubCategories_" + companylist[0];
                    string defaultImage = ImgManager.GetDefaultImage(source, dataLanguageCode);
                    productsublist.ForEach(a => a.ImageURL = defaultImage);
                }
            }
            catch (Exception expctn)
            {
                // Any failure outside the image lookups, including one in the default-image path,
                // is traced by message and rethrown unchanged.
                TraceUtils.TraceError(expctn.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SearchModels_ModelSearchManager");
            return productsublist;
        }

        /// <summary>
        /// Fetches every unit number for the companies and filters them in memory, so the cost
        /// grows with the size of the whole unit list rather than the number of matches.
        /// </summary>
        public List<string> SuggestAllUnits(string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("SuggestAllUnits_ModelSearchManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<string> suggestions = new List<string>();
            DataSet ds = null;
            try
            {
                if (EqpData == null)
                {
                    EqpData = new Data.Equipment();
                }
                // The typed unit number is not sent to the data layer; only companylist narrows
                // the query.
                ds = EqpData.GetAllUnitNumbers(companylist);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        string unitno = row["UnitNo"].ToString();
                        // Matching is a substring test that ignores case (lower-cased by the
                        // current culture) after trimming both sides. The stored value is returned
                        // untrimmed. Example: input " ab " matches "XAB-1 " and returns "XAB-1 "
                        // with its trailing space. An empty input matches every unit, and a null
                        // input throws NullReferenceException once any row exists.
                        if (unitno.Trim().ToLower().Contains(unitnumber.Trim().ToLower()))
                        {
                            suggestions.Add(unitno);
                        }
                    }
                }
            }
            catch (Exception expctn)
            {
                TraceUtils.TraceError(expctn.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SuggestAllUnits_ModelSearchManager");
            return suggestions;
        }

        /// <summary>
        /// Maps each manufacturer code to its description from the first result table of the data
        /// layer's manufacturer query.
        /// </summary>
        public Dictionary<string, string> GetManufacturers(List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetManufacturers_ModelSearchManager");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist) + Environment.NewLine);
            Dictionary<string, string> manlist = new Dictionary<string, string>();
            try
            {
                if (EqpData == null)
                {
                    EqpData = new Data.Equipment();
                }
                DataSet ds = EqpData.GetManufacturers(companylist, dataLanguageCode);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Dictionary.Add throws ArgumentException on a repeated code. The catch
                        // traces and rethrows it, so the whole call fails rather than keeping
                        // either row.
                        manlist.Add(ds.Tables[0].Rows[i]["ManufacturerCode"].ToString(), ds.Tables[0].Rows[i]["ManufacturerDesc"].ToString());
                    }
                }
            }
            catch (Exception expctn)
            {
                TraceUtils.TraceError(expctn.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetManufacturers_ModelSearchManager");
            return manlist;
        }

        public Dictionary<string, string> GetLineOfBusiness(List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetLineOfBusiness_ModelSearchManager");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist) + Environment.NewLine);
            Dictionary<string, string> lobdetails = new Dictionary<string, string>();
            try
            {
                if (EqpData == null)
                {
                    EqpData = new Data.Equipment();
                }
                DataSet ds = EqpData.GetLineOfBusiness(companylist, dataLanguageCode);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Keyed by LineOfBusiness. A repeated key throws ArgumentException and
                        // fails the call, as in GetManufacturers.
                        lobdetails.Add(ds.Tables[0].Rows[i]["LineOfBusiness"].ToString(), ds.Tables[0].Rows[i]["Description"].ToString());
                    }
                }
            }
            catch (Exception expctn)
            {
                TraceUtils.TraceError(expctn.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetLineOfBusiness_ModelSearchManager");
            return lobdetails;
        }

        public List<string> GetEquipmentOffices(List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentOffices_ModelSearchManager");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<string> equipmentofficelists = new List<string>();
            try
            {
                if (EqpData == null)
                {
                    EqpData = new Data.Equipment();
                }
                DataSet ds = EqpData.GetEquipmentOffices(companylist);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Office values are kept in row order, with duplicates and surrounding
                        // spaces as returned; repeated values cause no error here, unlike in the
                        // dictionary lookups.
                        equipmentofficelists.Add(ds.Tables[0].Rows[i]["EquipOffice"].ToString());
                    }
                }
            }
            catch (Exception expctn)
            {
                TraceUtils.TraceError(expctn.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentOffices_ModelSearchManager");
            return equipmentofficelists;
        }

        public Dictionary<string, string> GetModels(List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetModels_ModelSearchManager");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist) + Environment.NewLine);
            Dictionary<string, string> modelcodelist = new Dictionary<string, string>();
            try
            {
                if (EqpData == null)
                {
                    EqpData = new Data.Equipment();
                }
                DataSet ds = EqpData.GetModels(companylist, dataLanguageCode);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // The key is the description and the value is the code, the reverse of
                        // GetManufacturers and GetRentalCategory. Two models with the same
                        // description throw ArgumentException and fail the call, even if their
                        // codes differ.
                        modelcodelist.Add(ds.Tables[0].Rows[i]["ModelDescription"].ToString(), ds.Tables[0].Rows[i]["ModelCode"].ToString());
                    }
                }
            }
            catch (Exception expctn)
            {
                TraceUtils.TraceError(expctn.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetModels_ModelSearchManager");
            return modelcodelist;
        }

        public Dictionary<string, string> GetRentalCategory(List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetRentalCategory_ModelSearchManager");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist) + Environment.NewLine);
            Dictionary<string, string> rentalcategory = new Dictionary<string, string>();
            try
            {
                if (EqpData == null)
                {
                    EqpData = new Data.Equipment();
                }
                DataSet ds = EqpData.GetRentalCategory(companylist, dataLanguageCode);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Maps Code to Description. A repeated code throws ArgumentException, as
                        // in the other lookups.
                        rentalcategory.Add(ds.Tables[0].Rows[i]["Code"].ToString(), ds.Tables[0].Rows[i]["Description"].ToString());
                    }
                }
            }
            catch (Exception expctn)
            {
                TraceUtils.TraceError(expctn.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalCategory_ModelSearchManager");
            return rentalcategory;
        }

        /// <summary>
        /// Unlike SuggestAllUnits, the typed unit number goes to the data layer, which does the
        /// matching. The rows are then mapped here without trimming.
        /// </summary>
        public List<EquipmentInfo> AutoSuggestUnits(string unitnumber, List<string> companylist, string dataLanguageCode, bool showProdCat = false, string defProdCatList = "")
        {
            TraceUtils.TraceMethodEntry("AutoSuggestUnits_ModelSearchManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<EquipmentInfo> suggestions = new List<EquipmentInfo>();
            DataSet ds = null;
            try
            {
                if (EqpData == null)
                {
                    EqpData = new Data.Equipment();
                }
                ds = EqpData.GetAutoSuggestUnitNumbers(unitnumber, companylist);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        EquipmentInfo inventory = new EquipmentInfo();
                        inventory.UnitNumber = row["UnitNo"].ToString();
                        // The suggestion label is the unit number itself, so both properties hold
                        // the same text.
                        inventory.AutoSuggLabel = row["UnitNo"].ToString();
                        inventory.ModelCode = row["ModelCode"].ToString();
                        inventory.Manufacturer = row["Manufacturer"].ToString();
                        inventory.ProductCategoryCode = row["ProductCategoryCode"].ToString();
                        suggestions.Add(inventory);
                    }
                }
            }
            catch (Exception expctn)
            {
                TraceUtils.TraceError(expctn.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("AutoSuggestUnits_ModelSearchManager");
            return suggestions;
        }

        /// <summary>
        /// This is to serach auto suggestions based on the manufacture key available.
        /// </summary>
        public List<ManufactureInfo> AutoSuggestManufacture(string manufacture, List<string> companylist, string dataLanguageCode, bool showProdCat = false, string defProdCatList = "")
        {
            TraceUtils.TraceMethodEntry("AutoSuggestManufacture_ModelSearchManager");
            TraceUtils.TraceInformation("Parameters - manufacture:" + manufacture + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<ManufactureInfo> suggestions = new List<ManufactureInfo>();
            DataSet ds = null;
            try
            {
                if (EqpData == null)
                {
                    EqpData = new Data.Equipment();
                }
                // The key and the category filter arguments are passed as given. Every returned
                // row becomes a suggestion, with no trimming and no duplicate removal.
                ds = EqpData.GetAutoSuggestManufacturer(manufacture, companylist, dataLanguageCode, showProdCat, defProdCatList);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        string manufacturerCode = row["ManufacturerCode"].ToString();
                        // A DBNull code or description becomes an empty string through ToString.
                        suggestions.Add(new ManufactureInfo { ManufacturerCode = manufacturerCode, ManufacturerDesc = row["ManufacturerDescription"].ToString() });

                    }
                }
            }
            catch (Exception expctn)
            {
                TraceUtils.TraceError(expctn.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("AutoSuggestManufacture_ModelSearchManager");
            return suggestions;
        }

        /// <summary>
        /// This is to auto suggest product category basees on the product category key.
        /// </summary>
        public List<ProductCategory> AutoSuggestProductCategory(string productcategory, List<string> companylist, string dataLanguageCode, bool showProdCat = false, string defProdCatList = "")
        {
            TraceUtils.TraceMethodEntry("AutoSuggestProductCategory_ModelSearchManager");
            TraceUtils.TraceInformation("Parameters - productcategory:" + productcategory + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<ProductCategory> suggestions = new List<ProductCategory>();
            DataSet ds = null;
            try
            {
                if (EqpData == null)
                {
                    EqpData = new Data.Equipment();
                }
                // The key and the category filter go to the data layer as given; the rows are
                // mapped one to one below.
                ds = EqpData.GetAutoSuggestProductCategory(productcategory, companylist, dataLanguageCode, showProdCat, defProdCatList);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        string productcategorycode = row["ProductCategoryCode"].ToString();
                        // Code and description are copied untrimmed, and rows with the same code
                        // are all kept.
                        suggestions.Add(new ProductCategory { Code = productcategorycode, Description = row["ProductCategoryDesc"].ToString() });

                    }
                }
            }
            catch (Exception expctn)
            {
                TraceUtils.TraceError(expctn.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("AutoSuggestProductCategory_ModelSearchManager");
            return suggestions;
        }
    }
}
