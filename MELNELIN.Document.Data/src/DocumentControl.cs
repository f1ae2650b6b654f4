#region Using Directives
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Data.Entities;
using MELNELIN.eSales.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
#endregion

namespace MELNELIN.Document.Data
{
    /// <summary>
    /// Data access for uploaded pictures (the local database's uploaded-image records) and for the
    /// picture files kept in folders. The DataManager is created on first use and reused.
    /// </summary>
    public class DocumentControl
    {
        private DataManager DataManager = null;
        private Dictionary<string, object> parameters = null;

        #region GetDocumentFilePaths
        /// <summary>
        /// Returns the full paths of the files in a folder, or null when the folder does not exist.
        /// </summary>
        public List<string> GetDocumentFilePaths(string path)
        {
            TraceUtils.TraceMethodEntry("GetDocumentFilePaths_DocumentData");
            TraceUtils.TraceInformation("Parameters - path:" + path);
            List<string> filepaths = null;
            try
            {
                if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                    filepaths = Directory.GetFiles(path).OrderBy(f => f).ToList();
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetDocumentFilePaths_DocumentData");
            return filepaths;
        }
        #endregion

        #region GetDocumentFilePath
        /// <summary>
        /// Returns the path when the file exists, otherwise an empty string.
        /// </summary>
        public string GetDocumentFilePath(string path)
        {
            TraceUtils.TraceMethodEntry("GetDocumentFilePath_DocumentData");
            TraceUtils.TraceInformation("Parameters - path:" + path);
            string filepath = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    filepath = path;
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetDocumentFilePath_DocumentData");
            return filepath;
        }
        #endregion

        #region SaveImageDetils
        /// <summary>
        /// Saves an uploaded picture's record: Id 0 adds one, an existing Id marks that one deleted.
        /// Returns the number of rows the procedure changed.
        /// </summary>
        public string SaveImageDetils(UploadedImages image)
        {
            TraceUtils.TraceMethodEntry("SaveImageDetils_DocumentData");
            TraceUtils.TraceInformation("Parameters - Id:" + image.Id + Environment.NewLine + "UserId:" + image.UserId + Environment.NewLine + "Screen:" + image.Screen + Environment.NewLine + "SearchString:" + image.SearchString + Environment.NewLine + "PictureName:" + image.PictureName);
            string result = string.Empty;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                string sQuery = ExtendDBProperties.SAVE_UPLOADED_IMAGES_DATA;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.ID, image.Id);
                parameters.Add(ExtendDBParameters.USER_ID, image.UserId);
                parameters.Add(ExtendDBParameters.SCREEN, image.Screen);
                parameters.Add(ExtendDBParameters.SEARCH_STRING, image.SearchString);
                parameters.Add(ExtendDBParameters.COMPANY_LIST, image.CompanyList);
                parameters.Add(ExtendDBParameters.PICTURE_NAME, image.PictureName);
                parameters.Add(ExtendDBParameters.TIME_ZONE, image.TimeZone);
                parameters.Add(ExtendDBParameters.PID, image.Pid);
                result = DataManager.SetData(sQuery, parameters, DataBaseType.LOCAL).ToString();
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SaveImageDetils_DocumentData");
            return result;
        }
        #endregion

        #region GetImages
        /// <summary>
        /// Returns one page of uploaded-picture records that match the where clause, in the given
        /// order; page index and size "0" return every row.
        /// </summary>
        public DataSet GetImages(int pageindex, int pagesize, string whereclause, string orderby)
        {
            TraceUtils.TraceMethodEntry("GetImages_DocumentData");
            TraceUtils.TraceInformation("Parameters - pageindex:" + pageindex + Environment.NewLine + "pagesize:" + pagesize + Environment.NewLine + "whereclause:" + whereclause + Environment.NewLine + "orderby:" + orderby);
            DataSet images = null;
            try
            {
                if (DataManager == null)
                    DataManager = new DataManager();
                string sQuery = ExtendDBProperties.GET_UPLOADED_IMAGES_DATA;
                parameters = new Dictionary<string, object>();
                parameters.Add(ExtendDBParameters.PAGE_NUMBER, pageindex);
                parameters.Add(ExtendDBParameters.PAGE_SIZE, pagesize);
                parameters.Add(ExtendDBParameters.WHERE_CLAUSE, whereclause);
                parameters.Add(ExtendDBParameters.ORDER_BY, orderby);
                images = DataManager.GetData(sQuery, parameters, DataBaseType.LOCAL);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetImages_DocumentData");
            return images;
        }
        #endregion
    }
}
