/*
 * Fetches equipment transaction details for one unit from the CYRANIA service through a SOAP proxy
 * whose endpoint the caller supplies, with optional per-user trace logging around the call. The
 * constructor creates the proxy once per instance. Each call then overwrites the proxy's Url and
 * company Activation header before sending, so those values stay on the proxy until the next call.
 * Failures are logged with the call's parameters and then rethrown.
 */
using System;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using System.Configuration;
using System.Reflection;


namespace MELNELIN.eInspection.ZensaTra
{
    /// <summary>
    /// This class contains CYRANIA GetEquipmentTransactionDetails service methods.
    /// </summary>
    public class EquipmentTransaction
    {
        private static string className = "EquipmentTransaction";
        private INSPEquipmentTransaction.INSPEquipmentTransactionService equipmenttransactionservice;

        public EquipmentTransaction()
        {
            equipmenttransactionservice = new INSPEquipmentTransaction.INSPEquipmentTransactionService();
        }

        public INSPEquipmentTransaction.getEquipmentTransactionDetailsResponseType GetEquipmentTransaction(string unitno, string company, string bdeurl, string userid)
        {
            INSPEquipmentTransaction.getEquipmentTransactionDetailsResponseType response = null;
            // The log label is the class name and the reflected method name joined with no
            // separator, for example "EquipmentTransactionGetEquipmentTransaction".
            string Method = className + MethodBase.GetCurrentMethod().Name;
            string logString = string.Empty;
            string paramString = string.Empty;
            try
            {
                // Entries are written only when the global switch is on and the trace check for
                // this user passes; the same flag gates both the start entry and the end entry.
                bool enableLog = LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid);
                if (enableLog)
                {
                    logString = "Parameters - unitno:" + unitno + Environment.NewLine +
                           "userid:" + userid + Environment.NewLine + "bdeurl:" + bdeurl + Environment.NewLine +
                           "company:" + company + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_START, logString, "", "", "");
                }

                //****CYRANIA GetEquipmentTransaction Call****//
                equipmenttransactionservice.Url = bdeurl;
                // The company is sent twice: as an integer in the Activation SOAP header and as
                // the raw string in the request body. A non-numeric company such as "A1" makes
                // Convert.ToInt32 throw FormatException, which the catch logs and rethrows; a null
                // company converts to 0.
                INSPEquipmentTransaction.ActivationType act = new INSPEquipmentTransaction.ActivationType();
                act.company = Convert.ToInt32(company);
                act.companySpecified = true;
                equipmenttransactionservice.Activation = act;
                INSPEquipmentTransaction.getEquipmentTransactionDetailsRequestType requestdocument = new INSPEquipmentTransaction.getEquipmentTransactionDetailsRequestType();
                INSPEquipmentTransaction.getEquipmentTransactionDetailsRequestTypeControlArea cntrlarea = new INSPEquipmentTransaction.getEquipmentTransactionDetailsRequestTypeControlArea();
                cntrlarea.processingScope = INSPEquipmentTransaction.processingScope.request;
                requestdocument.ControlArea = cntrlarea;
                //Setting Request Parameters.
                INSPEquipmentTransaction.getEquipmentTransactionDetailsRequestTypeINSPEquipmentTransaction[] reqData = new INSPEquipmentTransaction.getEquipmentTransactionDetailsRequestTypeINSPEquipmentTransaction[1];
                reqData[0] = new INSPEquipmentTransaction.getEquipmentTransactionDetailsRequestTypeINSPEquipmentTransaction();
                reqData[0].Company = company;
                reqData[0].EquipmentNumber = unitno;
                requestdocument.DataArea = reqData;
                // The response is returned as received, with no fields checked here.
                response = equipmenttransactionservice.getEquipmentTransactionDetails(requestdocument);

                if (enableLog)
                {
                    LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_END, "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // When tracing was off, the parameter text was never built, so it is built here
                // and the exception entry always carries the inputs.
                if (logString == string.Empty)
                {
                    logString = "Parameters - unitno:" + unitno + Environment.NewLine +
                   "userid:" + userid + Environment.NewLine + "bdeurl:" + bdeurl + Environment.NewLine +
                   "company:" + company + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, Method, LoggingConstants.MSG_METHOD_EXCEPTION, logString, "", ex.Message, ex.StackTrace);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }

            return response;
        }

    }
}
