<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.NotificationManagement" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Notification setup</h2>
    <div id="divMessage" runat="server"><i id="imgStatusMsg" runat="server"></i> <asp:Literal ID="lblStatusMessage" runat="server" /></div>
    <h3>Mail server</h3>
    <p>SMTP server: <asp:TextBox ID="txtSMTPServer" runat="server" /></p>
    <p>SMTP port: <asp:TextBox ID="txtSMTPPort" runat="server" /></p>
    <p>SSL enabled: <asp:CheckBox ID="chkSMTPSSLEnabled" runat="server" /></p>
    <p>SMTP user name: <asp:TextBox ID="txtSMTPUserName" runat="server" /></p>
    <p>SMTP password: <asp:TextBox ID="txtSMTPPassword" runat="server" TextMode="Password" /></p>
    <p>Admin email: <asp:TextBox ID="txtAdminEmail" runat="server" /></p>
    <p>From email: <asp:TextBox ID="txtFromEmail" runat="server" /></p>
    <p>Send SMS: <asp:CheckBox ID="chkissmssend" runat="server" /></p>
    <p>Country code: <asp:DropDownList ID="ddlcountrycode" runat="server" /></p>
    <h3>Recipients</h3>
    <p>Company:
        <asp:DropDownList ID="ddlCompany" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged" />
        <asp:Label ID="lblservicecenterdropdown" runat="server" AssociatedControlID="ddlserviceoffice" Text="Service office:" />
        <asp:DropDownList ID="ddlserviceoffice" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlserviceoffice_SelectedIndexChanged" />
    </p>
    <table>
        <tr><th>Activity</th><th>Email to</th><th>Email cc</th><th>SMS</th></tr>
        <tr><td>Check-in</td>
            <td><asp:TextBox ID="txtcheckinemailto" runat="server" /></td>
            <td><asp:TextBox ID="txtcheckinemailcc" runat="server" /></td>
            <td><asp:TextBox ID="txtcheckinsms" runat="server" /></td></tr>
        <tr><td>Inspection</td>
            <td><asp:TextBox ID="txtinspectionemailto" runat="server" /></td>
            <td><asp:TextBox ID="txtinspectionemailcc" runat="server" /></td>
            <td><asp:TextBox ID="txtinspectionsms" runat="server" /></td></tr>
        <tr><td>Check-out</td>
            <td><asp:TextBox ID="txtcheckoutemailto" runat="server" /></td>
            <td><asp:TextBox ID="txtcheckoutemailcc" runat="server" /></td>
            <td><asp:TextBox ID="txtcheckoutsms" runat="server" /></td></tr>
    </table>
    <h3>Who receives notifications</h3>
    <asp:GridView ID="grvNotificationList" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField HeaderText="Activity">
                <ItemTemplate><asp:Literal ID="litactivity" runat="server" Text='<%# Eval("Activity") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Person">
                <ItemTemplate><asp:Literal ID="litperson" runat="server" Text='<%# Eval("AuthorizedPerson") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Mail">
                <ItemTemplate><asp:CheckBox ID="chkisallowtogetmail" runat="server" Checked='<%# Eval("IsAllowToGetMail") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="SMS">
                <ItemTemplate><asp:CheckBox ID="chkisallowtogetsms" runat="server" Checked='<%# Eval("IsAllowToGetSMS") %>' Visible='<%# Eval("Visibility") %>' /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <p>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </p>
    <h3>Test email</h3>
    <p>
        <asp:TextBox ID="txtTestEmail" runat="server" />
        <asp:RequiredFieldValidator ID="rfvTestEmail" runat="server" ControlToValidate="txtTestEmail" ValidationGroup="TestEmail"
            ErrorMessage="Please enter an email address." Display="Dynamic" />
        <asp:RegularExpressionValidator ID="revTestEmail" runat="server" ControlToValidate="txtTestEmail" ValidationGroup="TestEmail"
            ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Please enter a valid email address." Display="Dynamic" />
        <asp:Button ID="btnTestEmail" runat="server" Text="Send test email" OnClick="btnTestEmail_Click" ValidationGroup="TestEmail" />
    </p>
</asp:Content>
