<%@ Page Language="C#" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.branchrestriction" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>eInspection - Users without a service centre</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Users without a service centre</h1>
        <asp:GridView ID="grvEmployeeList" runat="server" AutoGenerateColumns="false" EmptyDataText="No users found.">
            <Columns>
                <asp:BoundField DataField="UserName" HeaderText="User name" />
                <asp:BoundField DataField="UserFullName" HeaderText="Name" />
                <asp:BoundField DataField="EmailAddress" HeaderText="Email" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
