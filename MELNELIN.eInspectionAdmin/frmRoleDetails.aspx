<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.frmRoleDetails" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Role details</h2>
    <div id="divMessage" runat="server" visible="false"><i id="imgStatusMsg" runat="server"></i> <asp:Literal ID="lblStatusMessage" runat="server" /></div>
    <p>Role name:
        <asp:TextBox ID="txtRoleName" runat="server" AutoPostBack="true" OnTextChanged="txtRoleName_TextChanged" />
        <asp:HiddenField ID="hdnValidRoleName" runat="server" />
    </p>
    <p>Description: <asp:TextBox ID="txtRoleDesc" runat="server" TextMode="MultiLine" /></p>
    <asp:GridView ID="grvRoleMenuMap" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField HeaderText="Access">
                <ItemTemplate>
                    <asp:CheckBox ID="menuCheckBox" runat="server" Checked='<%# Eval("isView") %>' />
                    <span style="display:none">
                        <asp:Literal ID="litMenuId" runat="server" Text='<%# Eval("MenuId") %>' />
                        <asp:Literal ID="litRoleMenuId" runat="server" Text='<%# Eval("RoleMenuId") %>' />
                    </span>
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="MenuName" HeaderText="Module" />
        </Columns>
    </asp:GridView>
    <p>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
    </p>
</asp:Content>
