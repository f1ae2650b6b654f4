/*
 * Finds images and linked documents for equipment units, models and product categories in a remote
 * document service, and uploads or replaces images there. Each search first posts a session name
 * to the mapping service under the "IDMservice" base URL to get argument templates.
 * createJsonObjectForFileSearch turns those templates into a SearchDocumentRequest, which is
 * serialized with slashes turned into spaces and double quotes into single quotes, and has its
 * <%...%> placeholders filled. The request is then posted with a bearer token from
 * GetIDMServiceAccessToken to the search endpoint under "IDMinforservice" through
 * IDMdocumentRequest. Results are flattened into URL lists, pid-to-URL dictionaries or
 * DocumentDetails, and image lookups fall back from unit to model to product category to a
 * NO_IMAGE.png URL built from AppSettings. Uploads follow the same path, using attribute mappings
 * and a BASE64STRING placeholder that is swapped for the image after serialization.
 */
#region Namespaces
using MELNELIN.eInfra.DiagnosticsSetup;
using MELNELIN.eSales.Entities;
using MELNELIN.eSales.Utilities;
using MELNELIN.Tenant.Data;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using System.Configuration;
using System.Collections.Specialized;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Text;


#endregion Namespaces

namespace MELNELIN.Document.Business
{
    /// <summary>
    /// Keeps no per-call state. Each method reads the key vault flag and service URLs again through
    /// a new TenantDataHelper, so an instance can be reused between calls.
    /// </summary>
    public class IdmManager
    {
        /// <summary>
        /// Read once when the manager is constructed. Only GetDefaultImage uses this field; the
        /// other methods read ConfigurationManager.AppSettings directly.
        /// </summary>
        NameValueCollection appsettings = ConfigurationManager.AppSettings;

        /// <summary>
        /// Posts the input dictionary as JSON to the mapping endpoint and returns the argument
        /// templates (key, value, operator, logical type) that createJsonObjectForFileSearch
        /// expands. The caller picks which template set comes back through the "session" entry,
        /// such as "EquipmentDetails" or "ProductCategories".
        /// </summary>
        public List<SearchDataItem> Getsearchquerymapping(Dictionary<string, string> alluserinputs)
        {
            String JsonDataLookUp = JSONHelper.DictionaryToJson(alluserinputs);
            Dictionary<string, string> keyvaultappconfig = new Dictionary<string, string>();

            TenantDataHelper tenantHelper = new TenantDataHelper();
            // When the key vault is enabled, the base URL must be present in keyvaultappconfig
            // under "IDMservice", or the dictionary indexer throws KeyNotFoundException. Otherwise
            // the URL comes from AppSettings.
            var iskeyvaultenabled = tenantHelper.EnableKeyVault();
            if (iskeyvaultenabled)
            {
                keyvaultappconfig = tenantHelper.GetKeyVaultAppConfig();
            }
            // The endpoint name is appended directly to the base URL, so the configured value has
            // to end with its own path separator.
            var strResponse = new RestClient((iskeyvaultenabled ? keyvaultappconfig["IDMservice"] : ConfigurationManager.AppSettings["IDMservice"]) + "getsearchquerymapping", HttpVerb.POST, JsonDataLookUp, "").MakeRequest();
            return JSONHelper.ConvertJsonStringToSearchDataItem(strResponse);
        }

        //Get images based on unit number
        public EquipmentInfo GetEquipmentImages(EquipmentInfo equipment, List<string> companylist, string dataLanguageCode)
        {
            // Fills equipment.ImageURL and returns the same object it was given. The list holds
            // every jpg found for the unit number when the search matches. If nothing matches, it
            // holds one fallback URL (model image, then category image, then the default image).
            // Any exception inside the try also gives a one-element default list.
            string strResponse = string.Empty;
            List<string> URLList = null;
            Dictionary<string, string> userinputs = new Dictionary<string, string>();

            // These four inputs select the EquipmentDetails template set. The other search methods
            // send the same keys with a different session.
            userinputs.Add("searchby", "allfiles");
            userinputs.Add("session", "EquipmentDetails");
            userinputs.Add("dealercode", "0");
            userinputs.Add("product", "e360");



            List<SearchDataItem> querymapping = Getsearchquerymapping(userinputs);

            // A searchcount of 0 drops every "<%SearchString%>" template, so this search is
            // narrowed only through placeholders such as <%UnitNo%> that are filled in the
            // serialized text.
            SearchDocumentRequest searchdocument = createJsonObjectForFileSearch(querymapping, 0);
            // The slash and quote rewrites run on the whole serialized text before the
            // placeholders are filled, so a unit number such as "A/12" is inserted unchanged. Only
            // companylist[0] is used, and an empty company list throws here, outside the try,
            // straight to the caller.
            string postdata = JSONHelper.JsonSerializer<SearchDocumentRequest>(searchdocument).ToString().Replace('/', ' ').Replace('"', '\'').Replace("<%UnitNo%>", equipment.UnitNumber).Replace("<%FileType%>", "jpg").Replace("<%Company%>", companylist[0]);

            try
            {
                string idmserviceaccesstoken = GetIDMServiceAccessToken();


                // With a null token no request is sent and strResponse stays empty. That empty
                // text still goes to the deserializer below, and any exception it raises ends in
                // the default-image catch.
                if (idmserviceaccesstoken != null)
                {
                    Dictionary<string, string> keyvaultappconfig = new Dictionary<string, string>();
                    TenantDataHelper tenantHelper = new TenantDataHelper();
                    var iskeyvaultenabled = tenantHelper.EnableKeyVault();
                    if (iskeyvaultenabled)
                    {
                        keyvaultappconfig = tenantHelper.GetKeyVaultAppConfig();
                    }
                    string url = iskeyvaultenabled ? keyvaultappconfig["IDMinforservice"] : ConfigurationManager.AppSettings["IDMinforservice"];
                    // %24 is the URL-encoded "$", so the query parameters are $offset=0,
                    // $limit=1000 and $includeCount=true. Only the first page of up to 1000 items
                    // is requested.
                    strResponse = IDMdocumentRequest(idmserviceaccesstoken, postdata, url + "items/search?%24offset=0&%24limit=1000&%24includeCount=true", true, "POST");
                }
                SearchDocumentResponse queryresponse = JSONHelper.JsonDeserialize<SearchDocumentResponse>(strResponse);
                // The converter returns null both for a zero searchCount and when it fails before
                // building its list. Both cases lead into the model/category fallback below.
                URLList = SearchObjectToURLListconvertor(queryresponse);
                if (URLList == null)
                {
                    string ImageURL = null;
                    //If no image found for unit fetch the image for model and if no image found for model fetch image for PC(If model or PC not found then Get Default image)
                    List<ModelInfo> modelinfolist = new List<ModelInfo>();
                    // Builds a one-model list from the equipment's manufacturer and model code.
                    // Passing source "EquipmentDetails" stops GetProductSubCategoriesImages from
                    // applying its own category and default fallback, so this method controls the
                    // chain.
                    ModelInfo modelinfoobj = new ModelInfo();
                    modelinfoobj.Manufacturer = equipment.Manufacturer;
                    modelinfoobj.Code = equipment.ModelCode;
                    modelinfolist.Add(modelinfoobj);
                    modelinfolist = GetProductSubCategoriesImages(modelinfolist, companylist, "EquipmentDetails", dataLanguageCode);
                    // If the model search itself throws, its catch puts a "ProductSubCategories_"
                    // default URL into ImageURL. That value is non-empty, so the category step is
                    // skipped and that default is used.
                    if ((modelinfolist[0].ImageURL == "") || (modelinfolist[0].ImageURL == null))
                    {
                        List<ProductCategory> productcategorylist = new List<ProductCategory>();
                        ProductCategory productcategoryobj = new ProductCategory();
                        productcategoryobj.Code = equipment.ProductCategoryCode;
                        productcategorylist.Add(productcategoryobj);
                        // Same idea for the product category: source "EquipmentDetails" means an
                        // unmatched category comes back with an empty URL rather than a
                        // substituted default.
                        productcategorylist = GetProductCategoryImages(productcategorylist, companylist, "EquipmentDetails", dataLanguageCode);
                        if ((productcategorylist[0].ImageURL == "") || (productcategorylist[0].ImageURL == null))
                        {
                            // The screen code joins the screen name and the first company with an
                            // underscore, for example "EquipmentDetails_01".
                            ImageURL = GetDefaultImage("EquipmentDetails_" + companylist[0]);
                        }
                        else
                        {
                            ImageURL = productcategorylist[0].ImageURL;
                        }
                    }
                    else
                    {
                        ImageURL = modelinfolist[0].ImageURL;
                    }
                    // The fallback path always produces exactly one URL.
                    URLList = new List<string>();
                    URLList.Add(ImageURL);
                }
            }
            catch
            {
                // Catches anything from the token call, search, deserialization or fallback
                // lookups, discards the exception and replaces the result with one default image.
                var ImageURL = GetDefaultImage("EquipmentDetails_" + companylist[0]);
                URLList = new List<string>();
                URLList.Add(ImageURL);
                //Get Default image
            }



            // Assigned on every path: search hits, fallback, or default.
            equipment.ImageURL = URLList;

            return equipment;
        }

        /*Get images based on models*/
        public List<ModelInfo> GetProductSubCategoriesImages(List<ModelInfo> modellist, List<string> companylist, string source, string dataLanguageCode)
        {
            // Looks up images for several models with one batched search. Each model fills its own
            // numbered argument slot. Response items are matched back to models through the
            // "MDS_id23" attribute, using the same normalized code_manufacturer string. Every
            // model that gets through the loop has IsImageFromIdm set. Only when source is
            // "ProductSubCategories" do unmatched models fall back to a category image and then to
            // the default image. The list passed in is modified and returned.
            string strResponse = string.Empty;
            Dictionary<string, string> userinputs = new Dictionary<string, string>();

            userinputs.Add("searchby", "allfiles");
            userinputs.Add("session", "ProductSubCategories");
            userinputs.Add("dealercode", "0");
            userinputs.Add("product", "e360");
            List<SearchDataItem> querymapping = Getsearchquerymapping(userinputs);

            // Passing the model count turns each "<%SearchString%>" template into numbered copies
            // "<%SearchString%>0", "<%SearchString%>1" and so on, one per model.
            SearchDocumentRequest searchdocument = createJsonObjectForFileSearch(querymapping, modellist.Count);
            // These loops run before the try, so a model with a null Code or Manufacturer throws
            // to the caller instead of giving default images.
            for (int i = 0; i < modellist.Count; i++)
            {
                for (int j = 0; j < searchdocument.queries.query[0].arguments.argument.Count; j++)
                {
                    // Exact string equality keeps slot 1 apart from slot 10 and above. With two
                    // models, model 0 fills "<%SearchString%>0" and keeps the template's logical
                    // type, while model 1 fills "<%SearchString%>1" and is switched to OR.
                    if (searchdocument.queries.query[0].arguments.argument[j].value == "<%SearchString%>" + (i).ToString())
                    {
                        // The value is built by trimming, turning spaces into underscores,
                        // dropping apostrophes, and then removing slashes, commas, angle brackets,
                        // double quotes, colons, asterisks, question marks and vertical bars. The
                        // code and manufacturer are joined with "_". For example, code " 320 D/L"
                        // and manufacturer "Abc Co's" give "320_DL_Abc_Cos".
                        searchdocument.queries.query[0].arguments.argument[j].value = System.Text.RegularExpressions.Regex.Replace(modellist[i].Code.Trim().Replace(" ", "_").Replace("'", ""), @"[/,\,<,>,"",:,*,?,|]", "") + "_" + System.Text.RegularExpressions.Regex.Replace(modellist[i].Manufacturer.Trim().Replace(" ", "_").Replace("'", ""), @"[/,\,<,>,"",:,*,?,|]", "");
                        if (i > 0)
                        {
                            searchdocument.queries.query[0].arguments.argument[j].logicalType = "OR";
                        }
                    }
                }
            }

            // <%Screen%> is always filled with "ProductSubCategories", whatever source the caller
            // passed.
            string postdata = JSONHelper.JsonSerializer<SearchDocumentRequest>(searchdocument).ToString().Replace('/', ' ').Replace('"', '\'').Replace("<%FileType%>", "jpg").Replace("<%Company%>", companylist[0]).Replace("<%Screen%>", "ProductSubCategories");

            try
            {
                string idmserviceaccesstoken = GetIDMServiceAccessToken();
                // Holds the category lookup result. It is filled at most once per call, from the
                // first model that has no image. Later unmatched models reuse datalist[0] even
                // when their ProductCategoryCode differs.
                List<ProductCategory> datalist = new List<ProductCategory>();
                // Without a token no search is sent and the empty response goes to the
                // deserializer. If that throws, the catch gives every model the default image.
                if (idmserviceaccesstoken != null)
                {
                    Dictionary<string, string> keyvaultappconfig = new Dictionary<string, string>();
                    TenantDataHelper tenantHelper = new TenantDataHelper();
                    var iskeyvaultenabled = tenantHelper.EnableKeyVault();
                    if (iskeyvaultenabled)
                    {
                        keyvaultappconfig = tenantHelper.GetKeyVaultAppConfig();
                    }
                    string url = iskeyvaultenabled ? keyvaultappconfig["IDMinforservice"] : ConfigurationManager.AppSettings["IDMinforservice"];
                    strResponse = IDMdocumentRequest(idmserviceaccesstoken, postdata, url + "items/search?%24offset=0&%24limit=1000&%24includeCount=true", true, "POST");
                }
                SearchDocumentResponse queryresponse = JSONHelper.JsonDeserialize<SearchDocumentResponse>(strResponse);
                for (int i = 0; i < modellist.Count; i++)
                {
                    // The bound comes from searchCount, not from item.Count. An item list shorter
                    // than that count throws an index error, which ends in the catch below.
                    for (int j = 0; j < Convert.ToInt32(queryresponse.items.searchCount); j++)
                    {
                        for (int k = 0; k < queryresponse.items.item[j].attrs.attr.Count; k++)
                        {
                            // The same normalization as the request is applied, so the stored
                            // "MDS_id23" value must equal the code_manufacturer string exactly.
                            // When several items match, the last one wins, and its first resource
                            // URL is used.
                            if ((queryresponse.items.item[j].attrs.attr[k].name == "MDS_id23") && (System.Text.RegularExpressions.Regex.Replace(modellist[i].Code.Trim().Replace(" ", "_").Replace("'", ""), @"[/,\,<,>,"",:,*,?,|]", "") + "_" + System.Text.RegularExpressions.Regex.Replace(modellist[i].Manufacturer.Trim().Replace(" ", "_").Replace("'", ""), @"[/,\,<,>,"",:,*,?,|]", "")) == queryresponse.items.item[j].attrs.attr[k].value)
                            {
                                modellist[i].ImageURL = queryresponse.items.item[j].resrs.res[0].url;
                            }
                        }
                    }
                    // Only the ProductSubCategories screen gets the fallback here. The
                    // EquipmentDetails caller applies its own chain.
                    if (source == "ProductSubCategories")
                    {
                        if ((modellist[i].ImageURL == "") || (modellist[i].ImageURL == null))
                        {
                            if (datalist.Count == 0)
                            {
                                ProductCategory productcategoryobj = new ProductCategory();
                                productcategoryobj.Code = modellist[i].ProductCategoryCode;
                                datalist.Add(productcategoryobj);
                                // Passes source "ProductSubCategories", so an unmatched category
                                // comes back with an empty URL and this method supplies the
                                // ProductSubCategories default instead. If the category search
                                // throws, its catch fills a ProductCategories default, which is
                                // then used here.
                                datalist = GetProductCategoryImages(datalist, companylist, "ProductSubCategories", dataLanguageCode);
                            }

                            if ((datalist.Count == 0) || ((datalist[0].ImageURL == "") || (datalist[0].ImageURL == null)))
                            {
                                modellist[i].ImageURL = GetDefaultImage("ProductSubCategories_" + companylist[0]);
                            }
                            else
                            {
                                modellist[i].ImageURL = datalist[0].ImageURL;
                            }
                        }
                    }

                    // Set for every model that gets here, whether its URL came from the search,
                    // the category, the default image or nothing at all. It is not set on the
                    // catch path.
                    modellist[i].IsImageFromIdm = true;
                }
            }
            catch
            {
                // Overwrites every model's URL with the default, including models already matched
                // before the exception.
                for (int i = 0; i < modellist.Count; i++)
                {
                    modellist[i].ImageURL = GetDefaultImage("ProductSubCategories_" + companylist[0]);
                    //Get Default image
                }

            }
            return modellist;
        }

        /*Get Product Category images*/
        public List<ProductCategory> GetProductCategoryImages(List<ProductCategory> productlist, List<string> companylist, string source, string dataLanguageCode)
        {
            // Same batched search as the model version, for product categories. Each category's
            // trimmed code is the search value, and results are matched on "MDS_id23" against the
            // trimmed code. Only a "ProductCategories" source substitutes a default for an
            // unmatched category, and the list passed in is updated in place and returned.
            string strResponse = string.Empty;
            Dictionary<string, string> userinputs = new Dictionary<string, string>();

            userinputs.Add("searchby", "allfiles");
            userinputs.Add("session", "ProductCategories");
            userinputs.Add("dealercode", "0");
            userinputs.Add("product", "e360");
            List<SearchDataItem> querymapping = Getsearchquerymapping(userinputs);

            SearchDocumentRequest searchdocument = createJsonObjectForFileSearch(querymapping, productlist.Count);

            for (int i = 0; i < productlist.Count; i++)
            {
                for (int j = 0; j < searchdocument.queries.query[0].arguments.argument.Count; j++)
                {
                    if (searchdocument.queries.query[0].arguments.argument[j].value == "<%SearchString%>" + (i).ToString())
                    {
                        // Only the punctuation regex is applied; spaces are kept, unlike the model
                        // key. For example, " EX, 12 " becomes "EX 12".
                        searchdocument.queries.query[0].arguments.argument[j].value = System.Text.RegularExpressions.Regex.Replace(productlist[i].Code.Trim(), @"[/,\,<,>,"",:,*,?,|]", "");
                        if (i > 0)
                        {
                            searchdocument.queries.query[0].arguments.argument[j].logicalType = "OR";
                        }
                    }
                }
            }

            string postdata = JSONHelper.JsonSerializer<SearchDocumentRequest>(searchdocument).ToString().Replace('/', ' ').Replace('"', '\'').Replace("<%FileType%>", "jpg").Replace("<%Company%>", companylist[0]).Replace("<%Screen%>", "ProductCategories");


            try
            {
                
                // This method has no null-token check. The search is always sent, and a null token
                // yields the header value "Bearer " alone.
                string idmserviceaccesstoken = GetIDMServiceAccessToken();
                Dictionary<string, string> keyvaultappconfig = new Dictionary<string, string>();
                TenantDataHelper tenantHelper = new TenantDataHelper();
                var iskeyvaultenabled = tenantHelper.EnableKeyVault();
                if (iskeyvaultenabled)
                {
                    keyvaultappconfig = tenantHelper.GetKeyVaultAppConfig();
                }
                string url = iskeyvaultenabled ? keyvaultappconfig["IDMinforservice"] : ConfigurationManager.AppSettings["IDMinforservice"];
                strResponse = IDMdocumentRequest(idmserviceaccesstoken, postdata, url + "items/search?%24offset=0&%24limit=1000&%24includeCount=true", true, "POST");
                SearchDocumentResponse queryresponse = JSONHelper.JsonDeserialize<SearchDocumentResponse>(strResponse);
                for (int i = 0; i < productlist.Count; i++)
                {
                    for (int j = 0; j < Convert.ToInt32(queryresponse.items.searchCount); j++)
                    {
                        for (int k = 0; k < queryresponse.items.item[j].attrs.attr.Count; k++)
                        {
                            // The first matching item's URL is replaced by any later match, so the
                            // last match wins.
                            if ((queryresponse.items.item[j].attrs.attr[k].name == "MDS_id23") && (productlist[i].Code.Trim() == queryresponse.items.item[j].attrs.attr[k].value))
                            {
                                productlist[i].ImageURL = queryresponse.items.item[j].resrs.res[0].url;
                            }
                        }
                    }
                    // Other sources, such as the two callers above, get an empty ImageURL back for
                    // unmatched categories and decide the fallback themselves.
                    if (source == "ProductCategories")
                    {
                        if ((productlist[i].ImageURL == "") || (productlist[i].ImageURL == null))
                        {
                            productlist[i].ImageURL = GetDefaultImage("ProductCategories_" + companylist[0]);
                        }
                    }

                    // Marks every category that got through the loop, matched or not.
                    productlist[i].IsImageFromIdm = true;
                }
            }
            catch
            {
                // Any failure, including a missing "IDMinforservice" key or a bad response, gives
                // every category the ProductCategories default image.
                for (int i = 0; i < productlist.Count; i++)
                {
                    productlist[i].ImageURL = GetDefaultImage("ProductCategories_" + companylist[0]);
                    //Get Default image
                }

            }
            return productlist;
        }

        /// <summary>
        /// Sends one HTTP request with a bearer token and returns the response body as text. Method
        /// is the verb string (the callers here use "POST" or "PUT"). isJson chooses JSON or XML
        /// for both Accept and Content-Type. An empty or null PostData sends no body. Exceptions
        /// are rethrown unchanged.
        /// </summary>
        public string IDMdocumentRequest(string idmserviceaccesstoken, string PostData, string RequestUrl, bool isJson, string Method)
        {
            // Make a request for JSON format responses
            String responseText = String.Empty;
            try
            {
                HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(RequestUrl);
                webrequest.Method = Method;
                // ContentLength has to be set before GetRequestStream. Zero is the value used when
                // no body is written, and the write below replaces it.
                webrequest.ContentLength = 0;
                // The timeout is in milliseconds, so 600000 is ten minutes.
                webrequest.Timeout = 600000;
                webrequest.Headers.Add("Authorization", "Bearer " + idmserviceaccesstoken);

                if (isJson == true) // if request is for json attributes
                {
                    webrequest.Accept = "application/json; charset=UTF-8";
                    webrequest.ContentType = "application/json; charset=UTF-8";
                }
                else
                {
                    webrequest.Accept = "application/xml; charset=UTF-8";
                    webrequest.ContentType = "application/xml; charset=UTF-8";
                }

                // ServicePointManager is process-wide, so each call replaces any validation
                // callback set elsewhere in the process. This one accepts a certificate only when
                // there are no SSL policy errors.
                ServicePointManager.ServerCertificateValidationCallback = delegate (object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; };

                if (!String.IsNullOrEmpty(PostData))
                {
                    // The length is the UTF-8 byte count, not the character count. A body "é" is 1
                    // character but 2 bytes.
                    var content = Encoding.GetEncoding("UTF-8").GetBytes(PostData);

                    webrequest.ContentLength = content.Length;
                    using (var writer = webrequest.GetRequestStream())
                    {
                        writer.Write(content, 0, content.Length);
                    }
                }


                using (HttpWebResponse webresponse = (HttpWebResponse)webrequest.GetResponse())
                {
                    // GetResponse already throws WebException for error statuses. This check also
                    // rejects successful codes other than 200, such as 201 or 204.
                    if (webresponse.StatusCode != HttpStatusCode.OK)
                        throw new ApplicationException(string.Format("Request failed. Received HTTP {0}", webresponse.StatusCode));

                    // Grab the respone
                    using (Stream responseStream = webresponse.GetResponseStream())
                    {
                        // A null stream leaves responseText as the empty string.
                        if (responseStream != null)
                        {
                            using (StreamReader reader = new StreamReader(responseStream))
                            {
                                responseText = reader.ReadToEnd();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return responseText;
        }

        /// <summary>
        /// Posts an empty body to "getAccessToken" and takes the token from the raw text by
        /// splitting on double quotes and taking element 3, so the token must be the first string
        /// value in the response. For example, {"token":"abc123"} splits into "{", "token", ":",
        /// "abc123", "}", and index 3 is "abc123". An empty response returns null, which the
        /// callers treat as "skip the request". A response with fewer than three quotes throws
        /// IndexOutOfRangeException to the caller.
        /// </summary>
        public string GetIDMServiceAccessToken()
        {
            var strResponse = string.Empty;
            try
            {
                Dictionary<string, string> keyvaultappconfig = new Dictionary<string, string>();
                TenantDataHelper tenantHelper = new TenantDataHelper();
                var iskeyvaultenabled = tenantHelper.EnableKeyVault();
                if (iskeyvaultenabled)
                {
                    keyvaultappconfig = tenantHelper.GetKeyVaultAppConfig();
                }

                var response = new RestClient((iskeyvaultenabled ? keyvaultappconfig["IDMservice"] : ConfigurationManager.AppSettings["IDMservice"]) + "getAccessToken", HttpVerb.POST, "", "").MakeRequest();
                if (response == "")
                {
                    strResponse = null;
                }
                else
                {
                    // Both separator arguments are the same character, so this is a plain split on
                    // the double quote.
                    strResponse = response.Split('\"', '\"')[3];
                }

            }
            catch (Exception)
            {
                throw;
            }
            return strResponse;
        }

        /// <summary>
        /// Builds a request with one Query. The entity name is "MDS_GenericDocument" unless a
        /// template keyed "MDS_EntityName" overrides it; if there are several, the last one wins.
        /// Text search is off. A null or empty template list gives a query with no arguments. For
        /// example, templates [MDS_EntityName=X, A=&lt;%Company%&gt;, B=&lt;%SearchString%&gt;]
        /// with searchcount 2 give entity X and the arguments A=&lt;%Company%&gt;,
        /// B=&lt;%SearchString%&gt;0 and B=&lt;%SearchString%&gt;1.
        /// </summary>
        public SearchDocumentRequest createJsonObjectForFileSearch(List<SearchDataItem> querymappinglist, int searchcount)
        {
            SearchDocumentRequest searchdocument = null;
            try
            {
                string entityname = "MDS_GenericDocument";

                searchdocument = new SearchDocumentRequest();
                Queries queries = new Queries();
                List<Argument> argumentlist = new List<Argument>();
                if (querymappinglist != null)
                {
                    if (querymappinglist.Count > 0)
                    {
                        for (int i = 0; i < querymappinglist.Count; i++)
                        {
                            if (querymappinglist[i].key == "MDS_EntityName")
                            {
                                entityname = querymappinglist[i].value;
                            }
                            else
                            {
                                // Only a value exactly equal to "<%SearchString%>" is expanded.
                                // All other values are copied once, with their placeholders left
                                // for the caller's text replacement.
                                if (querymappinglist[i].value == "<%SearchString%>")
                                {
                                    for (int j = 0; j < searchcount; j++)
                                    {
                                        Argument arg = new Argument();
                                        arg.key = querymappinglist[i].key;
                                        // The numeric suffix is how GetProductSubCategoriesImages
                                        // and GetProductCategoryImages find the slot for item i.
                                        arg.value = querymappinglist[i].value + j.ToString();
                                        arg.@operator = querymappinglist[i].@operator;
                                        arg.logicalType = querymappinglist[i].LogicalType;
                                        argumentlist.Add(arg);
                                    }
                                }
                                else
                                {
                                    Argument arg = new Argument();
                                    arg.key = querymappinglist[i].key;
                                    arg.value = querymappinglist[i].value;
                                    arg.@operator = querymappinglist[i].@operator;
                                    arg.logicalType = querymappinglist[i].LogicalType;
                                    argumentlist.Add(arg);
                                }
                            }
                        }
                    }
                   
                }
                Arguments arguments = new Arguments();
                arguments.argument = argumentlist;
                Query query = new Query();
                query.entities = entityname;
                query.useTextSearch = false;
                query.arguments = arguments;
                List<Query> querylist = new List<Query>();
                querylist.Add(query);
                queries.query = querylist;
                searchdocument.queries = queries;
            }
            catch (Exception)
            {
                throw;
            }
            return searchdocument;
        }

        /// <summary>
        /// Returns the first resource URL of each item, up to searchCount. It returns null for a
        /// zero count or for a failure before the list exists, such as a null response. A failure
        /// partway through the loop is swallowed and returns the URLs collected so far.
        /// </summary>
        public List<string> SearchObjectToURLListconvertor(SearchDocumentResponse queryresponse)
        {
            List<string> URLList = null;
            try
            {
                // searchCount is converted with Convert.ToInt32, so a null count becomes 0 and a
                // non-numeric one throws into the empty catch.
                if (Convert.ToInt32(queryresponse.items.searchCount) > 0)
                {
                    URLList = new List<string>();
                    for (int i = 0; i < Convert.ToInt32(queryresponse.items.searchCount); i++)
                    {
                        string url = queryresponse.items.item[i].resrs.res[0].url;
                        URLList.Add(url);
                    }
                }
            }
            catch (Exception)
            {
            }
            return URLList;
        }

        /// <summary>
        /// Same walk as SearchObjectToURLListconvertor, but each entry is a dictionary holding one
        /// pid-to-URL pair, so entries with the same pid stay separate. A zero count gives null,
        /// and a mid-loop failure returns the entries collected so far.
        /// </summary>
        public List<Dictionary<string, string>> SearchObjectToURLListConvertorWithPid(SearchDocumentResponse queryresponse)
        {
            List<Dictionary<string, string>> documentdata = null;
            try
            {
                if (Convert.ToInt32(queryresponse.items.searchCount) > 0)
                {
                    documentdata = new List<Dictionary<string, string>>();
                    for (int i = 0; i < Convert.ToInt32(queryresponse.items.searchCount); i++)
                    {
                        Dictionary<string, string> keyvaluedata = new Dictionary<string, string>();
                        keyvaluedata.Add(queryresponse.items.item[i].pid, queryresponse.items.item[i].resrs.res[0].url);
                        documentdata.Add(keyvaluedata);
                    }
                }
            }
            catch (Exception)
            {
            }
            return documentdata;
        }

        public string GetDefaultImage(string screencode)
        {
            TraceUtils.TraceMethodEntry("GetDefaultImage_ImageManager");

            TraceUtils.TraceInformation("Parameters - screencode:" + screencode + Environment.NewLine);


            string ImageUrl = "";

            try
            {

                string serveraddress = appsettings["ServerAddress"];
                string serverprotocol = appsettings["Protocol"];
                string serviceuri = appsettings["ServiceURI"];

                // A missing setting joins as an empty string, and the screen code is inserted
                // without URL encoding.
                ImageUrl = serverprotocol + "://" + serveraddress + serviceuri + "screencode=" + screencode + "&imgfile=" + "NO_IMAGE.png";
            }
            catch (Exception ex)
            {
                TraceUtils.TraceError(ex.Message);
                // The exit trace is written only on success; an exception is traced and then
                // rethrown.
                throw;
            }
            TraceUtils.TraceMethodExit("GetDefaultImage_ImageManager");
            return ImageUrl;
        }

        /// <summary>
        /// Works like Getsearchquerymapping, but calls "getattrmapping" and returns DataList
        /// entries (AttributeType, AttributeValue) that describe the attributes of an uploaded
        /// document.
        /// </summary>
        public List<DataList> GetAttributeMapping(Dictionary<string, string> alluserinputs)
        {
            String JsonDataLookUp = JSONHelper.DictionaryToJson(alluserinputs);
            Dictionary<string, string> keyvaultappconfig = new Dictionary<string, string>();

            TenantDataHelper tenantHelper = new TenantDataHelper();
            var iskeyvaultenabled = tenantHelper.EnableKeyVault();
            if (iskeyvaultenabled)
            {
                keyvaultappconfig = tenantHelper.GetKeyVaultAppConfig();
            }
            var strResponse = new RestClient((iskeyvaultenabled ? keyvaultappconfig["IDMservice"] : ConfigurationManager.AppSettings["IDMservice"]) + "getattrmapping", HttpVerb.POST, JsonDataLookUp, "").MakeRequest();
            return JSONHelper.ConvertJsonStringToDataList(strResponse);
        }

        /// <summary>
        /// Uploads an image as a new document, or replaces the image on an existing one. Only an
        /// empty pid selects the POST create path; a null or non-empty pid takes the PUT update
        /// path for that pid. Returns each returned item's pid mapped to its first resource URL.
        /// Throws ApplicationException when nothing comes back.
        /// </summary>
        public Dictionary<string, string> UploadImagesToIdm(string screen, string searchString, string imagebase64, string pictureName, List<string> companylist, string pid, string dataLanguageCode)
        {
            Dictionary<string, string> fileidmdictionary = new Dictionary<string, string>();
            UploadDocument uploaddocument = new UploadDocument();
            UpdateDocument updatedocument = new UpdateDocument();
            List<DataList> attr = null;
            string idmResponse = string.Empty;

            #region IdmUpload

            Dictionary<string, string> userinputs = new Dictionary<string, string>();
            // Unlike the searches, no "searchby" entry is sent, and the caller's screen name picks
            // the attribute template set.
            userinputs.Add("session", screen);
            userinputs.Add("dealercode", "0");
            userinputs.Add("product", "e360");

            attr = GetAttributeMapping(userinputs);
            string postdata = "";
            if (pid != "")
            {
                updatedocument = createJsonObjectForFileUpdate(attr, pictureName, pid);
                // searchString fills both <%UnitNo%> and <%SearchString%>, and <%Source%> is
                // always "e360".
                postdata = JSONHelper.JsonSerializer<UpdateDocument>(updatedocument).ToString().Replace('/', ' ').Replace('"', '\'').Replace("<%UnitNo%>", searchString).Replace("<%SearchString%>", searchString).Replace("<%FileType%>", "jpg").Replace("<%Company%>", companylist[0]).Replace("<%Source%>", "e360");
            }
            else
            {
                uploaddocument = createJsonObjectForFileUpload(attr, pictureName);
                postdata = JSONHelper.JsonSerializer<UploadDocument>(uploaddocument).ToString().Replace('/', ' ').Replace('"', '\'').Replace("<%UnitNo%>", searchString).Replace("<%SearchString%>", searchString).Replace("<%FileType%>", "jpg").Replace("<%Company%>", companylist[0]).Replace("<%Source%>", "e360");
            }
            string idmserviceaccesstoken = GetIDMServiceAccessToken();
            // The image is inserted only after the slash and quote rewrite. A base64 string can
            // contain "/", which that rewrite would have turned into spaces and corrupted.
            postdata = postdata.Replace("BASE64STRING", imagebase64);

            // With a null token nothing is sent, and the empty idmResponse goes on to the
            // deserializer and the check below.
            if (idmserviceaccesstoken != null)
            {
                Dictionary<string, string> keyvaultappconfig = new Dictionary<string, string>();
                TenantDataHelper tenantHelper = new TenantDataHelper();
                var iskeyvaultenabled = tenantHelper.EnableKeyVault();
                if (iskeyvaultenabled)
                {
                    keyvaultappconfig = tenantHelper.GetKeyVaultAppConfig();
                }
                string url = iskeyvaultenabled ? keyvaultappconfig["IDMinforservice"] : ConfigurationManager.AppSettings["IDMinforservice"];
                if (pid != "")
                {
                    // Replaces the content of the existing item, with checkout and checkin done by
                    // the same request through the $checkout and $checkin query flags.
                    idmResponse = IDMdocumentRequest(idmserviceaccesstoken, postdata, url + "items/" + pid + "?%24checkout=true&%24checkin=true", true, "PUT");
                }
                else
                {
                    idmResponse = IDMdocumentRequest(idmserviceaccesstoken, postdata, url + "items?%24checkout=false", true, "POST");
                }
            }

            // The response is read as a JSON array of items. A null or empty result is reported as
            // a failed upload.
            List<Item> item = JSONHelper.JsonDeserialize<List<Item>>(idmResponse);
            if ((idmResponse == null) || (item == null) || (item.Count <= 0))
            {
                throw new ApplicationException("Document not get uploaded");
            }
            foreach (Item it in item)
            {
                foreach (Re re in it.resrs.res)
                {
                    // The break keeps only the first resource of each item. Two returned items
                    // with the same pid would make Add throw ArgumentException.
                    fileidmdictionary.Add(it.pid, re.url);
                    break;
                }
            }
            #endregion
            return fileidmdictionary;
        }

        /// <summary>
        /// Builds the create body. The entity name defaults to "MDS_GenericDocument" and the ACL to
        /// "Public"; mapping entries typed "MDS_EntityName" or "MDS_Acl" override them, and every
        /// other entry becomes a name/value attribute. There is one resource with the file name and
        /// the literal "BASE64STRING", which UploadImagesToIdm swaps for the image data. A null
        /// AttributeValue throws NullReferenceException, which is rethrown.
        /// </summary>
        public UploadDocument createJsonObjectForFileUpload(List<DataList> attrbutesmappingdata, string filename)
        {
            UploadDocument uploaddocument = new UploadDocument();
            try
            {
                string entityname = "MDS_GenericDocument";
                string acl = "Public";

                uploadDocumentAcl UploadDocAcl = new uploadDocumentAcl();
                UploadDocAcl.name = acl;
                uploadDocumentAttrs UploadDocAttrs = new uploadDocumentAttrs();
                List<uploadDocumentAttr> uploadDocAttrlist = new List<uploadDocumentAttr>();
                if (attrbutesmappingdata != null)
                {
                    if (attrbutesmappingdata.Count > 0)
                    {
                        for (int i = 0; i < attrbutesmappingdata.Count; i++)
                        {
                            if (attrbutesmappingdata[i].AttributeType == "MDS_EntityName")
                            {
                                entityname = attrbutesmappingdata[i].AttributeValue.ToString();
                            }
                            else
                            {
                                if (attrbutesmappingdata[i].AttributeType == "MDS_Acl")
                                {
                                    acl = attrbutesmappingdata[i].AttributeValue.ToString();
                                    UploadDocAcl.name = acl;
                                }
                                else
                                {
                                    uploadDocumentAttr uploaddocumentattrobj = new uploadDocumentAttr();
                                    uploaddocumentattrobj.name = attrbutesmappingdata[i].AttributeType;
                                    uploaddocumentattrobj.value = attrbutesmappingdata[i].AttributeValue.ToString();
                                    uploadDocAttrlist.Add(uploaddocumentattrobj);
                                }
                            }
                        }
                    }
                }
                UploadDocAttrs.attr = uploadDocAttrlist;
                List<uploadDocumentRe> uploaddocumentrelist = new List<uploadDocumentRe>();
                uploadDocumentRe uploaddocumentre = new uploadDocumentRe();
                uploaddocumentre.filename = filename;
                uploaddocumentre.base64 = "BASE64STRING";
                uploaddocumentrelist.Add(uploaddocumentre);
                uploadDocumentResrs uploaddocumentresrs = new uploadDocumentResrs();
                uploaddocumentresrs.res = uploaddocumentrelist;
                uploadDocumentItem uploaddocumenteitem = new uploadDocumentItem();
                uploaddocumenteitem.acl = UploadDocAcl;
                uploaddocumenteitem.entityName = entityname;
                uploaddocumenteitem.attrs = UploadDocAttrs;
                uploaddocumenteitem.resrs = uploaddocumentresrs;
                uploaddocument.item = uploaddocumenteitem;
            }

            catch (Exception)
            {
                throw;
            }
            return uploaddocument;
        }

        /// <summary>
        /// Builds the update body around the given pid. Only "MDS_Acl" is treated specially, so an
        /// "MDS_EntityName" mapping here goes in as an ordinary attribute. The single resource
        /// again carries "BASE64STRING" for the caller to replace.
        /// </summary>
        public UpdateDocument createJsonObjectForFileUpdate(List<DataList> attrbutesmappingdata, string filename, string pidvalue)
        {
            UpdateDocument updatedocument = new UpdateDocument();
            try
            {
                string pid = pidvalue;
                string acl = "Public";

                updateDocumentAcl UpdateDocAcl = new updateDocumentAcl();
                UpdateDocAcl.name = acl;
                updateDocumentAttrs UpdateDocAttrs = new updateDocumentAttrs();
                List<updateDocumentAttr> updateDocAttrlist = new List<updateDocumentAttr>();
                if (attrbutesmappingdata != null)
                {
                    if (attrbutesmappingdata.Count > 0)
                    {
                        for (int i = 0; i < attrbutesmappingdata.Count; i++)
                        {
                            if (attrbutesmappingdata[i].AttributeType == "MDS_Acl")
                            {
                                acl = attrbutesmappingdata[i].AttributeValue.ToString();
                                UpdateDocAcl.name = acl;

                            }
                            else
                            {
                                updateDocumentAttr updateDocumentAttrobj = new updateDocumentAttr();
                                updateDocumentAttrobj.name = attrbutesmappingdata[i].AttributeType;
                                updateDocumentAttrobj.value = attrbutesmappingdata[i].AttributeValue.ToString();
                                updateDocAttrlist.Add(updateDocumentAttrobj);

                            }
                        }
                    }

                }
                UpdateDocAttrs.attr = updateDocAttrlist;
                List<updateDocumentRe> updateDocumentrelist = new List<updateDocumentRe>();
                updateDocumentRe updateDocumentrelistre = new updateDocumentRe();
                updateDocumentrelistre.filename = filename;
                updateDocumentrelistre.base64 = "BASE64STRING";
                updateDocumentrelist.Add(updateDocumentrelistre);
                updateDocumentResrs updatedocumentresrs = new updateDocumentResrs();
                updatedocumentresrs.res = updateDocumentrelist;
                updateDocumentItem updateDocumenteitem = new updateDocumentItem();
                updateDocumenteitem.acl = UpdateDocAcl;
                updateDocumenteitem.pid = pid;
                updateDocumenteitem.attrs = UpdateDocAttrs;
                updateDocumenteitem.resrs = updatedocumentresrs;
                updatedocument.item = updateDocumenteitem;
            }

            catch (Exception)
            {
                throw;
            }
            return updatedocument;
        }

        /// <summary>
        /// Runs the same unit-number jpg search as GetEquipmentImages but keeps each item's pid
        /// with its URL. There is no try and no fallback, so failures go to the caller. The result
        /// is null when nothing matches.
        /// </summary>
        public List<Dictionary<string, string>> GetEquipmentImagesWithPid(EquipmentInfo equipment, List<string> companylist)
        {
            string strResponse = string.Empty;

            Dictionary<string, string> userinputs = new Dictionary<string, string>();

            userinputs.Add("searchby", "allfiles");
            userinputs.Add("session", "EquipmentDetails");
            userinputs.Add("dealercode", "0");
            userinputs.Add("product", "e360");



            List<SearchDataItem> querymapping = Getsearchquerymapping(userinputs);

            SearchDocumentRequest searchdocument = createJsonObjectForFileSearch(querymapping, 0);
            string postdata = JSONHelper.JsonSerializer<SearchDocumentRequest>(searchdocument).ToString().Replace('/', ' ').Replace('"', '\'').Replace("<%UnitNo%>", equipment.UnitNumber).Replace("<%FileType%>", "jpg").Replace("<%Company%>", companylist[0]);
            string idmserviceaccesstoken = GetIDMServiceAccessToken();
            if (idmserviceaccesstoken != null)
            {
                Dictionary<string, string> keyvaultappconfig = new Dictionary<string, string>();
                TenantDataHelper tenantHelper = new TenantDataHelper();
                var iskeyvaultenabled = tenantHelper.EnableKeyVault();
                if (iskeyvaultenabled)
                {
                    keyvaultappconfig = tenantHelper.GetKeyVaultAppConfig();
                }
                string url = iskeyvaultenabled ? keyvaultappconfig["IDMinforservice"] : ConfigurationManager.AppSettings["IDMinforservice"];
                strResponse = IDMdocumentRequest(idmserviceaccesstoken, postdata, url + "items/search?%24offset=0&%24limit=1000&%24includeCount=true", true, "POST");
            }
            SearchDocumentResponse queryresponse = JSONHelper.JsonDeserialize<SearchDocumentResponse>(strResponse);
            return SearchObjectToURLListConvertorWithPid(queryresponse);
        }


        /// <summary>
        /// Searches the LinkedDocuments template set for the unit and company and returns full
        /// document details. Unlike the image searches, no &lt;%FileType%&gt; value is filled in.
        /// Token and request failures go to the caller.
        /// </summary>
        public List<DocumentDetails> GetAllLinkedDocuments(EquipmentInfo equipment, List<string> companylist)
        {
            string strResponse = string.Empty;

            Dictionary<string, string> userinputs = new Dictionary<string, string>();

            userinputs.Add("searchby", "allfiles");
            userinputs.Add("session", "LinkedDocuments");
            userinputs.Add("dealercode", "0");
            userinputs.Add("product", "e360");



            List<SearchDataItem> querymapping = Getsearchquerymapping(userinputs);

            SearchDocumentRequest searchdocument = createJsonObjectForFileSearch(querymapping, 0);
            string postdata = JSONHelper.JsonSerializer<SearchDocumentRequest>(searchdocument).ToString().Replace('/', ' ').Replace('"', '\'').Replace("<%UnitNo%>", equipment.UnitNumber).Replace("<%Company%>", companylist[0]);
            string idmserviceaccesstoken = GetIDMServiceAccessToken();
            if (idmserviceaccesstoken != null)
            {
                Dictionary<string, string> keyvaultappconfig = new Dictionary<string, string>();
                TenantDataHelper tenantHelper = new TenantDataHelper();
                var iskeyvaultenabled = tenantHelper.EnableKeyVault();
                if (iskeyvaultenabled)
                {
                    keyvaultappconfig = tenantHelper.GetKeyVaultAppConfig();
                }

                string url = iskeyvaultenabled ? keyvaultappconfig["IDMinforservice"] : ConfigurationManager.AppSettings["IDMinforservice"];
                strResponse = IDMdocumentRequest(idmserviceaccesstoken, postdata, url + "items/search?%24offset=0&%24limit=1000&%24includeCount=true", true, "POST");
            }
            SearchDocumentResponse queryresponse = JSONHelper.JsonDeserialize<SearchDocumentResponse>(strResponse);
            return SearchObjectToDocumentInformation(queryresponse);
        }

        /// <summary>
        /// Maps each item to a DocumentDetails with its pid, first resource URL and MIME type, and
        /// its file name. Preview and small preview are found by exact case-insensitive resource
        /// name, and the thumbnail by a name containing "thumbnail". Each is null when absent. A
        /// resource with a null name throws inside the lambda, and the empty catch then returns the
        /// details collected so far. A zero count gives null.
        /// </summary>
        public List<DocumentDetails> SearchObjectToDocumentInformation(SearchDocumentResponse queryresponse)
        {
            List<DocumentDetails> documentdetails = null;
            try
            {
                if (Convert.ToInt32(queryresponse.items.searchCount) > 0)
                {
                    documentdetails = new List<DocumentDetails>();
                    for (int i = 0; i < Convert.ToInt32(queryresponse.items.searchCount); i++)
                    {
                        var documentdetailsobj = new DocumentDetails();
                        documentdetailsobj.IdmName = queryresponse.items.item[i].pid;
                        documentdetailsobj.FileURL = queryresponse.items.item[i].resrs.res[0].url;
                        documentdetailsobj.MimeType = queryresponse.items.item[i].resrs.res[0].mimetype;
                        documentdetailsobj.FileName = queryresponse.items.item[i].filename;
                        documentdetailsobj.PreviewURL = queryresponse.items.item[i].resrs.res.Where(a => a.name.ToLower().Equals("preview")).Select(a => a.url).FirstOrDefault();
                        documentdetailsobj.SmallPreviewURL = queryresponse.items.item[i].resrs.res.Where(a => a.name.ToLower().Equals("smallpreview")).Select(a => a.url).FirstOrDefault();
                        documentdetailsobj.ThumbnailURL = queryresponse.items.item[i].resrs.res.Where(a => a.name.ToLower().Contains("thumbnail")).Select(a => a.url).FirstOrDefault();
                        documentdetails.Add(documentdetailsobj);
                    }
                }
            }
            catch (Exception)
            {
            }
            return documentdetails;
        }
    }
}
