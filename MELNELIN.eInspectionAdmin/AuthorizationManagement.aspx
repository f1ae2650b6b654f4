<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="MELNELIN.eInspectionAdmin.AuthorizationManagement" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2><asp:Literal ID="ltrHeading" runat="server" Text="Workflow authorization" /></h2>
    <div id="divMessage" runat="server"><i id="imgStatusMsg" runat="server"></i> <asp:Literal ID="lblStatusMessage" runat="server" /></div>
    <h3><asp:Literal ID="Literal2" runat="server" Text="Activities" /></h3>
    <asp:GridView ID="grvActivity" runat="server" AutoGenerateColumns="false" OnRowDataBound="grvActivity_RowDataBound">
        <Columns>
            <asp:BoundField DataField="ActivityName" HeaderText="Activity" />
            <asp:CheckBoxField DataField="IsCompletionMandatory" HeaderText="Completion mandatory" />
            <asp:TemplateField HeaderText="IDM session">
                <ItemTemplate>
                    <asp:DropDownList ID="drpidmsessionoptions" runat="server">
                        <asp:ListItem Value="RentalReturn">RentalReturn</asp:ListItem>
                        <asp:ListItem Value="RentalDelivery">RentalDelivery</asp:ListItem>
                        <asp:ListItem Value="RentalContractLines">RentalContractLines</asp:ListItem>
                    </asp:DropDownList>
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="FormMasterID" HeaderText="Form" />
        </Columns>
    </asp:GridView>
    <h3><asp:Literal ID="Literal1" runat="server" Text="Signatures" /></h3>
    <a id="lnkAddNewSignature" runat="server" href="#" onserverclick="lnkAddNewSignature_ServerClick">Add signature</a>
    <asp:GridView ID="grvSignature" runat="server" AutoGenerateColumns="false" ShowFooter="false">
        <Columns>
            <asp:TemplateField HeaderText="Signature">
                <ItemTemplate>
                    <%# Eval("SignatureName") %>
                    <span style="display:none">
                        <asp:Literal ID="litSignatureID" runat="server" Text='<%# Eval("SignatureMasterID") %>' />
                        <asp:Literal ID="litFormMasterID" runat="server" Text='<%# Eval("FormMasterID") %>' />
                    </span>
                </ItemTemplate>
                <FooterTemplate><asp:DropDownList ID="ddlSignatureName" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Activity">
                <ItemTemplate><%# Eval("FormMasterName") %></ItemTemplate>
                <FooterTemplate><asp:DropDownList ID="ddlActivityName" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Active">
                <ItemTemplate><asp:CheckBox ID="chkIsActive" runat="server" Checked='<%# Eval("IsActive") %>' AutoPostBack="true" OnCheckedChanged="chkIsActive_CheckedChanged" /></ItemTemplate>
                <FooterTemplate><asp:CheckBox ID="chkActive" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Mandatory">
                <ItemTemplate><asp:CheckBox ID="chkIsMandatory" runat="server" Checked='<%# Eval("IsMandatory") %>' /></ItemTemplate>
                <FooterTemplate><asp:CheckBox ID="chkMandatory" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Display type">
                <ItemTemplate><%# Eval("DisplayType") %></ItemTemplate>
                <FooterTemplate><asp:TextBox ID="txtDisplayControlType" runat="server" /></FooterTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <p>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </p>
</asp:Content>
