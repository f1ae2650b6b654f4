-- eInspection templates (031 Template.Data through 019 Template.GetTemplate): the form rows of a template
-- (one row per field, or per answer of a question field) read by usp_GetTemplate_<Version>, and the ERP unit
-- data read by eInspection_usp_GetEquipmentDetails_<Version> (the columns the Template field methods read).
-- Then the ERP data-source lookups of the template fields (040 eTemplateService, J15): equipment offices,
-- movement purposes and their ERP mapping, department descriptions, addresses, rental lines and offices, meters,
-- the unit's received-from and location (service centres and employees are 20_users.sql's). Reference rows:
-- the "Return" template of dealer 1001 whose header fields are filled from those lookups, and the ERP rows
-- of unit U1050 (22_einspection_equipment.sql), company 100.
USE melnelin;

CREATE TABLE IF NOT EXISTS eInspection_TemplateFields (
  ID                        INT NOT NULL,
  TemplateType              VARCHAR(100) NOT NULL,
  DealerCode                VARCHAR(100) NOT NULL,
  FormId                    INT NOT NULL,
  FormName                  VARCHAR(200),
  FormShortName             VARCHAR(100),
  FormFullName              VARCHAR(200),
  SectionId                 INT NOT NULL,
  SectionName               VARCHAR(50) NOT NULL,
  FieldName                 VARCHAR(200) NOT NULL,
  FieldType                 VARCHAR(50) NOT NULL,
  DataSource                VARCHAR(200),
  QuestionMasterID          INT NULL,
  QuestionText              VARCHAR(500),
  QuestionCategoryName      VARCHAR(200),
  AnswerMasterID            INT NULL,
  AnswerText                VARCHAR(500),
  AnswerType                VARCHAR(50),
  AnswerCategoryName        VARCHAR(200),
  AnswerCategoryMasterID    VARCHAR(50),
  ChildAnswerMasterID       INT NULL,
  ChildAnswerText           VARCHAR(500),
  IsAlwaysExpanded          TINYINT(1) NOT NULL DEFAULT 0,
  AllowComment              TINYINT(1) NOT NULL DEFAULT 0,
  AllowPhoto                TINYINT(1) NOT NULL DEFAULT 0,
  MandateCommentOn          VARCHAR(200),
  MandatePhotoOn            VARCHAR(200),
  MandateAnswerOn           VARCHAR(200),
  IsMandatory               TINYINT(1) NOT NULL DEFAULT 0,
  ReadOnly                  TINYINT(1) NOT NULL DEFAULT 0,
  IsPrint                   TINYINT(1) NOT NULL DEFAULT 1,
  ValidationType            VARCHAR(50),
  MapId                     VARCHAR(50),
  ResponseHandler           VARCHAR(100),
  ResponseLineColumnMapping VARCHAR(100),
  PRIMARY KEY (ID, TemplateType, DealerCode, AnswerMasterID)
);

CREATE TABLE IF NOT EXISTS eInspection_Units (
  UnitNo              VARCHAR(50) NOT NULL,
  CompanyName         VARCHAR(20) NOT NULL,
  CustomerCode        VARCHAR(50),
  MANUFACTURERPREFIX  VARCHAR(20),
  MANUFACTURER        VARCHAR(100),
  MODELCODE           VARCHAR(100),
  MODELYEAR           VARCHAR(10),
  SERIALNO            VARCHAR(100),
  OLDUNITNO           VARCHAR(50),
  CUSTOMERUNIT        VARCHAR(50),
  CUSTOMERNAME        VARCHAR(200),
  CUSTOMERADDRESS     VARCHAR(500),
  CUSTOMERPHONE       VARCHAR(50),
  EQUIPMENTTYPE       VARCHAR(50),
  HOURMETER           VARCHAR(20),
  PARTSREP            VARCHAR(100),
  SERVICEREP          VARCHAR(100),
  PRODUCTCATEGORYDESC VARCHAR(200),
  RFIDNUMBER          VARCHAR(100),
  STOCKSTATUS         VARCHAR(50),
  UNITDESCRIPTION     VARCHAR(500),
  PRIMARY KEY (UnitNo, CompanyName)
);

-- A delivery inspection of dealer 1001: a unit number filled from the unit (data source "unitno") and one
-- yes/no question.
INSERT IGNORE INTO eInspection_TemplateFields (ID, TemplateType, DealerCode, FormId, FormName, FormShortName, FormFullName,
    SectionId, SectionName, FieldName, FieldType, DataSource, QuestionMasterID, QuestionText, QuestionCategoryName,
    AnswerMasterID, AnswerText, AnswerType, AnswerCategoryName, AnswerCategoryMasterID, IsMandatory, MapId, ResponseHandler)
  VALUES
  (1, 'Delivery', '1001', 10, 'Delivery Inspection', 'DI', 'Delivery Inspection Form', 1, 'header', 'Unit No', 'textbox', 'unitno',
   NULL, NULL, NULL, 0, NULL, NULL, NULL, NULL, 1, '1', 'text'),
  (2, 'Delivery', '1001', 10, 'Delivery Inspection', 'DI', 'Delivery Inspection Form', 2, 'body', 'Question', 'question', NULL,
   100, 'Tyres in good order?', 'Wheels', 1, 'Yes', 'radiobutton', 'YesNo', '5', 1, '2', 'answer'),
  (2, 'Delivery', '1001', 10, 'Delivery Inspection', 'DI', 'Delivery Inspection Form', 2, 'body', 'Question', 'question', NULL,
   100, 'Tyres in good order?', 'Wheels', 2, 'No', 'radiobutton', 'YesNo', '5', 1, '2', 'answer');

INSERT IGNORE INTO eInspection_Units (UnitNo, CompanyName, MANUFACTURERPREFIX, MANUFACTURER, MODELCODE, MODELYEAR, SERIALNO, UNITDESCRIPTION)
  VALUES ('U100', '100', 'CAT', 'Caterpillar', 'DP25', '2020', 'SN-4711', 'Forklift 2.5 t');

-- A return inspection of dealer 1001: header fields filled from the field lookups.
INSERT IGNORE INTO eInspection_TemplateFields (ID, TemplateType, DealerCode, FormId, FormName, FormShortName, FormFullName,
    SectionId, SectionName, FieldName, FieldType, DataSource, AnswerMasterID, IsMandatory, ReadOnly, MapId, ResponseHandler)
  VALUES
  (11, 'Return', '1001', 20, 'Return Inspection', 'RI', 'Return Inspection Form', 1, 'header', 'Unit No', 'textbox', 'unitno', 0, 1, 1, '11', 'text'),
  (12, 'Return', '1001', 20, 'Return Inspection', 'RI', 'Return Inspection Form', 1, 'header', 'Model', 'textbox', 'model', 0, 0, 1, '12', 'text'),
  (13, 'Return', '1001', 20, 'Return Inspection', 'RI', 'Return Inspection Form', 1, 'header', 'Serial No', 'textbox', 'serialno', 0, 0, 1, '13', 'text'),
  (14, 'Return', '1001', 20, 'Return Inspection', 'RI', 'Return Inspection Form', 1, 'header', 'Customer', 'textbox', 'customername', 0, 0, 1, '14', 'text'),
  (15, 'Return', '1001', 20, 'Return Inspection', 'RI', 'Return Inspection Form', 1, 'header', 'Service Center', 'dropdown', 'servicecenter', 0, 1, 0, '15', 'option'),
  (16, 'Return', '1001', 20, 'Return Inspection', 'RI', 'Return Inspection Form', 1, 'header', 'Comments', 'textarea', NULL, 0, 0, 0, '16', 'text');

-- ERP data-source lookups ------------------------------------------------------------------------------------

CREATE TABLE IF NOT EXISTS eInspection_EquipmentOffices (
  CompanyName       VARCHAR(20) NOT NULL,
  ServiceCenterCode VARCHAR(50) NOT NULL,
  EQOfficeCode      VARCHAR(50) NOT NULL,
  EQOfficeDesc      VARCHAR(200) NOT NULL,
  PRIMARY KEY (CompanyName, ServiceCenterCode, EQOfficeCode)
);

-- The dealer's movement purposes, and which ERP transaction each stands for.
CREATE TABLE IF NOT EXISTS eInspection_MovementPurposes (
  DealerCode VARCHAR(100) NOT NULL,
  PurposeID  INT NOT NULL,
  Purpose    VARCHAR(200) NOT NULL,
  PRIMARY KEY (DealerCode, PurposeID)
);

CREATE TABLE IF NOT EXISTS eInspection_PurposeMappings (
  DealerCode    VARCHAR(100) NOT NULL,
  eXtendPurpose VARCHAR(100) NOT NULL,
  PurposeID     INT NOT NULL,
  PRIMARY KEY (DealerCode, eXtendPurpose)
);

CREATE TABLE IF NOT EXISTS eInspection_Addresses (
  CompanyName VARCHAR(20) NOT NULL,
  AddressCode VARCHAR(50) NOT NULL,
  AddressName VARCHAR(200),
  ApartmentNo VARCHAR(50),
  City        VARCHAR(100),
  State       VARCHAR(100),
  ZipCode     VARCHAR(20),
  Country     VARCHAR(100),
  PRIMARY KEY (CompanyName, AddressCode)
);

-- The rental contract lines of a unit, with the movement (from / to company and address, carrier) and office.
CREATE TABLE IF NOT EXISTS eInspection_RentalLines (
  CompanyName      VARCHAR(20) NOT NULL,
  RentalContractNo VARCHAR(50) NOT NULL,
  RentalPositionNo VARCHAR(20) NOT NULL,
  UnitNo           VARCHAR(50) NOT NULL,
  FromCompany      VARCHAR(200),
  ToCompany        VARCHAR(200),
  FromAddress      VARCHAR(50),
  ToAddress        VARCHAR(50),
  Carrier          VARCHAR(200),
  RentalOfficeCode VARCHAR(50),
  SeqNo            INT,
  SetNo            INT,
  PRIMARY KEY (CompanyName, RentalContractNo, RentalPositionNo)
);

CREATE TABLE IF NOT EXISTS eInspection_RentalOffices (
  CompanyName      VARCHAR(20) NOT NULL,
  RentalOfficeCode VARCHAR(50) NOT NULL,
  RentalOffice     VARCHAR(200) NOT NULL,
  AddressCode      VARCHAR(50),
  PRIMARY KEY (CompanyName, RentalOfficeCode)
);

-- The meters of a unit (meter number 1-4 and its type) and their readings.
CREATE TABLE IF NOT EXISTS eInspection_Meters (
  CompanyName VARCHAR(20) NOT NULL,
  UnitNo      VARCHAR(50) NOT NULL,
  MeterNo     INT NOT NULL,
  MeterTypeNo INT NOT NULL,
  MeterType   VARCHAR(50) NOT NULL,
  PRIMARY KEY (CompanyName, UnitNo, MeterNo)
);

CREATE TABLE IF NOT EXISTS eInspection_MeterReadings (
  CompanyName  VARCHAR(20) NOT NULL,
  UnitNo       VARCHAR(50) NOT NULL,
  MeterNo      INT NOT NULL,
  SequenceNo   INT NOT NULL,
  MeterReading DECIMAL(12,2) NOT NULL,
  PRIMARY KEY (CompanyName, UnitNo, MeterNo, SequenceNo)
);

INSERT IGNORE INTO eInspection_EquipmentOffices (CompanyName, ServiceCenterCode, EQOfficeCode, EQOfficeDesc) VALUES
  ('100', 'SC01', 'EO1', 'North Yard'), ('100', 'SC01', 'EO2', 'North Workshop'), ('100', 'SC02', 'EO3', 'South Yard');
INSERT IGNORE INTO eInspection_MovementPurposes (DealerCode, PurposeID, Purpose) VALUES
  ('1001', 1, 'Delivery to customer'), ('1001', 2, 'Return from customer'), ('1001', 3, 'Transfer between yards');
INSERT IGNORE INTO eInspection_PurposeMappings (DealerCode, eXtendPurpose, PurposeID) VALUES
  ('1001', 'Rental Delivery', 1), ('1001', 'Rental Return', 2);
INSERT IGNORE INTO eInspection_Addresses (CompanyName, AddressCode, AddressName, ApartmentNo, City, State, ZipCode, Country) VALUES
  ('100', 'ADDR-YARD', 'North Yard', 'Gate 2', 'Springfield', 'IL', '62701', 'US'),
  ('100', 'ADDR-SITE', 'Lakeside site', 'Lot 9', 'Decatur', 'IL', '62521', 'US'),
  ('100', 'ADDR-RO1', 'Rental Office North', 'Suite 1', 'Springfield', 'IL', '62702', 'US');
INSERT IGNORE INTO eInspection_RentalLines (CompanyName, RentalContractNo, RentalPositionNo, UnitNo, FromCompany, ToCompany,
    FromAddress, ToAddress, Carrier, RentalOfficeCode, SeqNo, SetNo) VALUES
  ('100', 'RC1050', '10', 'U1050', 'Prairie Builders', 'MELNELIN Rental North', 'ADDR-SITE', 'ADDR-YARD', 'Heavy Haul Ltd', 'RO2', 1, 1);
INSERT IGNORE INTO eInspection_RentalOffices (CompanyName, RentalOfficeCode, RentalOffice, AddressCode) VALUES
  ('100', 'RO1', 'Rental North', 'ADDR-RO1'), ('100', 'RO2', 'Rental South', 'ADDR-SITE');
INSERT IGNORE INTO eInspection_Meters (CompanyName, UnitNo, MeterNo, MeterTypeNo, MeterType) VALUES
  ('100', 'U1050', 1, 1, 'Hours'), ('100', 'U1050', 2, 3, 'Kilometres');
INSERT IGNORE INTO eInspection_MeterReadings (CompanyName, UnitNo, MeterNo, SequenceNo, MeterReading) VALUES
  ('100', 'U1050', 1, 1, 1200.00), ('100', 'U1050', 1, 2, 1234.50), ('100', 'U1050', 2, 1, 880.00);


DELIMITER //

CREATE OR REPLACE PROCEDURE usp_GetTemplate_2(
  IN TemplateType VARCHAR(100), IN DealerCode VARCHAR(100), IN ProductCategoryName VARCHAR(200),
  IN Manufacturer VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT T.* FROM eInspection_TemplateFields T
   WHERE T.TemplateType = TemplateType AND T.DealerCode = DealerCode
   ORDER BY T.SectionId, T.ID, T.AnswerMasterID;
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_GetEquipmentDetails_2(
  IN UnitNo VARCHAR(50), IN CustomerCode VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT U.* FROM eInspection_Units U WHERE U.UnitNo = UnitNo AND U.CompanyName = CompanyName;
END //

DELIMITER ;

DELIMITER //

-- The equipment offices under a service centre.
CREATE OR REPLACE PROCEDURE eInspection_usp_GetEquipmentOffices_2(IN UserId VARCHAR(50), IN ServiceCenter VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT O.EQOfficeCode, O.EQOfficeDesc FROM eInspection_EquipmentOffices O
   WHERE O.CompanyName = CompanyName AND O.ServiceCenterCode = ServiceCenter ORDER BY O.EQOfficeCode;
END //

CREATE OR REPLACE PROCEDURE usp_GetMovementPurpose_2(IN DealerCode VARCHAR(100), IN CompanyName VARCHAR(20))
BEGIN
  SELECT P.PurposeID, P.Purpose FROM eInspection_MovementPurposes P WHERE P.DealerCode = DealerCode ORDER BY P.PurposeID;
END //

CREATE OR REPLACE PROCEDURE usp_GetPurposeMapping_2(IN DealerCode VARCHAR(100), IN CompanyName VARCHAR(20))
BEGIN
  SELECT M.eXtendPurpose, M.PurposeID FROM eInspection_PurposeMappings M WHERE M.DealerCode = DealerCode;
END //

-- The department (service centre) name of an ERP employee (sent as UserId).
CREATE OR REPLACE PROCEDURE eInspection_usp_GetDepartmentDescription_2(IN UserId VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT COALESCE(S.ServiceCenter, E.ServiceCenterCode) AS DEPARTMENTDESCRIPTION
    FROM eInspection_Employees E
    LEFT JOIN eInspection_ServiceCenters S ON S.CompanyName = E.CompanyName AND S.ServiceCenterCode = E.ServiceCenterCode
   WHERE E.EmployeeNo = UserId AND E.CompanyName = CompanyName;
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_GetAddress_2(IN AddressCode VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT A.AddressName, A.ApartmentNo, A.City, A.State, A.ZipCode, A.Country
    FROM eInspection_Addresses A WHERE A.AddressCode = AddressCode AND A.CompanyName = CompanyName;
END //

-- The rental line of a unit on a contract (and position, when given).
CREATE OR REPLACE PROCEDURE eInspection_usp_GetRentalLineInfo_2(IN UnitNo VARCHAR(50), IN ActivityMasterID VARCHAR(20),
  IN RentalContractNo VARCHAR(50), IN RentalPositionNo VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT L.FromCompany, L.ToCompany, L.FromAddress, L.ToAddress, L.Carrier, L.RentalOfficeCode, L.SeqNo, L.SetNo,
         L.RentalContractNo, L.RentalPositionNo
    FROM eInspection_RentalLines L
   WHERE L.UnitNo = UnitNo AND L.RentalContractNo = RentalContractNo AND L.CompanyName = CompanyName
     AND (IFNULL(RentalPositionNo, '') = '' OR L.RentalPositionNo = RentalPositionNo)
   ORDER BY L.RentalPositionNo;
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_GetRentalOffices_2(IN CompanyName VARCHAR(20))
BEGIN
  SELECT O.RentalOfficeCode AS RentalofficeCode, O.RentalOffice,
         CONCAT_WS(', ', A.AddressName, A.City, A.State, A.ZipCode) AS Address
    FROM eInspection_RentalOffices O
    LEFT JOIN eInspection_Addresses A ON A.CompanyName = O.CompanyName AND A.AddressCode = O.AddressCode
   WHERE O.CompanyName = CompanyName ORDER BY O.RentalOfficeCode;
END //

-- The address of a rental (return) office.
CREATE OR REPLACE PROCEDURE eInspection_usp_GetRentalReturnOfficeAddress_2(IN ServiceCenterCode VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT A.AddressName, A.ApartmentNo, A.City, A.State, A.ZipCode, A.Country
    FROM eInspection_RentalOffices O
    JOIN eInspection_Addresses A ON A.CompanyName = O.CompanyName AND A.AddressCode = O.AddressCode
   WHERE O.RentalOfficeCode = ServiceCenterCode AND O.CompanyName = CompanyName;
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_GetEquipmentReceivedFrom_2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT U.RECEIVEDFROM FROM eInspection_Units U WHERE U.UnitNo = UnitNo AND U.CompanyName = CompanyName;
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_GetEquipmentLocation_2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT U.LOCATION FROM eInspection_Units U WHERE U.UnitNo = UnitNo AND U.CompanyName = CompanyName;
END //

-- The meters of a unit (first set: meter type numbers 1-4, 0 for none, and their names) and its readings (second).
CREATE OR REPLACE PROCEDURE eInspection_usp_GetMeterReading_2(IN CompanyName VARCHAR(20), IN UnitNo VARCHAR(50))
BEGIN
  SELECT MAX(IF(M.MeterNo = 1, M.MeterTypeNo, 0)) AS METER1, MAX(IF(M.MeterNo = 1, M.MeterType, '')) AS METERTYPE1,
         MAX(IF(M.MeterNo = 2, M.MeterTypeNo, 0)) AS METER2, MAX(IF(M.MeterNo = 2, M.MeterType, '')) AS METERTYPE2,
         MAX(IF(M.MeterNo = 3, M.MeterTypeNo, 0)) AS METER3, MAX(IF(M.MeterNo = 3, M.MeterType, '')) AS METERTYPE3,
         MAX(IF(M.MeterNo = 4, M.MeterTypeNo, 0)) AS METER4, MAX(IF(M.MeterNo = 4, M.MeterType, '')) AS METERTYPE4
    FROM eInspection_Meters M WHERE M.UnitNo = UnitNo AND M.CompanyName = CompanyName
  HAVING COUNT(*) > 0;
  SELECT R.MeterNo AS METERNO, R.MeterReading AS METERREADING, R.SequenceNo AS SEQUENCENO
    FROM eInspection_MeterReadings R WHERE R.UnitNo = UnitNo AND R.CompanyName = CompanyName
   ORDER BY R.MeterNo, R.SequenceNo;
END //

DELIMITER ;
