/*
 * Declares the fields shared by every part of this partial class: a class name, a data-layer
 * Template and an address.
 */
using MELNELIN.Template.Data;


namespace MELNELIN.Template.Business
{
    public partial class Template
    {
        #region Fields
        private static string className = "Template";
        /// <summary>
        /// The type is fully qualified because a plain Template here would resolve to this
        /// enclosing class.
        /// </summary>
        private MELNELIN.Template.Data.Template TemplateData;
        private string Address;
        #endregion
    }
}
