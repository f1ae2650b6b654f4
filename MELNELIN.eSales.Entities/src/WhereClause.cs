/*
 * Key/value string pairs wrapped in an array, so a set of conditions can travel as one data
 * contract.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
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
        /// <summary>
        /// The array is null until assigned, and its lowercase member name is also its serialized
        /// name.
        /// </summary>
        [DataMember]
        public WhereClause[] whereclauselist { get; set; }
    }
}
