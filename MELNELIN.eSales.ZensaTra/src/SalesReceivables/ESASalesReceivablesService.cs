// Generated ERP business-interface client and types (ESASalesReceivables): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.SalesReceivables {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ESASalesReceivablesSoapBinding", Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class ESASalesReceivablesService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public ESASalesReceivablesService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESASalesReceivables", ResponseNamespace="http://www.infor.com/businessinterface/ESASalesReceivables", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("SalesOfLastFiveYearsResponse")]
        public SalesOfLastFiveYearsResponseType SalesOfLastFiveYears(SalesOfLastFiveYearsRequestType SalesOfLastFiveYearsRequest) {
            object[] results = this.Invoke("SalesOfLastFiveYears", new object[] {
                        SalesOfLastFiveYearsRequest});
            return ((SalesOfLastFiveYearsResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESASalesReceivables", ResponseNamespace="http://www.infor.com/businessinterface/ESASalesReceivables", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("DepartmentWiseReceivablesResponse")]
        public DepartmentWiseReceivablesResponseType DepartmentWiseReceivables(DepartmentWiseReceivablesRequestType DepartmentWiseReceivablesRequest) {
            object[] results = this.Invoke("DepartmentWiseReceivables", new object[] {
                        DepartmentWiseReceivablesRequest});
            return ((DepartmentWiseReceivablesResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESASalesReceivables", ResponseNamespace="http://www.infor.com/businessinterface/ESASalesReceivables", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("DurationWiseReceivablesResponse")]
        public DurationWiseReceivablesResponseType DurationWiseReceivables(DurationWiseReceivablesRequestType DurationWiseReceivablesRequest) {
            object[] results = this.Invoke("DurationWiseReceivables", new object[] {
                        DurationWiseReceivablesRequest});
            return ((DurationWiseReceivablesResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class SalesOfLastFiveYearsRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public SalesOfLastFiveYearsRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESASalesReceivables", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public SalesOfLastFiveYearsRequestTypeESASalesReceivables[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class SalesOfLastFiveYearsRequestTypeControlArea {

        /// <remarks/>
        public SalesOfLastFiveYearsRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class SalesOfLastFiveYearsRequestTypeESASalesReceivables {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string busPartnerId { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class SalesOfLastFiveYearsResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESASalesReceivables", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public SalesOfLastFiveYearsResponseTypeESASalesReceivables[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class SalesOfLastFiveYearsResponseTypeESASalesReceivables {

        [XmlElement("receivableData", Form=XmlSchemaForm.Unqualified)]
        public SalesOfLastFiveYearsResponseTypeESASalesReceivablesReceivableData[] receivableData { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class SalesOfLastFiveYearsResponseTypeESASalesReceivablesReceivableData {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long year { get; set; }
        [XmlIgnore]
        public bool yearSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DepartmentWiseReceivablesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public DepartmentWiseReceivablesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESASalesReceivables", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public DepartmentWiseReceivablesRequestTypeESASalesReceivables[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DepartmentWiseReceivablesRequestTypeControlArea {

        /// <remarks/>
        public DepartmentWiseReceivablesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DepartmentWiseReceivablesRequestTypeESASalesReceivables {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string busPartnerId { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DepartmentWiseReceivablesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESASalesReceivables", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public DepartmentWiseReceivablesResponseTypeESASalesReceivables[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DepartmentWiseReceivablesResponseTypeESASalesReceivables {

        [XmlElement("receivableData", Form=XmlSchemaForm.Unqualified)]
        public DepartmentWiseReceivablesResponseTypeESASalesReceivablesReceivableData[] receivableData { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DepartmentWiseReceivablesResponseTypeESASalesReceivablesReceivableData {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string department { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DurationWiseReceivablesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public DurationWiseReceivablesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESASalesReceivables", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public DurationWiseReceivablesRequestTypeESASalesReceivables[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DurationWiseReceivablesRequestTypeControlArea {

        /// <remarks/>
        public DurationWiseReceivablesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DurationWiseReceivablesRequestTypeESASalesReceivables {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string busPartnerId { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DurationWiseReceivablesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESASalesReceivables", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public DurationWiseReceivablesResponseTypeESASalesReceivables[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DurationWiseReceivablesResponseTypeESASalesReceivables {

        [XmlElement("receivableData", Form=XmlSchemaForm.Unqualified)]
        public DurationWiseReceivablesResponseTypeESASalesReceivablesReceivableData[] receivableData { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public partial class DurationWiseReceivablesResponseTypeESASalesReceivablesReceivableData {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ESASalesReceivables", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESASalesReceivables")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
