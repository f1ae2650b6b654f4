<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmRoleManagement" MasterPageFile="~/Site.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="upRoleList" runat="server">
        <ContentTemplate>
            <h2><asp:Literal ID="ltrHeading" runat="server" Text="Role Management" /></h2>
            <div id="divClearAllHeader" runat="server" visible="false">
                <asp:LinkButton ID="btnShowAll" runat="server"><asp:Literal ID="litClearAllHeader" runat="server" Text="Show all" /></asp:LinkButton>
            </div>
            <asp:HiddenField ID="hdnMessage" runat="server" />
            <div id="divMessage" runat="server" visible="false">
                <i id="imgStatusMsg" runat="server"></i>
                <asp:Literal ID="lblStatusMessage" runat="server" />
            </div>
            <div>
                <asp:Literal ID="litDisplayMsg" runat="server" />
                <asp:Literal ID="litPageSize" runat="server" Text="Page size" />
                <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
                    <asp:ListItem Text="10" Value="10" />
                    <asp:ListItem Text="20" Value="20" />
                    <asp:ListItem Text="50" Value="50" />
                </asp:DropDownList>
                <asp:Button ID="btnUpdateGrid" runat="server" OnClick="btnUpdateGrid_Click" style="display: none" />
            </div>
            <asp:GridView ID="grvRoleList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowSorting="true"
                DataKeyNames="RoleId" OnSorting="grvRoleList_Sorting" OnRowDataBound="grvRoleList_RowDataBound" EmptyDataText="No roles found.">
                <Columns>
                    <asp:TemplateField HeaderText="Role" SortExpression="RoleName">
                        <ItemTemplate>
                            <span style="display: none"><asp:Literal ID="litRoleId" runat="server" Text='<%# Eval("RoleId") %>' /></span>
                            <asp:LinkButton ID="lnkEditRole" runat="server" CommandArgument='<%# Eval("RoleId") %>' OnClick="lnkEditRole_Click" Text='<%# Eval("RoleName") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="RoleDescription" HeaderText="Description" SortExpression="RoleDescription" />
                </Columns>
            </asp:GridView>
            <div id="divAddNew" runat="server">
                <a id="lnkAddMe" runat="server" onserverclick="lnkAddMe_ServerClick"><asp:Literal ID="ltrAddNew" runat="server" Text="Add New Role" /></a>
            </div>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="upProgressRoleList" runat="server" AssociatedUpdatePanelID="upRoleList">
        <ProgressTemplate>Loading...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
