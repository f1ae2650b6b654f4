/*
 * Describes one equipment unit: identity, model and category, offices, several status fields,
 * meter reading, manufacturer, location and images. Latitude, Longitude and MeterReading are
 * strings, so they need parsing before any numeric use.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
    [DataContract]
    public class EquipmentInfo
    {
        [DataMember]
        public string EquipmentType;
     

        [DataMember]
        public string UnitNumber;

        [DataMember]
        public string UnitDescription;

        [DataMember]
        public string PrepRepair;

          [DataMember]
        public string ModelCode;

        [DataMember]
        public string ProductCategory;

        [DataMember]
        public string FleetStatus;

        [DataMember]
        public int ModelYear;

        [DataMember]
        public string SerialNo;

        [DataMember]
        public string RentalOffice;

        [DataMember]
        public string OwnerEquipmentOffice;

        /// <summary>
        /// A bool, false by default.
        /// </summary>
        [DataMember]
        public bool Allocated;

        /// <summary>
        /// Nested units use this same type, so a configuration entry can itself hold
        /// configurations; the list is null unless set.
        /// </summary>
        [DataMember]
        public List<EquipmentInfo> Configuration;

        /// <summary>
        /// Null until assigned, so check it before iterating.
        /// </summary>
        [DataMember]
        public List<string> ImageURL;

        [DataMember]
        public string Address;

        [DataMember]
        public string ProductCategoryCode;
        [DataMember]
        public string PhysicalStatus;
        [DataMember]
        public string OwnershipStatus;
        [DataMember]
        public string RentalAvailabilityStatus;
        [DataMember]
        public string SalesAvailabilityStatus;
        [DataMember]
        public string EquipmentStatus;
        [DataMember]
        public string MeterType;
        [DataMember]
        public string MeterReading;
        [DataMember]
        public string Manufacturer;
        [DataMember]
        public string Latitude;
        [DataMember]
        public string Longitude;
        [DataMember]
        public string EquipmentUsedStatus;
        [DataMember]
        public string RentalCategory;
        [DataMember]
        public bool IsImageFromIdm;

        [DataMember]
        public string AutoSuggLabel;
    }

}
