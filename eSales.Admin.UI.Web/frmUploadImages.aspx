<%@ Page Language="C#" AutoEventWireup="true" Inherits="eSales.Admin.UI.Web.frmUploadImages" MasterPageFile="~/Site.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:HiddenField ID="hdnMaxImageSelectionForUpload" runat="server" />
    <asp:HiddenField ID="hdnMaxSizeOfImage" runat="server" />
    <asp:HiddenField ID="hdnCategory" runat="server" />
    <asp:HiddenField ID="hdnProductCategoryCode" runat="server" />
    <asp:HiddenField ID="hdnModelCode" runat="server" />
    <asp:HiddenField ID="hdnManufacture" runat="server" />
    <h2><asp:Literal ID="ltrHeading" runat="server" Text="Upload Images" /></h2>
    <div id="divMessage" runat="server" visible="false">
        <i id="imgStatusMsg" runat="server"></i>
        <asp:Literal ID="lblStatusMessage" runat="server" />
    </div>
    <div class="form-row"><asp:Label ID="lblCompany" runat="server" Text="Company" /> <asp:DropDownList ID="ddlcompany" runat="server" /></div>
    <div class="form-row">
        <asp:RadioButton ID="rbProductCategory" runat="server" GroupName="ImageType" Text="Product Category" Checked="true" AutoPostBack="true" OnCheckedChanged="rbImageType_CheckedChanged" />
        <asp:RadioButton ID="rbSubProductCategory" runat="server" GroupName="ImageType" Text="Product Sub-Category" AutoPostBack="true" OnCheckedChanged="rbImageType_CheckedChanged" />
        <asp:RadioButton ID="rbEquipment" runat="server" GroupName="ImageType" Text="Equipment" AutoPostBack="true" OnCheckedChanged="rbImageType_CheckedChanged" />
    </div>
    <div id="e360_ProductCategory" runat="server" style="display: block;">
        <asp:Label ID="lblProductCategory" runat="server" Text="Product Category" />
        <input type="text" id="tbProductCategory" runat="server" list="suggestProductCategory" autocomplete="off" data-type="productcategory" />
        <datalist id="suggestProductCategory"></datalist>
        <asp:Label ID="lblNoteProdCat" runat="server" Text="Pick a product category from the suggestions." />
    </div>
    <div id="e360_SubProductCategory" runat="server" style="display: none;">
        <asp:Label ID="lblModel" runat="server" Text="Model" />
        <input type="text" id="tbModel" runat="server" list="suggestModel" autocomplete="off" data-type="model" />
        <datalist id="suggestModel"></datalist>
        <asp:Label ID="lblManufacturer" runat="server" Text="Manufacturer" />
        <input type="text" id="tbManufacturer" runat="server" list="suggestManufacturer" autocomplete="off" data-type="manufacture" />
        <datalist id="suggestManufacturer"></datalist>
    </div>
    <div id="e360_Equipment" runat="server" style="display: none;">
        <asp:Label ID="lblunitno" runat="server" Text="Unit No." />
        <input type="text" id="tbUnitNo" runat="server" list="suggestUnitNo" autocomplete="off" data-type="unitno" />
        <datalist id="suggestUnitNo"></datalist>
    </div>
    <div class="form-row">
        <esales:FileUpload ID="fu_images" runat="server" AllowMultiple="true" />
        <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnSaveFile_Click" />
        <asp:Button ID="btnGo" runat="server" Text="Show images" OnClick="btnGo_Click" />
    </div>
    <div><asp:Label ID="lbl_uploadMessage" runat="server" /> <asp:Label ID="lbl_note" runat="server" /> <asp:Label ID="lbl_categoryNote" runat="server" Text="Only 1 image is allowed in case of Product Category and Sub Product Category." /></div>
    <asp:GridView ID="grdview" runat="server" CssClass="grid" AutoGenerateColumns="false" OnRowDeleting="grdview_RowDeleting">
        <Columns>
            <asp:CommandField ShowDeleteButton="true" />
            <asp:BoundField DataField="ID" HeaderText="Id" />
            <asp:BoundField DataField="Picture Name" HeaderText="Picture Name" />
            <asp:BoundField DataField="Uploaded On" HeaderText="Uploaded On" />
            <asp:BoundField DataField="Time Zone" HeaderText="Time Zone" />
        </Columns>
    </asp:GridView>
    <div id="divProcessingRequestForGetImage" runat="server" style="display: none">Loading images...</div>
    <div id="imagelistview" runat="server"></div>
    <script type="text/javascript">
        // Suggestions and the image list come from the page methods getAutoSuggestion, getImages and DeleteImage.
        (function () {
            function id(x) { return document.getElementById(x); }
            var hdnCategory = id('<%= hdnCategory.ClientID %>'), company = id('<%= ddlcompany.ClientID %>');
            var hdnProd = id('<%= hdnProductCategoryCode.ClientID %>'), hdnModel = id('<%= hdnModelCode.ClientID %>'), hdnManuf = id('<%= hdnManufacture.ClientID %>');
            var tbProd = id('<%= tbProductCategory.ClientID %>'), tbModel = id('<%= tbModel.ClientID %>'), tbManuf = id('<%= tbManufacturer.ClientID %>'), tbUnit = id('<%= tbUnitNo.ClientID %>');
            var list = id('<%= imagelistview.ClientID %>'), busy = id('<%= divProcessingRequestForGetImage.ClientID %>');
            var found = {};
            function call(method, args, done) {
                var x = new XMLHttpRequest();
                x.open('POST', window.location.pathname + '/' + method);
                x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
                x.onload = function () { if (x.status === 200) done(JSON.parse(x.responseText).d); };
                x.send(JSON.stringify(args));
            }
            function code(text) { var a = text.indexOf('('), b = text.indexOf(')'); return a >= 0 && b > a ? text.substring(a + 1, b).trim() : ''; }
            function showImages() {
                var category = hdnCategory.value, search = '';
                if (category === 'ProductCategory') search = hdnProd.value;
                else if (category === 'SubProductCategory') { if (!code(tbModel.value) || !code(tbManuf.value)) return; search = code(tbModel.value) + '_' + code(tbManuf.value); }
                else search = tbUnit.value.trim();
                if (!search) return;
                busy.style.display = 'block';
                call('getImages', { company: company.value, category: category, searchstring: search, prodcategorycode: hdnProd.value, modelcode: hdnModel.value, manufacture: hdnManuf.value }, function (html) {
                    busy.style.display = 'none';
                    list.innerHTML = html;
                    var items = list.querySelectorAll('li[id^=img]');
                    for (var i = 0; i < items.length; i++) (function (li) {
                        var del = document.createElement('a'); del.href = '#'; del.textContent = 'Delete';
                        del.onclick = function (e) { e.preventDefault(); if (!confirm('Delete this image?')) return; call('DeleteImage', { imageid: parseInt(li.id.substring(3), 10) }, function (r) { if (r) li.parentNode.removeChild(li); }); };
                        li.appendChild(del);
                    })(items[i]);
                });
            }
            [tbProd, tbModel, tbManuf, tbUnit].forEach(function (box) {
                if (!box) return;
                box.addEventListener('input', function () {
                    if (box.value.length < 1) return;
                    call('getAutoSuggestion', { prefixText: box.value, company: company.value, category: hdnCategory.value, type: box.getAttribute('data-type') }, function (items) {
                        var dl = id(box.getAttribute('list')); dl.innerHTML = '';
                        (items || []).forEach(function (it) {
                            var label = it.AutoSuggLabel || it.UnitNumber; found[label] = it;
                            var o = document.createElement('option'); o.value = label; dl.appendChild(o);
                        });
                    });
                });
                box.addEventListener('change', function () {
                    var it = found[box.value];
                    if (it && box === tbProd) hdnProd.value = it.ProductCategoryCode || code(box.value);
                    if (it && box === tbModel) { hdnModel.value = code(box.value); hdnProd.value = it.ProductCategoryCode || ''; }
                    if (it && box === tbManuf) hdnManuf.value = code(box.value);
                    showImages();
                });
            });
        })();
    </script>
</asp:Content>
