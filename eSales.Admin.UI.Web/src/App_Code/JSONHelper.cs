using System.Collections.Generic;

namespace eSales.Admin.UI.Web
{
    /// <summary>
    /// The site's JSON conversions: JsonSerializer, JsonDeserialize and DictionaryToJson come from
    /// MELNELIN.eSales.Utilities.JSONHelper.
    /// </summary>
    public class JSONHelper : MELNELIN.eSales.Utilities.JSONHelper
    {
        /// <summary>
        /// The upload request of frmUploadImages: the same JSON object as DictionaryToJson (the
        /// company list embedded as a JSON array), with no limit on a value's length, since the
        /// caller puts the whole base64 image into it.
        /// </summary>
        public static string DictionaryToJsonForImageUpload(Dictionary<string, string> dictionary)
        {
            return DictionaryToJson(dictionary);
        }
    }
}
