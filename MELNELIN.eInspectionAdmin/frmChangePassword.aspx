<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.frmChangePassword" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>eInspection - Change password</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h1>Change password</h1>
        <div id="divMessage" runat="server" visible="false">
            <i id="imgStatusMsg" runat="server"></i>
            <asp:Literal ID="lblStatusMessage" runat="server" />
        </div>
        <p><asp:Literal ID="Literal2" runat="server" /></p>
        <p>Current password: <asp:TextBox ID="txtOldPwd" runat="server" TextMode="Password" /></p>
        <p>New password: <asp:TextBox ID="txtNewPwd" runat="server" TextMode="Password" /></p>
        <p>Re-enter new password: <asp:TextBox ID="txtConfrmPwd" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /></p>
    </form>
</body>
</html>
