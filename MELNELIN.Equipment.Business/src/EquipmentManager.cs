using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.ZensaTra;
using MELNELIN.eSales.Entities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

namespace MELNELIN.Equipment.Business
{
    /// <summary>
    /// Equipment Business Manager
    /// </summary>
    public class EquipmentManager
    {
        /// <summary>
        /// Data-access object for the database reads. Every method that uses this field creates it
        /// when it is null and then keeps it, so later calls on the same manager reuse one
        /// instance; SearchUnits instead builds its own local instance on each call.
        /// </summary>
        private MELNELIN.Equipment.Data.Equipment data;

        /// <summary>
        /// Manager for Images
        /// </summary>
        private MELNELIN.Document.Business.ImageManager ImgManager;

        /// <summary>
        /// Manager for Idm
        /// </summary>
        private MELNELIN.Document.Business.IdmManager IdmManager;

        /// <summary>
        /// Manager for Document
        /// </summary>
        private MELNELIN.Document.Business.DocumentManager documentManager;
        /// <summary>
        /// Client for the external equipment service. It is created on first use by the pricing,
        /// text, service-order, configuration, search and 5C text methods and then reused by all of
        /// them.
        /// </summary>
        private MELNELIN.eSales.ZensaTra.Equipment CYRANIAEqp;
        /// <summary>
        /// Replaced with a new instance on every GetEquipmentDetails call, just before the
        /// IsIdmEnabled flag is read from it.
        /// </summary>
        private MELNELIN.User.Business.ApplicationConfigManager appconfigmangr;
        /// <summary>
        /// Captured when the manager is constructed and read for the CYRANIAIntegration switch;
        /// SearchUnits assigns it again from ConfigurationManager at the start of each call.
        /// </summary>
        private NameValueCollection appsettings = ConfigurationManager.AppSettings;
        /// <summary>
        /// Replaced by a new profile manager each time a method needs to turn the data language
        /// code into an ERP language code, so it carries no state from one call to the next.
        /// </summary>
        private MELNELIN.User.Business.UserProfileManager UserData;
        /// <summary>
        /// Language code for which GetEquipmentConfigurations shows the fixed English label "Base
        /// Model"; for any other language code the label is the equipment type text sent by the
        /// service.
        /// </summary>
        private string defaultDataLang = "en_US";

        /// <summary>
        /// Get Unit Numbers by Model Code
        /// </summary>
        /// <param name="modelcode">Model Code</param>
        /// <param name="manufacturer">Manufacturer</param>
        /// <param name="companylist">Company List</param>
        /// <param name="dataLanguageCode"></param>
        /// <returns>List: Unit Numbers</returns>
        public List<string> GetUnitNumbersByModel(string modelcode, string manufacturer, List<string> companylist,string dataLanguageCode, bool ShowProdCat, string DefProdCatList)
        {
            // Entry, parameters and exit are traced with the method name as the key; the exit
            // trace is written only on the success path, since the catch rethrows before reaching
            // it.
            TraceUtils.TraceMethodEntry("GetUnitNumbersByModel_EquipmentManager");
            // The joined company list is logged before the try block, so companylist must be
            // non-null here: string.Join throws ArgumentNullException on a null list, and that
            // exception is not traced by the catch below. An empty list is fine and logs an empty
            // value.
            TraceUtils.TraceInformation("Parameters - modelcode:" + modelcode + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);

            // Stays null unless at least one row is read, so callers receive null, not an empty
            // list, when the data set is null, has no tables or has an empty first table.
            List<string> models = null;
            try
            {
                // Lazy creation keeps one data object per manager; the null check is repeated at
                // the top of each method that reads through this field, so any of them may be the
                // first call.
                if (data == null)
                {
                    data = new MELNELIN.Equipment.Data.Equipment();
                }
                // Each single quote in the model code is doubled before the value goes to the data
                // layer, e.g. AB'7 becomes AB''7. A null modelcode throws NullReferenceException
                // here, which the catch traces and rethrows.
                modelcode = modelcode.Replace("'", "''");
                DataSet ds = data.GetUnitNumbersByModelCode(modelcode, manufacturer, companylist);
                // Only the first table of the data set is read; any further tables are ignored.
                if (ds != null && ds.Tables.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if (models == null)
                        {
                            models = new List<string>();
                        }
                        // Each unit number is trimmed of surrounding spaces. Duplicate or empty
                        // values are added as they come, in the row order of the data set.
                        models.Add(ds.Tables[0].Rows[i]["UnitNo"].ToString().Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                // A bare throw rethrows the original exception with its stack trace intact, so the
                // caller sees the data-layer failure after its message has been traced.
                throw;
            }

            TraceUtils.TraceMethodExit("GetUnitNumbersByModel_EquipmentManager");
            return models;
        }

        /// <summary>
        /// Get Equpment details by unitnumber
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <param name="companylist">Company List</param>
        /// <param name="dataLanguageCode"></param>
        /// <returns>Equipment Information</returns>
        public EquipmentInfo GetEquipmentDetails(string unitnumber, List<string> companylist,string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentDetails_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);

            // The unit is created before the query, so when no row matches, an empty EquipmentInfo
            // still reaches the image step and is returned with only its image fields filled.
            EquipmentInfo unit = new EquipmentInfo();
            try
            {

                if (data == null)
                {
                    data = new MELNELIN.Equipment.Data.Equipment();
                }
                // The language code is passed through so the data layer can return localized
                // descriptions for the unit row and, later, for its configuration rows.
                DataSet ds = data.GetEquipmentDetails(unitnumber, companylist, dataLanguageCode);
                // Only the first row of the first table is mapped. A data set that comes back with
                // no tables throws when Tables[0] is read, and the outer catch rethrows it rather
                // than returning an empty unit.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    if (unit == null)
                    {
                        unit = new EquipmentInfo();
                    }
                    // The configuration code is held back so the unit's configuration items can be
                    // looked up once the main fields are copied.
                    string config = ds.Tables[0].Rows[0]["ConfigurationCode"].ToString();
                    unit.UnitNumber = ds.Tables[0].Rows[0]["UnitNo"].ToString();
                    unit.SerialNo = ds.Tables[0].Rows[0]["SerialNo"].ToString();
                    unit.UnitDescription = ds.Tables[0].Rows[0]["Description"].ToString();
                    unit.EquipmentUsedStatus = ds.Tables[0].Rows[0]["EquipmentUsedStatus"].ToString();
                    unit.RentalCategory = ds.Tables[0].Rows[0]["RentalCategory"].ToString();
                    unit.PrepRepair = ds.Tables[0].Rows[0]["PrepRepair"].ToString();
                    // Allocated and ModelYear are parsed from text. A database NULL becomes an
                    // empty string through ToString, which Convert.ToBoolean and Convert.ToInt32
                    // reject, so such a row makes the whole call throw; Allocated must read "True"
                    // or "False" in any case.
                    unit.Allocated = Convert.ToBoolean(ds.Tables[0].Rows[0]["Allocated"].ToString());
                    unit.FleetStatus = ds.Tables[0].Rows[0]["FleetStatus"].ToString();
                    unit.ModelCode = ds.Tables[0].Rows[0]["ModelCode"].ToString();
                    unit.ModelYear = Convert.ToInt32(ds.Tables[0].Rows[0]["ModelYear"].ToString());
                    unit.OwnerEquipmentOffice = ds.Tables[0].Rows[0]["OwnerEquipmentOffice"].ToString();
                    // ProductCategory takes the description column, while ProductCategoryCode
                    // below keeps the code, so both the display text and the key are available on
                    // the unit.
                    unit.ProductCategory = ds.Tables[0].Rows[0]["ProductCategoryDescription"].ToString();
                    unit.EquipmentType = ds.Tables[0].Rows[0]["EquipmentType"].ToString();
                    unit.RentalAvailabilityStatus = ds.Tables[0].Rows[0]["RentalAvailabilityStatus"].ToString();
                    unit.SalesAvailabilityStatus = ds.Tables[0].Rows[0]["SalesAvailabilityStatus"].ToString();
                    unit.Address = ds.Tables[0].Rows[0]["Address"].ToString();
                    unit.ProductCategoryCode = ds.Tables[0].Rows[0]["ProductCategoryCode"].ToString();
                    unit.PhysicalStatus = ds.Tables[0].Rows[0]["PhysicalStatus"].ToString();
                    unit.OwnershipStatus = ds.Tables[0].Rows[0]["OwnershipStatus"].ToString();
                    unit.EquipmentStatus = ds.Tables[0].Rows[0]["EquipmentStatus"].ToString();
                    unit.Manufacturer = ds.Tables[0].Rows[0]["Manufacturer"].ToString();
                    // Latitude and Longitude are copied as text and end up as empty strings when
                    // the row holds no value for them.
                    if(ds.Tables[0].Rows[0]["Latitude"] == null)
                    {
                        unit.Latitude = "";
                    }
                    else
                    {
                        unit.Latitude = ds.Tables[0].Rows[0]["Latitude"].ToString();
                    }

                    if (ds.Tables[0].Rows[0]["Longitude"] == null)
                    {
                        unit.Longitude = "";
                    }
                    else
                    {
                        unit.Longitude = ds.Tables[0].Rows[0]["Longitude"].ToString();
                    }
                    // Configuration must be a fresh empty list before the next call, because
                    // GetEquipmentConfiguration appends one child EquipmentInfo per configuration
                    // row to it and does not create it.
                    unit.Configuration = new List<EquipmentInfo>();
                    GetEquipmentConfiguration(unit, config, companylist, dataLanguageCode);
                }

                // Image loading has its own try block: any exception while choosing or calling an
                // image manager is absorbed and replaced with a single default image, so the unit
                // details already read are still returned.
                try
                {
                    // A new config manager is built on each call, so the current IsIdmEnabled
                    // value is read every time rather than held from an earlier call.
                    appconfigmangr = new User.Business.ApplicationConfigManager();
                    // IsIdmEnabled is parsed with Convert.ToBoolean; a value it cannot parse
                    // throws and moves control to the default-image fallback below.
                    if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled))
                    {
                        if (IdmManager == null)
                        {
                            IdmManager = new MELNELIN.Document.Business.IdmManager();
                        }
                        // Each image manager takes the unit and returns it, and the returned
                        // object replaces unit; IsImageFromIdm then records which source supplied
                        // the images.
                        unit = IdmManager.GetEquipmentImages(unit, companylist, dataLanguageCode);
                        unit.IsImageFromIdm = true;
                    }
                    else
                    {
                        if (ImgManager == null)
                        {
                            ImgManager = new MELNELIN.Document.Business.ImageManager();
                        }
                        unit = ImgManager.GetEquipmentImages(unit, companylist, dataLanguageCode);
                        unit.IsImageFromIdm = false;
                    }
                }
                catch (Exception)
                {
                    // The fallback needs ImageManager even when the IDM path was chosen, so it is
                    // created here if the failure came before it existed.
                    if (ImgManager == null)
                    {
                        ImgManager = new MELNELIN.Document.Business.ImageManager();
                    }
                    // Any ImageURL list set before the failure is discarded. The default image key
                    // is "EquipmentDetails_" plus the first company, e.g. company 100 gives
                    // EquipmentDetails_100; an empty companylist throws here, outside the inner
                    // try, and the outer catch traces and rethrows it.
                    unit.ImageURL = new List<string>();
                    unit.ImageURL.Add(ImgManager.GetDefaultImage("EquipmentDetails_" + companylist[0], dataLanguageCode));
                }
            }
            catch (Exception ex)
            {
                // Errors from the data query, the field conversions, the configuration lookup or
                // the default-image fallback arrive here; image-manager errors do not, since the
                // inner catch absorbs them.
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentDetails_EquipmentManager");
            return unit;
        }

        /// <summary>
        /// Get Equipment Linked Sales Orders
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <param name="companylist">Company List</param>
        /// <param name="dataLanguageCode"></param>
        /// <returns>List:Sales Orders</returns>
        public List<EquipmentSalesOrderHeader> GetEquipmentLinkedSalesOrders(string unitnumber, List<string> companylist,string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentLinkedSalesOrders_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);

            // Returns null when the data set is null or has no tables, and an empty list when a
            // table exists but none of its rows belong to the requested unit.
            List<EquipmentSalesOrderHeader> linkedOrders = null;
            DataSet ds = null;
            try
            {
                if (data == null)
                {
                    data = new MELNELIN.Equipment.Data.Equipment();
                }
                // The language code is forwarded to the data layer along with the unit and
                // companies; this method only filters and maps what comes back.
                ds = data.GetSalesOrderLinkedToUnit(unitnumber, companylist, dataLanguageCode);
                if (ds != null && ds.Tables.Count > 0)
                {
                    linkedOrders = new List<EquipmentSalesOrderHeader>();
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Rows for other units can appear in the result, so a row is kept only
                        // when its UnitNo equals the requested unit ignoring case and outer
                        // spaces, e.g. " ab12 " matches "AB12". A null unitnumber throws here.
                        if(ds.Tables[0].Rows[i]["UnitNo"].ToString().Trim().ToLower() == unitnumber.Trim().ToLower())
                        {
                            EquipmentSalesOrderHeader linkedOrder = new EquipmentSalesOrderHeader();                           
                            linkedOrder.SalesOrderNo = ds.Tables[0].Rows[i]["OrderNo"].ToString();
                            linkedOrder.BusinessPartnerID = ds.Tables[0].Rows[i]["SoldToBusinessPartner"].ToString();

                            // An empty OrderDate cell, including a database NULL whose ToString is
                            // empty, leaves OrderDate null; any other text is parsed with the
                            // current culture and throws if it is not a date.
                            if(ds.Tables[0].Rows[i]["OrderDate"].ToString() != null && ds.Tables[0].Rows[i]["OrderDate"].ToString() != string.Empty)
                            {
                                linkedOrder.OrderDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["OrderDate"].ToString());
                            }
                            else
                            {
                                linkedOrder.OrderDate = null;
                            }

                            // DeliveryDate follows the same rule as OrderDate: blank text gives
                            // null, anything else must parse as a date under the current culture.
                            if (ds.Tables[0].Rows[i]["DeliveryDate"].ToString() != null && ds.Tables[0].Rows[i]["DeliveryDate"].ToString() != string.Empty)
                            {
                                linkedOrder.DeliveryDate = Convert.ToDateTime(ds.Tables[0].Rows[i]["DeliveryDate"].ToString());
                            }
                            else
                            {
                                linkedOrder.DeliveryDate = null;
                            }
                            // Tax and Amount are parsed from text and must be numeric; an empty
                            // cell throws FormatException and fails the whole call.
                            linkedOrder.Tax = Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                            linkedOrder.Amount = Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString());
                            // Total is computed here rather than read from the row, e.g. Tax 15.5
                            // and Amount 100 give Total 115.5.
                            linkedOrder.Total = linkedOrder.Tax + linkedOrder.Amount;
                            linkedOrder.EquipmentOffice = ds.Tables[0].Rows[i]["EquipmentOffice"].ToString();
                            // Orders are added in the data set's row order; no sorting or
                            // de-duplication is done.
                            linkedOrders.Add(linkedOrder);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentLinkedSalesOrders_EquipmentManager");
            return linkedOrders;
        }

        /// <summary>
        /// Get Equipment Meter Readings
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <param name="companylist">Company List</param>
        /// <param name="dataLanguageCode"></param>
        /// <returns>List:Meters</returns>
        public List<MeterInfo> GetEquipmentMeters(string unitnumber, List<string> companylist,string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentMeters_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);

            DataSet ds = null;
            // The list is created as soon as the query returns, so callers get an empty list
            // rather than null when no row matches the unit.
            List<MeterInfo> meters = null;
            try
            {
                if (data == null)
                {
                    data = new MELNELIN.Equipment.Data.Equipment();
                }
                // Meter readings come back per unit row, possibly for several units, which is why
                // the rows are filtered below.
                ds = data.GetEquipmentMeterReadings(unitnumber, companylist);
                meters = new List<MeterInfo>();

                // A data set that comes back with no tables throws when Tables[0] is read, and the
                // catch rethrows it.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    meters = new List<MeterInfo>();
                    // Rows are scanned for the first one whose UnitNo matches the requested unit
                    // ignoring case and outer spaces; the break after it means at most one row is
                    // used and at most four meters are returned.
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        if (ds.Tables[0].Rows[j]["UnitNo"].ToString().Trim().ToLower() == unitnumber.Trim().ToLower())
                        {
                            // Each row carries four meter slots in columns Meter1 to Meter4 and
                            // MeterReading1 to MeterReading4. One MeterInfo is emitted per slot,
                            // numbered 1 to 4, even when a slot holds no meter.
                            for (int i = 1; i <= 4; i++)
                            {
                                MeterInfo meter = new MeterInfo();
                                meter.MeterNo = i;
                                meter.MeterType = ds.Tables[0].Rows[j]["Meter" + i.ToString()].ToString();
                                // A type stored as the literal text "null", any case and trimmed,
                                // is shown as "NA"; a database NULL becomes an empty string
                                // through ToString and is left as it is.
                                if (meter.MeterType.Trim().ToLower() == "null")
                                {
                                    meter.MeterType = "NA";
                                }
                                // The reading is kept as text and not parsed, so blank or
                                // non-numeric readings pass through without error.
                                meter.MeterReading = ds.Tables[0].Rows[j]["MeterReading" + i.ToString()].ToString();
                                meters.Add(meter);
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

            TraceUtils.TraceMethodExit("GetEquipmentMeters_EquipmentManager");
            return meters;
        }

        /// <summary>
        /// Get Equipment Configuration Details of a Equipment
        /// </summary>
        /// <param name="equipment">Equipment Details</param>
        /// <param name="configurationcode">Configuration Code</param>
        /// <param name="companylist">Company List</param>
        /// <param name="dataLanguageCode"></param>
        private void GetEquipmentConfiguration(EquipmentInfo equipment, string configurationcode, List<string> companylist,string dataLanguageCode)
        {
            // The caller must have set equipment.Configuration to a list before calling; this
            // method only appends to it and returns nothing. Nothing is appended when the data set
            // is null or has no tables.
            TraceUtils.TraceMethodEntry("GetEquipmentConfiguration_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - configurationcode:" + configurationcode + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);
            try
            {
                if (data == null)
                {
                    data = new MELNELIN.Equipment.Data.Equipment();
                }
                // The lookup is by configuration code, not by unit, so the rows are the items that
                // share the parent unit's configuration.
                DataSet ds = data.GetEquipmentConfigurationDetails(configurationcode, companylist, dataLanguageCode);
                if (ds != null && ds.Tables.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Each configuration row becomes a child EquipmentInfo with a single
                        // MeterReading and MeterType pair, unlike the four-slot layout read by
                        // GetEquipmentMeters.
                        EquipmentInfo unit = new EquipmentInfo();
                        unit.UnitNumber = ds.Tables[0].Rows[i]["UnitNo"].ToString();
                        unit.EquipmentType = ds.Tables[0].Rows[i]["EquipmentType"].ToString();
                        unit.ModelCode = ds.Tables[0].Rows[i]["ModelCode"].ToString();
                        // ModelYear must be integer text; an empty or non-numeric value throws,
                        // the rethrow below passes it up, and the whole GetEquipmentDetails call
                        // fails.
                        unit.ModelYear = Convert.ToInt32(ds.Tables[0].Rows[i]["ModelYear"].ToString());
                        unit.OwnerEquipmentOffice = ds.Tables[0].Rows[i]["OwnerEquipmentOffice"].ToString();
                        unit.SerialNo = ds.Tables[0].Rows[i]["SerialNo"].ToString();
                        unit.ProductCategory = ds.Tables[0].Rows[i]["ProductCategoryDescription"].ToString();
                        unit.FleetStatus = ds.Tables[0].Rows[i]["FleetStatus"].ToString();
                        unit.MeterReading = ds.Tables[0].Rows[i]["MeterReading"].ToString();
                        unit.MeterType = ds.Tables[0].Rows[i]["MeterType"].ToString();
                        // Children are appended in row order after any already present in the
                        // list.
                        equipment.Configuration.Add(unit);
                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentConfiguration_EquipmentManager");
        }

        /// <summary>
        /// Get Equipment Pricing
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <param name="companylist">Company List</param>
        /// <param name="dataLanguageCode"></param>
        /// <returns>Equipment Pricing</returns>
        public EquipmentPricing GetEquipmentPricing(string unitnumber, List<string> companylist,string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentPricing_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);

            // Stays null when no source yields a price: a service response without price records,
            // or database rows none of which match the unit.
            EquipmentPricing unit = null;
            string ModelDescription = string.Empty;
            try
            {
                // The CYRANIAIntegration setting chooses the source. True reads prices from the
                // service; false or a missing setting, which Convert.ToBoolean turns into false,
                // reads the database; any other text throws FormatException.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    if (data == null)
                    {
                        data = new MELNELIN.Equipment.Data.Equipment();
                    }
                    // The service call needs the model description, so the unit's details are read
                    // from the database first. If that query returns no rows, reading the first
                    // row throws and the whole call fails.
                    ModelDescription = data.GetEquipmentDetails(unitnumber, companylist, dataLanguageCode).Tables[0].Rows[0]["ModelDescription"].ToString();

                    if (CYRANIAEqp == null)
                    {
                        CYRANIAEqp = new MELNELIN.eSales.ZensaTra.Equipment();
                    }
                    // The request carries the unit number, the model description just read and the
                    // company list.
                    MELNELIN.eSales.ZensaTra.EquipmentRentalPricing.RetrieveEquipmentPricingInfoResponseType CYRANIAPricingResponse = CYRANIAEqp.GetEquipmentPricingInfo(unitnumber, ModelDescription, companylist);
                    // Every level of the response is checked before use, so a missing data area or
                    // price array simply leaves unit null.
                    if (CYRANIAPricingResponse != null && CYRANIAPricingResponse.DataArea != null && CYRANIAPricingResponse.DataArea.Length > 0 && CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo != null)
                    {
                        // Each price record replaces unit with a new object, so only the last
                        // record in the response is returned. Currency is filled only on this
                        // path; the database path leaves it unset.
                        int n = CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo.Length;
                        for (int i = 0; i < n; i++)
                        {
                            unit = new EquipmentPricing();
                            unit.UnitNo = CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[i].unitNumber;
                            unit.ModelCode = CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[i].model;
                            unit.SalesPrice = Convert.ToDouble(CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[i].salesPrice);
                            unit.BookValue = Convert.ToDouble(CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[i].bookValue);
                            unit.ConfigurationSalesPrice = Convert.ToDouble(CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[i].configSalesPrice);
                            unit.ConfigurationBookValue = Convert.ToDouble(CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[i].configBookValue);
                            unit.ConfigurationLCC = Convert.ToDouble(CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[i].configLcc);
                            unit.LCC = Convert.ToDouble(CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[i].lcc);
                            unit.Currency = CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[i].currency;
                            unit.FormulaCost = Convert.ToDouble(CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[i].formulaCost);
                            unit.ConfigurationFormulaCost= Convert.ToDouble(CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[i].configurationFormulaCost);
                        }
                    }
                }
                else
                {
                    DataSet ds = null;
                    if (data == null)
                    {
                        data = new MELNELIN.Equipment.Data.Equipment();
                    }
                    // The database path looks up prices by unit and company list only.
                    ds = data.GetEquipmentPricing(unitnumber, companylist);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        // When rows exist, only the first one matching the unit ignoring case and
                        // outer spaces is used, and the break stops the scan there; if none match,
                        // unit stays null.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                if (ds.Tables[0].Rows[i]["UnitNo"].ToString().Trim().ToLower() == unitnumber.Trim().ToLower())
                                {
                                    unit = new EquipmentPricing();
                                    unit.UnitNo = ds.Tables[0].Rows[i]["UnitNo"].ToString();
                                    unit.ModelCode = ds.Tables[0].Rows[i]["ModelCode"].ToString();
                                    // Database prices are read as text and parsed, so an empty
                                    // cell throws FormatException and fails the whole call.
                                    unit.SalesPrice = Convert.ToDouble(ds.Tables[0].Rows[i]["SalesPrice"].ToString());
                                    unit.BookValue = Convert.ToDouble(ds.Tables[0].Rows[i]["BookValue"].ToString());
                                    unit.ConfigurationSalesPrice = Convert.ToDouble(ds.Tables[0].Rows[i]["ConfigurationSalesPrice"].ToString());
                                    unit.ConfigurationBookValue = Convert.ToDouble(ds.Tables[0].Rows[i]["ConfigurationBookValue"].ToString());
                                    unit.ConfigurationLCC = Convert.ToDouble(ds.Tables[0].Rows[i]["ConfigurationLCC"].ToString());
                                    unit.LCC = Convert.ToDouble(ds.Tables[0].Rows[i]["LCC"].ToString());
                                    unit.FormulaCost = Convert.ToDouble(ds.Tables[0].Rows[i]["FormulaCost"].ToString());
                                    unit.ConfigurationFormulaCost = Convert.ToDouble(ds.Tables[0].Rows[i]["ConfigurationFormulaCost"].ToString());
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A table with no rows yields a record carrying just the unit number
                            // and every price at 0, instead of null; ModelCode is left unset.
                            unit = new EquipmentPricing();
                            unit.UnitNo = unitnumber.ToString();
                            unit.SalesPrice = 0;
                            unit.BookValue = 0;
                            unit.ConfigurationSalesPrice = 0;
                            unit.ConfigurationBookValue = 0;
                            unit.ConfigurationLCC = 0;
                            unit.LCC = 0;
                            unit.FormulaCost = 0;
                            unit.ConfigurationFormulaCost = 0;

                        }
                       
                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentPricing_EquipmentManager");
            return unit;
        }

        /// <summary>
        /// Reduces a list of media URLs to the images that belong to one unit, falling back to a
        /// single placeholder image URL built from app settings when none qualify.
        /// </summary>
        public List<string> MergeImages(List<string> listofimages, string unitno, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("MergeImages_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitno + System.Environment.NewLine +
                "listofimages:" + string.Join(",", listofimages) + System.Environment.NewLine);

            string screencode = "EquipmentDetails";

            // Settings are read fresh on each call from ConfigurationManager rather than from the
            // appsettings field.
            NameValueCollection appSettings = System.Configuration.ConfigurationManager.AppSettings;
            string servername = appSettings["ServerAddress"];
            string protocol = appSettings["Protocol"];
            string siteserviceurl = appSettings["ServiceURI"];
            List<string> images = new List<string>();
            try
            {
                // The placeholder URL joins protocol, "://", server, ServiceURI and the query text
                // with no separator between ServiceURI and "screencode=", so ServiceURI must end
                // where a query parameter can follow, e.g. with "?".
                string baseimage = protocol + "://" + servername + siteserviceurl + "screencode=" + screencode + "&imgfile=NO_IMAGE.png";
                bool isvideo = false;
                // A null or empty input list goes straight to the placeholder, so the result
                // always holds at least one URL whenever the method returns.
                if (listofimages != null && listofimages.Count > 0)
                {
                    for (int j = 0; j < listofimages.Count; j++)
                    {
                        // The flag is reset for each entry so one non-image file does not mark the
                        // entries after it.
                        isvideo = false;
                        // Each entry must be an absolute URI; a relative or malformed one throws
                        // UriFormatException, which is traced and rethrown rather than skipped.
                        var uri = new Uri(listofimages[j]);
                        var query = HttpUtility.ParseQueryString(uri.Query);
                        // The file name is taken from the second query-string parameter, index 1,
                        // whatever its key is; a URL with fewer than two parameters throws and
                        // fails the whole call.
                        var imagefrompath = query.GetValues(1)[0].ToString();

                        // Splitting on '.' makes part 0 the name and part 1 the extension. A name
                        // with no dot throws; for a name such as a.b.png the extension checked is
                        // "b", so that file counts as non-image.
                        var imagesplit = imagefrompath.Split('.');
                        // Only jpg, jpeg, png and gif, in any case, count as images; every other
                        // extension is treated as video and dropped.
                        if (imagesplit[1].ToLower() != "jpg" && imagesplit[1].ToLower() != "jpeg" && imagesplit[1].ToLower() != "png" && imagesplit[1].ToLower() != "gif")
                        {
                            isvideo = true;
                        }

                        // An image belongs to the unit when its name contains the unit number
                        // followed by an underscore, ignoring case and outer spaces, e.g. unit
                        // AB12 keeps ab12_front.jpg and x_ab12_1.png but not ab123.jpg.
                        if (((imagesplit[0].ToLower().Trim().Contains(unitno.ToLower().Trim() + "_"))) && (!isvideo))
                        {
                            // The original URL is kept unchanged and in input order, not the
                            // parsed file name.
                            images.Add(listofimages[j]);
                        }
                    }
                    // If every entry was filtered out, the placeholder is returned so callers
                    // never receive an empty list.
                    if (images.Count < 1)
                    {
                        images.Add(baseimage);
                    }
                }
                else
                {
                    images.Add(baseimage);
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("MergeImages_EquipmentManager");
            return images;
        }

        /// <summary>
        /// Looks up the unit's text number for the requested kind of text and, when
        /// CYRANIAIntegration is true, fetches that text from the service and concatenates its
        /// parts; otherwise, or when no row is found, an empty string is returned.
        /// </summary>
        public string GetText(string unitnumber, List<string> companylist,string dataLanguageCode,string type)
        {
            TraceUtils.TraceMethodEntry("GetText_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);
            string equipmenttext = string.Empty;
            long TextNumber;
            DataSet ds = null;
            try
            {
                if (data == null)
                {
                    data = new MELNELIN.Equipment.Data.Equipment();
                }
                // The text query returns one row per unit with separate number columns for
                // equipment, option and specification texts.
                ds = data.GetEquipmentText(unitnumber, companylist);
                // Only the first row is read; a data set with no tables throws when Tables[0] is
                // read.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The kind is matched by substring ignoring case: "equipment" selects
                    // EquipNumber, otherwise "option" selects OptionNumber, otherwise SpecNumber,
                    // e.g. "OptionText" selects OptionNumber and "Spec" or any other value selects
                    // SpecNumber. The number is parsed as a 32-bit integer, then widened to long;
                    // a null type throws.
                    TextNumber = type.ToLower().Contains("equipment") ? Convert.ToInt32(ds.Tables[0].Rows[0]["EquipNumber"].ToString()) : type.ToLower().Contains("option") ? Convert.ToInt32(ds.Tables[0].Rows[0]["OptionNumber"].ToString()) : Convert.ToInt32(ds.Tables[0].Rows[0]["SpecNumber"].ToString());
                    // With the setting false the text number is looked up but no text is fetched,
                    // so the result stays empty.
                    if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                    {
                        if (CYRANIAEqp == null)
                        {
                            CYRANIAEqp = new MELNELIN.eSales.ZensaTra.Equipment();
                        }
                        UserData = new MELNELIN.User.Business.UserProfileManager();
                        // Maps the data language code to the ERP language code by searching the
                        // full list of data languages; an unknown code makes FirstOrDefault return
                        // null, and reading ERPLanguageCode from it throws.
                        string ERPLanguageCode = UserData.GetLanguage("0", "0", null, string.Empty, "data").Where(a => a.LanguageCode == dataLanguageCode).FirstOrDefault().ERPLanguageCode;
                        MELNELIN.eSales.ZensaTra.TextDetails.getTextDetailsResponseType text = CYRANIAEqp.GetTextDetails(TextNumber, companylist, ERPLanguageCode);
                        // A missing or empty data area leaves the result empty without error.
                        if (text != null && text.DataArea != null && text.DataArea.Length > 0)
                        {
                            foreach (MELNELIN.eSales.ZensaTra.TextDetails.getTextDetailsResponseTypeTextDetailsText temp in text.DataArea[0].text)
                            {
                                // Text parts are appended in response order with no separator
                                // between them, so any spacing or line breaks must already be in
                                // the parts.
                                equipmenttext += temp.textData;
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

            TraceUtils.TraceMethodExit("GetText_EquipmentManager");
            return equipmenttext;
        }

        /// <summary>
        /// Follows the same steps as GetText, but the text number comes from the option-text
        /// query's TextNumber column instead of being chosen by a kind argument.
        /// </summary>
        public string GetOptionEquipmentText(string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetOptionEquipmentText_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);
            string equipmenttext = string.Empty;
            long TextNumber;
            DataSet ds = null;
            try
            {
                if (data == null)
                {
                    data = new MELNELIN.Equipment.Data.Equipment();
                }
                // This query is separate from the one GetText uses and returns a single TextNumber
                // column.
                ds = data.GetEquipmentOptionText(unitnumber, companylist);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The number must be integer text that fits in 32 bits; blank or larger values
                    // throw.
                    TextNumber = Convert.ToInt32(ds.Tables[0].Rows[0]["TextNumber"].ToString());
                    if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                    {
                        if (CYRANIAEqp == null)
                        {
                            CYRANIAEqp = new MELNELIN.eSales.ZensaTra.Equipment();
                        }
                        UserData = new MELNELIN.User.Business.UserProfileManager();
                        // An unknown data language code makes FirstOrDefault return null and
                        // throws on the property read.
                        string ERPLanguageCode = UserData.GetLanguage("0", "0", null, string.Empty, "data").Where(a => a.LanguageCode == dataLanguageCode).FirstOrDefault().ERPLanguageCode;
                        MELNELIN.eSales.ZensaTra.TextDetails.getTextDetailsResponseType text = CYRANIAEqp.GetTextDetails(TextNumber, companylist, ERPLanguageCode);
                        if (text != null && text.DataArea != null && text.DataArea.Length > 0)
                        {
                            foreach (MELNELIN.eSales.ZensaTra.TextDetails.getTextDetailsResponseTypeTextDetailsText temp in text.DataArea[0].text)
                            {
                                // Parts of the first data area are concatenated in order with no
                                // separator.
                                equipmenttext += temp.textData;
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

            TraceUtils.TraceMethodExit("GetOptionEquipmentText_EquipmentManager");
            return equipmenttext;
        }

        /// <summary>
        /// Get Rental Details
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <param name="companylist">Company List</param>
        /// <param name="dataLanguageCode"></param>
        /// <returns>Rental Information</returns>
        public RentalInfo GetRentalDetails(string unitnumber, List<string> companylist,string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetRentalDetails_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);
            // Returned non-null whenever the method returns normally, but its lists stay null when
            // no rental rows are found, so callers must check each list before use.
            RentalInfo rentalinfo = new RentalInfo();
            DataSet ds = new DataSet();
            try
            {
                if (data == null)
                {
                    data = new MELNELIN.Equipment.Data.Equipment();
                }
                // Rental rows are read for the unit and companies in the given data language.
                ds = data.GetRentalDetails(unitnumber, companylist, dataLanguageCode);
                // A data set with no tables throws when Tables[0] is read.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The five lists are parallel: index k in each one describes the same rental
                    // row, in data-set order, so they must be read together.
                    rentalinfo.Customer = new List<string>();
                    rentalinfo.CustomerCode = new List<string>();
                    rentalinfo.RentalContractNo = new List<string>();
                    rentalinfo.UnAvailableFrom = new List<DateTime>();
                    rentalinfo.UnAvailableTo = new List<DateTime>();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        rentalinfo.Customer.Add(dr["Customer"].ToString());
                        rentalinfo.CustomerCode.Add(dr["CustomerCode"].ToString());
                        rentalinfo.RentalContractNo.Add(dr["ContractNo"].ToString());
                        // Unavailability dates are required: an empty cell, including a database
                        // NULL, throws FormatException and fails the whole call.
                        rentalinfo.UnAvailableFrom.Add(Convert.ToDateTime(dr["UnavailableStartDate"].ToString()));
                        rentalinfo.UnAvailableTo.Add(Convert.ToDateTime(dr["UnavailableEndDate"].ToString()));
                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetRentalDetails_EquipmentManager");
            return rentalinfo;
        }

        /// <summary>
        /// Get Equipment Service Orders
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <param name="companylist">Company List</param>
        /// <param name="dataLanguageCode"></param>
        /// <returns>List: Service Orders</returns>
        public List<EquipmentServiceOrderHeader> GetEquipmentServiceOrders(string unitnumber,long pagestart,long rowcount, string sortby, string sortdirection, string customercode,string ordernumber, string orderdate, string status, List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentLinkedSalesOrders_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);

            // Returns null when the service gives no data area or no ServiceOrder array; paging,
            // sorting and filter arguments go to the service unchanged.
            List<EquipmentServiceOrderHeader> serviceorders = null;
            MELNELIN.eSales.ZensaTra.EquipmentOrders.GetOpenServiceOrdersResponseType response = null;
            try
            {
                if (CYRANIAEqp == null)
                {
                    CYRANIAEqp = new MELNELIN.eSales.ZensaTra.Equipment();
                }
                UserData = new MELNELIN.User.Business.UserProfileManager();
                string ERPLanguageCode = UserData.GetLanguage("0", "0", null, string.Empty, "data").Where(a => a.LanguageCode == dataLanguageCode).FirstOrDefault().ERPLanguageCode;
                // The service does the paging and filtering; this method only maps the page it
                // returns.
                response = CYRANIAEqp.GetEquipmentServiceOrders(unitnumber, pagestart, rowcount, sortby, sortdirection, customercode,ordernumber, orderdate, status, companylist);
                if (response != null && response.DataArea != null && response.DataArea.Length > 0 && response.DataArea[0].ServiceOrder !=null)
                {

                    // Orders are mapped in the order the service returns them.
                    int n = response.DataArea[0].ServiceOrder.Length;
                    serviceorders = new List<EquipmentServiceOrderHeader>();
                    for (int i = 0; i < n; i++)
                    {
                        EquipmentServiceOrderHeader order = new EquipmentServiceOrderHeader();
                        // BusinessPartnerID receives the business partner's name field, bpName,
                        // from the service record.
                        order.BusinessPartnerID = response.DataArea[0].ServiceOrder[i].bpName;
                        order.ServiceOrderNo = response.DataArea[0].ServiceOrder[i].OrderNo;
                        order.ServiceCenter = response.DataArea[0].ServiceOrder[i].ServiceCenter;
                        // A null or empty OrderDate gives null; any other text is parsed under the
                        // current culture and throws if it is not a date.
                        if(response.DataArea[0].ServiceOrder[i].OrderDate != null && response.DataArea[0].ServiceOrder[i].OrderDate != string.Empty)
                        {
                            order.OrderDate = Convert.ToDateTime(response.DataArea[0].ServiceOrder[i].OrderDate);
                        }
                        else
                        {
                            order.OrderDate = null;
                        }
                        // PromiseDate follows the same blank-means-null rule as OrderDate.
                        if (response.DataArea[0].ServiceOrder[i].PromiseDate != null && response.DataArea[0].ServiceOrder[i].PromiseDate != string.Empty)
                        {
                            order.PromiseDate = Convert.ToDateTime(response.DataArea[0].ServiceOrder[i].PromiseDate);
                        }
                        else
                        {
                            order.PromiseDate = null;
                        }
                        // Unlike the linked sales orders, Total is taken from the service as sent,
                        // not computed from Amount and Tax.
                        order.Amount = Convert.ToDouble(response.DataArea[0].ServiceOrder[i].Amount);
                        order.Tax = Convert.ToDouble(response.DataArea[0].ServiceOrder[i].Tax);
                        order.Total = Convert.ToDouble(response.DataArea[0].ServiceOrder[i].Total);
                        order.Status = response.DataArea[0].ServiceOrder[i].Status;
                        // totalRecords is the response-level count used for paging and is repeated
                        // on every order in the page.
                        order.TotalRecords = Convert.ToDouble(response.DataArea[0].totalRecords);
                        serviceorders.Add(order);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentLinkedSalesOrders_EquipmentManager");
            return serviceorders;
        }

        /// <summary>
        /// Get Equipment Configurations
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <param name="companylist">Company List</param>
        /// <param name="dataLanguageCode"></param>
        /// <returns>List: Equipment Configurations</returns>
        public List<EquipmentConfiguration> GetEquipmentConfigurations(string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentConfigurations_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);

            // Stays null only when an exception is thrown; both branches below create the list
            // before returning.
            List<EquipmentConfiguration> response = null;
            MELNELIN.eSales.ZensaTra.EquipConfigDetails.GetEquipConfigDetailsResponseType responseequipment = null;
            try
            {
                if (CYRANIAEqp == null)
                {
                    CYRANIAEqp = new MELNELIN.eSales.ZensaTra.Equipment();
                }
                UserData = new MELNELIN.User.Business.UserProfileManager();
                string ERPLanguageCode = UserData.GetLanguage("0", "0", null, string.Empty, "data").Where(a => a.LanguageCode == dataLanguageCode).FirstOrDefault().ERPLanguageCode;
                // The response's first data area describes the requested unit itself, and its
                // ConfigurationDetails array lists the other items in its configuration.
                responseequipment = CYRANIAEqp.GetEquipmentConfigurationDetails(unitnumber, companylist);
                string equipmenttype = string.Empty;
                // config holds whichever entry for the requested unit was last created, so it can
                // be filled in one of several places below depending on the unit's type code.
                EquipmentConfiguration config = null;
                // Set once the requested unit has been added, so it is inserted at most once
                // wherever its type code places it.
                bool baseModelExistence = false;
                // Two running counters number the labels: code "25" items and code "15" items each
                // have their own sequence starting at 1, shared between the unit itself and its
                // configuration items.
                int otherThanBaseModelCount = 1;
                int configurationCount = 1;
                // Collects the last non-blank salesCurrency seen across all entries; it is written
                // only to the first entry at the end.
                string Currency = "";
                if (responseequipment != null && responseequipment.DataArea != null && responseequipment.DataArea.Length > 0 && responseequipment.DataArea[0].ConfigurationDetails != null)
                {
                    int n = responseequipment.DataArea[0].ConfigurationDetails.Length;
                    response = new List<EquipmentConfiguration>();
                    if(!baseModelExistence)
                    {
                        // The requested unit goes first in the list when its own type code is
                        // "10".
                        if (responseequipment.DataArea[0].equipmentTypeEnum.ToString().ToLower() == "10")
                        {
                            equipmenttype = "Base Model";
                            baseModelExistence = true;
                            config = new EquipmentConfiguration();
                            // For the default language the label is the fixed English "Base
                            // Model"; for any other language the service's equipmentType text is
                            // used.
                            config.EquipmentType = dataLanguageCode == defaultDataLang? equipmenttype : responseequipment.DataArea[0].equipmentType;
                            config.EquipmentTypeEnum = responseequipment.DataArea[0].equipmentTypeEnum.ToString();
                            config.UnitNumber = responseequipment.DataArea[0].unitNumber;
                            config.Description = responseequipment.DataArea[0].unitDescription;
                            config.ModelCode = responseequipment.DataArea[0].model;
                            config.SerialNo = responseequipment.DataArea[0].serialNumber;
                            config.Manufacturer = responseequipment.DataArea[0].manufacturerCode;
                            config.PhysicalStatus = responseequipment.DataArea[0].physicalStatus.ToString();
                            config.ModelYear = Convert.ToInt32(responseequipment.DataArea[0].modelYear);
                            config.OwnerEquipmentOffice = responseequipment.DataArea[0].ownerEquipOffice;
                            config.SalesPrice = Convert.ToDouble(responseequipment.DataArea[0].salesPrice);
                            config.BookValue = Convert.ToDouble(responseequipment.DataArea[0].bookValue);
                            config.LCC = Convert.ToDouble(responseequipment.DataArea[0].LCC);
                            // Only a currency with non-blank text replaces the one collected so
                            // far.
                            if(responseequipment.DataArea[0].salesCurrency.Trim() != string.Empty)
                            {
                                Currency = responseequipment.DataArea[0].salesCurrency.Trim();
                            }
                            response.Add(config);
                        }
                    }

                    // With no configuration items, a unit whose code is "25" or "15" is added
                    // alone, labelled with its type text and the number 1. With any other code and
                    // no items, nothing is added, and setting Currency on the first entry below
                    // throws.
                    if(n == 0)
                    {
                        if (!baseModelExistence)
                        {
                            if (responseequipment.DataArea[0].equipmentTypeEnum.ToString().ToLower() == "25")
                            {
                                baseModelExistence = true;
                                // The label is the type text, a space and the counter, e.g. type
                                // text X gives "X 1".
                                string equiptype = responseequipment.DataArea[0].equipmentType.ToString() + " " + otherThanBaseModelCount.ToString();
                                config = new EquipmentConfiguration();
                                config.EquipmentType = equiptype;
                                config.EquipmentTypeEnum = responseequipment.DataArea[0].equipmentTypeEnum.ToString();
                                config.UnitNumber = responseequipment.DataArea[0].unitNumber;
                                config.Description = responseequipment.DataArea[0].unitDescription;
                                config.ModelCode = responseequipment.DataArea[0].model;
                                config.SerialNo = responseequipment.DataArea[0].serialNumber;
                                config.Manufacturer = responseequipment.DataArea[0].manufacturerCode;
                                config.PhysicalStatus = responseequipment.DataArea[0].physicalStatus.ToString();
                                config.ModelYear = Convert.ToInt32(responseequipment.DataArea[0].modelYear);
                                config.OwnerEquipmentOffice = responseequipment.DataArea[0].ownerEquipOffice;
                                config.SalesPrice = Convert.ToDouble(responseequipment.DataArea[0].salesPrice);
                                config.BookValue = Convert.ToDouble(responseequipment.DataArea[0].bookValue);
                                config.LCC = Convert.ToDouble(responseequipment.DataArea[0].LCC);
                                if (responseequipment.DataArea[0].salesCurrency.Trim() != string.Empty)
                                {
                                    Currency = responseequipment.DataArea[0].salesCurrency.Trim();
                                }
                                response.Add(config);
                                otherThanBaseModelCount++;
                            }
                        }
                        if (!baseModelExistence)
                        {
                            if(responseequipment.DataArea[0].equipmentTypeEnum.ToString().ToLower() == "15")
                            {
                                baseModelExistence = true;
                                string equiptype = responseequipment.DataArea[0].equipmentType.ToString() + " " + configurationCount.ToString();
                                config = new EquipmentConfiguration();
                                config.EquipmentType = equiptype;
                                config.EquipmentTypeEnum = responseequipment.DataArea[0].equipmentTypeEnum.ToString();
                                config.UnitNumber = responseequipment.DataArea[0].unitNumber;
                                config.Description = responseequipment.DataArea[0].unitDescription;
                                config.ModelCode = responseequipment.DataArea[0].model;
                                config.SerialNo = responseequipment.DataArea[0].serialNumber;
                                config.Manufacturer = responseequipment.DataArea[0].manufacturerCode;
                                config.PhysicalStatus = responseequipment.DataArea[0].physicalStatus.ToString();
                                config.ModelYear = Convert.ToInt32(responseequipment.DataArea[0].modelYear);
                                config.OwnerEquipmentOffice = responseequipment.DataArea[0].ownerEquipOffice;
                                config.SalesPrice = Convert.ToDouble(responseequipment.DataArea[0].salesPrice);
                                config.BookValue = Convert.ToDouble(responseequipment.DataArea[0].bookValue);
                                config.LCC = Convert.ToDouble(responseequipment.DataArea[0].LCC);
                                if (responseequipment.DataArea[0].salesCurrency.Trim() != string.Empty)
                                {
                                    Currency = responseequipment.DataArea[0].salesCurrency.Trim();
                                }
                                response.Add(config);
                                configurationCount++;
                            }
                        }
                    }

                    // Each configuration item is labelled by its own type code and added in
                    // response order.
                    for (int i = 0; i < n; i++)
                    {
                        // Code "10" items take the "Base Model" label in the default language and
                        // otherwise the requested unit's type text, not the item's own type text.
                        if (responseequipment.DataArea[0].ConfigurationDetails[i].equipmentTypeEnum.ToString().ToLower() == "10")
                        {
                            equipmenttype = dataLanguageCode == defaultDataLang ? "Base Model" : responseequipment.DataArea[0].equipmentType;
                        }
                        else if (responseequipment.DataArea[0].ConfigurationDetails[i].equipmentTypeEnum.ToString().ToLower() == "25")
                        {
                            // Code "25" items are numbered from the shared counter, e.g. two such
                            // items with type text X become "X 1" and "X 2" when the unit itself
                            // does not take a number first.
                            equipmenttype = responseequipment.DataArea[0].ConfigurationDetails[i].equipmentType.ToString() + " " + otherThanBaseModelCount.ToString();
                            otherThanBaseModelCount++;
                        }
                        else if (responseequipment.DataArea[0].ConfigurationDetails[i].equipmentTypeEnum.ToString().ToLower() == "15")
                        {
                            equipmenttype = responseequipment.DataArea[0].ConfigurationDetails[i].equipmentType.ToString() + " " + configurationCount.ToString();
                            configurationCount++;
                        }

                        // equipmenttype is not reset between items, so an item whose code is not
                        // "10", "25" or "15" keeps the label of the previous entry, or the
                        // starting value when it is the first.
                        EquipmentConfiguration order = new EquipmentConfiguration();
                        order.EquipmentType = equipmenttype;
                        order.EquipmentTypeEnum = responseequipment.DataArea[0].ConfigurationDetails[i].equipmentTypeEnum.ToString();
                        order.UnitNumber = responseequipment.DataArea[0].ConfigurationDetails[i].unitNumber;
                        order.Description = responseequipment.DataArea[0].ConfigurationDetails[i].unitDescription;
                        order.ModelCode = responseequipment.DataArea[0].ConfigurationDetails[i].model;
                        order.SerialNo = responseequipment.DataArea[0].ConfigurationDetails[i].serialNumber;
                        order.Manufacturer = responseequipment.DataArea[0].ConfigurationDetails[i].manufacturerCode;
                        order.PhysicalStatus = responseequipment.DataArea[0].ConfigurationDetails[i].physicalStatus.ToString();
                        order.ModelYear = Convert.ToInt32(responseequipment.DataArea[0].ConfigurationDetails[i].modelYear);
                        order.OwnerEquipmentOffice = responseequipment.DataArea[0].ConfigurationDetails[i].ownerEquipOffice;
                        order.SalesPrice = Convert.ToDouble(responseequipment.DataArea[0].ConfigurationDetails[i].salesPrice);
                        order.BookValue = Convert.ToDouble(responseequipment.DataArea[0].ConfigurationDetails[i].bookValue);
                        order.LCC = Convert.ToDouble(responseequipment.DataArea[0].ConfigurationDetails[i].LCC);
                        if (responseequipment.DataArea[0].ConfigurationDetails[i].salesCurrency.Trim() != string.Empty)
                        {
                            Currency = responseequipment.DataArea[0].ConfigurationDetails[i].salesCurrency.Trim();
                        }
                        response.Add(order);

                        // When the unit itself was not code "10", it is inserted right after the
                        // first configuration item, labelled with the next counter value. For
                        // example, unit code "25" with type text X and items [code "10", code "25"
                        // X] gives Base Model, X 1 (the unit), X 2.
                        if (!baseModelExistence)
                        {
                            if (responseequipment.DataArea[0].equipmentTypeEnum.ToString().ToLower() == "25")
                            {
                                baseModelExistence = true;
                                string equiptype = responseequipment.DataArea[0].equipmentType.ToString() + " " + otherThanBaseModelCount.ToString();
                                config = new EquipmentConfiguration();
                                config.EquipmentType = equiptype;
                                config.EquipmentTypeEnum = responseequipment.DataArea[0].equipmentTypeEnum.ToString();
                                config.UnitNumber = responseequipment.DataArea[0].unitNumber;
                                config.Description = responseequipment.DataArea[0].unitDescription;
                                config.ModelCode = responseequipment.DataArea[0].model;
                                config.SerialNo = responseequipment.DataArea[0].serialNumber;
                                config.Manufacturer = responseequipment.DataArea[0].manufacturerCode;
                                config.PhysicalStatus = responseequipment.DataArea[0].physicalStatus.ToString();
                                config.ModelYear = Convert.ToInt32(responseequipment.DataArea[0].modelYear);
                                config.OwnerEquipmentOffice = responseequipment.DataArea[0].ownerEquipOffice;
                                config.SalesPrice = Convert.ToDouble(responseequipment.DataArea[0].salesPrice);
                                config.BookValue = Convert.ToDouble(responseequipment.DataArea[0].bookValue);
                                config.LCC = Convert.ToDouble(responseequipment.DataArea[0].LCC);
                                if (responseequipment.DataArea[0].salesCurrency.Trim() != string.Empty)
                                {
                                    Currency = responseequipment.DataArea[0].salesCurrency.Trim();
                                }
                                response.Add(config);
                                otherThanBaseModelCount++;
                                // continue skips the code "15" check for this pass; the flag
                                // already stops any later insertion.
                                continue;
                            }

                        }
                        if (!baseModelExistence)
                        {
                            // A code "15" unit is inserted after the first item in the same way,
                            // using the configuration counter.
                            if (responseequipment.DataArea[0].equipmentTypeEnum.ToString().ToLower() == "15")
                            {
                                baseModelExistence = true;
                                string equiptype = responseequipment.DataArea[0].equipmentType.ToString() + " " + configurationCount.ToString();
                                config = new EquipmentConfiguration();
                                config.EquipmentType = equiptype;
                                config.EquipmentTypeEnum = responseequipment.DataArea[0].equipmentTypeEnum.ToString();
                                config.UnitNumber = responseequipment.DataArea[0].unitNumber;
                                config.Description = responseequipment.DataArea[0].unitDescription;
                                config.ModelCode = responseequipment.DataArea[0].model;
                                config.SerialNo = responseequipment.DataArea[0].serialNumber;
                                config.Manufacturer = responseequipment.DataArea[0].manufacturerCode;
                                config.PhysicalStatus = responseequipment.DataArea[0].physicalStatus.ToString();
                                config.ModelYear = Convert.ToInt32(responseequipment.DataArea[0].modelYear);
                                config.OwnerEquipmentOffice = responseequipment.DataArea[0].ownerEquipOffice;
                                config.SalesPrice = Convert.ToDouble(responseequipment.DataArea[0].salesPrice);
                                config.BookValue = Convert.ToDouble(responseequipment.DataArea[0].bookValue);
                                config.LCC = Convert.ToDouble(responseequipment.DataArea[0].LCC);
                                if (responseequipment.DataArea[0].salesCurrency.Trim() != string.Empty)
                                {
                                    Currency = responseequipment.DataArea[0].salesCurrency.Trim();
                                }
                                response.Add(config);
                                configurationCount++;
                            }
                        }
                    }
                    // The first entry carries the currency for the whole list. If the list is
                    // empty, this line throws.
                    response[0].Currency = Currency;
                }
                else
                {
                    // Reached when ConfigurationDetails is missing; only the unit itself is
                    // returned. A null response or an empty DataArea also ends up here and throws
                    // when DataArea[0] is read.
                    response = new List<EquipmentConfiguration>();
                    // The label rule matches the loop above: "10" gives Base Model or the service
                    // text, while "25" and "15" give the type text followed by 1.
                    if (responseequipment.DataArea[0].equipmentTypeEnum.ToString().ToLower() == "10")
                    {
                        equipmenttype = dataLanguageCode == defaultDataLang ? "Base Model" : responseequipment.DataArea[0].equipmentType;
                    }
                    else if (responseequipment.DataArea[0].equipmentTypeEnum.ToString().ToLower() == "25")
                    {
                        equipmenttype = responseequipment.DataArea[0].equipmentType.ToString() + " " + otherThanBaseModelCount.ToString();
                        otherThanBaseModelCount++;
                    }
                    else if (responseequipment.DataArea[0].equipmentTypeEnum.ToString().ToLower() == "15")
                    {
                        equipmenttype = responseequipment.DataArea[0].equipmentType.ToString() + " " + configurationCount.ToString();
                        configurationCount++;
                    }
                    baseModelExistence = true;
                    config = new EquipmentConfiguration();
                    config.EquipmentType = equipmenttype;
                    config.EquipmentTypeEnum = responseequipment.DataArea[0].equipmentTypeEnum.ToString();
                    config.UnitNumber = responseequipment.DataArea[0].unitNumber;
                    config.Description = responseequipment.DataArea[0].unitDescription;
                    config.ModelCode = responseequipment.DataArea[0].model;
                    config.SerialNo = responseequipment.DataArea[0].serialNumber;
                    config.Manufacturer = responseequipment.DataArea[0].manufacturerCode;
                    config.PhysicalStatus = responseequipment.DataArea[0].physicalStatus.ToString();
                    config.ModelYear = Convert.ToInt32(responseequipment.DataArea[0].modelYear);
                    config.OwnerEquipmentOffice = responseequipment.DataArea[0].ownerEquipOffice;
                    config.SalesPrice = Convert.ToDouble(responseequipment.DataArea[0].salesPrice);
                    config.BookValue = Convert.ToDouble(responseequipment.DataArea[0].bookValue);
                    config.LCC = Convert.ToDouble(responseequipment.DataArea[0].LCC);
                    if (responseequipment.DataArea[0].salesCurrency.Trim() != string.Empty)
                    {
                        Currency = responseequipment.DataArea[0].salesCurrency.Trim();
                    }
                    response.Add(config);
                    // With a single entry, the currency is its own non-blank salesCurrency, or an
                    // empty string.
                    response[0].Currency = Currency;
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentLinkedSalesOrders_EquipmentManager");
            return response;
        }

        private static string GetStringFromBinary(DataTable dt)
        {
            string result = string.Empty;
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    var response = (byte[])dr["Text"];
                    result += Encoding.UTF8.GetString(response);
                }
            }
            return result;
        }

        /// <summary>
        /// Search Units
        /// </summary>
        /// <param name="pageindex">Page Index</param>
        /// <param name="pagesize">Page Size</param>
        /// <param name="orderby">Order by</param>
        /// <param name="productcategorylist">Product Category List</param>
        /// <param name="manufacturerlist">Manufacturer List</param>
        /// <param name="lineofbusinesslist">Line Of Business List</param>
        /// <param name="unitnumber">Unit Number</param>
        /// <param name="modelcodelist">Model Code List</param>
        /// <param name="fleetstatuslist">Fleet Status List</param>
        /// <param name="equipmentofficelist">Equipment Office List</param>
        /// <param name="searchkey">Search Key</param>
        /// <param name="companylist">Company List</param>
        /// <param name="dataLanguageCode"></param>
        /// <returns></returns>
        public List<UnitInfo> SearchUnits(int userid,int pageindex, int pagesize, string orderby, List<string> productcategorylist, List<string> manufacturerlist, List<string> lineofbusinesslist, List<string> unitnumber, List<string> modelcodelist, List<string> fleetstatuslist, List<string> equipmentofficelist, string searchkey, List<string> physicalstatuslist, List<string> equipmentstatuslist, List<string> equipmenttypelist, List<string> usedequipmentlist, List<string> rentalcategorieslist, List<string> companylist,string dataLanguageCode,string searchNokey)
        {
            TraceUtils.TraceMethodEntry("SearchUnits_EquipmentManager");
            // The six logged filter lists and companylist must be non-null here, because
            // string.Join throws on a null list before the try block; the null checks below matter
            // only for the other lists.
            TraceUtils.TraceInformation("Parameters - productcategory:" + string.Join(",", productcategorylist) + System.Environment.NewLine +
                "manufacturer:" + string.Join(",", manufacturerlist) + System.Environment.NewLine +
                "lineofbusiness:" + string.Join(",", lineofbusinesslist) + System.Environment.NewLine + 
                "unitnumber:" + string.Join(",", unitnumber) + System.Environment.NewLine +
                "modelcode:" + string.Join(",", modelcodelist) + System.Environment.NewLine + 
                "fleetstatus:" + string.Join(",", fleetstatuslist) + System.Environment.NewLine +                
                "searchkey:" +searchkey + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);

            // Starts empty, so a search with no rows returns an empty list rather than null.
            List<UnitInfo> units = new List<UnitInfo>();
            UnitInfo unit = null;
            DataSet ds = null;
            appsettings = ConfigurationManager.AppSettings;
            string productCategory = string.Empty;
            string manufacturer = string.Empty;
            string lineOfBusiness = string.Empty;
            string modelCode = string.Empty;
            string fleetstatus = string.Empty;
            string equipmentOffice = string.Empty;
            string physicalStatus = string.Empty;
            string equipmentStatus = string.Empty;
            string equipmentType = string.Empty;
            string usedequipment = string.Empty;
            string rentalcategories = string.Empty;

            try
            {
                // A separate data object is created for this call instead of using the shared
                // field.
                MELNELIN.Equipment.Data.Equipment eqp = new MELNELIN.Equipment.Data.Equipment();

                // Each filter list becomes one comma-separated string with every single quote
                // doubled, or null when the list is null or empty, e.g. ["A'B", "C"] becomes
                // "A''B,C" and [] becomes null.
                if (productcategorylist != null && productcategorylist.Count > 0)
                {
                    productCategory = string.Join(",", productcategorylist.ToArray()).Replace("'", "''");
                }
                else
                {
                    productCategory = null;
                }
                if (manufacturerlist != null && manufacturerlist.Count > 0)
                {
                    manufacturer = string.Join(",", manufacturerlist.ToArray()).Replace("'", "''");
                }
                else
                {
                    manufacturer = null;
                }
                if (equipmentofficelist != null && equipmentofficelist.Count > 0)
                {
                    equipmentOffice = string.Join(",", equipmentofficelist.ToArray()).Replace("'", "''");
                }
                else
                {
                    equipmentOffice = null;
                }
                if (fleetstatuslist != null && fleetstatuslist.Count > 0)
                {
                    fleetstatus = string.Join(",", fleetstatuslist.ToArray());
                    fleetstatus.Replace("Sales", "1").Replace("Rental", "2");
                }
                else
                {
                    fleetstatus = null;
                }
                if (modelcodelist != null && modelcodelist.Count > 0)
                {
                    modelCode = string.Join(",", modelcodelist.ToArray()).Replace("'", "''");
                }
                else
                {
                    modelCode = null;
                }
                if (lineofbusinesslist != null && lineofbusinesslist.Count > 0)
                {
                    lineOfBusiness = string.Join(",", lineofbusinesslist.ToArray()).Replace("'", "''");
                }
                else
                {
                    lineOfBusiness = null;
                }
                if (physicalstatuslist != null && physicalstatuslist.Count > 0)
                {
                    physicalStatus = string.Join(",", physicalstatuslist.ToArray()).Replace("'", "''");
                }
                else
                {
                    physicalStatus = null;
                }
                if (equipmentstatuslist != null && equipmentstatuslist.Count > 0)
                {
                    equipmentStatus = string.Join(",", equipmentstatuslist.ToArray()).Replace("'", "''");
                }
                else
                {
                    equipmentStatus = null;
                }
                if (equipmenttypelist != null && equipmenttypelist.Count > 0)
                {
                    equipmentType = string.Join(",", equipmenttypelist.ToArray()).Replace("'", "''");
                }
                else
                {
                    equipmentType = null;
                }
                if (usedequipmentlist != null && usedequipmentlist.Count > 0)
                {
                    usedequipment = string.Join(",", usedequipmentlist.ToArray()).Replace("'", "''");
                }
                else
                {
                    usedequipment = null;
                }
                if (rentalcategorieslist != null && rentalcategorieslist.Count > 0)
                {
                    rentalcategories = string.Join(",", rentalcategorieslist.ToArray()).Replace("'", "''");
                }
                else
                {
                    rentalcategories = null;
                }

                // pageindex, pagesize and orderby go to the data layer, which returns one page of
                // unit rows in the first table and the total match count in the second.
                ds = eqp.GetUnitDetails(companylist, pageindex, pagesize, orderby, productCategory, manufacturer, lineOfBusiness, modelCode, fleetstatus, equipmentOffice, searchkey, physicalStatus, equipmentStatus, equipmentType, usedequipment, rentalcategories, dataLanguageCode, searchNokey);

                // A data set with no tables throws when Tables[0] is read.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        unit = new UnitInfo();
                        // Text fields are trimmed for display; SerialNo, HistoricalUnitNo and the
                        // status fields below are copied untrimmed.
                        unit.UnitNumber = ds.Tables[0].Rows[i]["UnitNo"].ToString().Trim();
                        unit.Description = ds.Tables[0].Rows[i]["Description"].ToString().Trim();
                        unit.EquipmentUsedStatus = ds.Tables[0].Rows[i]["EquipmentUsedStatus"].ToString().Trim();
                        unit.RentalCategory = ds.Tables[0].Rows[i]["RentalCategory"].ToString().Trim();
                        unit.ModelCode = ds.Tables[0].Rows[i]["ModelCode"].ToString().Trim();
                        unit.ModelSearchKey = ds.Tables[0].Rows[i]["ModelSearchKey"].ToString().Trim();
                        unit.PhysicalStatus = ds.Tables[0].Rows[i]["PhysicalStatus"].ToString().Trim();
                        unit.EquipmentStatus = ds.Tables[0].Rows[i]["EquipmentStatus"].ToString().Trim();
                        unit.EquipmentType = ds.Tables[0].Rows[i]["EquipmentType"].ToString().Trim();
                        unit.VerbalText = ds.Tables[0].Rows[i]["VerbalText"].ToString().Trim();
                        unit.Manufacturer = ds.Tables[0].Rows[i]["Manufacturer"].ToString().Trim();
                        unit.CurrentAddress = ds.Tables[0].Rows[i]["CurrentAddress"].ToString().Trim();
                        unit.SerialNo = ds.Tables[0].Rows[i]["SerialNumber"].ToString();
                        unit.HistoricalUnitNo = ds.Tables[0].Rows[i]["HistoricalUnitNo"].ToString();
                        // Allocated becomes "Yes" only when the cell reads "true" in any case;
                        // anything else, including an empty cell, gives "No".
                        unit.Allocated = ds.Tables[0].Rows[i]["Allocated"].ToString().ToLower() == "true" ? "Yes" : "No";
                        unit.ModelYear = ds.Tables[0].Rows[i]["ModelYear"].ToString();
                        unit.RentalAvailabilityStatus = ds.Tables[0].Rows[i]["RentalAvailabilityStatus"].ToString();
                        unit.SalesAvailabilityStatus = ds.Tables[0].Rows[i]["SalesAvailabilityStatus"].ToString();
                        // Reading and type are joined into one display string, e.g. 1250 and HRS
                        // give "1250 HRS"; when both are empty the result is a single space.
                        unit.MeterReading = ds.Tables[0].Rows[i]["MeterReading"].ToString() + " " + ds.Tables[0].Rows[i]["MeterType"].ToString();
                        // The total count sits in the first row of the second table and is copied
                        // onto every unit; a result without a second table throws.
                        unit.TotalRecords = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalRecords"].ToString());

                        //For Search Configuration Sales Price
                        if (GetunitGridColumnOrder(companylist, userid,dataLanguageCode).Where(a => a.ColumnValue.ToLower() == "configurationsalesprice").Select(a => a.Visibility).FirstOrDefault())
                        {
                            if (CYRANIAEqp == null)
                            {
                                CYRANIAEqp = new MELNELIN.eSales.ZensaTra.Equipment();
                            }
                            // The price request sends the row's unit number and model code with
                            // the company list.
                            MELNELIN.eSales.ZensaTra.EquipmentRentalPricing.RetrieveEquipmentPricingInfoResponseType CYRANIAPricingResponse = CYRANIAEqp.GetEquipmentPricingInfo(unit.UnitNumber, unit.ModelCode, companylist);
                            if (CYRANIAPricingResponse != null && CYRANIAPricingResponse.DataArea != null && CYRANIAPricingResponse.DataArea.Length > 0 && CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo != null)
                            {
                                int n = CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo.Length;
                                for (int j = 0; j < n; j++)
                                {
                                    // When several price records come back, the last one's
                                    // configSalesPrice is kept; the number is stored as text, and
                                    // a response without records leaves the field unset.
                                    unit.ConfigurationSalesPrice = Convert.ToDouble(CYRANIAPricingResponse.DataArea[0].equipmentRentalPriceInfo[j].configSalesPrice).ToString();
                                }
                            }
                        }
                        // Units are added in the row order of the page returned by the data layer.
                        units.Add(unit);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("SearchUnits_EquipmentManager");
            return units;
        }


        
        /// <summary>
        /// Fetches up to five service text segments for one order segment from the service, making
        /// one call per text number 1 to 5, and returns an entry only for numbers whose response
        /// contains text records.
        /// </summary>
        public List<ServiceOrderSegmentText> GetEquipment5CServiceText(string ordernumber, string segmentnumber, string language, List<string> companylist, string dataLanguageCode)
        {
            List<ServiceOrderSegmentText> equip5CText = new List<ServiceOrderSegmentText>();

            try
            {
                // i runs from 1 to 5 and is both the text number sent to the service and, minus
                // one, the index into the segment names: 1 Cause, 2 Complaint, 3 Correction, 4
                // Coverage, 5 General.
                for(long i = 1; i < 6; i++)
                {
                    ServiceOrderSegmentText segmentText = new ServiceOrderSegmentText();

                    if (CYRANIAEqp == null)
                    {
                        CYRANIAEqp = new MELNELIN.eSales.ZensaTra.Equipment();
                    }
                    // Five separate service calls are made per invocation, one per text number, in
                    // ascending order.
                    var responseText = CYRANIAEqp.GetEquipment5CServiceText(ordernumber, segmentnumber, i, language, companylist);
                    // A null response or DataArea, or an empty DataArea, throws on the next line,
                    // which ends the whole call rather than skipping just that segment.
                    var value = responseText.DataArea;
                    if (value[0].textDataStr != null)
                    {
                        if (value[0].textDataStr.Length > 0)
                        {
                            // The segment name is set only when the first text record is
                            // non-empty; an entry whose first text is null or empty is still added
                            // below, but with no ServSegment.
                            if (value[0].textDataStr[0].text != null && value[0].textDataStr[0].text != string.Empty)
                            {
                                switch (i - 1)
                                {
                                    case 0:
                                        segmentText.ServSegment = "Cause";
                                        break;
                                    case 1:
                                        segmentText.ServSegment = "Complaint";
                                        break;
                                    case 2:
                                        segmentText.ServSegment = "Correction";
                                        break;
                                    case 3:
                                        segmentText.ServSegment = "Coverage";
                                        break;
                                    case 4:
                                        segmentText.ServSegment = "General";
                                        break;
                                }

                            }

                        // Only textDataStr[0] is read; any further records in the array are not
                        // included in the entry.
                        segmentText.Text = string.Join(" ", value[0].textDataStr[0].text);

                        // ServText keeps the text number that produced the entry, so entries can
                        // be matched back to their segment even when some numbers are skipped;
                        // ServTextSpecified is set alongside it.
                        segmentText.ServText = i;
                        segmentText.ServTextSpecified = true;
                        equip5CText.Add(segmentText);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }

            // Entries come out in text-number order 1 to 5, with missing numbers skipped, e.g.
            // text only for 2 and 5 gives two entries, Complaint then General.
            return equip5CText;
        }

        /// <summary>
        /// Checking UnitGrid Column Visibility
        /// </summary>
        /// <param name="companylist"></param>
        /// <param name="userid"></param>
        /// <param name="dataLanguageCode"></param>
        /// <returns>Customize Grid Column Information</returns>
        public List<CustomizeGridColumn> GetunitGridColumnOrder(List<string> companylist, int userid,string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetunitGridColumnOrder_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - userid:" + userid.ToString() + System.Environment.NewLine +
                "companylist:" + string.Join(",", companylist) + System.Environment.NewLine);
            // Returns an empty list, never null, when there are no settings rows, which
            // SearchUnits reads as every column hidden.
            List<CustomizeGridColumn> customizegrid = new List<CustomizeGridColumn>();
            try
            {
                if (data == null)
                {
                    data = new MELNELIN.Equipment.Data.Equipment();
                }
                DataSet ds = null;
                // The settings are looked up by company list and user id; the language code is
                // only logged by the caller's path, not sent.
                ds = data.GetunitGridColumnOrder(companylist, userid);

                // The check on Tables[0] does not cover a data set with no tables at all, where
                // reading Tables[0] throws.
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        CustomizeGridColumn columnvisibility = new CustomizeGridColumn();
                        // Text columns tolerate a database NULL, since Convert.ToString turns
                        // DBNull into an empty string, but ColumnOrder and Visibility must hold
                        // values, because converting DBNull to int or bool throws
                        // InvalidCastException.
                        columnvisibility.UserId = Convert.ToString(dr["UserId"]);
                        columnvisibility.Company = Convert.ToString(dr["Company"]);
                        columnvisibility.ColumnName = Convert.ToString(dr["ColumnName"]);
                        columnvisibility.ColumnValue = Convert.ToString(dr["ColumnValue"]);
                        columnvisibility.ColumnOrder = Convert.ToInt32(dr["ColumnOrder"]);
                        columnvisibility.Visibility = Convert.ToBoolean(dr["Visibility"]);
                        // Rows are added in data-set order; ColumnOrder is copied but the list is
                        // not sorted by it here.
                        customizegrid.Add(columnvisibility);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentMeters_EquipmentManager");
            return customizegrid;
        }
    }
}
