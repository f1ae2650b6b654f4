namespace MELNELIN.eInspection.ZensaTra.OrderLines
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;

    /// <summary>
    /// Represents the FetchOrderLines controlArea element's controlArea sequence element.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true, Namespace = "http://www.infor.com/businessinterface/ESAOrderLines")]
    [GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class FetchRentalContractLinesRequestTypeControlArea
    {
        private processingScope processingScopeField;

        /// <summary>
        /// Initializes a new instance of the <see cref="FetchRentalContractLinesRequestTypeControlArea"/> class.
        /// </summary>
        public FetchRentalContractLinesRequestTypeControlArea()
        {
            this.processingScopeField = processingScope.request;
        }

        /// <summary>
        /// Gets or sets the processing scope.
        /// </summary>
        /// <value>The processing scope.</value>
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [DefaultValueAttribute(processingScope.request)]
        public processingScope processingScope
        {
            get
            {
                return this.processingScopeField;
            }
            set
            {
                this.processingScopeField = value;
            }
        }
    }
}
