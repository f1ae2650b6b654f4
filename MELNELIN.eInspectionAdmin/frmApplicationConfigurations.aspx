<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.frmApplicationConfigurations" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2><asp:Literal ID="ltrHeading" runat="server" Text="Application configuration" /></h2>
    <div id="divMessage" runat="server"><i id="imgStatusMsg" runat="server"></i> <asp:Literal ID="lblStatusMessage" runat="server" /></div>
    <div id="RegisterForm" runat="server">
        <p><asp:Literal ID="litFiledMsg" runat="server" Text="Fields marked * are mandatory." /></p>
        <h3><asp:Literal ID="litAppSettings" runat="server" Text="Application settings" /></h3>
        <p><asp:Label ID="lblCompanyList" runat="server" AssociatedControlID="txtCompanyList"><asp:Literal ID="litCompanyList" runat="server" Text="Company list *" /></asp:Label>
            <asp:TextBox ID="txtCompanyList" runat="server" />
            <asp:Label ID="instructionlabel" runat="server" Text="Three-digit company numbers separated by commas, e.g. 550,560" /></p>
        <p><asp:Label ID="lblServiceOrder" runat="server" AssociatedControlID="chkServiceOrder"><asp:Literal ID="litServiceOrder" runat="server" Text="Generate service order" /></asp:Label>
            <asp:CheckBox ID="chkServiceOrder" runat="server" AutoPostBack="true" OnCheckedChanged="chkServiceOrder_CheckedChanged" /></p>
        <a id="showcompanyconfig" runat="server" href="javascript:showcompany();">Job code configuration</a>
        <asp:Button ID="forcallfunction" runat="server" OnClick="serviceordercheck" CausesValidation="false" style="display:none" />
        <p><asp:Label ID="lblConfirmServiceOrder" runat="server" AssociatedControlID="chkConfirmServiceOrder"><asp:Literal ID="litConfirmServiceOrder" runat="server" Text="Confirm service order generation" /></asp:Label>
            <asp:CheckBox ID="chkConfirmServiceOrder" runat="server" /></p>
        <p><asp:Label ID="lblSubmitInspection" runat="server" AssociatedControlID="chkSubmitInspection"><asp:Literal ID="litSubmitInspection" runat="server" Text="Submit inspection in Extend" /></asp:Label>
            <asp:CheckBox ID="chkSubmitInspection" runat="server" AutoPostBack="true" OnCheckedChanged="chkSubmitInspection_CheckedChanged" /></p>
        <p><asp:Label ID="lblrentready" runat="server" AssociatedControlID="chkrentready"><asp:Literal ID="litrentready" runat="server" Text="Show rent ready" /></asp:Label>
            <asp:CheckBox ID="chkrentready" runat="server" /></p>
        <p><asp:Label ID="lblrentalcontract" runat="server" AssociatedControlID="chkrentalcontract"><asp:Literal ID="litrentalcontract" runat="server" Text="Rental contract" /></asp:Label>
            <asp:CheckBox ID="chkrentalcontract" runat="server" AutoPostBack="true" OnCheckedChanged="chkrentalcontract_CheckedChanged" /></p>
        <p><asp:Label ID="Label1" runat="server" AssociatedControlID="chkretalstatusupdate"><asp:Literal ID="Literal2" runat="server" Text="Rental contract status update" /></asp:Label>
            <asp:CheckBox ID="chkretalstatusupdate" runat="server" /></p>
        <p><asp:Label ID="lblProceedCheckout" runat="server" AssociatedControlID="chkProceedCheckout"><asp:Literal ID="litProceedCheckout" runat="server" Text="Restrict check-out on missing attachments" /></asp:Label>
            <asp:CheckBox ID="chkProceedCheckout" runat="server" /></p>
        <p><asp:Label ID="lblProceedCheckin" runat="server" AssociatedControlID="chkProceedCheckin"><asp:Literal ID="litProceedCheckin" runat="server" Text="Restrict check-in on missing attachments" /></asp:Label>
            <asp:CheckBox ID="chkProceedCheckin" runat="server" /></p>
        <p><asp:Label ID="lblexpiredunits" runat="server" AssociatedControlID="chkexpiredunits"><asp:Literal ID="litexpiredunits" runat="server" Text="Show expired units" /></asp:Label>
            <asp:CheckBox ID="chkexpiredunits" runat="server" /></p>
        <p><asp:Label ID="lblconfiglookup" runat="server" AssociatedControlID="chkconfiglookup"><asp:Literal ID="litconfiglookup" runat="server" Text="Show configuration lookup" /></asp:Label>
            <asp:CheckBox ID="chkconfiglookup" runat="server" /></p>
        <p><asp:Label ID="lblbranchrestriction" runat="server" AssociatedControlID="chkbranchrestriction"><asp:Literal ID="litbranchrestriction" runat="server" Text="Branch restriction" /></asp:Label>
            <asp:CheckBox ID="chkbranchrestriction" runat="server" AutoPostBack="true" OnCheckedChanged="chkbranchrestriction_CheckedChanged" /></p>
        <p><asp:Label ID="lblmeterupdate" runat="server" AssociatedControlID="chkmeterupdate"><asp:Literal ID="litmeterupdate" runat="server" Text="Meter update" /></asp:Label>
            <asp:CheckBox ID="chkmeterupdate" runat="server" /></p>
        <p><asp:Label ID="lblcyclecount" runat="server" AssociatedControlID="chkcyclecount"><asp:Literal ID="litcyclecount" runat="server" Text="Cycle count" /></asp:Label>
            <asp:CheckBox ID="chkcyclecount" runat="server" /></p>
        <h3><asp:Literal ID="litPictureSettings" runat="server" Text="Picture settings" /></h3>
        <p><asp:Label ID="lblImageMandatoy" runat="server" AssociatedControlID="chkImageMandatoy"><asp:Literal ID="litImageMandatoy" runat="server" Text="Image mandatory" /></asp:Label>
            <asp:CheckBox ID="chkImageMandatoy" runat="server" /></p>
        <h3><asp:Literal ID="litPDFSettings" runat="server" Text="PDF settings" /></h3>
        <p><asp:Label ID="lblPDFPictures" runat="server" AssociatedControlID="drpreportoptions"><asp:Literal ID="litPDFPictures" runat="server" Text="Report sending option" /></asp:Label>
            <asp:DropDownList ID="drpreportoptions" runat="server">
                <asp:ListItem Value="integrated">Integrated</asp:ListItem>
                <asp:ListItem Value="unintegrated">Unintegrated</asp:ListItem>
                <asp:ListItem Value="link">Link</asp:ListItem>
            </asp:DropDownList></p>
        <p><asp:Label ID="lblImgScalingFactor" runat="server" AssociatedControlID="txtImgScalingFactor"><asp:Literal ID="litImgScalingFactor" runat="server" Text="Image scaling factor" /></asp:Label>
            <asp:TextBox ID="txtImgScalingFactor" runat="server" /></p>
        <p><asp:Label ID="lblMinResolution" runat="server" AssociatedControlID="txtMinResolution"><asp:Literal ID="litMinResolution" runat="server" Text="Minimum resolution" /></asp:Label>
            <asp:TextBox ID="txtMinResolution" runat="server" /></p>
        <p><asp:Label ID="lblPDFSend" runat="server" AssociatedControlID="chkPDFSend"><asp:Literal ID="litPDFSend" runat="server" Text="Send PDF report" /></asp:Label>
            <asp:CheckBox ID="chkPDFSend" runat="server" /></p>
        <p><asp:Label ID="lblPDFView" runat="server" AssociatedControlID="chkPDFView"><asp:Literal ID="litPDFView" runat="server" Text="View PDF report" /></asp:Label>
            <asp:CheckBox ID="chkPDFView" runat="server" /></p>
        <h3><asp:Literal ID="litPrintersetting" runat="server" Text="Printer settings" /></h3>
        <p><asp:Label ID="lblPrinter" runat="server" AssociatedControlID="ddlPrinter"><asp:Literal ID="litPrinter" runat="server" Text="Printer" /></asp:Label>
            <asp:DropDownList ID="ddlPrinter" runat="server" /></p>
        <p><asp:Label ID="Label5" runat="server"><asp:Literal ID="Literal1" runat="server" Text="Platforms" /></asp:Label>
            <asp:CheckBox ID="chkAndroid" runat="server" /><asp:Literal ID="litAndroid" runat="server" Text="Android" />
            <asp:CheckBox ID="chkIOS" runat="server" /><asp:Literal ID="litIOS" runat="server" Text="iOS" />
            <asp:CheckBox ID="chkWindows" runat="server" /><asp:Literal ID="litWindows" runat="server" Text="Windows" /></p>
        <h3><asp:Literal ID="litBaanHotLink" runat="server" Text="Document storage (IDM / Baan hot link)" /></h3>
        <p><asp:Label ID="lblidm" runat="server" AssociatedControlID="chkidm"><asp:Literal ID="litidm" runat="server" Text="IDM enabled" /></asp:Label>
            <asp:CheckBox ID="chkidm" runat="server" AutoPostBack="true" OnCheckedChanged="chkidm_CheckedChanged" /></p>
        <p><asp:Label ID="lblidmuploadbystaging" runat="server" AssociatedControlID="chkidmuploadbyjob"><asp:Literal ID="litidmuploadbystaging" runat="server" Text="IDM upload by job" /></asp:Label>
            <asp:CheckBox ID="chkidmuploadbyjob" runat="server" /></p>
        <p><asp:Label ID="lblcompanydropdown" runat="server" AssociatedControlID="ddlCompany"><asp:Literal ID="litCompanyForBHL" runat="server" Text="Company" /></asp:Label>
            <asp:DropDownList ID="ddlCompany" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCompany_SelectedIndexChanged" /></p>
        <p><asp:Label ID="lblinspectionreport" runat="server" AssociatedControlID="txtinspectionreport"><asp:Literal ID="litInspectionReport" runat="server" Text="Inspection report path" /></asp:Label>
            <asp:TextBox ID="txtinspectionreport" runat="server" /></p>
        <p><asp:Label ID="lblinspectionimg" runat="server" AssociatedControlID="txtinspectionimg"><asp:Literal ID="litInspectionImage" runat="server" Text="Inspection images path" /></asp:Label>
            <asp:TextBox ID="txtinspectionimg" runat="server" /></p>
        <p><asp:Label ID="lblcheckinreport" runat="server" AssociatedControlID="txtcheckinreport"><asp:Literal ID="litCheckinReport" runat="server" Text="Check-in report path" /></asp:Label>
            <asp:TextBox ID="txtcheckinreport" runat="server" /></p>
        <p><asp:Label ID="lblcheckinimg" runat="server" AssociatedControlID="txtcheckinimg"><asp:Literal ID="litCheckinImage" runat="server" Text="Check-in images path" /></asp:Label>
            <asp:TextBox ID="txtcheckinimg" runat="server" /></p>
        <p><asp:Label ID="lblcheckoutreport" runat="server" AssociatedControlID="txtcheckoutreport"><asp:Literal ID="litCheckoutReport" runat="server" Text="Check-out report path" /></asp:Label>
            <asp:TextBox ID="txtcheckoutreport" runat="server" /></p>
        <p><asp:Label ID="lblcheckoutimg" runat="server" AssociatedControlID="txtcheckoutimg"><asp:Literal ID="litCheckoutImage" runat="server" Text="Check-out images path" /></asp:Label>
            <asp:TextBox ID="txtcheckoutimg" runat="server" /></p>
        <h3><asp:Literal ID="litCompanyLogo" runat="server" Text="Report logo" /></h3>
        <p><asp:Label ID="lblCompanyForLogo" runat="server" AssociatedControlID="ddlCompanyForLogo"><asp:Literal ID="litCompanyForLogo" runat="server" Text="Company" /></asp:Label>
            <asp:DropDownList ID="ddlCompanyForLogo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCompanyForLogo_SelectedIndexChanged" /></p>
        <p><asp:Label ID="lblservicecenterdropdown" runat="server" AssociatedControlID="ddlserviceoffice"><asp:Literal ID="litservicecenterfornotification" runat="server" Text="Service office" /></asp:Label>
            <asp:DropDownList ID="ddlserviceoffice" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlserviceoffice_SelectedIndexChanged" /></p>
        <p><asp:Label ID="lblInspectionLogo" runat="server" AssociatedControlID="fuInspectionLogo"><asp:Literal ID="litInspectionLogo" runat="server" Text="Inspection report logo (.jpg)" /></asp:Label>
            <asp:FileUpload ID="fuInspectionLogo" runat="server" />
            <asp:Label ID="lblFileStatus" runat="server" />
            <asp:RegularExpressionValidator ID="valInspectionLogo" runat="server" ControlToValidate="fuInspectionLogo"
                ValidationExpression="^.*\.(jpg|JPG|jpeg|JPEG)$" ErrorMessage="Please select a .jpg image." Display="Dynamic" />
            <img id="imgInspectionLogo" runat="server" alt="" /></p>
        <h3><asp:Literal ID="litAdAuthentication" runat="server" Text="Active Directory authentication" /></h3>
        <p><asp:Label ID="lblEnableADAuthentication" runat="server" AssociatedControlID="chkEnableADAuthentication"><asp:Literal ID="litEnableADAuthentication" runat="server" Text="Enable AD authentication" /></asp:Label>
            <asp:CheckBox ID="chkEnableADAuthentication" runat="server" AutoPostBack="true" OnCheckedChanged="chkEnableADAuthentication_CheckedChanged" /></p>
        <p><asp:Label ID="lblLDAPPath" runat="server" AssociatedControlID="txtLDAPPath"><asp:Literal ID="litLDAPPath" runat="server" Text="LDAP path" /></asp:Label>
            <asp:TextBox ID="txtLDAPPath" runat="server" /></p>
        <p><asp:Label ID="lblADUsername" runat="server" AssociatedControlID="txtADUsername"><asp:Literal ID="litADUsername" runat="server" Text="AD user name" /></asp:Label>
            <asp:TextBox ID="txtADUsername" runat="server" /></p>
        <p><asp:Label ID="lblADPassword" runat="server" AssociatedControlID="txtADPassword"><asp:Literal ID="litADPassword" runat="server" Text="AD password" /></asp:Label>
            <asp:TextBox ID="txtADPassword" runat="server" TextMode="Password" /></p>
        <asp:HiddenField ID="hdnADPwdChnd" runat="server" Value="0" />
        <p><asp:Label ID="lblValidationType" runat="server"><asp:Literal ID="litValidationType" runat="server" Text="Validate users by" /></asp:Label>
            <asp:RadioButton ID="rbuserPrincipalName" runat="server" GroupName="ValidationType" Text="userPrincipalName" />
            <asp:RadioButton ID="rbsAMAccountName" runat="server" GroupName="ValidationType" Text="sAMAccountName" /></p>
        <p>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
        </p>
    </div>
    <script type="text/javascript">
        // A typed AD password is sent encrypted on save; the flag tells the page it was changed.
        (function () {
            var pwd = document.querySelector('[id$="txtADPassword"]');
            if (pwd) { pwd.onchange = function () { document.querySelector('[id$="hdnADPwdChnd"]').value = '1'; }; }
        })();
    </script>
</asp:Content>
