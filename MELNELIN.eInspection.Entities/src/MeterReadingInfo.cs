/*
 * Carries one meter's readings for a unit: identity and type, sequence number, previous, current,
 * last and total values, the origin, and whether the meter was replaced.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class MeterReadingInfo
    {
        #region Properties
        [DataMember]
        public int MeterNo { get; set; }
        [DataMember]
        public int MeterTypeNo { get; set; }
        [DataMember]
        public string MeterType { get; set; }
        [DataMember]
        public int SequenceNo { get; set; }
        [DataMember]
        public double PreviousReading { get; set; }
        [DataMember]
        public double CurrentReading { get; set; }
        /// <summary>
        /// A bool here, whereas InspectionQueue.meterReplaced is an int, so mapping a reading into
        /// a meter update request has to convert it.
        /// </summary>
        [DataMember]
        public bool IsMeterReplaced { get; set; }
        [DataMember]
        public double LastReading { get; set; }   
        [DataMember]
        public double TotalReading { get; set; }
        [DataMember]
        public string Origin { get; set; }
        #endregion
    }
}
