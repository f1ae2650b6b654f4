/*
 * An admin web page for attaching images to a product category, a product sub-category (model and
 * manufacturer) or a unit of equipment, and for listing and deleting those images, all through
 * JSON POST requests to a document service. The hidden field hdnCategory holds the selected mode;
 * server handlers read it to choose the "screen" name and to build the search key that identifies
 * the target record. On upload, the posted files are validated, optionally scaled and re-encoded
 * as JPEG from session configuration, and sent one request per file as base64. The page then
 * rebuilds the image list as HTML. Static page methods give the browser autocomplete suggestions,
 * image lists and deletion without a full postback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.DirectoryServices;
using System.Collections;
using eSales.Admin.UI.Web.App_Code;
using MELNELIN.eSales.Entities;
using System.IO;
using System.Drawing;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using ImageProcessor;
using ImageProcessor.Imaging;
using ImageProcessor.Imaging.Formats;

namespace eSales.Admin.UI.Web
{
    /// <summary>
    /// Code-behind for the image upload page; its protected fields are the markup controls that the
    /// handlers below read and write.
    /// </summary>
    public class frmUploadImages : BasePage
    {

        /// <summary>
        /// Holds the JSON body of the most recent instance service call.
        /// </summary>
        private string param = string.Empty;
        /// <summary>
        /// Company filter sent with image requests; each handler adds the dropdown's current
        /// selection to it before serializing.
        /// </summary>
        List<string> companylist = new List<string>();
        /// <summary>
        /// Shared request dictionary; each instance method replaces it with a new one before
        /// filling it, so no values carry over between calls.
        /// </summary>
        Dictionary<string, string> inputParameters = null;

        protected HiddenField hdnMaxImageSelectionForUpload;
        protected HiddenField hdnMaxSizeOfImage;
        /// <summary>
        /// Selected mode: "ProductCategory", "SubProductCategory" or "Equipment". It is set on
        /// first load and by the radio handler, and it drives validation, the screen name and the
        /// search key.
        /// </summary>
        protected HiddenField hdnCategory;
        /// <summary>
        /// Read as the product category code for searches and uploads; nothing in this class writes
        /// it, so its value comes from the posted form.
        /// </summary>
        protected HiddenField hdnProductCategoryCode;
        protected HiddenField hdnModelCode;
        protected HiddenField hdnManufacture;
        protected HtmlGenericControl divMessage;
        protected HtmlGenericControl imgStatusMsg;
        protected Literal lblStatusMessage;
        protected Literal ltrHeading;
        protected Label lblCompany;
        protected DropDownList ddlcompany;
        protected RadioButton rbProductCategory;
        protected RadioButton rbSubProductCategory;
        protected RadioButton rbEquipment;
        protected HtmlGenericControl e360_ProductCategory;
        protected Label lblProductCategory;
        protected HtmlInputText tbProductCategory;
        protected HtmlGenericControl e360_SubProductCategory;
        protected Label lblModel;
        protected HtmlInputText tbModel;
        protected Label lblManufacturer;
        protected HtmlInputText tbManufacturer;
        protected HtmlGenericControl e360_Equipment;
        protected Label lblunitno;
        protected HtmlInputText tbUnitNo;
        protected Label lblNoteProdCat;
        protected FileUpload fu_images;
        protected Button btnUpload;
        protected Label lbl_uploadMessage;
        protected Label lbl_note;
        protected Label lbl_categoryNote;
        protected GridView grdview;
        protected HtmlGenericControl imagelistview;
        protected HtmlGenericControl divProcessingRequestForGetImage;

        /// <summary>
        /// This method get used when page gets load event occures.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // First request only: set the default mode, fill the company list and load
                // configuration before the file input reads its allowed types from that
                // configuration.
                if (!IsPostBack)
                {
                    hdnCategory.Value = "ProductCategory";
                    this.BindCompanyList();
                    this.GetApplicationConfigurations();
                    // The browser's accept attribute and the validation message both use the same
                    // comma-separated list that ValidateRequest checks on the server.
                    fu_images.Attributes.Add("accept", SessionHandler.AppConfigs.WriteImageFileTypes);
                    fu_images.Attributes.Add("data-msg-accept", "Only " + SessionHandler.AppConfigs.WriteImageFileTypes + " formats allowed.");
                    hdnMaxImageSelectionForUpload.Value = SessionHandler.AppConfigs.MaxImageSelectionForUpload;
                    hdnMaxSizeOfImage.Value = SessionHandler.AppConfigs.MaxSizeOfImage;
                    lbl_note.Text = "Maximum file size: " + SessionHandler.AppConfigs.MaxSizeOfImage + " MB";
                }
                // Analytics markup is added as dynamic controls, which are not kept across
                // postbacks, so it is added again on every request.
                if (SessionHandler.AppConfigs != null)
                {
                    if (SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
                    {
                        this.Page.Header.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                        this.Page.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminBody));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in loading the page is shown in the message panel and logged, not
                // rethrown.
                this.ShowErrorMessage(ex.Message);
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// This method is used to bind CompanyList
        /// </summary>
        public void BindCompanyList()
        {
            // Asks the user service for the companies the current user can see and adds each one
            // as a dropdown item. Exceptions reach the caller.
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                if (user == null)
                {
                    user = new UserInfo();
                }

                List<string> companyList = new List<string>();
                // With no signed-in user, an empty UserInfo supplies the token and id, so the
                // request is still sent.
                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", user.AccessToken);
                inputParameters.Add("userid", user.UserId.ToString());


                this.param = JSONHelper.DictionaryToJson(inputParameters);

                RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, this.param, "/companylist");
                string result = client.MakeRequest();
                // An empty response leaves the dropdown with no added items; a non-empty one must
                // deserialize to a JSON array of strings.
                if (result != "")
                {
                    companyList = JSONHelper.JsonDeserialize<List<string>>(result);

                }
                else
                {
                    companyList = null;
                }
                if (companyList != null)
                {
                    foreach (string s in companyList)
                    {
                        this.ddlcompany.Items.Add(new ListItem(s));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// This method is used to bind Grid view
        /// </summary>
        public void BindGridView()
        {
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                if (user == null)
                {
                    user = new UserInfo();
                }

                List<DocumentInfo> DocumentList = new List<DocumentInfo>();

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", user.AccessToken);
                inputParameters.Add("userid", user.UserId.ToString());
                // Maps the mode to the service's screen name: Equipment to EquipmentDetails,
                // SubProductCategory to ProductSubCategories, ProductCategory to
                // ProductCategories, and anything else to an empty string.
                inputParameters.Add("screen", hdnCategory.Value == "Equipment" ? "EquipmentDetails" : (hdnCategory.Value == "SubProductCategory" ? "ProductSubCategories" : (hdnCategory.Value == "ProductCategory" ? "ProductCategories" : "")));
                // The search key depends on the mode: the trimmed unit number; the model code and
                // manufacturer code joined by an underscore (labels "Loader(L20)" and "Maker(MK)"
                // give "L20_MK"); or the hidden product category code.
                string searchstring = hdnCategory.Value == "Equipment" ? tbUnitNo.Value.Trim() :
                    (hdnCategory.Value == "SubProductCategory" ? (ExtractCode(tbModel.Value) + "_" + ExtractCode(tbManufacturer.Value))
                    : (hdnCategory.Value == "ProductCategory" ? hdnProductCategoryCode.Value : ""));
                // Spaces become underscores, so "Unit 12" is sent as "Unit_12".
                inputParameters.Add("searchstring", searchstring.Replace(" ", "_"));
                companylist.Add(ddlcompany.SelectedValue);
                inputParameters.Add("companylist", JSONHelper.JsonSerializer<List<string>>(companylist));

                inputParameters.Add("pagestart", "0");
                inputParameters.Add("rowcount", "10");
                inputParameters.Add("dataLanguageCode", user.DataLanguageCode);
                inputParameters.Add("productCategoryCode", hdnProductCategoryCode.Value);
                inputParameters.Add("modelCode", hdnModelCode.Value);
                inputParameters.Add("manufactureCode", hdnManufacture.Value);

                // The company list was serialized into a string value; removing the quote before
                // "[" and after "]" sends it as a JSON array instead of a quoted string.
                this.param = JSONHelper.DictionaryToJson(inputParameters).Replace("\"[", "[").Replace("]\"", "]");

                RestClient client = new RestClient(Constants.DOCUMENT_SVC_EP, HttpVerb.POST, this.param, "/document/getimages");
                string result = client.MakeRequest();

                // On a non-empty response, each returned document becomes a grid row with a
                // URL-encoded image address; an empty response leaves the grid as it was.
                if (result != "")
                {
                    DocumentList = JSONHelper.JsonDeserialize<List<DocumentInfo>>(result);
                    System.Data.DataTable dt;
                    dt = new System.Data.DataTable();

                    dt.Columns.Add("ID");
                    dt.Columns.Add("Picture Name");
                    dt.Columns.Add("Uploaded On");
                    dt.Columns.Add("Time Zone");
                    dt.Columns.Add("Image");
                    foreach (DocumentInfo doc in DocumentList)
                    {
                        var v = new System.Web.UI.WebControls.Image();
                        v.ImageUrl = doc.DocumentUrl;
                        // Column order must match the five columns added above.
                        dt.Rows.Add(doc.Id, doc.PictureName, doc.UploadedOn, doc.TimeZone, System.Web.HttpUtility.UrlEncode(doc.DocumentUrl));
                    }
                    this.grdview.DataSource = dt;
                    this.grdview.DataBind();
                }
            }
            catch (Exception)
            {
                throw;
            }

        }



        /// <summary>
        /// This method is used to validate the if the all required fields are entered.
        /// </summary>
        public bool ValidateRequest()
        {
            // Checks run in a fixed order and only the first failure is reported: the mode's
            // required text box, then presence of a file, then the single-file rule, then the file
            // extensions.
            IList<HttpPostedFile> uploadedImages = fu_images.PostedFiles;
            // Spaces are removed before splitting, so ".jpg, .png" becomes [".jpg", ".png"].
            string[] allowedFiles = SessionHandler.AppConfigs.WriteImageFileTypes.Replace(" ", "").Split(',');
            string message = "";
            if (hdnCategory.Value == "Equipment" && tbUnitNo.Value == "")
            {
                message = "Kindly mention unit number.";
            }
            else if (hdnCategory.Value == "SubProductCategory" && tbManufacturer.Value == "")
            {
                message = "Kindly mention Manufacturer.";
            }
            else if (hdnCategory.Value == "SubProductCategory" && tbModel.Value == "")
            {
                message = "Kindly mention Model.";
            }
            else if (hdnCategory.Value == "ProductCategory" && tbProductCategory.Value == "")
            {
                message = "Kindly mention Product Category.";
            }
            else if (uploadedImages.Count == 0 || fu_images.FileBytes.Length == 0)
            {
                // FileBytes reads the first posted file, so an empty first file counts as no
                // upload even when other files were chosen.
                message = "No image uploaded. Kindly choose image.";
            }
            else if (uploadedImages.Count > 1 && hdnCategory.Value != "Equipment")
            {
                // Equipment is the only mode that accepts several files at once.
                message = "Only 1 image is allowed in case of Product Category and Sub Product Category.";
            }
            else
            {
                int invalidInputs = 0;
                for (int i = 0; i < uploadedImages.Count; i++)
                {
                    // Path.GetExtension returns the extension with its leading dot, and Contains
                    // on the array is an exact, case-sensitive match. With [".jpg"], "a.jpg"
                    // passes and "a.JPG" fails.
                    if (!allowedFiles.Contains(System.IO.Path.GetExtension(uploadedImages[i].FileName)))
                    {
                        invalidInputs += 1;
                    }
                }
                if (invalidInputs != 0)
                    message = "We could not process following image format. Kindly upload valid image format.";
                else
                    message = "";
            }


            // On failure the message panel shows the reason and the caller skips the upload.
            if (message != "")
            {
                this.ShowErrorMessage(message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Binding image response to Image dataview.
        /// </summary>

        [System.Web.Services.WebMethod]
        public string BindListView()
        {
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                if (user == null)
                {
                    user = new UserInfo();
                }

                List<DocumentInfo> DocumentList = new List<DocumentInfo>();

                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", user.AccessToken);
                inputParameters.Add("userid", user.UserId.ToString());
                inputParameters.Add("screen", hdnCategory.Value == "Equipment" ? "EquipmentDetails" : (hdnCategory.Value == "SubProductCategory" ? "ProductSubCategories" : (hdnCategory.Value == "ProductCategory" ? "ProductCategories" : "")));
                // The search key is sent only when at least one of the four text boxes has text;
                // otherwise the request has no "searchstring" entry.
                if (tbUnitNo.Value.Trim() != string.Empty || tbModel.Value.Trim() != string.Empty || tbManufacturer.Value.Trim() != string.Empty || tbProductCategory.Value.Trim() != string.Empty)
                {
                    // Same key rules as in the grid binding, but quotes are stripped and spaces
                    // replaced in each code part before joining, so "A 1(X 1)" and "M(B'2)" give
                    // "X_1_B2".
                    string searchstring = hdnCategory.Value == "Equipment" ? tbUnitNo.Value.Trim() :
                        (hdnCategory.Value == "SubProductCategory" ? (ExtractCode(tbModel.Value).Replace("'", "").Replace("\"", "").Replace(" ", "_") + "_" + ExtractCode(tbManufacturer.Value).Replace("'", "").Replace("\"", "").Replace(" ", "_"))
                        : (hdnCategory.Value == "ProductCategory" ? hdnProductCategoryCode.Value.Trim().Replace(" ", "_") : ""));
                    inputParameters.Add("searchstring", searchstring);
                }
                // Adds the selected company to the field list; the list is serialized and sent as
                // an array after the quote stripping below.
                companylist.Add(ddlcompany.SelectedValue);
                inputParameters.Add("companylist", JSONHelper.JsonSerializer<List<string>>(companylist));

                inputParameters.Add("pagestart", "0");
                inputParameters.Add("rowcount", "10");
                inputParameters.Add("dataLanguageCode", user.DataLanguageCode);
                inputParameters.Add("productCategoryCode", hdnProductCategoryCode.Value);
                inputParameters.Add("modelCode", hdnModelCode.Value);
                inputParameters.Add("manufactureCode", hdnManufacture.Value);


                this.param = JSONHelper.DictionaryToJson(inputParameters).Replace("\"[", "[").Replace("]\"", "]");

                RestClient client = new RestClient(Constants.DOCUMENT_SVC_EP, HttpVerb.POST, this.param, "/document/getimages");
                string result = client.MakeRequest();
                if (result != "")
                {
                    DocumentList = JSONHelper.JsonDeserialize<List<DocumentInfo>>(result);
                    // A non-empty list becomes an HTML slider of 150x150 images written into
                    // imagelistview. An empty list clears the text boxes and reports that no image
                    // is present.
                    if (DocumentList.Count > 0)
                    {
                        DataTable dt;
                        dt = new DataTable();

                        dt.Columns.Add("ID");
                        dt.Columns.Add("Picture Name");
                        dt.Columns.Add("Uploaded On");
                        dt.Columns.Add("Time Zone");
                        dt.Columns.Add("Image");
                        string strli = "";
                        strli += "<ul class=\"horizontalSlider slider\">";

                        foreach (DocumentInfo doc in DocumentList)
                        {
                            dt.Rows.Add(doc.Id, doc.PictureName, doc.UploadedOn, doc.TimeZone, doc.DocumentUrl);
                            // Each item's li and div ids carry the document id, and the image
                            // address and name are HTML-encoded. Only the part of UploadedOn
                            // before its first space is shown.
                            strli += "<li id=\"img" + doc.Id.ToString()
                                + "\"><div class=\"divimg\" id=\"divimg_" + doc.Id.ToString()
                                + "\"><img src=\"" + HttpUtility.HtmlAttributeEncode(doc.DocumentUrl) + "\" height=\"150\" width=\"150\"></br>"
                                + HttpUtility.HtmlEncode(doc.PictureName) + "</br>" + HttpUtility.HtmlEncode(doc.UploadedOn.Split(' ')[0]) + "</br></div></li>";
                        }
                        strli += "</ul>";
                        imagelistview.InnerHtml = strli;

                    }
                    else
                    {
                        // This message is shown as a success, not an error, because finding no
                        // images is a valid result.
                        this.ResetPage();
                        this.ShowSuccessMessage("No image present.");
                    }
                }
                else
                {
                    // An empty service response is treated as a failure: the fields are cleared
                    // and the user is asked to retry.
                    DocumentList = null;
                    this.ResetPage();
                    this.ShowErrorMessage("Try again later.");
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Returns "success" whenever no exception occurs, including the empty and no-result
            // cases, which are reported only through the message panel.
            return "success";
        }


        /// <summary>
        /// This method is used to get auto suggestions for the selected search type.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<EquipmentInfo> getAutoSuggestion(string prefixText, string company, string category, string type)
        {
            // A static page method that returns an empty list when the service response is empty.
            // Exceptions reach the caller.
            List<EquipmentInfo> equipmentInfo = new List<EquipmentInfo>();
            List<string> companyList = new List<string>();
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                if (user == null)
                {
                    user = new UserInfo();
                }
                companyList.Add(company);
                string equipmentEnabled = SessionHandler.AppConfigs.ShowProdCat;
                // Looks up the default product category list configured for the given company; it
                // is empty when no map is configured or the company has no entry.
                string productCategoryList = SessionHandler.AppConfigs.ProductCategoryList != null
                    ? (SessionHandler.AppConfigs.ProductCategoryList.ContainsKey(company) ? SessionHandler.AppConfigs.ProductCategoryList.Where(a => a.Key == company).Select(a => a.Value).FirstOrDefault() : string.Empty)
                    : string.Empty;

                // Removing quotes around brackets sends the one-element company list as a JSON
                // array.
                string inputParam = JSONHelper.DictionaryToJson(new Dictionary<string, string> { { "accesstoken", user.AccessToken }, { "userid", user.UserId.ToString() },
                { "searchkey", prefixText }, { "companylist", JSONHelper.JsonSerializer<List<string>>(companyList) },
                { "dataLanguageCode", user.DataLanguageCode }, { "showProdCat", equipmentEnabled }, { "defProdCatList",productCategoryList }
                }).Replace("\"[", "[").Replace("]\"", "]");

                // The endpoint is chosen by case-insensitive substring tests in this order:
                // unitno, model, manufacture, productcategory. An unmatched type gives an empty
                // endpoint path.
                var endPoint = type.ToLower().Contains("unitno") ? "/equipment/autosuggestunits" : type.ToLower().Contains("model") ? "/equipment/autosuggest" 
                    : type.ToLower().Contains("manufacture") ? "/equipment/autosuggestmanufacture" : type.ToLower().Contains("productcategory") ? "/equipment/autosuggestproductcategory" : "";

                RestClient client = new RestClient(Constants.EQUIPMENT_SVC_EP, HttpVerb.POST, inputParam, endPoint);
                string result = client.MakeRequest();
                if (result != "")
                {
                    // Product category, model and manufacturer results are mapped to labels of the
                    // form "Description(Code)". ExtractCode later reads the code back from that
                    // label.
                    if(type.ToLower().Contains("productcategory"))
                        equipmentInfo = JSONHelper.JsonDeserialize<List<ProductCategory>>(result).Select(a => new EquipmentInfo { AutoSuggLabel = a.Description + "(" + a.Code + ")", ProductCategoryCode = a.Code, ModelCode = string.Empty, Manufacturer = string.Empty }).ToList();
                    else if (type.ToLower().Contains("model"))
                        equipmentInfo = JSONHelper.JsonDeserialize<List<ModelInfo>>(result).Select(a => new EquipmentInfo { AutoSuggLabel = a.Description + "(" + a.Code + ")", ProductCategoryCode = a.ProductCategoryCode, ModelCode = string.Empty, Manufacturer = a.Manufacturer }).ToList();
                    else if (type.ToLower().Contains("manufacture"))
                        equipmentInfo = JSONHelper.JsonDeserialize<List<ManufactureInfo>>(result).Select(a => new EquipmentInfo { AutoSuggLabel = a.ManufacturerDesc + "(" + a.ManufacturerCode + ")", ProductCategoryCode = string.Empty, ModelCode = string.Empty, Manufacturer = string.Empty }).ToList();
                    else
                        equipmentInfo = JSONHelper.JsonDeserialize<List<EquipmentInfo>>(result);
                }


            }
            catch (Exception)
            {
                throw;
            }

            return equipmentInfo;
        }
        /// <summary>
        /// This method is used to get images based on different arguments.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string getImages(string company, string category, string searchstring, string prodcategorycode, string modelcode, string manufacture)
        {
            // Carries either the generated HTML list or a user-facing message; both are returned
            // as the one string result.
            string errMsg = string.Empty;
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                if (user == null)
                {
                    user = new UserInfo();
                }

                List<DocumentInfo> DocumentList = new List<DocumentInfo>();

                Dictionary<string, string> inputParameters1 = new Dictionary<string, string>();
                inputParameters1.Add("accesstoken", user.AccessToken);
                inputParameters1.Add("userid", user.UserId.ToString());

                // This static method takes the category from the caller rather than from
                // hdnCategory, with the same screen-name mapping as the instance methods.
                inputParameters1.Add("screen", category == "Equipment" ? "EquipmentDetails" : (category == "SubProductCategory" ? "ProductSubCategories" : (category == "ProductCategory" ? "ProductCategories" : "")));


                // The search key is used as given apart from trimming and replacing spaces, unlike
                // the quote stripping in BindListView.
                inputParameters1.Add("searchstring", searchstring.Trim().Replace(" ", "_"));
                List<string> companyList = new List<string>();
                companyList.Add(company);
                inputParameters1.Add("companylist", JSONHelper.JsonSerializer<List<string>>(companyList));

                inputParameters1.Add("pagestart", "0");
                inputParameters1.Add("rowcount", "10");
                inputParameters1.Add("dataLanguageCode", user.DataLanguageCode);
                inputParameters1.Add("productCategoryCode", prodcategorycode);
                inputParameters1.Add("modelCode", modelcode);
                inputParameters1.Add("manufactureCode", manufacture);



                string param1 = JSONHelper.DictionaryToJson(inputParameters1).Replace("\"[", "[").Replace("]\"", "]");

                RestClient client = new RestClient(Constants.DOCUMENT_SVC_EP, HttpVerb.POST, param1, "/document/getimages");
                string result = client.MakeRequest();

                // Three outcomes: HTML for a non-empty list, "No image present." for an empty
                // list, and "Try again later." for an empty response.
                if (result != "")
                {
                    DocumentList = JSONHelper.JsonDeserialize<List<DocumentInfo>>(result);
                    if (DocumentList.Count > 0)
                    {
                        DataTable dt;
                        dt = new DataTable();
                        dt.TableName = "imagelist";
                        dt.Columns.Add("ID");
                        dt.Columns.Add("Picture_Name");
                        dt.Columns.Add("Uploaded_On");
                        dt.Columns.Add("Time_Zone");
                        dt.Columns.Add("Image");
                        string strli = "";
                        strli += "<ul class=\"horizontalSlider slider\">";

                        foreach (DocumentInfo doc in DocumentList)
                        {
                            // A document address containing "NO_IMAGE.png" is treated as a failed
                            // fetch. The exception is caught below, so the caller gets the generic
                            // unavailable message rather than this text.
                            if (doc.DocumentUrl.Contains("NO_IMAGE.png"))
                            {
                                throw new Exception("Unable to fetch images from " + (SessionHandler.AppConfigs.IsIdmEnabled.ToLower() == "true" ? "IDM." : "BHL."));
                            }
                            // Substring(0, 10) needs UploadedOn to have at least ten characters; a
                            // shorter value throws and ends in the catch message.
                            dt.Rows.Add(doc.Id, doc.PictureName, doc.UploadedOn.Substring(0, 10), doc.TimeZone, doc.DocumentUrl);
                            strli += "<li id=\"img" + doc.Id.ToString()
                                + "\"><div class=\"divimg\" id=\"divimg_" + doc.Id.ToString()
                                + "\"><img src=\"" + HttpUtility.HtmlAttributeEncode(doc.DocumentUrl) + "\" height=\"150\" width=\"150\"></br>"
                                + HttpUtility.HtmlEncode(doc.PictureName) + "</br>" + HttpUtility.HtmlEncode(doc.UploadedOn.Split(' ')[0]) + "</br></div></li>";
                        }
                        strli += "</ul>";
                        errMsg = strli;
                    }
                    else
                    {
                        errMsg = "No image present.";
                    }
                }
                else
                {
                    DocumentList = null;
                    errMsg = "Try again later.";
                }
            }
            catch (Exception)
            {
                // Any exception, including the NO_IMAGE case, becomes a string result instead of
                // propagating. The wording depends on whether IsIdmEnabled is "true", compared
                // case-insensitively.
                return (SessionHandler.AppConfigs.IsIdmEnabled.ToLower() == "true" ? "IDM Services are currently unavailable. " : "Unable to fetch images from BHL. ") + "Please try again later.";
            }

            return errMsg;
        }

        /// <summary>
        /// This method is used to upload image as per the input given by consumer.
        /// </summary>
        protected void btnSaveFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is sent unless validation passes; on failure the text boxes are cleared
                // and the validation message stays visible.
                if (ValidateRequest())
                {
                    LogHandler.WriteLogs("Request Validated");
                    UserInfo user = SessionHandler.CurrentUser;
                    if (user == null)
                    {
                        user = new UserInfo();
                    }


                    // Uploads go to the single selected company.
                    companylist.Add(this.ddlcompany.SelectedValue);
                    LogHandler.WriteLogs("Company Added in Companylist");
                    string screenname = hdnCategory.Value == "Equipment" ? "EquipmentDetails" :
                        (hdnCategory.Value == "SubProductCategory" ? "ProductSubCategories" : (hdnCategory.Value == "ProductCategory" ? "ProductCategories" : ""));
                    // Builds the target key the same way as the list methods, then strips single
                    // and double quotes from it.
                    string searchstring = hdnCategory.Value == "Equipment" ? tbUnitNo.Value.Trim() :
                        (hdnCategory.Value == "SubProductCategory" ? (ExtractCode(tbModel.Value) + "_" + ExtractCode(tbManufacturer.Value))
                        : (hdnCategory.Value == "ProductCategory" ? hdnProductCategoryCode.Value.Trim() : ""));
                    searchstring = searchstring.Replace("'", "").Replace("\"", "");
                    LogHandler.WriteLogs("screen=" + screenname);
                    LogHandler.WriteLogs("searchstring=" + searchstring);
                    byte[] PassedImageInByte = null;
                    string errorMessage = string.Empty;
                    // Configuration is reloaded here if the session lost it, because
                    // CreateCompress and the messages below read it.
                    if (SessionHandler.AppConfigs == null)
                    {
                        this.GetApplicationConfigurations();
                    }
                    // cnt counts files the service accepted with a document address; cnt1 adds up
                    // their IsUpdated values, so a positive total means at least one existing
                    // image was replaced.
                    int cnt = 0;
                    int cnt1 = 0;
                    // Each posted file is sent in its own request, so one file failing does not
                    // undo files already sent.
                    foreach (HttpPostedFile fileInput in fu_images.PostedFiles)
                    {
                        LogHandler.WriteLogs("file uploading started for= " + fileInput.FileName);
                        Dictionary<string, string> inputParameters = new Dictionary<string, string>();
                        inputParameters.Add("accesstoken", user.AccessToken);
                        inputParameters.Add("userid", user.UserId.ToString());

                        inputParameters.Add("screen", screenname);
                        // Spaces become underscores, then the pattern removes / , < > " : * ? and
                        // | characters. For example, "A/B:C" becomes "ABC".
                        inputParameters.Add("searchstring", Regex.Replace(searchstring.Replace(" ", "_").Replace("'", ""), "[/,\\,<,>,\",:,*,?,|]", ""));
                        inputParameters.Add("companylist", JSONHelper.JsonSerializer<List<string>>(companylist));
                        inputParameters.Add("picturename", Path.GetFileName(fileInput.FileName));
                        string base64String = "";
                        // Disposing the reader and stream closes the posted file's input stream
                        // after it is read.
                        using (System.IO.Stream stream = fileInput.InputStream)
                        {
                            using (System.IO.BinaryReader theReader = new System.IO.BinaryReader(stream))
                            {
                                try
                                {
                                    // Reads ContentLength bytes, then may scale and re-encode them
                                    // as JPEG before base64 encoding.
                                    PassedImageInByte = CreateCompress(theReader.ReadBytes((int)fileInput.ContentLength));
                                    base64String = Convert.ToBase64String(PassedImageInByte, 0, PassedImageInByte.Length);
                                }
                                catch (Exception)
                                {
                                    errorMessage = "Image is corrupted or something went wrong.";
                                    // A decode or read failure records a message and breaks out of
                                    // the file loop, so the remaining files are not sent.
                                    break;
                                }
                            }
                        }

                        // The image value is first the literal token "base64String", so the JSON
                        // logged below holds the token instead of the whole image data.
                        inputParameters.Add("image", "base64String");
                        inputParameters.Add("dataLanguageCode", user.DataLanguageCode);
                        LogHandler.WriteLogs("Ready for service call to upload: " + fileInput.FileName);
                        // Drops any quote that follows a closing brace in the serialized JSON
                        // before the body is sent.
                        var jsonparam = JSONHelper.DictionaryToJsonForImageUpload(inputParameters).Replace("}\"", "}");
                        LogHandler.WriteLogs("Dictionary to JSON: " + (string.IsNullOrEmpty(user.AccessToken) ? jsonparam : jsonparam.Replace(user.AccessToken, "***")));
                        // The token is swapped for the real base64 data only after logging, just
                        // before the request is built.
                        jsonparam = jsonparam.Replace("base64String", base64String);
                        LogHandler.WriteLogs("embed base64 string: ");
                        RestClient clientUpload = new RestClient(Constants.DOCUMENT_SVC_EP, HttpVerb.POST, jsonparam, "/document/uploadimages");
                        LogHandler.WriteLogs("make upload request: ");
                        // The service's JSON reply is read as one document; a file counts as
                        // uploaded only when that document has an address.
                        DocumentInfo doc = JSONHelper.JsonDeserialize<DocumentInfo>(clientUpload.MakeRequest());
                        // A reply with an address containing "NO_IMAGE.png" throws, ending the
                        // loop and showing the catch-all alert.
                        if (!string.IsNullOrEmpty(doc.DocumentUrl))
                        {
                            if (doc.DocumentUrl.Contains("NO_IMAGE.png"))
                            {
                                throw new Exception("Unable to fetch images from " + (SessionHandler.AppConfigs.IsIdmEnabled.ToLower() == "true" ? "IDM." : "BHL."));
                            }
                            cnt = cnt + 1;
                            cnt1 = cnt1 + doc.IsUpdated;
                        }
                        LogHandler.WriteLogs("file upload complete for : " + fileInput.FileName);
                    }

                    // Rebuilds the image list for the current target before the result message is
                    // chosen, so this message replaces any message the list step showed.
                    this.BindListView();
                    // Success requires every posted file to have been counted; partial success
                    // falls through to the error messages.
                    if (cnt == fu_images.PostedFiles.Count() && cnt > 0)
                    {
                        // "Image Updated" is shown only outside equipment mode and only when the
                        // service marked an image as updated; otherwise "Image Uploaded." is
                        // shown.
                        if (screenname != "EquipmentDetails" && cnt1 > 0)
                        {
                            this.ShowSuccessMessage("Image Updated");
                        }
                        else
                        {
                            this.ShowSuccessMessage("Image Uploaded.");
                        }
                    }
                    else if (errorMessage != string.Empty)
                    {
                        // The corrupted-image message is shown when the loop stopped early because
                        // of a read failure.
                        this.ShowErrorMessage(errorMessage);
                    }
                    else
                    {
                        this.ShowErrorMessage("Could not process your request. Please try again later.");
                    }
                }
                else
                {
                    // Validation already showed its message; here only the text boxes are cleared.
                    ResetPage();
                }

            }

            catch (Exception ex)
            {
                // Logs the exception, then writes a script that shows an alert, with wording
                // chosen by IsIdmEnabled.
                ExceptionHandler.LogException(ex);
                LogHandler.WriteLogs("exception occured: ");
                LogHandler.WriteLogs("Message: " + ex.Message);
                LogHandler.WriteLogs("StackTrace: " + ex.StackTrace);
                // The alert text comes only from these fixed strings, so no exception text reaches
                // the page script.
                string msg = (SessionHandler.AppConfigs.IsIdmEnabled.ToLower() == "true" ? "IDM Services are currently unavailable. " : "Unable to upload images from BHL. ") + "Please try again later.";
                System.Text.StringBuilder alertScript = new System.Text.StringBuilder();
                alertScript.Append("<script language=\"javascript\" type=\"text/javascript\">alert('" + msg + "');</script>");
                Response.Write(alertScript);
            }
        }
        /// <summary>
        /// This method is triggered when the go button is clicked
        /// </summary>
        protected void btnGo_Click(object sender, EventArgs e)
        {
            // Refreshes the image list for the target currently entered in the form.
            this.BindListView();
        }
        /// <summary>
        /// This method is used to delete the image based on imageid passed.
        /// </summary>

        [System.Web.Services.WebMethod]
        public static string DeleteImage(int imageid)
        {
            // Returns "Image Deleted" when the service gives any non-empty response and an empty
            // string otherwise. Exceptions reach the caller.
            string result1 = "";
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                if (user == null)
                {
                    user = new UserInfo();
                }
                string param = JSONHelper.DictionaryToJson(new Dictionary<string, string> { { "accesstoken", user.AccessToken }, { "userid", user.UserId.ToString() }, { "imageid", imageid.ToString() }, { "dataLanguageCode", user.DataLanguageCode } });
                RestClient client = new RestClient(Constants.DOCUMENT_SVC_EP, HttpVerb.POST
                    , param
                    , "/document/deleteimage");
                string result = client.MakeRequest();

                // Only an empty reply is read as failure; the reply's content is not inspected.
                if (result != "")
                {
                    result1 = "Image Deleted";
                }
            }
            catch (Exception)
            {
                throw;
            }
            return result1;
        }
        /// <summary>
        /// This method is deleting image a perticular imageid in Gridview.
        /// </summary>
        protected void grdview_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            try
            {
                UserInfo user = SessionHandler.CurrentUser;
                if (user == null)
                {
                    user = new UserInfo();
                }
                this.inputParameters = new Dictionary<string, string>();
                this.inputParameters.Add("accesstoken", user.AccessToken);
                this.inputParameters.Add("userid", user.UserId.ToString());
                // The image id is read from the text of the row's second cell, so the grid's
                // column layout must keep the id in that position.
                int rowIndex = Convert.ToInt32(e.RowIndex);
                this.inputParameters.Add("imageid", grdview.Rows[rowIndex].Cells[1].Text);
                inputParameters.Add("dataLanguageCode", user.DataLanguageCode);
                this.param = JSONHelper.DictionaryToJson(this.inputParameters);
                RestClient client = new RestClient(Constants.DOCUMENT_SVC_EP, HttpVerb.POST, this.param, "/document/deleteimage");
                string result = client.MakeRequest();
                // The delete reply is not checked; the grid is always rebuilt from the service
                // afterwards.
                this.BindGridView();

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// A null value throws when LastIndexOf is called, so callers must pass the text box value,
        /// which is never null.
        /// </summary>
        internal static string ExtractCode(string value)
        {
            // The code is the text inside the last parentheses of a "Description(Code)" label;
            // free-typed text without them is used as it is.
            int open = value.LastIndexOf("(");
            int close = value.LastIndexOf(")");
            // "Loader (L20) " gives "L20". "abc" and ")x(" have no valid pair and give the whole
            // trimmed text.
            return open >= 0 && close > open ? value.Substring(open + 1, close - open - 1).Trim() : value.Trim();
        }

        /// <summary>
        /// This method is used to reset the fields
        /// </summary>
        public void ResetPage()
        {
            // Only the four visible text boxes are cleared; the hidden code fields and hdnCategory
            // keep their values.
            this.tbManufacturer.Value = "";
            this.tbModel.Value = "";
            this.tbProductCategory.Value = "";
            this.tbUnitNo.Value = "";
        }

        /// <summary>
        /// This method is used to show Error message.
        /// </summary>
        /// <param name="errorMessage">Error Message.</param>
        #region ShowErrorMessage
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                // Shares divMessage and lblStatusMessage with ShowSuccessMessage, so the last call
                // in a request decides the text and style shown.
                this.divMessage.Visible = true;
                this.divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                this.imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                this.lblStatusMessage.Text = errorMessage;
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion

        /// <summary>
        /// This method is used to Show Success Message.
        /// </summary>
        /// <param name="successMessage">Sucess Message.</param>
        #region ShowSuccessMessage
        private void ShowSuccessMessage(string successMessage)
        {
            try
            {
                this.divMessage.Visible = true;
                // Uses the same panel as the error message, switching its class and icon to the
                // success style.
                this.divMessage.Attributes.Add("class", "success-msg mar-bot-10");
                this.imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");
                this.lblStatusMessage.Text = successMessage;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        protected void rbImageType_CheckedChanged(object sender, EventArgs e)
        {
            this.divMessage.Visible = false;
            // RadioButton derives from CheckBox, so the cast works for the three radio buttons.
            // The case is chosen by the button's displayed text.
            switch (((System.Web.UI.WebControls.CheckBox)sender).Text)
            {
                case "Product Category":
                    this.e360_ProductCategory.Attributes["style"] = "display: block; ";
                    this.e360_SubProductCategory.Attributes["style"] = "display: none; ";
                    this.e360_Equipment.Attributes["style"] = "display: none; ";
                    this.hdnCategory.Value = "ProductCategory";
                    this.tbManufacturer.Value = "";
                    this.tbModel.Value = "";
                    this.tbProductCategory.Value = "";
                    this.tbUnitNo.Value = "";
                    this.lbl_categoryNote.Text = "Only 1 image is allowed in case of Product Category and Sub Product Category.";
                    this.lblNoteProdCat.Visible = true;
                    break;
                case "Product Sub-Category":
                    this.e360_ProductCategory.Attributes["style"] = "display: none; ";
                    this.e360_SubProductCategory.Attributes["style"] = "display: block; ";
                    this.e360_Equipment.Attributes["style"] = "display: none; ";
                    this.hdnCategory.Value = "SubProductCategory";
                    this.tbManufacturer.Value = "";
                    this.tbModel.Value = "";
                    this.tbProductCategory.Value = "";
                    this.tbUnitNo.Value = "";
                    this.lbl_categoryNote.Text = "Only 1 image is allowed in case of Product Category and Sub Product Category.";
                    this.lblNoteProdCat.Visible = false;
                    break;
                // Unlike the other modes, switching to Equipment keeps whatever is in the text
                // boxes.
                case "Equipment":
                    this.e360_ProductCategory.Attributes["style"] = "display: none; ";
                    this.e360_SubProductCategory.Attributes["style"] = "display: none; ";
                    this.e360_Equipment.Attributes["style"] = "display: block; ";
                    this.hdnCategory.Value = "Equipment";
                    this.lbl_categoryNote.Text = "Multiple images are allowed in case of Equipment.";
                    this.lblNoteProdCat.Visible = false;
                    break;
                // Any other label falls back to the product category layout and mode.
                default:
                    this.e360_ProductCategory.Attributes["style"] = "display: block; ";
                    this.e360_SubProductCategory.Attributes["style"] = "display: none; ";
                    this.e360_Equipment.Attributes["style"] = "display: none; ";
                    this.hdnCategory.Value = "ProductCategory";
                    this.tbManufacturer.Value = "";
                    this.tbModel.Value = "";
                    this.tbProductCategory.Value = "";
                    this.tbUnitNo.Value = "";
                    this.lbl_categoryNote.Text = "Only 1 image is allowed in case of Product Category and Sub Product Category.";
                    this.lblNoteProdCat.Visible = true;
                    break;
            }
        }

        private void GetApplicationConfigurations()
        {
            try
            {
                // Configuration is fetched once and cached in the session; later calls return at
                // once while it is present.
                if (SessionHandler.AppConfigs == null)
                {
                    UserInfo user = SessionHandler.CurrentUser;
                    string inputParam = JSONHelper.DictionaryToJson(new Dictionary<string, string> { { "userid", user.UserId.ToString() }, { "accesstoken", user.AccessToken.ToString() } });
                    RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, inputParam, "/config/getconfig");
                    string result = client.MakeRequest();
                    // An empty reply leaves the session configuration null, so callers that read
                    // it afterwards must handle that case.
                    if (result != "")
                    {
                        SessionHandler.AppConfigs = JSONHelper.JsonDeserialize<ApplicationConfig>(result);
                    }
                    else
                    {
                        SessionHandler.AppConfigs = null;
                        return;
                    }



                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method is used to scale and compress the image as per the application configuration.
        /// </summary>
        public byte[] CreateCompress(byte[] PassedImage)
        {
            try
            {
                // Both settings come from session configuration as strings. A null string converts
                // to 0, which skips resizing and returns the input bytes unchanged.
                int scalingFactor = 0;
                int minEdgeSize = 0;

                if (SessionHandler.AppConfigs == null)
                    GetApplicationConfigurations();

                // ImgScalingFactor is a percentage; 50 gives a multiplication factor of 0.5 below.
                scalingFactor = Convert.ToInt32(SessionHandler.AppConfigs.ImgScalingFactor);
                minEdgeSize = Convert.ToInt32(SessionHandler.AppConfigs.MinResolutionEdge);

                // Resizing and JPEG re-encoding happen only when both settings are positive.
                if (scalingFactor > 0 && minEdgeSize > 0)
                {
                    // Quality 100 keeps JPEG compression loss as low as the encoder allows, while
                    // the output format is still JPEG whatever the input format.
                    JpegFormat jpegFormat = new JpegFormat();
                    jpegFormat.Quality = 100;
                    ISupportedImageFormat imageFormat = jpegFormat;

                    using (MemoryStream inStream = new MemoryStream(PassedImage))
                    {
                        // Decoding here fails on bytes that are not an image, which the upload
                        // loop reports as a corrupted image.
                        Bitmap originalBitmap = new Bitmap(inStream);
                        double origWidth = originalBitmap.Width;
                        double origHeight = originalBitmap.Height;
                        double multiplicationFactor = Convert.ToDouble(scalingFactor) / 100;
                        int newWidth, newHeight;

                        // Portrait case: the shorter side is scaled but kept at least minEdgeSize.
                        // A 3000x4000 image at 50% with minimum 800 gives width max(800, 1500) =
                        // 1500 and height 4000/3000 × 1500 = 2000.
                        if (origWidth < origHeight && origWidth > minEdgeSize)
                        {
                            newWidth = Math.Max(minEdgeSize, Convert.ToInt32(multiplicationFactor * origWidth));
                            newHeight = Convert.ToInt32((origHeight / origWidth) * newWidth);
                        }
                        else if (origWidth > origHeight && origHeight > minEdgeSize)
                        {
                            // Landscape case with the sides swapped: 4000x3000 at 50% with minimum
                            // 800 gives height 1500 and width 2000. With 20%, 600 is raised to 800
                            // and width becomes 1067.
                            newHeight = Math.Max(minEdgeSize, Convert.ToInt32(multiplicationFactor * origHeight));
                            newWidth = Convert.ToInt32((origWidth / origHeight) * newHeight);
                        }
                        else
                        {
                            // Square images, or images whose shorter side is already at or below
                            // minEdgeSize, keep their size but are still re-encoded.
                            newWidth = Convert.ToInt32(origWidth);
                            newHeight = Convert.ToInt32(origHeight);
                        }

                        using (MemoryStream outStream = new MemoryStream())
                        {
                            // preserveExifData false drops the EXIF metadata from the output;
                            // AutoRotate first applies its orientation so the saved pixels face
                            // the right way.
                            using (ImageFactory imageFactory = new ImageFactory(preserveExifData: false))
                            {
                                // The bytes are loaded again from the stream's buffer, then
                                // auto-rotated, resized to the computed size anchored at the
                                // centre, converted to JPEG and written to outStream.
                                imageFactory.Load(inStream.ToArray())
                                      .AutoRotate()
                                      .Resize(new ResizeLayer(new Size(newWidth, newHeight), ResizeMode.Min, AnchorPosition.Center))
                                      .Format(imageFormat)
                                      .Save(outStream);
                            }

                            return outStream.ToArray();
                        }
                    }
                }
                else
                {
                    // Without positive settings, the bytes are returned unchanged in their
                    // original format.
                    return PassedImage;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
