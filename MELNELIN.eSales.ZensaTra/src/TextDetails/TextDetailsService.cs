// Generated ERP business-interface client and types (TextDetails): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.TextDetails {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="TextDetailsSoapBinding", Namespace="http://www.infor.com/businessinterface/TextDetails")]
    public partial class TextDetailsService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public TextDetailsService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/TextDetails", ResponseNamespace="http://www.infor.com/businessinterface/TextDetails", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getTextDetailsResponse")]
        public getTextDetailsResponseType getTextDetails(getTextDetailsRequestType getTextDetailsRequest) {
            object[] results = this.Invoke("getTextDetails", new object[] {
                        getTextDetailsRequest});
            return ((getTextDetailsResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/TextDetails")]
    public partial class getTextDetailsRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public getTextDetailsRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("TextDetails", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public getTextDetailsRequestTypeTextDetails[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/TextDetails")]
    public partial class getTextDetailsRequestTypeControlArea {

        /// <remarks/>
        public getTextDetailsRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/TextDetails")]
    public partial class getTextDetailsRequestTypeTextDetails {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long textNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string language { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/TextDetails")]
    public partial class getTextDetailsResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("TextDetails", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public getTextDetailsResponseTypeTextDetails[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/TextDetails")]
    public partial class getTextDetailsResponseTypeTextDetails {

        [XmlElement("text", Form=XmlSchemaForm.Unqualified)]
        public getTextDetailsResponseTypeTextDetailsText[] text { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/TextDetails")]
    public partial class getTextDetailsResponseTypeTextDetailsText {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string textData { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/TextDetails")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/TextDetails", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/TextDetails")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
