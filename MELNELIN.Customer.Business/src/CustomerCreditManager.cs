/*
 * Reads a customer's account details, per-department credit limits and credit figures from the
 * Customer data object, and maps the first table of each returned DataSet into eSales entity
 * objects. Each public method follows the same path: trace the entry and parameters, create the
 * shared CreditData object on first use, fetch a DataSet, map its rows, trace the exit and return.
 * Any exception is traced and rethrown unchanged, so callers receive the original error and no
 * exit trace is written. When the query returns a table without rows, each method substitutes
 * placeholder values instead of returning nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELNELIN.Customer.Data;
using MELNELIN.eSales.Entities;
using System.Data;

namespace MELNELIN.Customer.Business
{
    /// <summary>
    /// To manage the customer credit information.
    /// </summary>
    public class CustomerCreditManager
    {

        #region Private Fields

        /// <summary>
        /// Customer data object
        /// </summary>
        private MELNELIN.Customer.Data.Customer CreditData = null;

        #endregion

        #region Public Methods

        /// <summary>
        /// To get customer account information.
        /// </summary>
        /// <param name="customercode">Customer code</param>
        /// <param name="companylist">Company list</param>
        /// <returns>returns customer account information.</returns>
        public AccountInfo GetAccountInfo(string customercode, List<string> companylist)
        {
            #region Trace

            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodEntry("GetAccountInfo_CustomerCreditManager");
            // companylist must not be null here: the join runs before the try block, so an
            // exception from it bypasses the error trace below.
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceInformation("Parameters - customercode:" + customercode + System.Environment.NewLine + "companylist:" + String.Join(",", companylist.ToArray()) + System.Environment.NewLine);

            #endregion

            // Created up front so the caller always gets an object; if the DataSet is null or has
            // no tables, it comes back with its properties untouched.
            AccountInfo accountInfo = new AccountInfo();
            try
            {
                if (CreditData == null)
                    CreditData = new MELNELIN.Customer.Data.Customer();

                DataSet accountset = CreditData.GetAccountInformation(customercode,companylist);

                if (accountset != null && accountset.Tables.Count > 0)
                {
                    if (accountset.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row is used; any further rows the query returns are
                        // ignored.
                        DataRow row = accountset.Tables[0].Rows[0];
                        

                        // Code and description are joined with a spaced hyphen, so code "A" and
                        // description "B" give "A - B"; CreditRating is built the same way.
                        accountInfo.TermsOfPayment = row["TermsOfPayment"].ToString()+" - "+ row["TermsOfPaymentDesc"].ToString();
                        accountInfo.CreditAnalyst =  row["CreditAnalyst"].ToString();
                        accountInfo.CreditRating = row["CreditRating"].ToString() + " - " + row["CreditRatingDesc"].ToString();
                        accountInfo.Currency = row["Currency"].ToString();
                        accountInfo.Taxable = row["Taxable"].ToString();
                        
                    }
                    else
                    {
                        // A table with no rows yields "NA" in every field, which differs from the
                        // untouched object returned when no table came back at all.
                        accountInfo.TermsOfPayment = "NA";
                        accountInfo.CreditAnalyst = "NA";
                        accountInfo.CreditRating = "NA";
                        accountInfo.Currency = "NA";
                        accountInfo.Taxable = "NA";
                        
                    }

                }
            }
            catch (Exception ex)
            {
                #region Trace
                MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceError(ex.Message);
                #endregion

                // A bare throw keeps the original stack trace; the exit trace below is skipped on
                // this path.
                throw;
            }


            #region Trace
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodExit("GetAccountInfo_CustomerCreditManager");
            #endregion

            return accountInfo;

        }

        /// <summary>
        /// Returns one CreditBalanceLimits per row of the first table, or a single placeholder when
        /// that table is empty; a null DataSet or one with no tables gives an empty list.
        /// </summary>
        public List<CreditBalanceLimits> GetCreditLimitByDepartment(string customercode, List<string> companylist)
        {
            #region Trace

            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodEntry("GetCreditLimitByDepartment_CustomerCreditManager");
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceInformation("Parameters - customercode:" + customercode + System.Environment.NewLine + "companylist:" + String.Join(",", companylist.ToArray()) + System.Environment.NewLine);

            #endregion

            List<CreditBalanceLimits> lstCreditLimit = new List<CreditBalanceLimits>();
            try
            {
                if (CreditData == null)
                    CreditData = new MELNELIN.Customer.Data.Customer();

                DataSet balanceLimitSet = CreditData.GetBalanceLimitInformation(customercode,companylist);

                if (balanceLimitSet != null && balanceLimitSet.Tables.Count > 0)
                {
                    if (balanceLimitSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drRow in balanceLimitSet.Tables[0].Rows)
                        {
                            CreditBalanceLimits creditLimit = new CreditBalanceLimits();
                            // TrimEnd strips every trailing comma, so "D1,D2,," becomes "D1,D2",
                            // while commas inside the text stay.
                            creditLimit.Department = drRow["Department"].ToString().TrimEnd(',');
                            creditLimit.Limits = Convert.ToDouble(drRow["CreditLimit"].ToString());
                            creditLimit.Consumed = Convert.ToDouble(drRow["ConsumedLimit"].ToString());
                            creditLimit.Allocated = Convert.ToDouble(drRow["AllocatedLimit"].ToString());
                            creditLimit.Available = Convert.ToDouble(drRow["AvailableLimit"].ToString());
                            creditLimit.Balance = Convert.ToDouble(drRow["BalanceLimit"].ToString());
                            lstCreditLimit.Add(creditLimit);
                        }
                    }
                    else
                    {
                        // The placeholder sets only Department, Limits and Balance; Consumed,
                        // Allocated and Available keep whatever defaults CreditBalanceLimits gives
                        // them.
                        CreditBalanceLimits creditLimit = new CreditBalanceLimits();
                        creditLimit.Department = "ALL DEPARTMENTS";
                        creditLimit.Limits = 0;
                        creditLimit.Balance = 0;
                        lstCreditLimit.Add(creditLimit);
                    }
                }
            }
            catch (Exception ex)
            {
                #region Trace
                MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceError(ex.Message);
                #endregion

                throw;
            }
            #region Trace
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodExit("GetCreditLimitByDepartment_CustomerCreditManager");
            #endregion

            return lstCreditLimit;


        }


        /// <summary>
        /// Same shape as GetCreditLimitByDepartment, but maps each row to CreditInfo, which carries
        /// no Balance field.
        /// </summary>
        public List<CreditInfo> GetCreditInfo(string customercode, List<string> companylist)
        {
            #region Trace

            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodEntry("GetCreditInfo_CustomerCreditManager");
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceInformation("Parameters - customercode:" + customercode + System.Environment.NewLine + "companylist:" + String.Join(",", companylist.ToArray()) + System.Environment.NewLine);

            #endregion


            List<CreditInfo> credInfo = new List<CreditInfo>();
            try
            {
                if (CreditData == null)
                    CreditData = new MELNELIN.Customer.Data.Customer();

                DataSet credInfoSet = CreditData.GetCreditInformation(customercode,companylist);

                if (credInfoSet != null && credInfoSet.Tables.Count > 0)
                {
                    if (credInfoSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drRow in credInfoSet.Tables[0].Rows)
                        {
                            CreditInfo creditLimit = new CreditInfo();
                            creditLimit.Department = drRow["Department"].ToString().TrimEnd(',');
                            creditLimit.Limit = Convert.ToDouble(drRow["CreditLimit"].ToString());
                            creditLimit.Available = Convert.ToDouble(drRow["AvailableLimit"].ToString());
                            creditLimit.Consumed = Convert.ToDouble(drRow["ConsumedLimit"].ToString());
                            creditLimit.Allocated = Convert.ToDouble(drRow["AllocatedLimit"].ToString());

                            credInfo.Add(creditLimit);
                        }
                    }
                    else
                    {
                        CreditInfo creditLimit = new CreditInfo();
                        // This placeholder is labelled "ALL", not "ALL DEPARTMENTS" as in
                        // GetCreditLimitByDepartment, and it zeroes all four numeric fields
                        // explicitly.
                        creditLimit.Department = "ALL";
                        creditLimit.Limit = 0;
                        creditLimit.Allocated = 0;
                        creditLimit.Available = 0;
                        creditLimit.Consumed = 0;
                        credInfo.Add(creditLimit);
                    }
                }

            }
            catch (Exception ex)
            {
                #region Trace
                MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceError(ex.Message);
                #endregion
                throw;
            }

            #region Trace
            MELNELIN.eInfra.DiagnosticsSetup.TraceUtils.TraceMethodExit("GetCreditInfo_CustomerCreditManager");
            #endregion

            return credInfo;
        }
        #endregion

    }
}
