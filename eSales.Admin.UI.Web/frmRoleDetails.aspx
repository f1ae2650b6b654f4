<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmRoleDetails" MasterPageFile="~/Site.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2><asp:Literal ID="litPageHeader" runat="server" Text="Role Details" /></h2>
    <div id="divMessage" runat="server" visible="false">
        <i id="imgStatusMsg" runat="server"></i>
        <asp:Literal ID="lblStatusMessage" runat="server" />
    </div>
    <div id="RegisterForm" runat="server">
        <p><asp:Literal ID="litFiledMsg" runat="server" Text="Fields marked * are required." /></p>
        <div class="form-row">
            <asp:Label ID="lblRoleName" runat="server" AssociatedControlID="txtRoleName"><asp:Literal ID="litRoleName" runat="server" Text="Role Name *" /></asp:Label>
            <asp:TextBox ID="txtRoleName" runat="server" MaxLength="50" AutoPostBack="true" OnTextChanged="txtRoleName_TextChanged" />
            <asp:HiddenField ID="hdnValidRoleName" runat="server" />
        </div>
        <div class="form-row">
            <asp:Label ID="lblRoleDesc" runat="server" AssociatedControlID="txtRoleDesc"><asp:Literal ID="litRoleDesc" runat="server" Text="Description" /></asp:Label>
            <asp:TextBox ID="txtRoleDesc" runat="server" TextMode="MultiLine" Rows="3" />
        </div>
        <asp:GridView ID="grvRoleMenuMap" runat="server" CssClass="grid" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="Access">
                    <ItemTemplate>
                        <asp:CheckBox ID="menuCheckBox" runat="server" Checked='<%# Eval("isView") %>' />
                        <span style="display: none"><asp:Literal ID="litMenuId" runat="server" Text='<%# Eval("MenuId") %>' /><asp:Literal ID="litRoleMenuId" runat="server" Text='<%# Eval("RoleMenuId") %>' /></span>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="MenuName" HeaderText="Module" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </div>
</asp:Content>
