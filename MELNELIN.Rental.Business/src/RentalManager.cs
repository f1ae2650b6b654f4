/*
 * Turns rows from the rental data layer into availability lists, unit details, a pricing item and
 * search suggestions. Each public method creates the shared RentalData accessor if it does not
 * exist yet, fetches a DataSet and walks its first table. Several rows for one unit, matched after
 * trimming and ignoring case, are folded into one object. That object keeps each booking in five
 * parallel lists: start, end, customer, customer code and contract number. A booking is kept only
 * when both its date columns are filled and IsValid finds that it overlaps the caller's preferred
 * window; AvailabilityMatrixByDate then supplies the start and end pair. Except for IsValid, which
 * turns a parse failure into false, every method traces its entry and parameters and traces and
 * rethrows any exception.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using MELNELIN.eSales.Entities;
using MELNELIN.Rental.Data;
using System.Collections.Specialized;
using MELNELIN.eSales.ZensaTra;
using MELNELIN.eInfra.DiagnosticsSetup;



namespace MELNELIN.Rental.Business
{
    /// <summary>
    /// The only state that changes between calls is RentalData, which is created on first use and
    /// then reused. Each method builds its result in local variables and returns it, so one call's
    /// output does not depend on another's.
    /// </summary>
    public class RentalManager
    {
        /// <summary>
        /// Stays null until the first method that needs data creates it, and is then shared by all
        /// later calls on this instance. Every method repeats the null check, so any of them may be
        /// called first.
        /// </summary>
        private global::MELNELIN.Rental.Data.Rental RentalData = null;
        NameValueCollection appsettings = System.Configuration.ConfigurationManager.AppSettings;
        private global::MELNELIN.eSales.ZensaTra.Equipment CYRANIAEqp = null;

        /// <summary>
        /// Get Rental Availability by Model
        /// </summary>
        /// <param name="modelcode"></param>
        /// <param name="manufacturer"></param>
        /// <param name="currequipoffice"></param>
        /// <param name="preferredstartdate"></param>
        /// <param name="preferredenddate"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<ModelRentalAvailability> GetRentalAvailabilitybyModel(string modelcode, string manufacturer,
                                                    string currequipoffice, string preferredstartdate,
                                                    string preferredenddate, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalAvailabilitybyModel_RentalManager");
            // Parameters are traced before the try block. A null companylist makes string.Join
            // throw ArgumentNullException here, which the catch handler below never sees and so
            // never traces.
            TraceUtils.TraceInformation(@"Parameters - modelcode:" + modelcode + Environment.NewLine +
                                        "preferredstartdate:" + preferredstartdate + Environment.NewLine +
                                        "preferredenddate:" + preferredenddate + Environment.NewLine +
                                        "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                        );
            List<ModelRentalAvailability> ListModelRentalAvailability = new List<ModelRentalAvailability>();
            // Receives the one-entry start/end pair from AvailabilityMatrixByDate and is replaced
            // for each row that adds a booking.
            Dictionary<DateTime, DateTime> date = new Dictionary<DateTime, DateTime>();
            try
            {
                if (RentalData == null) RentalData = new global::MELNELIN.Rental.Data.Rental();
                
                // Each apostrophe in the model code is doubled before the value reaches the data
                // layer; manufacturer, office and company list go through unchanged. A null
                // modelcode throws NullReferenceException here, which is traced and rethrown.
                modelcode = modelcode.Replace("'", "''");

                DataSet ds = RentalData.GetRentalAvailabilitybyModel(modelcode, manufacturer, currequipoffice, companylist);
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Each row carries one unit and at most one unavailable range, so a unit with
                    // several bookings spans several rows, which are merged into one result item
                    // below.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string currunitnumber = dr["UnitNo"].ToString().Trim();
                        // A unit already in the list only gains a booking; its header fields keep
                        // the values from its first row. Exists and Find scan the whole result
                        // list for every row, so the work grows with the number of units times the
                        // number of rows.
                        if (ListModelRentalAvailability.Exists(item => item.UnitNumber.Trim().ToLower().Equals(currunitnumber.Trim().ToLower())))
                        {
                            ModelRentalAvailability model = ListModelRentalAvailability.Find(item => item.UnitNumber.Trim().ToLower().Equals(currunitnumber.Trim().ToLower()));
                            // A DBNull date column converts to an empty string, so a row with no
                            // booking adds nothing. IsValid keeps only ranges that overlap the
                            // window. For a window from day 10 to day 20, a booking from day 5 to
                            // day 12 is kept, while one from day 20 to day 25 is dropped because
                            // its start is not before day 20.
                            if (dr["UnavailableStartDate"].ToString() != string.Empty && dr["UnavailableEndDate"].ToString() != string.Empty && IsValid(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate))
                            {
                                // The pair is the row's own range and is not clipped to the
                                // preferred window, so a booking from day 5 to day 12 is stored as
                                // day 5 to day 12 even when the window starts on day 10.
                                date = AvailabilityMatrixByDate(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate);
                                // The five lists are appended together, so index i in each
                                // describes the same booking. Any change here must keep all five
                                // lists the same length.
                                model.UnavailableStartDate.Add(date.First().Key);
                                model.UnavailableEndDate.Add(date.First().Value);
                                model.Customer.Add(dr["Customer"].ToString());
                                model.CustomerCode.Add(dr["CustomerCode"].ToString());
                                model.RentalContractNo.Add(dr["ContractNo"].ToString());
                            }
                        }
                        // This check runs after the merge branch. A unit's first row therefore
                        // skips the branch above and is created here, and a row that was just
                        // merged is not created a second time because its unit already exists.
                        if (!ListModelRentalAvailability.Exists(item => item.UnitNumber.Trim().ToLower().Equals(currunitnumber.Trim().ToLower())))
                        {

                            // The lists start empty, so a unit whose rows have no overlapping
                            // booking is still returned, with zero bookings.
                            ModelRentalAvailability model = new ModelRentalAvailability();
                            model.UnavailableStartDate = new List<DateTime> { };
                            model.UnavailableEndDate = new List<DateTime> { };
                            model.Customer = new List<string> { };
                            model.CustomerCode = new List<string> { };
                            model.RentalContractNo = new List<string> { };

                            // Header fields come from the unit's first row only. UnitNumber is
                            // stored untrimmed, which is why every lookup trims it again before
                            // comparing.
                            model.ModelCode = dr["ModelCode"].ToString();
                            model.UnitNumber = dr["UnitNo"].ToString();
                            model.ModelDescription = dr["ModelDescription"].ToString();
                            model.Manufacturer = dr["Manufacturer"].ToString();
                            model.CurrentEquipmentOffice = dr["CurrentEquipmentOffice"].ToString();
                            model.OwnerEquipmentOffice = dr["OwnerEquipmentOffice"].ToString();
                            if (dr["UnavailableStartDate"].ToString() != string.Empty && dr["UnavailableEndDate"].ToString() != string.Empty && IsValid(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate))
                            {
                                date = AvailabilityMatrixByDate(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate);
                                model.UnavailableStartDate.Add(date.First().Key);
                                model.UnavailableEndDate.Add(date.First().Value);
                                model.Customer.Add(dr["Customer"].ToString());
                                model.CustomerCode.Add(dr["CustomerCode"].ToString());
                                model.RentalContractNo.Add(dr["ContractNo"].ToString());
                            }
                            ListModelRentalAvailability.Add(model);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is traced. throw; rethrows the original exception with its
                // stack trace, and the exit trace below is skipped.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalAvailabilitybyModel_RentalManager");
            return ListModelRentalAvailability;
        }

        /// <summary>
        /// Get Rental Availability by Rental Category
        /// </summary>
        /// <param name="categorycode"></param>
        /// <param name="currequipoffice"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="preferredstartdate"></param>
        /// <param name="preferredenddate"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<ModelRentalAvailability> GetRentalAvailabilitybyRentalCategory(string categorycode, string currequipoffice, string pageindex, string pagesize,
                                                    string preferredstartdate, string preferredenddate, List<string> companylist)
        {
            // Entry and exit are traced under the same names as GetRentalAvailabilitybyModel, so
            // trace output does not tell the two methods apart.
            TraceUtils.TraceMethodEntry("GetRentalAvailabilitybyModel_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - categorycode:" + categorycode + Environment.NewLine +
                                        "preferredstartdate:" + preferredstartdate + Environment.NewLine +
                                        "preferredenddate:" + preferredenddate + Environment.NewLine +
                                        "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                        );
            List<ModelRentalAvailability> listmodelrentalavailability = new List<ModelRentalAvailability>();
            Dictionary<DateTime, DateTime> date = new Dictionary<DateTime, DateTime>();
            try
            {
                if (RentalData == null) RentalData = new global::MELNELIN.Rental.Data.Rental();

                // Apostrophes are doubled in categorycode only. The office, paging values and
                // company list go to the data layer unchanged.
                categorycode = categorycode.Replace("'", "''");

                // Page rows are read from the first table, and a count is read from the first row
                // of the second table. If the first table has rows but the second table or its
                // first row is missing, the index throws, and the exception is traced and
                // rethrown.
                DataSet ds = RentalData.GetRentalAvailabilitybyRentalCategory(categorycode, currequipoffice, pageindex, pagesize, companylist);
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string currunitnumber = dr["UnitNo"].ToString().Trim();
                        // Rows are merged the same way as in GetRentalAvailabilitybyModel: units
                        // are matched after trimming and lowercasing, and a later row only adds a
                        // booking.
                        if (listmodelrentalavailability.Exists(item => item.UnitNumber.Trim().ToLower().Equals(currunitnumber.Trim().ToLower())))
                        {
                            ModelRentalAvailability model = listmodelrentalavailability.Find(item => item.UnitNumber.Trim().ToLower().Equals(currunitnumber.Trim().ToLower()));
                            if (dr["UnavailableStartDate"].ToString() != string.Empty && dr["UnavailableEndDate"].ToString() != string.Empty && IsValid(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate))
                            {
                                date = AvailabilityMatrixByDate(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate);
                                model.UnavailableStartDate.Add(date.First().Key);
                                model.UnavailableEndDate.Add(date.First().Value);
                                model.Customer.Add(dr["Customer"].ToString());
                                model.CustomerCode.Add(dr["CustomerCode"].ToString());
                                model.RentalContractNo.Add(dr["ContractNo"].ToString());
                                // On a merged row, TotalRecords is rewritten only when a booking
                                // is added. It is read from the same cell as at creation, so its
                                // value does not change.
                                model.TotalRecords = ds.Tables[1].Rows[0]["RecordCount"].ToString();
                            }
                        }
                        if (!listmodelrentalavailability.Exists(item => item.UnitNumber.Trim().ToLower().Equals(currunitnumber.Trim().ToLower())))
                        {

                            ModelRentalAvailability model = new ModelRentalAvailability();
                            model.UnavailableStartDate = new List<DateTime> { };
                            model.UnavailableEndDate = new List<DateTime> { };
                            model.Customer = new List<string> { };
                            model.CustomerCode = new List<string> { };
                            model.RentalContractNo = new List<string> { };

                            model.ModelCode = dr["ModelCode"].ToString();
                            model.UnitNumber = dr["UnitNo"].ToString();
                            model.ModelDescription = dr["ModelDescription"].ToString();
                            model.Manufacturer = dr["Manufacturer"].ToString();
                            model.CurrentEquipmentOffice = dr["CurrentEquipmentOffice"].ToString();
                            model.OwnerEquipmentOffice = dr["OwnerEquipmentOffice"].ToString();
                            if (dr["UnavailableStartDate"].ToString() != string.Empty && dr["UnavailableEndDate"].ToString() != string.Empty && IsValid(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate))
                            {
                                date = AvailabilityMatrixByDate(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate);
                                model.UnavailableStartDate.Add(date.First().Key);
                                model.UnavailableEndDate.Add(date.First().Value);
                                model.Customer.Add(dr["Customer"].ToString());
                                model.CustomerCode.Add(dr["CustomerCode"].ToString());
                                model.RentalContractNo.Add(dr["ContractNo"].ToString());
                            }
                            // Every item on the page gets the same string from that one
                            // RecordCount cell, however many items this page holds.
                            model.TotalRecords = ds.Tables[1].Rows[0]["RecordCount"].ToString();
                            listmodelrentalavailability.Add(model);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalAvailabilitybyModel_RentalManager");
            return listmodelrentalavailability;
        }

        /// <summary>
        /// Get Rental Unit extended Information
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <param name="preferredstartdate"></param>
        /// <param name="preferredenddate"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public RentalInfo GetRentalUnitDetails(string unitnumber, string preferredstartdate, string preferredenddate, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetRentalUnitDetails_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - unitnumber:" + unitnumber + Environment.NewLine +
                                       "preferredstartdate:" + preferredstartdate + Environment.NewLine +
                                       "preferredenddate:" + preferredenddate + Environment.NewLine +
                                       "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                       );
            // Remains null, and null is returned, when the DataSet is null, has no tables or has
            // no rows.
            RentalInfo ri = null;
            Dictionary<DateTime, DateTime> date = new Dictionary<DateTime, DateTime>();
            try
            {

                if (RentalData == null) RentalData = new global::MELNELIN.Rental.Data.Rental();

                // Each returned row carries one booking range together with the unit's header
                // fields and configuration code.
                DataSet ds = RentalData.GetRentalUnitDetails(unitnumber, companylist);
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Read on every row, but used only on the first row, when ri is created.
                        string configurationcode = dr["ConfigurationCode"].ToString();
                        // A later row adds a booking only when the unit number taken from the
                        // first row equals the requested number after trimming and lowercasing. If
                        // the first row's unit differs, no further bookings are added.
                        if (ri != null && ri.UnitNumber.Trim().ToLower() == unitnumber.Trim().ToLower() && dr["UnavailableStartDate"].ToString() != string.Empty && dr["UnavailableEndDate"].ToString() != string.Empty && IsValid(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate))
                        {
                            date = AvailabilityMatrixByDate(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate);

                            ri.UnAvailableFrom.Add(Convert.ToDateTime(date.First().Key));
                            ri.UnAvailableTo.Add(Convert.ToDateTime(date.First().Value));
                            ri.Customer.Add(dr["Customer"].ToString());
                            ri.CustomerCode.Add(dr["CustomerCode"].ToString());
                            ri.RentalContractNo.Add(dr["ContractNo"].ToString());
                            // These three fields are overwritten by each later row that adds a
                            // booking, so they end up with the last such row's trimmed values. The
                            // other header fields keep the first row's values.
                            ri.Manufacturer = dr["Manufacturer"].ToString().Trim();
                            ri.CurrentEquipmentOffice = dr["CurrentEquipmentOffice"].ToString().Trim();
                            ri.OwnerEquipmentOffice = dr["OwnerEquipmentOffice"].ToString().Trim();
                        }
                        // Placed after the merge check, so the first row is not also merged into
                        // the object it has just created.
                        if (ri == null)
                        {
                            ri = new RentalInfo();
                            SetRentalInformation(ri, dr, preferredstartdate, preferredenddate);
                            // Configuration must exist before SetEquipmentConfiguration runs,
                            // because that method calls Exists and Add on it.
                            ri.Configuration = new List<RentalInfo>();
                            // Configuration members are loaded once, from the first row's
                            // configuration code, using the same company list and preferred
                            // window.
                            SetEquipmentConfiguration(ri, configurationcode, companylist, preferredstartdate, preferredenddate);

                        }

                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalUnitDetails_RentalManager");
            return ri;
        }

        /// <summary>
        /// Get Unit Rental Price  
        /// </summary>
        /// <param name="unitnumber"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="ratetype"></param>
        /// <returns></returns>
        public List<RentalPricing> GetRentalPricing(string unitnumber, string startdate, string enddate, string ratetype, List<string> companylist)
        {

            TraceUtils.TraceMethodEntry("GetRentalPricing_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - unitnumber:" + unitnumber + Environment.NewLine +
                                       "ratetype:" + ratetype + Environment.NewLine +
                                       "startdate:" + startdate + Environment.NewLine +
                                       "enddate:" + enddate + Environment.NewLine +
                                       "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                       );
            
            List<RentalPricing> listrentalpricing = new List<RentalPricing>();

            string totalamount = string.Empty;
            try
            {
                if (RentalData == null) RentalData = new global::MELNELIN.Rental.Data.Rental();

                // Convert.ToDateTime throws FormatException on text it cannot parse, and the
                // exception is traced and rethrown. A null string converts to DateTime.MinValue
                // instead.
                DataSet ds = RentalData.GetUnitRentalRateDetails(unitnumber, Convert.ToDateTime(startdate), Convert.ToDateTime(enddate), companylist);
                // Unlike the availability methods, this also requires at least one row. Otherwise
                // the returned list is empty instead of holding an item with empty rate lists.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // All rows collapse into one pricing item, so the returned list has zero or
                    // one element.
                    RentalPricing recentalpricing = new RentalPricing();
                    recentalpricing.RateBasis = new List<string> { };
                    recentalpricing.RentalRate = new List<double> { };
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        recentalpricing.RateBasis.Add(dr["RateBasis"].ToString());
                        recentalpricing.RentalRate.Add(Convert.ToDouble(dr["RentalRate"].ToString()));
                    }
                    // The dates are parsed again from the input strings, so they equal the values
                    // sent to the data layer.
                    recentalpricing.StartDate = Convert.ToDateTime(startdate);
                    recentalpricing.EndDate = Convert.ToDateTime(enddate);
                    // The net rate, tax, quantity and model fields are not computed here. They are
                    // fixed at zero or an empty string, and only the rates, dates and unit number
                    // come from this call.
                    recentalpricing.NetRate = 0.00;
                    recentalpricing.TaxAmount = 0.00;
                    recentalpricing.Quantity = 0;
                    recentalpricing.ModelCode = "";
                    recentalpricing.Manufacturer = "";
                    recentalpricing.ModelDescription = "";
                    recentalpricing.UnitNumber = unitnumber;
                    listrentalpricing.Add(recentalpricing);
                 
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalPricing_RentalManager");
            return listrentalpricing;
        }

        public List<string> GetSuggestionsForUnit(string searchkey, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetSuggestionsForUnit_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - searchkey:" + searchkey + Environment.NewLine +
                                       "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                       );
            List<string> unitnumbers = new List<string> { };
            try
            {
                // An empty equipment type turns off the type filter in UnitSuggestion, so units of
                // any type whose number contains searchkey are returned.
                unitnumbers = UnitSuggestion(companylist, string.Empty, searchkey);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetSuggestionsForUnit_RentalManager");
            return unitnumbers;
        }

        public List<RentalCategory>  GetSuggestionsForRentalCategory(string searchkey, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetSuggestionsForRentalCategory_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - searchkey:" + searchkey + Environment.NewLine +
                                       "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                       );
            List<RentalCategory> rentalcategory = new List<RentalCategory> { };
            try
            {
                // Category suggestions are filtered by searchkey in the data layer, whereas unit
                // suggestions are filtered in memory after fetching every unit.
                rentalcategory = RentalCategorySuggestion(companylist, string.Empty, searchkey);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            // Exit is traced under the GetSuggestionsForUnit name, while entry uses this method's
            // own name.
            TraceUtils.TraceMethodExit("GetSuggestionsForUnit_RentalManager");
            return rentalcategory;
        }
        public List<string> GetSuggestionsForUnitAttachment(string searchkey, List<string> companylist)
        {
            // Entry and exit are traced under the GetRentalAvailabilitybyModel name.
            TraceUtils.TraceMethodEntry("GetRentalAvailabilitybyModel_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - searchkey:" + searchkey + Environment.NewLine +
                                      "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                      );
            List<string> attachmentnumbers = new List<string> { };
            try
            {
                // Keeps only rows whose EquipmentType equals "attachment" after trimming and
                // lowercasing, so "Attachment " also matches.
                attachmentnumbers = UnitSuggestion(companylist, "attachment", searchkey);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalAvailabilitybyModel_RentalManager");
            return attachmentnumbers;
        }
        /// <summary>
        /// Get Suggestions for Unit Component 
        /// </summary>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<string> GetSuggestionsForUnitComponent(string searchkey, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetSuggestionsForUnitComponent_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - searchkey:" + searchkey + Environment.NewLine +
                                      "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                      );
            List<string> componentnnumbers = new List<string> { };
            try
            {
                // Same filter as for attachments, with the type "component".
                componentnnumbers = UnitSuggestion(companylist, "component", searchkey);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetSuggestionsForUnitComponent_RentalManager");
            return componentnnumbers;
        }
        /// <summary>
        /// Get Suggestions for Rented Models
        /// </summary>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<ModelInfo> GetSuggestionsForRentalModels(string searchkey, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("SearchRentedModelHeaders_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - searchkey:" + searchkey + Environment.NewLine +
                                      "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                      );
            List<ModelInfo> listmodelinfo = new List<ModelInfo>();
            DataSet ds = null;
            try
            {
                if (RentalData == null) RentalData = new global::MELNELIN.Rental.Data.Rental();

                // Apostrophes are doubled before the search. A null searchkey throws
                // NullReferenceException, which is traced and rethrown.
                searchkey = searchkey.Replace("'", "''");

                ds = RentalData.SearchRentalModelHeaders(searchkey, companylist);
                // Only a null DataSet is guarded. A DataSet with no tables throws on Tables[0],
                // and the exception is traced and rethrown.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        ModelInfo mi = new ModelInfo();
                        // The ManufacturerCode column fills Manufacturer; one ModelInfo is created
                        // per row, in row order, with no merging.
                        mi.Code = dr["ModelCode"].ToString();
                        mi.Description = dr["ModelDescription"].ToString();
                        mi.Manufacturer = dr["ManufacturerCode"].ToString();
                        listmodelinfo.Add(mi);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SearchRentedModelHeaders_RentalManager");
            return listmodelinfo;
        }

        public List<Dictionary<string, string>> GetDepartmentsAutoSuggest(string searchkey, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetDepartmentsAutoSuggest_RentalData");
            TraceUtils.TraceInformation(@"Parameters - searchkey:" + searchkey + Environment.NewLine +
                                      "companylist:" + string.Join(",", companylist)
                                      );
            List<Dictionary<string, string>> listdepartmentcodes = new List<Dictionary<string, string>>();
            DataSet ds = null;
            try
            {
                if (RentalData == null) RentalData = new global::MELNELIN.Rental.Data.Rental();

                // searchkey and companylist reach the data layer unchanged.
                ds = RentalData.GetDepartmentsAutoSuggest(searchkey, companylist);

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Each row becomes its own one-entry dictionary, so rows that repeat a
                        // DeptCode do not collide as they would in one shared dictionary. The list
                        // keeps row order.
                        Dictionary<string, string> keyvalue = new Dictionary<string, string>();
                        keyvalue.Add(dr["DeptCode"].ToString(), dr["DeptName"].ToString());
                        listdepartmentcodes.Add(keyvalue);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            // Exit is traced under the SearchRentedModelHeaders name.
            TraceUtils.TraceMethodExit("SearchRentedModelHeaders_RentalManager");
            return listdepartmentcodes;
        }
        #region private_methods

        /// <summary>
        /// Matrix by Date
        /// </summary>
        /// <param name="rentalstartdate"></param>
        /// <param name="rentalenddate"></param>
        /// <param name="prefferedstartdate"></param>
        /// <param name="preferredenddate"></param>
        /// <returns></returns>
        private Dictionary<DateTime, DateTime> AvailabilityMatrixByDate(string rentalstartdate, string rentalenddate, string prefferedstartdate, string preferredenddate)
        {
            TraceUtils.TraceMethodEntry("AvailabilityMatrixByDate_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - rentalstartdate:" + rentalstartdate + Environment.NewLine +
                                       "rentalenddate:" + rentalenddate + Environment.NewLine +
                                       "preferredstartdate:" + prefferedstartdate + Environment.NewLine +
                                       "preferredenddate:" + preferredenddate + Environment.NewLine
                                       );
            // Always holds exactly one entry, mapping the rental start to the rental end, and
            // callers read it with First(). The preferred dates are only traced, so the range is
            // returned as stored.
            Dictionary<DateTime, DateTime> date = new Dictionary<DateTime, DateTime>();
            try
            {
                // Callers reach this only after IsValid has returned true. IsValid has then
                // already parsed both strings, so these conversions are not expected to fail on
                // format.
                date.Add(Convert.ToDateTime(rentalstartdate), Convert.ToDateTime(rentalenddate));
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("AvailabilityMatrixByDate_RentalManager");
            return date;
        }

        /// <summary>
        /// Set Extended Information of Units
        /// </summary>
        /// <param name="rentalinfo"></param>
        /// <param name="configurationcode"></param>
        /// <param name="companylist"></param>
        private void SetEquipmentConfiguration(RentalInfo rentalinfo, string configurationcode, List<string> companylist, string preferredstartdate, string preferredenddate)
        {
            TraceUtils.TraceMethodEntry("SetEquipmentConfiguration_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - configurationcode:" + configurationcode + Environment.NewLine +
                                       "preferredstartdate:" + preferredstartdate + Environment.NewLine +
                                       "preferredenddate:" + preferredenddate + Environment.NewLine +
                                       "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                       );
            try
            {
                if (RentalData == null) RentalData = new global::MELNELIN.Rental.Data.Rental();

                // Holds the most recently created configuration member. Extra bookings can only be
                // merged into this one member.
                RentalInfo ri1 = null;
                Dictionary<DateTime, DateTime> date = new Dictionary<DateTime, DateTime>();
                // Loads every unit in the configuration. Each row carries one unit and at most one
                // booking range.
                DataSet ds = RentalData.GetEquipmentConfiguration(configurationcode, companylist);
                if (ds != null && ds.Tables.Count > 0)
                {

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Bookings merge only while consecutive rows share a unit. For rows
                        // ordered A, B, A, the third row's unit differs from ri1 (B), and A
                        // already exists, so that row's booking is not recorded.
                        if (ri1 != null && ri1.UnitNumber.Trim().ToLower() == dr["UnitNo"].ToString().Trim().ToLower() && dr["UnavailableStartDate"].ToString() != string.Empty && dr["UnavailableEndDate"].ToString() != string.Empty && IsValid(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate))
                        {
                            date = AvailabilityMatrixByDate(dr["UnavailableStartDate"].ToString(), dr["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate);
                            ri1.UnAvailableFrom.Add(Convert.ToDateTime(date.First().Key));
                            ri1.UnAvailableTo.Add(Convert.ToDateTime(date.First().Value));
                            ri1.Customer.Add(dr["Customer"].ToString());
                            ri1.CustomerCode.Add(dr["CustomerCode"].ToString());
                            ri1.RentalContractNo.Add(dr["ContractNo"].ToString());
                        }

                        // A member is created for each unit not yet in Configuration. The check
                        // runs after the merge branch, so a member's first row is not merged into
                        // itself. It looks only at members, not at the parent unit.
                        if (!rentalinfo.Configuration.Exists(item => item.UnitNumber.ToString().Trim().ToLower().Equals(dr["UnitNo"].ToString().Trim().ToLower())))
                        {
                            ri1 = new RentalInfo();
                            // Fills the new member's header fields and its first booking, if that
                            // booking is valid, before the member is added.
                            SetRentalInformation(ri1, dr, preferredstartdate, preferredenddate);
                            rentalinfo.Configuration.Add(ri1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SetEquipmentConfiguration_RentalManager");
        }

        /// <summary>
        /// Modifies Rentalinfo extended information by Datarow
        /// </summary>
        /// <param name="rentalinfo"></param>
        /// <param name="current"></param>
        private void SetRentalInformation(RentalInfo rentalinfo, DataRow current, string preferredstartdate, string preferredenddate)
        {
            TraceUtils.TraceMethodEntry("SetRentalInformation_RentalManager");
            TraceUtils.TraceInformation(@"Parameters -preferredstartdate:" + preferredstartdate + Environment.NewLine +
                                       "preferredenddate:" + preferredenddate + Environment.NewLine
                                       );
            Dictionary<DateTime, DateTime> date = new Dictionary<DateTime, DateTime>();
            try
            {
                // The lists are created only when UnAvailableFrom, UnAvailableTo and Customer are
                // all null. If any one of them is already set, none of the five lists are
                // replaced, and bookings are appended to the existing lists.
                if (rentalinfo.UnAvailableFrom == null && rentalinfo.UnAvailableTo == null && rentalinfo.Customer == null)
                {
                    rentalinfo.UnAvailableFrom = new List<DateTime> { };
                    rentalinfo.UnAvailableTo = new List<DateTime> { };
                    rentalinfo.Customer = new List<string> { };
                    rentalinfo.CustomerCode = new List<string> { };
                    rentalinfo.RentalContractNo = new List<string> { };
                }

                // UnitNumber is stored untrimmed, while Manufacturer and both offices are trimmed.
                // Code that matches units trims UnitNumber again before comparing.
                rentalinfo.UnitNumber = current["UnitNo"].ToString();
                rentalinfo.ModelCode = current["ModelCode"].ToString();
                // Reads the Description column, whereas the availability methods read
                // ModelDescription from their own result sets.
                rentalinfo.Description = current["Description"].ToString();
                rentalinfo.Manufacturer = current["Manufacturer"].ToString().Trim();
                rentalinfo.CurrentEquipmentOffice = current["CurrentEquipmentOffice"].ToString().Trim();
                rentalinfo.OwnerEquipmentOffice = current["OwnerEquipmentOffice"].ToString().Trim();
                // Uses the same booking filter as every other caller: both date columns must be
                // filled and IsValid must report an overlap with the preferred window.
                if (current["UnavailableStartDate"].ToString() != string.Empty && current["UnavailableEndDate"].ToString() != string.Empty && IsValid(current["UnavailableStartDate"].ToString(), current["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate))
                {
                    date = AvailabilityMatrixByDate(current["UnavailableStartDate"].ToString(), current["UnavailableEndDate"].ToString(), preferredstartdate, preferredenddate);

                    rentalinfo.UnAvailableFrom.Add(Convert.ToDateTime(date.First().Key));
                    rentalinfo.UnAvailableTo.Add(Convert.ToDateTime(date.First().Value));
                    rentalinfo.Customer.Add(current["Customer"].ToString());
                    rentalinfo.CustomerCode.Add(current["CustomerCode"].ToString());
                    rentalinfo.RentalContractNo.Add(current["ContractNo"].ToString());
                }


            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SetRentalInformation_RentalManager");
        }

        /// <summary>
        /// validates start date should be less than end data for all parameters
        /// </summary>
        /// <param name="rentalstartdate"></param>
        /// <param name="rentalenddate"></param>
        /// <param name="preferredstartdate"></param>
        /// <param name="preferredenddate"></param>
        /// <returns></returns>
        private bool IsValid(string rentalstartdate, string rentalenddate, string preferredstartdate, string preferredenddate)
        {
            TraceUtils.TraceMethodEntry("IsValid_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - rentalstartdate:" + rentalstartdate + Environment.NewLine +
                                       "rentalenddate:" + rentalenddate + Environment.NewLine +
                                       "preferredstartdate:" + preferredstartdate + Environment.NewLine +
                                       "preferredenddate:" + preferredenddate + Environment.NewLine
                                       );
            

             try
            {
                // An overlap test with strict comparisons. The window's start must be before its
                // end, the booking must start before the window ends, and the booking must end
                // after the window starts. For a window from day 10 to day 20, a booking from day
                // 5 to day 12 passes, while one from day 1 to day 10 fails because its end equals
                // the window start.
                if ((rentalstartdate != string.Empty && rentalenddate != string.Empty))
                    return (Convert.ToDateTime(preferredstartdate) < Convert.ToDateTime(preferredenddate) && Convert.ToDateTime(rentalstartdate) < Convert.ToDateTime(preferredenddate) && Convert.ToDateTime(rentalenddate) > Convert.ToDateTime(preferredstartdate));
                else
                    return true;
            }
            catch (Exception)
            {
                // Any date that cannot be parsed makes the booking count as not overlapping, so it
                // is dropped instead of raising an exception. An empty or unparseable preferred
                // date therefore drops every booking.
                return false;
            }

        }
        #endregion

        /// <summary>
        /// Gets List of Units under suggestion
        /// </summary>
        /// <param name="companylist"></param>
        /// <param name="equipmenttype"></param>
        /// <param name="searchkey"></param>
        /// <returns></returns>
        private List<string> UnitSuggestion(List<string> companylist, string equipmenttype, string searchkey)
        {
            TraceUtils.TraceMethodEntry("UnitSuggestion_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - equipmenttype:" + equipmenttype + Environment.NewLine +
                                       "searchkey:" + searchkey + Environment.NewLine +
                                       "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                       );
            List<string> unitnumbers = new List<string> { };
            try
            {
                if (RentalData == null) RentalData = new global::MELNELIN.Rental.Data.Rental();

                // Fetches every unit for the companies. searchkey is not sent to the data layer,
                // so filtering happens row by row below.
                DataSet ds = RentalData.GetSuggestionsForUnit(companylist);

                // The DataSet is used without a null check, so a null result throws
                // NullReferenceException, which is traced and rethrown.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string unitnumber = dr["UnitNo"].ToString();

                    // An empty equipmenttype means no type filter is applied.
                    if (equipmenttype != string.Empty)
                    {
                        string equipment = dr["EquipmentType"].ToString().Trim().ToLower();
                        // Both sides are trimmed and lowercased. For example, searchkey " ab "
                        // matches unit "XAB12", because "xab12" contains "ab".
                        if (unitnumber.Trim().ToLower().Contains(searchkey.Trim().ToLower()) && (equipment == equipmenttype.Trim().ToLower()))
                        {
                            // Unit numbers are added untrimmed and in row order, and duplicate
                            // rows are kept.
                            unitnumbers.Add(unitnumber);
                        }
                    }
                    else
                    {
                        if (unitnumber.Trim().ToLower().Contains(searchkey.Trim().ToLower()))
                        {
                            unitnumbers.Add(unitnumber);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("UnitSuggestion_RentalManager");
            return unitnumbers;
        }

        private List<RentalCategory> RentalCategorySuggestion(List<string> companylist, string equipmenttype, string searchkey)
        {
            // Entry and exit are traced under the UnitSuggestion name.
            TraceUtils.TraceMethodEntry("UnitSuggestion_RentalManager");
            TraceUtils.TraceInformation(@"Parameters - equipmenttype:" + equipmenttype + Environment.NewLine +
                                       "searchkey:" + searchkey + Environment.NewLine +
                                       "companylist:" + string.Join(",", companylist) + Environment.NewLine
                                       );
            List<RentalCategory> rentalcategory = new List<RentalCategory> { };
            try
            {
                if (RentalData == null) RentalData = new global::MELNELIN.Rental.Data.Rental();

                // searchkey is passed to the data layer, which chooses the matching categories.
                DataSet ds = RentalData.GetSuggestionsForRentalCategory(companylist,searchkey);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // One RentalCategory is created per row, in row order, with no deduplication.
                    RentalCategory rc = new RentalCategory();
                    rc.RentalCategoryCode = dr["Code"].ToString();
                    rc.RentalCategoryDescription = dr["Description"].ToString();
                    rentalcategory.Add(rc);
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("UnitSuggestion_RentalManager");
            return rentalcategory;
        }
    }
}
