namespace MELNELIN.eInspection.ZensaTra.OrderLines
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;

    /// <summary>
    /// Represents the FetchOrderLines ApplicationArea eSAOrderLines element and children.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true, Namespace = "http://www.infor.com/businessinterface/ESAOrderLines")]
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class FetchEquipmentSalesOrderLinesResponseTypeESAOrderLines {

        private string orderNumberField;

        private string companyNumberField;
        
        private long returnStructField;

        private bool returnStructFieldSpecified;

        private FetchEquipmentSalesOrderLinesResponseTypeESAOrderLinesEquipmentOrderLine[] equipmentOrderLineField;
        
        private long pageStartField;
        
        private long rowCountField;
        
        private long totalRecordsField;

        private bool totalRecordsFieldSpecified;

        private decimal fetAndTireTaxField;

        private bool fetAndTireTaxFieldSpecified;

        /// <summary>
        /// Gets or sets the order number.
        /// </summary>
        /// <value>The order number.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the company number.
        /// </summary>
        /// <value>The company number.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string companyNumber {
            get {
                return this.companyNumberField;
            }
            set {
                this.companyNumberField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the return struct.
        /// </summary>
        /// <value>The return struct.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long returnStruct {
            get {
                return this.returnStructField;
            }
            set {
                this.returnStructField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether [return struct specified].
        /// </summary>
        /// <value><c>true</c> if [return struct specified]; otherwise, <c>false</c>.</value>
        [XmlIgnoreAttribute()]
        public bool returnStructSpecified {
            get {
                return this.returnStructFieldSpecified;
            }
            set {
                this.returnStructFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the equipment order line.
        /// </summary>
        /// <value>The equipment order line.</value>
        [XmlElementAttribute("equipmentOrderLine", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FetchEquipmentSalesOrderLinesResponseTypeESAOrderLinesEquipmentOrderLine[] equipmentOrderLine {
            get {
                return this.equipmentOrderLineField;
            }
            set {
                this.equipmentOrderLineField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the page start.
        /// </summary>
        /// <value>The page start.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long pageStart {
            get {
                return this.pageStartField;
            }
            set {
                this.pageStartField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the row count.
        /// </summary>
        /// <value>The row count.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long rowCount {
            get {
                return this.rowCountField;
            }
            set {
                this.rowCountField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the total records.
        /// </summary>
        /// <value>The total records.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long totalRecords {
            get {
                return this.totalRecordsField;
            }
            set {
                this.totalRecordsField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [total records specified].
        /// </summary>
        /// <value><c>true</c> if [total records specified]; otherwise, <c>false</c>.</value>
        [XmlIgnoreAttribute()]
        public bool totalRecordsSpecified {
            get {
                return this.totalRecordsFieldSpecified;
            }
            set {
                this.totalRecordsFieldSpecified = value;
            }
        }

        /// <summary>
        /// Gets or sets the fet and tire tax.
        /// </summary>
        /// <value>The fet and tire tax.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal fetAndTireTax {
            get {
                return this.fetAndTireTaxField;
            }
            set {
                this.fetAndTireTaxField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [fet and tire tax specified].
        /// </summary>
        /// <value><c>true</c> if [fet and tire tax specified]; otherwise, <c>false</c>.</value>
        [XmlIgnoreAttribute()]
        public bool fetAndTireTaxSpecified {
            get {
                return this.fetAndTireTaxFieldSpecified;
            }
            set {
                this.fetAndTireTaxFieldSpecified = value;
            }
        }
    }
}
