/*
 * Runs customer searches by location, by contact name and by a set of column filters, and turns
 * each resulting DataSet into a list of CustomerInfo objects. Every public method creates its own
 * data-layer object and passes the search arguments through. Each then hands the DataSet to
 * FillCustomerDetails, so all searches share one row mapping and one record-count source. The
 * filter searches first turn a Hashtable of column/value pairs into condition text with
 * GetQueryString, and the data layer receives it together with the paging arguments. Errors are
 * traced and rethrown, so the exit trace is written only on success.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections.Generic;
using MELNELIN.Customer.Data;
using MELNELIN.eSales.Entities;
using System.Collections;
using MELNELIN.eInfra.DiagnosticsSetup;

namespace MELNELIN.Customer.Business
{
    public class CustomerSearchManager
    {
        /// <summary>
        /// To find nearby customers
        /// </summary>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<CustomerInfo> FindNearbyCustomers(string latitude, string longitude, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("FindNearbyCustomers_CustomerSearchManager");
            TraceUtils.TraceInformation("Parameters - latitude:" + latitude + Environment.NewLine
                    + "longitude:" + longitude + Environment.NewLine
                    + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);
            List<CustomerInfo> oCustomers = new List<CustomerInfo>();
            MELNELIN.Customer.Data.Customer CustData = null;
            try
            {
                if (CustData == null)
                    CustData = new MELNELIN.Customer.Data.Customer();
                // Latitude and longitude are passed on as the caller's strings without parsing,
                // together with a fixed third argument of 30.
                DataSet dsResult = CustData.GetNearbyCustomers(latitude, longitude, 30, companylist);
                // FillCustomerDetails returns null, not an empty list, when the DataSet is null or
                // has no tables, and that null replaces the empty list created above.
                oCustomers = FillCustomerDetails(dsResult);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("FindNearbyCustomers_CustomerSearchManager");
            return oCustomers;
        }

        /// <summary>
        /// To find customer by contact
        /// </summary>
        /// <param name="firstname"></param>
        /// <param name="lastname"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<CustomerInfo> FindCustomersByContact(string firstname, string lastname, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("FindCustomersByContact_CustomerSearchManager");
            TraceUtils.TraceInformation("Parameters - firstname:" + firstname + Environment.NewLine
                    + "lastname:" + lastname + Environment.NewLine
                    + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);
            List<CustomerInfo> oCustomers = new List<CustomerInfo>();
            MELNELIN.Customer.Data.Customer CustData = null;
            try
            {
                if (CustData == null)
                    CustData = new MELNELIN.Customer.Data.Customer();
                // Both name parts go to the data layer unchanged; any matching rule, such as case
                // or partial matching, is applied there.
                DataSet dsResult = CustData.GetCustomersByContacts(firstname, lastname, companylist);
                oCustomers = FillCustomerDetails(dsResult);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("FindCustomersByContact_CustomerSearchManager");
            return oCustomers;
        }

        /// <summary>
        /// To find customers by advance search
        /// </summary>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="htWhereClause"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<CustomerInfo> CustomerAdvancedSearch(int pagestart, int rowcount, Hashtable htWhereClause, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("CustomerAdvancedSearch_CustomerSearchManager");
            // Only the company list is traced; the filter values and paging arguments are not.
            TraceUtils.TraceInformation("Parameters - companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);
            List<CustomerInfo> oCustomers = new List<CustomerInfo>();
            MELNELIN.Customer.Data.Customer CustData = null;
            try
            {
                if (CustData == null)
                    CustData = new MELNELIN.Customer.Data.Customer();
                // The paging arguments go straight to the data layer. A null Hashtable, or one
                // without recognised keys, gives an empty condition string.
                DataSet dsResult = CustData.SearchCustomers(pagestart,rowcount,GetQueryString(htWhereClause), companylist);
                oCustomers = FillCustomerDetails(dsResult);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("CustomerAdvancedSearch_CustomerSearchManager");
            return oCustomers;
        }

        /// <summary>
        /// To find customer
        /// </summary>
        /// <param name="pagestart"></param>
        /// <param name="rowcount"></param>
        /// <param name="htWhereClause"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<CustomerInfo> FindCustomers(int pagestart, int rowcount, Hashtable htWhereClause, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("FindCustomers_CustomerSearchManager");
            TraceUtils.TraceInformation("Parameters -"
                    + Environment.NewLine + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);
            List<CustomerInfo> oCustomers = new List<CustomerInfo>();
            MELNELIN.Customer.Data.Customer CustData = null;
            try
            {
                if (CustData == null)
                    CustData = new MELNELIN.Customer.Data.Customer();
                // Same flow as CustomerAdvancedSearch, except that the condition goes to the data
                // layer's FindCustomers method.
                DataSet dsResult = CustData.FindCustomers(pagestart, rowcount, GetQueryString(htWhereClause), companylist);
                oCustomers = FillCustomerDetails(dsResult);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("FindCustomers_CustomerSearchManager");
            return oCustomers;
        }

        /// <summary>
        /// To fill customer details
        /// </summary>
        /// <param name="customerdata"></param>
        /// <returns></returns>
        private List<CustomerInfo> FillCustomerDetails(DataSet customerdata)
        {
            // Stays null when the DataSet is null or has no tables, and callers return that null
            // as is.
            List<CustomerInfo> oCustomers = null;
            try
            {
                if (customerdata != null && customerdata.Tables.Count > 0)
                {

                    oCustomers = new List<CustomerInfo>();
                    // One CustomerInfo is created per row of the first table, in row order, with
                    // no duplicate check.
                    for (int i = 0; i < customerdata.Tables[0].Rows.Count; i++)
                    {
                        CustomerInfo oCustomerResult = new CustomerInfo();
                        oCustomerResult.Code = customerdata.Tables[0].Rows[i]["CustomerCode"].ToString();
                        oCustomerResult.Address = customerdata.Tables[0].Rows[i]["Address"].ToString();
                        oCustomerResult.Status = customerdata.Tables[0].Rows[i]["Status"].ToString();
                        // The name comes from the CustomerName column here, whereas
                        // CustomerInfoManager reads it from a Name column.
                        oCustomerResult.Name = customerdata.Tables[0].Rows[i]["CustomerName"].ToString();
                        // A DBNull or non-numeric CustomerSince throws FormatException and fails
                        // the whole search.
                        oCustomerResult.CustomerSince = Convert.ToInt32(customerdata.Tables[0].Rows[i]["CustomerSince"].ToString());
                        oCustomerResult.Telephone = customerdata.Tables[0].Rows[i]["Telephone"].ToString();
                        oCustomerResult.Fax = customerdata.Tables[0].Rows[i]["Fax"].ToString();
                        oCustomerResult.Website = customerdata.Tables[0].Rows[i]["Website"].ToString();
                        oCustomerResult.Email = customerdata.Tables[0].Rows[i]["Email"].ToString();
                        // First and last names are joined with a space, so when both are empty the
                        // result is a single space.
                        oCustomerResult.Contact = customerdata.Tables[0].Rows[i]["FirstName"].ToString() + " " + customerdata.Tables[0].Rows[i]["LastName"].ToString();
                        // That single space trims to empty, which is replaced by "NA".
                        if (oCustomerResult.Contact.Trim() == string.Empty)
                            oCustomerResult.Contact = "NA";
                        // The total comes from the first row of the second table and is copied
                        // onto every customer. When the first table has rows, a missing second
                        // table or an empty one throws; when it has none, this line never runs.
                        oCustomerResult.TotalRecords = customerdata.Tables[1].Rows[0]["RecordCount"].ToString();
                        oCustomers.Add(oCustomerResult);
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged; no trace is written here, because the calling method traces
                // the error.
                throw;
            }
            return oCustomers;
        }

        /// <summary>
        /// To get query to find customer
        /// </summary>
        /// <param name="htWhereClause"></param>
        /// <returns></returns>
        private static string GetQueryString(Hashtable htWhereClause)
        {

            // Each recognised key adds a case-insensitive contains match on the column of the same
            // name, in the fixed order below whatever the Hashtable order is. Other keys are
            // ignored, and key lookup uses the Hashtable's default case-sensitive comparer.
            StringBuilder sbWhereClause = new StringBuilder(string.Empty);
            if (htWhereClause != null && htWhereClause.Contains("CustomerCode"))
                sbWhereClause.Append("UPPER(CustomerCode) Like UPPER('%" + htWhereClause["CustomerCode"].ToString().Replace("'", "''") + "%') AND ");
            if (htWhereClause != null && htWhereClause.Contains("FindCustomer"))
                sbWhereClause.Append("UPPER(FindCustomer) Like UPPER('%" + htWhereClause["FindCustomer"].ToString().Replace("'", "''") + "%') AND ");
            if (htWhereClause != null && htWhereClause.Contains("ContactName"))
                sbWhereClause.Append("UPPER(ContactName) Like UPPER('%" + htWhereClause["ContactName"].ToString().Replace("'", "''") + "%') AND ");
            if (htWhereClause != null && htWhereClause.Contains("CustomerName"))
                sbWhereClause.Append("UPPER(CustomerName) Like UPPER('%" + htWhereClause["CustomerName"].ToString().Replace("'", "''") + "%') AND ");
            if (htWhereClause != null && htWhereClause.Contains("Telephone"))
                sbWhereClause.Append("UPPER(Telephone) Like UPPER('%" + htWhereClause["Telephone"].ToString().Replace("'", "''") + "%') AND ");
            if (htWhereClause != null && htWhereClause.Contains("SearchKey"))
                sbWhereClause.Append("UPPER(SearchKey) Like UPPER('%" + htWhereClause["SearchKey"].ToString().Replace("'", "''") + "%') AND ");
            if (htWhereClause != null && htWhereClause.Contains("City"))
                sbWhereClause.Append("UPPER(City) Like UPPER('%" + htWhereClause["City"].ToString().Replace("'", "''") + "%') AND ");
            if (htWhereClause != null && htWhereClause.Contains("ZipCode"))
                sbWhereClause.Append("UPPER(ZipCode) Like UPPER('%" + htWhereClause["ZipCode"].ToString().Replace("'", "''") + "%') AND ");
            // Drops the final four characters, "AND ", leaving one trailing space. Filters City X
            // and ZipCode 9 give UPPER(City) Like UPPER('%X%') AND UPPER(ZipCode) Like
            // UPPER('%9%').
            if (sbWhereClause.Length > 0)
                return sbWhereClause.Remove(sbWhereClause.Length - 4, 4).ToString();
            else
                return string.Empty;
        }

    }
}
