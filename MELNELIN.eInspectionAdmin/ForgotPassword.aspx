<%@ Page Language="C#" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.ForgotPassword" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>eInspection - Forgot password</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Forgot password</h1>
        <div id="divMessage" runat="server" visible="false">
            <i id="imgStatusMsg" runat="server"></i>
            <asp:Literal ID="lblStatusMessage" runat="server" />
        </div>
        <p><asp:Literal ID="Literal2" runat="server" Text="Please enter your User Name and email address below." /></p>
        <p>User name: <asp:TextBox ID="txtUserName" runat="server" /></p>
        <p>Email address: <asp:TextBox ID="txtEmailId" runat="server" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /></p>
        <a href="Default.aspx">Back to login</a>
    </form>
</body>
</html>
