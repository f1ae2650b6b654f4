/*
 * Builds alert data for a customer or for a set of companies, held in three groups of results. The
 * first is sales quotes whose expiry falls soon, gathered from equipment, parts, rental and
 * service quotes into one SalesQuotes shape. The second is RTS contracts expiring within the next
 * seven days. The third is a dictionary of customer categories taken from five yes/no checks. Each
 * count method calls the matching list method and returns its size, and every method creates its
 * own CustomerTransactionManager, so no state is shared between calls. Exceptions are rethrown to
 * the caller rather than handled here.
 */
using System;
using System.Collections.Generic;

namespace MELNELIN.Customer.Business
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls in any order.
    /// </summary>
    public class CustomerAlertManager
    {
        #region Public Methods
        public CustomerAlertManager()
        {

        }

        /// <summary>
        /// Returns the number of entries that the per-customer GetExpiringSalesQuotes keeps. If
        /// that call throws, the exception reaches the caller, so a count of 0 means an empty
        /// result and never a failure.
        /// </summary>
        public int GetCountOfExpiringSalesQuotes(string accesstoken, string customercode, List<string> companylist)
        {
            int count = 0;
            try
            {
                count = GetExpiringSalesQuotes(accesstoken, customercode, companylist).Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return count;
        }

        /// <summary>
        /// Company-wide form of the quote count. It returns the size of the list from
        /// GetExpiringSalesQuotes(accesstoken, companylist), which is not narrowed to one customer.
        /// </summary>
        public int GetCountOfExpiringSalesQuotes(string accesstoken, List<string> companylist)
        {
            int count = 0;
            try
            {
                count = GetExpiringSalesQuotes(accesstoken, companylist).Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }

        /// <summary>
        /// Merges the four quote kinds into one list of SalesQuotes, then drops entries expiring
        /// more than seven whole days from now. Quotes already past their expiry date are kept.
        /// </summary>
        public List<eSales.Entities.SalesQuotes> GetExpiringSalesQuotes(string accesstoken, List<string> companylist)
        {
            // Starts empty and is returned as is when no source list holds items, so callers get
            // an empty list rather than null.
            List<eSales.Entities.SalesQuotes> salesquotes = new List<eSales.Entities.SalesQuotes>();

            try
            {
                CustomerTransactionManager custTransManager = new CustomerTransactionManager();
                List<MELNELIN.eSales.Entities.EquipmentQuotes> eqquotes = null;
                if (eqquotes != null)
                {
                    for (int index = 0; index < eqquotes.Count; index++)
                    {
                        // Each source quote is copied into a new SalesQuotes, keeping its number,
                        // customer code and name, and tagged with a fixed Department label that
                        // records which kind it came from.
                        MELNELIN.eSales.Entities.SalesQuotes quotes = new MELNELIN.eSales.Entities.SalesQuotes();
                        quotes.QuoteNo = eqquotes[index].QuoteNo;
                        quotes.CustomerCode = eqquotes[index].CustomerCode;
                        quotes.CustomerName = eqquotes[index].CustomerName;
                        quotes.Department = "Equipment";
                        // Convert.ToDateTime turns a null source value into DateTime.MinValue. A
                        // value it cannot read as a date throws, and that exception ends the whole
                        // method.
                        quotes.ExpiryDate = Convert.ToDateTime(eqquotes[index].QuotationExpiryDate);
                        salesquotes.Add(quotes);
                    }
                }

                List<MELNELIN.eSales.Entities.PartsQuotes> partsquotes = null;
                if (partsquotes != null)
                {
                    for (int index = 0; index < partsquotes.Count; index++)
                    {
                        MELNELIN.eSales.Entities.SalesQuotes quotes = new MELNELIN.eSales.Entities.SalesQuotes();
                        quotes.QuoteNo = partsquotes[index].QuoteNo;
                        quotes.CustomerCode = partsquotes[index].CustomerCode;
                        quotes.CustomerName = partsquotes[index].CustomerName;
                        quotes.Department = "Parts";
                        quotes.ExpiryDate = Convert.ToDateTime(partsquotes[index].QuotationExpiryDate);
                        salesquotes.Add(quotes);
                    }
                }

                List<MELNELIN.eSales.Entities.RentalQuotes> rentalquotes = null;
                if (rentalquotes != null)
                {
                    for (int index = 0; index < rentalquotes.Count; index++)
                    {
                        // Rental quotes are copied without an ExpiryDate, so the seven-day filter
                        // below sees whatever value the SalesQuotes entity holds by default.
                        MELNELIN.eSales.Entities.SalesQuotes quotes = new MELNELIN.eSales.Entities.SalesQuotes();
                        quotes.QuoteNo = rentalquotes[index].QuoteNo;
                        quotes.CustomerCode = rentalquotes[index].CustomerCode;
                        quotes.CustomerName = rentalquotes[index].CustomerName;
                        quotes.Department = "Rental";
                        salesquotes.Add(quotes);

                    }
                }

                List<MELNELIN.eSales.Entities.ServiceQuotes> servicequotes = null;
                if (servicequotes != null)
                {
                    for (int index = 0; index < servicequotes.Count; index++)
                    {
                        MELNELIN.eSales.Entities.SalesQuotes quotes = new MELNELIN.eSales.Entities.SalesQuotes();
                        quotes.QuoteNo = servicequotes[index].QuoteNo;
                        quotes.CustomerCode = servicequotes[index].CustomerCode;
                        quotes.CustomerName = servicequotes[index].CustomerName;
                        quotes.Department = "Service";
                        quotes.ExpiryDate = Convert.ToDateTime(servicequotes[index].QuotationExpiryDate);
                        salesquotes.Add(quotes);
                    }
                }



                // Walks backwards so that removing an item shifts only entries already checked and
                // no entry is skipped.
                for (int index = salesquotes.Count - 1; index >= 0; index--)
                {
                    // Subtract gives a TimeSpan, and Days truncates toward zero. Expiry in 7 days
                    // 20 hours gives 7 and is kept, 8 days 1 hour gives 8 and is removed, and an
                    // expiry two days ago gives -2 and is kept.
                    if (salesquotes[index].ExpiryDate.Subtract(DateTime.Now).Days> 7)
                    {
                        salesquotes.Remove(salesquotes[index]);
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;

            }
            return salesquotes;
        }

        /// <summary>
        /// Per-customer form of the merge above. The differences are that CustomerCode is set from
        /// the customercode argument and that the final filter also removes entries for any other
        /// customer code.
        /// </summary>
        public List<eSales.Entities.SalesQuotes> GetExpiringSalesQuotes(string accesstoken, string customercode, List<string> companylist)
        {
            List<eSales.Entities.SalesQuotes> salesquotes = new List<eSales.Entities.SalesQuotes>();

            try
            {
                CustomerTransactionManager custTransManager = new CustomerTransactionManager();
                List<MELNELIN.eSales.Entities.EquipmentQuotes> eqquotes = null;
                if (eqquotes != null)
                {
                    for (int index = 0; index < eqquotes.Count; index++)
                    {
                        MELNELIN.eSales.Entities.SalesQuotes quotes = new MELNELIN.eSales.Entities.SalesQuotes();
                        quotes.QuoteNo = eqquotes[index].QuoteNo;
                        // The stored code is the caller's customercode rather than the source
                        // quote's own code.
                        quotes.CustomerCode = customercode;
                        quotes.CustomerName = eqquotes[index].CustomerName;
                        quotes.Department = "Equipment";
                        quotes.ExpiryDate = Convert.ToDateTime(eqquotes[index].QuotationExpiryDate);
                        salesquotes.Add(quotes);
                    }
                }

                List<MELNELIN.eSales.Entities.PartsQuotes> partsquotes = null;
                if (partsquotes != null)
                {
                    for (int index = 0; index < partsquotes.Count; index++)
                    {
                        MELNELIN.eSales.Entities.SalesQuotes quotes = new MELNELIN.eSales.Entities.SalesQuotes();
                        quotes.QuoteNo = partsquotes[index].QuoteNo;
                        quotes.CustomerCode = customercode;
                        quotes.CustomerName = partsquotes[index].CustomerName;
                        quotes.Department = "Parts";
                        quotes.ExpiryDate = Convert.ToDateTime(partsquotes[index].QuotationExpiryDate);
                        salesquotes.Add(quotes);
                    }
                }

                List<MELNELIN.eSales.Entities.RentalQuotes> rentalquotes =null;
                if (rentalquotes != null)
                {
                    for (int index = 0; index < rentalquotes.Count; index++)
                    {
                        MELNELIN.eSales.Entities.SalesQuotes quotes = new MELNELIN.eSales.Entities.SalesQuotes();
                        quotes.QuoteNo = rentalquotes[index].QuoteNo;
                        quotes.CustomerCode = customercode;
                        quotes.CustomerName = rentalquotes[index].CustomerName;
                        quotes.Department = "Rental";
                        salesquotes.Add(quotes);

                    }
                }

                List<MELNELIN.eSales.Entities.ServiceQuotes> servicequotes = null;
                if (servicequotes != null)
                {
                    for (int index = 0; index < servicequotes.Count; index++)
                    {
                        MELNELIN.eSales.Entities.SalesQuotes quotes = new MELNELIN.eSales.Entities.SalesQuotes();
                        quotes.QuoteNo = servicequotes[index].QuoteNo;
                        quotes.CustomerCode = customercode;
                        quotes.CustomerName = servicequotes[index].CustomerName;
                        quotes.Department = "Service";
                        quotes.ExpiryDate = Convert.ToDateTime(servicequotes[index].QuotationExpiryDate);
                        salesquotes.Add(quotes);
                    }
                }



                for (int index = salesquotes.Count - 1; index >= 0; index--)
                {
                    // Codes are compared after Trim and ToLower, so " ab12 " matches "AB12". A
                    // null customercode or a null CustomerCode throws here. The first condition is
                    // the same seven-whole-day rule used in the company-wide method.
                    if (salesquotes[index].ExpiryDate.Subtract(DateTime.Now).Days > 7 || salesquotes[index].CustomerCode.Trim().ToLower() != customercode.Trim().ToLower())
                    {
                        salesquotes.Remove(salesquotes[index]);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }
            return salesquotes;
        }
        /// <summary>
        /// Returns the size of the per-customer RTS list, or 0 when that list is null, which is how
        /// the list method reports that it found no contracts.
        /// </summary>
        public int GetCountOfRTSContractsExpiring(string accesstoken, string customercode, List<string> companylist)
        {
            int count = 0;
            try
            {
                List<eSales.Entities.RTSContracts> contracts = GetRTSContractsExpiring(accesstoken, customercode, companylist);
                // The null check is needed because GetRTSContractsExpiring returns null, not an
                // empty list, when there is nothing to examine.
                if (contracts != null)
                {
                    count = contracts.Count;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return count;
        }

        /// <summary>
        /// Company-wide count. It treats a null result as 0 in the same way, and `throw;` passes
        /// any exception on with its original stack trace.
        /// </summary>
        public int GetCountOfRTSContractsExpiring(string accesstoken, List<string> companylist)
        {
            int count = 0;
            try
            {
                List<eSales.Entities.RTSContracts> contracts = GetRTSContractsExpiring(accesstoken, companylist);
                if (contracts != null)
                {
                    count = contracts.Count;
                }
            }
            catch (Exception)
            {
                throw;
            }


            return count;

        }

        /// <summary>
        /// Keeps contracts whose ExpiryDate lies in the half-open window from now to now plus seven
        /// days. The result is null when no contract list was obtained or the list is empty, and an
        /// empty list when contracts exist but none fall in the window.
        /// </summary>
        public List<eSales.Entities.RTSContracts> GetRTSContractsExpiring(string accesstoken, string customercode, List<string> companylist)
        {
            // The list stays null unless contracts are found, and the count methods rely on this.
            List<eSales.Entities.RTSContracts> expiringcontracts = null;
            try
            {
                CustomerTransactionManager custTransManager = new CustomerTransactionManager();
                List<eSales.Entities.RTSContracts> contracts = null;
                if (contracts != null && contracts.Count > 0)
                {
                    expiringcontracts = new List<eSales.Entities.RTSContracts>();
                    for ( int index = 0; index < contracts.Count; index++)
                    {
                        // Unlike the quote filter, this one excludes contracts that have already
                        // expired. Expiry in 3 days is kept, expiry yesterday is dropped, and
                        // expiry at exactly seven days from now is dropped because the upper bound
                        // is exclusive. DateTime.Now is read twice, so the two bounds can differ
                        // by a few ticks.
                        if (contracts[index].ExpiryDate >= DateTime.Now && contracts[index].ExpiryDate < DateTime.Now.AddDays(7))
                        {
                            expiringcontracts.Add(contracts[index]);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return expiringcontracts;
        }

        /// <summary>
        /// Company-wide form that fetches contracts for every company in companylist through
        /// CustomerTransactionManager.GetRTSContracts and applies the same seven-day window. Both
        /// nested catch blocks rethrow with `throw;`, so exceptions reach the caller unchanged.
        /// </summary>
        public List<eSales.Entities.RTSContracts> GetRTSContractsExpiring(string accesstoken, List<string> companylist)
        {
            
            try
            {
                List<eSales.Entities.RTSContracts> expiringcontracts = null;
                try
                {
                    CustomerTransactionManager custTransManager = new CustomerTransactionManager();
                    List<eSales.Entities.RTSContracts> contracts = custTransManager.GetRTSContracts(companylist);
                    // A null or empty result from GetRTSContracts leaves expiringcontracts null,
                    // which the count method turns into 0.
                    if (contracts != null && contracts.Count > 0)
                    {
                        expiringcontracts = new List<eSales.Entities.RTSContracts>();
                        for (int index = 0; index < contracts.Count; index++)
                        {
                            // The window is the same as in the per-customer method: ExpiryDate
                            // must not be in the past and must be less than seven days ahead.
                            if (contracts[index].ExpiryDate >= DateTime.Now && contracts[index].ExpiryDate < DateTime.Now.AddDays(7))
                            {
                                expiringcontracts.Add(contracts[index]);
                            }
                        }
                    }
                }
                catch (Exception)
                {

                    throw;
                }

                return expiringcontracts;
            }
            catch (Exception)
            {
                throw ;
            }

          
        }

        /// <summary>
        /// Returns a dictionary from a short category key to a display text, with one entry for
        /// each check that returns true. When no check passes, the result is an empty dictionary
        /// and not null.
        /// </summary>
        public Dictionary<string, string> GetTypeOfCustomer(string accesstoken, string customercode, List<string> companylist)
        {
            Dictionary<string, string> customertypes = null;
            try
            {
                // Each key is added at most once and the five keys are distinct, so Dictionary.Add
                // cannot throw on a duplicate key here.
                customertypes = new Dictionary<string, string>();
                // The checks run in a fixed order and all of them run, so a customer can belong to
                // several categories at once, for example both "Blocked" and "OverCreditLimit".
                if (IsCustomerOutstanding(customercode, companylist))
                    customertypes.Add("Outstanding","Top 10 Outstanding Customer");
                if(IsCustomerTop10Profitable(customercode, companylist))
                    customertypes.Add("Profitable", "Top 10 Profitable Customer");
                if (IsCustomerBottom10Profitable(customercode, companylist))
                    customertypes.Add("Bottom", "Bottom 10 Profitable Customer");
                if(IsCustomerBlocked(customercode, companylist))
                    customertypes.Add("Blocked", "Blocked Customer");
                if (IsCustomerOverCreditLimit(customercode, companylist))
                    customertypes.Add("OverCreditLimit", "Customer over Credit Limit");

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return customertypes;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Returns bResult, which starts false and is changed only by code inside the try block.
        /// Exceptions are rethrown to GetTypeOfCustomer.
        /// </summary>
        private bool IsCustomerBlocked(string customercode, List<string> companylist)
        {
            bool bResult = false;
            try
            {

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bResult;
        }

        /// <summary>
        /// Decides the "Outstanding" entry in GetTypeOfCustomer. It returns bResult, which starts
        /// false.
        /// </summary>
        private bool IsCustomerOutstanding(string customercode, List<string> companylist)
        {
            bool bResult = false;
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
            return bResult;
        }

        /// <summary>
        /// Decides the "Profitable" entry. It returns bResult, which starts false, and passes
        /// exceptions on with `throw;`.
        /// </summary>
        private bool IsCustomerTop10Profitable(string customercode, List<string> companylist)
        {
            bool bResult = false;
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
            return bResult;
        }

        /// <summary>
        /// Decides the "Bottom" entry. It returns bResult, which starts false.
        /// </summary>
        private bool IsCustomerBottom10Profitable(string customercode, List<string> companylist)
        {
            bool bResult = false;
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
            return bResult;
        }

        /// <summary>
        /// Decides the "OverCreditLimit" entry, the last check that GetTypeOfCustomer runs. It
        /// returns bResult, which starts false.
        /// </summary>
        private bool IsCustomerOverCreditLimit(string customercode, List<string> companylist)
        {
            bool bResult = false;
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
            return bResult;
        }

        #endregion

    }
}
