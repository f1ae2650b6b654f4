/*
 * Shows one logged error, chosen by the id query-string value. It asks the error service's
 * errorinfo endpoint with a single ErrorID where-clause and HTML-encodes the fields of the first
 * returned record into literals. Page_Load binds only on the first request, adds the admin
 * analytics scripts on every request, and logs any exception, in which case the page renders
 * whatever was bound before the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MELNELIN.eSales.Entities;

namespace eSales.Admin.UI.Web
{
    /// <summary>
    /// This is for showing  the error details
    /// </summary>
    public partial class frmExceptionDetails : System.Web.UI.Page
    {
        #region METHODS

        private void BindErrorDetails()
        {
            // The id is used as given; if it is missing, the condition's value is null.
            string errorid = Page.Request.QueryString["id"];
            UserInfo _CurrentUser = new UserInfo();
            // The UserInfo created just above is replaced right away by the session user; a null
            // session user makes the AccessToken read throw, and Page_Load logs it.
            _CurrentUser = App_Code.SessionHandler.CurrentUser;
            List<ErrorInfo> _ErrorDetails = new List<ErrorInfo>();

            // Builds one condition, ErrorID equal to the requested id, and wraps it as the array
            // inside a WhereClauseList.
            List<WhereClause> _Consitions = new List<WhereClause>();
            WhereClauseList _Where = new WhereClauseList();
            WhereClause _Conditon = new WhereClause();
            _Conditon.Key = "ErrorID";
            _Conditon.Value = errorid;
            _Consitions.Add(_Conditon);
            _Where.whereclauselist = _Consitions.ToArray();
            // Page number, page size and order are sent empty, since only one record is looked up;
            // the where-clause is embedded as its own serialized JSON text.
            var dictionary = new Dictionary<string, string>
                            {
                                {"accesstoken", _CurrentUser.AccessToken},
                                {"userid", _CurrentUser.UserId.ToString()},
                                {"pagenumber", ""},
                                {"pagesize", ""},
                                {"orderby", ""},
                                {"whereclause", JSONHelper.JsonSerializer<WhereClauseList>(_Where)}
                            };
            // The replacement removes every quote that directly follows a closing brace in the
            // built text, which includes the end of the embedded whereclause string.
            string reqvalue = JSONHelper.DictionaryToJson(dictionary).Replace("}\"", "}");
            RestClient _client = new RestClient(App_Code.Constants.ERROR_SVC_EP, HttpVerb.POST, reqvalue, "/exception/errorinfo");
            var jsonString = _client.MakeRequest();
            // An empty reply gives null, and a null or empty list leaves every literal as it is.
            if (jsonString != "")
            {
                _ErrorDetails = JSONHelper.JsonDeserialize<List<ErrorInfo>>(jsonString);
            }
            else
            {
                _ErrorDetails = null;
            }
            if (_ErrorDetails != null && _ErrorDetails.Count > 0)
            {
                // Only the first record is shown. Each field is HTML-encoded so that markup in
                // messages or stack traces shows as text, and ToString on a null field throws,
                // which stops the remaining literals from being set.
                litErrorIdValue.Text = HttpUtility.HtmlEncode(_ErrorDetails[0].ErrorID.ToString());
                litMessageValue.Text = HttpUtility.HtmlEncode(_ErrorDetails[0].Message.ToString());
                litSourceValue.Text = HttpUtility.HtmlEncode(_ErrorDetails[0].Source.ToString());
                litCreateDateValue.Text = HttpUtility.HtmlEncode(_ErrorDetails[0].CreatedDate.ToString());
                litStackTraceValue.Text = HttpUtility.HtmlEncode(_ErrorDetails[0].StackTrace.ToString());
                litCreatedByValue.Text = HttpUtility.HtmlEncode(_ErrorDetails[0].CreatedByUser.ToString());
                litReferrerValue.Text = HttpUtility.HtmlEncode(_ErrorDetails[0].Referrer.ToString());
                litReferrerFormDataValue.Text = HttpUtility.HtmlEncode(_ErrorDetails[0].ReferrerFormData.ToString());
                litTargetSiteValue.Text = HttpUtility.HtmlEncode(_ErrorDetails[0].TargetSite.ToString());
            }
        }

        #endregion METHODS

        #region EVENTS

        /// <summary>
        /// page on pageload
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs object</param>
       
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Details are fetched only on the first request, not again on postbacks.
                if (!IsPostBack)
                {
                    BindErrorDetails();
                }
                // Runs on every request; the flag must be exactly the lower-case string "true" for
                // the head and body scripts to be added.
                if (App_Code.SessionHandler.AppConfigs != null)
                {
                    if (App_Code.SessionHandler.AppConfigs.IsAnalyticsEnabled_Admin == "true")
                    {
                        this.Page.Header.Controls.Add(
                            new LiteralControl(App_Code.SessionHandler.AppConfigs.AnalyticsScript_AdminHead));
                        this.Page.Controls.Add(new LiteralControl(App_Code.SessionHandler.AppConfigs.AnalyticsScript_AdminBody));

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only; the user sees whatever literals were set before the
                // failure.
                App_Code.ExceptionHandler.LogException(ex);
            }
        }

        #endregion EVENTS
    }
}
