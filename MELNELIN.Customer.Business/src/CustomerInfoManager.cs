/*
 * Loads one customer's details, contact people and sales reps for a customer code and a list of
 * companies, turning the first table of each DataSet from the data layer into entity objects. All
 * three public methods share one data-layer object in CustData, created on first use, so a single
 * manager instance reuses it across calls. Each method traces its entry and parameters, then maps
 * rows column by column. On any exception it traces the message and rethrows, so the exit trace is
 * written only when the call succeeds.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using MELNELIN.Customer.Data;
using MELNELIN.eSales.Entities;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.ZensaTra;

namespace MELNELIN.Customer.Business
{
    public class CustomerInfoManager
    {
        /// <summary>
        /// Created by whichever method runs first and then kept for the life of this manager
        /// instance; nothing here sets it back to null.
        /// </summary>
        MELNELIN.Customer.Data.Customer CustData = null;
        
        /// <summary>
        /// To get customer information
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public CustomerInfo GetCustomerInformation(string customercode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetCustomerInformation_CustomerSalesManager");
            // The company list is joined for the trace before the try block, so a null list throws
            // here without an error trace.
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                    + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);
            // Returned with its default property values when the data layer gives a null DataSet,
            // a DataSet with no tables, or a first table with no rows.
            CustomerInfo oCustomerInfo = new CustomerInfo();
            try
            {
                if (CustData == null)
                    CustData = new MELNELIN.Customer.Data.Customer();
                DataSet dsResult = CustData.GetCustomerInformation(customercode, companylist);
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row of the first table is read; any further rows are
                        // ignored.
                        oCustomerInfo.Code = dsResult.Tables[0].Rows[0]["CustomerCode"].ToString();
                        oCustomerInfo.Contact = dsResult.Tables[0].Rows[0]["Contact"].ToString();
                        oCustomerInfo.Address = dsResult.Tables[0].Rows[0]["Address"].ToString();
                        // A DBNull CustomerSince turns into an empty string, and Convert.ToInt32
                        // throws FormatException on that or on any non-numeric text; the catch
                        // block traces it and rethrows.
                        oCustomerInfo.CustomerSince = Convert.ToInt32(dsResult.Tables[0].Rows[0]["CustomerSince"].ToString());
                        oCustomerInfo.Email = dsResult.Tables[0].Rows[0]["Email"].ToString();
                        oCustomerInfo.Name = dsResult.Tables[0].Rows[0]["Name"].ToString();
                        oCustomerInfo.Status = dsResult.Tables[0].Rows[0]["Status"].ToString();
                        oCustomerInfo.Telephone = dsResult.Tables[0].Rows[0]["Telephone"].ToString();
                        oCustomerInfo.Website = dsResult.Tables[0].Rows[0]["Website"].ToString();
                        oCustomerInfo.Fax = dsResult.Tables[0].Rows[0]["Fax"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                // A bare throw keeps the original stack trace after the message has been traced.
                throw;
            }
            TraceUtils.TraceMethodExit("GetCustomerInformation_CustomerSalesManager");
            return oCustomerInfo;
        }

        /// <summary>
        /// To get customer contact details
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<ContactPersonInfo> GetCustomerContacts(string customercode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetCustomerContacts_CustomerSalesManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                    + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);
            // Stays empty when the DataSet is null or has no tables.
            List<ContactPersonInfo> oCustomerContacts = new List<ContactPersonInfo>();
            ContactPersonInfo oCustomerContactInfo = null;
            DataSet dsResult = null;
            try
            {
                if (CustData == null)
                    CustData = new MELNELIN.Customer.Data.Customer();
                dsResult = CustData.GetCustomerContacts(customercode, companylist);
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                        for (int i = 0; i < dsResult.Tables[0].Rows.Count; i++)
                        {
                            oCustomerContactInfo = new ContactPersonInfo();
                            oCustomerContactInfo.ContactName = dsResult.Tables[0].Rows[i]["Name"].ToString();
                            // Trailing commas and spaces are stripped, so a stored value such as
                            // "Sales, , " comes back as "Sales"; leading ones are kept.
                            oCustomerContactInfo.Department = dsResult.Tables[0].Rows[i]["Department"].ToString().TrimEnd(',',' ');
                            oCustomerContactInfo.Telephone = dsResult.Tables[0].Rows[i]["Telephone"].ToString();
                            oCustomerContactInfo.Email = dsResult.Tables[0].Rows[i]["Email"].ToString();
                            // List.Contains compares with ContactPersonInfo's Equals, so a row is
                            // skipped only when an entry already in the list is equal to it by
                            // that method.
                            if (!oCustomerContacts.Contains(oCustomerContactInfo))
                                oCustomerContacts.Add(oCustomerContactInfo);
                        }
                    }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetCustomerContacts_CustomerFSalesleetManager");
            return oCustomerContacts;
        }

        /// <summary>
        /// To get sales reps
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<SalesReps> GetSalesReps(string customercode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetSalesReps_CustomerSalesManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                    + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);
            List<SalesReps> oSalesReps = new List<SalesReps>();
            SalesReps oSaleRepInfo = null;
            DataSet dsResult = null;
            try
            {
                if (CustData == null)
                    CustData = new MELNELIN.Customer.Data.Customer();
                dsResult = CustData.GetSalesReps(customercode, companylist);
                
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                        for (int i = 0; i < dsResult.Tables[0].Rows.Count; i++)
                        {
                            oSaleRepInfo = new SalesReps();
                            oSaleRepInfo.ContactName = dsResult.Tables[0].Rows[i]["Name"].ToString();
                            // Unlike the contacts method, Department is copied without stripping
                            // trailing commas or spaces.
                            oSaleRepInfo.Department = dsResult.Tables[0].Rows[i]["Department"].ToString();
                            oSaleRepInfo.Telephone = dsResult.Tables[0].Rows[i]["Telephone"].ToString();
                            oSaleRepInfo.Email = dsResult.Tables[0].Rows[i]["Email"].ToString();
                            // The duplicate check depends on SalesReps' Equals, just as in the
                            // contacts method.
                            if (!oSalesReps.Contains(oSaleRepInfo))
                                oSalesReps.Add(oSaleRepInfo);
                        }
                    }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetSalesReps_CustomerSalesManager");
            return oSalesReps;
        }

    }
}
