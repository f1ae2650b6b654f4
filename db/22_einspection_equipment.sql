-- eInspection equipment (029 EquipmentSearchManager / EqpConfigurationManager through the eInspection members of
-- 012 Equipment.Data, Equipment.Inspection.cs): the ERP's equipment master (eInspection_Units of 21_templates.sql, with the
-- columns the search, configuration and rent-ready readers take), its job codes and rental availability, and the
-- procedures named by 025 ExtendDBProperties (Version 2): find by unit / serial number and their suggestions,
-- equipment and unit configuration, product categories, job codes, rent-ready get/save, rental details by unit,
-- and the equipment of a user's unsubmitted inspections (the response lines of 24_einspection_inspections.sql).
-- Reference rows: dozer U1050 with its ripper U1050-A1 (on rental contract RC1050 of customer C1050, also in
-- stubs/Erp/erp_data.json, whose equipment transaction names C1050 over the master's earlier customer C0990) and
-- the expired dozer U1051, company 100; the configuration rows of dealer 1001 these jobs read.
USE melnelin;

ALTER TABLE eInspection_Units
  ADD COLUMN IF NOT EXISTS MANUFACTURERDESC  VARCHAR(200),
  ADD COLUMN IF NOT EXISTS MODELDESC         VARCHAR(200),
  ADD COLUMN IF NOT EXISTS PRODUCTCATEGORY   VARCHAR(50),
  ADD COLUMN IF NOT EXISTS PHYSICALSTATUS    VARCHAR(50),
  ADD COLUMN IF NOT EXISTS STATUS            VARCHAR(50),
  ADD COLUMN IF NOT EXISTS PARENTUNIT        VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ISTRADEUNIT       VARCHAR(5),
  ADD COLUMN IF NOT EXISTS BARCODENO         VARCHAR(100),
  ADD COLUMN IF NOT EXISTS OWNEROFFICE       VARCHAR(50),
  ADD COLUMN IF NOT EXISTS CURRENTOFFICE     VARCHAR(50),
  ADD COLUMN IF NOT EXISTS CONFIGURATIONCODE VARCHAR(50),
  ADD COLUMN IF NOT EXISTS FLEETSTATUS       VARCHAR(50),
  ADD COLUMN IF NOT EXISTS RECEIVEDFROM      VARCHAR(200),
  ADD COLUMN IF NOT EXISTS LOCATION          VARCHAR(200),
  -- 0 none, 1 rent ready, 2 not rent ready, 3 NA, 4/5 an earlier true/false (029 GetRentReady)
  ADD COLUMN IF NOT EXISTS RentReady         INT NOT NULL DEFAULT 0;

-- Rental availability of a unit (contract lines in the ERP); status 70 marks the line that is out with the customer.
CREATE TABLE IF NOT EXISTS eInspection_RentalAvailability (
  CompanyName                     VARCHAR(20) NOT NULL,
  UnitNo                          VARCHAR(50) NOT NULL,
  Seq                             INT NOT NULL,
  ContractNo                      VARCHAR(50) NOT NULL,
  CustomerCode                    VARCHAR(50),
  Customer                        VARCHAR(200),
  RentalContractLineReturnStatus  VARCHAR(10),
  PRIMARY KEY (CompanyName, UnitNo, Seq)
);

CREATE TABLE IF NOT EXISTS eInspection_JobCodes (
  CompanyName        VARCHAR(20) NOT NULL,
  JobID              INT NOT NULL,
  JobCode            VARCHAR(50) NOT NULL DEFAULT '',
  JobCodeDescription VARCHAR(200) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, JobID)
);

INSERT IGNORE INTO eInspection_Units (UnitNo, CompanyName, CustomerCode, MANUFACTURERPREFIX, MANUFACTURER, MANUFACTURERDESC,
    MODELCODE, MODELDESC, MODELYEAR, SERIALNO, OLDUNITNO, CUSTOMERUNIT, CUSTOMERNAME, CUSTOMERADDRESS, CUSTOMERPHONE,
    EQUIPMENTTYPE, HOURMETER, PARTSREP, SERVICEREP, PRODUCTCATEGORY, PRODUCTCATEGORYDESC, RFIDNUMBER, STOCKSTATUS,
    UNITDESCRIPTION, PHYSICALSTATUS, STATUS, PARENTUNIT, ISTRADEUNIT, BARCODENO, OWNEROFFICE, CURRENTOFFICE,
    CONFIGURATIONCODE, FLEETSTATUS, RECEIVEDFROM, LOCATION, RentReady)
  VALUES
  ('U1050', '100', 'C0990', 'CAT', 'CAT', 'Caterpillar', 'D6K', 'Track-type tractor D6K', '2022', 'SN-D6K-50', 'OLD-1050',
   'PB-7', 'Prairie Builders', '5 Lake Street,,Springfield,,IL', '555-0150', 'Model', '1234.567', 'Paula Parts',
   'Sam Service', 'DOZ', 'Dozers', ' RF-1050 ', 'Rented', 'Dozer D6K', 'On Rent', 'Active', '', '1', 'BC-1050', 'EO1',
   'EO2', 'CFG-1050', 'Rental', 'Prairie Builders yard', 'Bay 4', 1),
  ('U1050-A1', '100', 'C0990', 'CAT', 'CAT', 'Caterpillar', 'MSR', 'Multi-shank ripper', '2022', 'SN-MSR-51', '',
   '', 'Prairie Builders', '5 Lake Street,,Springfield,,IL', '555-0150', 'Attachment', '', 'Paula Parts',
   'Sam Service', 'ATT', 'Attachments', 'RF-1051', 'Rented', 'Ripper for D6K', 'On Rent', 'Active', 'U1050', '2', 'BC-1051',
   'EO1', 'EO2', 'CFG-1050', 'Rental', '', '', 0),
  ('U1051', '100', '', 'CAT', 'CAT', 'Caterpillar', 'D6K', 'Track-type tractor D6K', '2012', 'SN-D6K-59', '',
   '', '', '', '', 'Model', '20400', '', '', 'DOZ', 'Dozers', '', 'Scrapped', 'Old dozer D6K', 'Expired', 'Inactive', '',
   '2', 'BC-1059', 'EO1', 'EO1', 'CFG-1051', 'Sales', '', '', 0);

INSERT IGNORE INTO eInspection_RentalAvailability (CompanyName, UnitNo, Seq, ContractNo, CustomerCode, Customer, RentalContractLineReturnStatus)
  VALUES ('100', 'U1050', 1, 'RC1049', 'C1049', 'Earlier Renter', '60'),
         ('100', 'U1050', 2, 'RC1050', 'C1050', 'Prairie Builders', '70');

INSERT IGNORE INTO eInspection_JobCodes (CompanyName, JobID, JobCode, JobCodeDescription) VALUES
  ('100', 1, 'J10', 'Pre-delivery inspection'),
  ('100', 2, '', 'Wash and clean'),
  ('100', 3, 'J30', ''),
  ('200', 1, 'J99', 'Other company job');

-- The configuration rows of dealer 1001 these jobs read (ShowExpiredUnit, ShowConfigurationLookup, RentalContract:
-- off, so finding a unit does not look up its rental contract). The table is
-- 23_einspection_config.sql's (usp_GetApplicationConfiguration_<Version> reads it); made here as that file makes
-- it when this file loads first.
CREATE TABLE IF NOT EXISTS eInspection_ApplicationConfigurations (
  DealerCode         VARCHAR(100) NOT NULL,
  ConfigurationKey   VARCHAR(200) NOT NULL,
  ConfigurationValue TEXT,
  CreatedBy          VARCHAR(100),
  CreatedDate        DATETIME,
  ModifiedBy         VARCHAR(100),
  ModifiedOn         DATETIME,
  PRIMARY KEY (DealerCode, ConfigurationKey)
);
INSERT IGNORE INTO eInspection_ApplicationConfigurations (DealerCode, ConfigurationKey, ConfigurationValue, CreatedBy, CreatedDate) VALUES
  ('1001', 'ShowExpiredUnit', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'ShowConfigurationLookup', 'true', 'setup', UTC_TIMESTAMP()),
  ('1001', 'RentalContract', 'false', 'setup', UTC_TIMESTAMP());

DELIMITER //

-- The columns the search and configuration readers take, for the units a procedure selects.
-- J11 find by unit number (029 GetEquipmentByUnitNumber): the unit of that number.
CREATE OR REPLACE PROCEDURE eInspection_usp_GetEquipmentByUnitNumber_2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT U.UnitNo AS UNITNO, U.SERIALNO, U.MANUFACTURER, U.MANUFACTURERDESC, U.MODELCODE, U.MODELDESC, U.PRODUCTCATEGORY,
         U.PRODUCTCATEGORYDESC, U.PHYSICALSTATUS, U.STATUS, U.PARENTUNIT, U.EQUIPMENTTYPE, U.ISTRADEUNIT, U.OLDUNITNO,
         U.BARCODENO, U.OWNEROFFICE, U.CURRENTOFFICE
    FROM eInspection_Units U
   WHERE U.UnitNo = UnitNo AND U.CompanyName = CompanyName;
END //

-- J11 find by serial number; with no serial number, the units a cycle count booked in the ERP holds.
CREATE OR REPLACE PROCEDURE eInspection_usp_GetEquipmentsBySerialNo_2(IN SerialNo VARCHAR(100), IN CycleCountNo VARCHAR(50),
  IN CompanyName VARCHAR(20))
BEGIN
  SELECT U.UnitNo AS UNITNO, U.SERIALNO, U.MANUFACTURER, U.MANUFACTURERDESC, U.MODELCODE, U.MODELDESC, U.PRODUCTCATEGORY,
         U.PRODUCTCATEGORYDESC, U.PHYSICALSTATUS, U.STATUS, U.PARENTUNIT, U.EQUIPMENTTYPE, U.ISTRADEUNIT, U.OLDUNITNO,
         U.BARCODENO, U.OWNEROFFICE, U.CURRENTOFFICE
    FROM eInspection_Units U
   WHERE U.CompanyName = CompanyName AND (IF(IFNULL(SerialNo, '') <> '', U.SERIALNO = SerialNo, U.UnitNo IN
         (SELECT C.UnitNo FROM eInspection_ErpCycleCounts C WHERE C.CompanyName = CompanyName AND C.CycleCountNo = CycleCountNo)))
   ORDER BY U.UnitNo;
END //

-- J11 suggestions: unit numbers / serial numbers starting with the typed text (the reader drops expired units).
CREATE OR REPLACE PROCEDURE eInspection_usp_SearchUnitNumber_2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT U.UnitNo AS UNITNO, U.PHYSICALSTATUS
    FROM eInspection_Units U
   WHERE U.CompanyName = CompanyName AND U.UnitNo LIKE CONCAT(UnitNo, '%')
   ORDER BY U.UnitNo;
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_SearchSerialNo_2(IN SerialNo VARCHAR(100), IN CompanyName VARCHAR(20))
BEGIN
  SELECT U.SERIALNO, U.PHYSICALSTATUS
    FROM eInspection_Units U
   WHERE U.CompanyName = CompanyName AND U.SERIALNO LIKE CONCAT(SerialNo, '%')
   ORDER BY U.SERIALNO;
END //

-- J12 the whole configuration of a unit (its base unit with every attachment and component); the customer is the
-- one the ERP transaction names when given, else the unit's own.
CREATE OR REPLACE PROCEDURE eInspection_usp_GetEquipmentConfiguration_2(IN UnitNo VARCHAR(50), IN CustomerCode VARCHAR(50),
  IN CompanyName VARCHAR(20))
BEGIN
  DECLARE base VARCHAR(50);
  SELECT COALESCE(NULLIF(U.PARENTUNIT, ''), U.UnitNo) INTO base
    FROM eInspection_Units U WHERE U.UnitNo = UnitNo AND U.CompanyName = CompanyName LIMIT 1;
  SELECT U.UnitNo AS UNITNO, U.SERIALNO, U.MANUFACTURER, U.MANUFACTURERDESC, U.MODELCODE, U.MODELDESC, U.PRODUCTCATEGORY,
         U.PRODUCTCATEGORYDESC, U.EQUIPMENTTYPE, U.PARENTUNIT, U.CONFIGURATIONCODE, U.UNITDESCRIPTION AS DESCRIPTION,
         U.PHYSICALSTATUS, U.STATUS, U.CompanyName AS COMPANY, U.FLEETSTATUS,
         IF(IFNULL(CustomerCode, '') <> '', CustomerCode, U.CustomerCode) AS CUSTOMERCODE, U.CUSTOMERNAME, U.ISTRADEUNIT,
         U.OLDUNITNO, U.CUSTOMERADDRESS, U.CUSTOMERPHONE
    FROM eInspection_Units U
   WHERE U.CompanyName = CompanyName AND (U.UnitNo = base OR U.PARENTUNIT = base)
   ORDER BY U.UnitNo;
END //

-- J12 the configuration lines of a unit (the unit and the units fitted to it).
CREATE OR REPLACE PROCEDURE eInspection_usp_GetUnitConfiguration_2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT U.UnitNo, U.SERIALNO AS SerialNo, U.UNITDESCRIPTION AS Description, U.RFIDNUMBER, U.PHYSICALSTATUS
    FROM eInspection_Units U
   WHERE U.CompanyName = CompanyName AND (U.UnitNo = UnitNo OR U.PARENTUNIT = UnitNo)
   ORDER BY U.UnitNo;
END //

-- J12 the product categories of a company's equipment.
CREATE OR REPLACE PROCEDURE eInspection_usp_GetProductCategory_2(IN CompanyName VARCHAR(20))
BEGIN
  SELECT DISTINCT U.PRODUCTCATEGORY, U.PRODUCTCATEGORYDESC
    FROM eInspection_Units U
   WHERE U.CompanyName = CompanyName AND IFNULL(U.PRODUCTCATEGORY, '') <> ''
   ORDER BY U.PRODUCTCATEGORY;
END //

-- J12 the service job codes of a company.
CREATE OR REPLACE PROCEDURE eInspection_usp_GetJobCodes_2(IN CompanyName VARCHAR(20))
BEGIN
  SELECT J.JobID, J.JobCode, J.JobCodeDescription FROM eInspection_JobCodes J WHERE J.CompanyName = CompanyName ORDER BY J.JobID;
END //

-- J12 the equipment of the user's unsubmitted (still active) inspections.
CREATE OR REPLACE PROCEDURE usp_GetUnsbmittedInspectionEquipments_2(IN UserName VARCHAR(200), IN CompanyName VARCHAR(20))
BEGIN
  SELECT R.ResponseLinesID, R.ModelCode AS Model, R.SerialNo, R.UnitNo
    FROM eInspection_ResponseLines R
   WHERE R.IsActive = 1 AND R.CreatedBy = UserName AND R.CompanyName = CompanyName
   ORDER BY R.ResponseLinesID;
END //

-- J13 rent-ready flag of a unit: read, and saved (rows the save affected).
CREATE OR REPLACE PROCEDURE eInspection_usp_GetRentReady_2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT U.RentReady FROM eInspection_Units U WHERE U.UnitNo = UnitNo AND U.CompanyName = CompanyName;
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_SaveRentReady_2(IN UnitNo VARCHAR(50), IN RentReady VARCHAR(5), IN CompanyName VARCHAR(20))
BEGIN
  UPDATE eInspection_Units U SET U.RentReady = CAST(RentReady AS SIGNED) WHERE U.UnitNo = UnitNo AND U.CompanyName = CompanyName;
END //

-- J13 rental availability of a unit (contract, customer, line return status), in line order.
CREATE OR REPLACE PROCEDURE eInspection_RentalAvailabilityByUnit_2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT R.ContractNo, R.CustomerCode, R.Customer, R.RentalContractLineReturnStatus
    FROM eInspection_RentalAvailability R
   WHERE R.UnitNo = UnitNo AND R.CompanyName = CompanyName
   ORDER BY R.Seq;
END //

-- The dealer of a user (036 ApplicationConfiguration.GetDealerCode); created here only when no earlier file made it.
CREATE PROCEDURE IF NOT EXISTS usp_GetDealerCodeByUserID_2(IN UserId VARCHAR(50))
BEGIN
  SELECT U.DealerCode FROM eInspection_Users U WHERE U.UserID = UserId;
END //

DELIMITER ;
