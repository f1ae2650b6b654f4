// Generated ERP business-interface client and types (ESAOrderLines): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.OrderLines {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ESAOrderLinesSoapBinding", Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class ESAOrderLinesService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public ESAOrderLinesService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchEquipmentSalesOrderLinesResponse")]
        public FetchEquipmentSalesOrderLinesResponseType FetchEquipmentSalesOrderLines(FetchEquipmentSalesOrderLinesRequestType FetchEquipmentSalesOrderLinesRequest) {
            object[] results = this.Invoke("FetchEquipmentSalesOrderLines", new object[] {
                        FetchEquipmentSalesOrderLinesRequest});
            return ((FetchEquipmentSalesOrderLinesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchPartSalesOrderLinesResponse")]
        public FetchPartSalesOrderLinesResponseType FetchPartSalesOrderLines(FetchPartSalesOrderLinesRequestType FetchPartSalesOrderLinesRequest) {
            object[] results = this.Invoke("FetchPartSalesOrderLines", new object[] {
                        FetchPartSalesOrderLinesRequest});
            return ((FetchPartSalesOrderLinesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchRentalContractLinesResponse")]
        public FetchRentalContractLinesResponseType FetchRentalContractLines(FetchRentalContractLinesRequestType FetchRentalContractLinesRequest) {
            object[] results = this.Invoke("FetchRentalContractLines", new object[] {
                        FetchRentalContractLinesRequest});
            return ((FetchRentalContractLinesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderLines", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderLines", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchServiceOrderLinesResponse")]
        public FetchServiceOrderLinesResponseType FetchServiceOrderLines(FetchServiceOrderLinesRequestType FetchServiceOrderLinesRequest) {
            object[] results = this.Invoke("FetchServiceOrderLines", new object[] {
                        FetchServiceOrderLinesRequest});
            return ((FetchServiceOrderLinesResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchEquipmentSalesOrderLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public FetchEquipmentSalesOrderLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchEquipmentSalesOrderLinesRequestTypeESAOrderLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchEquipmentSalesOrderLinesRequestTypeControlArea {

        /// <remarks/>
        public FetchEquipmentSalesOrderLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchEquipmentSalesOrderLinesRequestTypeESAOrderLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string companyNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string lineStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serialNumber { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchEquipmentSalesOrderLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchEquipmentSalesOrderLinesResponseTypeESAOrderLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchEquipmentSalesOrderLinesResponseTypeESAOrderLines {

        [XmlElement("equipmentOrderLine", Form=XmlSchemaForm.Unqualified)]
        public FetchEquipmentSalesOrderLinesResponseTypeESAOrderLinesEquipmentOrderLine[] equipmentOrderLine { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchEquipmentSalesOrderLinesResponseTypeESAOrderLinesEquipmentOrderLine {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqModelCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqManufacturer { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqUnitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqUnitDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqSerialNumber { get; set; }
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
        public string eqStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqLineType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqChargeCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string eqChargeDesc { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchPartSalesOrderLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public FetchPartSalesOrderLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchPartSalesOrderLinesRequestTypeESAOrderLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchPartSalesOrderLinesRequestTypeControlArea {

        /// <remarks/>
        public FetchPartSalesOrderLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchPartSalesOrderLinesRequestTypeESAOrderLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string companyNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string lineStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string itemCode { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchPartSalesOrderLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchPartSalesOrderLinesResponseTypeESAOrderLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchPartSalesOrderLinesResponseTypeESAOrderLines {

        [XmlElement("partOrderLine", Form=XmlSchemaForm.Unqualified)]
        public FetchPartSalesOrderLinesResponseTypeESAOrderLinesPartOrderLine[] partOrderLine { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchPartSalesOrderLinesResponseTypeESAOrderLinesPartOrderLine {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string itemCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long orderedQuantity { get; set; }
        [XmlIgnore]
        public bool orderedQuantitySpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitOfMeasure { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal taxAmount { get; set; }
        [XmlIgnore]
        public bool taxAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal totalAmount { get; set; }
        [XmlIgnore]
        public bool totalAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string status { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchRentalContractLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public FetchRentalContractLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchRentalContractLinesRequestTypeESAOrderLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchRentalContractLinesRequestTypeControlArea {

        /// <remarks/>
        public FetchRentalContractLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchRentalContractLinesRequestTypeESAOrderLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string companyNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string lineStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serialNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchRentalContractLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchRentalContractLinesResponseTypeESAOrderLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchRentalContractLinesResponseTypeESAOrderLines {

        [XmlElement("rentalContractLine", Form=XmlSchemaForm.Unqualified)]
        public FetchRentalContractLinesResponseTypeESAOrderLinesRentalContractLine[] rentalContractLine { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchRentalContractLinesResponseTypeESAOrderLinesRentalContractLine {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalUnitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalUnitDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalModelCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalModelDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalStartDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalPlannedDeliveryDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal rentalTaxAmount { get; set; }
        [XmlIgnore]
        public bool rentalTaxAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal rentalTotalAmount { get; set; }
        [XmlIgnore]
        public bool rentalTotalAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal rentalAmount { get; set; }
        [XmlIgnore]
        public bool rentalAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal rentalInsurance { get; set; }
        [XmlIgnore]
        public bool rentalInsuranceSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalChargeCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalChargeDesc { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalSerialNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalLineType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalManufacturer { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalPositionNumber { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchServiceOrderLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public FetchServiceOrderLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchServiceOrderLinesRequestTypeESAOrderLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchServiceOrderLinesRequestTypeControlArea {

        /// <remarks/>
        public FetchServiceOrderLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchServiceOrderLinesRequestTypeESAOrderLines {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string companyNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string lineStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serialNumber { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchServiceOrderLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderLines", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchServiceOrderLinesResponseTypeESAOrderLines[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchServiceOrderLinesResponseTypeESAOrderLines {

        [XmlElement("serviceOrderLine", Form=XmlSchemaForm.Unqualified)]
        public FetchServiceOrderLinesResponseTypeESAOrderLinesServiceOrderLine[] serviceOrderLine { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public partial class FetchServiceOrderLinesResponseTypeESAOrderLinesServiceOrderLine {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceUnitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceUnitDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string segmentNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string modelCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string jobDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceSegmentType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string manufacturer { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string customerUnit { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string componentCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal serviceActualAmount { get; set; }
        [XmlIgnore]
        public bool serviceActualAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal serviceActualTaxAmount { get; set; }
        [XmlIgnore]
        public bool serviceActualTaxAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal serviceActualTotal { get; set; }
        [XmlIgnore]
        public bool serviceActualTotalSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ESAOrderLines", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAOrderLines")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
