/*
 * Keeps one static, settable invoice configuration name for the whole process, with a fixed
 * default.
 */
namespace MELNELIN.eSales.ZensaTra
{
    public static class ZensaTraEntities
    {
        private static string _invoiceconfiguration = "ESAInvoiceLinesSoapPort";
        public static string InvoiceConfiguration
        {
            get { return _invoiceconfiguration; }
            // Any value, null included, is stored unchanged and returned by every later read.
            set { _invoiceconfiguration = value; }
        }
    }
}
