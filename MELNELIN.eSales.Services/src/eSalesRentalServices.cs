/*
 * Exposes rental lookups as a service: availability by model or by rental category, single-unit
 * details and pricing, and auto-suggest lists for units, categories, attachments, components,
 * models and departments. Each public method first validates the user id and access token. A
 * rejected token returns null. Otherwise the method passes the remaining arguments unchanged to a
 * RentalManager and returns what it gives back. The Authentication object and the RentalManager
 * are created on first use and kept in instance fields for later calls on the same instance. Every
 * exception is logged with the request message text and request path and then swallowed, so the
 * caller gets the method's result variable, which is null except in GetRentalPricing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MELNELIN.Rental.Business;
using MELNELIN.eSales.Entities;
using MELNELIN.User.Business;
using MELNELIN.ExceptionHandler.Business;

namespace MELNELIN.eSales.Services
{
    /// <summary>
    /// Implements IRental. Besides the two lazily created helpers, it holds no per-call state, so
    /// each method's outcome depends only on its arguments and the manager's results.
    /// </summary>
    public class eSalesRentalServices : IRental
    {

        #region Private properties

        /// <summary>
        /// Created by the first method whose token check passes, then shared by every rental method
        /// of this instance.
        /// </summary>
        private RentalManager Rental = null;
        /// <summary>
        /// Created on first use by any method. It is consulted before the rental manager is
        /// touched.
        /// </summary>
        Authentication authentication = null;
        #endregion

        #region Rental Interface

        /// <summary>
        /// This function calls GetRentalAvailabilitybyModel from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="modelcode"></param>
        /// <param name="manufacturer"></param>
        /// <param name="currequipoffice"></param>
        /// <param name="rentalenddate"></param>
        /// <param name="rentalstartdate"></param>
        /// <returns></returns>
        public List<ModelRentalAvailability> GetRentalAvailabilitybyModel(int userid, string accesstoken, string modelcode, string manufacturer, string currequipoffice, string rentalstartdate, string rentalenddate, List<string> companylist)
        {
            // Starts as null so that both a rejected token and a caught exception leave the caller
            // with null.
            List<ModelRentalAvailability> lstrentalavailability = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                // The token check comes before the manager is created or called, so an invalid
                // token causes no rental lookup.
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Rental == null)
                    Rental = new RentalManager();

                // The dates are passed on as the strings the caller sent. No parsing or range
                // check happens in this layer.
                lstrentalavailability = Rental.GetRentalAvailabilitybyModel(modelcode, manufacturer, currequipoffice, rentalstartdate, rentalenddate, companylist);

            }
            catch (Exception exp)
            {
                // Reads the incoming message from the current WCF operation context, so the method
                // expects to run inside a service operation. The message's string form is saved as
                // the request details.
                string requestdetails = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
                // Only the path and query of the target address are logged, not the scheme or
                // host.
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                // Nothing is rethrown, so a failing lookup returns the still-null result instead
                // of a fault.
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return lstrentalavailability;
        }
        /// <summary>
        /// This function calls GetRentalAvailabilitybyRentalCategory from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="categorycode"></param>
        /// <param name="currequipoffice"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="rentalenddate"></param>
        /// <param name="rentalstartdate"></param>
        /// <returns></returns>
        public List<ModelRentalAvailability> GetRentalAvailabilitybyRentalCategory(int userid, string accesstoken, string categorycode, string currequipoffice, string pageindex, string pagesize, string rentalstartdate, string rentalenddate, List<string> companylist)
        {
            // Null on a rejected token or on any failure. An empty category match is whatever the
            // manager returns, not necessarily null.
            List<ModelRentalAvailability> lstrentalavailability = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Rental == null)
                    Rental = new RentalManager();

                // The page index and page size arrive as strings and are forwarded without
                // conversion. Paging is therefore interpreted entirely by the manager.
                lstrentalavailability = Rental.GetRentalAvailabilitybyRentalCategory(categorycode, currequipoffice, pageindex, pagesize, rentalstartdate, rentalenddate, companylist);

            }
            catch (Exception exp)
            {
                string requestdetails = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return lstrentalavailability;
        }

        /// <summary>
        /// This function calls GetRentalUnitDetails from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="unitnumber"></param>
        /// <param name="enddate"></param>
        /// <param name="startdate"></param>
        /// <returns></returns>
        public RentalInfo GetRentalUnitDetails(int userid, string accesstoken, string unitnumber, string startdate, string enddate, List<string> companylist)
        {
            // Holds a single RentalInfo for one unit number. It stays null if the token is
            // rejected or the lookup throws.
            RentalInfo objrentalinformation = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Rental == null)
                    Rental = new RentalManager();
                // The start and end dates are forwarded as strings, as in the availability
                // methods.
                objrentalinformation = Rental.GetRentalUnitDetails(unitnumber, startdate, enddate, companylist);
            }
            catch (Exception exp)
            {
                string requestdetails = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return objrentalinformation;
        }


        /// <summary>
        /// This function calls GetRentalPricing from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="unitnumber"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public List<RentalPricing> GetRentalPricing(int userid, string accesstoken, string unitnumber, string startdate, string enddate, string ratetype, List<string> companylist)
        {
            // Null only when the token is rejected. Once validation passes, the next steps replace
            // it first with an empty list and then with the manager's result.
            List<RentalPricing> lstunits = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Rental == null)
                    Rental = new RentalManager();
                // If the manager call below throws, this empty list is what the method returns
                // after logging, so callers see an empty list rather than null for a failed
                // pricing lookup.
                lstunits = new List<RentalPricing>();
                // Rate type is passed through unchanged alongside the unit number and dates.
                lstunits = Rental.GetRentalPricing(unitnumber, startdate, enddate, ratetype, companylist);
            }
            catch (Exception exp)
            {
                string requestdetails = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI, requestdetails, userid);
            }
            return lstunits;
        }

        /// <summary>
        /// This function calls GetSuggestionsForUnit from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<string> GetSuggestionsForUnit(int userid, string accesstoken, string searchkey, List<string> companylist)
        {
            // Returns unit-number suggestions as plain strings, or null on a rejected token or
            // caught exception.
            List<string> lstunitsuggestions = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Rental == null)
                    Rental = new RentalManager();
                // The search key is forwarded as sent. Any handling of an empty or partial key is
                // left to the manager.
                lstunitsuggestions = Rental.GetSuggestionsForUnit(searchkey, companylist);

            }
            catch (Exception exp)
            {
                string requestdetails = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return lstunitsuggestions;
        }

        /// <summary>
        /// This function calls GetSuggestionsForRentalCategory from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<RentalCategory> GetSuggestionsForRentalCategory(int userid, string accesstoken, string searchkey, List<string> companylist)
        {
            // Unlike the unit suggestions, this list holds RentalCategory objects rather than
            // strings.
            List<RentalCategory> lstrentalcategory = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Rental == null)
                    Rental = new RentalManager();
                // Same flow as the unit suggestions: validate, create the manager if needed,
                // delegate with the search key and company list.
                lstrentalcategory = Rental.GetSuggestionsForRentalCategory(searchkey, companylist);

            }
            catch (Exception exp)
            {
                string requestdetails = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return lstrentalcategory;
        }

        /// <summary>
        /// This function calls GetSuggestionsForUnitAttachment from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<string> GetSuggestionsForUnitAttachment(int userid, string accesstoken, string searchkey, List<string> companylist)
        {
            // Attachment suggestions come back as strings. Null means either a rejected token or a
            // logged failure.
            List<string> lstunitattachment = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Rental == null)
                    Rental = new RentalManager();
                // Delegates with the same two arguments as the other suggestion methods.
                lstunitattachment = Rental.GetSuggestionsForUnitAttachment(searchkey, companylist);

            }
            catch (Exception exp)
            {
                string requestdetails = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return lstunitattachment;
        }

        /// <summary>
        /// This function calls GetSuggestionsForUnitComponent from Rental Manager class
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<string> GetSuggestionsForUnitComponent(int userid, string accesstoken, string searchkey, List<string> companylist)
        {
            // Component suggestions come back as strings. Null means either a rejected token or a
            // logged failure.
            List<string> lstunitcomponent = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Rental == null)
                    Rental = new RentalManager();
                // Delegates with the same two arguments as the other suggestion methods.
                lstunitcomponent = Rental.GetSuggestionsForUnitComponent(searchkey, companylist);

            }
            catch (Exception exp)
            {
                string requestdetails = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return lstunitcomponent;
        }


        /// <summary>
        /// GetSuggestionsForRentalModel
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="accesstoken"></param>
        /// <param name="searchkey"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<ModelInfo> GetSuggestionsForRentalModel(int userid, string accesstoken, string searchkey, List<string> companylist)
        {
            // The local is reused from the category method's naming but holds ModelInfo items.
            List<ModelInfo> lstrentalcategory = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Rental == null)
                    Rental = new RentalManager();
                // The manager method called here has a plural name, GetSuggestionsForRentalModels,
                // unlike this service method.
                lstrentalcategory = Rental.GetSuggestionsForRentalModels(searchkey, companylist);

            }
            catch (Exception exp)
            {
                string requestdetails = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return lstrentalcategory;
        }

        /// <summary>
        /// Each department suggestion is returned as a string-to-string dictionary. The keys are
        /// whatever the manager puts in and are not shaped here.
        /// </summary>
        public List<Dictionary<string,string>> GetDepartmentsAutoSuggest(int userid, string accesstoken, string searchkey, List<string> companylist)
        {
            // Stays null on a rejected token or when the manager call throws.
            List<Dictionary<string, string>> lstdepartments = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Rental == null)
                    Rental = new RentalManager();
                // Delegates with the same search key and company list as the other suggestion
                // methods.
                lstdepartments = Rental.GetDepartmentsAutoSuggest(searchkey, companylist);

            }
            catch (Exception exp)
            {
                string requestdetails = System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString();
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return lstdepartments;
        }
        #endregion  Rental Interface
    }
}
