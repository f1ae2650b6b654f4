// Generated ERP business-interface client and types (ESAOrderHistory): only the operations and members the callers use.
namespace MELNELIN.eSales.ZensaTra.OrderHistory {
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

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public FetchOrderHistoryRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchOrderHistoryRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class FetchOrderHistoryRequestTypeControlArea {

        /// <remarks/>
        public FetchOrderHistoryRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class FetchOrderHistoryRequestTypeESAOrderHistory {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string company { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long department { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string businessPartner { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pageStart { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long rowCount { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class FetchOrderHistoryResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public FetchOrderHistoryResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class FetchOrderHistoryResponseTypeESAOrderHistory {
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetEquipmentSalesOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetEquipmentSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetEquipmentSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetEquipmentSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetEquipmentSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetEquipmentSalesOrderRequestTypeESAOrderHistory {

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
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetEquipmentSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetEquipmentSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetEquipmentSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("equipmentSalesOrder", Form=XmlSchemaForm.Unqualified)]
        public GetEquipmentSalesOrderResponseTypeESAOrderHistoryEquipmentSalesOrder[] equipmentSalesOrder { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetEquipmentSalesOrderResponseTypeESAOrderHistoryEquipmentSalesOrder {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string office { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string deliveryDate { get; set; }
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
    public partial class GetPartsSalesOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetPartsSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPartsSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPartsSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetPartsSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPartsSalesOrderRequestTypeESAOrderHistory {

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
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPartsSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPartsSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPartsSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("partsSalesOrder", Form=XmlSchemaForm.Unqualified)]
        public GetPartsSalesOrderResponseTypeESAOrderHistoryPartsSalesOrder[] partsSalesOrder { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPartsSalesOrderResponseTypeESAOrderHistoryPartsSalesOrder {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string office { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string deliveryDate { get; set; }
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

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetServiceSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetServiceSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetServiceSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetServiceSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetServiceSalesOrderRequestTypeESAOrderHistory {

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
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetServiceSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetServiceSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetServiceSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("serviceSalesOrder", Form=XmlSchemaForm.Unqualified)]
        public GetServiceSalesOrderResponseTypeESAOrderHistoryServiceSalesOrder[] serviceSalesOrder { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetServiceSalesOrderResponseTypeESAOrderHistoryServiceSalesOrder {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceCenter { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string promiseDate { get; set; }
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
        public string UnitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string status { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string currency { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentEquipmentSalesOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetRecentEquipmentSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRecentEquipmentSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentEquipmentSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetRecentEquipmentSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentEquipmentSalesOrderRequestTypeESAOrderHistory {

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
        public long duration { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentEquipmentSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRecentEquipmentSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentEquipmentSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("equipmentSalesOrder", Form=XmlSchemaForm.Unqualified)]
        public GetRecentEquipmentSalesOrderResponseTypeESAOrderHistoryEquipmentSalesOrder[] equipmentSalesOrder { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentEquipmentSalesOrderResponseTypeESAOrderHistoryEquipmentSalesOrder {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string office { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string deliveryDate { get; set; }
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
    public partial class GetRecentPartsSalesOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetRecentPartsSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRecentPartsSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentPartsSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetRecentPartsSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentPartsSalesOrderRequestTypeESAOrderHistory {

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
        public long duration { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentPartsSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRecentPartsSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentPartsSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("partsSalesOrder", Form=XmlSchemaForm.Unqualified)]
        public GetRecentPartsSalesOrderResponseTypeESAOrderHistoryPartsSalesOrder[] partsSalesOrder { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentPartsSalesOrderResponseTypeESAOrderHistoryPartsSalesOrder {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string office { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string deliveryDate { get; set; }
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
    public partial class GetRecentRentalSalesOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetRecentRentalSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRecentRentalSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentRentalSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetRecentRentalSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentRentalSalesOrderRequestTypeESAOrderHistory {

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
        public long duration { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentRentalSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRecentRentalSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentRentalSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("rentalContract", Form=XmlSchemaForm.Unqualified)]
        public GetRecentRentalSalesOrderResponseTypeESAOrderHistoryRentalContract[] rentalContract { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentRentalSalesOrderResponseTypeESAOrderHistoryRentalContract {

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
    public partial class GetRecentServiceSalesOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetRecentServiceSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRecentServiceSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentServiceSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetRecentServiceSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentServiceSalesOrderRequestTypeESAOrderHistory {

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
        public long duration { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentServiceSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetRecentServiceSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentServiceSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("serviceSalesOrder", Form=XmlSchemaForm.Unqualified)]
        public GetRecentServiceSalesOrderResponseTypeESAOrderHistoryServiceSalesOrder[] serviceSalesOrder { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetRecentServiceSalesOrderResponseTypeESAOrderHistoryServiceSalesOrder {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceCenter { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string promiseDate { get; set; }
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
        public string UnitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string status { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string currency { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingEquipmentSalesOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetPendingEquipmentSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingEquipmentSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetPendingEquipmentSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingEquipmentSalesOrderRequestTypeESAOrderHistory {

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
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingEquipmentSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPendingEquipmentSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingEquipmentSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("equipmentSalesOrder", Form=XmlSchemaForm.Unqualified)]
        public GetPendingEquipmentSalesOrderResponseTypeESAOrderHistoryEquipmentSalesOrder[] equipmentSalesOrder { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingEquipmentSalesOrderResponseTypeESAOrderHistoryEquipmentSalesOrder {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string office { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string deliveryDate { get; set; }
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
    public partial class GetPendingPartsSalesOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetPendingPartsSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPendingPartsSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingPartsSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetPendingPartsSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingPartsSalesOrderRequestTypeESAOrderHistory {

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
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingPartsSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPendingPartsSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingPartsSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("partsSalesOrder", Form=XmlSchemaForm.Unqualified)]
        public GetPendingPartsSalesOrderResponseTypeESAOrderHistoryPartsSalesOrder[] partsSalesOrder { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingPartsSalesOrderResponseTypeESAOrderHistoryPartsSalesOrder {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string office { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string deliveryDate { get; set; }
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
    public partial class GetPendingRentalSalesOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetPendingRentalSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPendingRentalSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingRentalSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetPendingRentalSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingRentalSalesOrderRequestTypeESAOrderHistory {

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
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingRentalSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPendingRentalSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingRentalSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("rentalContract", Form=XmlSchemaForm.Unqualified)]
        public GetPendingRentalSalesOrderResponseTypeESAOrderHistoryRentalContract[] rentalContract { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingRentalSalesOrderResponseTypeESAOrderHistoryRentalContract {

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
    public partial class GetPendingServiceSalesOrderRequestType {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public GetPendingServiceSalesOrderRequestTypeControlArea ControlArea { get; set; }
        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPendingServiceSalesOrderRequestTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingServiceSalesOrderRequestTypeControlArea {

        /// <remarks/>
        public GetPendingServiceSalesOrderRequestTypeControlArea() {
            this.processingScope = processingScope.request;
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        [DefaultValue(processingScope.request)]
        public processingScope processingScope { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingServiceSalesOrderRequestTypeESAOrderHistory {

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
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingServiceSalesOrderResponseType {

        [XmlArray(Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("ESAOrderHistory", Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public GetPendingServiceSalesOrderResponseTypeESAOrderHistory[] DataArea { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingServiceSalesOrderResponseTypeESAOrderHistory {

        [XmlElement("serviceSalesOrder", Form=XmlSchemaForm.Unqualified)]
        public GetPendingServiceSalesOrderResponseTypeESAOrderHistoryServiceSalesOrder[] serviceSalesOrder { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long totalRecords { get; set; }
        [XmlIgnore]
        public bool totalRecordsSpecified { get; set; }
    }

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.9037.0"), Serializable, DebuggerStepThrough, DesignerCategory("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    public partial class GetPendingServiceSalesOrderResponseTypeESAOrderHistoryServiceSalesOrder {

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderNo { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serviceCenter { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string orderDate { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string promiseDate { get; set; }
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
        public string UnitNumber { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string model { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string status { get; set; }
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string currency { get; set; }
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
