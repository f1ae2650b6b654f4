using System.Collections.Generic;
using MELNELIN.eSales.Entities;
using CommonJson = MELNELIN.eInspection.Utilities.JSONHelper;

namespace MELNELIN.eSales.Utilities
{
    /// <summary>
    /// JSON conversions for the eSales layers, with DataContract semantics. Hands on to
    /// MELNELIN.eInspection.Utilities.JSONHelper; only the list readers are typed to the eSales
    /// entities.
    /// </summary>
    public class JSONHelper
    {
        public static string JsonSerializer<T>(T t)
        {
            return CommonJson.JsonSerializer(t);
        }

        public static T JsonDeserialize<T>(string jsonString)
        {
            return CommonJson.JsonDeserialize<T>(jsonString);
        }

        public static string DictionaryToJson(Dictionary<string, string> dictionary)
        {
            return CommonJson.DictionaryToJson(dictionary);
        }

        public static List<DataList> ConvertJsonStringToDataList(string jsonString)
        {
            return CommonJson.ConvertJsonStringToList<DataList>(jsonString);
        }

        public static List<SearchDataItem> ConvertJsonStringToSearchDataItem(string jsonString)
        {
            return CommonJson.ConvertJsonStringToList<SearchDataItem>(jsonString);
        }
    }
}
