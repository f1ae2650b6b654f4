<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmExceptionDetails" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>eSales Admin - Exception details</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Literal ID="litPageHeader" runat="server" Text="Exception Details" /></h2>
        <table>
            <tr><td><asp:Label ID="lblErrorId" runat="server"><asp:Literal ID="litErrorId" runat="server" Text="Error Id" /></asp:Label></td>
                <td><asp:Label ID="lblErrorIdValue" runat="server"><asp:Literal ID="litErrorIdValue" runat="server" /></asp:Label></td></tr>
            <tr><td><asp:Label ID="lblReferrer" runat="server"><asp:Literal ID="litReferrer" runat="server" Text="Referrer" /></asp:Label></td>
                <td><asp:Label ID="lblReferrerValue" runat="server"><asp:Literal ID="litReferrerValue" runat="server" /></asp:Label></td></tr>
            <tr><td><asp:Label ID="lblReferrerFormData" runat="server"><asp:Literal ID="litReferrerFormData" runat="server" Text="Referrer Form Data" /></asp:Label></td>
                <td><asp:Label ID="lblReferrerFormDataValue" runat="server"><asp:Literal ID="litReferrerFormDataValue" runat="server" /></asp:Label></td></tr>
            <tr><td><asp:Label ID="lblMessage" runat="server"><asp:Literal ID="litMessage" runat="server" Text="Message" /></asp:Label></td>
                <td><asp:Label ID="lblMessageValue" runat="server"><asp:Literal ID="litMessageValue" runat="server" /></asp:Label></td></tr>
            <tr><td><asp:Label ID="lblStackTrace" runat="server"><asp:Literal ID="litStackTrace" runat="server" Text="Stack Trace" /></asp:Label></td>
                <td><asp:Label ID="lblStackTraceValue" runat="server"><asp:Literal ID="litStackTraceValue" runat="server" /></asp:Label></td></tr>
            <tr><td><asp:Label ID="lblSource" runat="server"><asp:Literal ID="litSource" runat="server" Text="Source" /></asp:Label></td>
                <td><asp:Label ID="lblSourceValue" runat="server"><asp:Literal ID="litSourceValue" runat="server" /></asp:Label></td></tr>
            <tr><td><asp:Label ID="lblTargetSite" runat="server"><asp:Literal ID="litTargetSite" runat="server" Text="Target Site" /></asp:Label></td>
                <td><asp:Label ID="lblTargetSiteValue" runat="server"><asp:Literal ID="litTargetSiteValue" runat="server" /></asp:Label></td></tr>
            <tr><td><asp:Label ID="lblCreateDate" runat="server"><asp:Literal ID="litCreateDate" runat="server" Text="Created On" /></asp:Label></td>
                <td><asp:Label ID="lblCreateDateValue" runat="server"><asp:Literal ID="litCreateDateValue" runat="server" /></asp:Label></td></tr>
            <tr><td><asp:Label ID="lblCreateBy" runat="server"><asp:Literal ID="litCreatedBy" runat="server" Text="Created By" /></asp:Label></td>
                <td><asp:Label ID="lblCreateByValue" runat="server"><asp:Literal ID="litCreatedByValue" runat="server" /></asp:Label></td></tr>
        </table>
    </form>
</body>
</html>
