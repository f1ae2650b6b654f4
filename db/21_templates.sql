-- eInspection templates (031 Template.Data through 019 Template.GetTemplate): the form rows of a template
-- (one row per field, or per answer of a question field) read by usp_GetTemplate_<Version>, and the ERP unit
-- data read by eInspection_usp_GetEquipmentDetails_<Version> (the columns the Template field methods read).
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

-- A delivery inspection of dealer DEALER: a unit number filled from the unit (data source "unitno") and one
-- yes/no question.
INSERT IGNORE INTO eInspection_TemplateFields (ID, TemplateType, DealerCode, FormId, FormName, FormShortName, FormFullName,
    SectionId, SectionName, FieldName, FieldType, DataSource, QuestionMasterID, QuestionText, QuestionCategoryName,
    AnswerMasterID, AnswerText, AnswerType, AnswerCategoryName, AnswerCategoryMasterID, IsMandatory, MapId, ResponseHandler)
  VALUES
  (1, 'Delivery', 'DEALER', 10, 'Delivery Inspection', 'DI', 'Delivery Inspection Form', 1, 'header', 'Unit No', 'textbox', 'unitno',
   NULL, NULL, NULL, 0, NULL, NULL, NULL, NULL, 1, '1', 'text'),
  (2, 'Delivery', 'DEALER', 10, 'Delivery Inspection', 'DI', 'Delivery Inspection Form', 2, 'body', 'Question', 'question', NULL,
   100, 'Tyres in good order?', 'Wheels', 1, 'Yes', 'radiobutton', 'YesNo', '5', 1, '2', 'answer'),
  (2, 'Delivery', 'DEALER', 10, 'Delivery Inspection', 'DI', 'Delivery Inspection Form', 2, 'body', 'Question', 'question', NULL,
   100, 'Tyres in good order?', 'Wheels', 2, 'No', 'radiobutton', 'YesNo', '5', 1, '2', 'answer');

INSERT IGNORE INTO eInspection_Units (UnitNo, CompanyName, MANUFACTURERPREFIX, MANUFACTURER, MODELCODE, MODELYEAR, SERIALNO, UNITDESCRIPTION)
  VALUES ('U100', '100', 'CAT', 'Caterpillar', 'DP25', '2020', 'SN-4711', 'Forklift 2.5 t');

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
