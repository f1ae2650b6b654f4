<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.ErrorPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>eSales Admin - Error</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Literal ID="litErrMesage" runat="server" Text="Sorry, something went wrong." /></h2>
        <p><asp:Literal ID="litErrMesage1" runat="server" Text="An unexpected error occurred while processing your request." /></p>
        <p><asp:Literal ID="litErrText" runat="server" Text="Please try again later, or go back to the " /><a href="Default.aspx">sign-in page</a>.</p>
    </form>
</body>
</html>
