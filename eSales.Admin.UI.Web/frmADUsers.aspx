<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmADUsers" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>eSales Admin - Import users</title>
    <style type="text/css">
        .error-msg { color: #a00; } .success-msg { color: #060; }
        table.grid { border-collapse: collapse; } table.grid th, table.grid td { border: 1px solid #ccc; padding: 3px 8px; }
    </style>
    <script type="text/javascript">
        // Shown in the dialog of frmUserDetails: after an import the user form opens with the imported details.
        function closePopup() {
            if (window.parent !== window && window.parent.closePopup) { window.parent.closePopup(); }
            else { window.location.href = 'frmUserDetails.aspx'; }
        }
    </script>
</head>
<body>
    <form id="frmADUsers" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h2><asp:Label ID="lblADUsers" runat="server" Text="Import Users" /></h2>
        <div id="divMessage" runat="server" visible="false">
            <i id="imgStatusMsg" runat="server"></i>
            <asp:Literal ID="lblStatusMessage" runat="server" />
        </div>
        <div id="ADUsers" runat="server">
            <asp:Panel ID="pnlSearchCriteria" runat="server" DefaultButton="btnSearch">
                <span id="rb_li_azuread" runat="server">
                    <asp:RadioButton ID="rbUser" runat="server" GroupName="SearchType" Text="User" AutoPostBack="true" OnCheckedChanged="rbSearchType_CheckedChanged" />
                    <asp:RadioButton ID="rbGroup" runat="server" GroupName="SearchType" Text="Group" AutoPostBack="true" OnCheckedChanged="rbSearchType_CheckedChanged" />
                </span>
                <asp:HiddenField ID="hdnIsGroupFound" runat="server" Value="false" />
                <asp:TextBox ID="txtUserName" runat="server" placeholder="Username" />
                <asp:TextBox ID="txtFullname" runat="server" placeholder="Full Name" />
                <asp:TextBox ID="txtAzureUserName" runat="server" placeholder="User" />
                <asp:TextBox ID="txtGroupName" runat="server" placeholder="Group" />
                <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
                <asp:Button ID="btnClearAll" runat="server" Text="Clear All" OnClick="btnClearAll_Click" />
            </asp:Panel>
            <div id="litDisplayMsg" runat="server"></div>
            <div id="dvuserList" runat="server">
                <asp:GridView ID="grvADUserList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowSorting="true"
                    DataKeyNames="Username,FirstName,LastName,EmailId" OnSorting="grvADUserList_Sorting" OnRowDataBound="grvADUserList_RowDataBound"
                    EmptyDataText="No users found.">
                    <Columns>
                        <asp:BoundField DataField="Username" HeaderText="Username" SortExpression="Username" />
                        <asp:BoundField DataField="FullName" HeaderText="Full Name" SortExpression="FullName" />
                        <asp:BoundField DataField="EmailId" HeaderText="E-mail" SortExpression="EmailId" />
                        <asp:TemplateField>
                            <ItemTemplate><asp:Button ID="btnImportUser" runat="server" Text="Import" OnClick="btnImportUser_Click" /></ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </div>
            <div id="dvgroupList" runat="server" visible="false">
                <asp:GridView ID="grvADGroupList" runat="server" CssClass="grid" AutoGenerateColumns="false" DataKeyNames="GroupId" EmptyDataText="No groups found.">
                    <Columns>
                        <asp:BoundField DataField="groupName" HeaderText="Group" />
                        <asp:TemplateField>
                            <ItemTemplate><asp:Button ID="btnSelectGroup" runat="server" Text="Select" OnClick="btnSelectGroup_Click" /></ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </div>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
        </div>
    </form>
</body>
</html>
