<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>eInspection - Login</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>eInspection Admin</h1>
        <div id="divMessage" runat="server" class="error-msg">
            <asp:Label ID="lblShowMessage" runat="server" />
        </div>
        <p><asp:TextBox ID="txtUser" runat="server" /></p>
        <p><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" placeholder="Password" /></p>
        <p><asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" /></p>
        <asp:Label ID="lblChangePassword" runat="server"><a href="ForgotPassword.aspx">Forgot password?</a></asp:Label>
    </form>
</body>
</html>
