<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.frmUserDetails" %>
<%@ Register Src="~/UserControls/UserProfile.ascx" TagPrefix="uc" TagName="UserProfile" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <uc:UserProfile ID="ucUserProfile" runat="server" />
</asp:Content>
