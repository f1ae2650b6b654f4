<%@ Control Language="C#" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.UserControls_UserProfile" %>
<h2><asp:Literal ID="litPageHeader" runat="server" Text="User details" /></h2>
<div id="divMessage" runat="server" visible="false"><i id="imgStatusMsg" runat="server"></i> <asp:Literal ID="lblStatusMessage" runat="server" /></div>
<div id="RegisterForm" runat="server">
    <asp:HiddenField ID="txtUPNUsername" runat="server" />
    <asp:HiddenField ID="txtSAMUsername" runat="server" />
    <p><asp:Literal ID="litFiledMsg" runat="server" Text="All fields are mandatory." /></p>
    <p>
        <asp:Label ID="lblFirstName" runat="server" AssociatedControlID="txtFirstName"><asp:Literal ID="litFirstName" runat="server" Text="First name" /></asp:Label>
        <asp:TextBox ID="txtFirstName" runat="server" />
    </p>
    <p>
        <asp:Label ID="lblLastName" runat="server" AssociatedControlID="txtLastName"><asp:Literal ID="litLastName" runat="server" Text="Last name" /></asp:Label>
        <asp:TextBox ID="txtLastName" runat="server" />
    </p>
    <p>
        <asp:Label ID="lblUserName" runat="server" AssociatedControlID="txtUserName"><asp:Literal ID="litUserName" runat="server" Text="User name" /></asp:Label>
        <asp:TextBox ID="txtUserName" runat="server" AutoPostBack="true" OnTextChanged="txtUserName_TextChanged" />
        <asp:Label ID="lblMessage" runat="server" Visible="false"><i id="imgMessage" runat="server"></i> <asp:Literal ID="litMessage" runat="server" /></asp:Label>
        <asp:HiddenField ID="hdnValidUserName" runat="server" />
    </p>
    <p>
        <asp:Label ID="lblEmail" runat="server" AssociatedControlID="txtEmail"><asp:Literal ID="litEmail" runat="server" Text="Email" /></asp:Label>
        <asp:TextBox ID="txtEmail" runat="server" />
    </p>
    <p>
        <asp:Label ID="lblLanguage" runat="server" AssociatedControlID="ddlLanguage"><asp:Literal ID="litLanguage" runat="server" Text="Language" /></asp:Label>
        <asp:DropDownList ID="ddlLanguage" runat="server" />
    </p>
    <p>
        <asp:Label ID="lblRole" runat="server" AssociatedControlID="ddlRole"><asp:Literal ID="litRole" runat="server" Text="Role" /></asp:Label>
        <asp:DropDownList ID="ddlRole" runat="server" />
    </p>
    <p>
        <asp:Label ID="Label2" runat="server" AssociatedControlID="ddlEditions"><asp:Literal ID="Literal2" runat="server" Text="Edition" /></asp:Label>
        <asp:DropDownList ID="ddlEditions" runat="server" OnSelectedIndexChanged="ddlEditions_SelectedIndexChanged" />
        <asp:HiddenField ID="hdnoldEdition" runat="server" />
    </p>
    <p>
        <asp:Label ID="lblDefaultCompany" runat="server" AssociatedControlID="ddlDefaultCompany"><asp:Literal ID="litDefaultCompany" runat="server" Text="Company" /></asp:Label>
        <asp:DropDownList ID="ddlDefaultCompany" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDefaultCompany_SelectedIndexChanged" />
    </p>
    <p>
        <asp:Label ID="Label1" runat="server" AssociatedControlID="ddlserviceoffice"><asp:Literal ID="Literal1" runat="server" Text="Service office" /></asp:Label>
        <asp:DropDownList ID="ddlserviceoffice" runat="server" OnSelectedIndexChanged="ddlserviceoffice_SelectedIndexChanged" />
    </p>
    <p>
        <asp:Label ID="lblExtendEmployee" runat="server" AssociatedControlID="ddlExtendEmployee"><asp:Literal ID="litExtendEmployee" runat="server" Text="Extend employee" /></asp:Label>
        <asp:DropDownList ID="ddlExtendEmployee" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlExtendEmployee_SelectedIndexChanged" />
    </p>
    <p>
        <asp:Label ID="lblauthorzeuserforreplacement" runat="server" AssociatedControlID="chkauthorizereplacemeter"><asp:Literal ID="litauthorzeuserforreplacement" runat="server" Text="Authorized to replace meters" /></asp:Label>
        <asp:CheckBox ID="chkauthorizereplacemeter" runat="server" />
    </p>
    <a id="lnkhdnImportUser" runat="server" href="#" target="_blank" style="display:none">Import AD user</a>
    <p>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
    </p>
    <div id="divProcessingRequestonuser" runat="server" style="display:none">Processing your request...</div>
</div>
