/*
 * Creates a service order in the eXtend service for an inspection response line and records the
 * resulting order number against that line. The caller supplies the endpoint and company, and the
 * numeric ids arrive as strings that are converted before sending. A returned order number is
 * saved through the Inspection data class, and error-type information messages are then attached
 * to the result. Without an order number, the segment and validation errors are gathered into one
 * exception and thrown. All failures are logged with their parameters, and a connection failure is
 * replaced by a generic message.
 */
using System;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using System.Reflection;


namespace MELNELIN.eInspection.ZensaTra
{
    /// <summary>
    /// This class contains CYRANIA Create Service Order methods
    /// </summary>
    public class ServiceOrder
    {
        private static string className = "ServiceOrder";
        private eXtendServiceOrder.ServiceOrderDetailService serviceorderservice;

        public ServiceOrder()
        {
            serviceorderservice = new eXtendServiceOrder.ServiceOrderDetailService();
        }

        /// <summary>
        /// Returns details holding the created order number and any error-level messages from the
        /// service. The method throws instead of returning an empty result.
        /// </summary>
        public ServiceOrderDetails CreateServiceOrder(string responselinesid, string unitno, string serialno, string modelcode, string servicecenter, string chargeablejobcodeid, string nonchargeablejobcodeid, string bdeurl, string company, string userid)
        {

            // Result object; it is filled only after a successful create.
            ServiceOrderDetails serviceorderno = new ServiceOrderDetails();
            string responseexception = string.Empty;
            string creationErrors = string.Empty;
            string Method = className + MethodBase.GetCurrentMethod().Name;
            string logString = string.Empty;
            string paramString = string.Empty;
            try
            {
                // Trace entries need both the global switch and the per-user check; the parameter
                // text goes into paramString, which the catch reuses.
                bool enableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableLog)
                {
                    paramString = "Parameters - responselinesid:" + responselinesid + Environment.NewLine + "userid:" + userid + Environment.NewLine
                                + "chargeablejobcodeid:" + chargeablejobcodeid + Environment.NewLine + "nonchargeablejobcodeid:" + nonchargeablejobcodeid
                                + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "serialno:" + serialno + Environment.NewLine
                                + "servicecenter:" + servicecenter + Environment.NewLine + "modelcode:" + modelcode + Environment.NewLine
                                + "bdeurl:" + bdeurl + Environment.NewLine + "company:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_START, paramString, "", "", "");
                }

                // The endpoint comes from the caller here, not from app settings.
                serviceorderservice.Url = bdeurl;

                eXtendServiceOrder.CreateServiceOrderRequestType serviceorderobj = new eXtendServiceOrder.CreateServiceOrderRequestType();
                eXtendServiceOrder.ActivationType activation = new eXtendServiceOrder.ActivationType();
                activation.company = Convert.ToInt32(company);
                activation.companySpecified = true;
                serviceorderservice.Activation = activation;
                eXtendServiceOrder.CreateServiceOrderRequestTypeControlArea controlarea = new eXtendServiceOrder.CreateServiceOrderRequestTypeControlArea();
                controlarea.processingScope = eXtendServiceOrder.processingScope.request;
                serviceorderobj.ControlArea = controlarea;
                eXtendServiceOrder.CreateServiceOrderRequestTypeServiceOrderDetail[] dataservice = new eXtendServiceOrder.CreateServiceOrderRequestTypeServiceOrderDetail[1];
                dataservice[0] = new eXtendServiceOrder.CreateServiceOrderRequestTypeServiceOrderDetail();
                dataservice[0].UnitNo = unitno;
                dataservice[0].ServiceCenter = servicecenter;
                // The job code ids and responselinesid must parse as unsigned integers: "-1"
                // throws OverflowException and "abc" throws FormatException, and both are logged
                // and rethrown by the catch.
                dataservice[0].NonChargeableSegmentJobCodeUID = Convert.ToUInt32(nonchargeablejobcodeid);
                dataservice[0].NonChargeableSegmentJobCodeUIDSpecified = true;
                dataservice[0].ChargeableSegmentJobCodeUID = Convert.ToUInt32(chargeablejobcodeid);
                dataservice[0].ChargeableSegmentJobCodeUIDSpecified = true;
                // The inspection number is the response line id, for example "4521" sent as 4521,
                // linking the order back to the inspection line.
                dataservice[0].InspectionNumber = Convert.ToUInt32(responselinesid);
                dataservice[0].InspectionNumberSpecified = true;
                // The fixed origin tag marks orders created through this path.
                dataservice[0].OrderOrigin = "eInspection";
                serviceorderobj.DataArea = dataservice;

                eXtendServiceOrder.CreateServiceOrderResponseType createserviceorderresponse = new eXtendServiceOrder.CreateServiceOrderResponseType();
                // The result is read from the first element of DataArea only; further elements are
                // not examined.
                createserviceorderresponse = serviceorderservice.CreateServiceOrder(serviceorderobj);
                eXtendServiceOrder.CreateServiceOrderResponseTypeServiceOrderDetail[] createserviceorderrespdata = new eXtendServiceOrder.CreateServiceOrderResponseTypeServiceOrderDetail[createserviceorderresponse.DataArea.Length];
                createserviceorderrespdata = createserviceorderresponse.DataArea;
                if (createserviceorderrespdata.Length > 0)
                {
                    serviceorderno.ServiceOrderNumber = createserviceorderrespdata[0].OrderNumber;
                }
                // A non-empty order number counts as success and is persisted before the
                // information messages are examined.
                if (serviceorderno.ServiceOrderNumber != null && serviceorderno.ServiceOrderNumber != "")
                {
                    MELNELIN.Inspection.Data.Inspection objofInspection = null;
                    if (objofInspection == null)
                    {
                        objofInspection = new MELNELIN.Inspection.Data.Inspection();
                    }
                    // Stores the new order number against the response line for the given user.
                    objofInspection.SaveServiceOrder(responselinesid, serviceorderno.ServiceOrderNumber, userid);
                }
                else
                {
                    // Each non-empty error field is appended on its own new line, so two errors
                    // give a message that starts with a line break and holds two labelled lines.
                    if (createserviceorderrespdata.Length > 0)
                    {
                        if (createserviceorderrespdata[0].ChargeableSegmentCreationErrors != null && createserviceorderrespdata[0].ChargeableSegmentCreationErrors != "")
                        {
                            creationErrors = creationErrors + System.Environment.NewLine + "Chargeable Segment Creation error: " + createserviceorderrespdata[0].ChargeableSegmentCreationErrors;
                        }
                        if (createserviceorderrespdata[0].NonChargeableSegmentCreationErrors != null && createserviceorderrespdata[0].NonChargeableSegmentCreationErrors != "")
                        {
                            creationErrors = creationErrors + System.Environment.NewLine + "NonChargeable Segment Creation error: " + createserviceorderrespdata[0].NonChargeableSegmentCreationErrors;
                        }
                        if (createserviceorderrespdata[0].OrderCreationErrors != null && createserviceorderrespdata[0].OrderCreationErrors != "")
                        {
                            creationErrors = creationErrors + System.Environment.NewLine + "Chargeable Segment Creation error: " + createserviceorderrespdata[0].OrderCreationErrors;
                        }
                        if (createserviceorderrespdata[0].ValidationMessages != null && createserviceorderrespdata[0].ValidationMessages != "")
                        {
                            creationErrors = creationErrors + System.Environment.NewLine + "Chargeable Segment Creation error: " + createserviceorderrespdata[0].ValidationMessages;
                        }
                    }
                    // If the service returned no order and no error text, a generic
                    // technical-error message is used so the exception is never empty.
                    if (creationErrors == string.Empty)
                    {
                        creationErrors = " A technical error occurred.Unable to create a Service Order.Please contact your System Administrator.";
                    }
                    // This exception is caught by the method's own catch, logged, and rethrown
                    // unchanged because its message differs from the connection message.
                    Exception ex1 = new Exception(creationErrors);
                    ex1.Source = "eXtend";
                    throw ex1;
                }

                // Information messages are read only when an order number was obtained, because
                // the other path has already thrown.
                if (createserviceorderresponse.InformationArea != null)
                {
                    if (createserviceorderresponse.InformationArea.Length > 0)
                    {
                        foreach (eXtendServiceOrder.InformationMessage info in createserviceorderresponse.InformationArea)
                        {
                            // Only Error-type messages are collected; each is followed by a line
                            // break.
                            if (info.messageType == eXtendServiceOrder.messageType.Error)
                            {
                                responseexception = responseexception + info.messageText + System.Environment.NewLine;
                            }
                        }
                        // When no error message was found, the details carry only the order
                        // number.
                        if (!responseexception.Equals(string.Empty))
                        {
                            if (serviceorderno.ServiceOrderNumber != null && serviceorderno.ServiceOrderNumber != "")
                            {
                                // With an order already created and saved, service errors become
                                // an attached message rather than a failure.
                                serviceorderno.ServiceorderMessage = responseexception;
                            }
                            else
                            {
                                Exception ex1 = new Exception(responseexception);
                                ex1.Source = "eXtend";
                                throw ex1;
                            }
                        }
                    }
                }
                if (enableLog)
                {
                    LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Builds the parameter text only if tracing did not, so every exception entry
                // carries all inputs.
                if (paramString == string.Empty)
                {
                    paramString = "Parameters - responselinesid:" + responselinesid + Environment.NewLine + "userid:" + userid + Environment.NewLine
                                + "chargeablejobcodeid:" + chargeablejobcodeid + Environment.NewLine + "nonchargeablejobcodeid:" + nonchargeablejobcodeid
                                + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "serialno:" + serialno + Environment.NewLine
                                + "servicecenter:" + servicecenter + Environment.NewLine + "modelcode:" + modelcode + Environment.NewLine
                                + "bdeurl:" + bdeurl + Environment.NewLine + "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_EXCEPTION, paramString, "", ex.Message, ex.StackTrace);

                // Only an exact match on this message is swapped for the generic technical-error
                // text; any other message is rethrown as is.
                if (ex.Message == "createManagedConnection failed")
                {
                    Exception Ex = new Exception(" A technical error occurred.Unable to create a Service Order.Please contact your System Administrator.");
                    Ex.Source = "eXtend";
                    throw Ex;
                }
                else
                {
                    // A bare throw keeps the original exception and stack trace.
                    throw;
                }
            }
            // Reached only after a create that returned an order number.
            return serviceorderno;
        }

    }
}
