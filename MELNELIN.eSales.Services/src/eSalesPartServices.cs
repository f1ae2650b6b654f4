/*
 * Exposes part lookups as a service: auto-suggest codes, search, details, price, warehouse
 * availability, and replacement and alternate parts. Every public method first validates the user
 * id and access token and then passes the remaining arguments to a PartManager. Each method
 * follows one sequence: create the Authentication object if needed, return null if the token is
 * rejected, create the PartManager if needed, then delegate. Both helpers live in instance fields
 * and are reused by later calls on the same instance. A failure is logged with the masked request
 * text and the request path. SearchParts and GetPartDetails then rethrow, while the other methods
 * swallow the exception and return whatever their result variable holds.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MELNELIN.Part.Business;
using MELNELIN.eSales.Entities;
using MELNELIN.User.Business;
using MELNELIN.ExceptionHandler.Business;
namespace MELNELIN.eSales.Services
{
    /// <summary>
    /// Implements IPart. Besides the two lazily created helpers, it keeps the last list and last
    /// single part it fetched in fields, so results outlive the call that produced them.
    /// </summary>
    public class eSalesPartServices : IPart
    {

        #region  Private properties

        /// <summary>
        /// Created by whichever method first gets past token validation, then shared by all part
        /// methods of this instance.
        /// </summary>
        private MELNELIN.Part.Business.PartManager Parts = null;
        /// <summary>
        /// Written by SearchParts and GetReplacementPartDetails. Both assign here rather than to a
        /// local, so each call overwrites the other's last result.
        /// </summary>
        private List<PartsInfo> PartsList = null;
        /// <summary>
        /// Written only by GetPartDetails, which returns this field rather than a local.
        /// </summary>
        private PartsInfo PartInfo = null;
        /// <summary>
        /// Created on first use by any method and reused. A token that fails validation never
        /// causes a PartManager to be built.
        /// </summary>
        Authentication authentication = null;

        /// <summary>
        /// Replaces every occurrence of token in text with four asterisks. For example, text
        /// "user=7;token=xyz" with token "xyz" becomes "user=7;token=****". Matching is the
        /// ordinal, case-sensitive comparison of String.Replace.
        /// </summary>
        private static string MaskToken(string text, string token)
        {
            // String.Replace throws on a null or empty search value, so an empty token must return
            // the text unchanged instead of reaching the replace. A null text is returned as null.
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(token))
                return text;
            return text.Replace(token, "****");
        }
        #endregion

        #region Part Interface

        /// <summary>
        /// Returns null when the token is rejected and also when any exception is raised, because
        /// the catch logs the exception and falls through to return lstparts, which is still null.
        /// </summary>
        public List<string> GetPartsForAutoSuggest(int userid, string accesstoken, string businesspartnerid, string partcode, string userculture, List<string> companylist)
        {
            List<string> lstparts = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                // The token check runs before the manager exists or is called, so a rejected
                // request does no part lookup at all.
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Parts == null)
                    Parts = new PartManager();
                lstparts = Parts.GetPartsForAutoSuggest(businesspartnerid, partcode, userculture, companylist);
            }
            catch (Exception exp)
            {
                // The catch reads the incoming message from the current WCF operation context, so
                // these methods expect to run inside a service operation. The token passed to this
                // call is masked out of the message text before it is saved.
                string requestdetails = MaskToken(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString(), accesstoken);
                // Only the path and query of the target address are logged, not the scheme or
                // host.
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                // The exception is not rethrown here, so the caller sees the same null as for a
                // rejected token.
                objexception.SaveException(exp, URI,requestdetails, userid);

            }
            return lstparts;
        }

        /// <summary>
        /// Unlike the auto-suggest method, this one rethrows after logging, so search failures
        /// reach the service caller instead of turning into null.
        /// </summary>
        public List<PartsInfo> SearchParts(int userid, string accesstoken, int pagestart, int rowcount, string sortby, string sortdirection, string businesspartnerid, List<string> companylist, string partcode, string partdescription, List<string> partmanufacturercode, bool instockstatus, string userculture)
        {
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Parts == null)
                    Parts = new PartManager();
                // Builds the sort clause by joining the two arguments with one space. For example,
                // sortby "PartCode" and sortdirection "DESC" give "PartCode DESC". Neither value
                // is checked here.
                string sortexpression = sortby + " " + sortdirection;
                PartsList = Parts.SearchParts(pagestart, rowcount, sortexpression, businesspartnerid, companylist, partcode, partdescription, partmanufacturercode, instockstatus, userculture);
            }
            catch (Exception exp)
            {
                string requestdetails = MaskToken(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString(), accesstoken);
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI, requestdetails, userid);
                // A bare throw keeps the original stack trace while still letting the exception
                // propagate after it has been saved.
                throw;
            }
            return PartsList;
        }



        /// <summary>
        /// Rethrows after logging, like SearchParts. Its result goes through the PartInfo field
        /// rather than a local.
        /// </summary>
        public PartsInfo GetPartDetails(int userid, string accesstoken, string partcode, string businesspartnerid, List<string> companylist)
        {
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Parts == null)
                    Parts = new PartManager();
                PartInfo = Parts.GetPartDetails(partcode, businesspartnerid, companylist);
            }
            catch (Exception exp)
            {
                string requestdetails = MaskToken(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString(), accesstoken);
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
                throw;
            }
            return PartInfo;
        }


        /// <summary>
        /// Swallows failures and returns null. The local named lstparts holds a single PartPricing,
        /// not a list.
        /// </summary>
        public PartPricing GetPartPrice(int userid, string accesstoken, string partcode, string businesspartnerid, List<string> companylist)
        {
            PartPricing lstparts = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Parts == null)
                    Parts = new PartManager();
                lstparts = Parts.GetPartPrice(partcode, businesspartnerid, companylist);
            }
            catch (Exception exp)
            {
                string requestdetails = MaskToken(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString(), accesstoken);
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return lstparts;
        }

        /// <summary>
        /// Takes no business partner, so availability depends only on the part code and the company
        /// list.
        /// </summary>
        public List<Warehouse> GetAvailabilityByWarehouse(int userid, string accesstoken, string partcode, List<string> companylist)
        {
            List<Warehouse> lstwarehouse = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Parts == null)
                    Parts = new PartManager();
                lstwarehouse = Parts.GetAvailabilityByWarehouse(partcode, companylist);
            }
            catch (Exception exp)
            {
                string requestdetails = MaskToken(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString(), accesstoken);
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return lstwarehouse;
        }

        /// <summary>
        /// Swallows failures. The result is kept in the shared PartsList field, not a local, so the
        /// value returned is whatever that field holds when the method exits.
        /// </summary>
        public List<PartsInfo> GetReplacementPartDetails(int userid, string accesstoken, string partcode, string businesspartnerid, string manufacturercode, string userculture, List<string> companylist)
        {
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Parts == null)
                    Parts = new PartManager();
                PartsList = Parts.GetReplacementPartDetails(partcode, businesspartnerid, manufacturercode, userculture, companylist);
            }
            catch (Exception exp)
            {
                string requestdetails = MaskToken(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString(), accesstoken);
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return PartsList;
        }

        public List<AlternatePartsInfo> GetAlternatePartDetails(int userid, string accesstoken, string partcode, string businesspartnerid, string manufacturercode, string userculture, List<string> companylist)
        {
            // This local hides the PartsList field, so alternate-part results never overwrite the
            // list kept by SearchParts or GetReplacementPartDetails.
            List<AlternatePartsInfo> PartsList = null;
            try
            {
                if (authentication == null)
                    authentication = new Authentication();
                if (!authentication.ValidateAccessToken(userid, accesstoken))
                {
                    return null;
                }
                if (Parts == null)
                    Parts = new PartManager();
                PartsList = Parts.GetAlternatePartDetails(partcode, businesspartnerid, manufacturercode, userculture, companylist);
            }
            catch (Exception exp)
            {
                string requestdetails = MaskToken(System.ServiceModel.OperationContext.Current.RequestContext.RequestMessage.ToString(), accesstoken);
                string URI = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.To.PathAndQuery;
                ExceptionManager objexception = new ExceptionManager();
                objexception.SaveException(exp, URI,requestdetails, userid);
            }
            return PartsList;
        }
        #endregion  Part Interface
    }
}
