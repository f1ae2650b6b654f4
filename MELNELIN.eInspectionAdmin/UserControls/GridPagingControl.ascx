<%@ Control Language="C#" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.UserControls_GridPagingControl" %>
<ul id="pagination" runat="server" class="pagination">
    <li><asp:LinkButton ID="lnkFirst" runat="server" OnClick="lnkFirst_Click" CausesValidation="false">First</asp:LinkButton></li>
    <li><asp:LinkButton ID="lnkPrevious" runat="server" OnClick="lnkPrevious_Click" CausesValidation="false">Previous</asp:LinkButton></li>
    <li id="pagingcontrol" runat="server"></li>
    <li><asp:LinkButton ID="lnkNext" runat="server" OnClick="lnkNext_Click" CausesValidation="false">Next</asp:LinkButton></li>
    <li><asp:LinkButton ID="lnkLast" runat="server" OnClick="lnkLast_Click" CausesValidation="false">Last</asp:LinkButton></li>
</ul>
