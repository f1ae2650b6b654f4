/*
 * One meter of a unit: its number, its type and its reading, with the reading held as text.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class MeterInfo
 {
    [DataMember]
    public int MeterNo;

    [DataMember]
    public string MeterType;

    [DataMember]
    public string MeterReading;
 }
}
