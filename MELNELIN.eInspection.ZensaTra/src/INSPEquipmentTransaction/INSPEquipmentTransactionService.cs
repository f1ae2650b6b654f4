// Generated ERP business-interface client and types (INSPEquipmentTransaction): only the operations and members the callers use.
namespace MELNELIN.eInspection.ZensaTra.INSPEquipmentTransaction {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="INSPEquipmentTransactionSoapBinding", Namespace="http://www.infor.com/businessinterface/INSPEquipmentTransaction")]
    public partial class INSPEquipmentTransactionService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        private ActivationType activationField;

        /// <remarks/>
        public INSPEquipmentTransactionService() {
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
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/INSPEquipmentTransaction", ResponseNamespace="http://www.infor.com/businessinterface/INSPEquipmentTransaction", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getEquipmentTransactionDetailsResponse")]
        public getEquipmentTransactionDetailsResponseType getEquipmentTransactionDetails(getEquipmentTransactionDetailsRequestType getEquipmentTransactionDetailsRequest) {
            object[] results = this.Invoke("getEquipmentTransactionDetails", new object[] {
                        getEquipmentTransactionDetailsRequest});
            return ((getEquipmentTransactionDetailsResponseType)(results[0]));
        }

    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/INSPEquipmentTransaction")]
    public partial class getEquipmentTransactionDetailsRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public getEquipmentTransactionDetailsRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("INSPEquipmentTransaction", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public getEquipmentTransactionDetailsRequestTypeINSPEquipmentTransaction[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/INSPEquipmentTransaction")]
    public partial class getEquipmentTransactionDetailsRequestTypeControlArea {

        /// <remarks/>
        public getEquipmentTransactionDetailsRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/INSPEquipmentTransaction")]
    public partial class getEquipmentTransactionDetailsRequestTypeINSPEquipmentTransaction {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string Company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string EquipmentNumber { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/INSPEquipmentTransaction")]
    public partial class getEquipmentTransactionDetailsResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("INSPEquipmentTransaction", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public getEquipmentTransactionDetailsResponseTypeINSPEquipmentTransaction[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/INSPEquipmentTransaction")]
    public partial class getEquipmentTransactionDetailsResponseTypeINSPEquipmentTransaction {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string EquipmentNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string EquipmentTransaction { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string Customer { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ShipFromAddress { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ShipToAddress { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/INSPEquipmentTransaction")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/INSPEquipmentTransaction", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/INSPEquipmentTransaction")]
    public enum processingScope {

        /// <remarks/>
        request,
    }
}
