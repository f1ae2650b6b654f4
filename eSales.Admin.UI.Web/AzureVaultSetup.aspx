<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.AzureVaultSetup" MasterPageFile="~/Site.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2><asp:Literal ID="ltrHeading" runat="server" Text="Azure Key Vault Setup" /></h2>
    <div id="divMessage" runat="server" visible="false">
        <i id="imgStatusMsg" runat="server"></i>
        <asp:Literal ID="lblStatusMessage" runat="server" />
    </div>
    <div id="RegisterForm" runat="server">
        <p><asp:Literal ID="litFiledMsg" runat="server" Text="Fields marked * are required." /></p>
        <div class="form-row"><asp:Label ID="lblEnableAzureVault" runat="server"><asp:Literal ID="litEnableAzureVault" runat="server" Text="Enable Azure Key Vault" /></asp:Label> <asp:CheckBox ID="chkEnableAzureVault" runat="server" /> <asp:LinkButton ID="lnkbtn_refresh" runat="server" Text="Refresh settings" OnClick="Refresh_Click" /></div>
        <div class="form-row"><asp:Label ID="lblKeyVaultURL" runat="server"><asp:Literal ID="litKeyVaultURL" runat="server" Text="Key Vault URL *" /></asp:Label> <asp:TextBox ID="txtKeyVaultURL" runat="server" /></div>
        <div class="form-row"><asp:Label ID="lblClientId" runat="server"><asp:Literal ID="litClientId" runat="server" Text="Client id *" /></asp:Label> <asp:TextBox ID="txtClientId" runat="server" /></div>
        <div class="form-row"><asp:Label ID="lblTenantId" runat="server"><asp:Literal ID="litTenantId" runat="server" Text="Tenant id *" /></asp:Label> <asp:TextBox ID="txtTenantId" runat="server" /></div>
        <div class="form-row"><asp:Label ID="lblClientSecret" runat="server"><asp:Literal ID="litClientSecret" runat="server" Text="Client secret *" /></asp:Label> <asp:TextBox ID="txtClientSecret" runat="server" TextMode="Password" /></div>
        <asp:Label ID="lbl_uploadMessage" runat="server" />
        <div id="btndiv" runat="server">Saving...</div>
        <asp:Button ID="Button1" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="Button2" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </div>
</asp:Content>
