<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.AuthenticationSetup" MasterPageFile="~/Site.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Authentication Setup</h2>
    <div id="divMessage" runat="server" visible="false">
        <i id="imgStatusMsg" runat="server"></i>
        <asp:Literal ID="lblStatusMessage" runat="server" />
    </div>
    <asp:HiddenField ID="HdnIsKeyVaultEnable" runat="server" />
    <asp:HiddenField ID="hdnValidationBy" runat="server" />
    <asp:HiddenField ID="hdnADPwdChnd" runat="server" />
    <div class="form-row">
        <asp:RadioButton ID="rbLocal" runat="server" GroupName="AuthType" Text="Local" AutoPostBack="true" OnCheckedChanged="rbAuthType_CheckedChanged" />
        <asp:RadioButton ID="rbAD" runat="server" GroupName="AuthType" Text="Active Directory" AutoPostBack="true" OnCheckedChanged="rbAuthType_CheckedChanged" />
        <asp:RadioButton ID="rbAzureAD" runat="server" GroupName="AuthType" Text="Azure AD" AutoPostBack="true" OnCheckedChanged="rbAuthType_CheckedChanged" />
    </div>
    <div id="ADSection" runat="server">
        <h3>Active Directory</h3>
            <div class="form-row"><span class="lbl">LDAP path *</span> <asp:TextBox ID="txtLDAPPath" runat="server" /></div>
            <div class="form-row"><span class="lbl">AD username *</span> <asp:TextBox ID="txtADUsername" runat="server" /></div>
            <div class="form-row"><span class="lbl">AD password *</span> <asp:TextBox ID="txtADPassword" runat="server" TextMode="Password" onchange="markPasswordChanged();" /></div>
            <div class="form-row"><span class="lbl">Validate by</span> <asp:RadioButton ID="rbuserPrincipalName" runat="server" GroupName="ValidationBy" Text="userPrincipalName" /> <asp:RadioButton ID="rbsAMAccountName" runat="server" GroupName="ValidationBy" Text="sAMAccountName" /></div>
    </div>
    <div id="AzureADSection" runat="server">
        <h3>Azure AD</h3>
            <div class="form-row"><span class="lbl">Azure service name *</span> <asp:TextBox ID="txtAzureName" runat="server" /></div>
            <div class="form-row"><span class="lbl">Tenant name *</span> <asp:TextBox ID="txtTenantName" runat="server" /></div>
            <div class="form-row"><span class="lbl">Tenant id *</span> <asp:TextBox ID="txtTenantId" runat="server" /></div>
            <div class="form-row"><span class="lbl">Application name</span> <asp:TextBox ID="txtAppName" runat="server" /></div>
            <div class="form-row"><span class="lbl">Domain *</span> <asp:TextBox ID="txtAzureDomain" runat="server" /></div>
            <div class="form-row"><span class="lbl">Client id *</span> <asp:TextBox ID="txtClientId" runat="server" /></div>
            <div class="form-row"><span class="lbl">Instance URL *</span> <asp:TextBox ID="txtInstanceURL" runat="server" /></div>
            <div class="form-row"><span class="lbl">Client secret id *</span> <asp:TextBox ID="txtSecretId" runat="server" /></div>
            <div class="form-row"><span class="lbl">Client secret value *</span> <asp:TextBox ID="txtSecretValue" runat="server" /></div>
            <div class="form-row"><span class="lbl">Redirect URI (web) *</span> <asp:TextBox ID="txtRedirectURIWeb" runat="server" /></div>
            <div class="form-row"><span class="lbl">Redirect URI (iOS) *</span> <asp:TextBox ID="txtRedirectURIiOS" runat="server" /></div>
            <div class="form-row"><span class="lbl">Redirect URI (admin) *</span> <asp:TextBox ID="txtRedirectURIAdmin" runat="server" /></div>
            <div class="form-row"><span class="lbl">MSAL configuration (Android) *</span> <textarea id="txtMsalConfig" runat="server" rows="4" cols="60"></textarea></div>
    </div>
    <div id="btndiv" runat="server">Saving...</div>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    <script type="text/javascript">
        // The password box is filled with the stored (encrypted) value; typing a new one marks it changed.
        function markPasswordChanged() { document.getElementById('<%= hdnADPwdChnd.ClientID %>').value = '1'; }
    </script>
</asp:Content>
