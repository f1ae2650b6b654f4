/*
 * Serves document and image records for screens. It turns stored file paths into HTTP URLs that
 * carry screencode and imgfile query values, and turns such URLs back into paths. It lists and
 * uploads pictures for equipment, product category and product sub-category screens through either
 * an IDM store or a local ImageManager, chosen by the IsIdmEnabled setting. It filters IDM
 * documents linked to a unit by file category, and it streams image files re-encoded as JPEG.
 * Collaborators and scratch path values live in instance fields created on first use, so one
 * instance carries state between calls, and UploadImages calls GetImages both before and after
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Entities;
using System.Linq;
using System.Web.Hosting;
using MELNELIN.Tenant.Data;
using MELNELIN.Document.Data;
using MELNELIN.User.Business;

namespace MELNELIN.Document.Business
{
    public class DocumentManager
    {
        /// <summary>
        /// Data-access object for document and image records, created on first use by whichever
        /// method needs it. UploadImages relies on its own earlier GetImages call having created it
        /// before it calls SaveImageDetils directly.
        /// </summary>
        private DocumentControl DocControl;
        /// <summary>
        /// Holds the last result of GetDocumentFilePaths; the list overload of
        /// FilePathToHttpConvertor rewrites this same list object in place.
        /// </summary>
        private List<string> filepathlist;
        /// <summary>
        /// Source of ApplicationConfig; IsIdmEnabled is read again through GetApplicationConfig at
        /// each decision point instead of being kept.
        /// </summary>
        ApplicationConfigManager appconfigmangr;
        private ImageManager ImgManager;
        private IdmManager IdmManager;
        /// <summary>
        /// Scratch field written by GetDocumentFilePath and by both HttpToFilePathConvertor
        /// overloads, so its value belongs to whichever call wrote it last.
        /// </summary>
        private string filepath = string.Empty;
        /// <summary>
        /// Result field of the string overload of FilePathToHttpConvertor; it keeps its previous
        /// value between calls.
        /// </summary>
        private string httppath = string.Empty;

        /// <summary>
        /// Asks DocumentControl for the file paths under path and turns each one into an HTTP URL
        /// through the list overload of FilePathToHttpConvertor. A null list from DocumentControl
        /// is returned as null. companylist is only logged, but it must be non-null because
        /// string.Join throws on null.
        /// </summary>
        public List<string> GetDocumentFilePaths(string path, string screencode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetDocumentFilePaths_DocumentManager");
            TraceUtils.TraceInformation("Parameters - screencode:" + screencode + Environment.NewLine + "path:" + path + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);

            try
            {
                if (DocControl == null)
                    DocControl = new DocumentControl();

                filepathlist = DocControl.GetDocumentFilePaths(path);
                if (filepathlist != null)
                    filepathlist = FilePathToHttpConvertor(filepathlist, screencode);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                // The error is traced by message only and then rethrown with a bare throw, so the
                // caller still sees the original exception and stack.
                throw;
            }
            TraceUtils.TraceMethodExit("GetDocumentFilePaths_DocumentManager");
            return filepathlist;
        }
        /// <summary>
        /// Single-path counterpart of GetDocumentFilePaths: a null or empty path from
        /// DocumentControl is returned unchanged, so callers get null or empty rather than a URL.
        /// </summary>
        public string GetDocumentFilePath(string path, string screencode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetDocumentFilePath_DocumentManager");
            TraceUtils.TraceInformation("Parameters - path:" + path + Environment.NewLine + "screencode:" + screencode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            try
            {
                if (DocControl == null)
                    DocControl = new DocumentControl();

                filepath = DocControl.GetDocumentFilePath(path);

                if (filepath != null && filepath != "")
                    filepath = FilePathToHttpConvertor(filepath, screencode);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetDocumentFilePath_DocumentManager");
            return filepath;
        }
        /// <summary>
        /// Sends SaveImageDetils an UploadedImages with only Id set, and UploadImages uses this to
        /// retire a replaced local image. Both IsIdmEnabled branches make the same call, so the
        /// returned string is SaveImageDetils' reply either way.
        /// </summary>
        public string DeleteImage(int ImageId)
        {
            TraceUtils.TraceMethodEntry("UploadImagesToIdm_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - ImageId:" + ImageId.ToString() + Environment.NewLine);
            string strresult = "";
            if (appconfigmangr == null)
            {
                appconfigmangr = new ApplicationConfigManager();
            }

            try
            {
                if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled))
                {
                    if (DocControl == null)
                        DocControl = new DocumentControl();

                    strresult = DocControl.SaveImageDetils(new UploadedImages { Id = ImageId });
                }
                else
                {
                    if (DocControl == null)
                        DocControl = new DocumentControl();

                    strresult = DocControl.SaveImageDetils(new UploadedImages { Id = ImageId });

                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("UploadImagesToIdm_EquipmentManager");
            return strresult;
        }

        /// <summary>
        /// Passes the whole record to SaveImageDetils. UploadImages calls this with Id 0 and the
        /// Pid returned by the store to record a new upload.
        /// </summary>
        public string SaveImage(UploadedImages image)
        {
            TraceUtils.TraceMethodEntry("UploadImagesToIdm_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - ID : " + image.Id.ToString() + ",USER_ID : " + image.UserId.ToString() + ",SCREEN : " + image.Screen + ",SEARCH_STRING : " + image.SearchString + ",COMPANY_LIST : " + image.CompanyList + ",PICTURE_NAME : " + image.PictureName + ",TIME_ZONE : " + image.TimeZone);

            string strresult = "";
            if (appconfigmangr == null)
            {
                appconfigmangr = new ApplicationConfigManager();
            }
            try
            {
                if (DocControl == null)
                    DocControl = new DocumentControl();

                strresult = DocControl.SaveImageDetils(image);
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("UploadImagesToIdm_EquipmentManager");
            return strresult;

        }
        /// <summary>
        /// Pages image records for one screen and search string from DocumentControl, then resolves
        /// a display URL for each from IDM or the local ImageManager, depending on IsIdmEnabled. It
        /// returns only records whose URL was found and whose extension is an allowed image type.
        /// pageindex and pagesize are passed straight to DocControl.GetImages.
        /// </summary>
        public List<DocumentInfo> GetImages(int pageindex, int pagesize, List<string> companylist, string screen, string searchstring, string dataLanguageCode, string productCategoryCode, string modelCode, string manufactureCode)
        {
            TraceUtils.TraceMethodEntry("GetImages_DocumentManager");
            TraceUtils.TraceInformation("Parameters - pagenumber:" + pageindex.ToString() + Environment.NewLine + "totalrecords:" + pagesize.ToString() + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<DocumentInfo> ImageList = new List<DocumentInfo>();
            try
            {

                if (IdmManager == null)
                    IdmManager = new IdmManager();

                if (ImgManager == null)
                    ImgManager = new ImageManager();
                if (appconfigmangr == null)
                    appconfigmangr = new ApplicationConfigManager();
                if (DocControl == null)
                    DocControl = new DocumentControl();

                // The filter clause is built by string concatenation, so every value goes through
                // EscapeSqlLiteral. companylist is joined with commas and must equal the stored
                // CompanyList exactly, order included.
                var search = " R.IsDeleted = 0 AND R.Screen = '" + EscapeSqlLiteral(screen) + "' AND R.SearchString = '" + EscapeSqlLiteral(searchstring) + "' AND R.CompanyList = '" + EscapeSqlLiteral(string.Join(",", companylist)) + "'";
                DataSet images = DocControl.GetImages(pageindex, pagesize, search, "");
                List<Dictionary<string, string>> IdmImages = null;
                List<ModelInfo> productsubcategories = null;
                List<ProductCategory> productcategories = null;
                EquipmentInfo Equipment = new EquipmentInfo();
                List<string> fileTypes = new List<string>();
                // Each branch fetches the URLs for the single item named by searchstring. For any
                // other screen all three lookups stay null, so every row later gets an empty URL
                // and is dropped.
                if (screen == "EquipmentDetails")
                {

                    // In IDM mode only UnitNumber is sent, and the reply is a list of dictionaries
                    // keyed by image Pid. In local mode the category, model and manufacturer codes
                    // are added, and the filled EquipmentInfo comes back carrying its ImageURL
                    // list.
                    Equipment.UnitNumber = searchstring;
                    IdmImages = new List<Dictionary<string, string>>();
                    if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled))
                    {
                        IdmImages = IdmManager.GetEquipmentImagesWithPid(Equipment, companylist);
                    }
                    else
                    {
                        Equipment.ProductCategoryCode = productCategoryCode;
                        Equipment.ModelCode = modelCode;
                        Equipment.Manufacturer = manufactureCode;
                        Equipment = ImgManager.GetEquipmentImages(Equipment, companylist, dataLanguageCode);
                    }

                }
                else if (screen == "ProductCategories")
                {
                    productcategories = new List<ProductCategory>();
                    ProductCategory productcategory = new ProductCategory();
                    productcategory.Code = searchstring;
                    productcategories.Add(productcategory);
                    if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled))
                    {
                        productcategories = IdmManager.GetProductCategoryImages(productcategories, companylist, "e360", dataLanguageCode);
                    }
                    else
                    {
                        productcategories = ImgManager.GetProductCategoryImages(productcategories, companylist, dataLanguageCode);
                    }
                }
                else if (screen == "ProductSubCategories")
                {
                    productsubcategories = new List<ModelInfo>();
                    ModelInfo productsubcategory = new ModelInfo();
                    // searchstring is split at its last underscore into code and manufacturer,
                    // e.g. "AB_1_CAT" gives Code "AB_1" and Manufacturer "CAT". A string without
                    // an underscore makes LastIndexOf return -1, and Substring then throws.
                    productsubcategory.Code = searchstring.Substring(0, searchstring.LastIndexOf('_'));
                    productsubcategory.Manufacturer = searchstring.Substring(searchstring.LastIndexOf('_') + 1, searchstring.Length - searchstring.LastIndexOf('_') - 1);
                    productsubcategory.ProductCategoryCode = productCategoryCode;
                    productsubcategories.Add(productsubcategory);
                    if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled))
                    {
                        productsubcategories = IdmManager.GetProductSubCategoriesImages(productsubcategories, companylist, "e360", dataLanguageCode);
                    }
                    else
                    {
                        productsubcategories = ImgManager.GetProductSubCategoryImages(productsubcategories, companylist, dataLanguageCode);
                    }
                }

                fileTypes = new List<string>();
                // Spaces are stripped before splitting, e.g. ".jpg, .png" becomes [".jpg",
                // ".png"]. The picture extension is compared with its dot and in its original
                // case, so entries must be written in that form.
                fileTypes = appconfigmangr.GetApplicationConfig().ReadImageFileTypes.Replace(" ", "").Split(',').ToList();
                if (images != null && images.Tables.Count > 0)
                {
                    for (int i = 0; i < images.Tables[0].Rows.Count; i++)
                    {
                        // Keeps only rows that belong to the active store: with IDM on, rows whose
                        // ImagePid is not "0"; with IDM off, rows whose ImagePid is "0". Switching
                        // the setting therefore hides the other store's records without touching
                        // them.
                        if ((Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled) && images.Tables[0].Rows[i]["ImagePid"].ToString().Trim() != "0") || (!Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled) && images.Tables[0].Rows[i]["ImagePid"].ToString().Trim() == "0"))
                        {
                            DocumentInfo image = new DocumentInfo();
                            image.Id = Convert.ToInt32(images.Tables[0].Rows[i]["Id"].ToString());
                            image.UserId = Convert.ToInt32(images.Tables[0].Rows[i]["UserId"].ToString());
                            image.Screen = images.Tables[0].Rows[i]["Screen"].ToString();
                            image.SearchString = images.Tables[0].Rows[i]["SearchString"].ToString();
                            image.PictureName = images.Tables[0].Rows[i]["PictureName"].ToString();
                            image.CompanyList = images.Tables[0].Rows[i]["CompanyList"].ToString();
                            image.TimeZone = images.Tables[0].Rows[i]["TimeZone"].ToString();
                            image.PId = images.Tables[0].Rows[i]["ImagePid"].ToString();
                            image.UploadedOn = images.Tables[0].Rows[i]["UploadedOn"].ToString();
                            image.DeletedOn = images.Tables[0].Rows[i]["UploadedOn"].ToString() != null ? images.Tables[0].Rows[i]["UploadedOn"].ToString() : "";
                            image.IsDeleted = Convert.ToBoolean(images.Tables[0].Rows[i]["IsDeleted"].ToString());
                            // For an EquipmentDetails row whose Pid is a key in IdmImages, the
                            // single value of the first matching dictionary is used. Otherwise an
                            // equipment row with Pid "0" takes the first ImageURL containing its
                            // PictureName. A sub-category row takes the ImageURL of the model
                            // whose trimmed Code and Manufacturer, joined by "_" with spaces
                            // turned into "_", equal the stored SearchString. A category row takes
                            // the ImageURL of the code equal to the trimmed SearchString, and
                            // anything else gets "".
                            image.DocumentUrl = (screen != "EquipmentDetails" || IdmImages.Where(a => a.Keys.Contains(images.Tables[0].Rows[i]["ImagePid"].ToString())).Count() <= 0) ? (screen == "EquipmentDetails" && image.PId == "0") ? Equipment.ImageURL.Where(a => a.Contains(image.PictureName)).FirstOrDefault() : screen == "ProductSubCategories" ? productsubcategories.Where(a => ((a.Code.Trim() + "_" + a.Manufacturer.Trim()).Trim().Replace(" ", "_")) == (images.Tables[0].Rows[i]["SearchString"].ToString())).Select(a => a.ImageURL).FirstOrDefault() : (screen == "ProductCategories") ? productcategories.Where(a => a.Code.Trim() == (images.Tables[0].Rows[i]["SearchString"].ToString().Trim())).Select(a => a.ImageURL).FirstOrDefault() : "" : IdmImages.Where(a => a.Keys.Contains(images.Tables[0].Rows[i]["ImagePid"].ToString())).Select(a => a.Values).FirstOrDefault().SingleOrDefault();
                            image.IsUpdated = 0;
                            // A picture name without a dot is dropped, as is any row whose URL
                            // lookup found nothing.
                            if (image.DocumentUrl != null && image.DocumentUrl != "" && image.PictureName.LastIndexOf('.') >= 0 && fileTypes.Contains(image.PictureName.Substring(image.PictureName.LastIndexOf('.'))))
                            {

                                ImageList.Add(image);
                            }
                        }

                    }

                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetImages_DocumentManager");
            return ImageList;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted literal, e.g. O'Neil becomes
        /// O''Neil. Null stays null, which the concatenation then turns into an empty literal.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Stores one uploaded picture and returns the matching record as GetImages sees it
        /// afterwards. IsUpdated is 1 when an existing category or sub-category image was replaced
        /// and 0 otherwise; every other screen always adds a new image.
        /// </summary>
        public DocumentInfo UploadImages(int userid, string screen, string searchString, string base64, string picturename, List<string> companylist, string dataLanguageCode, string productCategoryCode, string modelCode, string manufactureCode)
        {
            TraceUtils.TraceMethodEntry("UploadImagesToIdm_EquipmentManager");
            TraceUtils.TraceInformation("Parameters - userid:" + userid.ToString() + Environment.NewLine + "screen:" + screen + Environment.NewLine + "searchString:" + searchString + Environment.NewLine + "base64:" + base64 + Environment.NewLine + "picturename:" + picturename + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            DocumentInfo result = new DocumentInfo();
            string message = "";
            Dictionary<string, string> IdmResult = new Dictionary<string, string>();
            UploadedImages ImageMessage = new UploadedImages();

            if (appconfigmangr == null)
            {
                appconfigmangr = new ApplicationConfigManager();
            }
            try
            {
                IdmResult = new Dictionary<string, string>();
                int isupdated = 0;
                if (screen == "ProductCategories" || screen == "ProductSubCategories")
                {
                    // Only the first ten existing records are examined for replacement. GetImages
                    // already limits them to the active store, so each returned image passes the
                    // Pid check that matches the current IsIdmEnabled value below.
                    List<DocumentInfo> oldimage = GetImages(0, 10, companylist, screen, searchString, dataLanguageCode, productCategoryCode, modelCode, manufactureCode);
                    if (oldimage.Count > 0 && oldimage != null)
                    {
                        // isupdated is set as soon as any old image exists, even if every
                        // replacement call returns null, so the fresh-upload branch is then
                        // skipped.
                        isupdated = 1;
                        foreach (DocumentInfo image in oldimage)
                        {
                            if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled) && image.PId.Trim() != "0")
                            {
                                if (IdmManager == null)
                                    IdmManager = new IdmManager();

                                // In IDM mode the new content is uploaded under the existing
                                // image's Pid. The old record is then sent to SaveImageDetils with
                                // only its Id, the same call DeleteImage makes; DocControl is
                                // non-null here because the GetImages call above created it.
                                IdmResult = IdmManager.UploadImagesToIdm(screen, searchString, base64, picturename, companylist, image.PId, dataLanguageCode);
                                if (IdmResult != null)
                                {
                                    //update
                                    DocControl.SaveImageDetils(new UploadedImages { Id = image.Id });
                                }
                            }
                            else if (!Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled) && image.PId.Trim() == "0")
                            {
                                if (ImgManager == null)
                                    ImgManager = new ImageManager();
                                // In local mode ImageManager receives the old DocumentInfo along
                                // with the new content, and the old record is then passed to
                                // DeleteImage.
                                IdmResult = ImgManager.SaveImagesOnBhl(screen, searchString, base64, picturename, companylist, image);
                                if (IdmResult != null)
                                {
                                    DeleteImage(image.Id);
                                }
                            }
                        }
                    }
                }
                // With no image to replace, the upload goes out with an empty Pid to IDM, or with
                // a null previous image to ImageManager.
                if (isupdated == 0)
                {
                    if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled))
                    {
                        if (IdmManager == null)
                            IdmManager = new IdmManager();

                        IdmResult = IdmManager.UploadImagesToIdm(screen, searchString, base64, picturename, companylist, "", dataLanguageCode);
                    }
                    else
                    {
                        if (ImgManager == null)
                            ImgManager = new ImageManager();
                        IdmResult = ImgManager.SaveImagesOnBhl(screen, searchString, base64, picturename, companylist, null);
                    }
                }

                if (message != null)
                {
                    // Each pair holds a Pid as key and a store message as value. A new record with
                    // Id 0 and that Pid is saved, then the first page of GetImages is read again
                    // to find it: by Pid with IDM on, or by trimmed picture name with IDM off.
                    // With several pairs, result ends as the record for the last one.
                    foreach (var image in IdmResult)
                    {
                        message = image.Value;
                        ImageMessage.Id = 0;
                        ImageMessage.UserId = userid;
                        ImageMessage.Screen = screen;
                        ImageMessage.SearchString = searchString;
                        ImageMessage.PictureName = picturename;
                        ImageMessage.CompanyList = string.Join(",", companylist);
                        // TimeZone records the server's standard-time name, not the uploader's.
                        ImageMessage.TimeZone = TimeZone.CurrentTimeZone.StandardName;
                        ImageMessage.Pid = image.Key;
                        SaveImage(ImageMessage);

                        if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled))
                            result = GetImages(0, 10, companylist, screen, searchString, dataLanguageCode, productCategoryCode, modelCode, manufactureCode).Where(a => a.PId == image.Key).FirstOrDefault();
                        else
                            result = GetImages(0, 10, companylist, screen, searchString, dataLanguageCode, productCategoryCode, modelCode, manufactureCode).Where(a => a.PictureName.Trim() == picturename).FirstOrDefault();

                        // A record not found on the first page of ten still yields a non-null
                        // DocumentInfo, so the IsUpdated flag can be returned.
                        if (result == null)
                            result = new DocumentInfo();

                        result.IsUpdated = isupdated == 1 ? 1 : 0;
                    }

                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("UploadImagesToIdm_EquipmentManager");
            return result;
        }
        /// <summary>
        /// Returns the IDM documents linked to the unit whose extension belongs to the requested
        /// fileCategory: "images", "videos" or "others", in any case. With IDM off the linked list
        /// stays empty, so an empty result comes back. userid is only logged.
        /// </summary>
        public List<DocumentDetails> GetLinkedDocuments(int userid, List<string> companylist, string unitNumber, string fileCategory, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetImages_DocumentManager");
            TraceUtils.TraceInformation("Parameters - userid:" + userid.ToString() + Environment.NewLine + "unitNumber:" + unitNumber + Environment.NewLine + "dataLanguageCode:" + dataLanguageCode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<DocumentDetails> uploadedDocs = new List<DocumentDetails>();
            try
            {
                if (IdmManager == null)
                    IdmManager = new IdmManager();

                if (appconfigmangr == null)
                    appconfigmangr = new ApplicationConfigManager();

                if (DocControl == null)
                    DocControl = new DocumentControl();

                EquipmentInfo Equipment = new EquipmentInfo();
                Equipment.UnitNumber = unitNumber;
                List<DocumentDetails> IdmLinkedImages = new List<DocumentDetails>();
                if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled))
                {
                    IdmLinkedImages = IdmManager.GetAllLinkedDocuments(Equipment, companylist);
                }
                ApplicationConfig config = appconfigmangr.GetApplicationConfig();
                string readImageFileType = config.ReadImageFileTypes.ToString();
                string readVideoFileType = config.ReadVideoFileTypes.ToString();
                string readotherFileType = config.ReadOthersFileTypes.ToString();

                // Each configured list is split on commas, lower-cased and trimmed, e.g. ".JPG,
                // .Png" gives [".jpg", ".png"].
                string[] readImageFileTypes = readImageFileType.Split(',').Select(s => s.ToLower().Trim()).ToArray();
                string[] readVideoFileTypes = readVideoFileType.Split(',').Select(s => s.ToLower().Trim()).ToArray();
                string[] readOthersFileTypes = readotherFileType.Split(',').Select(s => s.ToLower().Trim()).ToArray();

                string[] commonfile = null;
                if (fileCategory.ToLower() == "images")
                {
                    commonfile = readImageFileTypes;
                }
                else if (fileCategory.ToLower() == "videos")
                {
                    commonfile = readVideoFileTypes;
                }
                else if (fileCategory.ToLower() == "others")
                {
                    commonfile = readOthersFileTypes;
                }
                if (IdmLinkedImages != null)
                {
                    IdmLinkedImages.ForEach(a =>
                        {
                            string extension = Path.GetExtension(a.FileName);
                            // Path.GetExtension keeps the dot and the case, while the configured
                            // types are lower-cased, so the match ignores case. An unknown
                            // fileCategory leaves commonfile null, and Contains then throws.
                            if (commonfile.Contains(extension, StringComparer.OrdinalIgnoreCase))
                            {
                                uploadedDocs.Add(a);
                            }
                        }
                    );
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetImages_DocumentManager");
            return uploadedDocs;
        }

        /// <summary>
        /// Rewrites each entry of filepathlist in place into the base URL followed by
        /// "screencode=&lt;screencode&gt;&amp;imgfile=&lt;original path&gt;", and returns the same
        /// list object. The base is Protocol + "://" + ServerAddress + ServiceURI, read from the
        /// tenant key vault when EnableKeyVault is true and from AppSettings otherwise. A key
        /// missing from the key-vault dictionary throws KeyNotFoundException.
        /// </summary>
        public List<string> FilePathToHttpConvertor(List<string> filepathlist, string screencode)
        {

            TraceUtils.TraceMethodEntry("FilePathToHttpConvertor_DocumentManager");

            // screencode.ToString() throws if screencode is null, before any conversion happens.
            TraceUtils.TraceInformation("Parameters - filepathlist:"
                            + (filepathlist == null ? null : filepathlist.ToString()) + Environment.NewLine
                            + "screencode:" + screencode.ToString() + Environment.NewLine);
            Dictionary<string, string> keyVaultValues = new Dictionary<string, string>();
            var tenantDataHelper = new TenantDataHelper();
            var keyVaultEnabled = tenantDataHelper.EnableKeyVault();
            if (keyVaultEnabled)
            {
                keyVaultValues = tenantDataHelper.GetKeyVaultAppConfig();
            }
            var serveraddress = keyVaultEnabled ? keyVaultValues["ServerAddress"] : ConfigurationManager.AppSettings["ServerAddress"];
            var protocol = keyVaultEnabled ? keyVaultValues["Protocol"] : ConfigurationManager.AppSettings["Protocol"];
            var serviceuri = keyVaultEnabled ? keyVaultValues["ServiceURI"] : ConfigurationManager.AppSettings["ServiceURI"];
            var stringReplace = protocol + "://" + serveraddress + serviceuri;
            try
            {
                if (filepathlist != null)
                {
                    for (int j = 0; j < filepathlist.Count; j++)
                    {
                        string imgfile = filepathlist[j];
                        // Replacing the whole entry with stringReplace simply yields the base URL;
                        // the original path is kept in imgfile so the next line can put it in the
                        // query.
                        filepathlist[j] = filepathlist[j].ToString().Replace(filepathlist[j], stringReplace);
                        filepathlist[j] = filepathlist[j] + "screencode=" + screencode + "&imgfile=" + imgfile;

                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("FilePathToHttpConvertor_DocumentManager");
            return filepathlist;


        }

        /// <summary>
        /// Single-path version of the same conversion. A null or empty filepath leaves httppath as
        /// it was and returns that value.
        /// </summary>
        public string FilePathToHttpConvertor(string filepath, string screencode)
        {

            TraceUtils.TraceMethodEntry("FilePathToHttpConvertor_DocumentManager");

            TraceUtils.TraceInformation("Parameters - filepath:" + filepath + Environment.NewLine
                            + "screencode:" + screencode.ToString() + Environment.NewLine);

            Dictionary<string, string> keyVaultValues = new Dictionary<string, string>();
            var tenantDataHelper = new TenantDataHelper();
            var keyVaultEnabled = tenantDataHelper.EnableKeyVault();
            if (keyVaultEnabled)
            {
                keyVaultValues = tenantDataHelper.GetKeyVaultAppConfig();
            }
            var serveraddress = keyVaultEnabled ? keyVaultValues["ServerAddress"] : ConfigurationManager.AppSettings["ServerAddress"];
            var protocol = keyVaultEnabled ? keyVaultValues["Protocol"] : ConfigurationManager.AppSettings["Protocol"];
            var serviceuri = keyVaultEnabled ? keyVaultValues["ServiceURI"] : ConfigurationManager.AppSettings["ServiceURI"];
            var stringReplace = protocol + "://" + serveraddress + serviceuri;

            try
            {
                if ((filepath != null) & (filepath != ""))
                {

                    httppath = (filepath.ToString()).Replace(filepath, stringReplace);
                    httppath = httppath + "screencode=" + screencode + "&imgfile=" + filepath;


                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("FilePathToHttpConvertor_DocumentManager");
            return httppath;

        }

        /// <summary>
        /// Reverses the list conversion in place. From each URL's query it takes the value of the
        /// second parameter, which is imgfile in URLs built above, and keeps the part before its
        /// first dot. It then prefixes the folder configured in AppSettings under screencode, e.g.
        /// imgfile "b.tar.gz" with folder F gives F\b. A URL with fewer than two query parameters
        /// makes GetValues(1) throw.
        /// </summary>
        public List<string> HttpToFilePathConvertor(List<string> httplist, string screencode)
        {

            TraceUtils.TraceMethodEntry("HttpToFilePathConvertor_DocumentManager");

            TraceUtils.TraceInformation("Parameters - httplist:" + (httplist == null ? null : httplist.ToString()) + Environment.NewLine + "screencode:"
                            + screencode + Environment.NewLine);
            try
            {
                if (httplist != null)
                {

                    for (int i = 0; i < httplist.Count; i++)
                    {
                        string[] values = HttpUtility.ParseQueryString(new Uri(httplist[i]).Query).GetValues(1)[0].ToString().Split('.');
                        filepath = ConfigurationManager.AppSettings[screencode];
                        filepath = filepath + "\\" + values[0];
                        httplist[i] = filepath;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("HttpToFilePathConvertor_DocumentManager");
            return httplist;

        }

        /// <summary>
        /// Joins the screen's configured folder and imgfile with a backslash. It throws
        /// ArgumentException unless the result resolves inside that folder, so ".." segments cannot
        /// lead outside it. A screencode with no AppSettings entry gives a null folder, which
        /// IsWithinFolder treats as the drive root.
        /// </summary>
        public string HttpToFilePathConvertor(string screencode, string imgfile)
        {

            TraceUtils.TraceMethodEntry("HttpToFilePathConvertor_DocumentManager");

            TraceUtils.TraceInformation("Parameters - screencode:" + screencode + Environment.NewLine + "imgfile:" + imgfile + Environment.NewLine);
            try
            {

                string basefolder = ConfigurationManager.AppSettings[screencode];
                filepath = basefolder + "\\" + imgfile;
                if (!IsWithinFolder(basefolder, filepath))
                    throw new ArgumentException("imgfile does not refer to a file inside the folder of the screen.", "imgfile");

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("HttpToFilePathConvertor_DocumentManager");
            return filepath;

        }

        /// <summary>
        /// Normalises both paths with Path.GetFullPath, resolving "." and ".." segments, then
        /// checks the prefix case-insensitively. The root gets a trailing separator so C:\imgs2\x
        /// does not pass for folder C:\imgs, while C:\imgs\..\x resolves to C:\x and fails. A null
        /// or empty folder becomes "\", the root of the current drive.
        /// </summary>
        private static bool IsWithinFolder(string folder, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "\\" : folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Opens an image file and returns it re-encoded as JPEG by Compress, impersonating when
        /// Domain, UID and PWD are all configured. A missing file gives null. Paths containing
        /// NO_IMAGE.png are swapped for the site's own ~/Images/NO_IMAGE.png, and the caller owns
        /// and must dispose the returned stream.
        /// </summary>
        public Stream ImageToStream(string imgfilepath)
        {

            TraceUtils.TraceMethodEntry("ImageToStream_DocumentManager");

            TraceUtils.TraceInformation("Parameters - imgfilepath:" + imgfilepath + Environment.NewLine );
            Image img = null;
            FileStream imgstream = null;
            try
            {
                var domain = ConfigurationManager.AppSettings["Domain"] != null ? ConfigurationManager.AppSettings["Domain"].ToString() : string.Empty;
                var uid = ConfigurationManager.AppSettings["UID"] != null ? ConfigurationManager.AppSettings["UID"].ToString() : string.Empty;
                var pwd = ConfigurationManager.AppSettings["PWD"] != null ? ConfigurationManager.AppSettings["PWD"].ToString() : string.Empty;
                if (domain != string.Empty && uid != string.Empty && pwd != string.Empty)
                {
                    using (new Impersonator(uid, domain, pwd))
                    {
                        // The substitution, the File.Exists check and the open all run inside the
                        // using block, so they happen under the impersonated account. The stream
                        // opened there is read after the block ends.
                        if (imgfilepath.Contains("NO_IMAGE.png"))
                            imgfilepath = HostingEnvironment.MapPath("~/Images/NO_IMAGE.png");

                        if (File.Exists(imgfilepath))
                        {
                            imgstream = File.OpenRead(imgfilepath);
                        }
                    }
                }
                else
                {
                    if (imgfilepath.Contains("NO_IMAGE.png"))
                        imgfilepath = HostingEnvironment.MapPath("~/Images/NO_IMAGE.png");

                    if (File.Exists(imgfilepath))
                    {
                        imgstream = File.OpenRead(imgfilepath);
                    }
                }

                if (imgstream != null)
                {
                    // After the swap the path still contains NO_IMAGE.png, so the placeholder is
                    // compressed only when it is 30000 bytes or larger. A smaller placeholder is
                    // returned as the raw file stream, positioned at its start.
                    if (!imgfilepath.Contains("NO_IMAGE.png") || imgstream.Length >= 30000)
                    {
                        img = Image.FromStream(imgstream);
                        Stream newstream = Compress(img);
                        img.Dispose();
                        // The source image and the file stream are released here because only the
                        // in-memory JPEG copy is returned.
                        imgstream.Dispose();
                        return newstream;
                    }
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("ImageToStream_DocumentManager");
            return imgstream;
        }

        /// <summary>
        /// Encodes img as JPEG at quality 50 into a new MemoryStream and rewinds it to position 0
        /// so the caller reads from the start. img itself is left for the caller to dispose.
        /// </summary>
        public Stream Compress(Image img)
        {

            TraceUtils.TraceMethodEntry("Compress_DocumentManager");
            TraceUtils.TraceInformation("Parameters - image");
            var outStream = new MemoryStream();
            try
            {
                System.Drawing.Imaging.EncoderParameter enc = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 50L);
                ImageCodecInfo info = GetEncoderInfo("image/jpeg");
                EncoderParameters enc1 = new EncoderParameters(1);
                enc1.Param[0] = enc;

                img.Save(outStream, info, enc1);
                outStream.Position = 0;
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("Compress_DocumentManager");
            return outStream;
        }
        /// <summary>
        /// Linear search over the installed GDI+ encoders for an exact, case-sensitive MimeType
        /// match; returns null when none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();

            for (int j = 0; j < encoders.Length; j++)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }


    }
}
