<%@ Page Language="C#" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.ErrorPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>eInspection - Error</title>
</head>
<body>
    <h1>Sorry, an error occurred.</h1>
    <p>The request could not be completed. Please try again, or <a href="Default.aspx">return to the login page</a>.</p>
</body>
</html>
