/*
 * Prices one part or a set of parts for a business partner through one parts pricing proxy kept by
 * the instance. Each call overwrites the proxy's Url and Activation before sending. Endpoints come
 * from an app setting suffixed with the company code, else the plain key. Both overloads return
 * null when the first company is not found in the CompanyList setting. The single-part overload
 * joins later replies into the first reply with data, while the array overload returns only its
 * last reply.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Xml.Serialization;
using System.Configuration;

using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.ZensaTra.PartsPricing;


namespace MELNELIN.eSales.ZensaTra
{
    /// <summary>
    /// Wraps the parts pricing proxy. Both overloads price parts for a business partner; the
    /// single-part one asks each company in turn, the array one is activated for the first company
    /// in the list.
    /// </summary>
    public class Parts
    {
        /// <summary>
        /// Shared by both overloads. Each call sets Url and Activation first, so earlier calls
        /// leave nothing behind.
        /// </summary>
        private ESAPartsPricingService pricingservice = null;

        public Parts()
        {
            if (pricingservice == null)
            {
                pricingservice = new ESAPartsPricingService();
            }
        }

        /// <summary>
        /// With companies 10 and 20, where 10 answers with prices, 20's partPricing rows are joined
        /// into 10's DataArea[0]. If 10's data area is null or empty, 20's reply is used instead.
        /// If no reply has data, the last reply is returned.
        /// </summary>
        public RetrievePartsPricingResponseType GetPartPrice(string partcode, string businesspartnerid, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartPrice_PartsZensaTra");

            TraceUtils.TraceInformation("Parameters - partcode:" + partcode
                                        + Environment.NewLine + "businesspartnerid:" + businesspartnerid
                                        + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            RetrievePartsPricingResponseType ret = null;

            try
            {
                // CompanyList is matched as a substring of the whole setting. An empty companylist
                // throws ArgumentOutOfRangeException, which is traced and rethrown.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    // Use the company-specific web adapter url if configured; otherwise use the default web adapter url
                    string url = "";

                    if (ConfigurationManager.AppSettings["ESAPartsPricing_" + companylist[0]] != null)
                    { url = ConfigurationManager.AppSettings["ESAPartsPricing_" + companylist[0]].ToString(); }
                    else { url = ConfigurationManager.AppSettings["ESAPartsPricing"].ToString(); };

                    pricingservice.Url = url;
                    ActivationType activation = new ActivationType();
                    // company is a value field, and companySpecified must be true for
                    // XmlSerializer to send it.
                    activation.company = Convert.ToInt32(companylist[0]);
                    activation.companySpecified = true;
                    pricingservice.Activation = activation;

                    RetrievePartsPricingRequestType retrievepartspricing = new RetrievePartsPricingRequestType();
                    RetrievePartsPricingRequestTypeControlArea controlarea = new RetrievePartsPricingRequestTypeControlArea();
                    RetrievePartsPricingRequestTypeESAPartsPricing[] datatypeesa = new RetrievePartsPricingRequestTypeESAPartsPricing[1];

                    RetrievePartsPricingRequestTypeESAPartsPricingPartPricing[] datatypeesaparts = 
                        new RetrievePartsPricingRequestTypeESAPartsPricingPartPricing[1];

                    controlarea.processingScope = processingScope.request;

                    // One request per company, each sent to that company's url and activated for
                    // it; its prices are added to the first data area entry of the reply kept.
                    for(int i=0; i< companylist.Count;i++)
                    {
                        // Falls back to the plain ESAPartsPricing key when no company-suffixed key
                        // exists, which is the same rule as the if/else above.
                        pricingservice.Url = ConfigurationManager.AppSettings["ESAPartsPricing_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAPartsPricing"];
                        activation.company = Convert.ToInt32(companylist[i]);

                        // Both one-element entries are rebuilt each pass, so each request names
                        // only companylist[i] and the one part code.
                        datatypeesa[0] = new RetrievePartsPricingRequestTypeESAPartsPricing();
                        datatypeesa[0].company = companylist[i];
                        datatypeesa[0].businessPartner = businesspartnerid;

                        datatypeesaparts[0] = new RetrievePartsPricingRequestTypeESAPartsPricingPartPricing();
                        datatypeesaparts[0].partNo = partcode;
                        
                        datatypeesa[0].partPricing = datatypeesaparts;
                        retrievepartspricing.ControlArea = controlarea;
                        retrievepartspricing.DataArea = datatypeesa;

                        var reply = pricingservice.RetrievePartsPricing(retrievepartspricing);
                        if (ret == null || ret.DataArea == null || ret.DataArea.Length == 0)
                            ret = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0 && reply.DataArea[0].partPricing != null)
                            ret.DataArea[0].partPricing = ReplyRows.Join(ret.DataArea[0].partPricing, reply.DataArea[0].partPricing);
                    }

                }

                

            }
            catch (Exception Err)
            {
                TraceUtils.TraceError(Err.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetPartPrice_PartsZensaTra");

            return ret;
        }


        /// <summary>
        /// Sends every code in partcode in one request per company. The data area names
        /// companylist[i], but Url and Activation stay on the first company. A null partcode throws
        /// NullReferenceException at partcode.Length, inside the try. An empty array sends an empty
        /// part list.
        /// </summary>
        public RetrievePartsPricingResponseType GetPartPrice(string[] partcode, string businesspartnerid, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetPartPrice_PartsZensaTra");

            TraceUtils.TraceInformation("Parameters - partcode:" + partcode
                                        + Environment.NewLine + "businesspartnerid:" + businesspartnerid
                                        + Environment.NewLine + "companylist:" + string.Join(",", companylist));


            RetrievePartsPricingResponseType ret = null;

            try
            {
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    // Use the company-specific web adapter url if configured; otherwise use the default web adapter url
                    string url = "";

                    if (ConfigurationManager.AppSettings["ESAPartsPricing_" + companylist[0]] != null)
                    { url = ConfigurationManager.AppSettings["ESAPartsPricing_" + companylist[0]].ToString(); }
                    else { url = ConfigurationManager.AppSettings["ESAPartsPricing"].ToString(); };

                    pricingservice.Url = url;
                    ActivationType activation = new ActivationType();
                    activation.company = Convert.ToInt32(companylist[0]);
                    activation.companySpecified = true;
                    pricingservice.Activation = activation;

                    RetrievePartsPricingRequestType retrievepartspricing = new RetrievePartsPricingRequestType();
                    RetrievePartsPricingRequestTypeControlArea controlarea = new RetrievePartsPricingRequestTypeControlArea();
                    RetrievePartsPricingRequestTypeESAPartsPricing[] datatypeesa = new RetrievePartsPricingRequestTypeESAPartsPricing[1];

                    // Sized to the part list, holding one pricing entry per code in the same
                    // order.
                    RetrievePartsPricingRequestTypeESAPartsPricingPartPricing[] datatypeesaparts = 
                        new RetrievePartsPricingRequestTypeESAPartsPricingPartPricing[partcode.Length];

                    controlarea.processingScope = processingScope.request;

                        for(int i=0; i< companylist.Count;i++)
                        {

                            // j indexes the array in step with the foreach. Entries are rebuilt on
                            // each company pass with the same part numbers.
                            int j = 0;
                            foreach (string item in partcode)
                            {
                                datatypeesaparts[j] = new RetrievePartsPricingRequestTypeESAPartsPricingPartPricing();
                                datatypeesaparts[j].partNo = item;
                                j++;
                            }

                            datatypeesa[0] = new RetrievePartsPricingRequestTypeESAPartsPricing();
                            datatypeesa[0].company = companylist[i];
                            datatypeesa[0].businessPartner = businesspartnerid;
                            datatypeesa[0].partPricing = datatypeesaparts;
                            retrievepartspricing.ControlArea = controlarea;
                            retrievepartspricing.DataArea = datatypeesa;

                            // Replaces the previous reply rather than merging it, so only the last
                            // company's reply is returned.
                            ret = pricingservice.RetrievePartsPricing(retrievepartspricing);
                        }

                }

                

            }
            catch (Exception Err)
            {
                TraceUtils.TraceError(Err.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetPartPrice_PartsZensaTra");

            return ret;
        }

    }
}
