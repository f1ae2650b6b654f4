<%@ Control Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.UserControls.GridPagingControl" %>
<div id="pagination" runat="server" class="pagination">
    <asp:LinkButton ID="lnkFirst" runat="server" Text="&laquo; First" OnClick="lnkFirst_Click" />
    <asp:LinkButton ID="lnkPrevious" runat="server" Text="&lsaquo; Previous" OnClick="lnkPrevious_Click" />
    <span id="pagingcontrol" runat="server"></span>
    <asp:LinkButton ID="lnkNext" runat="server" Text="Next &rsaquo;" OnClick="lnkNext_Click" />
    <asp:LinkButton ID="lnkLast" runat="server" Text="Last &raquo;" OnClick="lnkLast_Click" />
</div>
