using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Collections.Generic;
using System.Reflection;
using MELNELIN.eInspection.Utilities;
using MELNELIN.eInspection.Entities;
using MELNELIN.Picture.Business;
using MELNELIN.Template.Business;
using MELNELIN.Equipment.Business;
using MELNELIN.Inspection.Business;
using MELNELIN.User.Business;
using MELNELIN.Email.Business;
using System.Net.Mail;
using MELNELIN.Exception.Business;
using System.Threading;
using System.Security.Cryptography;
using MELNELIN.Application.Business;
using MELNELIN.Document.Business;


namespace MELNELIN.eInspection.Services
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class eVideoService : IVideoService
    {
        private static string className = "eVideoService";

        #region Video

        /// <summary>
        /// API to Save Videos
        /// </summary>
        /// <param name="accesstoken"></param>
        /// <param name="userid"></param>
        /// <param name="responselinesid"></param>
        /// <param name="unitnumber"></param>
        /// <param name="serialno"></param>
        /// <param name="companylist"></param>
        /// <param name="picturedata"></param>
        /// <param name="formmasterid"></param>
        /// <param name="createdby"></param>
        /// <param name="modifiedby"></param>
        /// <param name="photoid"></param>
        /// <param name="photoname"></param>
        /// <param name="photocaption"></param>
        /// <param name="fieldid"></param>
        /// <param name="dealercode"></param>
        /// <param name="islastchunk"></param>
        /// <param name="isfirstchunk"></param>
        /// <param name="chunknum"></param>
        /// <param name="photoindex"></param>
        /// <returns></returns>
        public Dictionary<string, string> SaveVideos(string accesstoken, string userid, string responselinesid, string unitnumber, string serialno, List<string> companylist, string picturedata, string formmasterid, string createdby, string modifiedby, string photoid, string photoname, string photocaption, string fieldid, string dealercode, bool islastchunk, bool isfirstchunk, int chunknum, string photoindex)
        {
            Dictionary<string, string> videoIDStatus = new Dictionary<string, string>();
            string METHOD_NAME = className + MethodBase.GetCurrentMethod().Name;
            string param = string.Empty;
            try
            {
                Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "Start Method: SaveVideos, Layer: SERVICE : responselinesid:" + responselinesid + " Thread:" + (Thread.CurrentThread.ManagedThreadId.ToString() + " Time: " + DateTime.Now.ToString()) + "\n\n", 1);

                bool trace = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
                if (trace)
                {
                    param = "Parameters - accesstoken:****" + Environment.NewLine
                        + "userid:" + userid + Environment.NewLine
                        + "responselinesid:" + responselinesid + Environment.NewLine
                        + "unitnumber:" + unitnumber + Environment.NewLine
                        + "serialno:" + serialno + Environment.NewLine
                        + "picturedata:" + picturedata + Environment.NewLine
                        + "formmasterid:" + formmasterid + Environment.NewLine
                        + "createdby:" + createdby + Environment.NewLine
                        + "modifiedby:" + modifiedby + Environment.NewLine
                        + "photoid:" + photoid + Environment.NewLine
                        + "photoname:" + photoname + Environment.NewLine
                        + "photocaption:" + photocaption + Environment.NewLine
                        + "fieldid:" + fieldid + Environment.NewLine
                        + "dealercode:" + dealercode + Environment.NewLine
                        + "islastchunk:" + islastchunk.ToString() + Environment.NewLine
                        + "isfirstchunk:" + isfirstchunk.ToString() + Environment.NewLine
                        + "chunknum:" + chunknum + Environment.NewLine
                        + "photoindex:" + photoindex + Environment.NewLine

                        + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                    LogUtility.AddLogDetails(userid, METHOD_NAME, LoggingConstants.MSG_METHOD_START, param, string.Empty, string.Empty, string.Empty);
                }

                videoIDStatus = new PictureManager().SaveVideos(responselinesid, unitnumber, serialno, companylist, picturedata, formmasterid, createdby, modifiedby, photoid, photoname, photocaption, fieldid, dealercode, islastchunk, isfirstchunk, chunknum, photoindex, userid);

                if (trace)
                {
                    LogUtility.AddLogDetails(userid, METHOD_NAME, LoggingConstants.MSG_METHOD_END, string.Empty, string.Empty, string.Empty, string.Empty);
                }

                Loggers.WritePerformanceLogFile(MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE, "End Method: SaveVideos, Layer: SERVICE : ", 0);

            }
            catch (System.Exception ex)
            {
                if (param == string.Empty)
                {
                    param = "Parameters - accesstoken:****" + Environment.NewLine
                       + "userid:" + userid + Environment.NewLine
                       + "responselinesid:" + responselinesid + Environment.NewLine
                       + "unitnumber:" + unitnumber + Environment.NewLine
                       + "serialno:" + serialno + Environment.NewLine
                       + "picturedata:" + picturedata + Environment.NewLine
                       + "formmasterid:" + formmasterid + Environment.NewLine
                       + "createdby:" + createdby + Environment.NewLine
                       + "modifiedby:" + modifiedby + Environment.NewLine
                       + "photoid:" + photoid + Environment.NewLine
                       + "photoname:" + photoname + Environment.NewLine
                       + "photocaption:" + photocaption + Environment.NewLine
                       + "fieldid:" + fieldid + Environment.NewLine
                       + "dealercode:" + dealercode + Environment.NewLine
                       + "islastchunk:" + islastchunk.ToString() + Environment.NewLine
                       + "isfirstchunk:" + isfirstchunk.ToString() + Environment.NewLine
                       + "chunknum:" + chunknum + Environment.NewLine
                       + "photoindex:" + photoindex + Environment.NewLine
                       + "companylist:" + companylist[0].ToString() + Environment.NewLine;
                }
                LogUtility.AddLogDetails(userid, METHOD_NAME, LoggingConstants.MSG_METHOD_EXCEPTION, param, string.Empty, ex.Message, ex.StackTrace);
                throw new WebFaultException<ExceptionInfo>(new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), Convert.ToString(OperationContext.Current.RequestContext.RequestMessage), null, "Service", null, Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]), string.Empty, null), HttpStatusCode.InternalServerError);
            }
            return videoIDStatus;
        }

        #endregion
    }

    // eVideoServiceccc repeats eVideoService without trace logging: eVideoService is the one built and served.
#if VIDEO_SERVICE_COPY
    public class eVideoServiceccc : IVideoService
    {
        /// <summary>
        /// API to Save Videos without trace logging
        /// </summary>
        public Dictionary<string, string> SaveVideos(string accesstoken, string userid, string responselinesid, string unitnumber, string serialno, List<string> companylist, string picturedata, string formmasterid, string createdby, string modifiedby, string photoid, string photoname, string photocaption, string fieldid, string dealercode, bool islastchunk, bool isfirstchunk, int chunknum, string photoindex)
        {
            Dictionary<string, string> videoIDStatus = new Dictionary<string, string>();
            try
            {
                string perfLogPath = MELNELIN.eInspection.Entities.Constants.PERFORMANCE_CHECKPATH + "\\" + MELNELIN.eInspection.Entities.Constants.PICTURE_FILE;
                Loggers.WritePerformanceLogFile(perfLogPath, "Start Method: SaveVideos, Layer: SERVICE : responselinesid:" + responselinesid + " Thread:" + Thread.CurrentThread.ManagedThreadId.ToString() + " Time: " + DateTime.Now.ToString() + "\n\n", 1);

                PictureManager pictureManager = new PictureManager();
                videoIDStatus = pictureManager.SaveVideos(responselinesid, unitnumber, serialno, companylist, picturedata, formmasterid, createdby, modifiedby, photoid, photoname, photocaption, fieldid, dealercode, islastchunk, isfirstchunk, chunknum, photoindex, userid);

                Loggers.WritePerformanceLogFile(perfLogPath, "End Method: SaveVideos, Layer: SERVICE : ", 0);
            }
            catch (System.Exception ex)
            {
                string requestMessage = Convert.ToString(OperationContext.Current.RequestContext.RequestMessage);
                string userAgent = Convert.ToString(WebOperationContext.Current.IncomingRequest.Headers["User-Agent"]);
                ExceptionInfo errorDetails = new ExceptionManager().AddErrorDetails(ex.Message, ex.StackTrace, ex.Source, ex.TargetSite.ToString(), userid, ex.GetType().ToString(), requestMessage, null, "Service", null, userAgent, string.Empty, null);
                throw new WebFaultException<ExceptionInfo>(errorDetails, HttpStatusCode.InternalServerError);
            }
            return videoIDStatus;
        }
    }
#endif
}
