// Generated ERP business-interface client and types (ESAOpenQuotesHeader): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.QuoteHeaders {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ESAOpenQuotesHeaderSoapBinding", Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class ESAOpenQuotesHeaderService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public ESAOpenQuotesHeaderService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader", ResponseNamespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetEquipmentOpenQuotesResponse")]
        public GetEquipmentOpenQuotesResponseType GetEquipmentOpenQuotes(GetEquipmentOpenQuotesRequestType GetEquipmentOpenQuotesRequest) {
            object[] results = this.Invoke("GetEquipmentOpenQuotes", new object[] {
                        GetEquipmentOpenQuotesRequest});
            return ((GetEquipmentOpenQuotesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader", ResponseNamespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetPartsOpenQuotesResponse")]
        public GetPartsOpenQuotesResponseType GetPartsOpenQuotes(GetPartsOpenQuotesRequestType GetPartsOpenQuotesRequest) {
            object[] results = this.Invoke("GetPartsOpenQuotes", new object[] {
                        GetPartsOpenQuotesRequest});
            return ((GetPartsOpenQuotesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader", ResponseNamespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRentalOpenQuotesResponse")]
        public GetRentalOpenQuotesResponseType GetRentalOpenQuotes(GetRentalOpenQuotesRequestType GetRentalOpenQuotesRequest) {
            object[] results = this.Invoke("GetRentalOpenQuotes", new object[] {
                        GetRentalOpenQuotesRequest});
            return ((GetRentalOpenQuotesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader", ResponseNamespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetServiceOpenQuotesResponse")]
        public GetServiceOpenQuotesResponseType GetServiceOpenQuotes(GetServiceOpenQuotesRequestType GetServiceOpenQuotesRequest) {
            object[] results = this.Invoke("GetServiceOpenQuotes", new object[] {
                        GetServiceOpenQuotesRequest});
            return ((GetServiceOpenQuotesResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetEquipmentOpenQuotesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetEquipmentOpenQuotesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOpenQuotesHeader", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetEquipmentOpenQuotesRequestTypeControlArea {

        /// <remarks/>
        public GetEquipmentOpenQuotesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetEquipmentOpenQuotesRequestTypeESAOpenQuotesHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string businessPartner { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string salesQuoteNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationExpiryDate { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetEquipmentOpenQuotesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOpenQuotesHeader", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetEquipmentOpenQuotesResponseTypeESAOpenQuotesHeader[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetEquipmentOpenQuotesResponseTypeESAOpenQuotesHeader {

        [XmlElement("equipmentOpenQuotes", Form=XmlSchemaForm.Unqualified)]
        public GetEquipmentOpenQuotesResponseTypeESAOpenQuotesHeaderEquipmentOpenQuotes[] equipmentOpenQuotes { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetEquipmentOpenQuotesResponseTypeESAOpenQuotesHeaderEquipmentOpenQuotes {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string salesQuoteNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string equipmentOffice { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationExpiryDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal tax { get; set; }
        [XmlIgnore]
        public bool taxSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal total { get; set; }
        [XmlIgnore]
        public bool totalSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string linkedOrders { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string currency { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetPartsOpenQuotesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetPartsOpenQuotesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOpenQuotesHeader", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetPartsOpenQuotesRequestTypeControlArea {

        /// <remarks/>
        public GetPartsOpenQuotesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetPartsOpenQuotesRequestTypeESAOpenQuotesHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string businessPartner { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string salesQuoteNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationExpiryDate { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetPartsOpenQuotesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOpenQuotesHeader", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPartsOpenQuotesResponseTypeESAOpenQuotesHeader[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetPartsOpenQuotesResponseTypeESAOpenQuotesHeader {

        [XmlElement("partsOpenQuotes", Form=XmlSchemaForm.Unqualified)]
        public GetPartsOpenQuotesResponseTypeESAOpenQuotesHeaderPartsOpenQuotes[] partsOpenQuotes { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetPartsOpenQuotesResponseTypeESAOpenQuotesHeaderPartsOpenQuotes {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string salesQuoteNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string salesOffice { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationExpiryDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal tax { get; set; }
        [XmlIgnore]
        public bool taxSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal total { get; set; }
        [XmlIgnore]
        public bool totalSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string linkedOrders { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string currency { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetRentalOpenQuotesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetRentalOpenQuotesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOpenQuotesHeader", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetRentalOpenQuotesRequestTypeControlArea {

        /// <remarks/>
        public GetRentalOpenQuotesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetRentalOpenQuotesRequestTypeESAOpenQuotesHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string businessPartner { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string salesQuoteNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationExpiryDate { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetRentalOpenQuotesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOpenQuotesHeader", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRentalOpenQuotesResponseTypeESAOpenQuotesHeader[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetRentalOpenQuotesResponseTypeESAOpenQuotesHeader {

        [XmlElement("rentalOpenQuotes", Form=XmlSchemaForm.Unqualified)]
        public GetRentalOpenQuotesResponseTypeESAOpenQuotesHeaderRentalOpenQuotes[] rentalOpenQuotes { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetRentalOpenQuotesResponseTypeESAOpenQuotesHeaderRentalOpenQuotes {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string salesQuoteNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string equipmentOffice { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string plannedStartDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string plannedEndDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationExpiryDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal tax { get; set; }
        [XmlIgnore]
        public bool taxSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal total { get; set; }
        [XmlIgnore]
        public bool totalSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string linkedOrders { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal insuranceCharges { get; set; }
        [XmlIgnore]
        public bool insuranceChargesSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string currency { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetServiceOpenQuotesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetServiceOpenQuotesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOpenQuotesHeader", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetServiceOpenQuotesRequestTypeControlArea {

        /// <remarks/>
        public GetServiceOpenQuotesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetServiceOpenQuotesRequestTypeESAOpenQuotesHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string businessPartner { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string salesQuoteNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationExpiryDate { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetServiceOpenQuotesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOpenQuotesHeader", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetServiceOpenQuotesResponseTypeESAOpenQuotesHeader[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetServiceOpenQuotesResponseTypeESAOpenQuotesHeader {

        [XmlElement("serviceOpenQuotes", Form=XmlSchemaForm.Unqualified)]
        public GetServiceOpenQuotesResponseTypeESAOpenQuotesHeaderServiceOpenQuotes[] serviceOpenQuotes { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public partial class GetServiceOpenQuotesResponseTypeESAOpenQuotesHeaderServiceOpenQuotes {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string salesQuoteNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceCenter { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quotationExpiryDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal tax { get; set; }
        [XmlIgnore]
        public bool taxSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal total { get; set; }
        [XmlIgnore]
        public bool totalSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string linkedOrders { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string currency { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
