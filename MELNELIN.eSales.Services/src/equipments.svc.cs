/*
 * Exposes equipment, model and unit lookups as service operations, each of which checks the
 * caller's user id and access token and then passes its arguments to an equipment, model or
 * model-search business manager. Every operation follows the same path: create the Authentication
 * object if the instance has none, return null when ValidateAccessToken rejects the pair, create
 * the needed manager on first use, and return the manager's result unchanged. The authenticator
 * and managers live in instance fields, so later calls on the same instance reuse them. Any
 * exception is caught and logged through ExceptionManager together with the raw request message
 * and its target path. The method then returns its starting value instead of faulting.
 */
namespace MELNELIN.eSales.Services
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using MELNELIN.eSales.Entities;
    using MELNELIN.Customer.Business;
    using MELNELIN.User.Business;
    using MELNELIN.Equipment;
    using MELNELIN.ExceptionHandler.Business;

    /// <summary>
    /// Implements IEquipment with no constructor, so every field starts null and is filled only
    /// when an operation first needs it. Where a method's result variable starts as null, a null
    /// reply can mean either a rejected token or a caught exception. Where it starts as an empty
    /// object, collection or string, null means only a rejected token.
    /// </summary>
    public class eSalesEquipmentServices : IEquipment
    {
        /// <summary>
        /// Manager for unit-level work, created on first use by any unit operation: details,
        /// meters, pricing, texts, rental, linked orders, configurations, service text, grid
        /// columns and unit search. Once set, it is reused by every later call on this instance.
        /// </summary>
        Equipment.Business.EquipmentManager Equipment = null;
        /// <summary>
        /// Manager for model search, suggestions and the lookup lists of manufacturers, lines of
        /// business, offices, models and rental categories. It is created on first use and then
        /// shared by all of those operations.
        /// </summary>
        Equipment.Business.ModelSearchManager ModelSearch = null;
        /// <summary>
        /// Manager used only by GetEquipmentProductCategories and GetModelsByProductCategory,
        /// created by whichever of the two runs first.
        /// </summary>
        Equipment.Business.ModelManager Model = null;
        /// <summary>
        /// Result holder shared by GetModelsByProductCategory and SearchModels. Each writes its
        /// manager result here and returns the field rather than a local.
        /// </summary>
        List<ModelInfo> ModelInfo = null;
        /// <summary>
        /// Result holder written and returned only by SuggestAllUnits.
        /// </summary>
        List<string> SuggestionList = null;
        /// <summary>
        /// Created on the first call of any operation and then reused to validate every later user
        /// id and access token pair on this instance.
        /// </summary>
        User.Business.Authentication authentication = null;
        /// <summary>
        /// Result holder written and returned only by AutoSuggestProductCategory.
        /// </summary>
        List<ProductCategory> productList = null;
        /// <summary>
        /// Result holder written and returned only by AutoSuggestManufacture.
        /// </summary>
        List<ManufactureInfo> manufactures = null;

        /// <summary>
        /// Equipment Services for user
        /// </summary>
        /// <returns>Returns List of equipment product category</returns>
        public List<ProductCategory> GetEquipmentProductCategories(int userid, string accesstoken, int pagestart, int rowcount,List<string> companylist, string dataLanguageCode, bool imagesRequired, bool showProdCat, string defProdCatList)
        {
            // Assigned only when the manager call completes, so a rejected token and a caught
            // exception both give the caller null.
            List<ProductCategory> productCategory = null;

            try
            {
                // The token check runs before any manager is created, so a rejected caller causes
                // no manager construction and never reaches the data layer.
                if (authentication == null) authentication = new Authentication();
                // A rejected pair returns null without logging. Only an exception thrown by
                // ValidateAccessToken or a later step reaches the catch block.
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Model == null) Model = new Equipment.Business.ModelManager();

                // Paging values, company list, language code, image flag and the product-category
                // display settings are all passed through unchanged. This method adds no filtering
                // of its own.
                productCategory = Model.GetEquipmentProductCategories(pagestart, rowcount, companylist, dataLanguageCode, imagesRequired, showProdCat, defProdCatList);
            }
            catch (Exception rex)
            {
                // Turns the incoming request message into text, so the logged record holds the
                // payload of the call that failed.
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                // The path and query of the request's To address identify which endpoint and
                // operation the failure came from.
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                // A fresh ExceptionManager is built for each failure; none is kept in a field.
                ExceptionManager em = new ExceptionManager();
                // The exception is not rethrown after logging, so the client receives a normal
                // reply carrying the value returned below instead of a service fault.
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            // Null here means either a rejected token or a caught exception, because the variable
            // is assigned only on success.
            return productCategory;
        }

        /// <summary>
        /// Get models under product category
        /// </summary>
        /// <param name="productcategorycode">Product Category Code</param>
        /// <returns>Model list</returns>
        public List<ModelInfo> GetModelsByProductCategory(int userid, string accesstoken, string productcategorycode, int pagestart, int rowcount, List<string> companylist, string dataLanguageCode, bool imagesRequired)
        {
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Model == null) Model = new Equipment.Business.ModelManager();
                ModelInfo = Model.GetModelsByProductCategory(productcategorycode, pagestart, rowcount, companylist, dataLanguageCode, imagesRequired);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return ModelInfo;
        }

        /// <summary>
        /// Get unit numbers under model
        /// </summary>
        /// <param name="modelcode">Model Code</param>
        /// <returns>Unit number list</returns>
        public List<string> GetUnitNumbersByModel(int userid, string accesstoken, string modelcode, string manufacturer, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList)
        {
            // Stays null unless the manager call completes, so rejection and failure look the same
            // to the caller.
            List<string> unitNumber = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // Unlike the other unit operations, this one also takes a manufacturer and the
                // product-category display settings. It passes them to the manager as given,
                // alongside the model code.
                unitNumber = Equipment.GetUnitNumbersByModel(modelcode, manufacturer, companylist, dataLanguageCode, showProdCat, defProdCatList);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return unitNumber;
        }

        /// <summary>
        /// Get equipment details
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Equipment Details</returns>
        public EquipmentInfo GetEquipmentDetails(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            // Remains null unless GetEquipmentDetails completes, so a missing unit, a rejected
            // token and a caught exception cannot be told apart from the reply alone.
            EquipmentInfo equipmentInfo = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // The unit number is the lookup key. The company list and language code go with
                // it, as they do in every unit-level call in this class.
                equipmentInfo = Equipment.GetEquipmentDetails(unitnumber, companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return equipmentInfo;
        }

        /// <summary>
        /// Get Equipment linked sales order
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Linked sales orders</returns>
        public List<EquipmentSalesOrderHeader> GetEquipmentLinkedSalesOrders(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            // Null default; it is replaced only by the manager's result.
            List<EquipmentSalesOrderHeader> orderHeaders = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // Returns sales-order headers for the unit as the manager builds them, with no
                // paging or sorting arguments, unlike the service-order operation below.
                orderHeaders = Equipment.GetEquipmentLinkedSalesOrders(unitnumber,companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return orderHeaders;
        }

        /// <summary>
        /// Get Equipment Meters
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Equipment Meters</returns>
        public List<MeterInfo> GetEquipmentMeters(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            // Null default; it is replaced only by the manager's result.
            List<MeterInfo> meterInfo = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // The meter list is passed back unchanged; this method does not count, sort or
                // filter its entries.
                meterInfo = Equipment.GetEquipmentMeters(unitnumber,companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return meterInfo;
        }

        /// <summary>
        /// Get Equipment pricing
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Equipment pricing</returns>
        public EquipmentPricing GetEquipmentPricing(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            // Null default; it is replaced only by the manager's result.
            EquipmentPricing equipmentPricing = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // Pricing is fetched per unit number with the same company and language arguments
                // as the other unit lookups.
                equipmentPricing = Equipment.GetEquipmentPricing(unitnumber,companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return equipmentPricing;
        }
        /// <summary>
        /// Returns the unit's text as a single string rather than a list of lines.
        /// </summary>
        public string GetEquipmentText(int userid, string accesstoken, string unitnumber,List<string> companylist, string dataLanguageCode)
        {
            // Starts as String.Empty, so a caught exception gives the caller an empty string,
            // while a rejected token gives null through the early return below.
            String equipmenttextdata=String.Empty;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // The fourth argument is the fixed value "equipment", so callers of this operation
                // cannot request any other kind of text through it.
                equipmenttextdata = Equipment.GetText(unitnumber,companylist, dataLanguageCode, "equipment");
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);

            }
            return equipmenttextdata;
        }

        /// <summary>
        /// Returns the unit's option text as one string, using the same empty-string and null
        /// conventions as GetEquipmentText.
        /// </summary>
        public string GetEquipmentOptionText(int userid, string accesstoken, string unitnumber,List<string> companylist, string dataLanguageCode)
        {
            // An empty string is returned after a caught exception and null after a rejected
            // token.
            String equipmenttextdata = String.Empty;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // Option text comes from its own manager method, GetOptionEquipmentText, rather
                // than from GetText with a different fixed argument.
                equipmenttextdata = Equipment.GetOptionEquipmentText(unitnumber,companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);

            }
            return equipmenttextdata;
        }

        /// <summary>
        /// Returns rental details for one unit, using the same validation and logging steps as the
        /// other operations.
        /// </summary>
        public RentalInfo GetRentalDetails(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            // Starts as a new RentalInfo, so a caught exception before the assignment returns that
            // empty object, while a rejected token returns null.
            RentalInfo rentalInfo = new RentalInfo();
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // Replaces the pre-built object entirely with whatever the manager returns,
                // including null.
                rentalInfo = Equipment.GetRentalDetails(unitnumber,companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }

            return rentalInfo;
        }
        /// <summary>
        /// Get Equipment linked Service orders
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Linked service orders</returns>
        public List<EquipmentServiceOrderHeader> GetEquipmentLinkedServiceOrders(int userid, string accesstoken, string unitnumber, long pagestart, long rowcount, string sortby, string sortdirection, string customercode, string ordernumber, string orderdate, string status, List<string> companylist, string dataLanguageCode)
        {
            // Null default; it is replaced only by the manager's result.
            List<EquipmentServiceOrderHeader> orderHeaders = null;

            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();

                // Paging uses long values here, unlike the int paging of the search operations.
                // The sort field and direction are passed separately, whereas SearchUnits joins
                // them into one string. Customer code, order number, order date and status are
                // handed over as given.
                orderHeaders = Equipment.GetEquipmentServiceOrders(unitnumber, pagestart, rowcount, sortby, sortdirection, customercode, ordernumber, orderdate, status,companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }

            return orderHeaders;
        }
        /// <summary>
        /// Get Equipment Configuration
        /// </summary>
        /// <param name="unitnumber">Unit Number</param>
        /// <returns>Equipment configuration</returns>
        public List<EquipmentConfiguration> GetEquipmentConfigurations(int userid, string accesstoken, string unitnumber, List<string> companylist, string dataLanguageCode)
        {
            // Null default; it is replaced only by the manager's result.
            List<EquipmentConfiguration> listEquipmentConfiguration = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // Configurations are fetched per unit number and returned unchanged.
                listEquipmentConfiguration = Equipment.GetEquipmentConfigurations(unitnumber,companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return listEquipmentConfiguration;
        }

        /// <summary>
        /// The parameter order differs from every other operation here: order number, segment
        /// number and language come first, and userid and accesstoken follow the company list.
        /// Callers must match this signature rather than the common one.
        /// </summary>
        public List<ServiceOrderSegmentText> GetEquipment5CServiceText(string ordernumber, string segmentnumber,string language,List<string> companylist,int userid, string accesstoken, string dataLanguageCode)
        {
            // Null default; it is replaced only by the manager's result.
            List<ServiceOrderSegmentText> listsegmentTestInfo = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // Both the language argument and dataLanguageCode are forwarded; this method does
                // not compare or merge them.
                listsegmentTestInfo = Equipment.GetEquipment5CServiceText(ordernumber, segmentnumber, language, companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return listsegmentTestInfo;
        }

        /// <summary>
        /// Returns the stored column order of the unit grid for the calling user.
        /// </summary>
        public List<CustomizeGridColumn> GetunitGridColumnOrder(int userid, string accesstoken, List<string> companylist, string dataLanguageCode)
        {
            // Starts as an empty list, so a caught exception returns an empty list and only a
            // rejected token returns null.
            List<CustomizeGridColumn> listcustomizegridcolumn = new List<CustomizeGridColumn>();
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // The userid is passed on as well as being used for validation, so the column
                // order is looked up per user. Apart from SearchUnits, this is the only operation
                // that forwards userid to a manager.
                listcustomizegridcolumn = Equipment.GetunitGridColumnOrder(companylist, userid, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return listcustomizegridcolumn;
        }

        public List<ModelInfo> GetSuggestionsForModel(int userid, string accesstoken, string searchkey, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList)
        {
            // Null default; it is replaced only by the manager's result.
            List<ModelInfo> modeList = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                // Model suggestions go through the search manager, not ModelManager, so this
                // method shares the ModelSearch instance with the lookup-list operations.
                if (ModelSearch == null)
                    ModelSearch = new MELNELIN.Equipment.Business.ModelSearchManager();
                // The search key is passed as given, with no trimming or length check here, so an
                // empty key reaches SearchModelHeaders unchanged.
                modeList = ModelSearch.SearchModelHeaders(searchkey, companylist, dataLanguageCode, showProdCat, defProdCatList);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return modeList;
        }


        /// <summary>
        /// Takes one list per filter dimension plus the free-text searchkey and searchNokey, and
        /// forwards all of them in the same order to ModelSearch.SearchModels. Adding a filter
        /// therefore means changing this signature, the IEquipment declaration and the manager call
        /// together.
        /// </summary>
        public List<ModelInfo> SearchModels(int userid, string accesstoken, int pagestart, int rowcount,
          List<string> productcategory,
          List<string> manufacturer,
          List<string> lineofbusiness,
          List<string> unitnumber,
          List<string> modelcode,
          List<string> fleetstatus,
          List<string> equipmentoffice,
          string searchkey,
          List<string> physicalstatus,
          List<string> equipmentstatus,
          List<string> equipmenttype,
          List<string> usedequipment,
          List<string> rentalcategories,
          List<string> companylist, string dataLanguageCode, bool imagesRequired, string searchNokey)
        {
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (ModelSearch == null) ModelSearch = new Equipment.Business.ModelSearchManager();

                // The result lands in the shared ModelInfo field, the one
                // GetModelsByProductCategory also writes, and is returned from there. Unlike
                // SearchUnits, this search takes no sort arguments.
                ModelInfo = ModelSearch.SearchModels(pagestart, rowcount, productcategory, manufacturer, lineofbusiness, unitnumber, modelcode, fleetstatus, equipmentoffice, searchkey, physicalstatus, equipmentstatus, equipmenttype,usedequipment,rentalcategories, companylist, dataLanguageCode, imagesRequired, searchNokey);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return ModelInfo;
        }
        /// <summary>
        /// Unit-level counterpart of SearchModels. It takes the same filter lists plus a sort field
        /// and direction, and passes them to EquipmentManager rather than the search manager.
        /// </summary>
        public List<UnitInfo> SearchUnits(int userid, string accesstoken, int pagestart, int rowcount, string sortby, string sortdirection,
          List<string> productcategory,
          List<string> manufacturer,
          List<string> lineofbusiness,
          List<string> unitnumber,
          List<string> modelcode,
          List<string> fleetstatus,
          List<string> equipmentoffice,
          string searchkey,
          List<string> physicalstatus,
          List<string> equipmentstatus,
          List<string> equipmenttype,
          List<string> usedequipment,
          List<string> rentalcategories,
          List<string> companylist, string dataLanguageCode, string searchNokey)
        {
            // Null default; it is replaced only by the manager's result.
            List<UnitInfo> unitInfo = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (Equipment == null) Equipment = new Equipment.Business.EquipmentManager();
                // Joins field and direction with one space. For example, sortby "UnitNumber" and
                // sortdirection "DESC" give "UnitNumber DESC". A null part becomes empty, so a
                // null sortby with "ASC" gives " ASC".
                string sort = sortby + " " + sortdirection;

                // The userid goes to the manager along with the joined sort string and every
                // filter list, in the order the manager's signature expects.
                unitInfo = Equipment.SearchUnits(userid, pagestart, rowcount, sort, productcategory, manufacturer, lineofbusiness, unitnumber, modelcode, fleetstatus, equipmentoffice, searchkey, physicalstatus, equipmentstatus, equipmenttype,usedequipment,rentalcategories, companylist, dataLanguageCode, searchNokey);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return unitInfo;
        }

        /// <summary>
        /// Returns unit-number suggestions as plain strings, held in the SuggestionList field.
        /// </summary>
        public List<string> SuggestAllUnits(int userid, string accesstoken, string unitnumber,List<string> companylist, string dataLanguageCode)
        {

            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (ModelSearch == null) ModelSearch = new Equipment.Business.ModelSearchManager();
                SuggestionList = ModelSearch.SuggestAllUnits(unitnumber, companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return SuggestionList;
        }
        /// <summary>
        /// Returns the manufacturer lookup as a dictionary of string pairs, built by the search
        /// manager.
        /// </summary>
        public Dictionary<string, string> GetManufacturers(int userid, string accesstoken,List<string> companylist, string dataLanguageCode)
        {
            // Starts empty, so a caught exception returns an empty dictionary and only a rejected
            // token returns null.
            Dictionary<string, string> manufacturer = new Dictionary<string, string>();
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (ModelSearch == null) ModelSearch = new Equipment.Business.ModelSearchManager();
                // Replaces the empty dictionary built above. If the manager returns null, the
                // caller receives null.
                manufacturer = ModelSearch.GetManufacturers(companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return manufacturer;
        }
        /// <summary>
        /// Returns the line-of-business lookup, following the same empty-versus-null convention as
        /// GetManufacturers.
        /// </summary>
        public Dictionary<string, string> GetLineOfBusiness(int userid, string accesstoken,List<string> companylist, string dataLanguageCode)
        {
            // An empty dictionary is returned after a caught exception; null is returned after a
            // rejected token.
            Dictionary<string, string> lineOfBusiness = new Dictionary<string, string>();
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (ModelSearch == null) ModelSearch = new Equipment.Business.ModelSearchManager();
                lineOfBusiness = ModelSearch.GetLineOfBusiness(companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return lineOfBusiness;
        }

        /// <summary>
        /// Returns equipment offices as a plain list of strings rather than as pairs.
        /// </summary>
        public List<string> GetEquipmentOffices(int userid, string accesstoken,List<string> companylist, string dataLanguageCode)
        {
            // An empty list is returned after a caught exception; null is returned after a
            // rejected token.
            List<string> equipmentOffice = new List<string>();
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (ModelSearch == null) ModelSearch = new Equipment.Business.ModelSearchManager();
                equipmentOffice = ModelSearch.GetEquipmentOffices(companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return equipmentOffice;
        }
        /// <summary>
        /// Returns the model lookup as string pairs from the search manager, not from ModelManager.
        /// </summary>
        public Dictionary<string, string> GetModels(int userid, string accesstoken,List<string> companylist, string dataLanguageCode)
        {
            // An empty dictionary is returned after a caught exception; null is returned after a
            // rejected token.
            Dictionary<string, string> model = new Dictionary<string, string>();
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (ModelSearch == null) ModelSearch = new Equipment.Business.ModelSearchManager();
                model = ModelSearch.GetModels(companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return model;
        }
        /// <summary>
        /// Returns the rental-category lookup, following the same empty-versus-null convention as
        /// the other lookup lists.
        /// </summary>
        public Dictionary<string, string> GetRentalCategory(int userid, string accesstoken,List<string> companylist, string dataLanguageCode)
        {
            // An empty dictionary is returned after a caught exception; null is returned after a
            // rejected token.
            Dictionary<string, string> rentalCategory = new Dictionary<string, string>();
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (ModelSearch == null) ModelSearch = new Equipment.Business.ModelSearchManager();
                rentalCategory = ModelSearch.GetRentalCategory(companylist, dataLanguageCode);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return rentalCategory;
        }

        /// <summary>
        /// Suggests whole unit records for a search key, unlike SuggestAllUnits, which returns only
        /// strings.
        /// </summary>
        public List<EquipmentInfo> AutoSuggestUnits(int userid, string accesstoken, string searchkey, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList)
        {
            // Null default; it is replaced only by the manager's result.
            List<EquipmentInfo> unitSuggestions = null;
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (ModelSearch == null) ModelSearch = new Equipment.Business.ModelSearchManager();
                // The product-category display settings go to the search manager together with the
                // key, as in the model and manufacturer suggestions.
                unitSuggestions = ModelSearch.AutoSuggestUnits(searchkey, companylist, dataLanguageCode, showProdCat, defProdCatList);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return unitSuggestions;
        }


        /// <summary>
        /// Suggests manufacturers for a search key, keeping its result in the manufactures field.
        /// </summary>
        public List<ManufactureInfo> AutoSuggestManufacture(int userid, string accesstoken,string searchkey, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList)
        {
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (ModelSearch == null) ModelSearch = new Equipment.Business.ModelSearchManager();
                // The empty list assigned first is what remains in the field if
                // AutoSuggestManufacture throws. In that case the caller receives an empty list
                // instead of null.
                manufactures = new List<ManufactureInfo>();
                manufactures = ModelSearch.AutoSuggestManufacture(searchkey, companylist, dataLanguageCode, showProdCat, defProdCatList);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return manufactures;
        }
        
        /// <summary>
        /// Suggests product categories for a search key, keeping its result in the productList
        /// field.
        /// </summary>
        public List<ProductCategory> AutoSuggestProductCategory(int userid, string accesstoken,string searchkey, List<string> companylist, string dataLanguageCode, bool showProdCat, string defProdCatList)
        {
            try
            {
                if (authentication == null) authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken)) return null;
                if (ModelSearch == null) ModelSearch = new Equipment.Business.ModelSearchManager();

                // The empty list assigned first is what remains in the field if
                // AutoSuggestProductCategory throws. In that case the caller receives an empty
                // list instead of null.
                productList = new List<ProductCategory>();
                productList = ModelSearch.AutoSuggestProductCategory(searchkey, companylist, dataLanguageCode, showProdCat, defProdCatList);
            }
            catch (Exception rex)
            {
                string faultysoapxmlpacket = OperationContext.Current.RequestContext.RequestMessage.ToString();
                string serviceurl = OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager em = new ExceptionManager();
                em.SaveException(rex, serviceurl, faultysoapxmlpacket, userid);
            }
            return productList;
        }
    }

}
