/*
 * Records one user's setting for one grid column within a company: the column's name and value,
 * its display position and whether it is visible.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    public class CustomizeGridColumn
    {

        [DataMember]
        public string UserId { get; set; }


        [DataMember]
        public string Company { get; set; }


        [DataMember]
        public string ColumnName { get; set; }

        [DataMember]
        public string ColumnValue { get; set; }

        [DataMember]
        public int ColumnOrder { get; set; }

        [DataMember]
        public bool Visibility { get; set; }

       
    }
}
