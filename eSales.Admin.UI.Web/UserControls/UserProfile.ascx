<%@ Control Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.UserControls.UserProfile" %>
<h2><asp:Literal ID="litPageHeader" runat="server" Text="User Details" /></h2>
<div id="divMessage" runat="server" visible="false">
    <i id="imgStatusMsg" runat="server"></i>
    <asp:Literal ID="lblStatusMessage" runat="server" />
</div>
<div id="RegisterForm" runat="server">
    <p><asp:Literal ID="litFiledMsg" runat="server" Text="Fields marked * are required." /></p>
    <div class="form-row">
        <asp:Label ID="lblFirstName" runat="server" AssociatedControlID="txtFirstName"><asp:Literal ID="litFirstName" runat="server" Text="First Name *" /></asp:Label>
        <asp:TextBox ID="txtFirstName" runat="server" MaxLength="50" />
    </div>
    <div class="form-row">
        <asp:Label ID="lblLastName" runat="server" AssociatedControlID="txtLastName"><asp:Literal ID="litLastName" runat="server" Text="Last Name *" /></asp:Label>
        <asp:TextBox ID="txtLastName" runat="server" MaxLength="50" />
    </div>
    <div class="form-row">
        <asp:Label ID="lblUserName" runat="server" AssociatedControlID="txtUserName"><asp:Literal ID="litUserName" runat="server" Text="Username *" /></asp:Label>
        <asp:TextBox ID="txtUserName" runat="server" MaxLength="100" AutoPostBack="true" OnTextChanged="txtUserName_TextChanged" />
        <asp:Label ID="lblMessage" runat="server" Visible="false"><i id="imgMessage" runat="server"></i><asp:Literal ID="litMessage" runat="server" /></asp:Label>
        <asp:HiddenField ID="hdnValidUserName" runat="server" />
    </div>
    <div class="form-row">
        <asp:Label ID="lblEmail" runat="server" AssociatedControlID="txtEmail"><asp:Literal ID="litEmail" runat="server" Text="E-mail *" /></asp:Label>
        <asp:TextBox ID="txtEmail" runat="server" MaxLength="100" />
    </div>
    <div class="form-row">
        <asp:Label ID="lblRole" runat="server" AssociatedControlID="ddlRole"><asp:Literal ID="litRole" runat="server" Text="Role *" /></asp:Label>
        <asp:DropDownList ID="ddlRole" runat="server" />
    </div>
    <div class="form-row">
        <asp:Label ID="Label2" runat="server" AssociatedControlID="ddlEditions"><asp:Literal ID="Literal2" runat="server" Text="Edition *" /></asp:Label>
        <asp:DropDownList ID="ddlEditions" runat="server" />
        <asp:HiddenField ID="hdnoldEdition" runat="server" />
    </div>
    <div class="form-row">
        <asp:Label ID="Label1" runat="server" AssociatedControlID="ddlLanguage"><asp:Literal ID="Literal1" runat="server" Text="Language *" /></asp:Label>
        <asp:DropDownList ID="ddlLanguage" runat="server" />
    </div>
    <div class="form-row">
        <asp:Label ID="Label3" runat="server" AssociatedControlID="ddlDataLanguage"><asp:Literal ID="Literal3" runat="server" Text="Data Language *" /></asp:Label>
        <asp:DropDownList ID="ddlDataLanguage" runat="server" />
    </div>
    <div class="form-row">
        <asp:Label ID="lblCompanyList" runat="server" AssociatedControlID="chkCompanyList"><asp:Literal ID="litCompanyList" runat="server" Text="Companies *" /></asp:Label>
        <asp:CheckBoxList ID="chkCompanyList" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="chkCompanyList_SelectedIndexChanged" />
    </div>
    <div class="form-row">
        <asp:Label ID="lblDefaultCompany" runat="server" AssociatedControlID="ddlDefaultCompany"><asp:Literal ID="litDefaultCompany" runat="server" Text="Default Company *" /></asp:Label>
        <asp:DropDownList ID="ddlDefaultCompany" runat="server" />
    </div>
    <a id="lnkhdnImportUser" runat="server" class="popup" style="display: none">Import user</a>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
</div>
