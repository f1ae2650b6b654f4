/*
 * Turns part data from the data layer into the entity objects the sales layer uses: auto-suggest
 * codes, search results, single-part details, prices, warehouse stock, replacements and
 * alternates. The external pricing client is an optional source for prices only. Each public
 * method follows the same pattern: trace entry and parameters, create the data-access object on
 * first use, read table 0 of the returned DataSet row by row, and trace the exit. SearchParts and
 * GetPartDetails call the GetPartPrice overloads to fill each part's Price, copying only the list
 * price. Two app settings choose the routes: IsDBObjectTypeQuery picks in-memory filtering over a
 * stored procedure in search, and CYRANIAIntegration picks the external client over the database
 * for prices. Errors are traced and rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MELNELIN.Part.Data;
using MELNELIN.eSales.Entities;
using MELNELIN.eInfra.DiagnosticsSetup;
using System.Configuration;
using System.Collections.Specialized;

namespace MELNELIN.Part.Business
{
    /// <summary>
    /// One instance keeps its data-access object, its pricing client and its latest results in
    /// fields between calls, so methods run on the same instance see and overwrite each other's
    /// PartsList and PartInfo.
    /// </summary>
    public class PartManager
    {
        /// <summary>
        /// Created by whichever method needs it first, then reused by every later call on this
        /// instance.
        /// </summary>
        Part.Data.Part PartData = null;
        /// <summary>
        /// Shared result list: SearchParts and GetReplacementPartDetails each replace it with a new
        /// list and return that list. GetPartsForAutoSuggest declares a local of the same name, so
        /// it leaves this field untouched.
        /// </summary>
        List<PartsInfo> PartsList = null;
        /// <summary>
        /// Holds the part most recently built by SearchParts, GetPartDetails or
        /// GetReplacementPartDetails; GetPartDetails returns this field directly.
        /// </summary>
        PartsInfo PartInfo = null;
        /// <summary>
        /// The collection is captured when the instance is built, but each setting is looked up by
        /// key at the moment it is used, so both switches below are read on every call.
        /// </summary>
        NameValueCollection appsettings = ConfigurationManager.AppSettings;
        /// <summary>
        /// Pricing client, created the first time either GetPartPrice overload takes the
        /// CYRANIAIntegration route, and reused after that.
        /// </summary>
        eSales.ZensaTra.Parts PartsCYRANIA = null;
        #region Parts Auto Suggest

        /// <summary>
        /// Gets the list of Parts Code based on the Auto Suggest filter value
        /// </summary>
        /// <param name="businesspartnerid"></param>
        /// <param name="partcode"></param>
        /// <param name="userculture"></param>
        /// <param name="companylist"></param>
        /// <returns>List<string></returns>
        public List<string> GetPartsForAutoSuggest(string businesspartnerid, string partcode, string userculture, List<string> companylist)
        {
            // Entry and exit traces are paired by name; the exit trace is not written when an
            // exception leaves the method.
            TraceUtils.TraceMethodEntry("GetPartsForAutoSuggest_PartManager");
            // companylist must not be null: string.Join throws on a null list here, before the try
            // block, so that failure is not traced by the catch below.
            TraceUtils.TraceInformation("Parameters - businesspartnerid:" + businesspartnerid + Environment.NewLine + "partcode:" + partcode + Environment.NewLine + "userculture:" + userculture + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // This local shadows the PartsList field. A null DataSet or one with no tables yields
            // an empty list, not null.
            List<string> PartsList = new List<string>();

            try
            {
                if (PartData == null) PartData = new Part.Data.Part();

                // Only partcode and companylist reach the data layer, which does the matching;
                // every returned row is added as given, so duplicate codes from the query stay in
                // the list.
                DataSet dsSearch = PartData.GetPartsForAutoSuggest(partcode, companylist);

                if (dsSearch != null && dsSearch.Tables.Count > 0)
                {
                    //Iterate the rows to get the Part Codes
                    for (int row = 0; row < dsSearch.Tables[0].Rows.Count; row++)
                    {
                        // ToString on a DBNull gives an empty string, so a null PartCode adds an
                        // empty entry rather than throwing.
                        PartsList.Add(dsSearch.Tables[0].Rows[row]["PartCode"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                // A bare throw keeps the original stack trace; only the message text is traced.
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartsForAutoSuggest_PartManager");
            return PartsList;
        }

        #endregion

        #region Search Parts

        /// <summary>
        /// Searches the Parts
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="orderbyClause"></param>
        /// <param name="businesspartnerid"></param>
        /// <param name="companylist"></param>
        /// <param name="partcode"></param>
        /// <param name="partdescription"></param>
        /// <param name="partmanufacturercode"></param>
        /// <param name="instockstatus"></param>
        /// <param name="userculture"></param>
        /// <returns>List<PartsInfo></returns>
        public List<PartsInfo> SearchParts(int pageindex, int pagesize, string orderbyClause, string businesspartnerid, List<string> companylist, string partcode, string partdescription, List<string> partmanufacturercode, bool instockstatus, string userculture)
        {
            TraceUtils.TraceMethodEntry("SearchParts_PartManager");
            // A null partmanufacturercode is logged as empty, but companylist has no such guard
            // and must not be null.
            TraceUtils.TraceInformation("Parameters - businesspartnerid:" + businesspartnerid + Environment.NewLine + "partcode:" + partcode + Environment.NewLine + "userculture:" + userculture + Environment.NewLine + "partdescription:" + partdescription + Environment.NewLine + "partmanufacturercode:" + (partmanufacturercode != null ? string.Join(",", partmanufacturercode) : string.Empty) + Environment.NewLine + "instockstatus:" + instockstatus.ToString() + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // Records whether the chosen path left rows to map; the mapping loop below runs only
            // when it is true.
            bool Searchflag = false;
            DataTable datatableSearch = null;
            // Only the stored-procedure path fills this table, which carries the total row count
            // used for paging.
            DataTable datatableTotal = null;
            IEnumerable<DataRow> queryResults = null;

            try
            {
                if (PartData == null) PartData = new Part.Data.Part();

                DataSet dsSearch = null;
                // A missing IsDBObjectTypeQuery key converts to false and selects the
                // stored-procedure path; a value other than true or false throws FormatException.
                if (Convert.ToBoolean(appsettings["IsDBObjectTypeQuery"]))	//		if IsDBObjectTypeQuery is true, then query is passing, else Procedure
                {
                    // This path fetches every part for the companies in one call and filters in
                    // memory, so pageindex, pagesize and orderbyClause have no effect here and all
                    // matches come back at once.
                    dsSearch = PartData.GetPartsForSearch(companylist);

                    datatableSearch = dsSearch.Tables[0];
                    // Filters run in insertion order, code first and description second, and each
                    // one narrows the table left by the one before.
                    Dictionary<string, string> dcFilterItem = new Dictionary<string, string>();
                    dcFilterItem.Add("PartCode", partcode);
                    dcFilterItem.Add("PartDescription", partdescription);

                    // Example: 100 rows, partcode "ab" leaves 4 and partdescription "seal" leaves
                    // 1; the table is then that single row and Searchflag is true.
                    foreach (KeyValuePair<string, string> entry in dcFilterItem)
                    {
                        if (entry.Value != null)
                        {
                            // Matching is a case-insensitive substring test on trimmed text, so
                            // "ab" matches "XAB1". A null filter value skips that column, but an
                            // empty string matches every row. A DBNull in the column is treated
                            // as empty text.
                            queryResults = datatableSearch.AsEnumerable().Where(row => (row.Field<string>(entry.Key) ?? string.Empty).Trim().ToLower().Contains(entry.Value.Trim().ToLower()));

                            // CopyToDataTable throws on an empty sequence, which is why the count
                            // is checked before copying.
                            if (queryResults != null && queryResults.Count() > 0)
                            {
                                datatableSearch = queryResults.CopyToDataTable();
                                Searchflag = true;
                            }
                            else
                            {
                                // A filter with no matches ends the text filtering at once. The
                                // null table then also keeps the manufacturer and stock filters
                                // from running, and the method returns an empty list.
                                datatableSearch = null;
                                Searchflag = false;
                                break;
                            }
                        }
                    }

                    // The manufacturer and in-stock filters only run if earlier filters left rows.
                    // With neither manufacturer codes nor in-stock given, the table from the text
                    // filters is used as it stands.
                    if ((partmanufacturercode != null && partmanufacturercode.Count > 0 || instockstatus) && datatableSearch != null && datatableSearch.Rows.Count > 0)
                    {
                        if (instockstatus)
                        {
                            // The manufacturer list is trimmed and lower-cased for every row, so
                            // the cost grows with rows times codes; with no codes every
                            // manufacturer passes. Availability must be stored as a double here.
                            // It is compared as a double, so any positive value counts as in stock.
                            queryResults = datatableSearch.AsEnumerable().Where(row => (partmanufacturercode == null || partmanufacturercode.Count == 0 || partmanufacturercode.Select(listitem => listitem.Trim().ToLower()).Contains(row.Field<string>("ManufacturerCode").Trim().ToLower())) && row.Field<double>("Availability") > 0);
                        }
                        else
                        {
                            // Reached only with a non-empty manufacturer list and instockstatus
                            // false. Codes must match whole values after trimming and
                            // lower-casing, so " a1 " matches "A1" but "A" does not match "A1".
                            queryResults = datatableSearch.AsEnumerable().Where(row => partmanufacturercode.Select(listitem => listitem.Trim().ToLower()).Contains(row.Field<string>("ManufacturerCode").Trim().ToLower()));

                        }
                        // Unlike the text filters, an empty outcome here simply empties the
                        // result; there is nothing left to break out of.
                        if (queryResults != null && queryResults.Count() > 0)
                        {
                            // The narrowed copy replaces the table that the mapping loop below
                            // reads.
                            datatableSearch = queryResults.CopyToDataTable();
                            Searchflag = true;
                        }
                        else
                        {
                            datatableSearch = null;
                            Searchflag = false;
                        }
                    }
                }
                else
                {
                    // Example: codes ["A1", "B2"] are sent as "A1,B2"; a null or empty list is
                    // sent as null, not as an empty string.
                    string sManuCode = string.Empty;
                    if (partmanufacturercode != null && partmanufacturercode.Count > 0)
                        sManuCode = String.Join(",", partmanufacturercode.ToArray());
                    else
                        sManuCode = null;

                    // Here the procedure does the filtering, ordering and paging. It returns the
                    // page in table 0 and the total count in table 1. Searchflag is set even when
                    // the page is empty, which then just produces an empty list.
                    dsSearch = PartData.GetPartsForSearch(pageindex, pagesize, orderbyClause, partcode, partdescription, sManuCode, instockstatus, companylist);

                    datatableSearch = dsSearch.Tables[0];
                    // Reading Tables[1] requires the procedure to return a second result set;
                    // without one this line throws.
                    datatableTotal = dsSearch.Tables[1];
                    Searchflag = true;
                }

                // Collects the codes in row order for the batch price lookup; the database route
                // of that lookup returns prices at the same positions as these codes.
                string[] partCodeCol = new string[datatableSearch != null ? datatableSearch.Rows.Count : 0];
                // PartsList is reset on every call, so when the flag is false the method returns
                // an empty list.
                PartsList = new List<PartsInfo>();
                if (Searchflag)
                {
                    PartsList = new List<PartsInfo>();
                    // j advances with every row, so partCodeCol holds each row's code at the row's
                    // own index.
                    int j = 0;
                    foreach (DataRow dtrSearch in datatableSearch.Rows)
                    {
                        partCodeCol[j] = dtrSearch["PartCode"].ToString();
                        PartInfo = new PartsInfo();
                        PartInfo.PartCode = dtrSearch["PartCode"].ToString();
                        PartInfo.PartDescription = dtrSearch["PartDescription"].ToString();
                        // An empty or null ABCClass is shown as "N/A" here, while GetPartDetails
                        // keeps the raw value.
                        PartInfo.ABCClass = dtrSearch["ABCClass"].ToString() == string.Empty ? "N/A" : dtrSearch["ABCClass"].ToString();
                        PartInfo.StockStatus = dtrSearch["StockStatus"].ToString();
                        PartInfo.Replaced = dtrSearch["Replaced"].ToString();
                        PartInfo.ReplacedPartCode = dtrSearch["ReplacedPartCode"].ToString();
                        PartInfo.ManufacturerCode = dtrSearch["ManufacturerCode"].ToString();
                        PartInfo.ManufacturerDescription = dtrSearch["ManufacturerDescription"].ToString();
                        PartInfo.UnitCode = dtrSearch["InventoryUnit"].ToString();
                        PartInfo.UnitDescription = dtrSearch["UnitDescription"].ToString();
                        // Availability is converted from the object itself, so a DBNull throws
                        // InvalidCastException. Weight goes through ToString, where an empty value
                        // throws FormatException instead.
                        PartInfo.Availability = Convert.ToDouble(dtrSearch["Availability"]);
                        PartInfo.Weight = Convert.ToDouble(dtrSearch["Weight"].ToString());
                        PartInfo.WeightUnit = dtrSearch["WeightUnit"].ToString();
                        PartInfo.PartGroup = dtrSearch["PartGroup"].ToString();
                        PartInfo.AlternatePartCount = dtrSearch["AlternatePartCount"].ToString();
                        PartInfo.Currency = dtrSearch["Currency"].ToString();
                        // datatableTotal is only assigned on the stored-procedure path. On the
                        // in-memory path it is null, and the row count of the filtered table is used.
                        PartInfo.TotalRecords = datatableTotal != null ? Convert.ToInt32(datatableTotal.Rows[0]["TotalRecords"].ToString()) : datatableSearch.Rows.Count;
                        // Each part starts with an empty PartPricing, so the price loop below can
                        // assign into it and parts without a price still carry one.
                        PartInfo.Price = new PartPricing();
                        if (!PartsList.Contains(PartInfo))
                            PartsList.Add(PartInfo);
                        j++;
                    }

                    PartPricing[] priceResults = null;
                    // One batch call prices every code in the result, so on the procedure path
                    // only the current page is priced.
                    priceResults = GetPartPrice(partCodeCol, businesspartnerid, companylist);
                    int i = 0;
                    if (priceResults != null)
                    {
                        // Prices are applied by position, not by PartCode: the i-th price goes to
                        // the i-th list entry. Example: codes [X, Y, Z] with the database route
                        // returning [p, null, r] give X price p, leave Y at its defaults and give
                        // Z price r.
                        foreach (PartPricing partPricingItem in priceResults)
                        {
                            // YourPrice, ListPrice and TotalGrossAmount all take the list price.
                            // The discount and core-charge fields of the price result are not
                            // copied into the search results. If more prices come back than there
                            // are parts, indexing past the end of PartsList throws. An empty slot
                            // leaves that part's price at its defaults.
                            if (partPricingItem != null)
                            {
                                PartsList[i].Price.YourPrice = partPricingItem.ListPrice;
                                PartsList[i].Price.ListPrice = partPricingItem.ListPrice;
                                PartsList[i].Price.TotalGrossAmount = partPricingItem.ListPrice;
                            }
                            // i advances for null slots too, which keeps later prices aligned with
                            // their parts.
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SearchParts_PartManager");
            // Returns the field's current list; a later SearchParts or GetReplacementPartDetails
            // call on this instance assigns a new list to the field rather than changing this one.
            return PartsList;
        }

        #endregion

        #region Part Detail
        /// <summary>
        /// Gets the Part Details
        /// </summary>
        /// <param name="partcode"></param>
        /// <param name="businesspartnerid"></param>
        /// <param name="companylist"></param>
        /// <returns>PartInfo</returns>
        public PartsInfo GetPartDetails(string partcode, string businesspartnerid, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartDetails_PartManager");
            // companylist must not be null, because the join here runs before the try block.
            TraceUtils.TraceInformation("Parameters -businesspartnerid:" + businesspartnerid + Environment.NewLine + "partcode:" + partcode + Environment.NewLine + "businesspartnerid:" + businesspartnerid + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);

            try
            {
                if (PartData == null) PartData = new Part.Data.Part();

                // Cleared first so that a part left in the field by an earlier call on this
                // instance is not returned when no row matches.
                PartInfo = null;
                DataSet dsSearch = PartData.GetPartsDetails(partcode, companylist);

                if (dsSearch != null && dsSearch.Tables.Count > 0)
                {
                    //Iterate the rows to find the requested Part
                    for (int j = 0; j < dsSearch.Tables[0].Rows.Count; j++)
                    {
                        // Codes are compared after trimming and lower-casing, so " ab1 " finds
                        // "AB1". The first matching row wins, and the break below stops the scan.
                        if (dsSearch.Tables[0].Rows[j]["PartCode"].ToString().Trim().ToLower() == partcode.Trim().ToLower())
                        {
                            // The result goes into the instance field PartInfo. If no row matches,
                            // null is returned.
                            PartInfo = new PartsInfo();
                            PartInfo.PartCode = dsSearch.Tables[0].Rows[j]["PartCode"].ToString();
                            PartInfo.PartDescription = dsSearch.Tables[0].Rows[j]["PartDescription"].ToString();
                            PartInfo.ABCClass = dsSearch.Tables[0].Rows[j]["ABCClass"].ToString();
                            PartInfo.StockStatus = dsSearch.Tables[0].Rows[j]["StockStatus"].ToString();
                            PartInfo.Replaced = dsSearch.Tables[0].Rows[j]["Replaced"].ToString();
                            PartInfo.ReplacedPartCode = dsSearch.Tables[0].Rows[j]["ReplacedPartCode"].ToString();
                            PartInfo.ManufacturerCode = dsSearch.Tables[0].Rows[j]["ManufacturerCode"].ToString();
                            PartInfo.ManufacturerDescription = dsSearch.Tables[0].Rows[j]["ManufacturerDescription"].ToString();
                            PartInfo.UnitCode = dsSearch.Tables[0].Rows[j]["InventoryUnit"].ToString();
                            PartInfo.UnitDescription = dsSearch.Tables[0].Rows[j]["UnitDescription"].ToString();
                            // Availability and Weight go through ToString, so an empty or DBNull
                            // value throws FormatException, which is traced and rethrown.
                            PartInfo.Availability = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["Availability"].ToString());
                            PartInfo.Weight = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["Weight"].ToString());
                            PartInfo.WeightUnit = dsSearch.Tables[0].Rows[j]["WeightUnit"].ToString();
                            PartInfo.PartGroup = dsSearch.Tables[0].Rows[j]["PartGroup"].ToString();
                            PartInfo.AlternatePartCount = dsSearch.Tables[0].Rows[j]["AlternatePartCount"].ToString();
                            PartInfo.Currency = dsSearch.Tables[0].Rows[j]["Currency"].ToString();

                            //Get Part Pricing
                            PartPricing PriceInfo = null;
                            // This calls the single-code overload, which can return null when no
                            // price is found. In that case the price is left at its defaults.
                            PriceInfo = GetPartPrice(partcode, businesspartnerid, companylist);
                            // Once a row matches, Price is never left null, so callers of a found
                            // part can read Price without checking.
                            PartInfo.Price = new PartPricing();
                            if (PriceInfo != null)
                            {
                                // Only the list price is taken, into all three fields; the
                                // discounts the pricing call computed are not carried over, the
                                // same as in SearchParts.
                                PartInfo.Price.YourPrice = PriceInfo.ListPrice;
                                PartInfo.Price.ListPrice = PriceInfo.ListPrice;
                                PartInfo.Price.TotalGrossAmount = PriceInfo.ListPrice;
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartDetails_PartManager");
            // Returns null when the DataSet is empty or no row's code matches.
            return PartInfo;
        }
        #endregion

        #region GetPartPrice
        /// <summary>
        /// GetPartPrice
        /// </summary>
        /// <param name="partcode"></param>
        /// <param name="businesspartnerid"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public PartPricing[] GetPartPrice(string[] partcode, string businesspartnerid, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartPrice_PartManager");
            TraceUtils.TraceInformation("Parameters - businesspartnerid:" + businesspartnerid + Environment.NewLine + "partcode:" + partcode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // Stays null if the pricing client returns nothing usable, so callers must allow for a
            // null array.
            PartPricing[] PartPriceResults = null;

            try
            {
                // When the CYRANIAIntegration setting is true, prices come from the back-end pricing
                // service for all codes in one request. Otherwise the database is queried. A
                // missing key counts as false.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (PartsCYRANIA == null) PartsCYRANIA = new eSales.ZensaTra.Parts();
                    // The whole code array goes out in one request.
                    eSales.ZensaTra.PartsPricing.RetrievePartsPricingResponseType objCYRANIAResponse = PartsCYRANIA.GetPartPrice(partcode, businesspartnerid, companylist);

                    // Only the first DataArea entry is read; any further entries are not looked
                    // at.
                    if (objCYRANIAResponse != null && objCYRANIAResponse.DataArea != null && objCYRANIAResponse.DataArea.Length != 0 && objCYRANIAResponse.DataArea[0].partPricing != null)
                    {
                        int cnt = objCYRANIAResponse.DataArea[0].partPricing.Length;
                        // The array is sized by the response, not by the input codes, and keeps
                        // the order the service returned.
                        PartPriceResults = new PartPricing[cnt];

                        for (int row = 0; row < cnt; row++)
                        {
                            PartPriceResults[row] = new PartPricing();
                            PartPriceResults[row].PartCode = objCYRANIAResponse.DataArea[0].partPricing[row].partNo;
                            PartPriceResults[row].ListPrice = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].listPrice);
                            PartPriceResults[row].CoreCharge = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].coreCharges);
                            PartPriceResults[row].OrderDiscountPercentage = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].orderDiscount);
                            PartPriceResults[row].OrderDiscountAmount = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].orderDiscountAmount);
                            PartPriceResults[row].PartDiscountPercentage = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].partDiscount);
                            PartPriceResults[row].PartDiscountAmount = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].partDiscountAmount);
                            PartPriceResults[row].TotalGrossAmount = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].grossAmount);
                            // On this route the gross discount is derived: order discount amount
                            // plus part discount amount, e.g. 5 + 2.5 = 7.5. The database route
                            // reads FinalAmount instead.
                            PartPriceResults[row].TotalGrossDiscount = PartPriceResults[row].OrderDiscountAmount + PartPriceResults[row].PartDiscountAmount;
                        }
                    }
                }
                else
                {
                    if (PartData == null) PartData = new Part.Data.Part();

                    // In the database path, each code in the array is priced in turn, and its
                    // price is placed at the same index as the code. A code with no matching
                    // price row leaves its slot null.
                    PartPriceResults = new PartPricing[partcode.Length];
                    for (int k = 0; k < partcode.Length; k++)
                    {
                        // One database call per code, so pricing n parts takes n queries.
                        DataSet dsSearch = PartData.GetPartPrice(partcode[k], businesspartnerid, companylist);

                        if (dsSearch != null && dsSearch.Tables.Count > 0)
                        {
                            //Iterate the rows to find the price of the requested Part
                            for (int j = 0; j < dsSearch.Tables[0].Rows.Count; j++)
                            {
                                // The first row whose trimmed, lower-cased code equals the
                                // requested one fills the slot, and later rows for the same code
                                // are ignored.
                                if (dsSearch.Tables[0].Rows[j]["PartCode"].ToString().Trim().ToLower() == partcode[k].Trim().ToLower())
                                {
                                    PartPriceResults[k] = new PartPricing();
                                    PartPriceResults[k].PartCode = dsSearch.Tables[0].Rows[j]["PartCode"].ToString();
                                    PartPriceResults[k].ListPrice = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["ListPrice"].ToString());
                                    PartPriceResults[k].CoreCharge = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["CoreCharge"].ToString());
                                    PartPriceResults[k].OrderDiscountPercentage = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["OrderDiscount"].ToString());
                                    PartPriceResults[k].OrderDiscountAmount = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["OrderDiscountAmount"].ToString());
                                    PartPriceResults[k].PartDiscountPercentage = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["PartDiscount"].ToString());
                                    PartPriceResults[k].PartDiscountAmount = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["PartDiscountAmount"].ToString());
                                    PartPriceResults[k].TotalGrossAmount = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["TotalGrossAmount"].ToString());
                                    // On this route TotalGrossDiscount takes the FinalAmount
                                    // column rather than summing the two discount amounts.
                                    PartPriceResults[k].TotalGrossDiscount = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["FinalAmount"].ToString());
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartPrice_PartManager");
            // On the database route the array has one slot per input code; on the client route its
            // length follows the response.
            return PartPriceResults;
        }
        #endregion

         #region GetPriceOfPart
        /// <summary>
        /// GetPriceOfPart
        /// </summary>
        /// <param name="partcode"></param>
        /// <param name="businesspartnerid"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public PartPricing GetPartPrice(string partcode, string businesspartnerid,List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartPrice_PartManager");
            TraceUtils.TraceInformation("Parameters - businesspartnerid:" + businesspartnerid + Environment.NewLine + "partcode:" + partcode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // Stays null unless a price is found; GetPartDetails checks for that to keep default
            // prices.
            PartPricing PartPriceResults = null;

            try
            {
                // Same routing rule as the array overload: a missing key counts as false and
                // selects the database.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {

                    if (PartsCYRANIA == null) PartsCYRANIA = new eSales.ZensaTra.Parts();
                    // The client is called with a single code here, unlike the array overload.
                    eSales.ZensaTra.PartsPricing.RetrievePartsPricingResponseType objCYRANIAResponse = PartsCYRANIA.GetPartPrice(partcode, businesspartnerid, companylist);

                    if (objCYRANIAResponse != null && objCYRANIAResponse.DataArea != null && objCYRANIAResponse.DataArea.Length != 0 && objCYRANIAResponse.DataArea[0].partPricing != null)
                    {
                        int cnt = objCYRANIAResponse.DataArea[0].partPricing.Length;

                        // Each pass replaces PartPriceResults, so when the response has several
                        // entries the last one is returned, whatever its partNo.
                        for (int row = 0; row < cnt; row++)
                        {
                            PartPriceResults = new PartPricing();
                            PartPriceResults.PartCode = objCYRANIAResponse.DataArea[0].partPricing[row].partNo;
                            PartPriceResults.ListPrice = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].listPrice);
                            PartPriceResults.CoreCharge = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].coreCharges);
                            PartPriceResults.OrderDiscountPercentage = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].orderDiscount);
                            PartPriceResults.OrderDiscountAmount = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].orderDiscountAmount);
                            PartPriceResults.PartDiscountPercentage = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].partDiscount);
                            PartPriceResults.PartDiscountAmount = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].partDiscountAmount);
                            PartPriceResults.TotalGrossAmount = Convert.ToDouble(objCYRANIAResponse.DataArea[0].partPricing[row].grossAmount);
                            // Same derived discount as the array overload: order discount amount
                            // plus part discount amount.
                            PartPriceResults.TotalGrossDiscount = PartPriceResults.OrderDiscountAmount + PartPriceResults.PartDiscountAmount;
                        }
                    }
                }
                else
                {
                    if (PartData == null) PartData = new Part.Data.Part();

                    DataSet dsSearch = PartData.GetPartPrice(partcode, businesspartnerid, companylist);

                    if (dsSearch != null && dsSearch.Tables.Count > 0)
                    {
                        //Iterate the rows to find the price of the requested Part
                        for (int j = 0; j < dsSearch.Tables[0].Rows.Count; j++)
                        {
                            // Only the first row whose code matches after trimming and
                            // lower-casing is used; the break stops the scan there.
                            if (dsSearch.Tables[0].Rows[j]["PartCode"].ToString().Trim().ToLower() == partcode.Trim().ToLower())
                            {
                                PartPriceResults = new PartPricing();
                                PartPriceResults.PartCode = dsSearch.Tables[0].Rows[j]["PartCode"].ToString();
                                PartPriceResults.ListPrice = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["ListPrice"].ToString());
                                PartPriceResults.CoreCharge = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["CoreCharge"].ToString());
                                PartPriceResults.OrderDiscountPercentage = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["OrderDiscount"].ToString());
                                PartPriceResults.OrderDiscountAmount = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["OrderDiscountAmount"].ToString());
                                PartPriceResults.PartDiscountPercentage = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["PartDiscount"].ToString());
                                PartPriceResults.PartDiscountAmount = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["PartDiscountAmount"].ToString());
                                PartPriceResults.TotalGrossAmount = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["TotalGrossAmount"].ToString());
                                PartPriceResults.TotalGrossDiscount = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["FinalAmount"].ToString());
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPartPrice_PartManager");
            return PartPriceResults;
        }
        #endregion

        #region GetAvailabilityByWarehouse
        /// <summary>
        /// GetAvailabilityByWarehouse
        /// </summary>
        /// <param name="partcode"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<Warehouse> GetAvailabilityByWarehouse(string partcode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetAvailabilityByWarehouse_PartManager");
            TraceUtils.TraceInformation("Parameters - partcode:" + partcode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // Returned empty, not null, when nothing matches.
            List<Warehouse> WarehouseList = new List<Warehouse>();
            Warehouse WarehouseInfo = null;
            try
            {
                if (PartData == null) PartData = new Part.Data.Part();

                // The data layer gets the code and companies; the rows are filtered again below by
                // code.
                DataSet dsSearch = PartData.GetAvailabilityByWarehouse(partcode, companylist);

                if (dsSearch != null && dsSearch.Tables.Count > 0)
                {
                    //Iterate the rows to get the availability per Warehouse
                    for (int j = 0; j < dsSearch.Tables[0].Rows.Count; j++)
                    {
                        // Rows for other part codes are skipped; one entry is built for each
                        // matching warehouse row, in the order the rows come back.
                        if (dsSearch.Tables[0].Rows[j]["PartCode"].ToString().Trim().ToLower() == partcode.Trim().ToLower())
                        {
                            WarehouseInfo = new Warehouse();
                            WarehouseInfo.WarehouseCode = dsSearch.Tables[0].Rows[j]["Warehouse"].ToString();
                            WarehouseInfo.WarehouseType = dsSearch.Tables[0].Rows[j]["WarehouseType"].ToString();
                            // Quantities go through ToString before conversion, so an empty or
                            // DBNull value throws FormatException.
                            WarehouseInfo.OnHand = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["OnHand"].ToString());
                            WarehouseInfo.OnOrder = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["OnOrder"].ToString());
                            WarehouseInfo.Allocated = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["Allocated"].ToString());
                            WarehouseInfo.Available = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["Available"].ToString());
                            if (!WarehouseList.Contains(WarehouseInfo))
                                WarehouseList.Add(WarehouseInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetAvailabilityByWarehouse_PartManager");
            // The list holds one entry per matching row, with no totals across warehouses.
            return WarehouseList;
        }
        #endregion

        #region Get Replacement part details

        /// <summary>
        /// Gets the Replacement Part Details
        /// </summary>
        /// <param name="partcode"></param>
        /// <param name="businesspartnerid"></param>
        /// <param name="manufacturercode"></param>
        /// <param name="userculture"></param>
        /// <param name="companylist"></param>
        /// <returns>List<PartsInfo></returns>
        public List<PartsInfo> GetReplacementPartDetails(string partcode, string businesspartnerid, string manufacturercode, string userculture, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetReplacementPartDetails_PartManager");
            TraceUtils.TraceInformation("Parameters - businesspartnerid:" + businesspartnerid + Environment.NewLine + "partcode:" + partcode + Environment.NewLine + "manufacturercode:" + manufacturercode + Environment.NewLine + "userculture:" + userculture + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // Assigns a fresh list to the shared field; a list returned earlier by SearchParts on
            // this instance is left as it was.
            PartsList = new List<PartsInfo>();

            try
            {
                if (PartData == null) PartData = new Part.Data.Part();

                // Only partcode and companylist are passed to the data layer.
                DataSet dsSearch = PartData.GetReplacementPartsDetails(partcode, companylist);

                if (dsSearch != null && dsSearch.Tables.Count > 0)
                {
                    //Iterate the rows to get the Replacement Parts of the requested Part
                    for (int j = 0; j < dsSearch.Tables[0].Rows.Count; j++)
                    {
                        // Rows are kept when ParentPartCode matches the requested code, both
                        // trimmed and lower-cased. In each result PartCode holds that parent code
                        // and ReplacedPartCode the replacement.
                        if (dsSearch.Tables[0].Rows[j]["ParentPartCode"].ToString().Trim().ToLower() == partcode.Trim().ToLower())
                        {
                            PartInfo = new PartsInfo();
                            PartInfo.PartCode = dsSearch.Tables[0].Rows[j]["ParentPartCode"].ToString();
                            PartInfo.ReplacedPartCode = dsSearch.Tables[0].Rows[j]["ReplacedPartCode"].ToString();
                            PartInfo.ManufacturerCode = dsSearch.Tables[0].Rows[j]["ManufacturerCode"].ToString();
                            // This is parsed as a double, as SearchParts reads Availability.
                            PartInfo.Availability = Convert.ToDouble(dsSearch.Tables[0].Rows[j]["Availability"].ToString());
                            if (!PartsList.Contains(PartInfo))
                                PartsList.Add(PartInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetReplacementPartDetails_PartManager");
            // Returns the field's new list, empty when no row matches.
            return PartsList;
        }
        #endregion

        #region Get Alternate part details

        /// <summary>
        /// Gets the Alternate Part Details
        /// </summary>
        /// <param name="partcode"></param>
        /// <param name="businesspartnerid"></param>
        /// <param name="manufacturercode"></param>
        /// <param name="userculture"></param>
        /// <param name="companylist"></param>
        /// <returns>List<AlternatePartsInfo></returns>
        public List<AlternatePartsInfo> GetAlternatePartDetails(string partcode, string businesspartnerid, string manufacturercode, string userculture, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetAlternatePartDetails_PartManager");
            TraceUtils.TraceInformation("Parameters - businesspartnerid:" + businesspartnerid + Environment.NewLine + "partcode:" + partcode + Environment.NewLine + "manufacturercode:" + manufacturercode + Environment.NewLine + "userculture:" + userculture + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            // A local list, so unlike GetReplacementPartDetails this method leaves the PartsList
            // field alone.
            List<AlternatePartsInfo> AlternatePartsList = new List<AlternatePartsInfo>();
            AlternatePartsInfo AlternatePartsInfo = null;

            try
            {
                if (PartData == null) PartData = new Part.Data.Part();

                DataSet dsSearch = PartData.GetAlternatePartsDetails(partcode, companylist);

                if (dsSearch != null && dsSearch.Tables.Count > 0)
                {
                    //Iterate the rows to get the Alternate Parts of the requested Part
                    for (int j = 0; j < dsSearch.Tables[0].Rows.Count; j++)
                    {
                        // Matching is on ParentPartCode, trimmed and lower-cased. Each kept row
                        // becomes one entry, and PartCode is set to the parent code.
                        if (dsSearch.Tables[0].Rows[j]["ParentPartCode"].ToString().Trim().ToLower() == partcode.Trim().ToLower())
                        {
                            AlternatePartsInfo = new AlternatePartsInfo();
                            AlternatePartsInfo.PartCode = dsSearch.Tables[0].Rows[j]["ParentPartCode"].ToString();
                            AlternatePartsInfo.PartDescription = dsSearch.Tables[0].Rows[j]["PartDescription"].ToString();
                            AlternatePartsInfo.AlternatePartCode = dsSearch.Tables[0].Rows[j]["AlternatePartCode"].ToString();
                            AlternatePartsInfo.ManufacturerCode = dsSearch.Tables[0].Rows[j]["ManufacturerCode"].ToString();
                            AlternatePartsInfo.ManufacturerDescription = dsSearch.Tables[0].Rows[j]["ManufacturerDescription"].ToString();
                            AlternatePartsInfo.Type = dsSearch.Tables[0].Rows[j]["Type"].ToString();
                            // DisplayDetail becomes 1 or 0. Convert.ToBoolean accepts a bool, a
                            // number where non-zero is true, or the text true or false, and throws
                            // on DBNull.
                            AlternatePartsInfo.DisplayDetail = Convert.ToBoolean(dsSearch.Tables[0].Rows[j]["DisplayDetail"]) == true ? 1 : 0;

                            if (!AlternatePartsList.Contains(AlternatePartsInfo))
                                AlternatePartsList.Add(AlternatePartsInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetAlternatePartDetails_PartManager");
            // Returned empty, not null, when no row matches.
            return AlternatePartsList;
        }
        #endregion
    }
}
