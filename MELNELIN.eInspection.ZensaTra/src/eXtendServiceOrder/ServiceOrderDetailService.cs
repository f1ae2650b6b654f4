// Generated ERP business-interface client and types (ServiceOrderDetail): only the operations and members the callers use.
namespace MELNELIN.eInspection.ZensaTra.eXtendServiceOrder {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceOrderDetailSoapBinding", Namespace="http://www.infor.com/businessinterface/ServiceOrderDetail")]
    public partial class ServiceOrderDetailService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public ServiceOrderDetailService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ServiceOrderDetail", ResponseNamespace="http://www.infor.com/businessinterface/ServiceOrderDetail", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("CreateServiceOrderResponse")]
        public CreateServiceOrderResponseType CreateServiceOrder(CreateServiceOrderRequestType CreateServiceOrderRequest) {
            object[] results = this.Invoke("CreateServiceOrder", new object[] {
                        CreateServiceOrderRequest});
            return ((CreateServiceOrderResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ServiceOrderDetail")]
    public partial class CreateServiceOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public CreateServiceOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ServiceOrderDetail", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public CreateServiceOrderRequestTypeServiceOrderDetail[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ServiceOrderDetail")]
    public partial class CreateServiceOrderRequestTypeControlArea {

        /// <remarks/>
        public CreateServiceOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ServiceOrderDetail")]
    public partial class CreateServiceOrderRequestTypeServiceOrderDetail {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string UnitNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ServiceCenter { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public uint NonChargeableSegmentJobCodeUID { get; set; }
        [XmlIgnore]
        public bool NonChargeableSegmentJobCodeUIDSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public uint ChargeableSegmentJobCodeUID { get; set; }
        [XmlIgnore]
        public bool ChargeableSegmentJobCodeUIDSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public uint InspectionNumber { get; set; }
        [XmlIgnore]
        public bool InspectionNumberSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string OrderOrigin { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ServiceOrderDetail")]
    public partial class CreateServiceOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ServiceOrderDetail", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public CreateServiceOrderResponseTypeServiceOrderDetail[] DataArea { get; set; }
        [XmlElement("InformationArea", Form=XmlSchemaForm.Unqualified)]
        public InformationMessage[] InformationArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ServiceOrderDetail")]
    public partial class CreateServiceOrderResponseTypeServiceOrderDetail {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string OrderNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string OrderCreationErrors { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ChargeableSegmentCreationErrors { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string NonChargeableSegmentCreationErrors { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ValidationMessages { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ServiceOrderDetail")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ServiceOrderDetail", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ServiceOrderDetail")]
    public enum processingScope {

        /// <remarks/>
        request,
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ServiceOrderDetail")]
    public partial class InformationMessage {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public messageType messageType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string messageText { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ServiceOrderDetail")]
    public enum messageType {

        /// <remarks/>
        Error,

        /// <remarks/>
        Warning,

        /// <remarks/>
        Information,
    }
}
