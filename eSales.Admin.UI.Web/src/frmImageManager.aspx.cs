/*
 * Runs an admin page where a user picks a company and a target (a product category, a model and
 * manufacturer pair, or an equipment unit number), views the images stored for it, and uploads new
 * ones through REST services. Page_Load fills the company dropdown on the first request and passes
 * the chosen company to four autocomplete extenders as their context key. The static page methods
 * route through getAutoSuggestion, which posts to the equipment service and returns
 * "Description(Code)" strings or unit numbers. Text changes call BindListView to render the stored
 * images, and btnUpload_Click validates the input, then posts each file to the document service.
 * hdnCategory decides which text box and which screen name every request uses, and the static
 * fields are shared by all requests to this page class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELNELIN.eSales.Entities;
using System.IO;
using System.Data;
using System.Web.Services;
using eSales.Admin.UI.Web.App_Code;

namespace eSales.Admin.UI.Web
{
    public partial class frmImageManager : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the latest autocomplete result. Each page method and getAutoSuggestion reassigns
        /// it before returning it.
        /// </summary>
        private static List<string> suggestions= new List<string>();
        /// <summary>
        /// Rebuilt by getAutoSuggestion to hold the single company that arrives as the context key.
        /// </summary>
        private static List<string> companylist = new List<string>();
        /// <summary>
        /// Set by BindCompanyList to the access token and user id sent to the company list service.
        /// </summary>
        private static Dictionary<string, string> inputParameters = null;
        /// <summary>
        /// JSON form of inputParameters built in BindCompanyList. Other methods declare their own
        /// local param.
        /// </summary>
        private static String param = String.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The company list is bound only on the first GET, so postbacks don't append the same
            // companies to the dropdown again.
            if (!IsPostBack)
            {
                BindCompanyList();
            }
            // The autocomplete page methods get the chosen company as their context key.
            AutoCompleteExtender1.ContextKey = AutoCompleteExtender2.ContextKey = AutoCompleteExtender3.ContextKey = AutoCompleteExtender4.ContextKey = ddlcompany.SelectedValue;

            // include analytics tracking if enabled
            if ((SessionHandler.AppConfigs != null) && SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
            {
                // The analytics head and body scripts are added on every load, postbacks included,
                // because dynamically added controls are not recreated automatically.
                this.Page.Header.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                this.Page.Controls.Add(new LiteralControl(SessionHandler.AppConfigs.AnalyticsScript_AdminBody));
            }
        }

        /// <summary>
        /// Posts the user's access token and user id to the user service's /companylist endpoint
        /// and adds each returned name as a dropdown item, with the same text and value. With no
        /// session user, the values come from a default UserInfo.
        /// </summary>
        public void BindCompanyList()
        {
            try
            {
                UserInfo UserInfo = SessionHandler.CurrentUser;
                if (UserInfo == null)
                {
                    UserInfo = new UserInfo();
                }
                List<string> lstCompany = new List<string>();
                inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", UserInfo.AccessToken);
                inputParameters.Add("userid", UserInfo.UserId.ToString());
                param = JSONHelper.DictionaryToJson(inputParameters);

                RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, param, "/companylist");
                String results = client.MakeRequest();
                // An empty response is treated as no companies, so the dropdown stays unchanged.
                if (results != "")
                {
                    lstCompany = JSONHelper.JsonDeserialize<List<string>>(results).ToList();

                }
                else
                {
                    lstCompany = null;
                }
                if (lstCompany != null)
                {
                    foreach (string company in lstCompany)
                    {
                        ddlcompany.Items.Add(new ListItem(company));
                    }
                }
               
            }
            catch (Exception)
            {
                // The bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// This page method is called by the autocomplete extender. The count argument is ignored,
        /// and the context key is the company chosen in ddlcompany.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod]
        public static List<string> GetProductList(string prefixText, int count, string contextKey)
        {
            // This empty list is replaced by the result on the next line.
            suggestions = new List<string>();
            // The fourth argument, "productcategory", selects both the endpoint and the entity
            // type used for parsing in getAutoSuggestion.
            suggestions = getAutoSuggestion(prefixText, contextKey, "ProductCategory", "productcategory");
            return suggestions;
        }

        [WebMethod]
        [System.Web.Script.Services.ScriptMethod]
        public static List<string> GetModelList(string prefixText, int count, string contextKey)
        {
            suggestions = new List<string>();
            // The type "model" makes getAutoSuggestion call /equipment/autosuggest and format
            // ModelInfo entries.
            suggestions = getAutoSuggestion(prefixText, contextKey, "SubProductCategory", "model");
            return suggestions;
        }
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod]
        public static List<string> GetManufactureList(string prefixText, int count, string contextKey)
        {
            suggestions = new List<string>();
            // The type "manufacture" maps to /equipment/autosuggestmanufacture and to
            // ManufacturerDesc(ManufacturerCode) strings.
            suggestions = getAutoSuggestion(prefixText, contextKey, "SubProductCategory", "manufacture");
            return suggestions;
        }
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod]
        public static List<string> GetUnitNoList(string prefixText, int count, string contextKey)
        {
            suggestions = new List<string>();
            // The type "unitno" maps to /equipment/autosuggestunits and returns bare unit numbers.
            suggestions = getAutoSuggestion(prefixText, contextKey, "Equipment", "unitno");
            return suggestions;
        }
        /// <summary>
        /// Sends the typed prefix, the user's credentials, the data language and a one-item company
        /// list to the equipment service, then turns the reply into display strings. An empty reply
        /// returns an empty list.
        /// </summary>
        public static List<string> getAutoSuggestion(string prefixText, string company, string category, string type)
        {
            suggestions = new List<string>();
            companylist = new List<string>();
            List<ModelInfo> lstModelInfo = new List<ModelInfo>();
            List<ProductCategory> lstProductCategory = new List<ProductCategory>();
            List<ManufactureInfo> lstManufactureInfo = new List<ManufactureInfo>();
            try
            {
                UserInfo UserInfo = SessionHandler.CurrentUser;
                if (UserInfo == null)
                {
                    UserInfo = new UserInfo();
                }
                // The request lists only the company passed as the context key, which Page_Load
                // takes from ddlcompany.
                companylist.Add(company);
                Dictionary<string, string> inputparams = new Dictionary<string, string>()
                    {
                    {"accesstoken", UserInfo.AccessToken },
                    {"userid",UserInfo.UserId.ToString() },
                    {"searchkey",prefixText },
                    {"companylist", JSONHelper.JsonSerializer<List<string>>(companylist) },
                    { "dataLanguageCode",UserInfo.DataLanguageCode}
                    };
                String param = JSONHelper.DictionaryToJson(inputparams);
                // DictionaryToJson quotes every value as a string, so the quote before "[" and
                // after "]" is removed to send the serialized company list as a JSON array
                // instead.
                param = param.Replace("\"[", "[").Replace("]\"", "]");
               // The first substring match wins, tested in the order unitno, model, manufacture,
               // productcategory. A type matching none of them gives an empty service path.
               string service= type.ToLower().Contains("unitno") ? "/equipment/autosuggestunits" : type.ToLower().Contains("model") ? "/equipment/autosuggest" : type.ToLower().Contains("manufacture") ? "/equipment/autosuggestmanufacture" : type.ToLower().Contains("productcategory") ? "/equipment/autosuggestproductcategory" : "";

                RestClient client = new RestClient(Constants.EQUIPMENT_SVC_EP, HttpVerb.POST, param, service);
                String results = client.MakeRequest();
                // No suggestions are parsed for an empty reply, so the empty list set at the top
                // is returned.
                if (results != "")
                {
                    // "productcategory" is tested before "model" and "manufacture" so each type is
                    // parsed as its own entity list. Any other type, such as unit numbers, is read
                    // as a list of units and suggests their unit numbers.
                    if (type.ToLower().Contains("productcategory"))
                    {
                        lstProductCategory = JSONHelper.JsonDeserialize<List<ProductCategory>>(results);
                        // Produces entries such as "Pumps(P1)" for Description "Pumps" and Code
                        // "P1". The code inside the last brackets is what BindListView and
                        // btnUpload_Click later extract and send.
                        suggestions = lstProductCategory.Select(a => a.Description + "(" + a.Code + ")").ToList();
                    }
                    else if (type.ToLower().Contains("model"))
                    {
                        lstModelInfo = JSONHelper.JsonDeserialize<List<ModelInfo>>(results);
                        suggestions = lstModelInfo.Select(a => a.Description + "(" + a.Code + ")").ToList();
                    }

                    else if (type.ToLower().Contains("manufacture"))
                    {
                        lstManufactureInfo = JSONHelper.JsonDeserialize<List<ManufactureInfo>>(results);
                        suggestions = lstManufactureInfo.Select(a => a.ManufacturerDesc + "(" + a.ManufacturerCode + ")").ToList();
                    }
                    else
                    {
                        // Any type outside the three branches above is read as EquipmentInfo, and
                        // only UnitNumber is kept.
                        suggestions = JSONHelper.JsonDeserialize<List<EquipmentInfo>>(results).Select(a => a.UnitNumber).ToList();
                    }

                }




            }
            catch (Exception)
            {
                throw;
            }
            return suggestions;
        }
        /// <summary>
        /// Asks the document service for the first ten images stored for the current target and
        /// writes them as an HTML slider list into imagelistview. It returns "success" whenever no
        /// exception is thrown, whatever the service replied.
        /// </summary>
        public string BindListView()
        {

            try
            {

                UserInfo UserInfo = SessionHandler.CurrentUser;
                if (UserInfo == null)
                {
                    UserInfo = new UserInfo();
                }

                List<DocumentInfo> lstimages = new List<DocumentInfo>();

                Dictionary<string, string> inputParameters = new Dictionary<string, string>();
                inputParameters.Add("accesstoken", UserInfo.AccessToken);
                inputParameters.Add("userid", UserInfo.UserId.ToString());
                // Maps hdnCategory to the screen name the document service expects. Any other
                // value sends an empty screen.
                inputParameters.Add("screen", hdnCategory.Value == "Equipment" ? "EquipmentDetails" : hdnCategory.Value == "SubProductCategory" ? "ProductSubCategories" : hdnCategory.Value == "ProductCategory" ? "ProductCategories" : "");
                // searchstring is added only if at least one of the four boxes has text. Its value
                // comes from the box that hdnCategory selects, not necessarily the box that was
                // typed into.
                if (txtUnitNo.Text.Trim() != string.Empty || txtModel.Text.Trim() != string.Empty || txtManufacture.Text.Trim() != string.Empty || txtProdCategory.Text.Trim() != string.Empty)
                {
                    // Autocomplete entries read "Description(Code)", so only the text between the
                    // last "(" and the last ")" is sent, with spaces turned into underscores.
                    // For sub-categories the model code and manufacturer code are joined with "_",
                    // e.g. "Pump(P 1)" and "Acme(AC)" give "P_1_AC". Text without both brackets
                    // is sent trimmed as typed.
                    inputParameters.Add("searchstring", hdnCategory.Value == "Equipment" ? txtUnitNo.Text.Trim() : hdnCategory.Value == "SubProductCategory" ? frmUploadImages.ExtractCode(txtModel.Text).Replace(" ", "_") + "_" + frmUploadImages.ExtractCode(txtManufacture.Text).Replace(" ", "_") : hdnCategory.Value == "ProductCategory" ? frmUploadImages.ExtractCode(txtProdCategory.Text).Replace(" ", "_") : "");
                }
                // The company list holds only the company selected for this request.
                List<string> companylist = new List<string> { ddlcompany.SelectedValue };
                inputParameters.Add("companylist", JSONHelper.JsonSerializer<List<string>>(companylist));
                // pagestart 0 with rowcount 10 asks for the first page of ten images only.
                inputParameters.Add("pagestart", "0");
                inputParameters.Add("rowcount", "10");
                inputParameters.Add("dataLanguageCode", UserInfo.DataLanguageCode);
                String param = JSONHelper.DictionaryToJson(inputParameters);
                // Same quote removal as in getAutoSuggestion, so companylist goes out as an array.
                param = param.Replace("\"[", "[").Replace("]\"", "]");

                RestClient client = new RestClient(Constants.DOCUMENT_SVC_EP, HttpVerb.POST, param, "/document/getimages");
                String results = client.MakeRequest();
                if (results != "")
                {
                    lstimages = JSONHelper.JsonDeserialize<List<DocumentInfo>>(results);
                    if (lstimages.Count > 0)
                    {
                        DataTable dt = new DataTable();
                        dt.Columns.Add("ID");
                        dt.Columns.Add("Picture Name");
                        dt.Columns.Add("Uploaded On");
                        dt.Columns.Add("Time Zone");
                        dt.Columns.Add("Image");
                        string listviewdata = "";
                        listviewdata += "<ul class=\"horizontalSlider slider\">";
                        foreach (DocumentInfo doc in lstimages)
                        {
                            dt.Rows.Add(new object[] { doc.Id, doc.PictureName, doc.UploadedOn, doc.TimeZone, doc.DocumentUrl });
                            string docId = HttpUtility.HtmlAttributeEncode(doc.Id.ToString());
                            // Every id, URL and name is HTML-encoded before it is concatenated
                            // into the markup. UploadedOn is cut to its first ten characters, so a
                            // shorter string would throw ArgumentOutOfRangeException.
                            listviewdata = listviewdata + "<li id=\"img" + docId + "\"><div class=\"divimg\" id=\"divimg_" + docId + "\"><img src=\"" + HttpUtility.HtmlAttributeEncode(doc.DocumentUrl) + "\" height=\"150\" width=\"150\"></br>" + HttpUtility.HtmlEncode(doc.PictureName) + "</br>" + HttpUtility.HtmlEncode(doc.UploadedOn.Substring(0, 10)) + "</br></div></li>";
                        }
                        listviewdata += "</ul>";
                        imagelistview.InnerHtml = listviewdata;
                    }
                    else
                    {
                        // An empty result is reported with the success styling, not as an error.
                        ShowSuccessMessage("No image present.");
                    }
                }
                else
                {
                    lstimages = null;
                    // An empty reply clears the four search boxes before the error message is
                    // shown.
                    ResetPage();
                    ShowErrorMessage("Try again later.");
                }
            }
            catch (Exception )
            {
                throw;
            }
            return "success";
        }

        /// <summary>
        /// After ValidateRequest passes, sends one upload request per posted file, all with the
        /// same screen, search string and company. It then reports success only if every file
        /// returned a DocumentUrl, and clears the search boxes in every case where validation
        /// passed.
        /// </summary>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateRequest())
                {
                    UserInfo UserInfo = SessionHandler.CurrentUser;
                    if (UserInfo == null)
                    {
                        UserInfo = new UserInfo();
                    }
                    // The company list holds only the selected company, the same as in BindListView.
                    List<string> companylist = new List<string> { ddlcompany.SelectedValue };
                    string searchscreen = hdnCategory.Value == "Equipment" ? "EquipmentDetails" : hdnCategory.Value == "SubProductCategory" ? "ProductSubCategories" : hdnCategory.Value == "ProductCategory" ? "ProductCategories" : "";
                    // Here the codes are joined first and spaces replaced afterwards, which gives
                    // the same value as BindListView. For example, "Pump(P 1)" and "Acme(AC)"
                    // become "P_1_AC".
                    string searchionkeynames = hdnCategory.Value == "Equipment" ? txtUnitNo.Text.Trim() : hdnCategory.Value == "SubProductCategory" ? frmUploadImages.ExtractCode(txtModel.Text) + "_" + frmUploadImages.ExtractCode(txtManufacture.Text) : hdnCategory.Value == "ProductCategory" ? frmUploadImages.ExtractCode(txtProdCategory.Text) : "";

                    Dictionary<string, string> inputparams = new Dictionary<string, string>()
                    {
                    {"accesstoken", UserInfo.AccessToken },
                    {"userid",UserInfo.UserId.ToString() },
                    {"screen", searchscreen},
                    {"searchstring", searchionkeynames.Replace(" ","_")},
                    {"companylist", JSONHelper.JsonSerializer<List<string>>(companylist) },
                    {"dataLanguageCode", UserInfo.DataLanguageCode}
                    };
                    // flag counts files whose reply carried a DocumentUrl, and flagdupuploaded
                    // adds up their IsUpdated values.
                    int flag = 0;
                    int flagdupuploaded = 0;
                    string param;
                    {
                        foreach (HttpPostedFile att in fu_images.PostedFiles)
                        {
                            // Only the file name is kept, without any client-side path that some
                            // browsers send.
                            inputparams.Add("picturename", System.IO.Path.GetFileName(att.FileName));
                            Stream myStream = att.InputStream;
                            BinaryReader br = new BinaryReader(myStream);
                            // Reads the whole upload into memory. The length is cast to int, which
                            // limits the size to int.MaxValue bytes.
                            Byte[] img = br.ReadBytes((int)myStream.Length);
                            String Base64StringVale = Convert.ToBase64String(img, 0, img.Length);
                            inputparams.Add("image", Base64StringVale);
                            param = JSONHelper.DictionaryToJson(inputparams);
                            param = param.Replace("\"[", "[").Replace("]\"", "]");
                            RestClient client = new RestClient(Constants.DOCUMENT_SVC_EP, HttpVerb.POST, param, "/document/uploadimages");
                            String results = client.MakeRequest();
                            // The reply is deserialized without checking for an empty string
                            // first, unlike the other service calls on this page.
                            DocumentInfo doc = JSONHelper.JsonDeserialize<DocumentInfo>(results);
                            if (doc != null && !string.IsNullOrEmpty(doc.DocumentUrl))
                            {
                                flag++;
                                flagdupuploaded = flagdupuploaded + doc.IsUpdated;
                            }
                            // Both per-file keys are removed so the next iteration's Add calls
                            // don't fail on duplicate keys.
                            inputparams.Remove("picturename");
                            inputparams.Remove("image");
                        }

                        // Every file has to succeed. For example, if 2 of 3 files return a
                        // DocumentUrl, the error message is shown.
                        if (flag == fu_images.PostedFiles.Count() && flag > 0)
                        {
                            // "Image Updated" is shown only for category screens, and only when at
                            // least one reply had a positive IsUpdated. Equipment uploads always
                            // report "Image Uploaded.".
                            if (searchscreen != "EquipmentDetails" && flagdupuploaded > 0)
                            {
                                ShowSuccessMessage("Image Updated");
                            }
                            else
                            {
                                ShowSuccessMessage("Image Uploaded.");
                            }

                        }
                        else
                        {
                            ShowErrorMessage("Could not process your request. Please try again later.");
                        }
                    }

                    // The search boxes are cleared whether the uploads succeeded or not. The image
                    // list isn't rebound here.
                    ResetPage();
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }

            
        }

        /// <summary>
        /// Shows the shared message panel with the error CSS class and a cross icon. The text is
        /// set as InnerHtml, so any markup in it is rendered.
        /// </summary>
        private void ShowErrorMessage(String errorMessage)
        {
            try
            {
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                lblStatusMessage.InnerHtml = errorMessage;

            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Function to show success message to the user when operation is successful.
        /// </summary>
        /// <param name="successMessage"></param>
        private void ShowSuccessMessage(String successMessage)
        {
            try
            {

                // The same panel and label as ShowErrorMessage, switched to the success class and
                // a check icon.
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "success-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");
                lblStatusMessage.InnerHtml = successMessage;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Clears only the four search boxes. The company choice, hdnCategory and the rendered
        /// image list stay as they are.
        /// </summary>
        public void ResetPage()
        {
            txtManufacture.Text = "";
            txtModel.Text = "";
            txtProdCategory.Text = "";
            txtUnitNo.Text = "";
        }

        /// <summary>
        /// Runs the checks in a fixed order and shows only the first failure. A hdnCategory value
        /// outside the three known ones skips the text checks, and only the Equipment category may
        /// upload more than one file.
        /// </summary>
        public Boolean ValidateRequest()
        {

            IList<HttpPostedFile> uploadedFiles = fu_images.PostedFiles;
            string message = "";
            if (hdnCategory.Value == "Equipment" && txtUnitNo.Text=="")
                message = "Kindly mention unit number.";
            else if (hdnCategory.Value == "SubProductCategory" && txtManufacture.Text == "")
                message = "Kindly mention Manufacturer.";
            else if (hdnCategory.Value == "SubProductCategory" && txtModel.Text == "")
                message = "Kindly mention Model.";
            else if (hdnCategory.Value == "ProductCategory" && txtProdCategory.Text == "")
                message = "Kindly mention Product Category.";
            else if (uploadedFiles.Count() == 0 || fu_images.FileBytes.Length == 0)
                message = "No image uploaded. Kindly choose image.";
            else if (uploadedFiles.Count() > 1 && hdnCategory.Value != "Equipment")
                message = "Only 1 image is allowed in case of Product Category and Sub Product Category.";
            else message = "";
            // An empty message means every check passed. Otherwise the message is shown and the
            // upload is blocked.
            if (message != "")
            {
                ShowErrorMessage(message);
                return false;
            }
            else return true;
        }

        protected void txtProdCategory_TextChanged(object sender, EventArgs e)
        {
            // Each search box change re-queries the document service so the image list matches the
            // new entry. The same applies to the three handlers below.
            BindListView();
        }

        protected void txtModel_TextChanged(object sender, EventArgs e)
        {
            BindListView();
        }

        protected void txtManufacture_TextChanged(object sender, EventArgs e)
        {
            BindListView();
        }

        protected void txtUnitNo_TextChanged(object sender, EventArgs e)
        {
            BindListView();
        }
    }
}
