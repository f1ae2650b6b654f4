// Generated ERP business-interface client and types (ESAOpenServiceOrders): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.EquipmentOrders {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ESAOpenServiceOrdersSoapBinding", Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
    public partial class ESAOpenServiceOrdersService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public ESAOpenServiceOrdersService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders", ResponseNamespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetOpenServiceOrdersResponse")]
        public GetOpenServiceOrdersResponseType GetOpenServiceOrders(GetOpenServiceOrdersRequestType GetOpenServiceOrdersRequest) {
            object[] results = this.Invoke("GetOpenServiceOrders", new object[] {
                        GetOpenServiceOrdersRequest});
            return ((GetOpenServiceOrdersResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
    public partial class GetOpenServiceOrdersRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetOpenServiceOrdersRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOpenServiceOrders", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetOpenServiceOrdersRequestTypeESAOpenServiceOrders[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
    public partial class GetOpenServiceOrdersRequestTypeControlArea {

        /// <remarks/>
        public GetOpenServiceOrdersRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
    public partial class GetOpenServiceOrdersRequestTypeESAOpenServiceOrders {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string UnitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string bpname { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string status { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
    public partial class GetOpenServiceOrdersResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOpenServiceOrders", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetOpenServiceOrdersResponseTypeESAOpenServiceOrders[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
    public partial class GetOpenServiceOrdersResponseTypeESAOpenServiceOrders {

        [XmlElement("ServiceOrder", Form=XmlSchemaForm.Unqualified)]
        public GetOpenServiceOrdersResponseTypeESAOpenServiceOrdersServiceOrder[] ServiceOrder { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
    public partial class GetOpenServiceOrdersResponseTypeESAOpenServiceOrdersServiceOrder {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string bpName { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string OrderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ServiceCenter { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string OrderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string PromiseDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal Amount { get; set; }
        [XmlIgnore]
        public bool AmountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal Tax { get; set; }
        [XmlIgnore]
        public bool TaxSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal Total { get; set; }
        [XmlIgnore]
        public bool TotalSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string Status { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
