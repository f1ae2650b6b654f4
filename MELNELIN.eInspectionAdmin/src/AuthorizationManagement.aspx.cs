/*
 * Loads a dealer's workflow activities and signature structure from the authorization and
 * signature services into two grids, and saves the user's edits back. On the first request, and on
 * Cancel, the page fetches the workflow list and binds it, then makes a separate call to fetch and
 * bind the signatures. Save rebuilds both lists from the rendered grid rows and posts them to two
 * update endpoints in turn. It reports success only when both replies indicate success. Every
 * request carries the current user's access token and dealer code from the session, and between
 * postbacks the grids hold the edited values.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    public partial class AuthorizationManagement : BasePage
    {
        /// <summary>
        /// Holds the list fetched or built during the current request only, since a new page
        /// instance handles each request; btnSave_Click replaces it with rows read from the grid.
        /// </summary>
        private List<WorkFlowInfo> workflowlist = null;
        private List<SignatureMasterInfo> signaturelist = null;
        int totalactivities;
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                // Only the first request loads from the service, so on postbacks the values the
                // user changed in the grids are kept instead of being overwritten by a fresh bind.
                if (!IsPostBack)
                {
                    Page.Title = @"eInspection - Workflow Authorization";

                    divMessage.Visible = false;

                    UserInfo loggedindUserInfo = SessionHandler.CurrentUser;

                    Dictionary<string, string> parametersList = new Dictionary<string, string>();
                    parametersList.Add("accesstoken", loggedindUserInfo.AccessToken.ToString());
                    parametersList.Add("dealercode", loggedindUserInfo.DealerCode);
                    // Produces a flat JSON object with accesstoken and dealercode, the same
                    // request body that btnCancel_Click sends to /workflow/get.
                    string inputJson = JSONHelper.DictionaryToJson(parametersList);

                    RestClient rcCode = new RestClient(Constants.AUTHORIZATION_SVC_EP, HttpVerb.POST, inputJson, "/workflow/get");
                    string resultJson = rcCode.MakeRequest();

                    // An empty reply leaves the list null, and BindWorkFlowDetails then binds
                    // nothing, so the activity grid stays empty.
                    if (resultJson != "")
                    {
                        workflowlist = JSONHelper.JsonDeserialize<List<WorkFlowInfo>>(resultJson);
                    }
                    else
                    {
                        workflowlist = null;
                    }
                    BindWorkFlowDetails(workflowlist);
                    // BindSignatureDetails makes its own service call with its own error handling,
                    // so a signature failure is reported separately and does not undo the workflow
                    // bind.
                    BindSignatureDetails();
                }
            }
            catch (System.Net.WebException webExcp)
            {
                // Service failures show the message ExceptionHandler extracts from the
                // WebException; any other exception is logged and its raw message is shown in the
                // banner.
                ExceptionInfo excInfo = ExceptionHandler.GetExceptionInfo(webExcp);
                ShowErrorMessage(excInfo.ExceptionMessage);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                ShowErrorMessage(ex.Message);
            }
        }
        /// <summary>
        /// Runs once per row during grvActivity.DataBind and restricts the session options dropdown
        /// by the activity name in column 0. CHECKIN disables item 1, INSPECTION disables items 0
        /// and 1, CHECKOUT disables item 0, and any other name keeps every item. A disabled
        /// ListItem is not rendered as a choice.
        /// </summary>
        protected void grvActivity_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow && e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Takes the first control in cell 1 as the checkbox and enables it for every
                    // data row, so each activity's mandatory flag stays editable.
                    CheckBox chk = e.Row.Cells[1].Controls[0] as CheckBox;

                    chk.Enabled = true;
                    if (e.Row.Cells[0].Text == "CHECKIN")
                    {
                        DropDownList drp = e.Row.FindControl("drpidmsessionoptions") as DropDownList;

                        // Items are addressed by position, so the dropdown's markup must declare
                        // at least two items in a fixed order.
                        drp.Items[1].Enabled = false;
                        drp.DataBind();
                    }
                    else if (e.Row.Cells[0].Text == "INSPECTION")
                    {
                        DropDownList drp = e.Row.FindControl("drpidmsessionoptions") as DropDownList;
                        drp.Items[0].Enabled = false;
                        drp.Items[1].Enabled = false;
                        drp.DataBind();
                    }
                    else if (e.Row.Cells[0].Text == "CHECKOUT")
                    {
                        DropDownList drp = e.Row.FindControl("drpidmsessionoptions") as DropDownList;
                        drp.Items[0].Enabled = false;
                        drp.DataBind();
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Builds both save payloads from the rendered grid rows rather than from service data, so
        /// the posted values are whatever the user left in the grids.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Boolean flag = false;
                UserInfo loggedindUserInfo = SessionHandler.CurrentUser;

                workflowlist = new List<WorkFlowInfo>();
                List<SignatureMasterInfo> signatureMasterInfoList = new List<SignatureMasterInfo>();

                Boolean result = false;

                for (int i = 0; i < grvActivity.Rows.Count; i++)
                {
                    if (grvActivity.Rows[i].RowType == DataControlRowType.DataRow)
                    {
                        WorkFlowInfo list = new WorkFlowInfo();
                        list.ActivityName = grvActivity.Rows[i].Cells[0].Text;
                        CheckBox chk = grvActivity.Rows[i].Cells[1].Controls[0] as CheckBox;
                        list.IsCompletionMandatory = chk.Checked;
                        // Cell 3 must hold the numeric form id as text; a non-numeric value throws
                        // and the whole save drops into the generic catch before anything is sent.
                        list.FormMasterID = Convert.ToInt32(grvActivity.Rows[i].Cells[3].Text);
                        // Here the dropdown is read by position (cell 2, control 1), while
                        // RowDataBound and BindWorkFlowDetails find it by ID, so a template change
                        // must keep both ways of reaching it valid.
                        DropDownList drp = grvActivity.Rows[i].Cells[2].Controls[1] as DropDownList;
                        list.IDMSession = drp.SelectedValue.ToString();
                        // Sequence is the row position plus one, so the grid's display order
                        // becomes the saved order; for example, the third row is saved with
                        // Sequence 3.
                        list.Sequence = (i + 1);
                        list.DealerCode = loggedindUserInfo.DealerCode;
                        list.ModifiedBy = loggedindUserInfo.UserName;
                        // The UTC time is sent as a string in the server's current culture format.
                        list.ModifiedDate = Convert.ToString(DateTime.UtcNow);
                        
                        workflowlist.Add(list);
                    }
                }

                Dictionary<string, string> parametersList = new Dictionary<string, string>();
                parametersList.Add("accesstoken", loggedindUserInfo.AccessToken.ToString());
                parametersList.Add("dealercode", loggedindUserInfo.DealerCode);
                parametersList.Add("workflowdetailslist", JSONHelper.JsonSerializer<List<WorkFlowInfo>>(workflowlist));

                string inputJson = JSONHelper.DictionaryToJson(parametersList);
                // The nested list is serialized into a string value, so DictionaryToJson puts it
                // in quotes. Removing the quote before '[' and after ']' makes workflowdetailslist
                // a JSON array in the request body.
                inputJson = inputJson.Replace("\"[", "[").Replace("]\"", "]");
                RestClient rcCode = new RestClient(Constants.AUTHORIZATION_SVC_EP, HttpVerb.POST, inputJson, "/workflow/update");

                // The workflow update is sent before the signature rows are read, so a failure
                // later in this method does not undo it.
                string resultJson = rcCode.MakeRequest();

                if (resultJson != "")
                {
                    result = JSONHelper.JsonDeserialize<int>(resultJson) > 0; // the service answers the rows it updated
                }
                else
                {
                    result = false;
                }

                // Update Signature
                foreach (GridViewRow gvr in grvSignature.Rows)
                {
                    SignatureMasterInfo obj = new SignatureMasterInfo();

                    if (gvr.RowType == DataControlRowType.DataRow)
                    {
                        // IDs come from literals in each row's template, so the posted list
                        // contains every existing signature row, whether it was edited or not.
                        obj.SignatureMasterID = ((Literal)gvr.FindControl("litSignatureID")).Text.ToString();
                        obj.FormMasterID = ((Literal)gvr.FindControl("litFormMasterID")).Text.ToString();
                        // IsMandatory is read after BindManditoryChk has run, so a row whose
                        // Active box is cleared posts IsMandatory as false.
                        obj.IsMandatory = ((CheckBox)gvr.FindControl("chkIsMandatory")).Checked;
                        obj.IsActive = ((CheckBox)gvr.FindControl("chkIsActive")).Checked;
                        
                    }
                    signatureMasterInfoList.Add(obj);
                }

                // The footer is visible only after lnkAddNewSignature_ServerClick has switched it
                // on. Its inputs then become one extra entry for a new signature, and DisplayType
                // is set only for this entry.
                if (grvSignature.FooterRow.Visible)
                {
                    SignatureMasterInfo obj = new SignatureMasterInfo();
                    obj.SignatureMasterID = ((DropDownList)grvSignature.FooterRow.FindControl("ddlSignatureName")).SelectedItem.Value.ToString();
                    obj.FormMasterID = ((DropDownList)grvSignature.FooterRow.FindControl("ddlActivityName")).SelectedItem.Value.ToString();
                    obj.IsMandatory = ((CheckBox)grvSignature.FooterRow.FindControl("chkMandatory")).Checked;
                    obj.IsActive = ((CheckBox)grvSignature.FooterRow.FindControl("chkActive")).Checked;
                    obj.DisplayType = ((TextBox)grvSignature.FooterRow.FindControl("txtDisplayControlType")).Text.ToString();
                    signatureMasterInfoList.Add(obj);
                }

                Dictionary<string, string> parametersListSignature = new Dictionary<string, string>();
                parametersListSignature.Add("accesstoken", loggedindUserInfo.AccessToken.ToString());
                parametersListSignature.Add("signaturemasterinfolist", JSONHelper.JsonSerializer<List<SignatureMasterInfo>>(signatureMasterInfoList));
                parametersListSignature.Add("dealercode", loggedindUserInfo.DealerCode);
                // The current user is sent as both creator and modifier; the service works out
                // which one applies.
                parametersListSignature.Add("createdby", loggedindUserInfo.UserName);
                parametersListSignature.Add("modifiedby", loggedindUserInfo.UserName);

                string inputJsonSignature = JSONHelper.DictionaryToJson(parametersListSignature);
                inputJsonSignature = inputJsonSignature.Replace("\"[", "[").Replace("]\"", "]");

                RestClient rcEle = new RestClient(Constants.AUTHORIZATION_SVC_EP, HttpVerb.POST, inputJsonSignature, "/signaturestructure/update");
                string resultJsonSignature = rcEle.MakeRequest();

                if (resultJsonSignature != "")
                {
                    flag = JSONHelper.JsonDeserialize<Boolean>(resultJsonSignature);
                }
                else
                {
                    workflowlist = null;
                }

                // Success needs both a positive updated-row count and a true signature reply. An
                // empty reply on either side counts as failure.
                if (result && flag != false)
                {
                    ShowSuccessMessage("Saved Successfully");
                }
                else
                {
                    ShowErrorMessage("Could not save, Please try again!");
                }

            }
            catch (System.Net.WebException webExcp)
            {
                ExceptionInfo excInfo = ExceptionHandler.GetExceptionInfo(webExcp);
                ShowErrorMessage(excInfo.ExceptionMessage);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                ShowErrorMessage(ex.Message);
            }
        }
        /// <summary>
        /// Discards unsaved edits by fetching and rebinding both grids, exactly as the first load
        /// does. Errors are only logged, never shown. ShowFooter is kept in view state and not
        /// reset here, so an add-signature footer that was opened earlier stays visible after the
        /// rebind.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Page.Title = @"eInspection - Workflow Authorization";

                divMessage.Visible = false;

                UserInfo loggedindUserInfo = SessionHandler.CurrentUser;
                Dictionary<string, string> parametersList = new Dictionary<string, string>();

                parametersList.Add("accesstoken", loggedindUserInfo.AccessToken.ToString());
                parametersList.Add("dealercode", loggedindUserInfo.DealerCode);

                string inputJson = JSONHelper.DictionaryToJson(parametersList);

                RestClient rcCode = new RestClient(Constants.AUTHORIZATION_SVC_EP, HttpVerb.POST, inputJson, "/workflow/get");
                string resultJson = rcCode.MakeRequest();

                if (resultJson != "")
                {
                    workflowlist = JSONHelper.JsonDeserialize<List<WorkFlowInfo>>(resultJson);
                }
                else
                {
                    workflowlist = null;
                }
                BindWorkFlowDetails(workflowlist);
                BindSignatureDetails();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
            }
        }
        /// <summary>
        /// The footer is switched on before rebinding so the new row's input controls are created.
        /// Note that BindSignatureFlowDetails then sets the footer row's Visible from ShowFooter after
        /// binding.
        /// </summary>
        protected void lnkAddNewSignature_ServerClick(object sender, EventArgs e)
        {
            try
            {
                grvSignature.ShowFooter = true;
                BindSignatureDetails();
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                ShowErrorMessage(ex.Message);
            }
        }
        /// <summary>
        /// Applies the active and mandatory rule again to every signature row, not only to the row
        /// that changed.
        /// </summary>
        protected void chkIsActive_CheckedChanged(object sender, EventArgs e)
        {
            BindManditoryChk();
        }
        #region Utility Functions

        /// <summary>
        /// Attributes.Add replaces the existing class value, so this error style overwrites any
        /// success style set earlier in the same request.
        /// </summary>
        private void ShowErrorMessage(string errorMessage)
        {
            try
            {
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "error-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-times-circle fa-lg");
                lblStatusMessage.Text = errorMessage;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                ShowErrorMessage(ex.Message);
            }
        }

        private void ShowSuccessMessage(string successMessage)
        {
            try
            {
                divMessage.Visible = true;
                divMessage.Attributes.Add("class", "success-msg mar-bot-10");
                imgStatusMsg.Attributes.Add("class", "fa fa-fw fa-check-circle fa-lg");
                lblStatusMessage.Text = successMessage;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Binds the list, then walks the data rows with ind, so row n gets list item n's
        /// IDMSession preselected; this relies on one grid row per item in list order. The
        /// parameter hides the field of the same name.
        /// </summary>
        private void BindWorkFlowDetails(List<WorkFlowInfo> workflowlist)
        {
            try
            {
                if (workflowlist != null)
                {
                    totalactivities = workflowlist.Count;
                    grvActivity.DataSource = workflowlist;
                    grvActivity.DataBind();
                    int ind = 0;
                    foreach (GridViewRow gvr in grvActivity.Rows)
                    {
                        if (gvr.RowType == DataControlRowType.DataRow)
                        {
                            DropDownList drp = gvr.Cells[2].FindControl("drpidmsessionoptions") as DropDownList;
                            // A session value that is not among the dropdown's items makes
                            // FindByValue return null; the exception is caught and shown, and the
                            // later rows are left without a selection.
                            drp.Items.FindByValue(workflowlist[ind].IDMSession.ToString()).Selected = true;
                            ind++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Fetches the signature structure, binds it and then applies the active and mandatory
        /// rule. BindManditoryChk has to run after the bind because it reads the checkboxes the
        /// bind creates.
        /// </summary>
        private void BindSignatureDetails()
        {
            try
            {
                UserInfo loggedindUserInfo = SessionHandler.CurrentUser;
                Dictionary<string, string> parametersList = new Dictionary<string, string>();
                parametersList.Add("accesstoken", loggedindUserInfo.AccessToken.ToString());
                parametersList.Add("dealercode", loggedindUserInfo.DealerCode);
                parametersList.Add("formmasterid", "0");
                string inputJson = JSONHelper.DictionaryToJson(parametersList);

                RestClient rcCode = new RestClient(Constants.SIGNATURE_SVC_EP, HttpVerb.POST, inputJson, "/signature/signaturestructure");
                string resultJson = rcCode.MakeRequest();
                if (resultJson != "")
                {
                    signaturelist = JSONHelper.JsonDeserialize<List<SignatureMasterInfo>>(resultJson);
                }
                else
                {
                    signaturelist = null;
                }
                BindSignatureFlowDetails(signaturelist);
                BindManditoryChk();
            }
            catch (System.Net.WebException webExcp)
            {
                ExceptionInfo excInfo = ExceptionHandler.GetExceptionInfo(webExcp);
                ShowErrorMessage(excInfo.ExceptionMessage);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                ShowErrorMessage(ex.Message);
            }
        }
        /// <summary>
        /// A null list skips binding, so the grid and its footer stay as they were.
        /// </summary>
        private void BindSignatureFlowDetails(List<SignatureMasterInfo> signaturelist)
        {
            try
            {
                if (signaturelist != null)
                {
                    grvSignature.DataSource = signaturelist;
                    grvSignature.DataBind();
                    grvSignature.FooterRow.Visible = grvSignature.ShowFooter;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogException(ex);
                ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Keeps the rule that an inactive signature cannot be mandatory: clearing Active disables
        /// and clears Mandatory. For example, a row with Active off and Mandatory on is saved as
        /// not mandatory. Only data rows are checked, so the footer's new-signature checkboxes are
        /// not changed.
        /// </summary>
        private void BindManditoryChk()
        {
            foreach (GridViewRow gvr in grvSignature.Rows)
            {
                if (gvr.RowType == DataControlRowType.DataRow)
                {
                    CheckBox chkActive = gvr.Cells[2].FindControl("chkIsActive") as CheckBox;
                    CheckBox chkManditory = gvr.Cells[3].FindControl("chkIsMandatory") as CheckBox;

                    if (chkActive.Checked)
                    {
                        chkManditory.Enabled = true;
                    }
                    else
                    {
                        chkManditory.Enabled = false;
                        chkManditory.Checked = false;
                    }
                }
            }
        }

        #endregion
    }
}
