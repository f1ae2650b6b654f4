namespace MELNELIN.eSales.ZensaTra.InvoiceLines {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public class FetchRentalInvoiceLinesResponseTypeESAInvoiceLines {
        
        private string invoiceNumberField;
        
        private string companyField;
        
        private long returnStructField;
        
        private bool returnStructFieldSpecified;
        
        private FetchRentalInvoiceLinesResponseTypeESAInvoiceLinesEquipRentalInvoiceLine[] equipRentalInvoiceLineField;
        
        private long pageStartField;
        
        private long rowCountField;
        
        private string sortByField;
        
        private string sortDirectionField;
        
        private string unitNumberField;
        
        private long totalRecordsField;
        
        private bool totalRecordsFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string invoiceNumber {
            get {
                return this.invoiceNumberField;
            }
            set {
                this.invoiceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long returnStruct {
            get {
                return this.returnStructField;
            }
            set {
                this.returnStructField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool returnStructSpecified {
            get {
                return this.returnStructFieldSpecified;
            }
            set {
                this.returnStructFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("equipRentalInvoiceLine", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FetchRentalInvoiceLinesResponseTypeESAInvoiceLinesEquipRentalInvoiceLine[] equipRentalInvoiceLine {
            get {
                return this.equipRentalInvoiceLineField;
            }
            set {
                this.equipRentalInvoiceLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long pageStart {
            get {
                return this.pageStartField;
            }
            set {
                this.pageStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long rowCount {
            get {
                return this.rowCountField;
            }
            set {
                this.rowCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sortBy {
            get {
                return this.sortByField;
            }
            set {
                this.sortByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sortDirection {
            get {
                return this.sortDirectionField;
            }
            set {
                this.sortDirectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string unitNumber {
            get {
                return this.unitNumberField;
            }
            set {
                this.unitNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long totalRecords {
            get {
                return this.totalRecordsField;
            }
            set {
                this.totalRecordsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalRecordsSpecified {
            get {
                return this.totalRecordsFieldSpecified;
            }
            set {
                this.totalRecordsFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceLines")]
    public class FetchRentalInvoiceLinesResponseTypeESAInvoiceLinesEquipRentalInvoiceLine {
        
        private string erUnitNumberField;
        
        private decimal erQuantityField;
        
        private bool erQuantityFieldSpecified;
        
        private decimal erYourPriceField;
        
        private bool erYourPriceFieldSpecified;
        
        private decimal erAmountField;
        
        private bool erAmountFieldSpecified;
        
        private decimal erTaxAmountField;
        
        private bool erTaxAmountFieldSpecified;
        
        private string erStartDateField;
        
        private string erFinishDateField;
        
        private string erLineTypeField;
        
        private decimal erTotalAmountField;
        
        private bool erTotalAmountFieldSpecified;
        
        private string erUnitDescriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string erUnitNumber {
            get {
                return this.erUnitNumberField;
            }
            set {
                this.erUnitNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal erQuantity {
            get {
                return this.erQuantityField;
            }
            set {
                this.erQuantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erQuantitySpecified {
            get {
                return this.erQuantityFieldSpecified;
            }
            set {
                this.erQuantityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal erYourPrice {
            get {
                return this.erYourPriceField;
            }
            set {
                this.erYourPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erYourPriceSpecified {
            get {
                return this.erYourPriceFieldSpecified;
            }
            set {
                this.erYourPriceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal erAmount {
            get {
                return this.erAmountField;
            }
            set {
                this.erAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erAmountSpecified {
            get {
                return this.erAmountFieldSpecified;
            }
            set {
                this.erAmountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal erTaxAmount {
            get {
                return this.erTaxAmountField;
            }
            set {
                this.erTaxAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erTaxAmountSpecified {
            get {
                return this.erTaxAmountFieldSpecified;
            }
            set {
                this.erTaxAmountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string erStartDate {
            get {
                return this.erStartDateField;
            }
            set {
                this.erStartDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string erFinishDate {
            get {
                return this.erFinishDateField;
            }
            set {
                this.erFinishDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string erLineType {
            get {
                return this.erLineTypeField;
            }
            set {
                this.erLineTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal erTotalAmount {
            get {
                return this.erTotalAmountField;
            }
            set {
                this.erTotalAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erTotalAmountSpecified {
            get {
                return this.erTotalAmountFieldSpecified;
            }
            set {
                this.erTotalAmountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string erUnitDescription {
            get {
                return this.erUnitDescriptionField;
            }
            set {
                this.erUnitDescriptionField = value;
            }
        }
    }
}
