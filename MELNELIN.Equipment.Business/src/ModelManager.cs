/*
 * Turns paged product-category and model query results into entity lists and gives each item an
 * image URL. Both public methods follow the same path. They create the shared data-access object
 * if needed and copy the first result table's rows into entities, stamping each with the total
 * from the second table. Then they fetch images through the IDM manager or the image manager, as
 * the application configuration decides. When images are not requested or the lookup throws, every
 * item gets one default image instead. The helper objects are instance fields created on first use
 * and reused by later calls on the same instance.
 */
using MELNELIN.Document.Business;
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Entities;
using MELNELIN.User.Business;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using MELNELIN.Equipment.Data;

namespace MELNELIN.Equipment.Business
{
    public class  ModelManager
    {
        /// <summary>
        /// Data-access object shared by both methods; whichever method runs first creates it, and
        /// it is kept for the instance's lifetime.
        /// </summary>
        Data.Equipment data;
        /// <summary>
        /// Created by whichever image or default-image branch first needs it, then reused across
        /// calls.
        /// </summary>
        ImageManager ImgManager;
        NameValueCollection appsettings;
        /// <summary>
        /// Replaced with a new instance on every image request, so the IDM setting is read again on
        /// each call.
        /// </summary>
        ApplicationConfigManager appconfigmangr;
        IdmManager IdmManager;
        DocumentManager DocManager = new DocumentManager();

        public ModelManager()
        {            
            appsettings = ConfigurationManager.AppSettings;            
        }

        /// <summary>
        /// companylist must be non-null, because it is joined for tracing before the try block. It
        /// also needs at least one entry whenever the default-image path runs, since its first
        /// element builds the document category code.
        /// </summary>
        public List<MELNELIN.eSales.Entities.ProductCategory> GetEquipmentProductCategories(int pageindex, int pagesize, List<string> companylist, string dataLanguageCode, Boolean imagesRequired, Boolean ShowProdCat, string DefProdCatList)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentProductCategories_ModelManager");
            // The trace logs pageindex under the label pagenumber and pagesize under totalrecords.
            TraceUtils.TraceInformation("Parameters - pagenumber:" + pageindex + Environment.NewLine + "totalrecords:" + pagesize + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<MELNELIN.eSales.Entities.ProductCategory> pclist = new List<MELNELIN.eSales.Entities.ProductCategory>();
            try
            {
                if (data == null)
                {
                    data = new MELNELIN.Equipment.Data.Equipment();
                }
                DataSet ds = data.GetProductCategories(pageindex, pagesize, companylist,dataLanguageCode, ShowProdCat, DefProdCatList);
                // Only rows of the first table become entities. An empty first table yields an
                // empty list, which still goes through the image step unchanged.
                if (ds != null && ds.Tables.Count > 0)
                {
                    for (int count = 0; count < ds.Tables[0].Rows.Count; count++)
                    {
                        MELNELIN.eSales.Entities.ProductCategory pc = new MELNELIN.eSales.Entities.ProductCategory();
                        pc.Code = ds.Tables[0].Rows[count]["ProductCategoryCode"].ToString();
                        // Name and Description are both filled from the ProductCategoryDescription
                        // column.
                        pc.Name = ds.Tables[0].Rows[count]["ProductCategoryDescription"].ToString();
                        pc.Description = ds.Tables[0].Rows[count]["ProductCategoryDescription"].ToString();
                        // A DBNull value turns into an empty string here, so Convert.ToInt32
                        // throws; the outer catch traces the message and rethrows.
                        pc.ModelCount = Convert.ToInt32(ds.Tables[0].Rows[count]["ModelCount"].ToString());
                        // Every item carries the same total from the single row of the second
                        // table. For example, three category rows with TotalRecords 42 give three
                        // items that each report 42. This read needs the second table whenever the
                        // first has rows.
                        pc.TotalRecords = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalRecords"].ToString());
                        pclist.Add(pc);
                    }
                }
                if (imagesRequired)
                {
                    try
                    {
                        appconfigmangr = new ApplicationConfigManager();
                        // The IDM setting picks the image source. A failure while reading or
                        // converting it lands in the inner catch and falls back to the default
                        // image.
                        if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled))
                        {
                            if (IdmManager == null)
                            {
                                IdmManager = new IdmManager();
                            }
                            // The returned list replaces pclist, so items get images from whatever
                            // list the IDM manager hands back.
                            pclist = IdmManager.GetProductCategoryImages(pclist, companylist, "ProductCategories", dataLanguageCode);
                        }
                        else
                        {
                            if (ImgManager == null)
                            {
                                ImgManager = new ImageManager();
                            }
                            pclist = ImgManager.GetProductCategoryImages(pclist, companylist, dataLanguageCode);
                        }
                    }
                    catch (Exception)
                    {
                        if (ImgManager == null)
                        {
                            ImgManager = new ImageManager();
                        }
                        // The category code joins a fixed prefix with the first company only. For
                        // example, companylist ["C01", "C02"] gives "ProductCategories_C01".
                        string documentCategoryCode = "ProductCategories_" + companylist[0];
                        string defaultImg = ImgManager.GetDefaultImage(documentCategoryCode, dataLanguageCode);
                        pclist.ForEach(a => { a.ImageURL = defaultImg; });
                    }
                }
                else
                {
                    if (ImgManager == null)
                    {
                        ImgManager = new ImageManager();
                    }
                    string documentCategoryCode = "ProductCategories_" + companylist[0];
                    string defaultImg = ImgManager.GetDefaultImage(documentCategoryCode, dataLanguageCode);
                    pclist.ForEach(a => { a.ImageURL = defaultImg; });
                }

            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                // Rethrowing with a bare throw keeps the original stack trace after the message is
                // traced. On that path, the exit trace below is skipped.
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentProductCategories_ModelManager");
            return pclist;
        }

        /// <summary>
        /// Same flow as GetEquipmentProductCategories, applied to the models of one product
        /// category. The companylist and second-table requirements described there apply here too.
        /// </summary>
        public List<MELNELIN.eSales.Entities.ModelInfo> GetModelsByProductCategory(string productcategorycode, int pageindex, int pagesize, List<string> companylist, string dataLanguageCode, Boolean imagesRequired)
        {
            TraceUtils.TraceMethodEntry("GetModelsByProductCategory_ModelManager");
            TraceUtils.TraceInformation("Parameters - pagenumber:" + pageindex + Environment.NewLine + "productcategorycode:" + productcategorycode + Environment.NewLine+"totalrecords:" + pagesize + Environment.NewLine + "companylist:" + string.Join(",", companylist) + Environment.NewLine);
            List<MELNELIN.eSales.Entities.ModelInfo> modellist = new List<MELNELIN.eSales.Entities.ModelInfo>();
            try
            {
                if (data == null)
                {
                    data = new MELNELIN.Equipment.Data.Equipment();
                }
                // Paging and company filtering are passed through to the data layer unchanged.
                // This method only maps the rows it gets back.
                DataSet ds = data.GetModelsByProductCategory(productcategorycode, pageindex, pagesize, companylist,dataLanguageCode);
                if (ds != null && ds.Tables.Count > 0)
                {
                    for (int count = 0; count < ds.Tables[0].Rows.Count; count++)
                    {
                        MELNELIN.eSales.Entities.ModelInfo mi = new MELNELIN.eSales.Entities.ModelInfo();
                        mi.Code = ds.Tables[0].Rows[count]["ModelCode"].ToString();
                        mi.Description = ds.Tables[0].Rows[count]["ModelDescription"].ToString();
                        mi.Manufacturer = ds.Tables[0].Rows[count]["Manufacturer"].ToString();
                        mi.ProductCategoryCode = ds.Tables[0].Rows[count]["ProductCategoryCode"].ToString();
                        // UnitCount, like TotalRecords, must hold a numeric value, or the
                        // conversion throws into the outer catch.
                        mi.UnitCount = Convert.ToInt32(ds.Tables[0].Rows[count]["UnitCount"].ToString());
                        mi.TotalRecords = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalRecords"].ToString());
                        modellist.Add(mi);
                    }
                }
                if (imagesRequired)
                {
                    try
                    {
                        appconfigmangr = new ApplicationConfigManager();
                        if (Convert.ToBoolean(appconfigmangr.GetApplicationConfig().IsIdmEnabled))
                        {
                            if (IdmManager == null)
                            {
                                IdmManager = new IdmManager();
                            }
                            // Models are looked up as product subcategories, under the
                            // "ProductSubCategories" document category.
                            modellist = IdmManager.GetProductSubCategoriesImages(modellist, companylist, "ProductSubCategories", dataLanguageCode);
                        }
                        else
                        {
                            if (ImgManager == null)
                            {
                                ImgManager = new ImageManager();
                            }
                            modellist = ImgManager.GetProductSubCategoryImages(modellist, companylist, dataLanguageCode);
                        }
                    }
                    catch (Exception)
                    {
                        if (ImgManager == null)
                        {
                            ImgManager = new ImageManager();
                        }
                        // For example, companylist ["C01"] gives "ProductSubCategories_C01".
                        string documentCategoryCode = "ProductSubCategories_" + companylist[0];
                        string defaultImg = ImgManager.GetDefaultImage(documentCategoryCode, dataLanguageCode);
                        modellist.ForEach(a => { a.ImageURL = defaultImg; });
                    }
                }
                else
                {
                    if (ImgManager == null)
                    {
                        ImgManager = new ImageManager();
                    }
                    // This path runs when images are not requested and still calls the image
                    // manager once for the shared default image.
                    string documentCategoryCode = "ProductSubCategories_" + companylist[0];
                    string defaultImg = ImgManager.GetDefaultImage(documentCategoryCode, dataLanguageCode);
                    modellist.ForEach(a => { a.ImageURL = defaultImg; });
                }
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetModelsByProductCategory_ModelManager");
            return modellist;
        }
     
    }
}
