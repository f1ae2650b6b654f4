// Generated ERP business-interface client and types (ESAEquipConfigDetails): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.EquipConfigDetails {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ESAEquipConfigDetailsSoapBinding", Namespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails")]
    public partial class ESAEquipConfigDetailsService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public ESAEquipConfigDetailsService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails", ResponseNamespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetEquipConfigDetailsResponse")]
        public GetEquipConfigDetailsResponseType GetEquipConfigDetails(GetEquipConfigDetailsRequestType GetEquipConfigDetailsRequest) {
            object[] results = this.Invoke("GetEquipConfigDetails", new object[] {
                        GetEquipConfigDetailsRequest});
            return ((GetEquipConfigDetailsResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails")]
    public partial class GetEquipConfigDetailsRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetEquipConfigDetailsRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAEquipConfigDetails", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetEquipConfigDetailsRequestTypeESAEquipConfigDetails[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails")]
    public partial class GetEquipConfigDetailsRequestTypeControlArea {

        /// <remarks/>
        public GetEquipConfigDetailsRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails")]
    public partial class GetEquipConfigDetailsRequestTypeESAEquipConfigDetails {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNumber { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails")]
    public partial class GetEquipConfigDetailsResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAEquipConfigDetails", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetEquipConfigDetailsResponseTypeESAEquipConfigDetails[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails")]
    public partial class GetEquipConfigDetailsResponseTypeESAEquipConfigDetails {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string equipmentTypeEnum { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string equipmentType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serialNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string manufacturerCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string physicalStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long modelYear { get; set; }
        [XmlIgnore]
        public bool modelYearSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ownerEquipOffice { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal salesPrice { get; set; }
        [XmlIgnore]
        public bool salesPriceSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal bookValue { get; set; }
        [XmlIgnore]
        public bool bookValueSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal LCC { get; set; }
        [XmlIgnore]
        public bool LCCSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string salesCurrency { get; set; }
        [XmlElement("ConfigurationDetails", Form=XmlSchemaForm.Unqualified)]
        public GetEquipConfigDetailsResponseTypeESAEquipConfigDetailsConfigurationDetails[] ConfigurationDetails { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails")]
    public partial class GetEquipConfigDetailsResponseTypeESAEquipConfigDetailsConfigurationDetails {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string equipmentTypeEnum { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string equipmentType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitDescription { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serialNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string manufacturerCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string physicalStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long modelYear { get; set; }
        [XmlIgnore]
        public bool modelYearSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ownerEquipOffice { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal salesPrice { get; set; }
        [XmlIgnore]
        public bool salesPriceSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal bookValue { get; set; }
        [XmlIgnore]
        public bool bookValueSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal LCC { get; set; }
        [XmlIgnore]
        public bool LCCSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string salesCurrency { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAEquipConfigDetails")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
