-- eInspection inspections / transactions (026 Inspection.Data through 018 InspectionManager, ServiceOrderManager,
-- PushNotificationManager; 040 eTransactionService): the submitted activities (response lines) and their audit
-- trail, report file names, workflow authorization reads, inspection history, service order numbers, rental
-- question/answer write-backs, cycle counts and inspections booked in the ERP, RFID transactions, device
-- tokens and push notifications sent; plus the ERP-side reads (service orders, employees, previous activity).
-- It reads 23_einspection_config.sql's form master (adding the report layout columns), workflow and
-- application configuration tables, and counts the pictures of an activity in 25_einspection_documents.sql's images.
USE melnelin;

-- ---------------------------------------------------------------------------------------------------
-- Tables
-- ---------------------------------------------------------------------------------------------------
CREATE TABLE IF NOT EXISTS eInspection_ResponseLines (
  ResponseLinesID                INT AUTO_INCREMENT PRIMARY KEY,
  CompanyName                    VARCHAR(20) NOT NULL,
  ServiceCenter                  VARCHAR(50),
  FormMasterID                   INT NOT NULL,
  ModelCode                      VARCHAR(100),
  CustomerCode                   VARCHAR(50),
  SerialNo                       VARCHAR(100),
  UnitNo                         VARCHAR(50),
  BaseUnitNo                     VARCHAR(50),
  Type                           VARCHAR(50),
  ResponseText                   LONGTEXT,
  IsActive                       TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy                      VARCHAR(200),
  CreatedDate                    DATETIME NULL,
  ModifiedBy                     VARCHAR(200),
  ModifiedOn                     DATETIME NULL,
  RentalContractNo               VARCHAR(50),
  RentalPositionNo               VARCHAR(50),
  OldUnitNo                      VARCHAR(50),
  TransactionChecksum            VARCHAR(200),
  WorkFlowID                     VARCHAR(50),
  ProductCategoryCode            VARCHAR(100),
  EquipmentFound                 TINYINT(1) NOT NULL DEFAULT 1,
  UserId                         INT NULL,
  IsActivitySubmissionRestricted TINYINT(1) NOT NULL DEFAULT 0,
  ReportName                     VARCHAR(2000),
  IDMSession                     VARCHAR(200),
  ServiceOrderNo                 VARCHAR(50),
  eXtendInspectionNo             VARCHAR(50),
  CompletedOn                    DATETIME NULL
);

CREATE TABLE IF NOT EXISTS eInspection_AuditTrail (
  AuditTrailID         INT AUTO_INCREMENT PRIMARY KEY,
  LocalAuditTrailID    VARCHAR(50),
  LocalResponseLinesID VARCHAR(50),
  ResponseLinesID      VARCHAR(50),
  Mode                 TINYINT(1),
  Event                TEXT,
  CreatedDate          DATETIME NULL,
  CreatedDateUTC       DATETIME NULL,
  ModifiedOn           DATETIME NULL,
  ModifiedOnUTC        DATETIME NULL,
  UserId               VARCHAR(50)
);

CREATE TABLE IF NOT EXISTS eInspection_RentalQuestionAnswers (
  ResponseLinesID     VARCHAR(50) PRIMARY KEY,
  InspectionNo        VARCHAR(50),
  ErrorMessage        TEXT,
  QuestionAnswerData  TEXT,
  IsStatusUpdated     TINYINT(1) NOT NULL DEFAULT 0,
  ModifiedOn          DATETIME NULL
);

CREATE TABLE IF NOT EXISTS eInspection_RFIDTransactions (
  RFIDTrnID            INT AUTO_INCREMENT PRIMARY KEY,
  UnitNo               VARCHAR(50),
  ModelCode            VARCHAR(100),
  ManufacturerCodeList VARCHAR(200),
  SerialNo             VARCHAR(100),
  ProductCategoryCode  VARCHAR(100),
  MeterReading         VARCHAR(50),
  RFIDTagNo            VARCHAR(100),
  CompanyName          VARCHAR(20),
  RFIDType             INT,
  Branch               VARCHAR(50),
  TransactionOn        VARCHAR(50),
  TransactionNo        VARCHAR(50),
  Sequence             VARCHAR(20),
  ResponseLinesID      INT NULL,
  Status               TINYINT(1) NOT NULL DEFAULT 0,
  CreatedOn            DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS eInspection_PushNotifications (
  PushNotificationID INT AUTO_INCREMENT PRIMARY KEY,
  TransactionID      INT,
  Message            TEXT,
  DeviceToken        VARCHAR(4096),
  UserId             VARCHAR(50),
  DeviceType         VARCHAR(50),
  SentOn             VARCHAR(50),
  IsSent             TINYINT(1),
  NotificationResult TEXT
);

-- Device tokens and RFID alert choices of the app's users (read for push notifications).
CREATE TABLE IF NOT EXISTS eInspection_UserDevices (
  UserID      INT NOT NULL,
  CompanyName VARCHAR(20) NOT NULL,
  EmployeeNo  VARCHAR(100),
  DeviceToken VARCHAR(4096),
  DeviceType  VARCHAR(50),
  CInAlert    TINYINT(1) NOT NULL DEFAULT 1,
  COutAlert   TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (UserID, CompanyName)
);

-- ERP side ("extend"): employees with their offices, service orders, previous activities of a unit,
-- inspections and cycle counts booked from the app.
CREATE TABLE IF NOT EXISTS eInspection_ErpEmployees (
  EmployeeNo      VARCHAR(100) NOT NULL,
  CompanyName     VARCHAR(20) NOT NULL,
  EmployeeName    VARCHAR(200),
  SERVICECENTER   VARCHAR(50),
  EQUIPMENTOFFICE VARCHAR(50),
  RENTALOFFICE    VARCHAR(50),
  PRIMARY KEY (EmployeeNo, CompanyName)
);

CREATE TABLE IF NOT EXISTS eInspection_ErpServiceOrders (
  ServiceOrderNo     VARCHAR(50) NOT NULL,
  CompanyName        VARCHAR(20) NOT NULL,
  UnitNo             VARCHAR(50),
  ServiceOrderStatus VARCHAR(50),
  CreatedOn          DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (ServiceOrderNo, CompanyName)
);

CREATE TABLE IF NOT EXISTS eInspection_ErpActivities (
  UnitNo       VARCHAR(50) NOT NULL,
  CompanyName  VARCHAR(20) NOT NULL,
  Sequence     INT NOT NULL,
  ActivityType VARCHAR(50),
  PRIMARY KEY (UnitNo, CompanyName, Sequence)
);

CREATE TABLE IF NOT EXISTS eInspection_ErpInspections (
  InspectionNo    INT AUTO_INCREMENT PRIMARY KEY,
  UnitNo          VARCHAR(50),
  InspectionType  INT,
  InspectedBy     VARCHAR(100),
  ResponseLinesID VARCHAR(50),
  MeterReading    VARCHAR(50),
  MeterSequence   INT,
  CompanyName     VARCHAR(20),
  CreatedOn       DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS eInspection_ErpCycleCounts (
  CycleCountID     INT AUTO_INCREMENT PRIMARY KEY,
  CycleCountNo     VARCHAR(50),
  UnitNo           VARCHAR(50),
  ErpOwnerOffice   VARCHAR(50),
  ErpCurrentOffice VARCHAR(50),
  AppCurrentOffice VARCHAR(50),
  UserId           VARCHAR(50),
  CompanyName      VARCHAR(20),
  CreatedOn        DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- The activities (23_einspection_config.sql's form master) get the ERP form number and report layout
-- (040 HTMLTemplates/<name>) the report step reads.
ALTER TABLE eInspection_FormMaster ADD COLUMN IF NOT EXISTS ExtendFormMasterID INT NULL;
ALTER TABLE eInspection_FormMaster ADD COLUMN IF NOT EXISTS HtmlTemplateName VARCHAR(500) NULL;
UPDATE eInspection_FormMaster SET ExtendFormMasterID = FormMasterID WHERE ExtendFormMasterID IS NULL;
UPDATE eInspection_FormMaster SET HtmlTemplateName = 'InspectionReport.html' WHERE HtmlTemplateName IS NULL;

-- The report step shows the unit's equipment office (21_templates.sql's unit data).
ALTER TABLE eInspection_Units ADD COLUMN IF NOT EXISTS EquipmentOfficeDesc VARCHAR(200) NULL;
-- Unit U1100 of company 100: the unit these jobs' reference rows and tests inspect, in stock with its hour meter;
-- U100 (21_templates.sql) in stock too (the search leaves out units without a physical status).
INSERT IGNORE INTO eInspection_Units (UnitNo, CompanyName, CustomerCode, MANUFACTURERPREFIX, MANUFACTURER, MODELCODE, MODELYEAR,
    SERIALNO, UNITDESCRIPTION, EquipmentOfficeDesc, EQUIPMENTTYPE, PHYSICALSTATUS)
  VALUES ('U1100', '100', 'C100', 'CAT', 'Caterpillar', 'DP25', '2021', 'SN-1100', 'Forklift 2.5 t', 'Houston Yard', 'Model', 'In Stock');
INSERT IGNORE INTO eInspection_Meters (CompanyName, UnitNo, MeterNo, MeterTypeNo, MeterType) VALUES ('100', 'U1100', 1, 1, 'Hours');
UPDATE eInspection_Units SET PHYSICALSTATUS = 'In Stock' WHERE UnitNo = 'U100' AND CompanyName = '100' AND PHYSICALSTATUS IS NULL;

-- ---------------------------------------------------------------------------------------------------
-- Reference rows: company 100 / dealer 1001 (as 20_users.sql and 21_templates.sql)
-- ---------------------------------------------------------------------------------------------------
-- Dealer 1001 (23_einspection_config.sql's configuration table): reports kept in the InspectionReport folder,
-- inspections booked in the ERP, service orders with their job codes for company 100, report mail recipients.
INSERT INTO eInspection_ApplicationConfigurations (DealerCode, ConfigurationKey, ConfigurationValue, CreatedBy, CreatedDate) VALUES
  ('1001', 'EnableSaveReportOnLocal', 'true', 'setup', UTC_TIMESTAMP()),
  ('1001', 'SubmitInspectionInExtend', 'true', 'setup', UTC_TIMESTAMP()),
  ('1001', 'GenerateServiceOrder', 'true', 'setup', UTC_TIMESTAMP()),
  ('1001', 'ChargeableJobCodeID_100', '1', 'setup', UTC_TIMESTAMP()),
  ('1001', 'NonChargeableJobCodeID_100', '3', 'setup', UTC_TIMESTAMP()),
  ('1001', 'InspectionReportTo', 'reports@localhost', 'setup', UTC_TIMESTAMP()),
  ('1001', 'ImageResizeOnReport', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'IsShowLinkedId', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'EnableRentalContractUpdation', 'false', 'setup', UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE ConfigurationValue = VALUES(ConfigurationValue);

INSERT IGNORE INTO eInspection_ErpEmployees (EmployeeNo, CompanyName, EmployeeName, SERVICECENTER, EQUIPMENTOFFICE, RENTALOFFICE) VALUES
  ('E100', '100', 'Admin Employee', 'SC1', 'EO1', 'RO1'),
  ('E200', '100', 'Yard Employee', 'SC1', 'EO1', 'RO1');

INSERT IGNORE INTO eInspection_UserDevices (UserID, CompanyName, EmployeeNo, DeviceToken, DeviceType, CInAlert, COutAlert) VALUES
  (1, '100', 'E200', 'device-token-e200-0001', 'android', 1, 1);

-- ERP activity types as 018 PushNotificationManager numbers them (1 check-in, 2 check-out, 3 inspection).
INSERT INTO eInspection_ErpActivities (UnitNo, CompanyName, Sequence, ActivityType) VALUES
  ('U1100', '100', 1, '1')
  ON DUPLICATE KEY UPDATE ActivityType = VALUES(ActivityType);

INSERT IGNORE INTO eInspection_ErpServiceOrders (ServiceOrderNo, CompanyName, UnitNo, ServiceOrderStatus, CreatedOn) VALUES
  ('SO-9001', '100', 'U1100', 'Open', '2026-01-05 08:00:00');
-- Cycle count CC-1100 in the ERP and the unit it holds (22_einspection_equipment.sql's serial search finds it by number).
INSERT IGNORE INTO eInspection_ErpCycleCounts (CycleCountID, CycleCountNo, UnitNo, ErpOwnerOffice, ErpCurrentOffice, CompanyName) VALUES
  (9001, 'CC-1100', 'U1100', 'EO1', 'EO1', '100');

-- Submitted (completed) check-ins with a report name, a service order and a rental line: 9001 of unit U100 (the mail
-- jobs' example) and 9003 of unit U1100 (these jobs' unit). Reference rows: put back as they are on every load.
REPLACE INTO eInspection_ResponseLines (ResponseLinesID, CompanyName, ServiceCenter, FormMasterID, ModelCode, CustomerCode,
    SerialNo, UnitNo, BaseUnitNo, Type, ResponseText, IsActive, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn,
    RentalContractNo, RentalPositionNo, TransactionChecksum, WorkFlowID, ProductCategoryCode, EquipmentFound, UserId,
    ReportName, ServiceOrderNo, CompletedOn)
  VALUES (9001, '100', 'SC1', 1, 'DP25', 'C100', 'SN-4711', 'U100', 'U100', 'Unit',
    '{"TemplateName":"Check In","SectionInfo":[{"SectionName":"header","SectionId":1,"FieldInfo":[{"FieldId":"1","FieldName":"Unit No","FieldType":"textbox","DataSource":"unitno","SelectedOption":["U100"]},{"FieldId":"3","FieldName":"Hour meter","FieldType":"textbox","DataSource":"hourmeter","SelectedOption":["1234"]}]}]}',
    0, 'admin', '2026-01-05 07:00:00', 'admin', '2026-01-05 07:30:00', 'RC-100', '1', 'chk-9001', '1', 'FORK', 1, 1,
    'SC1_Check In_SN-4711_U100_9001.pdf', 'SO-9001', '2026-01-05 07:30:00');
REPLACE INTO eInspection_ResponseLines (ResponseLinesID, CompanyName, ServiceCenter, FormMasterID, ModelCode, CustomerCode,
    SerialNo, UnitNo, BaseUnitNo, Type, ResponseText, IsActive, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn,
    RentalContractNo, RentalPositionNo, TransactionChecksum, WorkFlowID, ProductCategoryCode, EquipmentFound, UserId,
    ReportName, ServiceOrderNo, CompletedOn)
  VALUES (9003, '100', 'SC1', 1, 'DP25', 'C100', 'SN-1100', 'U1100', 'U1100', 'Unit',
    '{"TemplateName":"Check In","SectionInfo":[{"SectionName":"header","SectionId":1,"FieldInfo":[{"FieldId":"1","FieldName":"Unit No","FieldType":"textbox","DataSource":"unitno","SelectedOption":["U1100"]},{"FieldId":"3","FieldName":"Hour meter","FieldType":"textbox","DataSource":"hourmeter","SelectedOption":["1234"]}]}]}',
    0, 'admin', '2026-01-05 07:00:00', 'admin', '2026-01-05 07:30:00', 'RC-100', '1', 'chk-9003', '1', 'FORK', 1, 1,
    'SC1_Checkin_SN_1100_U1100_9003.pdf', 'SO-9001', '2026-01-05 07:30:00');

-- A submitted inspection (in) of unit U1100 with a service order and a meter read (hour meter 1 from 1200 to 1250), whose
-- reading the meter job books in the ERP.
REPLACE INTO eInspection_ResponseLines (ResponseLinesID, CompanyName, ServiceCenter, FormMasterID, ModelCode, CustomerCode,
    SerialNo, UnitNo, BaseUnitNo, Type, ResponseText, IsActive, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn,
    TransactionChecksum, WorkFlowID, ProductCategoryCode, EquipmentFound, UserId, ServiceOrderNo, CompletedOn)
  VALUES (9002, '100', 'SC1', 2, 'DP25', 'C100', 'SN-1100', 'U1100', 'U1100', 'Unit',
    '{"TemplateName":"Inspection In","SectionInfo":[{"SectionName":"header","SectionId":1,"FieldInfo":[{"FieldId":"1","FieldName":"Unit No","FieldType":"textbox","DataSource":"unitno","SelectedOption":["U1100"]},{"FieldId":"6","FieldName":"Meter","FieldType":"meterlist","DataSource":"meterreading","UDSelectedOption":"[{\\"MeterNo\\":1,\\"MeterType\\":\\"Hours\\",\\"SequenceNo\\":3,\\"PreviousReading\\":1200,\\"CurrentReading\\":1250,\\"IsMeterReplaced\\":false,\\"LastReading\\":0}]"}]}]}',
    0, 'admin', '2026-01-07 07:00:00', 'admin', '2026-01-07 07:30:00', 'chk-9002', '4', 'FORK', 1, 1, 'SO-9001', '2026-01-07 07:30:00');

-- ---------------------------------------------------------------------------------------------------
-- Procedures
-- ---------------------------------------------------------------------------------------------------
DELIMITER //

-- J16 submit: a new response line when ResponseLinesID is 0, else the line updated; returns its id.
CREATE OR REPLACE PROCEDURE usp_SaveInspection_2(
  IN ResponseLinesID INT, IN ServiceCenter VARCHAR(50), IN FormMasterID INT, IN ModelCode VARCHAR(100),
  IN CustomerCode VARCHAR(50), IN SerialNo VARCHAR(100), IN UnitNo VARCHAR(50), IN BaseUnitNo VARCHAR(50),
  IN Type VARCHAR(50), IN ResponseText LONGTEXT, IN IsActive TINYINT(1), IN CreatedBy VARCHAR(200),
  IN RentalContractNo VARCHAR(50), IN RentalPositionNo VARCHAR(50), IN OldUnitNo VARCHAR(50),
  IN TransactionChecksum VARCHAR(200), IN CreatedDate DATETIME, IN WorkFlowID VARCHAR(50),
  IN ProductCategoryCode VARCHAR(100), IN EquipmentFound TINYINT(1), IN UserId INT,
  IN IsActivitySubmissionRestricted TINYINT(1), IN ModifiedBy VARCHAR(200), IN ModifiedOn DATETIME,
  IN CustomerMasterID VARCHAR(20))
BEGIN
  DECLARE id INT DEFAULT ResponseLinesID;
  IF id IS NULL OR id = 0 OR NOT EXISTS (SELECT 1 FROM eInspection_ResponseLines R WHERE R.ResponseLinesID = id) THEN
    INSERT INTO eInspection_ResponseLines (CompanyName, ServiceCenter, FormMasterID, ModelCode, CustomerCode, SerialNo, UnitNo,
        BaseUnitNo, Type, ResponseText, IsActive, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn, RentalContractNo,
        RentalPositionNo, OldUnitNo, TransactionChecksum, WorkFlowID, ProductCategoryCode, EquipmentFound, UserId,
        IsActivitySubmissionRestricted)
      VALUES (CustomerMasterID, ServiceCenter, FormMasterID, ModelCode, CustomerCode, SerialNo, UnitNo,
        BaseUnitNo, Type, ResponseText, IsActive, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn, RentalContractNo,
        RentalPositionNo, OldUnitNo, TransactionChecksum, WorkFlowID, ProductCategoryCode, EquipmentFound, UserId,
        IsActivitySubmissionRestricted);
    SET id = LAST_INSERT_ID();
  ELSE
    UPDATE eInspection_ResponseLines R
       SET R.ServiceCenter = ServiceCenter, R.FormMasterID = FormMasterID, R.ModelCode = ModelCode,
           R.CustomerCode = CustomerCode, R.SerialNo = SerialNo, R.UnitNo = UnitNo, R.BaseUnitNo = BaseUnitNo,
           R.Type = Type, R.ResponseText = ResponseText, R.IsActive = IsActive, R.ModifiedBy = ModifiedBy,
           R.ModifiedOn = ModifiedOn, R.RentalContractNo = RentalContractNo, R.RentalPositionNo = RentalPositionNo,
           R.OldUnitNo = OldUnitNo, R.TransactionChecksum = TransactionChecksum, R.WorkFlowID = WorkFlowID,
           R.ProductCategoryCode = ProductCategoryCode, R.EquipmentFound = EquipmentFound,
           R.IsActivitySubmissionRestricted = IsActivitySubmissionRestricted
     WHERE R.ResponseLinesID = id;
  END IF;
  SELECT id AS ResponseLinesID;
END //

-- The report step closes the line (IsActive 0) and stamps it completed.
CREATE OR REPLACE PROCEDURE usp_SubmitInspection_2(
  IN ResponseLinesID INT, IN IsActive TINYINT(1), IN ModifiedBy VARCHAR(200), IN ModifiedOn DATETIME,
  IN CustomerMasterID VARCHAR(20))
BEGIN
  UPDATE eInspection_ResponseLines R
     SET R.IsActive = IsActive, R.ModifiedBy = ModifiedBy, R.ModifiedOn = ModifiedOn,
         R.CompletedOn = IF(IsActive = 0, ModifiedOn, R.CompletedOn)
   WHERE R.ResponseLinesID = ResponseLinesID;
  SELECT ResponseLinesID;
END //

CREATE OR REPLACE PROCEDURE usp_UpdateRFIDTransactionStatus_2(IN RFIDTransactionID INT, IN ResponseLinesID INT, IN Status TINYINT(1))
BEGIN
  UPDATE eInspection_RFIDTransactions T SET T.ResponseLinesID = ResponseLinesID, T.Status = Status
   WHERE T.RFIDTrnID = RFIDTransactionID;
END //

-- Pre-check: the latest line of this activity on the unit.
CREATE OR REPLACE PROCEDURE usp_GetLatestInspection_2(
  IN UnitNo VARCHAR(50), IN BaseUnitNo VARCHAR(50), IN ModelCode VARCHAR(100), IN Type VARCHAR(50),
  IN FormMasterID VARCHAR(20), IN UserId VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT R.ResponseLinesID, R.IsActive, R.ModifiedOn,
         (SELECT COUNT(*) FROM eInspection_Images I WHERE I.ResponseLinesID = R.ResponseLinesID AND I.FileType = 'image') AS TOTALIMAGE
    FROM eInspection_ResponseLines R
   WHERE R.UnitNo = UnitNo AND R.FormMasterID = FormMasterID AND R.CompanyName = CompanyName
   ORDER BY R.ResponseLinesID DESC LIMIT 1;
END //

-- Pre-check: the dealer's workflow steps in order, each with the unit's latest line on that step.
CREATE OR REPLACE PROCEDURE usp_GetWorkFlowAuthorization_2(
  IN UnitNo VARCHAR(50), IN BaseUnitNo VARCHAR(50), IN ModelCode VARCHAR(100), IN Type VARCHAR(50),
  IN FormMasterID VARCHAR(20), IN UserId VARCHAR(50), IN DealerCode VARCHAR(100), IN CompanyName VARCHAR(20))
BEGIN
  SELECT W.Sequence, W.WorkFlowMasterID AS WorkFlowID, W.FormMasterID AS WorkFlowFormMasterID, W.IsCompletionMandatory,
         R.ResponseLinesID, R.FormMasterID AS ResponseLineFormMasterID, R.IsActive, R.ModifiedOn,
         (SELECT COUNT(*) FROM eInspection_Images I WHERE I.ResponseLinesID = R.ResponseLinesID AND I.FileType = 'image') AS TOTALIMAGE
    FROM eInspection_WorkFlow W
    LEFT JOIN eInspection_ResponseLines R ON R.ResponseLinesID = (
         SELECT MAX(L.ResponseLinesID) FROM eInspection_ResponseLines L
          WHERE L.UnitNo = UnitNo AND L.FormMasterID = W.FormMasterID AND L.CompanyName = CompanyName)
   WHERE W.DealerCode = DealerCode
   ORDER BY W.Sequence;
END //

-- Latest lines of the unit (or its old unit number), newest first.
CREATE PROCEDURE IF NOT EXISTS usp_GetLatestActivities_Equipment_2(
  IN UnitNo VARCHAR(50), IN ModelCode VARCHAR(100), IN DealerCode VARCHAR(100), IN OldUnitNo VARCHAR(50),
  IN CompanyName VARCHAR(20))
BEGIN
  SELECT R.ResponseLinesID, R.UnitNo, R.FormMasterID, R.IsActive, R.ModifiedOn, R.TransactionChecksum,
         COALESCE(W.IsCompletionMandatory, 0) AS IsCompletionMandatory, R.ResponseText
    FROM eInspection_ResponseLines R
    LEFT JOIN eInspection_WorkFlow W ON W.FormMasterID = R.FormMasterID AND W.DealerCode = DealerCode
   WHERE (R.UnitNo = UnitNo OR (OldUnitNo <> '' AND R.UnitNo = OldUnitNo)) AND R.CompanyName = CompanyName
   ORDER BY R.ResponseLinesID DESC;
END //

-- J17 unsubmitted (still active) lines of the user.
CREATE OR REPLACE PROCEDURE usp_GetUnsubmittedActivities_2(IN UserId VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT R.ResponseLinesID, R.BaseUnitNo, R.UnitNo, R.SerialNo, R.ModelCode AS Model, R.CustomerCode AS Customer,
         R.CompanyName AS CustomerMasterID, R.EquipmentFound, F.FormFullName, R.FormMasterID,
         R.IsActivitySubmissionRestricted, R.ProductCategoryCode AS ProductCategory, R.RentalContractNo,
         R.RentalPositionNo, R.ResponseText, R.ServiceCenter, R.Type, R.WorkFlowID, R.CreatedDate AS CreatedOn,
         R.ModifiedOn
    FROM eInspection_ResponseLines R
    LEFT JOIN eInspection_FormMaster F ON F.FormMasterID = R.FormMasterID
   WHERE R.IsActive = 1 AND R.UserId = UserId AND R.CompanyName = CompanyName
   ORDER BY R.ResponseLinesID;
END //

CREATE OR REPLACE PROCEDURE usp_DeleteActivity_2(IN ResponseLinesID VARCHAR(50), IN TransactionChecksum VARCHAR(200))
BEGIN
  DELETE FROM eInspection_ResponseLines
   WHERE eInspection_ResponseLines.ResponseLinesID = ResponseLinesID AND eInspection_ResponseLines.IsActive = 1
     AND COALESCE(eInspection_ResponseLines.TransactionChecksum, '') = COALESCE(TransactionChecksum, '');
END //

-- SET NOCOUNT ON as in SQL Server (018 counts -1 as saved): the Enterprise Library stand-in answers -1 for it.
CREATE OR REPLACE PROCEDURE usp_SaveAuditTrail_2(
  IN LocalAuditTrailID VARCHAR(50), IN LocalResponseLinesID VARCHAR(50), IN ResponseLinesID VARCHAR(50),
  IN Mode TINYINT(1), IN Event TEXT, IN CreatedDate DATETIME, IN CreatedDateUTC DATETIME, IN ModifiedOn DATETIME,
  IN ModifiedOnUTC DATETIME, IN UserId VARCHAR(50))
COMMENT 'NOCOUNT'
BEGIN
  INSERT INTO eInspection_AuditTrail (LocalAuditTrailID, LocalResponseLinesID, ResponseLinesID, Mode, Event, CreatedDate,
      CreatedDateUTC, ModifiedOn, ModifiedOnUTC, UserId)
    VALUES (LocalAuditTrailID, LocalResponseLinesID, ResponseLinesID, Mode, Event, CreatedDate, CreatedDateUTC, ModifiedOn,
      ModifiedOnUTC, UserId);
END //

-- J18/J19 the filled form of a line (first set) and the report layouts of its form (second set).
CREATE OR REPLACE PROCEDURE usp_GetInspectionData_2(
  IN ResponseLinesID VARCHAR(50), IN ProductCategoryName VARCHAR(200), IN UserName VARCHAR(200),
  IN DealerCode VARCHAR(100), IN Manufacturer VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT R.ResponseLinesID, R.UnitNo, R.SerialNo, R.ModelCode AS Model, R.BaseUnitNo, R.CustomerCode, R.FormMasterID,
         COALESCE(F.ExtendFormMasterID, R.FormMasterID) AS ExtendFormMasterID, U.EmployeeNo, R.RentalContractNo,
         R.RentalPositionNo, R.ResponseText, R.ServiceOrderNo, R.ServiceCenter, R.IsActive, R.ReportName,
         R.ProductCategoryCode AS ProductCategory, R.CompanyName, R.CreatedBy, R.CreatedDate, R.ModifiedOn,
         R.TransactionChecksum, R.WorkFlowID, R.IDMSession,
         R.CompanyName AS CustomerMasterID, R.ModifiedBy, R.CustomerCode AS Customer, R.EquipmentFound, -- read by 010 SendReportMail / GetMailinformation, 007 BHLsearch
         R.IsActivitySubmissionRestricted -- read by 019 Template.GetTemplate on re-opening a saved activity
    FROM eInspection_ResponseLines R
    LEFT JOIN eInspection_FormMaster F ON F.FormMasterID = R.FormMasterID
    LEFT JOIN eInspection_Users U ON U.UserID = R.UserId
   WHERE R.ResponseLinesID = ResponseLinesID AND (IFNULL(CompanyName, '') = '' OR R.CompanyName = CompanyName); -- the upload callback sends no company
  SELECT F.HtmlTemplateName
    FROM eInspection_ResponseLines R JOIN eInspection_FormMaster F ON F.FormMasterID = R.FormMasterID
   WHERE R.ResponseLinesID = ResponseLinesID AND (IFNULL(CompanyName, '') = '' OR R.CompanyName = CompanyName);
END //

CREATE OR REPLACE PROCEDURE usp_SaveReportFilename_2(IN ResponseLinesID VARCHAR(50), IN FileName VARCHAR(2000), IN IDMSession VARCHAR(200))
BEGIN
  UPDATE eInspection_ResponseLines R SET R.ReportName = FileName, R.IDMSession = IDMSession
   WHERE R.ResponseLinesID = ResponseLinesID;
  SELECT ResponseLinesID;
END //

-- The inspection booked in the ERP; returns the ERP inspection number.
CREATE OR REPLACE PROCEDURE eInspection_usp_SubmitInspection_2(
  IN UnitNo VARCHAR(50), IN InspectionType INT, IN InspectedBy VARCHAR(100), IN ResponseLinesID VARCHAR(50),
  IN MeterReading VARCHAR(50), IN MeterSequence INT, IN CompanyName VARCHAR(20))
BEGIN
  INSERT INTO eInspection_ErpInspections (UnitNo, InspectionType, InspectedBy, ResponseLinesID, MeterReading, MeterSequence, CompanyName)
    VALUES (UnitNo, InspectionType, InspectedBy, ResponseLinesID, MeterReading, MeterSequence, CompanyName);
  SELECT LAST_INSERT_ID() AS InspectionNo;
END //

CREATE OR REPLACE PROCEDURE usp_SaveInspectionNo_2(IN ResponseLinesID VARCHAR(50), IN InspectionNo VARCHAR(50))
BEGIN
  UPDATE eInspection_ResponseLines R SET R.eXtendInspectionNo = InspectionNo WHERE R.ResponseLinesID = ResponseLinesID;
  SELECT ResponseLinesID;
END //

-- J20 history: the unit's (or base unit's) lines, newest first.
CREATE OR REPLACE PROCEDURE usp_GetInspectionHistory_2(IN BaseUnitNo VARCHAR(50), IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT R.ResponseLinesID, R.BaseUnitNo, R.UnitNo, R.SerialNo, R.ModelCode AS Model,
         F.FormFullName AS Activity, R.IsActive, R.RentalContractNo, R.RentalPositionNo,
         R.eXtendInspectionNo, R.ServiceCenter, R.CreatedDate AS StartedOn, COALESCE(R.CompletedOn, R.ModifiedOn) AS CompletedOn,
         R.CreatedBy AS `Activity By`, R.ReportName, U.UserName AS Username, R.CompanyName AS Company, R.UserId AS UserID,
         R.ServiceOrderNo, R.ProductCategoryCode AS ProductCategory
    FROM eInspection_ResponseLines R
    LEFT JOIN eInspection_FormMaster F ON F.FormMasterID = R.FormMasterID
    LEFT JOIN eInspection_Users U ON U.UserID = R.UserId
   WHERE R.CompanyName = CompanyName
     AND (R.UnitNo = UnitNo OR (COALESCE(BaseUnitNo, '') <> '' AND R.BaseUnitNo = BaseUnitNo))
   ORDER BY R.ResponseLinesID DESC;
END //

-- J21 service orders.
CREATE OR REPLACE PROCEDURE usp_SaveServiceOrderNo_2(IN ResponseLinesID VARCHAR(50), IN serviceorderno VARCHAR(50))
BEGIN
  UPDATE eInspection_ResponseLines R SET R.ServiceOrderNo = serviceorderno WHERE R.ResponseLinesID = ResponseLinesID;
  SELECT ResponseLinesID;
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_GetServiceOrderDetails_2(IN serviceorderno VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT S.ServiceOrderNo, S.ServiceOrderStatus, S.CreatedOn, S.UnitNo
    FROM eInspection_ErpServiceOrders S
   WHERE S.ServiceOrderNo = serviceorderno AND S.CompanyName = CompanyName;
END //

CREATE OR REPLACE PROCEDURE usp_CheckServiceOrderExists_2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT R.ServiceOrderNo, R.ResponseLinesID, COALESCE(R.CompletedOn, R.ModifiedOn) AS CompletedOn
    FROM eInspection_ResponseLines R
   WHERE R.UnitNo = UnitNo AND R.CompanyName = CompanyName AND COALESCE(R.ServiceOrderNo, '') <> ''
   ORDER BY R.ResponseLinesID DESC LIMIT 1;
END //

-- J22 rental question/answer write-back state.
CREATE OR REPLACE PROCEDURE usp_GetRentalQuestionAnswer_2(
  IN ResponseLinesID VARCHAR(50), IN RentalContractNo VARCHAR(50), IN RentalPositionNo VARCHAR(50))
BEGIN
  SELECT Q.QuestionAnswerData, Q.ErrorMessage, Q.IsStatusUpdated,
         F.FormFullName AS CurrentActivity,
         (SELECT PF.FormFullName FROM eInspection_ResponseLines P LEFT JOIN eInspection_FormMaster PF ON PF.FormMasterID = P.FormMasterID
           WHERE P.RentalContractNo = RentalContractNo AND P.RentalPositionNo = RentalPositionNo AND P.ResponseLinesID < R.ResponseLinesID
           ORDER BY P.ResponseLinesID DESC LIMIT 1) AS PreviousRentalActivity,
         (SELECT COALESCE(PQ.IsStatusUpdated, 0) FROM eInspection_ResponseLines P LEFT JOIN eInspection_RentalQuestionAnswers PQ ON PQ.ResponseLinesID = P.ResponseLinesID
           WHERE P.RentalContractNo = RentalContractNo AND P.RentalPositionNo = RentalPositionNo AND P.ResponseLinesID < R.ResponseLinesID
           ORDER BY P.ResponseLinesID DESC LIMIT 1) AS PreviousRentalActivityStatusUpdated
    FROM eInspection_ResponseLines R
    LEFT JOIN eInspection_FormMaster F ON F.FormMasterID = R.FormMasterID
    LEFT JOIN eInspection_RentalQuestionAnswers Q ON Q.ResponseLinesID = R.ResponseLinesID
   WHERE R.ResponseLinesID = ResponseLinesID;
END //

CREATE OR REPLACE PROCEDURE usp_SaveRentalQuestionAnswer_2(
  IN ResponseLinesID VARCHAR(50), IN InspectionNo VARCHAR(50), IN ErrorMessage TEXT, IN QuestionAnswerData TEXT,
  IN IsStatusUpdated TINYINT(1))
BEGIN
  INSERT INTO eInspection_RentalQuestionAnswers (ResponseLinesID, InspectionNo, ErrorMessage, QuestionAnswerData, IsStatusUpdated, ModifiedOn)
    VALUES (ResponseLinesID, InspectionNo, ErrorMessage, QuestionAnswerData, IsStatusUpdated, UTC_TIMESTAMP())
    ON DUPLICATE KEY UPDATE InspectionNo = VALUES(InspectionNo), ErrorMessage = VALUES(ErrorMessage),
      QuestionAnswerData = VALUES(QuestionAnswerData), IsStatusUpdated = VALUES(IsStatusUpdated), ModifiedOn = VALUES(ModifiedOn);
  SELECT 1;
END //

-- J23 cycle count booked in the ERP; answers the rows saved.
CREATE OR REPLACE PROCEDURE eInspection_usp_SaveCycleCountDeatils_2(
  IN UnitNo VARCHAR(50), IN ErpOwnerOffice VARCHAR(50), IN ErpCurrentOffice VARCHAR(50), IN AppCurrentOffice VARCHAR(50),
  IN UserId VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  INSERT INTO eInspection_ErpCycleCounts (UnitNo, ErpOwnerOffice, ErpCurrentOffice, AppCurrentOffice, UserId, CompanyName)
    VALUES (UnitNo, ErpOwnerOffice, ErpCurrentOffice, AppCurrentOffice, UserId, CompanyName);
  SELECT ROW_COUNT();  -- 018 SaveCycleCountData takes 1 as saved
END //

-- J24 RFID events and push notifications.
CREATE OR REPLACE PROCEDURE usp_SaveRFIDDetails_2(
  IN UnitNo VARCHAR(50), IN ModelCode VARCHAR(100), IN ManufacturerCodeList VARCHAR(200), IN SerialNo VARCHAR(100),
  IN ProductCategoryCode VARCHAR(100), IN MeterReading VARCHAR(50), IN RFIDTagNo VARCHAR(100), IN CompanyName VARCHAR(20),
  IN RFIDType INT, IN Branch VARCHAR(50), IN TransactionOn VARCHAR(50), IN TransactionNo VARCHAR(50), IN Sequence VARCHAR(20))
BEGIN
  INSERT INTO eInspection_RFIDTransactions (UnitNo, ModelCode, ManufacturerCodeList, SerialNo, ProductCategoryCode, MeterReading,
      RFIDTagNo, CompanyName, RFIDType, Branch, TransactionOn, TransactionNo, Sequence)
    VALUES (UnitNo, ModelCode, ManufacturerCodeList, SerialNo, ProductCategoryCode, MeterReading, RFIDTagNo, CompanyName,
      RFIDType, Branch, TransactionOn, TransactionNo, Sequence);
  SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_GetPreviousActivityInfo_2(IN UnitNo VARCHAR(50), IN Sequence VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT A.ActivityType FROM eInspection_ErpActivities A
   WHERE A.UnitNo = UnitNo AND A.CompanyName = CompanyName AND A.Sequence < CAST(Sequence AS SIGNED)
   ORDER BY A.Sequence DESC LIMIT 1;
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_GetEmployeeListByBranch_2(IN Branch VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT E.EmployeeNo FROM eInspection_ErpEmployees E
   WHERE E.CompanyName = CompanyName AND Branch IN (E.SERVICECENTER, E.EQUIPMENTOFFICE, E.RENTALOFFICE);
END //

CREATE OR REPLACE PROCEDURE usp_GetEmployeeDeviceInformation_2(IN CompanyName VARCHAR(20))
BEGIN
  SELECT D.UserID, D.EmployeeNo, D.DeviceToken, D.DeviceType, D.CInAlert, D.COutAlert
    FROM eInspection_UserDevices D WHERE D.CompanyName = CompanyName;
END //

CREATE OR REPLACE PROCEDURE usp_SavePushNotificationDetails_2(
  IN PushNotificationID INT, IN TransactionID INT, IN Message TEXT, IN DeviceToken VARCHAR(4096), IN UserId VARCHAR(50),
  IN DeviceType VARCHAR(50), IN SentOn VARCHAR(50), IN IsSent TINYINT(1), IN NotificationResult TEXT)
BEGIN
  -- A new notification (id 0) is recorded before sending; the send's outcome then updates it by its id.
  IF COALESCE(PushNotificationID, 0) = 0 THEN
    INSERT INTO eInspection_PushNotifications (TransactionID, Message, DeviceToken, UserId, DeviceType, SentOn, IsSent, NotificationResult)
      VALUES (TransactionID, Message, DeviceToken, UserId, DeviceType, SentOn, IsSent, NotificationResult);
    SELECT LAST_INSERT_ID();
  ELSE
    UPDATE eInspection_PushNotifications N SET N.SentOn = SentOn, N.IsSent = IsSent, N.NotificationResult = NotificationResult
     WHERE N.PushNotificationID = PushNotificationID;
    SELECT PushNotificationID;
  END IF;
END //

-- The range as the app sends it: mm/dd/yyyy (which SQL Server reads as a date) or ISO.
CREATE OR REPLACE PROCEDURE usp_GetRFIDNotifications_2(
  IN Branch VARCHAR(500), IN RFIDType INT, IN StartDate VARCHAR(50), IN EndDate VARCHAR(50))
BEGIN
  SELECT T.RFIDTrnID, T.UnitNo, T.SerialNo, T.TransactionOn, T.TransactionNo AS TransactionNO
    FROM eInspection_RFIDTransactions T
   WHERE FIND_IN_SET(T.Branch, Branch) > 0 AND T.RFIDType = RFIDType
     AND (COALESCE(StartDate, '') = '' OR DATE(T.CreatedOn) >= COALESCE(DATE(STR_TO_DATE(StartDate, '%m/%d/%Y')), DATE(StartDate)))
     AND (COALESCE(EndDate, '') = '' OR DATE(T.CreatedOn) <= COALESCE(DATE(STR_TO_DATE(EndDate, '%m/%d/%Y')), DATE(EndDate)))
   ORDER BY T.RFIDTrnID DESC;
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_GetEmployeeDetails_2(IN CompanyName VARCHAR(20), IN EmployeeNo VARCHAR(100))
BEGIN
  SELECT E.EmployeeNo, E.EmployeeName, E.SERVICECENTER, E.EQUIPMENTOFFICE, E.RENTALOFFICE
    FROM eInspection_ErpEmployees E WHERE E.CompanyName = CompanyName AND E.EmployeeNo = EmployeeNo;
END //

DELIMITER ;
