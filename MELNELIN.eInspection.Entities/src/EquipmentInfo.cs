/*
 * Describes one piece of equipment: its identifiers (unit, serial, barcode, RFID tag and old unit
 * number), model, product category and manufacturer each with a description, status and fleet
 * data, meter reading, customer details, rental state, and owner and current office. Every member
 * is a string, including MeterReading and yes/no values such as RentReady and IsTradeInUnit, so
 * any numeric or boolean use needs parsing that copes with null or unexpected text.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class EquipmentInfo
    {
        /// <summary>
        /// UnitNo and SerialNo are separate identifiers; the class defines no equality, so two
        /// instances with the same UnitNo still compare as different objects.
        /// </summary>
        [DataMember]
        public string UnitNo { get; set; }

        [DataMember]
        public string SerialNo { get; set; }

        [DataMember]
        public string Model { get; set; }

        [DataMember]
        public string ModelDesc { get; set; }

        [DataMember]
        public string ProductCategory { get; set; }

        [DataMember]
        public string ProductCategoryDesc { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        [DataMember]
        public string ManufacturerDesc { get; set; }

        [DataMember]
        public string EquipmentType { get; set; }

        [DataMember]
        public string ResponseLinesID { get; set; }

        [DataMember]
        public string PhysicalStatus { get; set; }

        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// ParentUnit holds another unit's identifier as text; no reference to a parent
        /// EquipmentInfo object is kept.
        /// </summary>
        [DataMember]
        public string ParentUnit { get; set; }

        [DataMember]
        public string ConfigurationCode { get; set; }

        [DataMember]
        public string EquipmentDesc { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string FleetStatus { get; set; }

        [DataMember]
        public string MeterReading { get; set; }

        [DataMember]
        public string RFIDTagNumber { get; set; }

        /// <summary>
        /// Added CustomerInfo
        /// </summary>
        [DataMember]
        public string CustomerCode { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string CustomerAddress { get; set; }

        [DataMember]
        public string CustomerPhone { get; set; }

        /// <summary>
        /// RentReady for Extend
        /// </summary>
        [DataMember]
        public string RentReady { get; set; }

        /// <summary>
        /// RentalContractNo for Extend
        /// </summary>
        [DataMember]
        public string RentalContractNo { get; set; }

        /// <summary>
        /// To get Trade-In Unit from Extend
        /// </summary>
        [DataMember]
        public string IsTradeInUnit { get; set; }

        /// <summary>
        /// To get Old Unit No from Extend
        /// </summary>
        [DataMember]
        public string OldUnitNo { get; set; }

        /// <summary>
        /// Barcode Number for Extend
        /// </summary>
        [DataMember]
        public string BarcodeNo { get; set; }


        /// <summary>
        /// To get owner office and Current Office
        /// </summary>
        [DataMember]
        public string OwnerOffice { get; set; }
        /// <summary>
        /// OwnerOffice and CurrentOffice are independent strings, and nothing here requires them to
        /// match or to differ.
        /// </summary>
        [DataMember]
        public string CurrentOffice { get; set; }
    }
}
