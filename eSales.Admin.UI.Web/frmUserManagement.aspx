<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmUserManagement" MasterPageFile="~/Site.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="upUserList" runat="server">
        <ContentTemplate>
            <h2><asp:Literal ID="ltrHeading" runat="server" Text="User Management" /></h2>
            <asp:Panel ID="pnlSearchCriteria" runat="server" DefaultButton="btnSearch">
                <asp:TextBox ID="txtUserName" runat="server" placeholder="Search by Username" />
                <asp:TextBox ID="txtboxSrchbyFullname" runat="server" placeholder="Search by Full Name" />
                <asp:DropDownList ID="drpRoleList" runat="server" />
                <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
                <asp:Button ID="btnClearAll" runat="server" Text="Clear All" OnClick="btnClearAll_Click" />
                <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the selected users?');" />
            </asp:Panel>
            <div id="divClearAllHeader" runat="server" visible="false">
                <asp:LinkButton ID="btnShowAll" runat="server"><asp:Literal ID="litClearAllHeader" runat="server" Text="Show all" /></asp:LinkButton>
            </div>
            <asp:HiddenField ID="hdnMessage" runat="server" />
            <div id="divMessage" runat="server" visible="false">
                <i id="imgStatusMsg" runat="server"></i>
                <asp:Literal ID="lblStatusMessage" runat="server" />
            </div>
            <div id="divWarning" runat="server" visible="false" class="warning-msg mar-bot-10">
                <i id="warnStatusMsg" runat="server"></i>
                <asp:Literal ID="lblWarning" runat="server" />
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
            <asp:GridView ID="grvUserList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowSorting="true"
                DataKeyNames="UserId,UserCompanyList" OnSorting="grvUserList_Sorting" OnRowDataBound="grvUserList_RowDataBound"
                EmptyDataText="No users found.">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:CheckBox ID="chkUser" runat="server" />
                            <span style="display: none"><asp:Literal ID="litUserId" runat="server" Text='<%# Eval("UserId") %>' /></span>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Username" SortExpression="U.UserName">
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkEditUser" runat="server" CommandArgument='<%# Eval("UserId") %>' OnClick="lnkEditUser_Click"><asp:Literal ID="litUserName" runat="server" Text='<%# Eval("UserName") %>' /></asp:LinkButton>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="UserFullName" HeaderText="Full Name" SortExpression="U.Name" />
                    <asp:BoundField DataField="EmailId" HeaderText="E-mail" />
                    <asp:BoundField DataField="RoleName" HeaderText="Role" />
                    <asp:TemplateField HeaderText="Companies">
                        <ItemTemplate><asp:Literal ID="litCompanyList" runat="server" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Registration e-mail">
                        <ItemTemplate>
                            <asp:Button ID="btnSend" runat="server" Text="Resend" CommandArgument='<%# Eval("UserId") %>' OnClick="btnSend_Click" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <div id="divAddNew" runat="server">
                <a id="lnkAddMe" runat="server" onserverclick="lnkAddMe_ServerClick"><asp:Literal ID="ltrAddNew" runat="server" Text="Add New User" /></a>
                <a id="lnkImportADUser" runat="server" onserverclick="lnkImportADUser_ServerClick"><asp:Literal ID="ltrImportADUser" runat="server" Text="Import AD User" /></a>
            </div>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="upProgressUserList" runat="server" AssociatedUpdatePanelID="upUserList">
        <ProgressTemplate>Loading...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
