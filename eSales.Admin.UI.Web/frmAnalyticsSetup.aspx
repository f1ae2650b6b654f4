<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmAnalyticsSetup" MasterPageFile="~/Site.Master" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2><asp:Literal ID="ltrHeading" runat="server" Text="Analytics Setup" /></h2>
    <div id="divMessage" runat="server" visible="false">
        <i id="imgStatusMsg" runat="server"></i>
        <asp:Literal ID="lblStatusMessage" runat="server" />
    </div>
    <asp:HiddenField ID="HdnIsKeyVaultEnable" runat="server" />
    <div id="RegisterForm" runat="server">
        <h3><asp:Literal ID="litAdmin" runat="server" Text="Admin site" /></h3>
        <div class="form-row"><asp:Label ID="lblAdminAnalyticsEnabled" runat="server"><asp:Literal ID="litAdminAnalyticsEnabled" runat="server" Text="Analytics enabled" /></asp:Label> <asp:CheckBox ID="chkAdminAnalyticsEnabled" runat="server" onclick="toggleScripts(this, 'Admin');" /></div>
        <div class="form-row"><asp:Label ID="lblAdminHeadScr" runat="server"><asp:Literal ID="litAdminHeadScr" runat="server" Text="Head script" /></asp:Label> <textarea id="ta_AdminHeadScr" runat="server" rows="4" cols="80"></textarea></div>
        <div class="form-row"><asp:Label ID="lblAdminBodyScr" runat="server"><asp:Literal ID="litAdminBodyScr" runat="server" Text="Body script" /></asp:Label> <textarea id="ta_AdminBodyScr" runat="server" rows="4" cols="80"></textarea></div>
        <h3><asp:Literal ID="Literal3" runat="server" Text="Web site" /></h3>
        <div class="form-row"><asp:Label ID="lblWebAnalyticsEnabled" runat="server"><asp:Literal ID="litWebAnalyticsEnabled" runat="server" Text="Analytics enabled" /></asp:Label> <asp:CheckBox ID="chkWebAnalyticsEnabled" runat="server" onclick="toggleScripts(this, 'Web');" /></div>
        <div class="form-row"><asp:Label ID="lblWebHeadScr" runat="server"><asp:Literal ID="litWebHeadScr" runat="server" Text="Head script" /></asp:Label> <textarea id="ta_WebHeadScr" runat="server" rows="4" cols="80"></textarea></div>
        <div class="form-row"><asp:Label ID="lblWebBodyScr" runat="server"><asp:Literal ID="litWebBodyScr" runat="server" Text="Body script" /></asp:Label> <textarea id="ta_WebBodyScr" runat="server" rows="4" cols="80"></textarea></div>
        <asp:Button ID="Button1" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="Button2" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </div>
    <script type="text/javascript">
        // The script boxes can be edited only while their analytics box is checked.
        function toggleScripts(box, site) {
            var ids = site === 'Admin' ? ['<%= ta_AdminHeadScr.ClientID %>', '<%= ta_AdminBodyScr.ClientID %>'] : ['<%= ta_WebHeadScr.ClientID %>', '<%= ta_WebBodyScr.ClientID %>'];
            ids.forEach(function (id) { var t = document.getElementById(id); if (t) t.disabled = !box.checked; });
        }
    </script>
</asp:Content>
