using System;
using System.Globalization;

namespace MELNELIN.eSales.Utilities
{
    /// <summary>Dates in the text form the ERP's SOAP requests take.</summary>
    public static class CYRANIADateTime
    {
        /// <summary>The date as xs:dateTime text without zone, e.g. "2024-05-31T14:02:00".</summary>
        public static string GetDateTime(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
