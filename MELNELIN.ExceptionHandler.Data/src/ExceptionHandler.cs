/*
 * Writes exception details to the RALVEVOHomeWarranty database and reads them back a page at a
 * time, using named SQL commands and parameter dictionaries passed to a DataManager. Both methods
 * share one lazily created DataManager and rebuild the instance's parameter dictionaries on every
 * call. Any failure is rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MELNELIN.eSales.Data.Entities;

namespace MELNELIN.ExceptionHandler.Data
{
    public class ExceptionHandler
    {

        #region Private Variables

        /// <summary>
        /// Created on the first call to either method and then reused for the life of this
        /// instance.
        /// </summary>
        private DataManager DataManager = null;
        private Dictionary<string, object> inparameters = null;
        private Dictionary<string, object> outparameters = null;

        #endregion

        #region Public Methods
        public DataSet GetAllException(string pagenumber, string pagesize, string whereclause, string orderby)      
        {
            DataSet dsResult = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string sSQL = ExtendDBProperties.GET_ALL_EXCEPTIONS;

                // A fresh dictionary on each call keeps an earlier call's parameters out; the
                // field holds only the latest call's values.
                inparameters = new Dictionary<string, object>();

                // Paging, filter and sort values go through as raw strings, with no parsing or
                // checking here; the named query decides how they are applied.
                inparameters.Add(@ExtendDBParameters.PAGE_NUMBER, pagenumber);
                inparameters.Add(@ExtendDBParameters.PAGE_SIZE, pagesize);
                inparameters.Add(@ExtendDBParameters.WHERE_CLAUSE, whereclause);
                inparameters.Add(@ExtendDBParameters.ORDER_BY, orderby);
                
                dsResult = DataManager.GetData(sSQL, inparameters, DataBaseType.RALVEVOHomeWarranty);

            }
            catch (Exception exp)
            {
                throw exp;
            }
            return dsResult;
        }

        public string SaveException(string errorid, string referrer, string referrerformdata, string querystringdata, string src,
                                    string msg, string stacktrace,string targetsite, string msgtype, string exceptiontype,
                                    string applicationlayer, string createdby, string createdon)
        {
            string output = "No Result";
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();

                string sSQL = ExtendDBProperties.SAVE_EXCEPTION;

                inparameters = new Dictionary<string, object>();
                outparameters = new Dictionary<string, object>();

                // errorid is put in the output parameters rather than the inputs, so the query can
                // write the error ID back through it.
                outparameters.Add("@ErrorID",errorid);

                inparameters.Add("@Message",msg);
                inparameters.Add("@CreationTime", createdon);
                inparameters.Add("@Referrer", referrer);
                inparameters.Add("@ReferrerFormData", referrerformdata);
                inparameters.Add("@QueryString", querystringdata);
                inparameters.Add("@Source", src);
                inparameters.Add("@StackTrace", stacktrace);
                inparameters.Add("@TargetSite", targetsite);
                inparameters.Add("@MsgType", msgtype);
                inparameters.Add("@ExceptionType", exceptiontype);
                inparameters.Add("@ApplicationLayer", applicationlayer);
                // Every record saved through this method is tagged with the fixed application name
                // eSales, whatever the caller passes.
                inparameters.Add("@ApplicationName", "eSales");
                inparameters.Add("@CreatedBy", createdby);
                
                // The value returned by SetData is converted to text and returned to the caller.
                output = DataManager.SetData(sSQL, inparameters, outparameters, DataBaseType.RALVEVOHomeWarranty).ToString();

            }
            catch (Exception exp)
            {
                throw exp;
            }
            return output;
        }
        #endregion
    }
}
