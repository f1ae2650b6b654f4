// Generated ERP business-interface client and types (ESAPartsPricing): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.PartsPricing {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ESAPartsPricingSoapBinding", Namespace="http://www.infor.com/businessinterface/ESAPartsPricing")]
    public partial class ESAPartsPricingService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public ESAPartsPricingService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAPartsPricing", ResponseNamespace="http://www.infor.com/businessinterface/ESAPartsPricing", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("RetrievePartsPricingResponse")]
        public RetrievePartsPricingResponseType RetrievePartsPricing(RetrievePartsPricingRequestType RetrievePartsPricingRequest) {
            object[] results = this.Invoke("RetrievePartsPricing", new object[] {
                        RetrievePartsPricingRequest});
            return ((RetrievePartsPricingResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAPartsPricing")]
    public partial class RetrievePartsPricingRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public RetrievePartsPricingRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAPartsPricing", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public RetrievePartsPricingRequestTypeESAPartsPricing[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAPartsPricing")]
    public partial class RetrievePartsPricingRequestTypeControlArea {

        /// <remarks/>
        public RetrievePartsPricingRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAPartsPricing")]
    public partial class RetrievePartsPricingRequestTypeESAPartsPricing {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string businessPartner { get; set; }
        [XmlElement("partPricing", Form=XmlSchemaForm.Unqualified)]
        public RetrievePartsPricingRequestTypeESAPartsPricingPartPricing[] partPricing { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAPartsPricing")]
    public partial class RetrievePartsPricingRequestTypeESAPartsPricingPartPricing {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string partNo { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAPartsPricing")]
    public partial class RetrievePartsPricingResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAPartsPricing", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public RetrievePartsPricingResponseTypeESAPartsPricing[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAPartsPricing")]
    public partial class RetrievePartsPricingResponseTypeESAPartsPricing {

        [XmlElement("partPricing", Form=XmlSchemaForm.Unqualified)]
        public RetrievePartsPricingResponseTypeESAPartsPricingPartPricing[] partPricing { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAPartsPricing")]
    public partial class RetrievePartsPricingResponseTypeESAPartsPricingPartPricing {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string partNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal listPrice { get; set; }
        [XmlIgnore]
        public bool listPriceSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal coreCharges { get; set; }
        [XmlIgnore]
        public bool coreChargesSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal orderDiscount { get; set; }
        [XmlIgnore]
        public bool orderDiscountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal orderDiscountAmount { get; set; }
        [XmlIgnore]
        public bool orderDiscountAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal partDiscount { get; set; }
        [XmlIgnore]
        public bool partDiscountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal partDiscountAmount { get; set; }
        [XmlIgnore]
        public bool partDiscountAmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal grossAmount { get; set; }
        [XmlIgnore]
        public bool grossAmountSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAPartsPricing")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ESAPartsPricing", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAPartsPricing")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
