// Generated ERP business-interface client and types (ESAQuoteLines): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.QuoteLines {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ESAQuoteLinesSoapBinding", Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class ESAQuoteLinesService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public ESAQuoteLinesService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAQuoteLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAQuoteLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetEquipmentQuoteLinesResponse")]
        public GetEquipmentQuoteLinesResponseType GetEquipmentQuoteLines(GetEquipmentQuoteLinesRequestType GetEquipmentQuoteLinesRequest) {
            object[] results = this.Invoke("GetEquipmentQuoteLines", new object[] {
                        GetEquipmentQuoteLinesRequest});
            return ((GetEquipmentQuoteLinesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAQuoteLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAQuoteLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetPartsQuoteLinesResponse")]
        public GetPartsQuoteLinesResponseType GetPartsQuoteLines(GetPartsQuoteLinesRequestType GetPartsQuoteLinesRequest) {
            object[] results = this.Invoke("GetPartsQuoteLines", new object[] {
                        GetPartsQuoteLinesRequest});
            return ((GetPartsQuoteLinesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAQuoteLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAQuoteLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRentalQuoteLinesResponse")]
        public GetRentalQuoteLinesResponseType GetRentalQuoteLines(GetRentalQuoteLinesRequestType GetRentalQuoteLinesRequest) {
            object[] results = this.Invoke("GetRentalQuoteLines", new object[] {
                        GetRentalQuoteLinesRequest});
            return ((GetRentalQuoteLinesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAQuoteLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAQuoteLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetServiceQuoteLinesResponse")]
        public GetServiceQuoteLinesResponseType GetServiceQuoteLines(GetServiceQuoteLinesRequestType GetServiceQuoteLinesRequest) {
            object[] results = this.Invoke("GetServiceQuoteLines", new object[] {
                        GetServiceQuoteLinesRequest});
            return ((GetServiceQuoteLinesResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetEquipmentQuoteLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetEquipmentQuoteLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAQuoteLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetEquipmentQuoteLinesRequestTypeESAQuoteLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetEquipmentQuoteLinesRequestTypeControlArea {

        /// <remarks/>
        public GetEquipmentQuoteLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetEquipmentQuoteLinesRequestTypeESAQuoteLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string companyNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quoteNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNumber { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetEquipmentQuoteLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAQuoteLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetEquipmentQuoteLinesResponseTypeESAQuoteLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetEquipmentQuoteLinesResponseTypeESAQuoteLines {

        [XmlElement("equipmentQuoteLine", Form=XmlSchemaForm.Unqualified)]
        public GetEquipmentQuoteLinesResponseTypeESAQuoteLinesEquipmentQuoteLine[] equipmentQuoteLine { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetEquipmentQuoteLinesResponseTypeESAQuoteLinesEquipmentQuoteLine {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqPositionNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqSequenceNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqModelCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqManufacturer { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqSerialNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqUnitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqUnitDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal eqAmount { get; set; }
        [XmlIgnore]
        public bool eqAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal eqTaxAmount { get; set; }
        [XmlIgnore]
        public bool eqTaxAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal eqTotalAmount { get; set; }
        [XmlIgnore]
        public bool eqTotalAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqLineType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqChargeCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqChargeDesc { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetPartsQuoteLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetPartsQuoteLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAQuoteLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPartsQuoteLinesRequestTypeESAQuoteLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetPartsQuoteLinesRequestTypeControlArea {

        /// <remarks/>
        public GetPartsQuoteLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetPartsQuoteLinesRequestTypeESAQuoteLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string companyNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quoteNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string itemCode { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetPartsQuoteLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAQuoteLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPartsQuoteLinesResponseTypeESAQuoteLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetPartsQuoteLinesResponseTypeESAQuoteLines {

        [XmlElement("partQuoteLine", Form=XmlSchemaForm.Unqualified)]
        public GetPartsQuoteLinesResponseTypeESAQuoteLinesPartQuoteLine[] partQuoteLine { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetPartsQuoteLinesResponseTypeESAQuoteLinesPartQuoteLine {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string partItemCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string partPositionNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string partSequenceNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long partQuantity { get; set; }
        [XmlIgnore]
        public bool partQuantitySpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal partAmount { get; set; }
        [XmlIgnore]
        public bool partAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal partTaxAmount { get; set; }
        [XmlIgnore]
        public bool partTaxAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal partTotalAmount { get; set; }
        [XmlIgnore]
        public bool partTotalAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string partUnitOfMeasure { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string partStatus { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetRentalQuoteLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetRentalQuoteLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAQuoteLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRentalQuoteLinesRequestTypeESAQuoteLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetRentalQuoteLinesRequestTypeControlArea {

        /// <remarks/>
        public GetRentalQuoteLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetRentalQuoteLinesRequestTypeESAQuoteLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string companyNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quoteNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNumber { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetRentalQuoteLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAQuoteLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRentalQuoteLinesResponseTypeESAQuoteLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetRentalQuoteLinesResponseTypeESAQuoteLines {

        [XmlElement("rentalQuoteLine", Form=XmlSchemaForm.Unqualified)]
        public GetRentalQuoteLinesResponseTypeESAQuoteLinesRentalQuoteLine[] rentalQuoteLine { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetRentalQuoteLinesResponseTypeESAQuoteLinesRentalQuoteLine {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalPositionNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalSequenceNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalManufacturer { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalModelCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal rentalAmount { get; set; }
        [XmlIgnore]
        public bool rentalAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal rentalTaxAmount { get; set; }
        [XmlIgnore]
        public bool rentalTaxAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal rentalTotalAmount { get; set; }
        [XmlIgnore]
        public bool rentalTotalAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalItemType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalUnitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalUnitDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalSerialNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalPlannedDeliveryDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalChargeCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalChargeDesc { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal rentalInsurance { get; set; }
        [XmlIgnore]
        public bool rentalInsuranceSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetServiceQuoteLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetServiceQuoteLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAQuoteLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetServiceQuoteLinesRequestTypeESAQuoteLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetServiceQuoteLinesRequestTypeControlArea {

        /// <remarks/>
        public GetServiceQuoteLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetServiceQuoteLinesRequestTypeESAQuoteLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string companyNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string quoteNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNumber { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetServiceQuoteLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAQuoteLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetServiceQuoteLinesResponseTypeESAQuoteLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetServiceQuoteLinesResponseTypeESAQuoteLines {

        [XmlElement("serviceQuoteLine", Form=XmlSchemaForm.Unqualified)]
        public GetServiceQuoteLinesResponseTypeESAQuoteLinesServiceQuoteLine[] serviceQuoteLine { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public partial class GetServiceQuoteLinesResponseTypeESAQuoteLinesServiceQuoteLine {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceJobDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceComponentCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceManufacturer { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceCustomerUnit { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceSerialNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceUnitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceUnitDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceSegmentType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceSegmentNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceModelCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal serviceAmount { get; set; }
        [XmlIgnore]
        public bool serviceAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal serviceTaxAmount { get; set; }
        [XmlIgnore]
        public bool serviceTaxAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal serviceTotalAmount { get; set; }
        [XmlIgnore]
        public bool serviceTotalAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceStatus { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ESAQuoteLines", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAQuoteLines")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
