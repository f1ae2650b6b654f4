<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmEncryptDecrypt" MasterPageFile="~/Site.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:HiddenField ID="hdnConversionType" runat="server" />
    <h2><asp:Literal ID="ltrHeading" runat="server" Text="Encrypt / Decrypt" /></h2>
    <div id="divMessage" runat="server" visible="false">
        <i id="imgStatusMsg" runat="server"></i>
        <asp:Literal ID="lblStatusMessage" runat="server" />
    </div>
    <div class="form-row">
        <asp:RadioButton ID="rbEncrypt" runat="server" GroupName="ConversionType" Text="Encrypt" Value="Encrypt" Checked="true" AutoPostBack="true" OnCheckedChanged="rbDecrypt_CheckedChanged" />
        <asp:RadioButton ID="rbDecrypt" runat="server" GroupName="ConversionType" Text="Decrypt" Value="Decrypt" AutoPostBack="true" OnCheckedChanged="rbDecrypt_CheckedChanged" />
    </div>
    <div class="form-row"><asp:Label ID="lblOriginal" runat="server" Text="Text" /> <input type="text" id="txtdata" runat="server" size="80" /></div>
    <div class="form-row"><asp:Label ID="lblConvert" runat="server" Text="Result" /> <input type="text" id="txtConverteddata" runat="server" size="80" readonly="readonly" /></div>
    <asp:Button ID="btnConvert" runat="server" Text="Convert" OnClick="btnConvert_Click" />
    <div id="divProcessingRequestForGetImage" runat="server" style="display: none">Processing...</div>
</asp:Content>
