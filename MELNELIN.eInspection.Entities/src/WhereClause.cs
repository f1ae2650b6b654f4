/*
 * Holds filter conditions as key/value pairs. WhereClauseList wraps an array of them, and only
 * WhereClause is also marked Serializable.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class WhereClause
    {
        [DataMember]
        public string Key { get; set; }
        [DataMember]
        public string Value { get; set; }
    }

    [DataContract]
    public class WhereClauseList
    {
        [DataMember]
        public WhereClause[] whereclauselist { get; set; }
    }
}
