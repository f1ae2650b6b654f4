/*
 * Turns customer sales data into entity lists for the portal: open service quotes, open sales and
 * their lines by department, and invoices by department. The quote and invoice methods read
 * DataSets from the data-layer Customer object held in CustData, which is created on first use and
 * then reused by every later call on the same manager instance. The four invoice methods all run
 * the same GetSalesInvoices query and differ only in the department name they pass to
 * FillDepartmentWiseInvoices, which keeps the rows for that department. The open-sales and line
 * methods build their entities in code with fixed values. Every method rethrows any exception to
 * its caller.
 */
#region using directives
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;

using MELNELIN.Customer.Data;
using MELNELIN.eSales.Utilities;
using MELNELIN.User.Business;
using MELNELIN.eSales.Entities;
using MELNELIN.eSales.ZensaTra;
#endregion

namespace MELNELIN.Customer.Business
{
    public partial class CustomerTransactionManager
    {
        #region Variable Decalration
        /// <summary>
        /// Data-layer gateway shared by GetServiceOpenQuotes and the four invoice methods; each of
        /// them creates it when it is still null, so it is built once per manager instance and
        /// reused after that.
        /// </summary>
        private MELNELIN.Customer.Data.Customer CustData = null;
        /// <summary>
        /// Captured from ConfigurationManager.AppSettings when the manager is constructed, so
        /// settings changed later are seen only through the collection the configuration system
        /// returns.
        /// </summary>
        private NameValueCollection appsettings = ConfigurationManager.AppSettings;
        private MELNELIN.eSales.ZensaTra.Customer CustZensaTra = null;
        private ApplicationConfigManager appconfigmangr = null;
        int duration = 0;
        #endregion
        #region Function Declarations
        #region SALES TRANSACTIONS
        /// <summary>
        /// Returns one ServiceQuotes per row of the first table that GetServiceOpenQuotes gives
        /// back for the listed companies. It returns an empty list, never null, when the data layer
        /// returns null or no tables. A missing column or an unparsable date or number throws.
        /// </summary>
        public List<ServiceQuotes> GetServiceOpenQuotes(List<string> companylist)
        {
            List<ServiceQuotes> lstserviceopenquotes = new List<ServiceQuotes>();
            ServiceQuotes serviceopenquote = null;
            DataSet openquoteds = null;
            try
            {
                // Lazy creation, so a manager that never reads quotes or invoices never builds the
                // data-layer object.
                if (CustData == null)
                {
                    CustData = new MELNELIN.Customer.Data.Customer();
                }
                // The company list is passed through unchanged; any filtering by company is done
                // by the data layer.
                openquoteds = CustData.GetServiceOpenQuotes(companylist);
                // Only the first table is read; any further tables in the DataSet are ignored.
                if (openquoteds != null && openquoteds.Tables.Count > 0)
                {
                    for (int i = 0; i < openquoteds.Tables[0].Rows.Count; i++)
                    {
                        serviceopenquote = new ServiceQuotes();
                        // Columns are looked up by name, so a result set without one of these
                        // columns throws an ArgumentException from the row indexer.
                        serviceopenquote.QuoteNo = openquoteds.Tables[0].Rows[i]["SalesQuoteNo"].ToString();
                        serviceopenquote.CustomerCode = openquoteds.Tables[0].Rows[i]["CustomerCode"].ToString();
                        serviceopenquote.CustomerName = openquoteds.Tables[0].Rows[i]["CustomerName"].ToString();
                        serviceopenquote.ServiceCenter = openquoteds.Tables[0].Rows[i]["ServiceCenter"].ToString();
                        // A DBNull date becomes an empty string through ToString, and
                        // Convert.ToDateTime then throws a FormatException, so both quote dates
                        // must be present. Parsing uses the current culture's date format.
                        serviceopenquote.QuotationDate = Convert.ToDateTime(openquoteds.Tables[0].Rows[i]["QuotationDate"].ToString());
                        serviceopenquote.QuotationExpiryDate = Convert.ToDateTime(openquoteds.Tables[0].Rows[i]["QuotationExpiryDate"].ToString());
                        serviceopenquote.Model = openquoteds.Tables[0].Rows[i]["Model"].ToString();
                        // The StockNo property is filled from the UnitNo column.
                        serviceopenquote.StockNo = openquoteds.Tables[0].Rows[i]["UnitNo"].ToString();
                        // Amount, Tax and Total are each read from their own column and parsed
                        // with the current culture; Total is not worked out from Amount and Tax
                        // here. An empty or DBNull value throws a FormatException.
                        serviceopenquote.Amount = Convert.ToDouble(openquoteds.Tables[0].Rows[i]["Amount"].ToString());
                        serviceopenquote.Tax = Convert.ToDouble(openquoteds.Tables[0].Rows[i]["Tax"].ToString());
                        serviceopenquote.Total = Convert.ToDouble(openquoteds.Tables[0].Rows[i]["Total"].ToString());
                        serviceopenquote.LinkedOrder = openquoteds.Tables[0].Rows[i]["LinkedOrder"].ToString();
                        // Contains uses the equality that ServiceQuotes defines. Because every row
                        // produces a new object, duplicate rows are dropped only if that type
                        // compares by value.
                        if (!lstserviceopenquotes.Contains(serviceopenquote))
                        {
                            lstserviceopenquotes.Add(serviceopenquote);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            return lstserviceopenquotes;
        }


        /// <summary>
        /// Builds two EquipmentSales entries with fixed values in code and returns them. Neither
        /// customercode nor companylist is read, so every call returns the same two orders.
        /// </summary>
        public List<EquipmentSales> GetEquipmentOpenSales(string customercode, List<string> companylist)
        {
            List<EquipmentSales> lstequipmentopensales = new List<EquipmentSales>();

            try
            {
                ////STUB ENTITY FILLING
                EquipmentSales equipmentopensalesentity = new EquipmentSales();
                equipmentopensalesentity.OrderNo = "SA1800024";
                equipmentopensalesentity.EquipmentOffice = "Saskatoon";
                equipmentopensalesentity.OrderDate = new DateTime(2014, 1, 7);
                equipmentopensalesentity.DeliveryDate = new DateTime(2014, 1, 7);
                // The totals are set as literals, not computed: 30000.00 plus 3900.00 tax matches
                // the Total of 33900.00.
                equipmentopensalesentity.Amount = 30000.00;
                equipmentopensalesentity.Tax = 3900.00;
                equipmentopensalesentity.Total = 33900.00;

                EquipmentSales equipmentopensalesentity1 = new EquipmentSales();
                equipmentopensalesentity1.OrderNo = "SA1800011";
                equipmentopensalesentity1.EquipmentOffice = "Saskatoon";
                equipmentopensalesentity1.OrderDate = new DateTime(2014, 3, 19);
                equipmentopensalesentity1.DeliveryDate = new DateTime(2014, 3, 19);
                equipmentopensalesentity1.Amount = 230.00;
                equipmentopensalesentity1.Tax = 29.90;
                equipmentopensalesentity1.Total = 259.90;
                lstequipmentopensales.Add(equipmentopensalesentity);
                lstequipmentopensales.Add(equipmentopensalesentity1);
                /////Stub Entity Filling Ends Here
            }
            catch (Exception e)
            {
                throw;
            }
            return lstequipmentopensales;
        }



        /// <summary>
        /// Builds two PartsSales entries with fixed values and returns them. Neither argument is
        /// read.
        /// </summary>
        public List<PartsSales> GetPartsOpenSales(string customercode, List<string> companylist)
        {
            List<PartsSales> lstpartsopensale = new List<PartsSales>();
            try
            {
                //STUB ENTITY FILLING
                PartsSales partsopensalesentity = new PartsSales();
                partsopensalesentity.OrderNo = "S29054896";
                partsopensalesentity.OrderDate = new DateTime(2014, 1, 7);
                partsopensalesentity.DeliveryDate = new DateTime(2014, 1, 7);
                partsopensalesentity.EquipmentOffice = "Edmonton";
                partsopensalesentity.Amount = 1.30;
                partsopensalesentity.Tax = 0.17;
                // The Total is a literal here as well: 1.30 plus 0.17 gives 1.47.
                partsopensalesentity.Total = 1.47;

                PartsSales partsopensalesentity1 = new PartsSales();
                partsopensalesentity1.OrderNo = "S29054785";
                partsopensalesentity1.OrderDate = new DateTime(2014, 2, 19);
                partsopensalesentity1.DeliveryDate = new DateTime(2014, 2, 19);
                partsopensalesentity1.EquipmentOffice = "Edmonton";
                partsopensalesentity1.Amount = 219.73;
                partsopensalesentity1.Tax = 28.56;
                partsopensalesentity1.Total = 248.29;

                lstpartsopensale.Add(partsopensalesentity);
                lstpartsopensale.Add(partsopensalesentity1);


                ////Stub Entity Filling Ends Here

            }
            catch (Exception e)
            {
                throw;
            }
            return lstpartsopensale;
        }



        /// <summary>
        /// Builds two RentalSales entries with fixed values and returns them. Neither customercode
        /// nor companylist is read.
        /// </summary>
        public List<RentalSales> GetRentalOpenSales(string customercode, List<string> companylist)
        {
            List<RentalSales> lstrentalopensale = new List<RentalSales>();

            try
            {
                ///STUB ENTITY FILLING
                RentalSales rentalopensaleentity = new RentalSales();
                rentalopensaleentity.ContractNo = "RC1900252";
                rentalopensaleentity.PlannedEndDate = new DateTime(2014, 2, 7);
                rentalopensaleentity.PlannedStartDate = new DateTime(2014, 4, 7);
                rentalopensaleentity.Amount = 6000.00;
                rentalopensaleentity.Tax = 7800.00;
                rentalopensaleentity.Insurance = 0;
                rentalopensaleentity.Status = "67800";

                RentalSales rentalopensaleentity1 = new RentalSales();
                rentalopensaleentity1.ContractNo = "RC1900244";
                rentalopensaleentity1.PlannedEndDate = new DateTime(2014, 3, 19);
                rentalopensaleentity1.PlannedStartDate = new DateTime(2014, 3, 19);
                rentalopensaleentity1.Amount = 350.00;
                rentalopensaleentity1.Tax = 45.50;
                rentalopensaleentity1.Insurance = 0;
                rentalopensaleentity1.Status = "395.50";

                lstrentalopensale.Add(rentalopensaleentity);
                lstrentalopensale.Add(rentalopensaleentity1);
                ///STUB ENTITY FILLING END HERE

            }
            catch (Exception e)
            {
                throw;
            }
            return lstrentalopensale;

        }

        /// <summary>
        /// Returns a list holding a single ServiceSales entry with fixed values. Neither argument
        /// is read.
        /// </summary>
        public List<ServiceSales> GetServiceOpenSales(string customercode, List<string> companylist)
        {
            List<ServiceSales> lstserviceopensale = new List<ServiceSales>();

            try
            {
                ///STUB ENTITY FILLING
                ServiceSales serviceopensalesentity = new ServiceSales();
                serviceopensalesentity.OrderNo = "WO2700240";
                serviceopensalesentity.ServiceCenter = "Cranbrook";
                serviceopensalesentity.OrderDate = new DateTime(2014, 4, 22);
                serviceopensalesentity.PromiseDate = new DateTime(2014, 5, 22);
                serviceopensalesentity.Model = "WA600-1L";
                serviceopensalesentity.StockNo = "MD0002282";
                serviceopensalesentity.Amount = 9591.04;
                serviceopensalesentity.Tax = 339.29;
                // The Total is a literal: 9591.04 plus 339.29 gives 9930.33.
                serviceopensalesentity.Total = 9930.33;

                lstserviceopensale.Add(serviceopensalesentity);
                ///STUB ENTITY FILLING END HERE
            }
            catch (Exception e)
            {
                throw;
            }
            return lstserviceopensale;
        }


        /// <summary>
        /// Returns two EquipmentLines with fixed values. The salesorderno and companylist arguments
        /// are not read, so every order gets the same lines.
        /// </summary>
        public List<EquipmentLines> GetEquipmentOpenSalesLines(string salesorderno, List<string> companylist)
        {
            List<EquipmentLines> equipmentopensalelinelst = new List<EquipmentLines>();

            try
            {
                ////STUB ENTITY FILLING
                EquipmentLines equipmentsalesopenlineentity = new EquipmentLines();
                equipmentsalesopenlineentity.Model = "WA350-1";
                equipmentsalesopenlineentity.Manufacturer = "KOMATSU";
                equipmentsalesopenlineentity.StockNo = "MD0002978";
                equipmentsalesopenlineentity.SerialNo = "10911-E";
                equipmentsalesopenlineentity.Amount = 28500.00;
                equipmentsalesopenlineentity.Tax = 3705.00;
                equipmentsalesopenlineentity.Total = 32305.00;
                EquipmentLines equipmentsalesopenlineentity1 = new EquipmentLines();
                equipmentsalesopenlineentity1.Model = "MD123";
                equipmentsalesopenlineentity1.Manufacturer = "ATLAS COPCO";
                equipmentsalesopenlineentity1.StockNo = "MD0016432";
                equipmentsalesopenlineentity1.SerialNo = "10911-E";
                equipmentsalesopenlineentity1.Amount = 100;
                equipmentsalesopenlineentity1.Tax = 13.00;
                equipmentsalesopenlineentity1.Total = 113.00;
                equipmentopensalelinelst.Add(equipmentsalesopenlineentity);
                equipmentopensalelinelst.Add(equipmentsalesopenlineentity1);
                /////STUB ENTITY FILLING END HERE
            }
            catch (Exception e)
            {
                throw;
            }
            return equipmentopensalelinelst;
        }


        /// <summary>
        /// Returns two PartsLines with fixed values, one marked Picked and one Back Order. Neither
        /// argument is read.
        /// </summary>
        public List<PartsLines> GetPartsOpenSalesLines(string salesorderno, List<string> companylist)
        {
            List<PartsLines> lstpartsopensalelines = new List<PartsLines>();

            try
            {
                //STUB ENTITY FILLING
                PartsLines partsopensalelinesentity = new PartsLines();
                partsopensalelinesentity.PartNo = "00-60-6503 ZZ";
                partsopensalelinesentity.Quantity = 1;
                partsopensalelinesentity.Unit = "EA";
                partsopensalelinesentity.Amount = 0.33;
                partsopensalelinesentity.Tax = 0.02;
                partsopensalelinesentity.Total = 0.35;
                partsopensalelinesentity.LineStatus = "Picked";

                PartsLines partsopensalelinesentity1 = new PartsLines();
                partsopensalelinesentity1.PartNo = "00-1002 ZZ";
                partsopensalelinesentity1.Quantity = 2;
                partsopensalelinesentity1.Unit = "EA";
                partsopensalelinesentity1.Amount = 171.70;
                partsopensalelinesentity1.Tax = 20.61;
                // For a quantity of 2, the Amount of 171.70 is the line amount, not a unit price,
                // and the literal Total is 171.70 plus 20.61.
                partsopensalelinesentity1.Total = 192.31;
                partsopensalelinesentity1.LineStatus = "Back Order";

                lstpartsopensalelines.Add(partsopensalelinesentity);
                lstpartsopensalelines.Add(partsopensalelinesentity1);
                //STUB ENTITY FILLING END
            }
            catch (Exception e)
            {
                throw;
            }
            return lstpartsopensalelines;
        }

        /// <summary>
        /// Returns two RentalLines with fixed values. Neither argument is read.
        /// </summary>
        public List<RentalLines> GetRentalOpenSalesLines(string salesorderno, List<string> companylist)
        {
            List<RentalLines> lstrentalopensalelines = new List<RentalLines>();

            try
            {
                ///STUB ENTITY FILLING
                RentalLines rentalopensalelinesentity = new RentalLines();
                rentalopensalelinesentity.Model = "D31PX-22";
                rentalopensalelinesentity.Manufacturer = "KOMATSU";
                rentalopensalelinesentity.StockNo = "MD0013072";
                rentalopensalelinesentity.SerialNo = "60910";
                rentalopensalelinesentity.Amount = 20000.00;
                rentalopensalelinesentity.Insurance = 1000.00;
                rentalopensalelinesentity.Tax = 2730.00;
                rentalopensalelinesentity.Total = 23730.00;
                // DateTime.Now is read when the line is built, so this date changes from call to
                // call, unlike the other fixed fields.
                rentalopensalelinesentity.PlannedDeliveryDate = DateTime.Now;
                rentalopensalelinesentity.LineStatus = "Ready TO Delivery";

                RentalLines rentalopensalelinesentity1 = new RentalLines();
                rentalopensalelinesentity1.Model = "X595";
                rentalopensalelinesentity1.Manufacturer = "KOMATSU";
                rentalopensalelinesentity1.StockNo = "MD0013072";
                rentalopensalelinesentity1.SerialNo = "60910";
                rentalopensalelinesentity1.Amount = 1200.00;
                rentalopensalelinesentity1.Insurance = 0;
                rentalopensalelinesentity1.Tax = 30.00;
                rentalopensalelinesentity1.Total = 1230.00;
                rentalopensalelinesentity1.PlannedDeliveryDate = DateTime.Now;
                rentalopensalelinesentity1.LineStatus = "Ready TO Delivery";

                lstrentalopensalelines.Add(rentalopensalelinesentity);
                lstrentalopensalelines.Add(rentalopensalelinesentity1);
                ///STUB ENTITY FILLING END HERE
            }
            catch (Exception e)
            {
                throw;
            }
            return lstrentalopensalelines;

        }

        /// <summary>
        /// Returns a single ServiceLines entry with a job description, service type and amount set.
        /// Neither argument is read.
        /// </summary>
        public List<ServiceLines> GetServiceOpenSalesLines(string salesorderno, List<string> companylist)
        {
            List<ServiceLines> lstserviceopensalelines = new List<ServiceLines>();

            try
            {
                //STUB ENTITY CREATION 
                ServiceLines serviceopensalelinesentity = new ServiceLines();
                serviceopensalelinesentity.JobDescription = "Re-seal Steering Cylinder";
                serviceopensalelinesentity.ServiceType = "EXTERNAL CUSTOMER - FIELD";
                serviceopensalelinesentity.Model = "WA600-1L";
                serviceopensalelinesentity.CustomerUnit = "v656";
                serviceopensalelinesentity.SegmentType = "Chargeable";
                serviceopensalelinesentity.Amount = 25000.00;

                lstserviceopensalelines.Add(serviceopensalelinesentity);
                //STUB ENTITY CREATION ENDS
            }
            catch (Exception e)
            {
                throw;
            }
            return lstserviceopensalelines;
        }


        /// <summary>
        /// Fetches every sales invoice for the customer and companies, then keeps those whose
        /// Department is equipment. The result is null when the data layer returns no DataSet or no
        /// tables, and an empty list when no row matches.
        /// </summary>
        public List<Invoice> GetEquipmentInvoices(string customercode, List<string> companylist)
        {
            List<Invoice> lstinvoices = null;
            DataSet lstsalesinvoice = null;
            try
            {
                if (CustData == null)
                {
                    CustData = new MELNELIN.Customer.Data.Customer();
                }
                // The query is not filtered by department, so each of the four invoice methods
                // loads the full invoice set and then filters it in memory.
                lstsalesinvoice = CustData.GetSalesInvoices(customercode, companylist);
                lstinvoices = FillDepartmentWiseInvoices(lstsalesinvoice, "equipment");
            }
            catch (Exception e)
            {
                throw;
            }
            return lstinvoices;
        }

        /// <summary>
        /// Same flow as GetEquipmentInvoices, keeping rows whose Department is part.
        /// </summary>
        public List<Invoice> GetPartsInvoices(string customercode, List<string> companylist)
        {
            List<Invoice> lstinvoices = null;
            DataSet lstsalesinvoice = null;
            try
            {
                if (CustData == null)
                {
                    CustData = new MELNELIN.Customer.Data.Customer();
                }
                lstsalesinvoice = CustData.GetSalesInvoices(customercode, companylist);
                lstinvoices = FillDepartmentWiseInvoices(lstsalesinvoice, "part");
            }
            catch (Exception e)
            {
                throw;
            }
            return lstinvoices;
        }

        /// <summary>
        /// Same flow as GetEquipmentInvoices, keeping rows whose Department is rental.
        /// </summary>
        public List<Invoice> GetRentalInvoices(string customercode, List<string> companylist)
        {
            List<Invoice> lstinvoices = null;
            DataSet lstsalesinvoice = null;
            try
            {
                if (CustData == null)
                {
                    CustData = new MELNELIN.Customer.Data.Customer();
                }
                lstsalesinvoice = CustData.GetSalesInvoices(customercode,companylist);
                lstinvoices = FillDepartmentWiseInvoices(lstsalesinvoice, "rental");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lstinvoices;
        }

        /// <summary>
        /// Same flow as GetEquipmentInvoices, keeping rows whose Department is service.
        /// </summary>
        public List<Invoice> GetServiceInvoices(string customercode, List<string> companylist)
        {
            List<Invoice> lstinvoices = null;
            DataSet lstsalesinvoice = null;
            try
            {
                if (CustData == null)
                {
                    CustData = new MELNELIN.Customer.Data.Customer();
                }
                lstsalesinvoice = CustData.GetSalesInvoices(customercode, companylist);
                lstinvoices = FillDepartmentWiseInvoices(lstsalesinvoice, "service");

            }
            catch (Exception e)
            {
                throw;
            }
            return lstinvoices;
        }

               
        /// <summary>
        /// Maps the rows of the first table whose Department matches the given name into Invoice
        /// entities. It returns null when the DataSet is null or has no tables, and otherwise a
        /// list that may be empty.
        /// </summary>
        private List<Invoice> FillDepartmentWiseInvoices(DataSet salesinvoicedata, string department)
        {
            List<Invoice> lstdepartmentwiseinvoices = null;
            try
            {
                if (salesinvoicedata != null && salesinvoicedata.Tables.Count > 0)
                {
                    // The list is created only once a table exists, which is what makes the null
                    // result and the empty result two different cases for callers.
                    lstdepartmentwiseinvoices = new List<Invoice>();
                    for (int i = 0; i < salesinvoicedata.Tables[0].Rows.Count; i++)
                    {
                        // The match ignores case and surrounding spaces on both sides, so a row
                        // with " Equipment " matches the argument "equipment". A DBNull department
                        // becomes an empty string and matches nothing.
                        if (salesinvoicedata.Tables[0].Rows[i]["Department"].ToString().Trim().ToLower() == department.Trim().ToLower())
                        {
                            Invoice invoice = new Invoice();
                            invoice.InvoiceNo = salesinvoicedata.Tables[0].Rows[i]["InvoiceNo"].ToString();
                            invoice.SalesOffice = salesinvoicedata.Tables[0].Rows[i]["SalesOffice"].ToString();
                            // Tax and Amount must both be numeric; an empty or DBNull value throws
                            // a FormatException and stops the whole mapping.
                            invoice.Tax = Convert.ToDouble(salesinvoicedata.Tables[0].Rows[i]["Tax"].ToString());
                            invoice.Amount = Convert.ToDouble(salesinvoicedata.Tables[0].Rows[i]["Amount"].ToString());
                            // The Total is computed here rather than read from a column: a Tax of
                            // 13.00 and an Amount of 100.00 give 113.00, with the usual double
                            // rounding.
                            invoice.Total = invoice.Tax + invoice.Amount;
                            invoice.OrderNo = salesinvoicedata.Tables[0].Rows[i]["SalesOrder"].ToString();
                            // DataRow values turn into an empty string for DBNull, so an invoice
                            // without a date goes to the else branch instead of making
                            // Convert.ToDateTime throw.
                            if (salesinvoicedata.Tables[0].Rows[i]["InvoiceDate"].ToString() != null && salesinvoicedata.Tables[0].Rows[i]["InvoiceDate"].ToString() != string.Empty)
                            {
                                invoice.InvoiceDate = Convert.ToDateTime(salesinvoicedata.Tables[0].Rows[i]["InvoiceDate"].ToString());
                            }
                            else
                            {
                                // Assigning null requires InvoiceDate to be a nullable type.
                                // Callers must handle invoices that have no date.
                                invoice.InvoiceDate = null;
                            }
                            lstdepartmentwiseinvoices.Add(invoice);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }
            return lstdepartmentwiseinvoices;

        }
        #endregion
        #endregion
    }
}
