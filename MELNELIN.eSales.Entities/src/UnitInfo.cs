/*
 * Data contract for one equipment unit, with identity, model, status, type, manufacturer, address,
 * availability and descriptive fields. Every field except TotalRecords is a string.
 */
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class UnitInfo
    {
        [DataMember]
        public string UnitNumber;

        [DataMember]
        public string ModelCode;

        [DataMember]
        public string ModelSearchKey;

        [DataMember]
        public string VerbalText;

        [DataMember]
        public string PhysicalStatus;

        [DataMember]
        public string EquipmentStatus;

        [DataMember]
        public string EquipmentType;

        [DataMember]
        public string Manufacturer;

        [DataMember]
        public string CurrentAddress;

        /// <summary>
        /// TotalRecords is an int here, while the order and line contracts use a double for it.
        /// </summary>
        [DataMember]
        public int TotalRecords;

        [DataMember]
        public string Description;

        [DataMember]
        public string EquipmentUsedStatus;


        [DataMember]
        public string RentalCategory;

        [DataMember]
        public string SerialNo;

        [DataMember]
        public string HistoricalUnitNo;

        /// <summary>
        /// Allocated is a string, not a bool.
        /// </summary>
        [DataMember]
        public string Allocated;


        /// <summary>
        /// ModelYear, MeterReading and ConfigurationSalesPrice are strings, so this class does no
        /// number parsing or rounding on them.
        /// </summary>
        [DataMember]
        public string ModelYear;

        [DataMember]
        public string RentalAvailabilityStatus;

        [DataMember]
        public string SalesAvailabilityStatus;

        [DataMember]
        public string MeterReading;

        [DataMember]
        public string ConfigurationSalesPrice;

    }
}
