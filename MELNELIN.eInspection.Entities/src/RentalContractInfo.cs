/*
 * Models rental contract data as five contracts. RentalContractInfo holds contract headers in
 * rentalorderheader (RentalSales) and equipment lines in rentalorderlines (RentalLines).
 * RentalInfo ties a unit to a customer and a contract position, and carries a RentalQuery question
 * and answer with a status and message. Every member is a [DataMember] public field, so
 * DataContractSerializer reads and writes the fields directly under their own names, and only
 * RentalQuery is also [Serializable].
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    /// <summary>
    /// Both lists are null until assigned, and no field in RentalLines names its contract, so these
    /// types do not link a line to its header.
    /// </summary>
    [DataContract]
    public class RentalContractInfo
    {
        [DataMember]
        public List<RentalSales> rentalorderheader;
        [DataMember]
        public List<RentalLines> rentalorderlines;
    }

    [DataContract]
    public class RentalInfo
    {
        [DataMember]
        public string UnitNumber;
        [DataMember]
        public string Customer;
        [DataMember]
        public string CustomerCode;
        [DataMember]
        public string RentalContractNo;
        [DataMember]
        public string RentalPositionNo;
        [DataMember]
        public RentalQuery RentalQuery;
        [DataMember]
        public bool IsStatusUpdated;
        [DataMember]
        public string QuestionAnswerStack;
        [DataMember]
        public string Message;
        [DataMember]
        public string RentalStatus;
    }

    [DataContract]
    public class RentalLines
    {
        [DataMember]
        public string Model;
        [DataMember]
        public string ModelDesc;
        [DataMember]
        public string Manufacturer;
        [DataMember]
        public string StockNo;
        [DataMember]
        public string SerialNo;
        [DataMember]
        public string LineStatus;
        /// <summary>
        /// EmitDefaultValue = false makes the serializer omit this member when it is null, so a
        /// reader must treat a missing element as no planned date; every other member is written
        /// even when null or zero.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? PlannedDeliveryDate;
        /// <summary>
        /// A double held on every line rather than once on RentalContractInfo; RentalSales has the
        /// same field.
        /// </summary>
        [DataMember]
        public double TotalRecords;

        [DataMember]
        public string PositionNo;
        [DataMember]
        public string SequenceNo;
        [DataMember]
        public string ItemType;
        [DataMember]
        public string ChargeCode;
        [DataMember]
        public string Description;


        [DataMember]
        public string ParentUnit;
        [DataMember]
        public string ProductCategory;
        [DataMember]
        public string ProductCategoryDesc;
        [DataMember]
        public string ManufacturerDesc;
        [DataMember]
        public string PhysicalStatus;
        [DataMember]
        public string ConfigurationCode;
        [DataMember]
        public string EquipmentDesc;
        [DataMember]
        public string FleetStatus;
        /// <summary>
        /// MeterReading, RentReady and IsTradeInUnit are strings here, so numbers and flags arrive
        /// as text.
        /// </summary>
        [DataMember]
        public string MeterReading;
        [DataMember]
        public string RFIDTagNumber;
        [DataMember]
        public string RentReady;
        [DataMember]
        public string Company;
        [DataMember]
        public string CustomerAddress;
        [DataMember]
        public string CustomerPhone;
        [DataMember]
        public string IsTradeInUnit;
        [DataMember]
        public string OldUnitNo;
    }

    [Serializable]
    [DataContract]
    public class RentalQuery
    {
        [DataMember]
        public string Question { get; set; }
        [DataMember]
        public string QuestionCode { get; set; }
        [DataMember]
        public string Answer { get; set; }
        [DataMember]
        public string InspectionNo { get; set; }
    }

    [DataContract]
    public class RentalSales
    {
        [DataMember]
        public string ContractNo;
        [DataMember]
        public string CustomerName;
        [DataMember]
        public string CustomerCode;
        /// <summary>
        /// Nullable and without EmitDefaultValue, so an unset date is still written, as a nil
        /// value.
        /// </summary>
        [DataMember]
        public DateTime? PlannedStartDate;
        [DataMember]
        public DateTime? PlannedEndDate;
        [DataMember]
        public string Status;
        [DataMember]
        public double TotalRecords;
    }
}
