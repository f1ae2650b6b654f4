/*
 * Looks up image URLs for product categories, models and equipment, and saves uploaded images into
 * configured folders. Each lookup first resolves a folder through GetImagePath into the path
 * field. GetImageNames then lists that folder through DocumentManager and builds a map from
 * upper-cased file names to URLs. The callers normalize their codes the same way to find a match.
 * When no image matches, the lookup falls back from equipment to model, then to category, then to
 * a default image URL. SaveImagesOnBhl writes base64 image bytes to disk, under impersonation when
 * credentials are configured, and returns an HTTP URL for the saved file.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using MELNELIN.eSales.Entities;
using System.Configuration;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.User.Business;
using System.Web;

namespace MELNELIN.Document.Business
{
    /// <summary>
    /// Each public method overwrites the path and screencode fields before it uses them, so two
    /// calls running at once on one instance would share these values.
    /// </summary>
    public class ImageManager
    {
        /// <summary>
        /// Read once per instance from the application config; supplies the default image server
        /// settings and the fallback folder paths keyed by screen code.
        /// </summary>
        private NameValueCollection appsettings = ConfigurationManager.AppSettings;
        /// <summary>
        /// Location that GetImageNames reads; GetImagePath must set it before every GetImageNames
        /// call, or the previous lookup's folder is used.
        /// </summary>
        private string path = string.Empty;
        /// <summary>
        /// Screen name joined to the first company code, such as "ProductCategories_C1"; it also
        /// picks the screen in default image URLs.
        /// </summary>
        string screencode = string.Empty;
        /// <summary>
        /// Created by whichever method needs it first and then reused for the life of the instance.
        /// </summary>
        DocumentManager DocManager;
        private string unitNo = string.Empty;

        /// <summary>
        /// Loaded on first use by GetImagePath or GetImageNames, then kept for the whole process
        /// and shared by every instance.
        /// </summary>
        static ApplicationConfig objApplicationConfig;

        /// <summary>
        /// This method will take product category list and company code and returns images for
        /// each product category in the list. This method will return default image in case images
        /// are not available
        /// </summary>
        /// <param name="productlist">List of product categories</param>
        /// <param name="companylist">Codes of companies for which images are to be fetched, sorted by priority</param>
        /// <returns>product category list with image URL populated</returns>
        public List<ProductCategory> GetProductCategoryImages(List<ProductCategory> productlist, List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetProductCategoryImages_ImageManager");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist) + Environment.NewLine + "productlist");
            // Only the first company code forms the screen code, while the full list goes to the
            // document lookup; an empty list throws here.
            screencode = "ProductCategories_" + companylist[0];
            // Must come before GetImageNames, which lists whatever folder path holds.
            path = GetImagePath(screencode);
            try
            {
                if (DocManager == null)
                {
                    DocManager = new DocumentManager();
                }
                Dictionary<string, string> categoryImages = GetImageNames(screencode, companylist);

                for (int i = 0; i < productlist.Count; i++)
                {
                    // The code is normalized to match the map keys: it strips slash, backslash,
                    // comma, angle brackets, quote, colon, asterisk, question mark and pipe, then
                    // upper-cases and trims. For example "ab/c " gives "ABC", which matches a file
                    // named "abc.png". A null Code throws.
                    if (categoryImages.ContainsKey(Regex.Replace(productlist[i].Code, @"[/,\,<,>,"",:,*,?,|]", "").ToUpper().Trim()))
                    {
                        productlist[i].ImageURL = categoryImages[Regex.Replace(productlist[i].Code, @"[/,\,<,>,"",:,*,?,|]", "").ToUpper().Trim()];
                    }
                    else
                    {
                        // Built again for each unmatched item; every one gets the same URL because
                        // screencode and language do not change inside the loop.
                        productlist[i].ImageURL = GetDefaultImage(screencode, dataLanguageCode);
                    }

                    // Set to false for every item, whichever branch supplied the URL.
                    productlist[i].IsImageFromIdm = false;
                }

            }
            catch (Exception ex)
            {
                // Logs only the message and rethrows with the stack kept; items already processed
                // keep their new URLs.
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetProductCategoryImages_ImageManager");
            return productlist;
        }

        /// <summary>
        /// This method will take product subcategory (Model) list and company code and returns images for
        /// each product subcategory (Model) in the list. This method will return default image in case images
        /// are not available
        /// </summary>
        /// <param name="modellist">List of product subcategory (Model)</param>
        /// <param name="companylist">Codes of companies for which images are to be fetched, sorted by priority</param>
        /// <returns>list of product subcategory (Model) with image URL populated</returns>
        public List<ModelInfo> GetProductSubCategoryImages(List<ModelInfo> modellist, List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetProductSubCategoryImages_ImageManager");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist) + Environment.NewLine);
            screencode = "ProductSubCategories_" + companylist[0];
            path = GetImagePath(screencode);
            try
            {
                if (DocManager == null)
                {
                    DocManager = new DocumentManager();
                }
                // The model map must be read while path still points to the subcategory folder,
                // before path is switched below.
                Dictionary<string, string> modelImages = GetImageNames(screencode, companylist);
                string screencodeCategory = "ProductCategories_" + companylist[0];
                // Switches path to the category folder so the next GetImageNames call lists
                // category images; path keeps this value after the method returns.
                path = GetImagePath(screencodeCategory);

                Dictionary<string, string> categoryImages = GetImageNames(screencodeCategory, companylist);
                for (int i = 0; i < modellist.Count; i++)
                {
                    // The model key turns spaces into underscores before stripping, then appends
                    // "_" and the trimmed, upper-cased manufacturer. For example "x
                    // 200" from "acme" gives "X_200_ACME". Code and Manufacturer must not be null.
                    if (modelImages.ContainsKey(Regex.Replace(modellist[i].Code.Replace(" ", "_"), @"[/,\,<,>,"",:,*,?,|]", "").ToUpper().Trim() + "_" + modellist[i].Manufacturer.Trim().ToUpper()))
                    {
                        modellist[i].ImageURL = modelImages[Regex.Replace(modellist[i].Code.Replace(" ", "_"), @"[/,\,<,>,"",:,*,?,|]", "").ToUpper().Trim() + "_" + modellist[i].Manufacturer.Trim().ToUpper()];
                    }
                    else
                    {
                        string imageUrl = "";
                        // The category code is trimmed before stripping and upper-casing, so "pump
                        // " and "PUMP" both give the key "PUMP".
                        if (!string.IsNullOrEmpty(modellist[i].ProductCategoryCode) && categoryImages.ContainsKey(Regex.Replace(modellist[i].ProductCategoryCode.Trim(), @"[/,\,<,>,"",:,*,?,|]", "").ToUpper().Trim()))
                        {
                            string image = categoryImages[Regex.Replace(modellist[i].ProductCategoryCode.Trim(), @"[/,\,<,>,"",:,*,?,|]", "").ToUpper().Trim()];
                            imageUrl = image;
                        }

                        // An empty string marks that no category image was found.
                        if (imageUrl != "")
                        {
                            modellist[i].ImageURL = imageUrl;
                        }
                        else
                        {
                            // Uses the subcategory screen code held in the field, not the category
                            // screen code, for the default URL.
                            modellist[i].ImageURL = GetDefaultImage(screencode, dataLanguageCode);
                        }

                    }

                    modellist[i].IsImageFromIdm = false;
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetProductSubCategoryImages_ImageManager");
            return modellist;
        }

        /// <summary>
        /// This method will take an equipment and company code and returns images for
        /// the equipment. Falls back to the model image, then the category image, then the default image.
        /// </summary>
        /// <param name="equipment">Equipment</param>
        /// <param name="companylist">Codes of companies for which images are to be fetched, sorted by priority</param>
        /// <returns>equipment with image URLs populated</returns>
        public EquipmentInfo GetEquipmentImages(EquipmentInfo equipment, List<string> companylist, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentImages_ImageManager");
            TraceUtils.TraceInformation("Parameters - companylist:" + string.Join(",", companylist) + Environment.NewLine);
            screencode = "EquipmentDetails_" + companylist[0];
            path = GetImagePath(screencode);
            // Each unit gets its own folder through the {unitno} placeholder; for example
            // "\\share\{unitno}" with unit "U17" gives "\\share\U17". A null path from
            // GetImagePath would make Replace throw.
            path = path.Replace("{unitno}", equipment.UnitNumber);
            List<string> imageURL = new List<string>();
            try
            {
                if (DocManager == null)
                {
                    DocManager = new DocumentManager();
                }
                Dictionary<string, string> equipmentImages = GetImageNames(screencode, companylist);

                // Every valid image in the unit folder is returned, in the dictionary's
                // enumeration order; their names are not matched against anything.
                foreach (string key in equipmentImages.Keys)
                {
                    imageURL.Add(equipmentImages[key]);
                }

                // The model and category fallbacks run only when the unit folder yields no image.
                if (imageURL == null || imageURL.Count == 0)
                {
                    string screencodemodel = "ProductSubCategories_" + companylist[0];
                    string imageUrlModel = "";
                    // Moves path to the model folder before the model map is read; path is left
                    // there or at the category folder afterwards.
                    path = GetImagePath(screencodemodel);

                    Dictionary<string, string> modelImages = GetImageNames(screencodemodel, companylist);
                    // Like the model list lookup, spaces become underscores and the manufacturer is
                    // upper-cased with the code, so "x 200" from "acme" gives "X_200_ACME".
                    if (!string.IsNullOrEmpty(equipment.ModelCode) && !string.IsNullOrEmpty(equipment.Manufacturer) && modelImages.ContainsKey(Regex.Replace(equipment.ModelCode.Trim().Replace(" ", "_") + "_" + equipment.Manufacturer.Trim(), @"[/,\,<,>,"",:,*,?,|]", "").ToUpper().Trim()))
                    {
                        imageUrlModel = modelImages[Regex.Replace(equipment.ModelCode.Trim().Replace(" ", "_") + "_" + equipment.Manufacturer.Trim(), @"[/,\,<,>,"",:,*,?,|]", "").ToUpper().Trim()];
                    }

                    if (imageUrlModel != "")
                    {
                        imageURL.Add(imageUrlModel);
                    }
                    else
                    {
                        // Reached only when both the model code and the manufacturer are present
                        // and still have no image, or when either one is missing.
                        string screencodecategory = "ProductCategories_" + companylist[0];
                        string imageUrlCategory = "";
                        path = GetImagePath(screencodecategory);

                        Dictionary<string, string> categoryImages = GetImageNames(screencodecategory, companylist);
                        if (!string.IsNullOrEmpty(equipment.ProductCategoryCode) && categoryImages.ContainsKey(Regex.Replace(equipment.ProductCategoryCode.Trim(), @"[/,\,<,>,"",:,*,?,|]", "").ToUpper().Trim()))
                        {
                            imageUrlCategory = categoryImages[Regex.Replace(equipment.ProductCategoryCode.Trim(), @"[/,\,<,>,"",:,*,?,|]", "").ToUpper().Trim()];
                        }

                        if (imageUrlCategory != "")
                        {
                            imageURL.Add(imageUrlCategory);
                        }
                        else
                        {
                            // The default URL carries the equipment screen code, not the category
                            // one.
                            imageURL.Add(GetDefaultImage(screencode, dataLanguageCode));
                        }
                    }
                }
                // The list always holds at least one URL when this line runs.
                equipment.ImageURL = imageURL;
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentImages_ImageManager");
            return equipment;
        }

        /// <summary>
        /// Builds a map from each listed image's trimmed, upper-cased base name to its full URL,
        /// using the current path field and the given screen code.
        /// </summary>
        private Dictionary<string, string> GetImageNames(string screencode, List<string> companylist)
        {
            TraceUtils.TraceMethodEntry("GetGetImageNames_ImageManager");
            TraceUtils.TraceInformation("Parameters - screencode:" + screencode + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            if (DocManager == null)
            {
                DocManager = new DocumentManager();
            }
            Dictionary<string, string> imageNameURL = new Dictionary<string, string>();
            try
            {
                // The result depends on path, so callers set path for the right screen before
                // calling.
                List<string> images = DocManager.GetDocumentFilePaths(path, screencode, companylist);
                List<string> validImageTypes = new List<string>();
                if (objApplicationConfig == null)
                {
                    objApplicationConfig = new ApplicationConfigManager().GetApplicationConfig();
                }
                // The comma-separated setting has its spaces removed, so ".png, .jpg" becomes
                // [".png", ".jpg"]. Path.GetExtension returns the dot, and List.Contains compares
                // exactly and is case-sensitive, so a ".PNG" file is skipped when only ".png" is
                // listed.
                validImageTypes.AddRange(objApplicationConfig.ReadImageFileTypes.Replace(" ", "").Split(',').ToList());
                // A null list from the document manager yields an empty map, which sends every
                // caller to its fallbacks.
                if (images != null)
                {
                    for (int i = 0; i < images.Count; i++)
                    {
                        // The image name is the first value of the second query parameter in each
                        // URL. A URL with fewer than two parameters throws, and the catch below
                        // rethrows, which ends the whole lookup.
                        string imageName = HttpUtility.ParseQueryString(new Uri(images[i]).Query).GetValues(1)[0].ToString();
                        string extension = Path.GetExtension(imageName);
                        string fileName = Path.GetFileNameWithoutExtension(imageName);
                        // The first URL for a given upper-cased name is kept and later duplicates
                        // are ignored; files with other extensions are dropped.
                        if (validImageTypes.Contains(extension) && !imageNameURL.ContainsKey(fileName.Trim().ToUpper()))
                        {
                            imageNameURL.Add(fileName.Trim().ToUpper(), images[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetGetImageNames_ImageManager");
            return imageNameURL;
        }

        /// <summary>
        /// This method builds a URL to the default image from the server settings in the config file
        /// </summary>
        /// <param name="screencode">This parameter represents from which screen this url request is
        /// coming with the company code suffix tagged e.g. ProductCategories_&lt;company&gt;</param>
        /// <returns>A URL which points to a default image</returns>
        public string GetDefaultImage(string screencode, string dataLanguageCode)
        {
            TraceUtils.TraceMethodEntry("GetDefaultImage_ImageManager");
            TraceUtils.TraceInformation("Parameters - screencode:" + screencode + Environment.NewLine);
            String imageURL = "";
            try
            {
                String ServerAddress = appsettings["ServerAddress"];
                String Protocol = appsettings["Protocol"];
                String ServiceURI = appsettings["ServiceURI"];

                imageURL = Protocol + "://" + ServerAddress + ServiceURI + "screencode=" + screencode + "&imgfile=NO_IMAGE.png" + "&dataLanguageCode=" + dataLanguageCode;
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetDefaultImage_ImageManager");
            return imageURL;
        }

        /// <summary>
        /// Picks the folder for a screen code: first from the matching dictionary in the
        /// application config, otherwise from the app setting whose key is the whole screen code.
        /// </summary>
        private string GetImagePath(string screencode)
        {
            string sImagePath = string.Empty;
            if (objApplicationConfig == null)
            {
                objApplicationConfig = new ApplicationConfigManager().GetApplicationConfig();
            }
            // These are substring checks; "ProductSubCategories" does not contain
            // "ProductCategories", so subcategory codes reach the second branch.
            if (screencode.Contains("ProductCategories"))
            {
                if (objApplicationConfig.ProductCategoriesImagesConfigURL != null && objApplicationConfig.ProductCategoriesImagesConfigURL.ContainsKey(screencode))
                {
                    objApplicationConfig.ProductCategoriesImagesConfigURL.TryGetValue(screencode, out sImagePath);
                }
                else
                {
                    // A missing app setting returns null here, and callers pass that on as path.
                    sImagePath = appsettings[screencode];
                }
            }
            else if (screencode.Contains("ProductSubCategories"))
            {
                if (objApplicationConfig.ModelsImagesConfigURL != null && objApplicationConfig.ModelsImagesConfigURL.ContainsKey(screencode))
                {
                    objApplicationConfig.ModelsImagesConfigURL.TryGetValue(screencode, out sImagePath);
                }
                else
                {
                    sImagePath = appsettings[screencode];
                }
            }
            else if (screencode.Contains("EquipmentDetails"))
            {
                if (objApplicationConfig.EquipmentsImagesConfigURL != null && objApplicationConfig.EquipmentsImagesConfigURL.ContainsKey(screencode))
                {
                    objApplicationConfig.EquipmentsImagesConfigURL.TryGetValue(screencode, out sImagePath);
                }
                else
                {
                    sImagePath = appsettings[screencode];
                }
            }

            // A screen code that matches none of the three names returns an empty string.
            return sImagePath;
        }

        /// <summary>
        /// Writes a base64 image into the screen's folder and returns a dictionary whose single key
        /// "0" maps to the HTTP URL of the written file.
        /// </summary>
        public Dictionary<string, string> SaveImagesOnBhl(string screen, string searchString, string imagebase64, string pictureName, List<string> companylist, DocumentInfo prevDoc)
        {
            string imagePath = "";
            Dictionary<string, string> doucmentURL = new Dictionary<string, string>();
            // The folder key follows the same screen-plus-first-company pattern as the lookups,
            // such as "EquipmentDetails_C1".
            path = GetImagePath(screen + "_" + companylist[0]);
            // A missing credential setting becomes an empty string; impersonation is used below
            // only when all three are non-empty.
            string Domain = System.Configuration.ConfigurationManager.AppSettings["Domain"] != null ? System.Configuration.ConfigurationManager.AppSettings["Domain"] : string.Empty;
            string UID = System.Configuration.ConfigurationManager.AppSettings["UID"] != null ? System.Configuration.ConfigurationManager.AppSettings["UID"] : string.Empty;
            string PWD = System.Configuration.ConfigurationManager.AppSettings["PWD"] != null ? System.Configuration.ConfigurationManager.AppSettings["PWD"] : string.Empty;
            if (DocManager == null)
            {
                DocManager = new DocumentManager();
            }
            if (screen == "EquipmentDetails")
            {
                // Both values become path segments, so each must be a single valid file name and
                // cannot name a separate directory.
                if (!IsFileNameSegment(searchString) || !IsFileNameSegment(pictureName))
                {
                    throw new ArgumentException("The unit number or picture name is not a valid file name.");
                }
                path = path.Replace("{unitno}", searchString);
                // For equipment the uploaded picture name is kept as it is, inside the unit's
                // folder.
                imagePath = path + "\\" + pictureName;
            }
            else
            {
                // Other screens name the file after searchString plus the uploaded extension; for
                // example "PUMP" with "a.JPG" gives "PUMP.JPG". With no dot, LastIndexOf returns
                // -1 and the whole name becomes the extension, so "photo" gives "PUMP.photo".
                string fileName = searchString + ".";
                if (prevDoc != null)
                {
                    // With a previous document, its extension is reused so the new upload replaces
                    // the same file name.
                    fileName = fileName + prevDoc.PictureName.Substring(prevDoc.PictureName.LastIndexOf('.') + 1);
                }
                else
                {
                    fileName = fileName + pictureName.Substring(pictureName.LastIndexOf('.') + 1);
                }
                if (!IsFileNameSegment(fileName))
                {
                    throw new ArgumentException("The picture name is not a valid file name.");
                }
                imagePath = path + "\\" + fileName;
            }
            // Handles impersonated authentication for the given network path
            if (Domain != string.Empty && UID != string.Empty && PWD != string.Empty)
            {
                // The impersonated identity is held while the directory is created and the file is
                // written, then released when the using block ends.
                using (new Impersonator(UID, Domain, PWD))
                {
                    try
                    {
                        if (!Directory.Exists(path))
                        {
                            // A null path turns into an empty string, which CreateDirectory
                            // rejects, so an unconfigured folder ends in an exception and nothing
                            // is written.
                            Directory.CreateDirectory(path ?? "");
                        }
                        // FileMode.Create truncates an existing file, so the new bytes fully
                        // replace the old image.
                        using (FileStream fs = new FileStream(imagePath, FileMode.Create))
                        {
                            // Invalid base64 throws here; the rethrow below passes it to the
                            // caller.
                            byte[] imgBytes = Convert.FromBase64String(imagebase64);
                            fs.Write(imgBytes, 0, imgBytes.Length);
                            fs.Close();
                            fs.Dispose();
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
            else
            {
                try
                {
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path ?? "");
                    }
                    if (File.Exists(imagePath))
                    {
                        // Removes the old file first, because the OpenOrCreate write below does
                        // not truncate and longer old content would otherwise remain.
                        File.Delete(imagePath);
                    }
                    if (screen == "EquipmentDetails")
                    {
                        imagePath = path + "\\" + pictureName;
                    }
                    else
                    {
                        // The name is computed again here and takes its extension from pictureName
                        // even when prevDoc was given, so it can differ from the path that was
                        // deleted above.
                        string fileName = searchString + "." + pictureName.Substring(pictureName.LastIndexOf('.') + 1);
                        if (!IsFileNameSegment(fileName))
                        {
                            throw new ArgumentException("The picture name is not a valid file name.");
                        }
                        imagePath = path + "\\" + fileName;
                    }
                    // With the old file deleted, OpenOrCreate always starts an empty file when the
                    // paths match.
                    using (FileStream fs = new FileStream(imagePath, FileMode.OpenOrCreate))
                    {
                        byte[] imgBytes = Convert.FromBase64String(imagebase64);
                        fs.Write(imgBytes, 0, imgBytes.Length);
                        fs.Flush();
                        fs.Close();
                        fs.Dispose();
                    }
                }
                catch (Exception)
                {
                    throw;
                }

            }
            List<string> url = new List<string>();
            url.Add(imagePath);
            // The local path is converted by the document manager for the same screen key used to
            // resolve the folder, and the first result is returned.
            url = DocManager.FilePathToHttpConvertor(url, screen + "_" + companylist[0]);
            doucmentURL.Add("0", url[0]);
            return doucmentURL;
        }

        /// <summary>
        /// Accepts a non-empty name that is not made only of dots and spaces and has no invalid
        /// file-name characters, directory separators included. For example "a.png" passes, while
        /// ".." and "..\x" fail.
        /// </summary>
        private static bool IsFileNameSegment(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.TrimEnd('.', ' ').Length > 0
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
