/*
 * Builds a search request tree: SearchDocumentRequest holds Queries, and each Query names its
 * entities and carries Arguments, a list of key, operator and value conditions.
 */
using System.Collections.Generic;

namespace MELNELIN.eInspection.Entities
{
    public class SearchDocumentRequest
    {
        public Queries queries { get; set; }
    }

    public class Argument
    {
        public string key { get; set; }
        /// <summary>
        /// The @ prefix lets the keyword operator serve as the property name.
        /// </summary>
        public string @operator { get; set; }
        public string value { get; set; }
        public string logicalType { get; set; }

    }

    public class Arguments
    {
        public List<Argument> argument { get; set; }
    }

    public class Query
    {
        public string entities { get; set; }
        public bool useTextSearch { get; set; }
        public Arguments arguments { get; set; }
    }

    public class Queries
    {
        public List<Query> query { get; set; }
    }
}
