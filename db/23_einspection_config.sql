-- eInspection configuration (030 Application.Data, 004 Authorization.Data, 011 Email.Data, 024 Picture.Data
-- signatures, 026 Inspection.Data signature structure): the dealer's application configuration (one
-- key/value row per ApplicationConfig property; the SMTP password stored as 044 Security.Encrypt makes
-- it, EncryptionKey "melnelin-tests"), logos, application information, country dialling codes, the
-- activities (form master), notification recipients and consumers, the activity workflow, the signature
-- master and structure, captured signatures and the mail templates, with the procedures that read and
-- write them (names as 025 ExtendDBProperties makes them with Version 2).
-- Dates the code sends as culture-formatted text arrive in VARCHAR parameters; the rows keep the
-- server's UTC time. Flags arrive as text ('True'/'False' or '1'/'0'); flags read back with
-- Convert.ToBoolean(x.ToString()) are returned as 'True'/'False'.
-- Dealer code '1001' is the administrator's (db/20_users.sql); dealer codes are numeric, as 026
-- Inspection.GetSignatureInfo converts them with Convert.ToInt32.
USE melnelin;

-- ---------------------------------------------------------------------------------------------------
-- Tables
-- ---------------------------------------------------------------------------------------------------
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

CREATE TABLE IF NOT EXISTS eInspection_ApplicationLogos (
  DealerCode        VARCHAR(100) NOT NULL,
  CompanyName       VARCHAR(100) NOT NULL,
  ServiceCenterCode VARCHAR(100) NOT NULL,
  LogoType          VARCHAR(50)  NOT NULL,
  LogoKey           VARCHAR(100) NOT NULL,
  LogoValue         LONGBLOB,
  CreatedBy         VARCHAR(100),
  CreatedDate       DATETIME,
  ModifiedBy        VARCHAR(100),
  ModifiedOn        DATETIME,
  PRIMARY KEY (DealerCode, CompanyName, ServiceCenterCode, LogoType, LogoKey)
);

CREATE TABLE IF NOT EXISTS eInspection_ApplicationInformation (
  DealerCode         VARCHAR(100) NOT NULL,
  CompanyName        VARCHAR(100) NOT NULL,
  CustomerMasterId   VARCHAR(100) NOT NULL,
  ApplicationVersion VARCHAR(50),
  Environment        VARCHAR(50),
  PRIMARY KEY (DealerCode, CompanyName)
);

CREATE TABLE IF NOT EXISTS eInspection_CountryDailingCodes (
  CountryName VARCHAR(100) NOT NULL PRIMARY KEY,
  DailingCode VARCHAR(10)  NOT NULL
);

CREATE TABLE IF NOT EXISTS eInspection_FormMaster (
  FormMasterID   INT NOT NULL PRIMARY KEY,
  FormID         VARCHAR(100) NOT NULL,
  FormFullName   VARCHAR(200) NOT NULL,
  AllowReperform TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS eInspection_NotificationInfo (
  DealerCode        VARCHAR(100) NOT NULL,
  CompanyName       VARCHAR(100) NOT NULL,
  ServiceCenterCode VARCHAR(100) NOT NULL,
  FormMasterID      VARCHAR(20)  NOT NULL,
  EmailAddressTo    VARCHAR(1000),
  EmailAddressCC    VARCHAR(1000),
  SMSNumber         VARCHAR(500),
  CountryCode       VARCHAR(10),
  CreatedBy         VARCHAR(100),
  CreatedDate       DATETIME,
  ModifiedBy        VARCHAR(100),
  ModifiedOn        DATETIME,
  PRIMARY KEY (DealerCode, CompanyName, ServiceCenterCode, FormMasterID)
);

CREATE TABLE IF NOT EXISTS eInspection_NotificationConsumers (
  DealerCode       VARCHAR(100) NOT NULL,
  FormMasterID     VARCHAR(20)  NOT NULL,
  AuthorizedPerson VARCHAR(50)  NOT NULL,
  AllowToGetEmail  TINYINT(1) NOT NULL DEFAULT 0,
  AllowToGetSMS    TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy        VARCHAR(100),
  CreatedDate      DATETIME,
  ModifiedBy       VARCHAR(100),
  ModifiedOn       DATETIME,
  PRIMARY KEY (DealerCode, FormMasterID, AuthorizedPerson)
);

CREATE TABLE IF NOT EXISTS eInspection_WorkFlow (
  WorkFlowMasterID      INT AUTO_INCREMENT PRIMARY KEY,
  DealerCode            VARCHAR(100) NOT NULL,
  FormMasterID          INT NOT NULL,
  Sequence              INT NOT NULL,
  IsCompletionMandatory TINYINT(1) NOT NULL DEFAULT 0,
  IDMSession            VARCHAR(50),
  CreatedDate           DATETIME,
  ModifiedBy            VARCHAR(100),
  ModifiedDate          DATETIME,
  UNIQUE KEY (DealerCode, FormMasterID)
);

CREATE TABLE IF NOT EXISTS eInspection_SignatureMaster (
  SignatureMasterID INT NOT NULL PRIMARY KEY,
  SignatureName     VARCHAR(100) NOT NULL,
  DisplayName       VARCHAR(200) NOT NULL
);

CREATE TABLE IF NOT EXISTS eInspection_SignatureStructure (
  DealerCode        VARCHAR(100) NOT NULL,
  SignatureMasterID INT NOT NULL,
  FormMasterID      INT NOT NULL,
  IsMandatory       TINYINT(1) NOT NULL DEFAULT 0,
  IsActive          TINYINT(1) NOT NULL DEFAULT 1,
  DisplayType       VARCHAR(50),
  CreatedBy         VARCHAR(100),
  CreatedDate       DATETIME,
  ModifiedBy        VARCHAR(100),
  ModifiedOn        DATETIME,
  PRIMARY KEY (DealerCode, SignatureMasterID, FormMasterID)
);

CREATE TABLE IF NOT EXISTS eInspection_Signatures (
  SignatureID     INT AUTO_INCREMENT PRIMARY KEY,
  ResponseLinesID INT NOT NULL,
  SignatureURL    VARCHAR(1000) NOT NULL,
  SignerName      VARCHAR(200),
  SignatureType   VARCHAR(50),
  CompanyName     VARCHAR(100),
  CreatedBy       VARCHAR(100),
  CreatedDate     DATETIME,
  KEY (ResponseLinesID)
);

CREATE TABLE IF NOT EXISTS eInspection_EmailTemplates (
  TemplateCode VARCHAR(100) NOT NULL,
  DealerCode   VARCHAR(100) NOT NULL,
  BodyType     VARCHAR(20)  NOT NULL,
  Subject      VARCHAR(500),
  Body         TEXT,
  PRIMARY KEY (TemplateCode, DealerCode, BodyType)
);

-- ---------------------------------------------------------------------------------------------------
-- Reference rows
-- ---------------------------------------------------------------------------------------------------
-- The activities; ApplicationConfig.Activity maps CHECKIN/CHECKOUT/INSPECTIONIN/INSPECTIONOUT to them.
INSERT IGNORE INTO eInspection_FormMaster (FormMasterID, FormID, FormFullName, AllowReperform) VALUES
  (1, 'CHECKIN', 'Checkin Activity', 0),
  (2, 'INSPECTIONIN', 'InspectionIn Activity', 1),
  (3, 'INSPECTIONOUT', 'InspectionOut Activity', 1),
  (4, 'CHECKOUT', 'Checkout Activity', 0);

INSERT IGNORE INTO eInspection_CountryDailingCodes (CountryName, DailingCode) VALUES
  ('Canada', '1'), ('Germany', '49'), ('India', '91'), ('Netherlands', '31'),
  ('United Kingdom', '44'), ('United States', '1');

-- Dealer '0': the settings read before sign-in (the admin login page asks with dealer code "0").
-- Dealer '1001': the administrator's dealer; mail through the SMTP stand-in on 127.0.0.1
-- (port from Web.config system.net/mailSettings), SMTP password "Smtp-Pass-1" encrypted.
INSERT IGNORE INTO eInspection_ApplicationConfigurations (DealerCode, ConfigurationKey, ConfigurationValue, CreatedBy, CreatedDate) VALUES
  ('0', 'ADAuthentication', 'false', 'setup', UTC_TIMESTAMP()),
  ('0', 'IsPrincipalName', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'CompanyList', '100,200', 'setup', UTC_TIMESTAMP()),
  ('1001', 'DealerName', 'Melnelin Equipment', 'setup', UTC_TIMESTAMP()),
  ('1001', 'SMTPServer', '127.0.0.1', 'setup', UTC_TIMESTAMP()),
  ('1001', 'SMTPPort', '2525', 'setup', UTC_TIMESTAMP()),
  ('1001', 'SMTPSSLEnabled', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'SMTPUsername', 'einspection', 'setup', UTC_TIMESTAMP()),
  ('1001', 'SMTPPassword', 'Z9gq9hwEQlTUCXPi3I3nt0QFSRsBHjvVnF1CtG0vRrM=', 'setup', UTC_TIMESTAMP()),
  ('1001', 'FromEmailAddress', 'einspection@localhost', 'setup', UTC_TIMESTAMP()),
  ('1001', 'AdminEmail', 'admin@localhost', 'setup', UTC_TIMESTAMP()),
  ('1001', 'CHECKIN', '1', 'setup', UTC_TIMESTAMP()),
  ('1001', 'INSPECTIONIN', '2', 'setup', UTC_TIMESTAMP()),
  ('1001', 'INSPECTIONOUT', '3', 'setup', UTC_TIMESTAMP()),
  ('1001', 'CHECKOUT', '4', 'setup', UTC_TIMESTAMP()),
  ('1001', 'ReportSendingOption', 'link', 'setup', UTC_TIMESTAMP()),
  ('1001', 'IsIDMEnabled', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'IsSMSSend', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'IsVideoEnabled', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'EnableIDMUploadByJob', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'IsReportSend', 'true', 'setup', UTC_TIMESTAMP()),
  ('1001', 'ADAuthentication', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'IsPrincipalName', 'false', 'setup', UTC_TIMESTAMP());

INSERT IGNORE INTO eInspection_ApplicationInformation (DealerCode, CompanyName, CustomerMasterId, ApplicationVersion, Environment) VALUES
  ('1001', '100', '1001', '2.0.0', 'Local');

-- Who is told of each activity (company '0' and service centre '0': the dealer-wide default).
INSERT IGNORE INTO eInspection_NotificationInfo (DealerCode, CompanyName, ServiceCenterCode, FormMasterID, EmailAddressTo, EmailAddressCC, SMSNumber, CountryCode, CreatedBy, CreatedDate) VALUES
  ('1001', '0', '0', '1', 'checkin-desk@localhost', 'service-manager@localhost', '', '+1', 'setup', UTC_TIMESTAMP()),
  ('1001', '0', '0', '2', 'inspection-desk@localhost', 'service-manager@localhost', '', '+1', 'setup', UTC_TIMESTAMP()),
  ('1001', '0', '0', '3', 'inspection-desk@localhost', 'service-manager@localhost', '', '+1', 'setup', UTC_TIMESTAMP()),
  ('1001', '0', '0', '4', 'checkout-desk@localhost', 'service-manager@localhost', '', '+1', 'setup', UTC_TIMESTAMP());

INSERT IGNORE INTO eInspection_NotificationConsumers (DealerCode, FormMasterID, AuthorizedPerson, AllowToGetEmail, AllowToGetSMS, CreatedBy, CreatedDate) VALUES
  ('1001', '2', 'Customer', 0, 0, 'setup', UTC_TIMESTAMP()),
  ('1001', '2', 'User', 1, 0, 'setup', UTC_TIMESTAMP());

INSERT IGNORE INTO eInspection_WorkFlow (DealerCode, FormMasterID, Sequence, IsCompletionMandatory, IDMSession, CreatedDate, ModifiedBy, ModifiedDate) VALUES
  ('1001', 1, 1, 1, 'false', UTC_TIMESTAMP(), 'setup', UTC_TIMESTAMP()),
  ('1001', 2, 2, 0, 'false', UTC_TIMESTAMP(), 'setup', UTC_TIMESTAMP()),
  ('1001', 3, 3, 0, 'false', UTC_TIMESTAMP(), 'setup', UTC_TIMESTAMP()),
  ('1001', 4, 4, 1, 'false', UTC_TIMESTAMP(), 'setup', UTC_TIMESTAMP());

INSERT IGNORE INTO eInspection_SignatureMaster (SignatureMasterID, SignatureName, DisplayName) VALUES
  (1, 'Customer', 'Customer Signature'),
  (2, 'Technician', 'Technician Signature'),
  (3, 'Driver', 'Driver Signature');

-- Signature structure of dealer 1001, the administrator's.
INSERT IGNORE INTO eInspection_SignatureStructure (DealerCode, SignatureMasterID, FormMasterID, IsMandatory, IsActive, DisplayType, CreatedBy, CreatedDate) VALUES
  ('1001', 1, 2, 1, 1, 'Signature', 'setup', UTC_TIMESTAMP()),
  ('1001', 2, 2, 0, 1, 'Signature', 'setup', UTC_TIMESTAMP()),
  ('1001', 3, 1, 1, 1, 'Signature', 'setup', UTC_TIMESTAMP());

-- Mail templates (dealer '0' = every dealer). Placeholders <%…%> are filled by 010 EmailManager.
INSERT IGNORE INTO eInspection_EmailTemplates (TemplateCode, DealerCode, BodyType, Subject, Body) VALUES
  ('Inspection_Report', '0', 'HTML', 'Inspection report <%ServiceCenter%><%UnitNo%> <%Model%> <%Purpose%>',
   '<p>The inspection of unit <%UnitNo%> (serial <%SerialNo%>, model <%Model%>) by <%ModifiedBy%> is complete.</p><p><%ServiceOrderNumber%></p><p>Report: <%ReportLink%></p><%videolinks%>'),
  ('Receiving_Report', '0', 'HTML', 'Receiving report <%ServiceCenter%><%UnitNo%> <%Model%> <%Purpose%>',
   '<p>Unit <%UnitNo%> (serial <%SerialNo%>, model <%Model%>) was checked in by <%ModifiedBy%>.</p><p>Report: <%ReportLink%></p><%videolinks%>'),
  ('Shipping_Report', '0', 'HTML', 'Shipping report <%ServiceCenter%><%UnitNo%> <%Model%> <%Purpose%>',
   '<p>Unit <%UnitNo%> (serial <%SerialNo%>, model <%Model%>) was checked out by <%ModifiedBy%>.</p><p>Report: <%ReportLink%></p><%videolinks%>'),
  ('Inspection_Report', '0', 'TEXT', 'Inspection report <%UnitNo%>', 'Unit <%UnitNo%> (serial <%SerialNo%>, model <%Model%>) inspected by <%ModifiedBy%>.'),
  ('Receiving_Report', '0', 'TEXT', 'Receiving report <%UnitNo%>', 'Unit <%UnitNo%> (serial <%SerialNo%>, model <%Model%>) checked in by <%ModifiedBy%>.'),
  ('Shipping_Report', '0', 'TEXT', 'Shipping report <%UnitNo%>', 'Unit <%UnitNo%> (serial <%SerialNo%>, model <%Model%>) checked out by <%ModifiedBy%>.'),
  ('Inspection_Report', '0', 'SMS', 'Inspection report', 'Unit <%UnitNo%> has been inspected. Report: <%ReportLink%>'),
  ('Receiving_Report', '0', 'SMS', 'Receiving report', 'Unit <%UnitNo%> has been checked in. Report: <%ReportLink%>'),
  ('Shipping_Report', '0', 'SMS', 'Shipping report', 'Unit <%UnitNo%> has been checked out. Report: <%ReportLink%>'),
  -- Failure mail to the eInspectionEmailGroup setting (018): service order, rental contract write-back, IDM picture
  -- upload (whose two columns 018 reads as the text and the HTML body).
  ('SO_Error', '0', 'HTML', 'Service order not created: company <%Company%>, unit <%UnitNo%>, activity <%ActivityID%>',
   '<p>The service order of activity <%ActivityID%> (unit <%UnitNo%>, company <%Company%>, user <%UserName%>) was not created in the ERP.</p><p><%ErrorMsg%></p>'),
  ('RentalContract_Error', '0', 'HTML', 'Rental contract not updated: company <%Company%>, unit <%UnitNo%>, activity <%ActivityID%>',
   '<p>Rental contract <%RentalContractNo%> of activity <%ActivityID%> (unit <%UnitNo%>, company <%Company%>) was not updated in the ERP.</p><p><%ErrorMsg%></p>'),
  ('RentalReturnOffice_Error', '0', 'HTML', 'Rental return office not updated: company <%Company%>, unit <%UnitNo%>, activity <%ActivityID%>',
   '<p>The return office of rental contract <%RentalContractNo%> (activity <%ActivityID%>, unit <%UnitNo%>, company <%Company%>) was not updated in the ERP.</p><p><%ErrorMsg%></p>'),
  ('IDM_Image_Upload_Error', '0', 'HTML', 'IDM upload ({%uploadMethod%}) of activity {%responselinesid%} failed: {%errormessage%}\n{%stacktrace%}',
   '<p>IDM upload ({%uploadMethod%}) of activity {%responselinesid%} failed: {%errormessage%}</p><pre>{%stacktrace%}</pre>');

DELIMITER //

-- ---------------------------------------------------------------------------------------------------
-- Application configuration (030 ApplicationConfiguration)
-- ---------------------------------------------------------------------------------------------------
CREATE OR REPLACE PROCEDURE usp_GetApplicationConfiguration_2(IN DealerCode VARCHAR(100))
BEGIN
  SELECT C.ConfigurationKey, C.ConfigurationValue
    FROM eInspection_ApplicationConfigurations C
   WHERE C.DealerCode = DealerCode
   ORDER BY C.ConfigurationKey;
END //

-- One row per property: insert, or replace the value of the dealer's key.
CREATE OR REPLACE PROCEDURE usp_SaveApplicationConfigurations_2(
  IN strConfigurationKey VARCHAR(200), IN strConfigurationValue TEXT, IN ModifiedBy VARCHAR(100),
  IN CreatedBy VARCHAR(100), IN CreatedDate VARCHAR(50), IN ModifiedOn VARCHAR(50), IN DealerCode VARCHAR(100))
BEGIN
  INSERT INTO eInspection_ApplicationConfigurations (DealerCode, ConfigurationKey, ConfigurationValue, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn)
  VALUES (DealerCode, strConfigurationKey, strConfigurationValue, CreatedBy, UTC_TIMESTAMP(), ModifiedBy, UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE ConfigurationValue = VALUES(ConfigurationValue), ModifiedBy = VALUES(ModifiedBy), ModifiedOn = UTC_TIMESTAMP();
END //

CREATE OR REPLACE PROCEDURE usp_SaveApplicationLogos_2(
  IN strLogoKey VARCHAR(100), IN strLogoValue LONGBLOB, IN ModifiedBy VARCHAR(100), IN CreatedBy VARCHAR(100),
  IN CreatedDate VARCHAR(50), IN ModifiedOn VARCHAR(50), IN DealerCode VARCHAR(100), IN CompanyName VARCHAR(100),
  IN LogoType VARCHAR(50), IN ServiceCenterCode VARCHAR(100))
BEGIN
  INSERT INTO eInspection_ApplicationLogos (DealerCode, CompanyName, ServiceCenterCode, LogoType, LogoKey, LogoValue, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn)
  VALUES (DealerCode, IFNULL(CompanyName, ''), IFNULL(ServiceCenterCode, ''), IFNULL(LogoType, ''), strLogoKey, strLogoValue, CreatedBy, UTC_TIMESTAMP(), ModifiedBy, UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE LogoValue = VALUES(LogoValue), ModifiedBy = VALUES(ModifiedBy), ModifiedOn = UTC_TIMESTAMP();
END //

CREATE OR REPLACE PROCEDURE usp_GetApplicationLogo_2(
  IN DealerCode VARCHAR(100), IN CompanyName VARCHAR(100), IN LogoType VARCHAR(50), IN ServiceCenterCode VARCHAR(100))
BEGIN
  SELECT L.LogoKey, L.LogoValue
    FROM eInspection_ApplicationLogos L
   WHERE L.DealerCode = DealerCode AND L.CompanyName = IFNULL(CompanyName, '')
     AND L.ServiceCenterCode = IFNULL(ServiceCenterCode, '') AND L.LogoType = IFNULL(LogoType, '');
END //

-- First result: the dealer's installation; second: ADAuthentication then IsPrincipalName (read by row
-- position), the dealer's own value or else the sign-in default of dealer '0'.
CREATE OR REPLACE PROCEDURE usp_GetApplicationInformation_2(IN DealerCode VARCHAR(100), IN CompanyName VARCHAR(100))
BEGIN
  SELECT I.CustomerMasterId, I.ApplicationVersion, I.Environment
    FROM eInspection_ApplicationInformation I
   WHERE (I.DealerCode = DealerCode OR IFNULL(DealerCode, '') = '')
     AND (I.CompanyName = CompanyName OR IFNULL(CompanyName, '') = '')
   LIMIT 1;
  SELECT K.ConfigurationKey,
         COALESCE((SELECT C.ConfigurationValue FROM eInspection_ApplicationConfigurations C
                    WHERE C.DealerCode = DealerCode AND C.ConfigurationKey = K.ConfigurationKey),
                  (SELECT C.ConfigurationValue FROM eInspection_ApplicationConfigurations C
                    WHERE C.DealerCode = '0' AND C.ConfigurationKey = K.ConfigurationKey),
                  'false') AS ConfigurationValue
    FROM (SELECT 'ADAuthentication' AS ConfigurationKey, 1 AS Position
          UNION ALL SELECT 'IsPrincipalName', 2) K
   ORDER BY K.Position;
END //

CREATE OR REPLACE PROCEDURE usp_GetCountryDailingCode_2()
BEGIN
  SELECT N.CountryName, N.DailingCode FROM eInspection_CountryDailingCodes N ORDER BY N.CountryName;
END //

CREATE OR REPLACE PROCEDURE usp_GetFormMasterData_2()
BEGIN
  SELECT F.FormMasterID, F.FormID, F.FormFullName FROM eInspection_FormMaster F ORDER BY F.FormMasterID;
END //

-- Recipients of the dealer for a company and service centre; FormMasterID '0' means every activity.
CREATE OR REPLACE PROCEDURE usp_GetNotificationInfo_2(
  IN DealerCode VARCHAR(100), IN CompanyName VARCHAR(100), IN FormMasterID VARCHAR(20), IN ServiceCenterCode VARCHAR(100))
BEGIN
  SELECT N.FormMasterID AS Activity, N.CompanyName AS Company, N.EmailAddressTo, N.EmailAddressCC,
         N.SMSNumber AS SMS, N.CountryCode
    FROM eInspection_NotificationInfo N
   WHERE N.DealerCode = DealerCode
     AND N.CompanyName = IFNULL(CompanyName, '0')
     AND N.ServiceCenterCode = IFNULL(ServiceCenterCode, '0')
     AND (IFNULL(FormMasterID, '0') = '0' OR N.FormMasterID = FormMasterID)
   ORDER BY N.FormMasterID;
END //

CREATE OR REPLACE PROCEDURE usp_SaveNotificationInfo_2(
  IN EmailAddressTo VARCHAR(1000), IN EmailAddressCC VARCHAR(1000), IN SMSNumber VARCHAR(500), IN FormMasterID VARCHAR(20),
  IN ModifiedBy VARCHAR(100), IN CreatedBy VARCHAR(100), IN CreatedDate VARCHAR(50), IN ModifiedOn VARCHAR(50),
  IN DealerCode VARCHAR(100), IN CompanyName VARCHAR(100), IN ServiceCenterCode VARCHAR(100), IN CountryCode VARCHAR(10))
BEGIN
  INSERT INTO eInspection_NotificationInfo (DealerCode, CompanyName, ServiceCenterCode, FormMasterID, EmailAddressTo, EmailAddressCC, SMSNumber, CountryCode, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn)
  VALUES (DealerCode, IFNULL(CompanyName, '0'), IFNULL(ServiceCenterCode, '0'), FormMasterID, EmailAddressTo, EmailAddressCC, SMSNumber, CountryCode, CreatedBy, UTC_TIMESTAMP(), ModifiedBy, UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE EmailAddressTo = VALUES(EmailAddressTo), EmailAddressCC = VALUES(EmailAddressCC), SMSNumber = VALUES(SMSNumber),
                          CountryCode = VALUES(CountryCode), ModifiedBy = VALUES(ModifiedBy), ModifiedOn = UTC_TIMESTAMP();
END //

-- ---------------------------------------------------------------------------------------------------
-- Notification consumers and mail templates (011 EmailTemplate)
-- ---------------------------------------------------------------------------------------------------
-- FormMasterID '0' means every activity; an empty Athorizedperson means every consumer.
CREATE OR REPLACE PROCEDURE usp_GetNotificationConsumer_2(
  IN DealerCode VARCHAR(100), IN FormMasterID VARCHAR(20), IN Athorizedperson VARCHAR(50))
BEGIN
  SELECT N.FormMasterID AS Activity, N.AuthorizedPerson, N.AllowToGetEmail, N.AllowToGetSMS
    FROM eInspection_NotificationConsumers N
   WHERE N.DealerCode = DealerCode
     AND (IFNULL(FormMasterID, '0') = '0' OR N.FormMasterID = FormMasterID)
     AND (IFNULL(Athorizedperson, '') = '' OR N.AuthorizedPerson = Athorizedperson)
   ORDER BY N.FormMasterID, N.AuthorizedPerson;
END //

CREATE OR REPLACE PROCEDURE usp_SaveNotificationConsumer_2(
  IN FormMasterID VARCHAR(20), IN IsAllowToGetMail VARCHAR(10), IN IsAllowToGetSMS VARCHAR(10), IN Athorizedperson VARCHAR(50),
  IN ModifiedBy VARCHAR(100), IN CreatedBy VARCHAR(100), IN CreatedDate VARCHAR(50), IN ModifiedOn VARCHAR(50), IN DealerCode VARCHAR(100))
BEGIN
  INSERT INTO eInspection_NotificationConsumers (DealerCode, FormMasterID, AuthorizedPerson, AllowToGetEmail, AllowToGetSMS, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn)
  VALUES (DealerCode, FormMasterID, Athorizedperson, LOWER(IsAllowToGetMail) IN ('1', 'true'), LOWER(IsAllowToGetSMS) IN ('1', 'true'),
          CreatedBy, UTC_TIMESTAMP(), ModifiedBy, UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE AllowToGetEmail = VALUES(AllowToGetEmail), AllowToGetSMS = VALUES(AllowToGetSMS),
                          ModifiedBy = VALUES(ModifiedBy), ModifiedOn = UTC_TIMESTAMP();
END //

-- The dealer's own template, else the one for every dealer ('0').
CREATE OR REPLACE PROCEDURE usp_GetEmailTemplate_2(IN tempcode VARCHAR(100), IN DealerCode VARCHAR(100), IN BodyType VARCHAR(20))
BEGIN
  SELECT T.Subject, T.Body
    FROM eInspection_EmailTemplates T
   WHERE T.TemplateCode = tempcode AND T.BodyType = BodyType AND T.DealerCode IN (DealerCode, '0')
   ORDER BY T.DealerCode = '0'
   LIMIT 1;
END //

-- ---------------------------------------------------------------------------------------------------
-- Workflow and signature structure (004 Authorization, 026 Inspection.GetSignatureInfo)
-- ---------------------------------------------------------------------------------------------------
CREATE OR REPLACE PROCEDURE usp_GetWorkFlowDetails_2(IN DealerCode VARCHAR(100))
BEGIN
  SELECT W.WorkFlowMasterID, W.FormMasterID, F.FormFullName AS ActivityName, W.Sequence,
         IF(W.IsCompletionMandatory, 'True', 'False') AS IsCompletionMandatory,
         IF(F.AllowReperform, 'True', 'False') AS AllowReperform,
         W.IDMSession, W.CreatedDate, W.ModifiedDate
    FROM eInspection_WorkFlow W JOIN eInspection_FormMaster F ON F.FormMasterID = W.FormMasterID
   WHERE W.DealerCode = DealerCode
   ORDER BY W.Sequence;
END //

CREATE OR REPLACE PROCEDURE usp_UpdateWorkFlowDetails_2(
  IN DealerCode VARCHAR(100), IN FormMasterID VARCHAR(20), IN Sequence VARCHAR(10), IN IsMandatory VARCHAR(10),
  IN ModifiedBy VARCHAR(100), IN ModifiedOn VARCHAR(50), IN IDMSession VARCHAR(50))
BEGIN
  INSERT INTO eInspection_WorkFlow (DealerCode, FormMasterID, Sequence, IsCompletionMandatory, IDMSession, CreatedDate, ModifiedBy, ModifiedDate)
  VALUES (DealerCode, FormMasterID, Sequence, LOWER(IsMandatory) IN ('1', 'true'), IDMSession, UTC_TIMESTAMP(), ModifiedBy, UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE Sequence = VALUES(Sequence), IsCompletionMandatory = VALUES(IsCompletionMandatory),
                          IDMSession = VALUES(IDMSession), ModifiedBy = VALUES(ModifiedBy), ModifiedDate = UTC_TIMESTAMP();
END //

-- One entry of the structure; an entry without a signature or activity (a grid row that held none)
-- writes nothing.
CREATE OR REPLACE PROCEDURE usp_SaveSignatureInfo_2(
  IN SignatureMasterID VARCHAR(20), IN FormMasterID VARCHAR(20), IN IsMandatory VARCHAR(10), IN IsActive VARCHAR(10),
  IN DisplayType VARCHAR(50), IN DealerCode VARCHAR(100), IN CreatedBy VARCHAR(100), IN CreatedDate VARCHAR(50),
  IN ModifiedBy VARCHAR(100), IN ModifiedOn VARCHAR(50))
BEGIN
  IF IFNULL(SignatureMasterID, '') <> '' AND IFNULL(FormMasterID, '') <> '' THEN
    INSERT INTO eInspection_SignatureStructure (DealerCode, SignatureMasterID, FormMasterID, IsMandatory, IsActive, DisplayType, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn)
    VALUES (DealerCode, SignatureMasterID, FormMasterID, LOWER(IsMandatory) IN ('1', 'true'), LOWER(IsActive) IN ('1', 'true'),
            IFNULL(DisplayType, 'Signature'), CreatedBy, UTC_TIMESTAMP(), ModifiedBy, UTC_TIMESTAMP())
    ON DUPLICATE KEY UPDATE IsMandatory = VALUES(IsMandatory), IsActive = VALUES(IsActive),
                            DisplayType = IFNULL(DisplayType, eInspection_SignatureStructure.DisplayType),
                            ModifiedBy = VALUES(ModifiedBy), ModifiedOn = UTC_TIMESTAMP();
  END IF;
END //

-- FormMasterID 0 means every activity of the dealer.
CREATE OR REPLACE PROCEDURE usp_GetSignatureInfo_2(IN DealerCode VARCHAR(100), IN FormMasterID VARCHAR(20))
BEGIN
  SELECT S.SignatureMasterID, M.SignatureName, M.DisplayName, S.FormMasterID, F.FormFullName, S.DealerCode,
         IF(S.IsActive, 'True', 'False') AS IsActive, IF(S.IsMandatory, 'True', 'False') AS IsMandatory, S.DisplayType
    FROM eInspection_SignatureStructure S
    JOIN eInspection_SignatureMaster M ON M.SignatureMasterID = S.SignatureMasterID
    JOIN eInspection_FormMaster F ON F.FormMasterID = S.FormMasterID
   WHERE S.DealerCode = DealerCode AND (IFNULL(FormMasterID, '0') = '0' OR S.FormMasterID = FormMasterID)
   ORDER BY S.FormMasterID, S.SignatureMasterID;
END //

-- ---------------------------------------------------------------------------------------------------
-- Captured signatures (024 Picture)
-- ---------------------------------------------------------------------------------------------------
-- The URL comes as N'<url> (the original's dynamic SQL literal prefix): the prefix is dropped.
CREATE OR REPLACE PROCEDURE usp_SaveSignatures_2(
  IN ResponseLinesID INT, IN SinatureURL VARCHAR(1000), IN CreatedDate DATETIME, IN CreatedBy VARCHAR(100),
  IN SignerName VARCHAR(200), IN SignatureType VARCHAR(50), IN CompanyName VARCHAR(100))
BEGIN
  INSERT INTO eInspection_Signatures (ResponseLinesID, SignatureURL, SignerName, SignatureType, CompanyName, CreatedBy, CreatedDate)
  VALUES (ResponseLinesID, IF(LEFT(SinatureURL, 2) = 'N''', SUBSTRING(SinatureURL, 3), SinatureURL), SignerName, SignatureType,
          CompanyName, CreatedBy, IFNULL(CreatedDate, UTC_TIMESTAMP()));
END //

-- HeaderID is the inspection (response line) the signatures belong to.
CREATE OR REPLACE PROCEDURE usp_GetSinatureURLs_2(IN FormMasterID VARCHAR(20), IN HeaderID VARCHAR(20))
BEGIN
  SELECT S.SignatureID, S.SignerName AS Name, S.SignatureType, S.SignatureURL,
         DATE_FORMAT(S.CreatedDate, '%Y-%m-%d %H:%i:%s') AS CreatedDate
    FROM eInspection_Signatures S
   WHERE S.ResponseLinesID = HeaderID
   ORDER BY S.SignatureID;
END //

DELIMITER ;
