// Generated ERP business-interface client and types (ESAOrderHistory): only the operations and members the callers use.
namespace MELNELIN.eInspection.ZensaTra.OrderHistory {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class FetchOrderHistoryRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class FetchOrderHistoryResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetEquipmentSalesOrderRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetEquipmentSalesOrderResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPartsSalesOrderRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPartsSalesOrderResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRentalSalesOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetRentalSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRentalSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRentalSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetRentalSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRentalSalesOrderRequestTypeESAOrderHistory {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string businessPartner { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortBy { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string sortDirection { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string status { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRentalSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRentalSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRentalSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("rentalContract", Form=XmlSchemaForm.Unqualified)]
        public GetRentalSalesOrderResponseTypeESAOrderHistoryRentalContract[] rentalContract { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRentalSalesOrderResponseTypeESAOrderHistoryRentalContract {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string contractNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string startDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string endDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal amount { get; set; }
        [XmlIgnore]
        public bool amountSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal tax { get; set; }
        [XmlIgnore]
        public bool taxSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public decimal total { get; set; }
        [XmlIgnore]
        public bool totalSpecified { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string status { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string currency { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetServiceSalesOrderRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetServiceSalesOrderResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentEquipmentSalesOrderRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentEquipmentSalesOrderResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentPartsSalesOrderRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentPartsSalesOrderResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentRentalSalesOrderRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentRentalSalesOrderResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentServiceSalesOrderRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentServiceSalesOrderResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingEquipmentSalesOrderRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingEquipmentSalesOrderResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingPartsSalesOrderRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingPartsSalesOrderResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingRentalSalesOrderRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingRentalSalesOrderResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingServiceSalesOrderRequestType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingServiceSalesOrderResponseType {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    [XmlRoot("Activation", Namespace="http://www.infor.com/businessinterface/ESAOrderHistory", IsNullable=false)]
    public partial class ActivationType : System.Web.Services.Protocols.SoapHeader {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int company { get; set; }
        [XmlIgnore]
        public bool companySpecified { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public enum processingScope {

        /// <remarks/>
        request,
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class Message {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void FetchOrderHistoryCompletedEventHandler(object sender, FetchOrderHistoryCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FetchOrderHistoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal FetchOrderHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public FetchOrderHistoryResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FetchOrderHistoryResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetEquipmentSalesOrderCompletedEventHandler(object sender, GetEquipmentSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetEquipmentSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetEquipmentSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetEquipmentSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetEquipmentSalesOrderResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetPartsSalesOrderCompletedEventHandler(object sender, GetPartsSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPartsSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetPartsSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetPartsSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetPartsSalesOrderResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRentalSalesOrderCompletedEventHandler(object sender, GetRentalSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetRentalSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetRentalSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetRentalSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetRentalSalesOrderResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetServiceSalesOrderCompletedEventHandler(object sender, GetServiceSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetServiceSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetServiceSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetServiceSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetServiceSalesOrderResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRecentEquipmentSalesOrderCompletedEventHandler(object sender, GetRecentEquipmentSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetRecentEquipmentSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetRecentEquipmentSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetRecentEquipmentSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetRecentEquipmentSalesOrderResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRecentPartsSalesOrderCompletedEventHandler(object sender, GetRecentPartsSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetRecentPartsSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetRecentPartsSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetRecentPartsSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetRecentPartsSalesOrderResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRecentRentalSalesOrderCompletedEventHandler(object sender, GetRecentRentalSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetRecentRentalSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetRecentRentalSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetRecentRentalSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetRecentRentalSalesOrderResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRecentServiceSalesOrderCompletedEventHandler(object sender, GetRecentServiceSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetRecentServiceSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetRecentServiceSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetRecentServiceSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetRecentServiceSalesOrderResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetPendingEquipmentSalesOrderCompletedEventHandler(object sender, GetPendingEquipmentSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPendingEquipmentSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetPendingEquipmentSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetPendingEquipmentSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetPendingEquipmentSalesOrderResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetPendingPartsSalesOrderCompletedEventHandler(object sender, GetPendingPartsSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPendingPartsSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetPendingPartsSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetPendingPartsSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetPendingPartsSalesOrderResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetPendingRentalSalesOrderCompletedEventHandler(object sender, GetPendingRentalSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPendingRentalSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetPendingRentalSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetPendingRentalSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetPendingRentalSalesOrderResponseType)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetPendingServiceSalesOrderCompletedEventHandler(object sender, GetPendingServiceSalesOrderCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPendingServiceSalesOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetPendingServiceSalesOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public GetPendingServiceSalesOrderResponseType Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetPendingServiceSalesOrderResponseType)(this.results[0]));
            }
        }
    }
}
