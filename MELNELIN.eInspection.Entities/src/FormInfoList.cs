/*
 * Wraps an array of TemplateInfo as a data contract; the array is null until assigned.
 */
using System;



using System.Runtime.Serialization;



namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class FormInfoList
    {
        [DataMember]
        public TemplateInfo[] FormInfo { get; set; }

        public FormInfoList()
        {
        }

    }
}
