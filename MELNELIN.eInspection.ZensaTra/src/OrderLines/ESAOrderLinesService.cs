// Generated ERP business-interface client and types (ESAOrderLines): only the operations and members the callers use.
namespace MELNELIN.eInspection.ZensaTra.OrderLines {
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
        [return: System.Xml.Serialization.XmlElementAttribute("FetchRentalContractLinesResponse")]
        public FetchRentalContractLinesResponseType FetchRentalContractLines(FetchRentalContractLinesRequestType FetchRentalContractLinesRequest) {
            object[] results = this.Invoke("FetchRentalContractLines", new object[] {
                        FetchRentalContractLinesRequest});
            return ((FetchRentalContractLinesResponseType)(results[0]));
        }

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
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalSequenceNumber { get; set; }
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
