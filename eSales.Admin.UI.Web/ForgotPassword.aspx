<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.ForgotPassword" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>eSales Admin - Forgot password</title>
</head>
<body>
    <asp:Literal ID="ltrlGoogleAnalytics" runat="server" />
    <form id="frmForgetPassword" runat="server">
        <h2><asp:Label ID="lblForgetPwd" runat="server" Text="Forgot password" /></h2>
        <p><asp:Literal ID="litText" runat="server" Text="Enter your user id and e-mail address." /></p>
        <div id="divMessage" runat="server" visible="false">
            <i id="imgStatusMsg" runat="server"></i>
            <asp:Literal ID="lblStatusMessage" runat="server" />
        </div>
        <div id="ForgetPassword" runat="server">
            <div>User id <asp:TextBox ID="txtUserId" runat="server" /></div>
            <div>E-mail <asp:TextBox ID="txtMailAddrs" runat="server" /></div>
            <%-- The code has no handler for this button (see README). --%>
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" />
        </div>
    </form>
</body>
</html>
