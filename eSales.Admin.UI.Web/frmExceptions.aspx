<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmExceptions" MasterPageFile="~/Site.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="upExceptionList" runat="server">
        <ContentTemplate>
            <h2><asp:Literal ID="ltrHeading" runat="server" Text="Exceptions" /></h2>
            <div id="divClearAllHeader" runat="server" visible="false">
                <asp:LinkButton ID="btnShowAll" runat="server"><asp:Literal ID="litClearAllHeader" runat="server" Text="Show all" /></asp:LinkButton>
            </div>
            <div id="divExceptionListMessage" runat="server" visible="false">
                <i id="img" runat="server"></i>
                <asp:Literal ID="litErrorMessage" runat="server" />
            </div>
            <div>
                <asp:Literal ID="litDisplayMsg" runat="server" />
                <asp:Literal ID="litPageSize" runat="server" Text="Page size" />
                <asp:DropDownList ID="ddlPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPageSize_SelectedIndexChanged">
                    <asp:ListItem Text="10" Value="10" />
                    <asp:ListItem Text="20" Value="20" />
                    <asp:ListItem Text="50" Value="50" />
                </asp:DropDownList>
            </div>
            <asp:GridView ID="grvExceptionList" runat="server" CssClass="grid" AutoGenerateColumns="false" AllowSorting="true"
                OnSorting="grvExceptionList_Sorting" OnRowDataBound="grvExceptionList_RowDataBound" EmptyDataText="No exceptions found.">
                <Columns>
                    <asp:TemplateField HeaderText="Error Id" SortExpression="ErrorID">
                        <ItemTemplate>
                            <asp:HyperLink ID="lnkViewError" runat="server" Target="_blank"><asp:Literal ID="litErrorId" runat="server" Text='<%# Eval("ErrorID") %>' /></asp:HyperLink>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="Message" HeaderText="Message" />
                    <asp:BoundField DataField="Source" HeaderText="Source" />
                    <asp:BoundField DataField="ApplicationLayer" HeaderText="Layer" />
                    <asp:BoundField DataField="CreatedByUser" HeaderText="Created By" />
                    <asp:BoundField DataField="CreatedDate" HeaderText="Created On" SortExpression="CreatedDate" />
                </Columns>
            </asp:GridView>
            <uc:GridPagingControl ID="ucPaging" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="upProgressExceptionList" runat="server" AssociatedUpdatePanelID="upExceptionList">
        <ProgressTemplate>Loading...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
