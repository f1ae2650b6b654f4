<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmChangePassword" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>eSales Admin - Change password</title>
    <style type="text/css">
        .error-msg { color: #a00; } .success-msg { color: #060; }
    </style>
</head>
<body>
    <asp:Literal ID="ltrlGoogleAnalytics" runat="server" />
    <form id="form1" runat="server">
        <h2><asp:Label ID="lblChangePwd" runat="server" Text="Change password" /></h2>
        <p><asp:Literal ID="litText" runat="server" Text="Enter your existing password and the new one twice." /></p>
        <div id="divMessage" runat="server" visible="false">
            <i id="imgStatusMsg" runat="server"></i>
            <asp:Literal ID="lblStatusMessage" runat="server" />
        </div>
        <div id="ChangePassword" runat="server">
            <div>Existing password <asp:TextBox ID="txtOldPwd" runat="server" TextMode="Password" /></div>
            <div>New password <asp:TextBox ID="txtNewPwd" runat="server" TextMode="Password" /></div>
            <div>Re-enter new password <asp:TextBox ID="txtConfrmPwd" runat="server" TextMode="Password" /></div>
            <asp:Literal ID="Literal2" runat="server" />
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        </div>
    </form>
</body>
</html>
