<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmApplicationConfigurations" MasterPageFile="~/Site.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2><asp:Literal ID="ltrHeading" runat="server" Text="Application Configuration" /></h2>
    <div id="divMessage" runat="server" visible="false">
        <i id="imgStatusMsg" runat="server"></i>
        <asp:Literal ID="lblStatusMessage" runat="server" />
    </div>
    <asp:HiddenField ID="HdnIsKeyVaultEnable" runat="server" />
    <div id="RegisterForm" runat="server">
        <p><asp:Literal ID="litFiledMsg" runat="server" Text="Fields marked * are required." /></p>
        <h3><asp:Literal ID="litAppSettings" runat="server" Text="Application settings" /></h3>
        <div class="form-row">
            <asp:Label ID="lblCompanyList" runat="server"><asp:Literal ID="litCompanyList" runat="server" Text="Company List *" /></asp:Label>
            <asp:TextBox ID="txtCompanyList" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblRecentSalesDays" runat="server"><asp:Literal ID="litRecentSalesDays" runat="server" Text="Recent Sales Days *" /></asp:Label>
            <asp:TextBox ID="txtRecentSalesDays" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblDisplayIfCountZero" runat="server"><asp:Literal ID="litDisplayIfCountZero" runat="server" Text="Display if count is zero" /></asp:Label>
            <asp:CheckBox ID="chkDispayIfZero" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblIdmEnabled" runat="server"><asp:Literal ID="litIdmEnabled" runat="server" Text="IDM enabled" /></asp:Label>
            <asp:CheckBox ID="chkIdmEnabled" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblStagingForIdm" runat="server"><asp:Literal ID="litStagingForIdm" runat="server" Text="Use staging for IDM" /></asp:Label>
            <asp:CheckBox ID="chkStagingForIdm" runat="server" />
        </div>
        <h3><asp:Literal ID="litEmailSettings" runat="server" Text="E-mail settings" /></h3>
        <div class="form-row">
            <asp:Label ID="lblSMTPServer" runat="server"><asp:Literal ID="litSMTPServer" runat="server" Text="SMTP Server *" /></asp:Label>
            <asp:TextBox ID="txtSMTPServer" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblAdminEmail" runat="server"><asp:Literal ID="litEmail" runat="server" Text="Admin E-mail *" /></asp:Label>
            <asp:TextBox ID="txtAdminEmail" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblSMTPUserName" runat="server"><asp:Literal ID="litSMTPUserName" runat="server" Text="SMTP Username" /></asp:Label>
            <asp:TextBox ID="txtSMTPUserName" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblSMTPPassword" runat="server"><asp:Literal ID="litSMTPPassword" runat="server" Text="SMTP Password" /></asp:Label>
            <asp:TextBox ID="txtSMTPPassword" runat="server" TextMode="Password" />
        </div>
        <h3><asp:Literal ID="litPictureSettings" runat="server" Text="Picture settings" /></h3>
        <div class="form-row">
            <asp:Label ID="lblImgScalingFactor" runat="server"><asp:Literal ID="litImgScalingFactor" runat="server" Text="Image scaling factor (%)" /></asp:Label>
            <asp:TextBox ID="txtImgScalingFactor" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblMinResolutionEdge" runat="server"><asp:Literal ID="litMinResolutionEdge" runat="server" Text="Minimum resolution edge (px)" /></asp:Label>
            <asp:TextBox ID="txtMinResolutionEdge" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblMaxSizeOfImage" runat="server"><asp:Literal ID="litMaxSizeOfImage" runat="server" Text="Maximum image size (MB)" /></asp:Label>
            <asp:TextBox ID="txtMaxSizeOfImage" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblMaxImageSelectionForUpload" runat="server"><asp:Literal ID="litMaxImageSelectionForUpload" runat="server" Text="Maximum images per upload" /></asp:Label>
            <asp:TextBox ID="txtMaxImageSelectionForUpload" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblReadImageFileTypes" runat="server"><asp:Literal ID="litReadImageFileTypes" runat="server" Text="Readable image file types" /></asp:Label>
            <asp:TextBox ID="txtReadImageFileTypes" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblWriteImageFileTypes" runat="server"><asp:Literal ID="litWriteImageFileTypes" runat="server" Text="Uploadable image file types" /></asp:Label>
            <asp:TextBox ID="txtWriteImageFileTypes" runat="server" />
        </div>
        <h3><asp:Literal ID="litProductCategory" runat="server" Text="Product categories" /></h3>
        <div class="form-row">
            <asp:Label ID="Label4" runat="server"><asp:Literal ID="litShowProdCat" runat="server" Text="Show product categories" /></asp:Label>
            <asp:CheckBox ID="chkShowProdCat" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowProdCat_CheckedChanged" />
        </div>
        <div class="form-row">
            <asp:Label ID="Label1" runat="server"><asp:Literal ID="litProdCatList" runat="server" Text="Company" /></asp:Label>
            <asp:DropDownList ID="ddlCompLi" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCompLi_SelectedIndexChanged" />
        </div>
        <div id="ProdCatliBlock" runat="server">
            <asp:TextBox ID="srchProdCat" runat="server" placeholder="Filter categories" onkeyup="filterProdCat(this.value)" />
            <asp:CheckBoxList ID="chkListProdCat" runat="server" RepeatLayout="Flow" AutoPostBack="true" OnSelectedIndexChanged="Check_Clicked" />
            <asp:TextBox ID="txtProdCat" runat="server" ReadOnly="true" />
        </div>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </div>
    <script type="text/javascript">
        // Shows only the product categories whose label contains the typed text.
        function filterProdCat(text) {
            var list = document.getElementById('<%= chkListProdCat.ClientID %>'); if (!list) return;
            var labels = list.getElementsByTagName('label');
            for (var i = 0; i < labels.length; i++) {
                var show = labels[i].innerText.toLowerCase().indexOf(text.toLowerCase()) >= 0;
                var box = document.getElementById(labels[i].htmlFor);
                labels[i].style.display = show ? '' : 'none'; if (box) box.style.display = show ? '' : 'none';
            }
        }
    </script>
</asp:Content>
