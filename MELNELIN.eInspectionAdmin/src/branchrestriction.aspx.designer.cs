namespace MELNELIN.eInspectionAdmin
{
    public partial class branchrestriction
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.GridView grvEmployeeList;
    }
}
