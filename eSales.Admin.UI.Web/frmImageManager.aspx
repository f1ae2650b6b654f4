<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmImageManager" MasterPageFile="~/Site.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2><asp:Literal ID="ltrHeading" runat="server" Text="Image Manager" /></h2>
    <div id="divMessage" runat="server" visible="false">
        <i id="imgStatusMsg" runat="server"></i>
        <span id="lblStatusMessage" runat="server"></span>
    </div>
    <div class="form-row"><asp:Label ID="lblCompany" runat="server" Text="Company" /> <asp:DropDownList ID="ddlcompany" runat="server" AutoPostBack="true" /></div>
    <asp:HiddenField ID="hdnCategory" runat="server" Value="ProductCategory" />
    <div class="form-row">
        <label><input type="radio" name="imageCategory" value="ProductCategory" checked="checked" onclick="setCategory(this.value)" /> Product Category</label>
        <label><input type="radio" name="imageCategory" value="SubProductCategory" onclick="setCategory(this.value)" /> Product Sub-Category</label>
        <label><input type="radio" name="imageCategory" value="Equipment" onclick="setCategory(this.value)" /> Equipment</label>
    </div>
    <div class="form-row" data-category="ProductCategory">
        <asp:Label ID="lblProductCategory" runat="server" Text="Product Category" />
        <asp:TextBox ID="txtProdCategory" runat="server" AutoPostBack="true" OnTextChanged="txtProdCategory_TextChanged" />
        <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender1" runat="server" TargetControlID="txtProdCategory" ServiceMethod="GetProductList" MinimumPrefixLength="1" CompletionSetCount="10" UseContextKey="true" />
    </div>
    <div class="form-row" data-category="SubProductCategory" style="display: none">
        <asp:Label ID="Label1" runat="server" Text="Model" />
        <asp:TextBox ID="txtModel" runat="server" AutoPostBack="true" OnTextChanged="txtModel_TextChanged" />
        <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender2" runat="server" TargetControlID="txtModel" ServiceMethod="GetModelList" MinimumPrefixLength="1" CompletionSetCount="10" UseContextKey="true" />
        <asp:Label ID="lblManufacturer" runat="server" Text="Manufacturer" />
        <asp:TextBox ID="txtManufacture" runat="server" AutoPostBack="true" OnTextChanged="txtManufacture_TextChanged" />
        <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender3" runat="server" TargetControlID="txtManufacture" ServiceMethod="GetManufactureList" MinimumPrefixLength="1" CompletionSetCount="10" UseContextKey="true" />
    </div>
    <div class="form-row" data-category="Equipment" style="display: none">
        <asp:Label ID="lblunitno" runat="server" Text="Unit No." />
        <asp:TextBox ID="txtUnitNo" runat="server" AutoPostBack="true" OnTextChanged="txtUnitNo_TextChanged" />
        <ajaxToolkit:AutoCompleteExtender ID="AutoCompleteExtender4" runat="server" TargetControlID="txtUnitNo" ServiceMethod="GetUnitNoList" MinimumPrefixLength="1" CompletionSetCount="10" UseContextKey="true" />
    </div>
    <div class="form-row">
        <esales:FileUpload ID="fu_images" runat="server" AllowMultiple="true" />
        <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" />
    </div>
    <div id="imagelistview" runat="server"></div>
    <script type="text/javascript">
        // The category picks which search boxes show and is posted in hdnCategory.
        function setCategory(value) {
            document.getElementById('<%= hdnCategory.ClientID %>').value = value;
            var rows = document.querySelectorAll('[data-category]');
            for (var i = 0; i < rows.length; i++) rows[i].style.display = rows[i].getAttribute('data-category') === value ? '' : 'none';
        }
        (function () {
            var value = document.getElementById('<%= hdnCategory.ClientID %>').value;
            var radios = document.getElementsByName('imageCategory');
            for (var i = 0; i < radios.length; i++) radios[i].checked = radios[i].value === value;
            setCategory(value);
        })();
    </script>
</asp:Content>
