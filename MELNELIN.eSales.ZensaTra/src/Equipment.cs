/*
 * Sends equipment, pricing, text, service order, configuration and service text lookups to
 * back-office SOAP endpoints. Each method builds a request from its arguments and picks the
 * endpoint from app settings: most methods use a key suffixed with the company code when it is
 * present, else the plain key, while the service text lookup reads only the suffixed key. All
 * methods except GetEquipmentConfigurationDetails first look for the first company in the
 * CompanyList setting and return null when it is not there. The equipment pricing, rental pricing
 * and service order methods re-point the proxy on each pass and fold later replies into the first
 * usable one with ReplyRows.Join.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Xml.Serialization;
using System.Configuration;

using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.ZensaTra.EquipmentRentalPricing;
using MELNELIN.eSales.ZensaTra.TextDetails;
using MELNELIN.eSales.ZensaTra.EquipmentOrders;
using MELNELIN.eSales.ZensaTra.EquipConfigDetails;
using MELNELIN.eSales.ZensaTra.Equip5CText;



namespace MELNELIN.eSales.ZensaTra
{
    /// <summary>
    /// Wraps the back-office SOAP proxies for equipment, rental pricing, text, service order,
    /// configuration and service text lookups. Each call targets the first company in the list (the
    /// two pricing lookups and GetEquipmentServiceOrders ask each company in turn) and rethrows any
    /// failure after tracing its message.
    /// </summary>
    public class Equipment
    {
        /// <summary>
        /// Shared by both pricing lookups. Each call overwrites Url and Activation before its first
        /// request, so values left by an earlier call never reach a new request.
        /// </summary>
        private ESAEquipmentRentalPricingService eqppricingservice = null;
        /// <summary>
        /// Used only by GetTextDetails, which sets Url and Activation on every call.
        /// </summary>
        private TextDetailsService textdetailsservice = null;

        /// <summary>
        /// Creates the two proxies that live as long as the instance. The service order,
        /// configuration and service text proxies are created fresh inside their own methods
        /// instead.
        /// </summary>
        public Equipment()
        {
            if (eqppricingservice == null)
            {
                eqppricingservice = new ESAEquipmentRentalPricingService();
            }

            if (textdetailsservice == null)
            {
                textdetailsservice = new TextDetailsService();
            }
        }

        /// <summary>
        /// Returns null when the first company fails the CompanyList check. Otherwise it returns
        /// the first reply whose data area is non-empty, with the price rows of later replies
        /// joined into that reply's first data area entry. If no reply has a non-empty data area,
        /// the last reply is returned.
        /// </summary>
        public RetrieveEquipmentPricingInfoResponseType GetEquipmentPricingInfo(string unitnumber, string modelcode,List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentPricingInfo_EquipmentZensaTra");

            // The parameters are traced outside the try, so a null companylist makes string.Join
            // throw ArgumentNullException without an error trace. An empty list traces as an empty
            // string.
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine
                                        + "modelcode:" + modelcode + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            RetrieveEquipmentPricingInfoResponseType retequipmentpricinginforesponse = null;

            try
            {
                // CompanyList is read as one string, and Contains tests for a substring, so the
                // first company passes when its code appears anywhere in that setting. An empty
                // companylist throws ArgumentOutOfRangeException here, which the catch traces and
                // rethrows.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {

                    // Use the company-specific web adapter url if configured; otherwise use the default web adapter url
                    string url = "";

                    if (ConfigurationManager.AppSettings["ESAEquipmentRentalPricing_" + companylist[0]] != null)
                    { url = ConfigurationManager.AppSettings["ESAEquipmentRentalPricing_" + companylist[0]].ToString(); }
                    else { url = ConfigurationManager.AppSettings["ESAEquipmentRentalPricing"].ToString(); };

                    eqppricingservice.Url = url; 
                    EquipmentRentalPricing.ActivationType activation = new EquipmentRentalPricing.ActivationType();
                    // Activation carries the company asked and must parse as an integer. A
                    // non-numeric entry throws FormatException here.
                    activation.company = Convert.ToInt32(companylist[0]);
                    // company is a value field, so the Specified flag must be true for
                    // XmlSerializer to write it into the SOAP header.
                    activation.companySpecified = true;
                    eqppricingservice.Activation = activation;


                    // The arrays and the request object are built once and reused on every pass.
                    // Only the one-element entries are replaced per pass, so no pass sees the
                    // previous company's entry.
                    var controlarea = new RetrieveEquipmentPricingInfoRequestTypeControlArea();
                    RetrieveEquipmentPricingInfoRequestTypeESAEquipmentRentalPricing[] datatypeesa = 
                        new RetrieveEquipmentPricingInfoRequestTypeESAEquipmentRentalPricing[1];
                    RetrieveEquipmentPricingInfoRequestTypeESAEquipmentRentalPricingEquipmentRentalPriceInfo[] datatypepriceinfo =
                        new RetrieveEquipmentPricingInfoRequestTypeESAEquipmentRentalPricingEquipmentRentalPriceInfo[1];

                    var datatype = new RetrieveEquipmentPricingInfoRequestType();


                    // Every request sent below uses the request processing scope.
                    controlarea.processingScope = EquipmentRentalPricing.processingScope.request;

                    // Each pass sends a request for companylist[i] to that company's url, activated for
                    // it, and adds its price lines to the first data area entry of the reply kept.
                    for(int i=0; i< companylist.Count;i++)
                    {
                        // The ?? falls back to the plain key when the company-suffixed key is
                        // missing, which is the same rule as the if/else above. The first pass
                        // therefore repeats the url and company already set for companylist[0].
                        eqppricingservice.Url = ConfigurationManager.AppSettings["ESAEquipmentRentalPricing_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAEquipmentRentalPricing"];
                        activation.company = Convert.ToInt32(companylist[i]);
                        datatypeesa[0] = new RetrieveEquipmentPricingInfoRequestTypeESAEquipmentRentalPricing();
                        datatypeesa[0].company = companylist[i];
                        datatypepriceinfo[0] = new RetrieveEquipmentPricingInfoRequestTypeESAEquipmentRentalPricingEquipmentRentalPriceInfo();
                        datatypepriceinfo[0].unitNumber = unitnumber;
                        datatypepriceinfo[0].model = modelcode;
                        datatypeesa[0].equipmentRentalPriceInfo = datatypepriceinfo;
                        datatype.ControlArea = controlarea;
                        datatype.DataArea = datatypeesa;


                        // Each pass is a separate network call, and any failure ends the loop and
                        // goes to the catch. Replies already gathered are then dropped.
                        var reply = eqppricingservice.RetrieveEquipmentPricingInfo(datatype);
                        // With companies 10 and 20: if 10's reply has data, it is kept and 20's
                        // price rows are joined onto its DataArea[0]. If 10's data area is null or
                        // empty, 20's reply replaces it outright. A later reply whose first entry
                        // has no price rows is skipped.
                        if (retequipmentpricinginforesponse == null || retequipmentpricinginforesponse.DataArea == null || retequipmentpricinginforesponse.DataArea.Length == 0)
                            retequipmentpricinginforesponse = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0 && reply.DataArea[0].equipmentRentalPriceInfo != null)
                            retequipmentpricinginforesponse.DataArea[0].equipmentRentalPriceInfo = ReplyRows.Join(retequipmentpricinginforesponse.DataArea[0].equipmentRentalPriceInfo, reply.DataArea[0].equipmentRentalPriceInfo);
                    }

                }

                

            }
            catch (Exception Err)
            {
                // Only the message is traced. throw; rethrows the same exception with its stack
                // intact, and the exit trace below is skipped on this path.
                TraceUtils.TraceError(Err.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentPricingInfo_EquipmentZensaTra");

            return retequipmentpricinginforesponse;
        }

        /// <summary>
        /// Follows the same flow as GetEquipmentPricingInfo, with three differences. The unit
        /// number and dates go directly on the data area entry. The model code is only traced and
        /// never sent. Replies are merged as whole data area arrays, not inside their first entry.
        /// </summary>
        public RetrieveRentalPricingInfoResponseType GetEquipmentRentalPricingInfo(string unitnumber, string modelcode,
                              string startdate, string enddate, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentRentalPricingInfo_EquipmentZensaTra");

            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine
                                        + "modelcode:" + modelcode + Environment.NewLine + "startdate:" + startdate + Environment.NewLine
                                        + "enddate:" + enddate + Environment.NewLine + "companylist:" + string.Join(",", companylist));

            RetrieveRentalPricingInfoResponseType retequipmentpricinginforesponse = null;

            try
            {
                // Uses the same substring check against CompanyList as the other lookups. When it
                // fails, the method returns null.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    // Use the company-specific web adapter url if configured; otherwise use the default web adapter url
                    string url = "";

                    if (ConfigurationManager.AppSettings["ESAEquipmentRentalPricing_" + companylist[0]] != null)
                    { url = ConfigurationManager.AppSettings["ESAEquipmentRentalPricing_" + companylist[0]].ToString(); }
                    else { url = ConfigurationManager.AppSettings["ESAEquipmentRentalPricing"].ToString(); };

                    eqppricingservice.Url = url; 
                    EquipmentRentalPricing.ActivationType activation = new EquipmentRentalPricing.ActivationType();
                    activation.company = Convert.ToInt32(companylist[0]);
                    activation.companySpecified = true;
                    eqppricingservice.Activation = activation;


                    // The request objects are built once and refilled per company in the loop.
                    var controlarea = new RetrieveRentalPricingInfoRequestTypeControlArea();
                    RetrieveRentalPricingInfoRequestTypeESAEquipmentRentalPricing[] datatypeesa =
                        new RetrieveRentalPricingInfoRequestTypeESAEquipmentRentalPricing[1];
                    RetrieveRentalPricingInfoRequestTypeESAEquipmentRentalPricingEquipmentRentalPriceInfo[] datatypepriceinfo =
                        new RetrieveRentalPricingInfoRequestTypeESAEquipmentRentalPricingEquipmentRentalPriceInfo[1];

                    var datatype = new RetrieveRentalPricingInfoRequestType();

                    controlarea.processingScope = EquipmentRentalPricing.processingScope.request;

                    // As above, each company is asked at its own url and activation; the replies'
                    // data area entries are kept together.
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        eqppricingservice.Url = ConfigurationManager.AppSettings["ESAEquipmentRentalPricing_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAEquipmentRentalPricing"];
                        // This re-sets company on the activation object assigned to the proxy
                        // before the loop.
                        activation.company = Convert.ToInt32(companylist[i]);

                        datatypeesa[0] = new RetrieveRentalPricingInfoRequestTypeESAEquipmentRentalPricing();
                        datatypeesa[0].company = companylist[i];
                        datatypeesa[0].unitNumber = unitnumber;
                        datatypeesa[0].rentalStartDate = startdate;
                        datatypeesa[0].rentalEndDate = enddate;
                        // Every request carries this fixed business partner id, whatever the
                        // caller passes.
                        datatypeesa[0].busPartnerId = "BP0005501"; 
                        

                        datatype.ControlArea = controlarea;
                        datatype.DataArea = datatypeesa;

                        var reply = eqppricingservice.RetrieveRentalPricingInfo(datatype);
                        // Unlike the equipment pricing merge, an empty but non-null data area is
                        // kept. Each later non-null data area array is joined onto it whole; for
                        // example, 10's entries and 20's entries end up in one array.
                        if (retequipmentpricinginforesponse == null || retequipmentpricinginforesponse.DataArea == null)
                            retequipmentpricinginforesponse = reply;
                        else if (reply.DataArea != null)
                            retequipmentpricinginforesponse.DataArea = ReplyRows.Join(retequipmentpricinginforesponse.DataArea, reply.DataArea);

                    }

                }

            }
            catch (Exception Err)
            {
                TraceUtils.TraceError(Err.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentRentalPricingInfo_EquipmentZensaTra");

            return retequipmentpricinginforesponse;
        }

        /// <summary>
        /// Asks a single endpoint. The url and activation are set once for the first company. Each
        /// pass of the loop sends the same text number and language, so with three companies the
        /// identical request goes out three times and only the last reply is returned.
        /// </summary>
        public getTextDetailsResponseType GetTextDetails(long textnumber, List<string> companylist, string language)
        {
            TraceUtils.TraceMethodEntry("GetTextDetails_EquipmentZensaTra");

            TraceUtils.TraceInformation("Parameters - textnumber:" + textnumber
                                        + Environment.NewLine + "language:" + language
                                        + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            
            getTextDetailsResponseType rettextdetailsresponse = null;

            try
            {
                // If the first company is not found in CompanyList, nothing is sent and null is
                // returned.
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    // Use the company-specific web adapter url if configured; otherwise use the default web adapter url
                    string url = ""; 

                    if (ConfigurationManager.AppSettings["TextDetails_" + companylist[0]] != null)
                    {url = ConfigurationManager.AppSettings["TextDetails_" + companylist[0]].ToString();} 
                    else{url = ConfigurationManager.AppSettings["TextDetails"].ToString(); }; 

                    textdetailsservice.Url = url;
                    TextDetails.ActivationType activation = new TextDetails.ActivationType();
                    // A non-numeric company code throws FormatException here, which is traced and
                    // rethrown.
                    activation.company = Convert.ToInt32(companylist[0]);
                    activation.companySpecified = true;
                    textdetailsservice.Activation = activation;



                    var controlarea = new getTextDetailsRequestTypeControlArea();
                    getTextDetailsRequestTypeTextDetails[] datatypetextdetails = 
                        new getTextDetailsRequestTypeTextDetails[1];

                    var datatype = new getTextDetailsRequestType();

                    controlarea.processingScope = TextDetails.processingScope.request;

                    for(int i=0; i<companylist.Count;i++)
                    {


                        // A fresh entry is built per pass, but none of its fields depend on i.
                        datatypetextdetails[0] = new getTextDetailsRequestTypeTextDetails();
                        datatypetextdetails[0].textNumber = textnumber;
                        datatypetextdetails[0].language = language;
                        

                        datatype.ControlArea = controlarea;
                        datatype.DataArea = datatypetextdetails;

                       // Each reply replaces the previous one, so the method returns the reply of
                       // the last pass.
                       rettextdetailsresponse = textdetailsservice.getTextDetails(datatype);

                    }

                }

            }
            catch (Exception Err)
            {
                TraceUtils.TraceError(Err.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetTextDetails_EquipmentZensaTra");

            return rettextdetailsresponse;
        }

        /// <summary>
        /// The same paging, sort and filter values go to every company, and customercode is sent as
        /// bpname. Returns null when the first company fails the CompanyList check.
        /// </summary>
        public GetOpenServiceOrdersResponseType GetEquipmentServiceOrders(string unitnumber, long pagestart, long rowcount, 
                    string sortby, string sortdirection, string customercode, string ordernumber, 
                    string orderdate, string status,List<string> companylist)
        {
            // The entry and exit traces use this name, not the method's own name. Keep both
            // strings identical so entry and exit pair up in traces.
            TraceUtils.TraceMethodEntry("GetEquipmentWorkOrders_EquipmentZensaTra");

            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine
                                        + "companylist:" + string.Join(",", companylist));



            GetOpenServiceOrdersResponseType retopenserviceordersresponse = null;

            try
            {
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {
                    // A new proxy per call, so no url or activation carries over between calls.
                    ESAOpenServiceOrdersService openservicesorders = new ESAOpenServiceOrdersService();

                    // Use the company-specific web adapter url if configured; otherwise use the default web adapter url
                    string url = "";

                    if (ConfigurationManager.AppSettings["ESAOpenServiceOrders_" + companylist[0]] != null)
                    { url = ConfigurationManager.AppSettings["ESAOpenServiceOrders_" + companylist[0]].ToString(); }
                    else { url = ConfigurationManager.AppSettings["ESAOpenServiceOrders"].ToString(); };
                
                    openservicesorders.Url = url;
                    EquipmentOrders.ActivationType activation = new EquipmentOrders.ActivationType();
                    activation.company = Convert.ToInt32(companylist[0]);
                    activation.companySpecified = true;
                    openservicesorders.Activation = activation;



                    var controlarea = new GetOpenServiceOrdersRequestTypeControlArea();
                    GetOpenServiceOrdersRequestTypeESAOpenServiceOrders[] datatypeopenserviceorders = 
                        new GetOpenServiceOrdersRequestTypeESAOpenServiceOrders[1];

                    var datatype = new GetOpenServiceOrdersRequestType();

                    // Every request in the loop uses the request processing scope.
                    controlarea.processingScope = EquipmentOrders.processingScope.request;

                    // Each company is asked at its own url and activation; its service orders and
                    // record count are added to the first data area entry of the reply kept.
                    for(int i=0; i< companylist.Count;i++)
                    {
                        // Falls back to the plain ESAOpenServiceOrders key when no
                        // company-suffixed key exists.
                        openservicesorders.Url = ConfigurationManager.AppSettings["ESAOpenServiceOrders_" + companylist[i]] ?? ConfigurationManager.AppSettings["ESAOpenServiceOrders"];
                        activation.company = Convert.ToInt32(companylist[i]);


                        // A new entry is built per pass, so no field from the previous company's
                        // request remains.
                        datatypeopenserviceorders[0] = new GetOpenServiceOrdersRequestTypeESAOpenServiceOrders();
                        datatypeopenserviceorders[0].UnitNumber = unitnumber;
                        datatypeopenserviceorders[0].pageStart = pagestart;
                        datatypeopenserviceorders[0].rowCount = rowcount;
                        datatypeopenserviceorders[0].sortBy = sortby;
                        datatypeopenserviceorders[0].sortDirection = sortdirection;
                        datatypeopenserviceorders[0].bpname = customercode;
                        datatypeopenserviceorders[0].orderNo = ordernumber;
                        datatypeopenserviceorders[0].orderDate = orderdate;
                        datatypeopenserviceorders[0].status = status;
                        

                        datatype.ControlArea = controlarea;
                        datatype.DataArea = datatypeopenserviceorders;

                        var reply = openservicesorders.GetOpenServiceOrders(datatype);
                        // Example: company 10 answers with 4 orders and totalRecords 4, and
                        // company 20 with 6 orders and totalRecords 6. The kept reply gets both
                        // order lists joined and totalRecords 10. A reply with a null or empty
                        // data area adds nothing.
                        if (retopenserviceordersresponse == null || retopenserviceordersresponse.DataArea == null || retopenserviceordersresponse.DataArea.Length == 0)
                            retopenserviceordersresponse = reply;
                        else if (reply.DataArea != null && reply.DataArea.Length > 0)
                        {
                            retopenserviceordersresponse.DataArea[0].ServiceOrder = ReplyRows.Join(retopenserviceordersresponse.DataArea[0].ServiceOrder, reply.DataArea[0].ServiceOrder);
                            // totalRecords is summed so that the count stays consistent with the
                            // joined order lists across companies.
                            retopenserviceordersresponse.DataArea[0].totalRecords += reply.DataArea[0].totalRecords;
                        }
                    }

                }

            }
            catch (Exception Err)
            {
                TraceUtils.TraceError(Err.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentWorkOrders_EquipmentZensaTra");

            return retopenserviceordersresponse;
        }
        
        /// <summary>
        /// Makes no CompanyList check, so any first company is used. An empty list throws
        /// ArgumentOutOfRangeException at the first settings read, inside the try. The loop sends
        /// the same unit number to the first company's endpoint on each pass and returns the last
        /// reply.
        /// </summary>
        public GetEquipConfigDetailsResponseType GetEquipmentConfigurationDetails(string unitnumber,List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentConfigurationDetails_EquipmentZensaTra");

            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine
                                        + "companylist:" + string.Join(",", companylist));

            GetEquipConfigDetailsResponseType retequipconfigdetailsresponse = null;

            try
            {
                    // A fresh proxy per call, so nothing carries over between calls.
                    ESAEquipConfigDetailsService equipconfigdetailsservice = new ESAEquipConfigDetailsService();

                    // Use the company-specific web adapter url if configured; otherwise use the default web adapter url
                    string url = "";

                    if (ConfigurationManager.AppSettings["ESAEquipConfigDetails_" + companylist[0]] != null)
                    { url = ConfigurationManager.AppSettings["ESAEquipConfigDetails_" + companylist[0]].ToString(); }
                    else { url = ConfigurationManager.AppSettings["ESAEquipConfigDetails"].ToString(); };
                    
                    equipconfigdetailsservice.Url = url;
                    EquipConfigDetails.ActivationType activation = new EquipConfigDetails.ActivationType();
                    // A non-numeric first company throws FormatException, which the catch traces
                    // and rethrows.
                    activation.company = Convert.ToInt32(companylist[0]);
                    activation.companySpecified = true;
                    equipconfigdetailsservice.Activation = activation;


                    GetEquipConfigDetailsRequestTypeControlArea controlarea = 
                        new GetEquipConfigDetailsRequestTypeControlArea();
                    GetEquipConfigDetailsRequestTypeESAEquipConfigDetails[] datatypeequipconfigdetails = 
                        new GetEquipConfigDetailsRequestTypeESAEquipConfigDetails[1];

                    GetEquipConfigDetailsRequestType datatype = new GetEquipConfigDetailsRequestType();

                    controlarea.processingScope = EquipConfigDetails.processingScope.request;

                        for(int i=0; i< companylist.Count;i++)
                        {

                            
                            // The entry is rebuilt each pass with the same unit number; nothing in
                            // it depends on i.
                            datatypeequipconfigdetails[0] = 
                                new GetEquipConfigDetailsRequestTypeESAEquipConfigDetails();
                            datatypeequipconfigdetails[0].unitNumber = unitnumber;

                            datatype.ControlArea = controlarea;
                            datatype.DataArea = datatypeequipconfigdetails;

                            // Each reply overwrites the previous one, so only the last pass's
                            // reply is returned.
                            retequipconfigdetailsresponse = equipconfigdetailsservice.GetEquipConfigDetails(datatype);
                        }

            }
            catch (Exception Err)
            {
                TraceUtils.TraceError(Err.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentConfigurationDetails_EquipmentZensaTra");

            return retequipconfigdetailsresponse;
        }


        /// <summary>
        /// Returns null when the first company fails the CompanyList check. Otherwise it sends
        /// exactly one request and returns the reply, unless the reply lists error messages, in
        /// which case it throws.
        /// </summary>
        public retrieveTextResponseType GetEquipment5CServiceText(string ordernumber, string segmentnumber, long servtext, string language,List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentServiceText_EquipmentZensaTra");

            TraceUtils.TraceInformation("Parameters - ordernumber:" + ordernumber + Environment.NewLine
                                        + "segmentnumber:" + segmentnumber + Environment.NewLine
                                        + "servtext:" + servtext + Environment.NewLine
                                        + "language:" + language + Environment.NewLine
                                        + "companylist:" + string.Join(",", companylist));

            // Collects the text of every Error-type message in the reply. A non-empty value after
            // the scan means the lookup failed.
            string exceptionmessage = "";
            retrieveTextResponseType ret5ctextresponse = null;

            try
            {
                if (ConfigurationManager.AppSettings["CompanyList"].ToString().Contains(companylist[0]))
                {

                    GetSetServiceTextService getsetservicetextservice = new GetSetServiceTextService();
                    // Reads only the company-suffixed key, and this proxy gets no Activation
                    // header.
                    getsetservicetextservice.Url = ConfigurationManager.AppSettings["ESAGet5CText_" + companylist[0]].ToString();

                    retrieveTextRequestType servicetextinfo = new retrieveTextRequestType();
                    var controlarea = new retrieveTextRequestTypeControlArea();
                    retrieveTextRequestTypeGetSetServiceText[] datatypeservicetextinfo = new retrieveTextRequestTypeGetSetServiceText[1];
                    controlarea.processingScope = MELNELIN.eSales.ZensaTra.Equip5CText.processingScope.request;

                    
                    // Each pass overwrites the single entry with the same values, so one entry is
                    // sent whatever the company count. The loop always runs at least once, because
                    // an empty list has already thrown at companylist[0].
                    for (int i = 0; i < companylist.Count; i++)
                    {
                        datatypeservicetextinfo[0] = new retrieveTextRequestTypeGetSetServiceText();
                        datatypeservicetextinfo[0].servText = servtext;
                        // servTextSpecified must be true for XmlSerializer to write servText, a
                        // value field, into the request.
                        datatypeservicetextinfo[0].servTextSpecified = true;
                        datatypeservicetextinfo[0].ordNo = ordernumber;
                        datatypeservicetextinfo[0].segNo = segmentnumber;
                        datatypeservicetextinfo[0].language = language;

                    }
                        servicetextinfo.ControlArea = controlarea;
                        servicetextinfo.DataArea = datatypeservicetextinfo;

                        // Sent once, after the loop, to the first company's url.
                        ret5ctextresponse = getsetservicetextservice.retrieveText(servicetextinfo);

                        // Example: messages Error "A", Warning "W" and Error "B" give "A" newline
                        // "B" newline, and an exception is thrown. With only warnings or
                        // information messages, the reply is returned unchanged.
                        if (ret5ctextresponse.InformationArea != null && ret5ctextresponse.InformationArea.Length != 0)
                        {

                            foreach (MELNELIN.eSales.ZensaTra.Equip5CText.InformationMessage item in ret5ctextresponse.InformationArea)
                            {
                                if (item.messageType == MELNELIN.eSales.ZensaTra.Equip5CText.MessageMessageType.Error)
                                    exceptionmessage += item.messageText + Environment.NewLine;
                            }

                            if (!exceptionmessage.Equals(string.Empty))
                            {
                                Exception ex = new Exception(exceptionmessage);
                                // Source is set to a fixed label. The throw happens inside the
                                // try, so the catch below traces its message and rethrows the same
                                // exception.
                                ex.Source = "eXtend";
                                throw ex;
                            }
                                
                        }

                }
            }
            catch (Exception Err)
            {
                // The exit trace is skipped whenever an exception leaves the method.
                TraceUtils.TraceError(Err.Message);
                throw;
            }

            TraceUtils.TraceMethodExit("GetEquipmentServiceText_EquipmentZensaTra");

            return ret5ctextresponse;
        }

    }
}
