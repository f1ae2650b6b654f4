/*
 * Builds a customer's sales and receivables figures for a customer code and a company list: yearly
 * sales, payment terms, receivables by aging bracket and receivables by department. Three of the
 * four methods read the CYRANIAIntegration app setting on every call. They then either take
 * figures from the service object in CustZensaTra or compute them from rows returned by the
 * database object in CustData; GetPaymentInfo always uses CustData. Both back ends are created on
 * first use and kept for the life of the instance. The aging method also asks
 * CustomerTransactionManager for bracket definitions, which supply both the result keys and the
 * day ranges.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using MELNELIN.Customer.Data;
using MELNELIN.eSales.Utilities;
using MELNELIN.eSales.Entities;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.ZensaTra;
using System.Configuration;
using System.Collections.Specialized;
using MELNELIN.Transaction;
using MELNELIN.Customer.Business;

namespace MELNELIN.Customer.Business
{
    public class CustomerSalesManager
    {
        /// <summary>
        /// Created by the first method that takes the database path and reused afterwards.
        /// </summary>
        MELNELIN.Customer.Data.Customer CustData = null;
        /// <summary>
        /// Created by the first method that takes the integration path and reused afterwards.
        /// </summary>
        MELNELIN.eSales.ZensaTra.Customer CustZensaTra = null;
        /// <summary>
        /// Captured once when the manager is constructed and read again on every call.
        /// </summary>
        NameValueCollection appsettings = ConfigurationManager.AppSettings;
        /// <summary>
        /// To get yearly sales
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public Dictionary<int, double> GetYearlySales(string customercode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetYearlySales_CustomerSalesManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                    + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);
            Dictionary<int, double> dicCustomerSales = new Dictionary<int, double>();
            DataSet dsResult = null;
            try
            {
                #region CYRANIA integration
                // Convert.ToBoolean returns false for a missing (null) setting, so the database
                // path is the default; any text other than "True" or "False" in either case throws
                // FormatException.
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    //To get Yearly Sales Reponse from CYRANIA
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    // The customer code is trimmed only on this path; the database path passes it
                    // unchanged.
                    MELNELIN.eSales.ZensaTra.SalesReceivables.SalesOfLastFiveYearsResponseType response = CustZensaTra.GetYearlySales(customercode.Trim(), companylist);
                    // Iterating through the reponse and adding to dictionary
                    if (response != null && response.DataArea != null && response.DataArea.Length > 0 && response.DataArea[0].receivableData != null)
                    {
                        // Each receivableData entry becomes one year/amount pair exactly as
                        // delivered: no rounding, no five-year window and no zero filling. A
                        // repeated year makes Dictionary.Add throw ArgumentException.
                        for (int rowcount = 0; rowcount < response.DataArea[0].receivableData.Length; rowcount++)
                        {
                            dicCustomerSales.Add(Convert.ToInt32(response.DataArea[0].receivableData[rowcount].year), Convert.ToDouble(response.DataArea[0].receivableData[rowcount].amount));
                        }
                    }
                }
                #endregion
                #region non CYRANIA integration
                else
                {
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    // Holds the current year and the four before it, newest first. If the current
                    // year is Y, the loop adds Y, Y-1, Y-2, Y-3 and Y-4, then stops when itrDate
                    // reaches Y-5.
                    List<int> oYearlistCurrentFive = new List<int>();
                    int itrDate = DateTime.Now.Year;
                    while (itrDate > DateTime.Now.Year - 5)
                    {
                        oYearlistCurrentFive.Add(itrDate);
                        itrDate--;
                    }
                    dsResult = CustData.GetYearlySales(customercode, companylist);
                    if (dsResult != null && dsResult.Tables.Count > 0)
                    {
                        if (dsResult.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsResult.Tables[0].Rows)
                            {
                                // Rows for years outside the five-year window are dropped; the
                                // sales values that are kept are rounded to two decimals.
                                if (oYearlistCurrentFive.Contains(Convert.ToInt32(dr["Year"].ToString())))
                                {
                                    // A second row for the same year makes Add throw
                                    // ArgumentException, which is traced and rethrown.
                                    dicCustomerSales.Add(Convert.ToInt32(dr["Year"].ToString()), Math.Round(Convert.ToDouble(dr["Sales"].ToString()), 2));
                                }
                            }
                        }
                        //Fills in the missing yearls in the result set with a value of 0
                        for (int i = 0; i < oYearlistCurrentFive.Count; i++)
                        {
                            // Any window year without a row gets 0, so whenever the DataSet has at
                            // least one table the result holds exactly five years. A null DataSet,
                            // or one without tables, leaves the dictionary empty.
                            if (!dicCustomerSales.ContainsKey(oYearlistCurrentFive[i]))
                                dicCustomerSales.Add(oYearlistCurrentFive[i], 0);
                        }
                        //To sort the dictionary by the year descending
                        var sorteddict = dicCustomerSales.OrderByDescending(item => item.Key);
                        // The sorted pairs are copied into a new dictionary, inserted newest year
                        // first.
                        dicCustomerSales = sorteddict.ToDictionary(keyitem => keyitem.Key, valueitem => valueitem.Value);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetYearlySales_CustomerSalesManager");
            return dicCustomerSales;
        }

        /// <summary>
        /// To get payment information
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public List<PaymentInfo> GetPaymentInfo(string customercode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPaymentInfo_CustomerSalesManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                    + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);
            // A null DataSet or one with no tables gives an empty list.
            List<PaymentInfo> oPaymentInfoList = new List<PaymentInfo>();
            PaymentInfo oPaymentInfo = null;
            DataSet dsResult = null;
            try
            {
                if (CustData == null)
                    CustData = new MELNELIN.Customer.Data.Customer();
                dsResult = CustData.GetPaymentInfo(customercode, companylist);
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < dsResult.Tables[0].Rows.Count; i++)
                        {
                            oPaymentInfo = new PaymentInfo();
                            oPaymentInfo.PayTerms = dsResult.Tables[0].Rows[i]["PayTerms"].ToString();
                            oPaymentInfo.PayMethod = dsResult.Tables[0].Rows[i]["PayMethod"].ToString();
                            oPaymentInfo.InvoiceMethod = dsResult.Tables[0].Rows[i]["InvoiceMethod"].ToString();
                            oPaymentInfo.InvoiceDeliveryMethod = dsResult.Tables[0].Rows[i]["InvoiceDeliveryMethod"].ToString();
                            // Duplicates are skipped only if PaymentInfo's Equals treats two
                            // entries as equal.
                            if (!oPaymentInfoList.Contains(oPaymentInfo))
                                oPaymentInfoList.Add(oPaymentInfo);
                        }
                    }
                    else
                    {
                        // A table with no rows yields one entry whose four fields are all "NA",
                        // not an empty list.
                        oPaymentInfo = new PaymentInfo();
                        oPaymentInfo.PayTerms = "NA";
                        oPaymentInfo.PayMethod= "NA";
                        oPaymentInfo.InvoiceMethod= "NA";
                        oPaymentInfo.InvoiceDeliveryMethod = "NA";
                        if (!oPaymentInfoList.Contains(oPaymentInfo))
                            oPaymentInfoList.Add(oPaymentInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetPaymentInfo_CustomerSalesManager");
            return oPaymentInfoList;
        }

         /// <summary>
        /// To get Account Receivable aging analysis 
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public Dictionary<AgingBracket, double> GetARAgingAnalysis(string customercode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetARAgingAnalysis_CustomerSalesManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                    + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);
            // Keyed by bracket object; only the brackets that are looked up below get an entry.
            Dictionary<AgingBracket, double> dicResult = new Dictionary<AgingBracket, double>();
            // Maps a number to each bracket; both paths read it by key i + 1, so the keys are
            // expected to run from 1 to Count.
            Dictionary<int, AgingBracket> dicAgingBrackets = new Dictionary<int, AgingBracket>();           
            try
            {
                #region CYRANIA Integration
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    //To get response from CYRANIA
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    CustomerTransactionManager custTransObj = new CustomerTransactionManager();
                    MELNELIN.eSales.ZensaTra.SalesReceivables.DurationWiseReceivablesResponseType response = CustZensaTra.GetDurationWiseReceivables(customercode.Trim(), companylist);
                    // Bracket N is paired with the N-th receivableData entry purely by position.
                    dicAgingBrackets = custTransObj.GetARAgingBrackets(companylist);
                    // Iterating through the reponse and adding to dictionary
                    if (response != null && response.DataArea != null && response.DataArea.Length > 0 && response.DataArea[0].receivableData != null)
                    {
                        // The loop count comes from the brackets, so the response must hold at
                        // least as many receivableData entries as there are brackets. Amounts on
                        // this path are not rounded.
                        for (int rowcount = 0; rowcount < dicAgingBrackets.Count; rowcount++)
                        {
                            dicResult.Add(dicAgingBrackets[rowcount + 1], Convert.ToDouble(response.DataArea[0].receivableData[rowcount].amount));
                        }
                    }
                }
                #endregion
                #region non CYRANIA integration
                else
                {
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();
                    CustomerTransactionManager custTransObj = new CustomerTransactionManager();
                    // Brackets are fetched before the invoices and decide how many entries the
                    // result will have.
                    dicAgingBrackets = custTransObj.GetARAgingBrackets(companylist);
                    DataSet dsResult = CustData.GetSalesInvoices(customercode, companylist);
                    if (dsResult != null && dsResult.Tables.Count > 0)
                    {
                        if (dsResult.Tables[0].Rows.Count > 0)
                        {
                            // The outer loop runs once per bracket and the inner loop once per
                            // invoice, so every invoice is tested against every bracket. An
                            // invoice is added to each bracket whose range contains its age.
                            for (int i = 0; i < dicAgingBrackets.Count; i++)
                            {
                                double InvoiceAmount = 0;
                                for (int j = 0; j < dsResult.Tables[0].Rows.Count; j++)
                                {
                                    // A row without an invoice date has no age, so it fits no bracket.
                                    if (string.IsNullOrEmpty(dsResult.Tables[0].Rows[j]["InvoiceDate"].ToString()))
                                        continue;
                                    // Gives the invoice's age in whole days up to now.
                                    // Convert.ToInt32 rounds the fractional TotalDays to the
                                    // nearest integer, so 44.6 days becomes 45; an unparsable date
                                    // throws.
                                    int daysOverdue = Convert.ToInt32((DateTime.Now.Subtract(Convert.ToDateTime(dsResult.Tables[0].Rows[j]["InvoiceDate"].ToString()))).TotalDays);
                                    // Each range excludes MinValue and includes MaxValue. With Min
                                    // 30 and Max 60, ages 31 through 60 count and age 30 does not.
                                    // The range comes from the i-th value in enumeration order,
                                    // while the result key comes from key i + 1.
                                    if ((daysOverdue > dicAgingBrackets.Values.ElementAt(i).MinValue) && (daysOverdue <= dicAgingBrackets.Values.ElementAt(i).MaxValue))
                                    {
                                        // An invoice adds its amount plus tax, so Amount 100 and
                                        // Tax 20 add 120 to the bracket total.
                                        InvoiceAmount += Convert.ToDouble(dsResult.Tables[0].Rows[j]["Amount"].ToString()) + Convert.ToDouble(dsResult.Tables[0].Rows[j]["Tax"].ToString());
                                    }
                                }
                                // Each bracket total is rounded to two decimals only after all
                                // invoices have been summed.
                                dicResult.Add(dicAgingBrackets[i + 1], Math.Round(InvoiceAmount, 2));
                            }
                        }
                        else
                        {
                            // When the table has no rows, every bracket is still present with 0. A
                            // null DataSet, or one without tables, leaves the result empty.
                            for (int i = 0; i < dicAgingBrackets.Count; i++)
                            {
                                dicResult.Add(dicAgingBrackets[i + 1], 0);
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetARAgingAnalysis_CustomerSalesManager");
            return dicResult;
        }

        /// <summary>
        /// To get accounts receivables
        /// </summary>
        /// <param name="customercode"></param>
        /// <param name="companylist"></param>
        /// <returns></returns>
        public Dictionary<string,double> GetReceivables(string customercode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetReceivables_CustomerSalesManager");
            TraceUtils.TraceInformation("Parameters - customercode:" + customercode + Environment.NewLine
                    + "companylist:" + String.Join(",", companylist.ToArray()) + Environment.NewLine);
            Dictionary<string, double> oReceivablesDic = new Dictionary<string,double>();

            // Running totals of amount plus tax, one per department, each starting at 0.
            double serviceInvtotal = 0;
            double partsInvtotal = 0;
            double equipightotal = 0;
            double rentaightotal = 0;
           

            try
            {

                #region CYRANIA Integration
                if (Convert.ToBoolean(appsettings["CYRANIAIntegration"]))
                {
                    //To get response from CYRANIA
                    if (CustZensaTra == null)
                        CustZensaTra = new MELNELIN.eSales.ZensaTra.Customer();
                    // The customer code is trimmed on this path only.
                    MELNELIN.eSales.ZensaTra.SalesReceivables.DepartmentWiseReceivablesResponseType response = CustZensaTra.GetDeptWiseReceivables(customercode.Trim(), companylist);

                    // Iterating through the reponse and adding to dictionary

                    if (response != null && response.DataArea != null && response.DataArea.Length > 0 && response.DataArea[0].receivableData != null)
                    {
                        for (int rowcount = 0; rowcount < response.DataArea[0].receivableData.Length; rowcount++)
                        {
                            // The key is whatever Department.Get returns for the numeric
                            // department code. The amount is not rounded, and a repeated key makes
                            // Add throw.
                            oReceivablesDic.Add(Department.Get(Convert.ToInt32(response.DataArea[0].receivableData[rowcount].department.ToString())), Convert.ToDouble(response.DataArea[0].receivableData[rowcount].amount));
                        }
                    }
                }
                #endregion
                #region non CYRANIA integration
                else
                {
                    if (CustData == null)
                        CustData = new MELNELIN.Customer.Data.Customer();

                    #region Invoices

                    DataSet ds = CustData.GetSalesInvoices(customercode, companylist);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                // The department is matched after trimming and upper-casing, so "
                                // part " and "Part" both count as parts. Rows with any other
                                // department are left out of every total.
                                if (ds.Tables[0].Rows[i]["Department"].ToString().Trim().ToUpper() == "PART")
                                {
                                    partsInvtotal += Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString()) + Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                                    
                                }
                                else if (ds.Tables[0].Rows[i]["Department"].ToString().Trim().ToUpper() == "EQUIPMENT")
                                {
                                    equipightotal += Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString()) + Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                                    
                                }
                                else if (ds.Tables[0].Rows[i]["Department"].ToString().Trim().ToUpper() == "RENTAL")
                                {
                                    rentaightotal += Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString()) + Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                               
                                }
                                else if (ds.Tables[0].Rows[i]["Department"].ToString().Trim().ToUpper() == "SERVICE")
                                {
                                    serviceInvtotal += Convert.ToDouble(ds.Tables[0].Rows[i]["Amount"].ToString()) + Convert.ToDouble(ds.Tables[0].Rows[i]["Tax"].ToString());
                                   
                                }
                            }
                        }
                    }
                    
                    #endregion


                    // All four keys are added even when there are no invoices, each then holding
                    // 0. The parts total is keyed "PARTS" although rows match on "PART".
                    oReceivablesDic.Add("PARTS", Math.Round(partsInvtotal, 2));
                    oReceivablesDic.Add("SERVICE", Math.Round(serviceInvtotal, 2));
                    oReceivablesDic.Add("EQUIPMENT", Math.Round(equipightotal, 2));
                    oReceivablesDic.Add("RENTAL", Math.Round(rentaightotal, 2));

                    

                }
                #endregion
            }
            catch (Exception ex)
            {
                // Traces only the message; the exception itself is rethrown unchanged.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetReceivables_CustomerSalesManager");
            return oReceivablesDic;

        }
    
    }
}
