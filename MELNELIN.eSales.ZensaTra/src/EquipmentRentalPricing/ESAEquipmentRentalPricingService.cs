// Generated ERP business-interface client and types (ESAEquipmentRentalPricing): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.EquipmentRentalPricing {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ESAEquipmentRentalPricingSoapBinding", Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class ESAEquipmentRentalPricingService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public ESAEquipmentRentalPricingService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing", ResponseNamespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("RetrieveEquipmentPricingInfoResponse")]
        public RetrieveEquipmentPricingInfoResponseType RetrieveEquipmentPricingInfo(RetrieveEquipmentPricingInfoRequestType RetrieveEquipmentPricingInfoRequest) {
            object[] results = this.Invoke("RetrieveEquipmentPricingInfo", new object[] {
                        RetrieveEquipmentPricingInfoRequest});
            return ((RetrieveEquipmentPricingInfoResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing", ResponseNamespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("RetrieveRentalPricingInfoResponse")]
        public RetrieveRentalPricingInfoResponseType RetrieveRentalPricingInfo(RetrieveRentalPricingInfoRequestType RetrieveRentalPricingInfoRequest) {
            object[] results = this.Invoke("RetrieveRentalPricingInfo", new object[] {
                        RetrieveRentalPricingInfoRequest});
            return ((RetrieveRentalPricingInfoResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveEquipmentPricingInfoRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public RetrieveEquipmentPricingInfoRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAEquipmentRentalPricing", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public RetrieveEquipmentPricingInfoRequestTypeESAEquipmentRentalPricing[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveEquipmentPricingInfoRequestTypeControlArea {

        /// <remarks/>
        public RetrieveEquipmentPricingInfoRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveEquipmentPricingInfoRequestTypeESAEquipmentRentalPricing {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement("equipmentRentalPriceInfo", Form=XmlSchemaForm.Unqualified)]
        public RetrieveEquipmentPricingInfoRequestTypeESAEquipmentRentalPricingEquipmentRentalPriceInfo[] equipmentRentalPriceInfo { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveEquipmentPricingInfoRequestTypeESAEquipmentRentalPricingEquipmentRentalPriceInfo {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveEquipmentPricingInfoResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAEquipmentRentalPricing", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public RetrieveEquipmentPricingInfoResponseTypeESAEquipmentRentalPricing[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveEquipmentPricingInfoResponseTypeESAEquipmentRentalPricing {

        [XmlElement("equipmentRentalPriceInfo", Form=XmlSchemaForm.Unqualified)]
        public RetrieveEquipmentPricingInfoResponseTypeESAEquipmentRentalPricingEquipmentRentalPriceInfo[] equipmentRentalPriceInfo { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveEquipmentPricingInfoResponseTypeESAEquipmentRentalPricingEquipmentRentalPriceInfo {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal salesPrice { get; set; }
        [XmlIgnore]
        public bool salesPriceSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal bookValue { get; set; }
        [XmlIgnore]
        public bool bookValueSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal configSalesPrice { get; set; }
        [XmlIgnore]
        public bool configSalesPriceSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal configBookValue { get; set; }
        [XmlIgnore]
        public bool configBookValueSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal lcc { get; set; }
        [XmlIgnore]
        public bool lccSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal configLcc { get; set; }
        [XmlIgnore]
        public bool configLccSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal formulaCost { get; set; }
        [XmlIgnore]
        public bool formulaCostSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal configurationFormulaCost { get; set; }
        [XmlIgnore]
        public bool configurationFormulaCostSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string currency { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveRentalPricingInfoRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public RetrieveRentalPricingInfoRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAEquipmentRentalPricing", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public RetrieveRentalPricingInfoRequestTypeESAEquipmentRentalPricing[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveRentalPricingInfoRequestTypeControlArea {

        /// <remarks/>
        public RetrieveRentalPricingInfoRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveRentalPricingInfoRequestTypeESAEquipmentRentalPricing {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalStartDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentalEndDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string busPartnerId { get; set; }
        [XmlElement("equipmentRentalPriceInfo", Form=XmlSchemaForm.Unqualified)]
        public RetrieveRentalPricingInfoRequestTypeESAEquipmentRentalPricingEquipmentRentalPriceInfo[] equipmentRentalPriceInfo { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveRentalPricingInfoRequestTypeESAEquipmentRentalPricingEquipmentRentalPriceInfo {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveRentalPricingInfoResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAEquipmentRentalPricing", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public RetrieveRentalPricingInfoResponseTypeESAEquipmentRentalPricing[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public partial class RetrieveRentalPricingInfoResponseTypeESAEquipmentRentalPricing {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAEquipmentRentalPricing")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
