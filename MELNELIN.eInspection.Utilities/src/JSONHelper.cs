using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspection.Utilities
{
    /// <summary>
    /// JSON and XML conversions with DataContract semantics (DataContractJsonSerializer and
    /// DataContractSerializer), as the entities' comments assume: on a [DataContract] class only
    /// [DataMember]s travel; on a plain class every public member does.
    /// A class (not static) because callers create instances; every member is static.
    /// </summary>
    public class JSONHelper
    {
        /// <summary>Serializes an object to JSON text.</summary>
        public static string JsonSerializer<T>(T t)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, t);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// Reads an object from JSON text. Empty or blank text gives default(T) (callers pass
        /// replies where "" means no data); malformed JSON throws SerializationException.
        /// A service's wrapped reply, {"&lt;Operation&gt;Result": value}, gives its value: callers
        /// read the replies of the services' Wrapped operations as the value itself.
        /// </summary>
        public static T JsonDeserialize<T>(string jsonString)
        {
            if (string.IsNullOrWhiteSpace(jsonString))
                return default(T);
            System.Text.RegularExpressions.Match wrapped = System.Text.RegularExpressions.Regex.Match(jsonString, "^\\s*\\{\\s*\"(\\w+Result)\"\\s*:");
            if (wrapped.Success && typeof(T).GetProperty(wrapped.Groups[1].Value) == null)
            {
                // The value is read as written (nested dictionaries keep their Key/Value form):
                // the text between the member's colon and the wrapper's closing brace.
                string value = jsonString.Substring(wrapped.Length).TrimEnd();
                if (value.EndsWith("}"))
                    jsonString = value.Substring(0, value.Length - 1);
            }
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                return (T)serializer.ReadObject(ms);
            }
        }

        /// <summary>
        /// Builds a JSON object of string members from the pairs, in order: {"k1":"v1","k2":"v2"}.
        /// A value that is itself JSON (an object or array, e.g. a serialized List) is embedded
        /// as is, so the receiver binds it as a list or object; callers that strip the quotes
        /// around embedded JSON themselves ("[ → [ …) find nothing to strip. Other values are
        /// written as JSON strings (quotes and backslashes escaped), a null value as "".
        /// </summary>
        public static string DictionaryToJson(Dictionary<string, string> dictionary)
        {
            StringBuilder json = new StringBuilder("{");
            if (dictionary != null)
            {
                bool first = true;
                foreach (KeyValuePair<string, string> pair in dictionary)
                {
                    if (!first)
                        json.Append(',');
                    first = false;
                    json.Append(Quote(pair.Key)).Append(':');
                    json.Append(IsJsonContainer(pair.Value) ? pair.Value.Trim() : Quote(pair.Value ?? string.Empty));
                }
            }
            return json.Append('}').ToString();
        }

        /// <summary>Serializes a DataContract object to XML text (DataContractSerializer).</summary>
        public static string ToXML(object obj)
        {
            DataContractSerializer serializer = new DataContractSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// Reads XML text made in ToXML's form into an object of target's type and returns it
        /// (the caller casts it). target only names the type.
        /// </summary>
        public static object XMLToObject(string xml, object target)
        {
            DataContractSerializer serializer = new DataContractSerializer(target.GetType());
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return serializer.ReadObject(reader);
            }
        }

        /// <summary>Turns an XML document into JSON text (elements become members).</summary>
        public static string XmlToJSON(XmlDocument xmlDoc)
        {
            return Newtonsoft.Json.JsonConvert.SerializeXmlNode(xmlDoc);
        }

        /// <summary>The IDM helper's attribute mapping reply as a list (empty reply: empty list).</summary>
        public static List<DataList> ConvertJsonStringToDataList(string jsonString)
        {
            return ConvertJsonStringToList<DataList>(jsonString);
        }

        /// <summary>The IDM helper's search-query mapping reply as a list (empty reply: empty list).</summary>
        public static List<SearchDataItem> ConvertJsonStringToSearchDataItem(string jsonString)
        {
            return ConvertJsonStringToList<SearchDataItem>(jsonString);
        }

        /// <summary>
        /// Reads a JSON array of T. The array may also come as a JSON string holding the array
        /// (a service returning the list as text); that string is unwrapped first. Empty text
        /// gives an empty list.
        /// </summary>
        public static List<T> ConvertJsonStringToList<T>(string jsonString)
        {
            if (string.IsNullOrWhiteSpace(jsonString))
                return new List<T>();
            string json = jsonString.Trim();
            if (json.StartsWith("\""))
                json = JsonDeserialize<string>(json);
            return JsonDeserialize<List<T>>(json) ?? new List<T>();
        }

        #region Private Methods

        private static string Quote(string text)
        {
            StringBuilder quoted = new StringBuilder("\"");
            foreach (char c in text ?? string.Empty)
            {
                switch (c)
                {
                    case '"': quoted.Append("\\\""); break;
                    case '\\': quoted.Append("\\\\"); break;
                    case '\n': quoted.Append("\\n"); break;
                    case '\r': quoted.Append("\\r"); break;
                    case '\t': quoted.Append("\\t"); break;
                    default:
                        if (c < ' ')
                            quoted.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            quoted.Append(c);
                        break;
                }
            }
            return quoted.Append('"').ToString();
        }

        /// <summary>True when the text is a well-formed JSON object or array.</summary>
        private static bool IsJsonContainer(string text)
        {
            if (string.IsNullOrEmpty(text))
                return false;
            string trimmed = text.Trim();
            if (!(trimmed.StartsWith("[") && trimmed.EndsWith("]")) && !(trimmed.StartsWith("{") && trimmed.EndsWith("}")))
                return false;
            try
            {
                using (XmlDictionaryReader reader = JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(trimmed), XmlDictionaryReaderQuotas.Max))
                {
                    while (reader.Read())
                    {
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
