<%@ Page Language="C#" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.ADUser" %>
<%@ Register Src="~/UserControls/GridPagingControl.ascx" TagPrefix="uc" TagName="GridPagingControl" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>eInspection - Import AD user</title>
    <script type="text/javascript">
        // After an import the user details page opens again (fresh) with the chosen user's data.
        function closePopup() {
            var target = window.opener || (window.parent !== window ? window.parent : null);
            if (target) { target.location.href = 'UserDetails.aspx'; window.close(); }
            else { window.location.href = 'UserDetails.aspx'; }
        }
    </script>
</head>
<body>
    <form id="frmADUsers" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h2><asp:Label ID="lblADUsers" runat="server" Text="Import AD user" /></h2>
        <div id="divMessage" runat="server"><i id="imgStatusMsg" runat="server"></i> <asp:Literal ID="lblStatusMessage" runat="server" /></div>
        <asp:Panel ID="pnlSearchCriteria" runat="server" DefaultButton="btnSearch">
            <asp:TextBox ID="txtUserName" runat="server" placeholder="User name" />
            <asp:TextBox ID="txtFullname" runat="server" placeholder="Name" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnClearAll" runat="server" Text="Clear all" OnClick="btnClearAll_Click" />
        </asp:Panel>
        <div id="ADUsers" runat="server">
            <asp:Literal ID="litDisplayMsg" runat="server" />
            <asp:GridView ID="grvADUserList" runat="server" AutoGenerateColumns="false" AllowSorting="true" PageSize="10"
                DataKeyNames="Username,FirstName,LastName,EmailId,SAMUsername,UPNUsername"
                OnSorting="grvADUserList_Sorting" OnRowDataBound="grvADUserList_RowDataBound" EmptyDataText="No users found.">
                <Columns>
                    <asp:BoundField DataField="SAMUsername" HeaderText="User name" SortExpression="Username" />
                    <asp:BoundField DataField="UPNUsername" HeaderText="User principal name" SortExpression="Username" />
                    <asp:BoundField DataField="FullName" HeaderText="Name" SortExpression="FullName" />
                    <asp:BoundField DataField="EmailId" HeaderText="Email" SortExpression="EmailId" />
                    <asp:TemplateField>
                        <ItemTemplate><asp:Button ID="btnImportUser" runat="server" Text="Import" OnClick="btnImportUser_Click" /></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
        </div>
    </form>
</body>
</html>
