<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.frmUserManagement" %>
<%@ Register Src="~/UserControls/GridPagingControl.ascx" TagPrefix="uc" TagName="GridPagingControl" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>User management</h2>
    <div id="divMessage" runat="server"><i id="imgStatusMsg" runat="server"></i> <asp:Literal ID="lblStatusMessage" runat="server" /></div>
    <div id="divWarning" runat="server"><i id="warnStatusMsg" runat="server"></i> <asp:Literal ID="lblWarning" runat="server" /></div>
    <div class="search">
        <asp:TextBox ID="txtboxSrchbyUsername" runat="server" placeholder="Search by User Name" />
        <asp:TextBox ID="txtboxSrchbyFullname" runat="server" placeholder="Search by Name" />
        <asp:DropDownList ID="drpRoleList" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
        <asp:Button ID="btnClearAll" runat="server" Text="Clear all" OnClick="btnClearAll_Click" />
    </div>
    <div class="actions">
        <a id="lnkAddMe" runat="server" href="#" onserverclick="lnkAddMe_ServerClick">Add new user</a>
        <a id="lnkImportADUser" runat="server" href="#" onserverclick="lnkImportADUser_ServerClick">Import AD user</a>
        <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the selected users?');" />
        <asp:Button ID="btnUpdateGrid" runat="server" Text="Refresh" OnClick="btnUpdateGrid_Click" style="display:none" />
    </div>
    <asp:Literal ID="litDisplayMsg" runat="server" />
    Page size:
    <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
        <asp:ListItem Value="10" Selected="True">10</asp:ListItem>
        <asp:ListItem Value="20">20</asp:ListItem>
        <asp:ListItem Value="50">50</asp:ListItem>
    </asp:DropDownList>
    <asp:GridView ID="grvUserList" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyNames="UserId,CompanyList"
        OnSorting="grvUserList_Sorting" OnRowDataBound="grvUserList_RowDataBound" EmptyDataText="No users found.">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="chkUser" runat="server" />
                    <span style="display:none"><asp:Literal ID="litUserId" runat="server" Text='<%# Eval("UserId") %>' /></span>
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="User name" SortExpression="U.UserName">
                <ItemTemplate>
                    <asp:Literal ID="litUserName" runat="server" Text='<%# Eval("UserName") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="UserFullName" HeaderText="Name" SortExpression="U.Name" />
            <asp:BoundField DataField="EmailAddress" HeaderText="Email" SortExpression="U.EmailAddress" />
            <asp:BoundField DataField="RoleName" HeaderText="Role" SortExpression="R.RoleName" />
            <asp:BoundField DataField="Edition" HeaderText="Edition" />
            <asp:TemplateField HeaderText="Company">
                <ItemTemplate>
                    <asp:Literal ID="litCompanyList" runat="server" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="lnkEditUser" runat="server" Text="Edit" OnClick="lnkEditUser_Click" CommandArgument='<%# Eval("UserId") %>' />
                    <asp:Button ID="btnSend" runat="server" Text="Resend registration mail" OnClick="btnSend_Click" CommandArgument='<%# Eval("UserId") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <uc:GridPagingControl ID="ucPaging" runat="server" />
</asp:Content>
