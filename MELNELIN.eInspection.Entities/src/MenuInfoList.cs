/*
 * Wraps a MenuInfo array in one contract; the array is null until assigned.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class MenuInfoList
    {
        [DataMember]
        public MenuInfo[] menuinfolist { get; set; }
    }
}
