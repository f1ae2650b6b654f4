// Generated ERP business-interface client and types (ESAInvoiceHeaders): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.InvoiceHeaders {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ESAInvoiceHeadersSoapBinding", Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class ESAInvoiceHeadersService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public ESAInvoiceHeadersService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders", ResponseNamespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchInvoiceHeadersByDepartmentResponse")]
        public FetchInvoiceHeadersByDepartmentResponseType FetchInvoiceHeadersByDepartment(FetchInvoiceHeadersByDepartmentRequestType FetchInvoiceHeadersByDepartmentRequest) {
            object[] results = this.Invoke("FetchInvoiceHeadersByDepartment", new object[] {
                        FetchInvoiceHeadersByDepartmentRequest});
            return ((FetchInvoiceHeadersByDepartmentResponseType)(results[0]));
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders", ResponseNamespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchInvoiceHeadersByDurationResponse")]
        public FetchInvoiceHeadersByDurationResponseType FetchInvoiceHeadersByDuration(FetchInvoiceHeadersByDurationRequestType FetchInvoiceHeadersByDurationRequest) {
            object[] results = this.Invoke("FetchInvoiceHeadersByDuration", new object[] {
                        FetchInvoiceHeadersByDurationRequest});
            return ((FetchInvoiceHeadersByDurationResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDepartmentRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public FetchInvoiceHeadersByDepartmentRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceHeaders", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchInvoiceHeadersByDepartmentRequestTypeESAInvoiceHeaders[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDepartmentRequestTypeControlArea {

        /// <remarks/>
        public FetchInvoiceHeadersByDepartmentRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDepartmentRequestTypeESAInvoiceHeaders {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string businessPartner { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long inputDepartment { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string invoiceNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDepartmentResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceHeaders", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchInvoiceHeadersByDepartmentResponseTypeESAInvoiceHeaders[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDepartmentResponseTypeESAInvoiceHeaders {

        [XmlElement("invoiceHeader", Form=XmlSchemaForm.Unqualified)]
        public FetchInvoiceHeadersByDepartmentResponseTypeESAInvoiceHeadersInvoiceHeader[] invoiceHeader { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDepartmentResponseTypeESAInvoiceHeadersInvoiceHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string invoiceNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string department { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string departmentType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string invoiceDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string dueDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string termsOfPayment { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal tax { get; set; }
        [XmlIgnore]
        public bool taxSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal balance { get; set; }
        [XmlIgnore]
        public bool balanceSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal total { get; set; }
        [XmlIgnore]
        public bool totalSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string currency { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal age { get; set; }
        [XmlIgnore]
        public bool ageSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string bucketPeriod { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDurationRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public FetchInvoiceHeadersByDurationRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceHeaders", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchInvoiceHeadersByDurationRequestTypeESAInvoiceHeaders[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDurationRequestTypeControlArea {

        /// <remarks/>
        public FetchInvoiceHeadersByDurationRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDurationRequestTypeESAInvoiceHeaders {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string businessPartner { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string startDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string endDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string invoiceNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDurationResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAInvoiceHeaders", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchInvoiceHeadersByDurationResponseTypeESAInvoiceHeaders[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDurationResponseTypeESAInvoiceHeaders {

        [XmlElement("invoiceHeader", Form=XmlSchemaForm.Unqualified)]
        public FetchInvoiceHeadersByDurationResponseTypeESAInvoiceHeadersInvoiceHeader[] invoiceHeader { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public partial class FetchInvoiceHeadersByDurationResponseTypeESAInvoiceHeadersInvoiceHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string invoiceNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string department { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string departmentType { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string invoiceDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string dueDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string termsOfPayment { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal tax { get; set; }
        [XmlIgnore]
        public bool taxSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal balance { get; set; }
        [XmlIgnore]
        public bool balanceSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal total { get; set; }
        [XmlIgnore]
        public bool totalSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string currency { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal age { get; set; }
        [XmlIgnore]
        public bool ageSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
