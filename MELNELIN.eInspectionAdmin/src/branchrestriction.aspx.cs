/*
 * Lists, in grvEmployeeList, the active role-2 users of the logged-in user's dealer who have no
 * service center code. The filters are built as key/value where-clauses and wrapped in a
 * WhereClauseList. That list is serialized into the request and posted to the user service's
 * /user/get endpoint. This runs on every load, postbacks included, and needs a logged-in user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    public partial class branchrestriction : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Called on every request, so the grid is refetched and rebound even on postbacks.
            bindemployees();
        }

        private void bindemployees()
        {
            // There is no null check or try here, so with no logged-in user the reads below throw
            // out of Page_Load.
            UserInfo userinfo = SessionHandler.CurrentUser;
            List<UserInfo> emplist = null;
            List<WhereClause> whereclause = new List<WhereClause>();
            WhereClauseList whereclauselist = new WhereClauseList();
            WhereClause wclause = null;

            // Each filter is a column/value pair; the keys use the "U." table alias that the
            // service's query must define.
            wclause = new WhereClause();
            wclause.Key = "U.IsActive";
            wclause.Value = "1";
            whereclause.Add(wclause);


            wclause = new WhereClause();
            wclause.Key = "U.DealerCode";
            wclause.Value = userinfo.DealerCode;
            whereclause.Add(wclause);

            wclause = new WhereClause();
            wclause.Key = "U.RoleId";
            wclause.Value = "2";
            whereclause.Add(wclause);

            wclause = new WhereClause();
            // The "aditional" key carries a raw condition; the service takes this one. Keep the
            // spelling as the service expects it.
            wclause.Key = "aditional";
            wclause.Value = " U.ServiceCenterCode is NULL ";
            whereclause.Add(wclause);


            // The service receives the filters through this wrapper's array property.
            whereclauselist.whereclauselist = whereclause.ToArray();

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("userid", userinfo.UserId.ToString());
            parameters.Add("accesstoken", userinfo.AccessToken.ToString());
            parameters.Add("pagenumber", "0");
            parameters.Add("pagesize", "0");
            // The filter list is serialized to its own JSON text and stored as a string value
            // inside the outer parameters.
            parameters.Add("whereclause", JSONHelper.JsonSerializer<WhereClauseList>(whereclauselist));
            parameters.Add("orderby", " ");

            // Every }" sequence in the JSON loses its quote, for example the quote right after the
            // embedded where-clause's closing brace. Nothing else in the text changes.
            string strRequest = JSONHelper.DictionaryToJson(parameters).Replace("}\"", "}");
            RestClient client = new RestClient(Constants.USER_SVC_EP, HttpVerb.POST, strRequest, "/user/get");
            string strResponse = client.MakeRequest();
            if (strResponse != "")
            {
                emplist = JSONHelper.JsonDeserialize<List<UserInfo>>(strResponse);
            }
            else
            {
                emplist = null;
            }

            if (emplist != null)
            {
                // A null or empty list leaves the grid unbound, so it keeps whatever state it
                // already had.
                if (emplist.Count > 0)
                {
                    grvEmployeeList.DataSource = emplist;
                    grvEmployeeList.DataBind();
                }
            }
        }
    }
}
