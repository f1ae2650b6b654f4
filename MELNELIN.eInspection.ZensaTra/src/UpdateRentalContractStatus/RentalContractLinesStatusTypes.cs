// Generated ERP business-interface client and types (RentalContractLinesStatus): only the operations and members the callers use.
namespace MELNELIN.eInspection.ZensaTra.UpdateRentalContractStatus {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/RentalContractLinesStatus")]
    public partial class changeStatusOfRentalLinesRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public changeStatusOfRentalLinesRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("RentalContractLinesStatus", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public changeStatusOfRentalLinesRequestTypeRentalContractLinesStatus[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/RentalContractLinesStatus")]
    public partial class changeStatusOfRentalLinesRequestTypeControlArea {

        /// <remarks/>
        public changeStatusOfRentalLinesRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/RentalContractLinesStatus")]
    public partial class changeStatusOfRentalLinesRequestTypeRentalContractLinesStatus {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unit { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentContNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string employeeCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string questionCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string question { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string answer { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/RentalContractLinesStatus")]
    public partial class changeStatusOfRentalLinesResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("RentalContractLinesStatus", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public changeStatusOfRentalLinesResponseTypeRentalContractLinesStatus[] DataArea { get; set; }
        [XmlElement("InformationArea", Form=XmlSchemaForm.Unqualified)]
        public Message[] InformationArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/RentalContractLinesStatus")]
    public partial class changeStatusOfRentalLinesResponseTypeRentalContractLinesStatus {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string unit { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string rentContNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string oldStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string newStatus { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string questionCode { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string question { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string answer { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string mesg { get; set; }
        [XmlElement("inspectionDetails", Form=XmlSchemaForm.Unqualified)]
        public changeStatusOfRentalLinesResponseTypeRentalContractLinesStatusInspectionDetails[] inspectionDetails { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/RentalContractLinesStatus")]
    public partial class changeStatusOfRentalLinesResponseTypeRentalContractLinesStatusInspectionDetails {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string inspectionNo { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/RentalContractLinesStatus")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/RentalContractLinesStatus", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/RentalContractLinesStatus")]
    public enum processingScope {

        /// <remarks/>
        request,
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/RentalContractLinesStatus")]
    public partial class Message {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string messageText { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void changeStatusOfRentalLinesCompletedEventHandler(object sender, changeStatusOfRentalLinesCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class changeStatusOfRentalLinesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal changeStatusOfRentalLinesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public changeStatusOfRentalLinesResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((changeStatusOfRentalLinesResponseType)(this.results[0]));
            }
        }
    }
}
