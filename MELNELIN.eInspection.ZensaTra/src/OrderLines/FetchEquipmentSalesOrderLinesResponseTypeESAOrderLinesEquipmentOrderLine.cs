namespace MELNELIN.eInspection.ZensaTra.OrderLines
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;

    /// <summary>
    /// Represents the FetchOrderLines ApplicationArea eSAOrderLines equipmentOrderLine
    /// element and children.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true, Namespace = "http://www.infor.com/businessinterface/ESAOrderLines")]
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class FetchEquipmentSalesOrderLinesResponseTypeESAOrderLinesEquipmentOrderLine {
        
        private string eqPositionNumberField;
        
        private string eqUnitNumberField;
        
        private string eqModelCodeField;
        
        private string eqModelDescriptionField;
        
        private string equipmentOfficeField;
        
        private string equipmentOfficeDescriptionField;
        
        private decimal eqTaxAmountField;

        private bool eqTaxAmountFieldSpecified;

        private decimal eqTotalAmountField;

        private bool eqTotalAmountFieldSpecified;

        private string eqSequenceNumberField;
        
        private string eqSerialNumberField;
        
        private string eqLineTypeField;
        
        private string eqManufacturerField;
        
        private string eqStatusField;
        
        private decimal eqAmountField;

        private bool eqAmountFieldSpecified;

        private string eqChargeCodeField;
        
        private string eqChargeDescField;

        /// <summary>
        /// Gets or sets the eq position number.
        /// </summary>
        /// <value>The eq position number.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string eqPositionNumber {
            get {
                return this.eqPositionNumberField;
            }
            set {
                this.eqPositionNumberField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the eq unit number.
        /// </summary>
        /// <value>The eq unit number.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eqUnitNumber {
            get {
                return this.eqUnitNumberField;
            }
            set {
                this.eqUnitNumberField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the eq model code.
        /// </summary>
        /// <value>The eq model code.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eqModelCode {
            get {
                return this.eqModelCodeField;
            }
            set {
                this.eqModelCodeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the eq model description.
        /// </summary>
        /// <value>The eq model description.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eqModelDescription {
            get {
                return this.eqModelDescriptionField;
            }
            set {
                this.eqModelDescriptionField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the equipment office.
        /// </summary>
        /// <value>The equipment office.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string equipmentOffice {
            get {
                return this.equipmentOfficeField;
            }
            set {
                this.equipmentOfficeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the equipment office description.
        /// </summary>
        /// <value>The equipment office description.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string equipmentOfficeDescription {
            get {
                return this.equipmentOfficeDescriptionField;
            }
            set {
                this.equipmentOfficeDescriptionField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the eq tax amount.
        /// </summary>
        /// <value>The eq tax amount.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal eqTaxAmount {
            get {
                return this.eqTaxAmountField;
            }
            set {
                this.eqTaxAmountField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [eq tax amount specified].
        /// </summary>
        /// <value><c>true</c> if [eq tax amount specified]; otherwise, <c>false</c>.</value>
        [XmlIgnoreAttribute()]
        public bool eqTaxAmountSpecified {
            get {
                return this.eqTaxAmountFieldSpecified;
            }
            set {
                this.eqTaxAmountFieldSpecified = value;
            }
        }

        /// <summary>
        /// Gets or sets the eq total amount.
        /// </summary>
        /// <value>The eq total amount.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal eqTotalAmount {
            get {
                return this.eqTotalAmountField;
            }
            set {
                this.eqTotalAmountField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [eq total amount specified].
        /// </summary>
        /// <value><c>true</c> if [eq total amount specified]; otherwise, <c>false</c>.</value>
        [XmlIgnoreAttribute()]
        public bool eqTotalAmountSpecified {
            get {
                return this.eqTotalAmountFieldSpecified;
            }
            set {
                this.eqTotalAmountFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the eq sequence number.
        /// </summary>
        /// <value>The eq sequence number.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string eqSequenceNumber {
            get {
                return this.eqSequenceNumberField;
            }
            set {
                this.eqSequenceNumberField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the eq serial number.
        /// </summary>
        /// <value>The eq serial number.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eqSerialNumber {
            get {
                return this.eqSerialNumberField;
            }
            set {
                this.eqSerialNumberField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the type of the eq line.
        /// </summary>
        /// <value>The type of the eq line.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eqLineType {
            get {
                return this.eqLineTypeField;
            }
            set {
                this.eqLineTypeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the eq manufacturer.
        /// </summary>
        /// <value>The eq manufacturer.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eqManufacturer {
            get {
                return this.eqManufacturerField;
            }
            set {
                this.eqManufacturerField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the eq status.
        /// </summary>
        /// <value>The eq status.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eqStatus {
            get {
                return this.eqStatusField;
            }
            set {
                this.eqStatusField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the eq amount.
        /// </summary>
        /// <value>The eq amount.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal eqAmount {
            get {
                return this.eqAmountField;
            }
            set {
                this.eqAmountField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [eq amount specified].
        /// </summary>
        /// <value><c>true</c> if [eq amount specified]; otherwise, <c>false</c>.</value>
        [XmlIgnoreAttribute()]
        public bool eqAmountSpecified {
            get {
                return this.eqAmountFieldSpecified;
            }
            set {
                this.eqAmountFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the eq charge code.
        /// </summary>
        /// <value>The eq charge code.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eqChargeCode {
            get {
                return this.eqChargeCodeField;
            }
            set {
                this.eqChargeCodeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the eq charge desc.
        /// </summary>
        /// <value>The eq charge desc.</value>
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string eqChargeDesc {
            get {
                return this.eqChargeDescField;
            }
            set {
                this.eqChargeDescField = value;
            }
        }
    }
}
