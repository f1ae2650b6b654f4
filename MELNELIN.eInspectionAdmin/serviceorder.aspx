<%@ Page Language="C#" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.serviceorder" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>eInspection - Job code configuration</title>
</head>
<body>
    <form id="formserviceorder" runat="server">
        <asp:Literal ID="ltrlGoogleAnalytics" runat="server" />
        <h2><asp:Label ID="lbluserinfo" runat="server" Text="Job codes per company" /></h2>
        <div id="divMessage" runat="server" visible="false"><i id="imgStatusMsg" runat="server"></i> <asp:Literal ID="errormessage" runat="server" /></div>
        <asp:GridView ID="grvcompanylist" runat="server" AutoGenerateColumns="false" OnRowDataBound="grvcompanylist_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="Company">
                    <ItemTemplate><asp:Literal ID="company" runat="server" Text='<%# Eval("Company") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Chargeable job code">
                    <ItemTemplate><asp:DropDownList ID="ddlchargable" runat="server" OnSelectedIndexChanged="ddlchargable_SelectedIndexChanged" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Non-chargeable job code">
                    <ItemTemplate><asp:DropDownList ID="ddlnonchargable" runat="server" OnSelectedIndexChanged="ddlnonchargable_SelectedIndexChanged" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Button ID="btnsave" runat="server" Text="Save" OnClick="btnsave_Click" /></p>
    </form>
</body>
</html>
