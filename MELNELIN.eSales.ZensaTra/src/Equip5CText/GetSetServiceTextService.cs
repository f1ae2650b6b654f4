// Generated ERP business-interface client and types (GetSetServiceText): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.Equip5CText {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="GetSetServiceTextSoapBinding", Namespace="http://www.infor.com/businessinterface/GetSetServiceText")]
    public partial class GetSetServiceTextService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public GetSetServiceTextService() {
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/GetSetServiceText", ResponseNamespace="http://www.infor.com/businessinterface/GetSetServiceText", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("retrieveTextResponse")]
        public retrieveTextResponseType retrieveText(retrieveTextRequestType retrieveTextRequest) {
            object[] results = this.Invoke("retrieveText", new object[] {
                        retrieveTextRequest});
            return ((retrieveTextResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/GetSetServiceText")]
    public partial class retrieveTextRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public retrieveTextRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("GetSetServiceText", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public retrieveTextRequestTypeGetSetServiceText[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/GetSetServiceText")]
    public partial class retrieveTextRequestTypeControlArea {

        /// <remarks/>
        public retrieveTextRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/GetSetServiceText")]
    public partial class retrieveTextRequestTypeGetSetServiceText {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long servText { get; set; }
        [XmlIgnore]
        public bool servTextSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ordNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string segNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string language { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/GetSetServiceText")]
    public partial class retrieveTextResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("GetSetServiceText", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public retrieveTextResponseTypeGetSetServiceText[] DataArea { get; set; }
        [XmlElement("InformationArea", Form=XmlSchemaForm.Unqualified)]
        public InformationMessage[] InformationArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/GetSetServiceText")]
    public partial class retrieveTextResponseTypeGetSetServiceText {

        [XmlElement("textDataStr", Form=XmlSchemaForm.Unqualified)]
        public retrieveTextResponseTypeGetSetServiceTextTextDataStr[] textDataStr { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/GetSetServiceText")]
    public partial class retrieveTextResponseTypeGetSetServiceTextTextDataStr {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string text { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/GetSetServiceText")]
    public enum processingScope {

        /// <remarks/>
        request,
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/GetSetServiceText")]
    public partial class InformationMessage {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public MessageMessageType messageType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string messageText { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/GetSetServiceText")]
    public enum MessageMessageType {

        /// <remarks/>
        Error,

        /// <remarks/>
        Warning,

        /// <remarks/>
        Information,
    }
}
