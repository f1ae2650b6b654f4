<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.frmRoleManagement" %>
<%@ Register Src="~/UserControls/GridPagingControl.ascx" TagPrefix="uc" TagName="GridPagingControl" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2><asp:Literal ID="ltrHeading" runat="server" Text="Role management" /></h2>
    <asp:UpdatePanel ID="upRoleList" runat="server">
        <ContentTemplate>
            <div id="divClearAllHeader" runat="server" visible="false">
                <asp:Literal ID="litClearAllHeader" runat="server" />
                <asp:LinkButton ID="btnShowAll" runat="server" Text="Show all" />
            </div>
            <asp:HiddenField ID="hdnMessage" runat="server" />
            <div id="divMessage" runat="server"><i id="imgStatusMsg" runat="server"></i> <asp:Literal ID="lblStatusMessage" runat="server" /></div>
            <div id="divAddNew" runat="server" class="actions">
                <a id="lnkAddMe" runat="server" href="#" onserverclick="lnkAddMe_ServerClick"><asp:Literal ID="ltrAddNew" runat="server" Text="Add new role" /></a>
                <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the selected roles?');" />
                <asp:Button ID="btnUpdateGrid" runat="server" Text="Refresh" OnClick="btnUpdateGrid_Click" style="display:none" />
            </div>
            <asp:Literal ID="litDisplayMsg" runat="server" />
            <asp:Literal ID="litPageSize" runat="server" Text="Page size:" />
            <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
                <asp:ListItem Value="10" Selected="True">10</asp:ListItem>
                <asp:ListItem Value="20">20</asp:ListItem>
                <asp:ListItem Value="50">50</asp:ListItem>
            </asp:DropDownList>
            <asp:GridView ID="grvRoleList" runat="server" AutoGenerateColumns="false" AllowSorting="true"
                OnSorting="grvRoleList_Sorting" OnRowDataBound="grvRoleList_RowDataBound" EmptyDataText="No roles found.">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkRole" runat="server" />
                            <span style="display:none"><asp:Literal ID="litRoleId" runat="server" Text='<%# Eval("RoleId") %>' /></span>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Role name" SortExpression="RoleName">
                        <ItemTemplate>
                            <asp:Literal ID="litRoleName" runat="server" Text='<%# Eval("RoleName") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="RoleDescription" HeaderText="Description" SortExpression="RoleDescription" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkEditRole" runat="server" Text="Edit" OnClick="lnkEditRole_Click" CommandArgument='<%# Eval("RoleId") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="upProgressRoleList" runat="server" AssociatedUpdatePanelID="upRoleList">
        <ProgressTemplate>Please wait...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
