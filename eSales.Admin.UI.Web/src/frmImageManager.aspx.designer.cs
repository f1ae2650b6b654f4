namespace eSales.Admin.UI.Web
{
    public partial class frmImageManager
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl divMessage;
        protected System.Web.UI.HtmlControls.HtmlGenericControl imgStatusMsg;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblStatusMessage;
        protected System.Web.UI.WebControls.Literal ltrHeading;
        protected System.Web.UI.WebControls.Label lblCompany;
        protected System.Web.UI.WebControls.DropDownList ddlcompany;
        protected System.Web.UI.WebControls.HiddenField hdnCategory;
        protected System.Web.UI.WebControls.Label lblProductCategory;
        protected System.Web.UI.WebControls.TextBox txtProdCategory;
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtModel;
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender2;
        protected System.Web.UI.WebControls.Label lblManufacturer;
        protected System.Web.UI.WebControls.TextBox txtManufacture;
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender3;
        protected System.Web.UI.WebControls.Label lblunitno;
        protected System.Web.UI.WebControls.TextBox txtUnitNo;
        protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender4;
        protected eSales.Admin.UI.Web.FileUpload fu_images;
        protected System.Web.UI.WebControls.Button btnUpload;
        protected System.Web.UI.HtmlControls.HtmlGenericControl imagelistview;
    }
}
