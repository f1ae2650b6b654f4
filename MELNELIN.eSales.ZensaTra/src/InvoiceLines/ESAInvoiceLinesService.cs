// Generated ERP business-interface client and types (ESAInvoiceLines): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.InvoiceLines {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ESAInvoiceLinesSoapBinding", Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class ESAInvoiceLinesService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public ESAInvoiceLinesService() {
        }

        /// <remarks/>
        public ActivationType Activation {
            get {
                return this.activationField;
            }
            set {
                this.activationField = value;
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAInvoiceLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAInvoiceLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchEquipmentInvoiceLinesResponse")]
        public FetchEquipmentInvoiceLinesResponseType FetchEquipmentInvoiceLines(FetchEquipmentInvoiceLinesRequestType FetchEquipmentInvoiceLinesRequest) {
            object[] results = this.Invoke("FetchEquipmentInvoiceLines", new object[] {
                        FetchEquipmentInvoiceLinesRequest});
            return ((FetchEquipmentInvoiceLinesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAInvoiceLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAInvoiceLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchPartInvoiceLinesResponse")]
        public FetchPartInvoiceLinesResponseType FetchPartInvoiceLines(FetchPartInvoiceLinesRequestType FetchPartInvoiceLinesRequest) {
            object[] results = this.Invoke("FetchPartInvoiceLines", new object[] {
                        FetchPartInvoiceLinesRequest});
            return ((FetchPartInvoiceLinesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAInvoiceLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAInvoiceLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchRentalInvoiceLinesResponse")]
        public FetchRentalInvoiceLinesResponseType FetchRentalInvoiceLines(FetchRentalInvoiceLinesRequestType FetchRentalInvoiceLinesRequest) {
            object[] results = this.Invoke("FetchRentalInvoiceLines", new object[] {
                        FetchRentalInvoiceLinesRequest});
            return ((FetchRentalInvoiceLinesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAInvoiceLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAInvoiceLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchServiceInvoiceLinesResponse")]
        public FetchServiceInvoiceLinesResponseType FetchServiceInvoiceLines(FetchServiceInvoiceLinesRequestType FetchServiceInvoiceLinesRequest) {
            object[] results = this.Invoke("FetchServiceInvoiceLines", new object[] {
                        FetchServiceInvoiceLinesRequest});
            return ((FetchServiceInvoiceLinesResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchEquipmentInvoiceLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public FetchEquipmentInvoiceLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchEquipmentInvoiceLinesRequestTypeESAInvoiceLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchEquipmentInvoiceLinesRequestTypeControlArea {

        /// <remarks/>
        public FetchEquipmentInvoiceLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchEquipmentInvoiceLinesRequestTypeESAInvoiceLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string invoiceNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNumber { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchEquipmentInvoiceLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchEquipmentInvoiceLinesResponseTypeESAInvoiceLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchEquipmentInvoiceLinesResponseTypeESAInvoiceLines {

        [XmlElement("equipRentalInvoiceLine", Form=XmlSchemaForm.Unqualified)]
        public FetchEquipmentInvoiceLinesResponseTypeESAInvoiceLinesEquipRentalInvoiceLine[] equipRentalInvoiceLine { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchEquipmentInvoiceLinesResponseTypeESAInvoiceLinesEquipRentalInvoiceLine {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string erUnitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string erUnitDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal erQuantity { get; set; }
        [XmlIgnore]
        public bool erQuantitySpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal erTaxAmount { get; set; }
        [XmlIgnore]
        public bool erTaxAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal erYourPrice { get; set; }
        [XmlIgnore]
        public bool erYourPriceSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal erAmount { get; set; }
        [XmlIgnore]
        public bool erAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal erTotalAmount { get; set; }
        [XmlIgnore]
        public bool erTotalAmountSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchPartInvoiceLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public FetchPartInvoiceLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchPartInvoiceLinesRequestTypeESAInvoiceLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchPartInvoiceLinesRequestTypeControlArea {

        /// <remarks/>
        public FetchPartInvoiceLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchPartInvoiceLinesRequestTypeESAInvoiceLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string invoiceNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string itemCode { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchPartInvoiceLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchPartInvoiceLinesResponseTypeESAInvoiceLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchPartInvoiceLinesResponseTypeESAInvoiceLines {

        [XmlElement("partInvoiceLine", Form=XmlSchemaForm.Unqualified)]
        public FetchPartInvoiceLinesResponseTypeESAInvoiceLinesPartInvoiceLine[] partInvoiceLine { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchPartInvoiceLinesResponseTypeESAInvoiceLinesPartInvoiceLine {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string itemCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal itemQuantity { get; set; }
        [XmlIgnore]
        public bool itemQuantitySpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal itemTax { get; set; }
        [XmlIgnore]
        public bool itemTaxSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal itemPrice { get; set; }
        [XmlIgnore]
        public bool itemPriceSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal itemAmount { get; set; }
        [XmlIgnore]
        public bool itemAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal itemECAmount { get; set; }
        [XmlIgnore]
        public bool itemECAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal itemTotalAmount { get; set; }
        [XmlIgnore]
        public bool itemTotalAmountSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchRentalInvoiceLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public FetchRentalInvoiceLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchRentalInvoiceLinesRequestTypeESAInvoiceLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchRentalInvoiceLinesRequestTypeControlArea {

        /// <remarks/>
        public FetchRentalInvoiceLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchRentalInvoiceLinesRequestTypeESAInvoiceLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string invoiceNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNumber { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchRentalInvoiceLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchRentalInvoiceLinesResponseTypeESAInvoiceLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchServiceInvoiceLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public FetchServiceInvoiceLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchServiceInvoiceLinesRequestTypeESAInvoiceLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchServiceInvoiceLinesRequestTypeControlArea {

        /// <remarks/>
        public FetchServiceInvoiceLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchServiceInvoiceLinesRequestTypeESAInvoiceLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string invoiceNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceOrder { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchServiceInvoiceLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchServiceInvoiceLinesResponseTypeESAInvoiceLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchServiceInvoiceLinesResponseTypeESAInvoiceLines {

        [XmlElement("serviceInvoiceLine", Form=XmlSchemaForm.Unqualified)]
        public FetchServiceInvoiceLinesResponseTypeESAInvoiceLinesServiceInvoiceLine[] serviceInvoiceLine { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public partial class FetchServiceInvoiceLinesResponseTypeESAInvoiceLinesServiceInvoiceLine {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceOrderNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string segmentNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceLineType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceUnitNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceUnitDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceModel { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal serviceTax { get; set; }
        [XmlIgnore]
        public bool serviceTaxSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal serviceAmount { get; set; }
        [XmlIgnore]
        public bool serviceAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal serviceTotalAmount { get; set; }
        [XmlIgnore]
        public bool serviceTotalAmountSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
