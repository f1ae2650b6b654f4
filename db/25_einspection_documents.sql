-- eInspection documents, pictures, annotations and videos (024 Picture.Data, 026 Inspection.Data through 034
-- PictureManager and 007 DocumentHandler): the pictures and videos of an inspection (eInspection_Images, written by
-- usp_SaveImageLocation_<Version>, read by usp_GetImageURLs_<Version>), their annotations, the document store's
-- upload status per file (usp_Save/GetUploadStatus_<Version>, usp_GetNotUploadedFiles_<Version>), the upload job's
-- file list (eJob_SaveFile, unversioned as 025 names it) and the device of the user who made a transaction
-- (usp_GetUserDeviceTokenBytransaction_<Version>, for the upload push; over 24_einspection_inspections.sql's tables).
-- At the end: dealer 1001's configuration rows these jobs read (BHL folders, switches), the picture list's
-- labels (translation procedure created only where no earlier db/ file made it) and activity 9201.
USE melnelin;

CREATE TABLE IF NOT EXISTS eInspection_Images (
  PhotoID           INT AUTO_INCREMENT PRIMARY KEY,
  ResponseLinesID   INT NOT NULL,
  FormMasterID      VARCHAR(20),
  PhotoName         VARCHAR(300),
  PhotoURL          VARCHAR(1000),
  PhotoCaption      VARCHAR(500),
  FieldID           VARCHAR(100),
  Measurement       VARCHAR(50),
  FileType          VARCHAR(20) NOT NULL DEFAULT 'image',
  eToolsDocumentID  VARCHAR(100),
  IsStatusUpdated   TINYINT(1) NOT NULL DEFAULT 0,
  IsSales           TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy         VARCHAR(200),
  CreatedDate       DATETIME,
  ModifiedBy        VARCHAR(200),
  ModifiedOn        DATETIME,
  KEY (ResponseLinesID)
);

CREATE TABLE IF NOT EXISTS eInspection_ImageAnnotations (
  PhotoID         INT NOT NULL,
  AnnotationID    VARCHAR(50) NOT NULL,
  AnnotationText  VARCHAR(4000),
  XCoordinates    VARCHAR(50),
  YCoordinates    VARCHAR(50),
  CreatedBy       VARCHAR(200),
  CreatedDate     DATETIME,
  ModifiedBy      VARCHAR(200),
  ModifiedOn      DATETIME,
  PRIMARY KEY (PhotoID, AnnotationID)
);

-- One row per file of a transaction that the document store has answered for (report, image, video).
CREATE TABLE IF NOT EXISTS eInspection_UploadStatus (
  ResponseLinesID VARCHAR(50) NOT NULL,
  FileName        VARCHAR(300) NOT NULL,
  FileType        VARCHAR(20),
  IsUploaded      TINYINT(1) NOT NULL DEFAULT 0,
  ModifiedOn      DATETIME,
  PRIMARY KEY (ResponseLinesID, FileName)
);

-- The upload job's queue: the files handed to it (eJob_SaveFile) until it reports them uploaded.
CREATE TABLE IF NOT EXISTS eJob_Files (
  DocumentID       INT AUTO_INCREMENT PRIMARY KEY,
  FileName         VARCHAR(300) NOT NULL,
  FilePath         VARCHAR(1000),
  FileAttributeObj MEDIUMTEXT,
  ApplicationName  VARCHAR(100),
  TransactionNo    VARCHAR(50),
  PID              VARCHAR(200),
  UserName         VARCHAR(200),
  TenantCode       VARCHAR(100),
  UserId           VARCHAR(50),
  CreatedDate      DATETIME,
  IsUploaded       TINYINT(1) NOT NULL DEFAULT 0,
  KEY (TransactionNo)
);

DELIMITER //

-- Saves a picture or video row and returns its PhotoID. A PhotoID of an existing row updates that row
-- (an edited picture, or the document id of an uploaded one); empty values keep what the row holds.
CREATE OR REPLACE PROCEDURE usp_SaveImageLocation_2(
  IN ResponseLinesID INT, IN PhotoURL VARCHAR(1000), IN PhotoName VARCHAR(300), IN CreatedDate DATETIME,
  IN CreatedBy VARCHAR(200), IN FormMasterID VARCHAR(20), IN ModifiedBy VARCHAR(200), IN ModifiedOn DATETIME,
  IN PhotoID VARCHAR(20), IN PhotoCaption VARCHAR(500), IN FieldID VARCHAR(100), IN Measurement VARCHAR(50),
  IN FileType VARCHAR(20), IN eToolsDocumentID VARCHAR(100), IN IsStatusUpdated TINYINT(1), IN is_sales TINYINT(1))
BEGIN
  DECLARE id INT DEFAULT NULL;
  SELECT I.PhotoID INTO id FROM eInspection_Images I
   WHERE I.PhotoID = CAST(NULLIF(TRIM(PhotoID), '') AS INT) AND I.ResponseLinesID = ResponseLinesID;
  IF id IS NULL THEN
    INSERT INTO eInspection_Images (ResponseLinesID, FormMasterID, PhotoName, PhotoURL, PhotoCaption, FieldID, Measurement,
                                    FileType, eToolsDocumentID, IsStatusUpdated, IsSales, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn)
    VALUES (ResponseLinesID, FormMasterID, PhotoName, PhotoURL, PhotoCaption, FieldID, Measurement,
            COALESCE(NULLIF(FileType, ''), 'image'), eToolsDocumentID, COALESCE(IsStatusUpdated, 0), COALESCE(is_sales, 0),
            CreatedBy, CreatedDate, ModifiedBy, ModifiedOn);
    SET id = LAST_INSERT_ID();
  ELSE
    UPDATE eInspection_Images I
       SET I.PhotoName = COALESCE(NULLIF(PhotoName, ''), I.PhotoName),
           I.PhotoURL = COALESCE(NULLIF(PhotoURL, ''), I.PhotoURL),
           I.PhotoCaption = COALESCE(PhotoCaption, I.PhotoCaption),
           I.Measurement = IF(COALESCE(Measurement, '*') = '*', I.Measurement, Measurement),
           I.FileType = COALESCE(NULLIF(FileType, ''), I.FileType),
           I.eToolsDocumentID = COALESCE(NULLIF(eToolsDocumentID, ''), I.eToolsDocumentID),
           I.IsStatusUpdated = IF(NULLIF(eToolsDocumentID, '') IS NULL, I.IsStatusUpdated, 1),
           I.ModifiedBy = ModifiedBy, I.ModifiedOn = ModifiedOn
     WHERE I.PhotoID = id;
  END IF;
  SELECT id AS PhotoID;
END //

CREATE OR REPLACE PROCEDURE usp_DeleteImage_2(
  IN ResponseLinesID VARCHAR(50), IN FormMasterID VARCHAR(20), IN ModifiedBy VARCHAR(200), IN ModifiedOn DATETIME,
  IN PhotoID VARCHAR(20))
BEGIN
  DELETE FROM eInspection_ImageAnnotations WHERE eInspection_ImageAnnotations.PhotoID = PhotoID;
  DELETE FROM eInspection_Images
   WHERE eInspection_Images.PhotoID = PhotoID AND eInspection_Images.ResponseLinesID = ResponseLinesID;
END //

-- The pictures (FileType image), videos (video) or all files (empty FileType) of a transaction (HeaderID);
-- QMID/QuestionText: the template question the picture was taken for (FieldID).
CREATE OR REPLACE PROCEDURE usp_GetImageURLs_2(IN FormMasterID VARCHAR(20), IN HeaderID VARCHAR(50), IN FileType VARCHAR(20))
BEGIN
  SELECT I.PhotoID, I.PhotoName, I.PhotoURL, I.PhotoCaption, I.FileType, I.eToolsDocumentID, I.IsSales,
         SUBSTRING_INDEX(I.Measurement, '*', 1) AS Width, SUBSTRING_INDEX(I.Measurement, '*', -1) AS Height,
         COALESCE(Q.QuestionMasterID, '') AS QMID, COALESCE(Q.QuestionText, '') AS QuestionText
    FROM eInspection_Images I
    LEFT JOIN (SELECT QuestionMasterID, MIN(QuestionText) AS QuestionText FROM eInspection_TemplateFields
                WHERE QuestionMasterID IS NOT NULL GROUP BY QuestionMasterID) Q
           ON CAST(Q.QuestionMasterID AS CHAR) = I.FieldID
   WHERE I.ResponseLinesID = CAST(HeaderID AS INT)
     AND (TRIM(COALESCE(FileType, '')) = '' OR I.FileType = FileType)
     AND (TRIM(COALESCE(FormMasterID, '')) = '' OR I.FormMasterID = FormMasterID)
   ORDER BY I.PhotoID;
END //

CREATE OR REPLACE PROCEDURE usp_SaveImageAnnotation_2(
  IN PhotoID INT, IN AnnotationID VARCHAR(50), IN AnnotationText VARCHAR(4000), IN XCoordinates VARCHAR(50),
  IN YCoordinates VARCHAR(50), IN CreatedBy VARCHAR(200), IN ModifiedBy VARCHAR(200), IN CreatedDate DATETIME,
  IN ModifiedOn DATETIME)
BEGIN
  INSERT INTO eInspection_ImageAnnotations (PhotoID, AnnotationID, AnnotationText, XCoordinates, YCoordinates,
                                            CreatedBy, CreatedDate, ModifiedBy, ModifiedOn)
  VALUES (PhotoID, AnnotationID, AnnotationText, XCoordinates, YCoordinates, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn)
  ON DUPLICATE KEY UPDATE AnnotationText = VALUES(AnnotationText), XCoordinates = VALUES(XCoordinates),
                          YCoordinates = VALUES(YCoordinates), ModifiedBy = VALUES(ModifiedBy), ModifiedOn = VALUES(ModifiedOn);
END //

CREATE OR REPLACE PROCEDURE usp_DeleteImageAnnotation_2(
  IN PhotoID INT, IN AnnotationID VARCHAR(50), IN ModifiedBy VARCHAR(200), IN ModifiedOn DATETIME)
BEGIN
  DELETE FROM eInspection_ImageAnnotations
   WHERE eInspection_ImageAnnotations.PhotoID = PhotoID AND eInspection_ImageAnnotations.AnnotationID = AnnotationID;
END //

CREATE OR REPLACE PROCEDURE usp_GetImageAnnotation_2(IN PhotoID INT, IN FormMasterID VARCHAR(20), IN ResponseLinesID VARCHAR(50))
BEGIN
  SELECT A.AnnotationID, A.AnnotationText, A.XCoordinates, A.YCoordinates
    FROM eInspection_ImageAnnotations A JOIN eInspection_Images I ON I.PhotoID = A.PhotoID
   WHERE A.PhotoID = PhotoID
     AND (TRIM(COALESCE(ResponseLinesID, '')) = '' OR I.ResponseLinesID = CAST(ResponseLinesID AS INT))
   ORDER BY A.CreatedDate, A.AnnotationID;
END //

-- The upload job reports one file (Type Report/Image/Video): the status is kept, the job's queue row and the
-- picture row are marked, and IsAllUploaded tells whether the transaction's files are all in the store now
-- (its report, and its pictures and videos if it has any: as usp_GetUploadStatus_<Version> tells them).
CREATE OR REPLACE PROCEDURE usp_SaveUploadStatus_2(
  IN ResponseLinesID VARCHAR(50), IN Type VARCHAR(20), IN FileName VARCHAR(300), IN IsStatusUpdated TINYINT(1))
BEGIN
  DECLARE id INT DEFAULT CAST(ResponseLinesID AS INT);
  INSERT INTO eInspection_UploadStatus (ResponseLinesID, FileName, FileType, IsUploaded, ModifiedOn)
  VALUES (ResponseLinesID, FileName, Type, COALESCE(IsStatusUpdated, 0), UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE FileType = VALUES(FileType), IsUploaded = VALUES(IsUploaded), ModifiedOn = VALUES(ModifiedOn);
  UPDATE eJob_Files J SET J.IsUploaded = COALESCE(IsStatusUpdated, 0)
   WHERE J.TransactionNo = ResponseLinesID AND J.FileName = FileName;
  UPDATE eInspection_Images I SET I.IsStatusUpdated = COALESCE(IsStatusUpdated, 0)
   WHERE I.ResponseLinesID = CAST(ResponseLinesID AS INT) AND I.PhotoName = FileName;
  SELECT (U.IsReportUploaded AND (NOT U.IsPhotoExist OR U.IsPhotoUploaded) AND (NOT U.IsVideoExist OR U.IsVideoUploaded)) AS IsAllUploaded
    FROM (SELECT EXISTS (SELECT 1 FROM eInspection_UploadStatus S LEFT JOIN eInspection_ResponseLines R ON R.ResponseLinesID = id
                          WHERE S.ResponseLinesID = ResponseLinesID AND S.FileType = 'Report' AND S.IsUploaded = 1
                            AND (COALESCE(R.ReportName, '') = '' OR FIND_IN_SET(S.FileName, REPLACE(R.ReportName, ', ', ',')) > 0)) AS IsReportUploaded,
                 EXISTS (SELECT 1 FROM eInspection_Images I WHERE I.ResponseLinesID = id AND I.FileType = 'image') AS IsPhotoExist,
                 NOT EXISTS (SELECT 1 FROM eInspection_Images I WHERE I.ResponseLinesID = id AND I.FileType = 'image' AND I.IsStatusUpdated = 0) AS IsPhotoUploaded,
                 EXISTS (SELECT 1 FROM eInspection_Images I WHERE I.ResponseLinesID = id AND I.FileType = 'video') AS IsVideoExist,
                 NOT EXISTS (SELECT 1 FROM eInspection_Images I WHERE I.ResponseLinesID = id AND I.FileType = 'video' AND I.IsStatusUpdated = 0) AS IsVideoUploaded) U;
END //

CREATE OR REPLACE PROCEDURE usp_GetUploadStatus_2(IN ResponseLinesID VARCHAR(50))
BEGIN
  DECLARE id INT DEFAULT CAST(ResponseLinesID AS INT);
  SELECT COALESCE((SELECT R.FormMasterID FROM eInspection_ResponseLines R WHERE R.ResponseLinesID = id),
                  (SELECT MIN(CAST(I.FormMasterID AS INT)) FROM eInspection_Images I WHERE I.ResponseLinesID = id), 0) AS FormMasterId,
         EXISTS (SELECT 1 FROM eInspection_Images I WHERE I.ResponseLinesID = id AND I.FileType = 'image') AS IsPhotoExist,
         NOT EXISTS (SELECT 1 FROM eInspection_Images I WHERE I.ResponseLinesID = id AND I.FileType = 'image' AND I.IsStatusUpdated = 0) AS IsPhotoUploaded,
         EXISTS (SELECT 1 FROM eInspection_Images I WHERE I.ResponseLinesID = id AND I.FileType = 'video') AS IsVideoExist,
         NOT EXISTS (SELECT 1 FROM eInspection_Images I WHERE I.ResponseLinesID = id AND I.FileType = 'video' AND I.IsStatusUpdated = 0) AS IsVideoUploaded,
         EXISTS (SELECT 1 FROM eInspection_UploadStatus S LEFT JOIN eInspection_ResponseLines R ON R.ResponseLinesID = id
                  WHERE S.ResponseLinesID = ResponseLinesID AND S.FileType = 'Report' AND S.IsUploaded = 1
                    AND (COALESCE(R.ReportName, '') = '' OR FIND_IN_SET(S.FileName, REPLACE(R.ReportName, ', ', ',')) > 0)) AS IsReportUploaded,
         EXISTS (SELECT 1 FROM eInspection_ResponseLines R
                  WHERE R.ResponseLinesID = id AND COALESCE(R.ServiceOrderNo, '') <> '') AS IsSOCreated;
END //

-- Files made between StartDay and PriorDay days ago that are not in the document store yet:
-- the reports of the activities completed then, then the pictures and videos saved then.
CREATE OR REPLACE PROCEDURE usp_GetNotUploadedFiles_2(IN StartDay INT, IN PriorDay INT)
BEGIN
  SELECT R.ReportName FROM eInspection_ResponseLines R
   WHERE COALESCE(R.ReportName, '') <> ''
     AND R.CompletedOn >= UTC_TIMESTAMP() - INTERVAL StartDay DAY AND R.CompletedOn <= UTC_TIMESTAMP() - INTERVAL PriorDay DAY
     AND NOT EXISTS (SELECT 1 FROM eInspection_UploadStatus S WHERE S.ResponseLinesID = CAST(R.ResponseLinesID AS CHAR)
                        AND S.FileName = R.ReportName AND S.IsUploaded = 1)
   ORDER BY R.ResponseLinesID;
  SELECT I.FileType, I.PhotoName FROM eInspection_Images I
   WHERE I.IsStatusUpdated = 0
     AND I.CreatedDate >= UTC_TIMESTAMP() - INTERVAL StartDay DAY AND I.CreatedDate <= UTC_TIMESTAMP() - INTERVAL PriorDay DAY
   ORDER BY I.PhotoID;
END //

CREATE OR REPLACE PROCEDURE eJob_SaveFile(
  IN FileName VARCHAR(300), IN FilePath VARCHAR(1000), IN FileAttributeObj MEDIUMTEXT, IN ApplicationName VARCHAR(100),
  IN TransactionNo VARCHAR(50), IN PID VARCHAR(200), IN UserName VARCHAR(200), IN TenantCode VARCHAR(100),
  IN CreatedDate VARCHAR(50), IN UserId VARCHAR(50))
BEGIN
  INSERT INTO eJob_Files (FileName, FilePath, FileAttributeObj, ApplicationName, TransactionNo, PID, UserName, TenantCode, UserId, CreatedDate)
  VALUES (FileName, FilePath, FileAttributeObj, ApplicationName, TransactionNo, PID, UserName, TenantCode, UserId, UTC_TIMESTAMP());
  SELECT LAST_INSERT_ID() AS DocumentID;
END //

-- The device of the user who made the transaction (24_einspection_inspections.sql: response lines, user devices).
CREATE OR REPLACE PROCEDURE usp_GetUserDeviceTokenBytransaction_2(IN TransactionID VARCHAR(50))
BEGIN
  SELECT D.DeviceToken, D.DeviceType, R.UserId AS UserID, R.SerialNo, R.UnitNo, R.CompanyName AS TransactionCompany
    FROM eInspection_ResponseLines R
    JOIN eInspection_UserDevices D ON D.UserID = R.UserId AND D.CompanyName = R.CompanyName
   WHERE R.ResponseLinesID = CAST(TransactionID AS INT);
END //

DELIMITER ;

-- ---- Read by these jobs ----

-- Configuration of dealer 1001 (23_einspection_config.sql's table): the BHL folders, per activity (lower-case, as
-- 007 DocumentHandler makes them); the video switch (videos stay in the Video folder) and the rental switch the uploads read.
INSERT IGNORE INTO eInspection_ApplicationConfigurations (DealerCode, ConfigurationKey, ConfigurationValue, CreatedBy, CreatedDate) VALUES
  ('1001', 'IsAttachVideoLink', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'RentalContract', 'false', 'setup', UTC_TIMESTAMP()),
  ('1001', 'CheckinReportPathinExtend', '/tmp/melnelin/bhl/{company}/checkin/{unitnumber}_{serialnumber}/report', 'setup', UTC_TIMESTAMP()),
  ('1001', 'CheckinImagesPathinExtend', '/tmp/melnelin/bhl/{company}/checkin/{unitnumber}_{serialnumber}/images', 'setup', UTC_TIMESTAMP()),
  ('1001', 'InspectionReportPathinExtend', '/tmp/melnelin/bhl/{company}/inspection/{unitnumber}_{serialnumber}/report', 'setup', UTC_TIMESTAMP()),
  ('1001', 'InspectionImagesPathinExtend', '/tmp/melnelin/bhl/{company}/inspection/{unitnumber}_{serialnumber}/images', 'setup', UTC_TIMESTAMP()),
  ('1001', 'CheckoutReportPathinExtend', '/tmp/melnelin/bhl/{company}/checkout/{unitnumber}_{serialnumber}/report', 'setup', UTC_TIMESTAMP()),
  ('1001', 'CheckoutImagesPathinExtend', '/tmp/melnelin/bhl/{company}/checkout/{unitnumber}_{serialnumber}/images', 'setup', UTC_TIMESTAMP());

-- The messages and labels the code reads through Template.GetTranslation (picture list, report, mails, meter and
-- rental answers), created here unless an earlier db/ file made the translation procedure.
CREATE TABLE IF NOT EXISTS eInspection_LanguageMessages (
  Language        VARCHAR(20) NOT NULL,
  MessageKey      VARCHAR(200) NOT NULL,
  LanguageMessage VARCHAR(2000),
  PRIMARY KEY (Language, MessageKey)
);
INSERT IGNORE INTO eInspection_LanguageMessages (Language, MessageKey, LanguageMessage) VALUES
  ('', 'lbl_Photo', 'Photo'), ('', 'lbl_General_Photo', 'General Photo'),
  ('', 'lbl_Video', 'Video'), ('', 'lbl_General_Video', 'General Video'),
  ('', 'lbl_yes', 'Yes'), ('', 'lbl_no', 'No'), ('', 'lbl_Report', 'Report'), ('', 'lbl_Draft_Report', 'Draft Report'),
  ('', 'lbl_Signed_By', 'Signed By'), ('', 'lbl_Name', 'Name'), ('', 'lbl_date_time', 'Date & Time'), ('', 'lbl_Pictures', 'Pictures'),
  ('', 'lbl_Videos', 'Videos'), ('', 'lbl_Signature', 'Signature'), ('', 'lbl_Caption', 'Caption'), ('', 'lbl_ID', 'ID'),
  ('', 'lbl_Unit_No', 'Unit No'), ('', 'lbl_Annotation_Text', 'Annotation Text'), ('', 'lbl_Serial_No', 'Serial No'),
  ('', 'lbl_Description', 'Description'), ('', 'lbl_RFID_Tag_Number', 'RFID Tag Number'), ('', 'lbl_Is_Missing', 'Is Missing'),
  ('', 'lbl_Comment', 'Comment'), ('', 'lbl_Sequence', 'Sequence'), ('', 'lbl_Meter', 'Meter'), ('', 'lbl_Meter_Type', 'Meter Type'),
  ('', 'lbl_Current_Reading', 'Current Reading'), ('', 'lbl_Meter_Replaced', 'Meter Replaced'),
  ('', 'lbl_Last_Reading', 'Last Meter Reading'), ('', 'lbl_Total_Reading', 'Total Meter Reading'),
  ('', 'lbl_Service_Order_Number', 'Service Order Number'), ('', 'lbl_report_link', 'Report Link'),
  ('', 'lbl_Images_URLs_are_following', 'Images URLs are following:'), ('', 'lbl_Videos_URLs_are_following', 'Videos URLs are following:'),
  ('', 'lbl_Check_in', 'Check-in'), ('', 'lbl_Check_out', 'Check-out'),
  ('', 'lbl_CYRANIA_response_is_null', 'The ERP gave no answer.'),
  ('', 'lbl_Rental_Status_is_updated_in_previous', 'The rental status of unit <%UnitNo%> was updated in the previous <%ActivityName%>.'),
  ('', 'lbl_Unit_not_in_Rental_Contract', 'Unit <%UnitNo%> is not in the rental contract.'),
  ('', 'lbl_Rental_line_status_has_not_been_changed_already_return', 'The rental line status has not been changed: unit <%UnitNo%> is already returned (<%UnitStatus%>).'),
  ('', 'lbl_Rental_line_status_has_not_been_changed_already_state', 'The rental line status has not been changed: unit <%UnitNo%> is already <%UnitStatus%>.'),
  ('', 'lbl_System_was_unable_to_update_Rental_Contract_status_due_to_reasons', 'The system was unable to update the rental contract status for these reasons'),
  ('', 'lbl_Units_are_not_located_at_the_Delivery_Office', 'Units are not located at the delivery office.');

DELIMITER //

CREATE PROCEDURE IF NOT EXISTS usp_GetMeassageByLanguage_2(IN Language VARCHAR(20), IN `Key` VARCHAR(200))
BEGIN
  SELECT M.LanguageMessage FROM eInspection_LanguageMessages M
   WHERE M.MessageKey = `Key` AND M.Language IN (COALESCE(Language, ''), '')
   ORDER BY M.Language = COALESCE(Language, '') DESC LIMIT 1;
END //

DELIMITER ;

-- Activity 9201: a completed check-in of unit U9201 (company 100, dealer 1001, user admin) whose documents
-- the document jobs upload, find and link.
INSERT IGNORE INTO eInspection_ResponseLines (ResponseLinesID, CompanyName, ServiceCenter, FormMasterID, ModelCode, CustomerCode,
    SerialNo, UnitNo, BaseUnitNo, Type, ResponseText, IsActive, CreatedBy, CreatedDate, ModifiedBy, ModifiedOn, EquipmentFound, UserId,
    ReportName, CompletedOn)
  VALUES (9201, '100', 'SC1', 1, 'DP25', 'C100', 'SN-9201', 'U9201', 'U9201', 'Unit',
    '{"TemplateName":"Check In","SectionInfo":[{"SectionName":"header","SectionId":1,"FieldInfo":[{"FieldId":"1","FieldName":"Unit No","FieldType":"textbox","DataSource":"unitno","SelectedOption":["U9201"]}]}]}',
    0, 'admin', '2026-01-06 07:00:00',
    'admin', '2026-01-06 07:30:00', 1, 1, 'Check_SN_9201_U9201_9201.pdf', '2026-01-06 07:30:00');
