<%@ Page Language="C#" ValidateRequest="false" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>eSales Admin - Sign in</title>
    <style type="text/css">
        body { font-family: Arial, sans-serif; }
        .login { width: 360px; margin: 60px auto; }
        .login input[type=text], .login input[type=password] { width: 100%; margin: 4px 0 10px; }
        .error-msg { color: #a00; border: 1px solid #e99; background: #fee; padding: 6px; }
    </style>
</head>
<body>
    <form id="commentForm" runat="server">
        <asp:ScriptManager ID="scriptManager" runat="server" />
        <div class="login">
            <img id="imgLogo" runat="server" alt="eSales" src="data:," />
            <h2><asp:Label ID="lblwebsite" runat="server" Text="eSales Admin" /></h2>
            <div>Version <asp:Label ID="lblversion" runat="server" /></div>
            <h3><asp:Literal ID="litSignIn" runat="server" Text="Sign in" /></h3>
            <div id="signInForm" runat="server">
                <label for="txtUser">Username</label>
                <asp:TextBox ID="txtUser" runat="server" />
                <label for="txtPassword">Password</label>
                <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
                <asp:Button ID="btnLogin" runat="server" Text="Sign in" OnClick="btnLogin_Click" />
                <asp:LinkButton ID="ForgetPwd" runat="server" Text="Forgot password?" OnClick="ForgetPwd_Click" formnovalidate="formnovalidate" />
            </div>
            <div id="azureSignInForm" runat="server" style="display: none">
                <asp:Button ID="btnAzureLogin" runat="server" Text="Sign in with Azure AD" OnClick="btnAzureLogin_Click" />
            </div>
            <div id="divMessage" runat="server" class="error-msg" visible="false">
                <span id="lblShowMessage" runat="server" visible="false"></span>
            </div>
            <div id="div1" runat="server" visible="false">
                <i id="imgStatusMsg" runat="server"></i>
                <asp:Literal ID="lblStatusMessage" runat="server" />
            </div>
            <div id="divBranding" runat="server">
                <asp:HyperLink ID="hlnkPoweredBy" runat="server" Text="eSales" NavigateUrl="~/Default.aspx" />
            </div>
        </div>
    </form>
</body>
</html>
