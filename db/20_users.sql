-- eInspection users, sign-in, passwords, roles and menus, devices, printers and employees (027 User.Data
-- through 021 and the eInspectionUserService): the users, roles, menus, editions, languages and printer tables
-- with their procedures (<name>_<Version>), the device and notification-setting procedures over the user devices of
-- 24_einspection_inspections.sql, usp_sec_GenerateAccessToken and usp_sec_DeleteAccessToken (unversioned as 025
-- names them), and the ERP ("extend") service centres and employees read by eInspection_usp_GetUsers_<Version>,
-- eInspection_usp_GetServiceCenters_<Version>, eInspection_usp_GetServiceCenterAddress_<Version> and
-- eInspection_usp_GetNonServiceOfficeEmployees_<Version>.
-- usp_ValidateUser returns the user's row by user name, or by principal name when IsPrincipleName is 'true'; the
-- password is checked by the business layer, which decrypts the stored one. Passwords are stored as 044
-- Security.Encrypt makes them (EncryptionKey "melnelin-tests"). Removing a user or a role marks it deleted.
-- usp_GetUsers / usp_GetRoles / usp_GetEditions run the WHERE and ORDER BY fragments the code builds (aliases U.,
-- R., E.); paging values go in as parameters, page size 0 meaning all rows; a second result set has the count.
USE melnelin;

CREATE TABLE IF NOT EXISTS eInspection_Roles (
  RoleId          INT AUTO_INCREMENT PRIMARY KEY,
  RoleName        VARCHAR(100) NOT NULL,
  RoleDescription VARCHAR(500),
  IsActive        TINYINT(1) NOT NULL DEFAULT 1
);
ALTER TABLE eInspection_Roles
  ADD COLUMN IF NOT EXISTS IsDeleted  TINYINT(1) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS CreatedBy  VARCHAR(200),
  ADD COLUMN IF NOT EXISTS CreatedOn  DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ModifiedBy VARCHAR(200),
  ADD COLUMN IF NOT EXISTS ModifiedOn DATETIME NULL;

CREATE TABLE IF NOT EXISTS eInspection_Users (
  UserID            INT AUTO_INCREMENT PRIMARY KEY,
  UserName          VARCHAR(200) NOT NULL UNIQUE,
  PrincipalName     VARCHAR(200),
  Password          VARCHAR(500),
  FirstName         VARCHAR(100),
  LastName          VARCHAR(100),
  EmailId           VARCHAR(200),
  RoleId            INT NOT NULL,
  IsActive          TINYINT(1) NOT NULL DEFAULT 1,
  IsADUser          TINYINT(1) NOT NULL DEFAULT 0,
  CompanyList       VARCHAR(500),
  DealerCode        VARCHAR(100),
  DealerName        VARCHAR(200),
  EmployeeNo        VARCHAR(100),
  Language          VARCHAR(50),
  UserLanguage      VARCHAR(50),
  LastLoggedInTime  DATETIME NULL,
  LastLoggedOutTime DATETIME NULL
);
ALTER TABLE eInspection_Users
  ADD COLUMN IF NOT EXISTS ServiceCenter             VARCHAR(200),
  ADD COLUMN IF NOT EXISTS ServiceCenterCode         VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ServiceCenterAddress      VARCHAR(500),
  ADD COLUMN IF NOT EXISTS Edition                   VARCHAR(50),
  ADD COLUMN IF NOT EXISTS AuthorizedForReplaceMeter TINYINT(1) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS IsDeleted                 TINYINT(1) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS CreatedBy                 VARCHAR(200),
  ADD COLUMN IF NOT EXISTS CreatedOn                 DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ModifiedBy                VARCHAR(200),
  ADD COLUMN IF NOT EXISTS ModifiedOn                DATETIME NULL;

CREATE TABLE IF NOT EXISTS eInspection_AccessTokens (
  UserId      INT NOT NULL,
  AccessToken CHAR(36) NOT NULL,
  CreatedOn   DATETIME NOT NULL
);

CREATE TABLE IF NOT EXISTS eInspection_Menus (
  MenuId   INT PRIMARY KEY,
  MenuCode VARCHAR(50) NOT NULL UNIQUE,
  MenuName VARCHAR(200) NOT NULL
);

CREATE TABLE IF NOT EXISTS eInspection_RoleMenuMappings (
  RoleMenuMapId INT AUTO_INCREMENT PRIMARY KEY,
  RoleId        INT NOT NULL,
  MenuId        INT NOT NULL,
  IsView        TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy     VARCHAR(200),
  CreatedOn     DATETIME NULL,
  ModifiedBy    VARCHAR(200),
  ModifiedOn    DATETIME NULL,
  UNIQUE KEY (RoleId, MenuId)
);

CREATE TABLE IF NOT EXISTS eInspection_Editions (
  Code VARCHAR(50) PRIMARY KEY,
  Name VARCHAR(200) NOT NULL
);

CREATE TABLE IF NOT EXISTS eInspection_Languages (
  LanguageId       INT PRIMARY KEY,
  LanguageCode     VARCHAR(20) NOT NULL UNIQUE,
  LanguageName     VARCHAR(100) NOT NULL,
  ShowLanguageName VARCHAR(100) NOT NULL,
  ERPCultureID     VARCHAR(20),
  IsActive         TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS eInspection_PrinterConfigurations (
  PrinterId   INT AUTO_INCREMENT PRIMARY KEY,
  DealerCode  VARCHAR(100) NOT NULL,
  Platform    VARCHAR(50) NOT NULL,
  PrinterName VARCHAR(200),
  IsActive    TINYINT(1) NOT NULL DEFAULT 1,
  UNIQUE KEY (DealerCode, Platform)
);

-- ERP ("extend") side: service centres (offices) and employees per company.
CREATE TABLE IF NOT EXISTS eInspection_ServiceCenters (
  CompanyName          VARCHAR(20) NOT NULL,
  ServiceCenterCode    VARCHAR(50) NOT NULL,
  ServiceCenter        VARCHAR(200) NOT NULL,
  ServiceCenterAddress VARCHAR(500),
  PRIMARY KEY (CompanyName, ServiceCenterCode)
);

CREATE TABLE IF NOT EXISTS eInspection_Employees (
  CompanyName       VARCHAR(20) NOT NULL,
  EmployeeNo        VARCHAR(50) NOT NULL,
  EmployeeName      VARCHAR(200) NOT NULL,
  -- the employee's department: a service centre code, or an office that is no service centre
  ServiceCenterCode VARCHAR(50),
  PRIMARY KEY (CompanyName, EmployeeNo)
);

-- Reference rows: roles, the administrator (user name admin, password admin), menus, editions, languages.
INSERT IGNORE INTO eInspection_Roles (RoleId, RoleName, RoleDescription) VALUES
  (1, 'Administrator', 'All rights'),
  (2, 'Inspector', 'Inspections from the mobile app');
INSERT INTO eInspection_Users (UserID, UserName, Password, FirstName, LastName, EmailId, RoleId, CompanyList, DealerCode)
  VALUES (1, 'admin', '6s8K+HovEOP3lKeshE13LZp6cYnW8aXY0r96jzCOa08=', 'System', 'Administrator', 'admin@localhost', 1, '100', '1001')
  ON DUPLICATE KEY UPDATE DealerCode = VALUES(DealerCode);
INSERT IGNORE INTO eInspection_Menus (MenuId, MenuCode, MenuName) VALUES
  (1, 'USERS', 'User Management'),
  (2, 'ROLES', 'Role Management'),
  (3, 'APPCONFIG', 'Application Configuration'),
  (4, 'NOTIFICATION', 'Notification Management'),
  (5, 'AUTHORIZATION', 'Authorization Management'),
  (6, 'SERVICEORDER', 'Service Orders');
INSERT IGNORE INTO eInspection_RoleMenuMappings (RoleId, MenuId, IsView, CreatedBy, CreatedOn)
  SELECT 1, MenuId, 1, 'admin', UTC_TIMESTAMP() FROM eInspection_Menus;
INSERT IGNORE INTO eInspection_Editions (Code, Name) VALUES ('STD', 'Standard'), ('ENT', 'Enterprise');
INSERT IGNORE INTO eInspection_Languages (LanguageId, LanguageCode, LanguageName, ShowLanguageName, ERPCultureID) VALUES
  (1, 'en-US', 'English', 'English (United States)', '2'),
  (2, 'de-DE', 'German', 'Deutsch', '3'),
  (3, 'fr-FR', 'French', 'Français', '4'),
  (4, 'es-ES', 'Spanish', 'Español', '5');
INSERT IGNORE INTO eInspection_ServiceCenters (CompanyName, ServiceCenterCode, ServiceCenter, ServiceCenterAddress) VALUES
  ('100', 'SC01', 'North Service Center', '12 Harbour Road,Springfield,IL,62701'),
  ('100', 'SC02', 'South Service Center', '48 Mill Street,Shelbyville,IL,62565'),
  ('200', 'SC10', 'West Service Center', '7 Canyon Drive,Fresno,CA,93650');
INSERT IGNORE INTO eInspection_Employees (CompanyName, EmployeeNo, EmployeeName, ServiceCenterCode) VALUES
  ('100', 'E1001', 'Jane Doe', 'SC01'),
  ('100', 'E1002', 'Adam Smith', 'SC01'),
  ('100', 'E1003', 'Maria Garcia', 'SC02'),
  ('100', 'E1004', 'Bob Wilson', 'ADMIN'),
  ('200', 'E2001', 'Carl Young', 'SC10');

DELIMITER //

-- Sign-in --------------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE usp_ValidateUser_2(
  IN UserName VARCHAR(200), IN Password VARCHAR(500), IN ADAuthentication VARCHAR(10),
  IN LastLoginDate VARCHAR(50), IN IsPrincipleName VARCHAR(10))
BEGIN
  SELECT U.*, R.RoleName, E.Name AS EditionName, U.CompanyList AS UserCompanyList
    FROM eInspection_Users U JOIN eInspection_Roles R ON R.RoleId = U.RoleId
    LEFT JOIN eInspection_Editions E ON E.Code = U.Edition
   WHERE U.IsActive = 1 AND U.IsDeleted = 0
     AND (U.UserName = UserName OR (IsPrincipleName = 'true' AND U.PrincipalName = UserName));
END //

CREATE OR REPLACE PROCEDURE usp_sec_GenerateAccessToken(IN UserId INT, INOUT AccessToken CHAR(36))
BEGIN
  SET AccessToken = UUID();
  INSERT INTO eInspection_AccessTokens (UserId, AccessToken, CreatedOn) VALUES (UserId, AccessToken, UTC_TIMESTAMP());
  UPDATE eInspection_Users U SET U.LastLoggedInTime = UTC_TIMESTAMP() WHERE U.UserID = UserId;
END //

-- 027 DeleteAccesstoken (sign-out, 025 DEL_ACCESSTOKEN, unversioned): ends the token, stamps the user's last log-out.
CREATE OR REPLACE PROCEDURE usp_sec_DeleteAccessToken(IN UserId INT, IN AccessToken VARCHAR(36))
BEGIN
  DELETE T FROM eInspection_AccessTokens T WHERE T.UserId = UserId AND T.AccessToken = AccessToken;
  UPDATE eInspection_Users U SET U.LastLoggedOutTime = UTC_TIMESTAMP() WHERE U.UserID = UserId;
END //

-- Passwords: 1 reset, 0 not an administrator (a reset from the admin site), -1 no such user and mail, 2 AD user.
CREATE OR REPLACE PROCEDURE usp_SetPasswordIfUserExists_2(
  IN UserName VARCHAR(200), IN emailid VARCHAR(200), IN newpassword VARCHAR(500), IN apprequest VARCHAR(10))
BEGIN
  DECLARE v_id INT DEFAULT NULL;
  DECLARE v_ad INT DEFAULT 0;
  DECLARE v_role INT DEFAULT 0;
  SELECT U.UserID, U.IsADUser, U.RoleId INTO v_id, v_ad, v_role
    FROM eInspection_Users U
   WHERE U.UserName = UserName AND U.EmailId = emailid AND U.IsActive = 1 AND U.IsDeleted = 0 LIMIT 1;
  IF v_id IS NULL THEN
    SELECT -1 AS Result;
  ELSEIF v_ad = 1 THEN
    SELECT 2 AS Result;
  ELSEIF LOWER(apprequest) NOT IN ('1', 'true') AND v_role <> 1 THEN
    SELECT 0 AS Result;
  ELSE
    UPDATE eInspection_Users U SET U.Password = newpassword, U.ModifiedOn = UTC_TIMESTAMP() WHERE U.UserID = v_id;
    SELECT 1 AS Result;
  END IF;
END //

CREATE OR REPLACE PROCEDURE usp_ChangePasswordIfUserExists_2(
  IN UserName VARCHAR(200), IN currentpassword VARCHAR(500), IN newpassword VARCHAR(500))
BEGIN
  UPDATE eInspection_Users U SET U.Password = newpassword, U.ModifiedOn = UTC_TIMESTAMP()
   WHERE U.UserName = UserName AND U.Password = currentpassword AND U.IsDeleted = 0;
END //

-- Users ----------------------------------------------------------------------------------------------------

-- The dealer of a user found by name and mail address (011 EmailTemplate.GetDealerCode, for the password mail).
CREATE OR REPLACE PROCEDURE usp_GetDealerCode_2(IN UserName VARCHAR(200), IN EmailId VARCHAR(200))
BEGIN
  SELECT U.DealerCode FROM eInspection_Users U WHERE U.UserName = UserName AND U.EmailId = EmailId AND U.IsDeleted = 0;
END //

CREATE OR REPLACE PROCEDURE usp_GetUsers_2(
  IN iPageIndex VARCHAR(10), IN iPageSize VARCHAR(10), IN strWhereClause TEXT, IN strOrderBy VARCHAR(500))
BEGIN
  SET @u_from = CONCAT(
    ' FROM eInspection_Users U JOIN eInspection_Roles R ON R.RoleId = U.RoleId',
    ' LEFT JOIN eInspection_Editions E ON E.Code = U.Edition',
    ' WHERE U.IsDeleted = 0',
    IF(TRIM(IFNULL(strWhereClause, '')) = '', '', CONCAT(' AND (', strWhereClause, ')')));
  SET @u_size = CAST(IFNULL(NULLIF(TRIM(iPageSize), ''), '0') AS UNSIGNED);
  SET @u_skip = GREATEST(CAST(IFNULL(NULLIF(TRIM(iPageIndex), ''), '1') AS UNSIGNED), 1) * @u_size - @u_size;
  SET @u_sql = CONCAT(
    'SELECT U.UserID, U.UserName, U.PrincipalName, U.Password, U.FirstName, U.LastName, U.EmailId, U.RoleId, R.RoleName,',
    ' U.IsActive, U.IsADUser, U.CompanyList, U.CompanyList AS UserCompanyList, U.DealerCode, U.DealerName, U.EmployeeNo,',
    ' U.Language, U.UserLanguage, U.Language AS LanguageCode, U.UserLanguage AS DataLanguageCode, U.Edition, E.Name AS EditionName,',
    ' U.AuthorizedForReplaceMeter, U.ServiceCenter, U.ServiceCenterCode, U.ServiceCenterAddress,',
    ' U.LastLoggedInTime, U.LastLoggedOutTime, U.CreatedBy, U.CreatedOn, U.ModifiedBy, U.ModifiedOn, U.UserID <> 1 AS CanDelete,',
    ' (SELECT CONCAT_WS('' '', C.FirstName, C.LastName) FROM eInspection_Users C WHERE C.UserName = U.CreatedBy LIMIT 1) AS CreatedByUser,',
    ' (SELECT CONCAT_WS('' '', M.FirstName, M.LastName) FROM eInspection_Users M WHERE M.UserName = U.ModifiedBy LIMIT 1) AS ModifiedByUser',
    @u_from,
    ' ORDER BY ', IF(TRIM(IFNULL(strOrderBy, '')) = '', 'U.UserName', strOrderBy),
    IF(@u_size > 0, ' LIMIT ? OFFSET ?', ''));
  PREPARE u_stmt FROM @u_sql;
  IF @u_size > 0 THEN EXECUTE u_stmt USING @u_size, @u_skip; ELSE EXECUTE u_stmt; END IF;
  DEALLOCATE PREPARE u_stmt;
  SET @u_sql = CONCAT('SELECT COUNT(*) AS TotalRecords', @u_from);
  PREPARE u_stmt FROM @u_sql;
  EXECUTE u_stmt;
  DEALLOCATE PREPARE u_stmt;
END //

-- Adds (UserId 0, with the given password) or updates a user; the password of an existing user stays.
CREATE OR REPLACE PROCEDURE usp_SaveUser_2(
  IN FirstName VARCHAR(100), IN LastName VARCHAR(100), IN UserName VARCHAR(200), IN EmailId VARCHAR(200),
  IN RoleId INT, IN IsActive VARCHAR(10), IN ModifiedBy VARCHAR(200), IN Password VARCHAR(500),
  IN CompanyList VARCHAR(500), IN CreatedBy VARCHAR(200), IN CreatedDate VARCHAR(50), IN ModifiedOn VARCHAR(50),
  IN ServiceCenter VARCHAR(200), IN Language VARCHAR(50), IN DealerCode VARCHAR(100), IN DealerName VARCHAR(200),
  IN EmployeeNo VARCHAR(100), IN ServiceCenterCode VARCHAR(50), IN ServiceCenterAddress VARCHAR(500),
  IN IsADUser VARCHAR(10), IN UserLanguage VARCHAR(50), IN Edition VARCHAR(50), IN AuthorizeForMeterReplace VARCHAR(10),
  IN IsPrincipleName VARCHAR(200), INOUT UserId INT)
BEGIN
  IF IFNULL(UserId, 0) = 0 THEN
    INSERT INTO eInspection_Users (UserName, PrincipalName, Password, FirstName, LastName, EmailId, RoleId, IsActive, IsADUser,
        CompanyList, DealerCode, DealerName, EmployeeNo, Language, UserLanguage, ServiceCenter, ServiceCenterCode,
        ServiceCenterAddress, Edition, AuthorizedForReplaceMeter, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
      VALUES (UserName, IsPrincipleName, Password, FirstName, LastName, EmailId, RoleId, LOWER(IsActive) IN ('1', 'true'),
        LOWER(IsADUser) IN ('1', 'true'), CompanyList, DealerCode, DealerName, EmployeeNo, Language, UserLanguage,
        ServiceCenter, ServiceCenterCode, ServiceCenterAddress, Edition, LOWER(AuthorizeForMeterReplace) IN ('1', 'true'),
        CreatedBy, UTC_TIMESTAMP(), ModifiedBy, UTC_TIMESTAMP());
    SET UserId = LAST_INSERT_ID();
  ELSE
    UPDATE eInspection_Users U SET U.UserName = UserName, U.PrincipalName = IsPrincipleName, U.FirstName = FirstName,
        U.LastName = LastName, U.EmailId = EmailId, U.RoleId = RoleId, U.IsActive = LOWER(IsActive) IN ('1', 'true'),
        U.IsADUser = LOWER(IsADUser) IN ('1', 'true'), U.CompanyList = CompanyList, U.DealerCode = DealerCode,
        U.DealerName = DealerName, U.EmployeeNo = EmployeeNo, U.Language = Language, U.UserLanguage = UserLanguage,
        U.ServiceCenter = ServiceCenter, U.ServiceCenterCode = ServiceCenterCode, U.ServiceCenterAddress = ServiceCenterAddress,
        U.Edition = Edition, U.AuthorizedForReplaceMeter = LOWER(AuthorizeForMeterReplace) IN ('1', 'true'),
        U.ModifiedBy = ModifiedBy, U.ModifiedOn = UTC_TIMESTAMP()
     WHERE U.UserID = UserId;
  END IF;
END //

CREATE OR REPLACE PROCEDURE usp_DeleteUser_2(IN UserId INT, IN ModifiedBy VARCHAR(200), IN ModifiedOn VARCHAR(50))
BEGIN
  UPDATE eInspection_Users U SET U.IsDeleted = 1, U.IsActive = 0, U.ModifiedBy = ModifiedBy, U.ModifiedOn = UTC_TIMESTAMP()
   WHERE U.UserID = UserId AND U.IsDeleted = 0;
END //

-- Any user of that name or principal name, removed ones included (user names stay unique).
CREATE OR REPLACE PROCEDURE usp_CheckUserExists_2(IN UserName VARCHAR(200), IN IsPrincipleName VARCHAR(10))
BEGIN
  SELECT U.UserID, U.UserName FROM eInspection_Users U
   WHERE U.UserName = UserName OR (IsPrincipleName = 'true' AND U.PrincipalName = UserName);
END //

CREATE OR REPLACE PROCEDURE usp_GetEditions_2(
  IN iPageIndex VARCHAR(10), IN iPageSize VARCHAR(10), IN strWhereClause TEXT, IN strOrderBy VARCHAR(500))
BEGIN
  SET @e_sql = CONCAT('SELECT E.Code, E.Name FROM eInspection_Editions E',
    IF(TRIM(IFNULL(strWhereClause, '')) = '', '', CONCAT(' WHERE ', strWhereClause)),
    ' ORDER BY ', IF(TRIM(IFNULL(strOrderBy, '')) = '', 'E.Name', strOrderBy));
  PREPARE e_stmt FROM @e_sql;
  EXECUTE e_stmt;
  DEALLOCATE PREPARE e_stmt;
  SELECT COUNT(*) AS TotalRecords FROM eInspection_Editions;
END //

CREATE OR REPLACE PROCEDURE usp_GetAllLanguages_2()
BEGIN
  SELECT L.LanguageId, L.LanguageCode, L.LanguageName, L.ShowLanguageName, L.LanguageName AS LanguageDesc, L.ERPCultureID,
         L.IsActive
    FROM eInspection_Languages L WHERE L.IsActive = 1 ORDER BY L.LanguageId;
END //

-- Roles and menus ------------------------------------------------------------------------------------------

CREATE OR REPLACE PROCEDURE usp_GetRoles_2(
  IN iPageIndex VARCHAR(10), IN iPageSize VARCHAR(10), IN strWhereClause TEXT, IN strOrderBy VARCHAR(500))
BEGIN
  SET @r_from = CONCAT(
    ' FROM eInspection_Roles R',
    ' LEFT JOIN eInspection_Users C ON C.UserName = R.CreatedBy',
    ' LEFT JOIN eInspection_Users M ON M.UserName = R.ModifiedBy',
    ' WHERE R.IsDeleted = 0',
    IF(TRIM(IFNULL(strWhereClause, '')) = '', '', CONCAT(' AND (', strWhereClause, ')')));
  SET @r_size = CAST(IFNULL(NULLIF(TRIM(iPageSize), ''), '0') AS UNSIGNED);
  SET @r_skip = GREATEST(CAST(IFNULL(NULLIF(TRIM(iPageIndex), ''), '1') AS UNSIGNED), 1) * @r_size - @r_size;
  SET @r_sql = CONCAT(
    'SELECT R.RoleId, R.RoleName, R.RoleDescription, R.IsActive, R.CreatedBy, CONCAT_WS('' '', C.FirstName, C.LastName) AS CreatedByUser,',
    ' R.CreatedOn, R.ModifiedBy, CONCAT_WS('' '', M.FirstName, M.LastName) AS ModifiedByUser, R.ModifiedOn',
    @r_from,
    ' ORDER BY ', IF(TRIM(IFNULL(strOrderBy, '')) = '', 'R.RoleName', strOrderBy),
    IF(@r_size > 0, ' LIMIT ? OFFSET ?', ''));
  PREPARE r_stmt FROM @r_sql;
  IF @r_size > 0 THEN EXECUTE r_stmt USING @r_size, @r_skip; ELSE EXECUTE r_stmt; END IF;
  DEALLOCATE PREPARE r_stmt;
  SET @r_sql = CONCAT('SELECT COUNT(*) AS TotalRecords', @r_from);
  PREPARE r_stmt FROM @r_sql;
  EXECUTE r_stmt;
  DEALLOCATE PREPARE r_stmt;
END //

CREATE OR REPLACE PROCEDURE usp_CheckRoleExists_2(IN RoleName VARCHAR(100))
BEGIN
  SELECT R.RoleId, R.RoleName FROM eInspection_Roles R WHERE R.RoleName = RoleName AND R.IsDeleted = 0;
END //

-- Adds (RoleId 0) or updates a role.
CREATE OR REPLACE PROCEDURE usp_SaveRole_2(
  IN RoleName VARCHAR(100), IN RoleDesc VARCHAR(500), IN IsActive VARCHAR(10), IN ModifiedBy VARCHAR(200),
  IN CreatedBy VARCHAR(200), IN CreatedDate VARCHAR(50), IN ModifiedOn VARCHAR(50), INOUT RoleId INT)
BEGIN
  IF IFNULL(RoleId, 0) = 0 THEN
    INSERT INTO eInspection_Roles (RoleName, RoleDescription, IsActive, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
      VALUES (RoleName, RoleDesc, LOWER(IsActive) IN ('1', 'true'), CreatedBy, UTC_TIMESTAMP(), ModifiedBy, UTC_TIMESTAMP());
    SET RoleId = LAST_INSERT_ID();
  ELSE
    UPDATE eInspection_Roles R SET R.RoleName = RoleName, R.RoleDescription = RoleDesc, R.IsActive = LOWER(IsActive) IN ('1', 'true'),
        R.ModifiedBy = ModifiedBy, R.ModifiedOn = UTC_TIMESTAMP()
     WHERE R.RoleId = RoleId;
  END IF;
END //

CREATE OR REPLACE PROCEDURE usp_DeleteRole_2(IN RoleId INT, IN ModifiedBy VARCHAR(200), IN ModifiedOn VARCHAR(50))
BEGIN
  UPDATE eInspection_Roles R SET R.IsDeleted = 1, R.IsActive = 0, R.ModifiedBy = ModifiedBy, R.ModifiedOn = UTC_TIMESTAMP()
   WHERE R.RoleId = RoleId AND R.IsDeleted = 0;
END //

CREATE OR REPLACE PROCEDURE usp_GetAllMenus_2()
BEGIN
  SELECT M.MenuId, M.MenuCode, M.MenuName FROM eInspection_Menus M ORDER BY M.MenuId;
END //

-- Every menu with the role's right on it (IsView 0 and RoleMenuMapId 0 where the role has no mapping yet).
CREATE OR REPLACE PROCEDURE usp_GetRoleMenuMappingsByRoleId_2(IN RoleId INT)
BEGIN
  SELECT IFNULL(MM.RoleMenuMapId, 0) AS RoleMenuMapId, R.RoleId, R.RoleName, M.MenuId, M.MenuCode, M.MenuName,
         IFNULL(MM.IsView, 0) AS IsView
    FROM eInspection_Roles R CROSS JOIN eInspection_Menus M
    LEFT JOIN eInspection_RoleMenuMappings MM ON MM.RoleId = R.RoleId AND MM.MenuId = M.MenuId
   WHERE R.RoleId = RoleId
   ORDER BY M.MenuId;
END //

CREATE OR REPLACE PROCEDURE usp_SaveRoleMenuMappings_2(
  IN RoleId INT, IN MenuId INT, IN IsView VARCHAR(10), IN ModifiedBy VARCHAR(200), IN CreatedBy VARCHAR(200),
  IN CreatedDate VARCHAR(50), IN ModifiedOn VARCHAR(50), INOUT RoleMenuMappingId INT)
BEGIN
  INSERT INTO eInspection_RoleMenuMappings (RoleId, MenuId, IsView, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (RoleId, MenuId, LOWER(IsView) IN ('1', 'true'), CreatedBy, UTC_TIMESTAMP(), ModifiedBy, UTC_TIMESTAMP())
    ON DUPLICATE KEY UPDATE IsView = VALUES(IsView), ModifiedBy = VALUES(ModifiedBy), ModifiedOn = VALUES(ModifiedOn);
  SELECT MM.RoleMenuMapId INTO RoleMenuMappingId FROM eInspection_RoleMenuMappings MM
   WHERE MM.RoleId = RoleId AND MM.MenuId = MenuId;
END //

-- Devices, notification settings, printers ------------------------------------------------------------------

-- A user's device per company and its RFID alerts live in eInspection_UserDevices (24_einspection_inspections.sql),
-- which the push procedures read: the setting of the check-in activity is CInAlert, of the check-out one COutAlert.
CREATE OR REPLACE PROCEDURE usp_SaveDeviceRegistration_2(
  IN DeviceToken VARCHAR(500), IN EmployeeNo VARCHAR(100), IN UserId INT, IN CompanyName VARCHAR(20), IN DeviceType VARCHAR(50))
BEGIN
  INSERT INTO eInspection_UserDevices (UserID, CompanyName, EmployeeNo, DeviceToken, DeviceType)
    VALUES (UserId, CompanyName, EmployeeNo, DeviceToken, DeviceType)
    ON DUPLICATE KEY UPDATE EmployeeNo = VALUES(EmployeeNo), DeviceToken = VALUES(DeviceToken), DeviceType = VALUES(DeviceType);
END //

CREATE OR REPLACE PROCEDURE usp_SaveUserNotificationSetting_2(IN UserId INT, IN FormMasterID INT, IN NotificationValue VARCHAR(10))
BEGIN
  UPDATE eInspection_UserDevices D JOIN eInspection_FormMaster F ON F.FormMasterID = FormMasterID
     SET D.CInAlert = IF(F.FormID = 'CHECKIN', LOWER(NotificationValue) IN ('1', 'true'), D.CInAlert),
         D.COutAlert = IF(F.FormID = 'CHECKOUT', LOWER(NotificationValue) IN ('1', 'true'), D.COutAlert)
   WHERE D.UserID = UserId AND F.FormID IN ('CHECKIN', 'CHECKOUT');
END //

-- A dealer's printers; a blank printer name lists them all.
CREATE OR REPLACE PROCEDURE usp_GetPrinterConfiguration_2(IN PrinterName VARCHAR(200), IN DealerCode VARCHAR(100))
BEGIN
  SELECT P.PrinterId, P.PrinterName, P.Platform, P.IsActive, P.DealerCode
    FROM eInspection_PrinterConfigurations P
   WHERE P.DealerCode = DealerCode AND (TRIM(IFNULL(PrinterName, '')) = '' OR P.PrinterName = PrinterName)
   ORDER BY P.PrinterId;
END //

-- One printer per dealer and platform.
CREATE OR REPLACE PROCEDURE usp_SavePrinterConfiguration_2(
  IN DealerCode VARCHAR(100), IN PrinterName VARCHAR(200), IN Platform VARCHAR(50), IN IsActive VARCHAR(10))
BEGIN
  INSERT INTO eInspection_PrinterConfigurations (DealerCode, Platform, PrinterName, IsActive)
    VALUES (DealerCode, Platform, PrinterName, LOWER(IsActive) IN ('1', 'true'))
    ON DUPLICATE KEY UPDATE PrinterName = VALUES(PrinterName), IsActive = VALUES(IsActive);
END //

-- ERP: employees and service centres -------------------------------------------------------------------------

-- The employees of a company, of one service centre when a code is given.
CREATE OR REPLACE PROCEDURE eInspection_usp_GetUsers_2(IN CompanyName VARCHAR(20), IN ServiceCenterCode VARCHAR(50))
BEGIN
  SELECT E.EmployeeNo AS EMPLOYEENO, E.EmployeeName AS EMPLOYEENAME, E.ServiceCenterCode, E.CompanyName
    FROM eInspection_Employees E
   WHERE E.CompanyName = CompanyName
     AND (TRIM(IFNULL(ServiceCenterCode, '')) = '' OR E.ServiceCenterCode = ServiceCenterCode)
   ORDER BY E.EmployeeName;
END //

-- The service centres of a company (CompanyName may be a comma-separated list); for a known employee
-- (sent as UserId) only the centre of the employee's department.
CREATE OR REPLACE PROCEDURE eInspection_usp_GetServiceCenters_2(IN UserId VARCHAR(50), IN CompanyName VARCHAR(500))
BEGIN
  SELECT S.ServiceCenterCode, S.ServiceCenter, S.ServiceCenterAddress, S.CompanyName
    FROM eInspection_ServiceCenters S
   WHERE FIND_IN_SET(S.CompanyName, REPLACE(CompanyName, ' ', '')) > 0
     AND (NOT EXISTS (SELECT 1 FROM eInspection_Employees E WHERE E.EmployeeNo = UserId AND E.CompanyName = S.CompanyName)
          OR S.ServiceCenterCode IN (SELECT E.ServiceCenterCode FROM eInspection_Employees E
                                      WHERE E.EmployeeNo = UserId AND E.CompanyName = S.CompanyName))
   ORDER BY S.CompanyName, S.ServiceCenterCode;
END //

CREATE OR REPLACE PROCEDURE eInspection_usp_GetServiceCenterAddress_2(IN ServiceCenterCode VARCHAR(50), IN CompanyName VARCHAR(500))
BEGIN
  SELECT S.ServiceCenterCode, S.ServiceCenter, S.ServiceCenterAddress
    FROM eInspection_ServiceCenters S
   WHERE S.ServiceCenterCode = ServiceCenterCode AND FIND_IN_SET(S.CompanyName, REPLACE(CompanyName, ' ', '')) > 0;
END //

-- Of the comma-separated employee numbers, those whose department in the company is no service centre.
CREATE OR REPLACE PROCEDURE eInspection_usp_GetNonServiceOfficeEmployees_2(IN CompanyName VARCHAR(20), IN EmployeeList TEXT)
BEGIN
  SELECT E.EmployeeNo, E.EmployeeName, E.ServiceCenterCode AS Department
    FROM eInspection_Employees E
   WHERE E.CompanyName = CompanyName AND FIND_IN_SET(E.EmployeeNo, REPLACE(EmployeeList, ' ', '')) > 0
     AND NOT EXISTS (SELECT 1 FROM eInspection_ServiceCenters S
                      WHERE S.CompanyName = E.CompanyName AND S.ServiceCenterCode = E.ServiceCenterCode);
END //

DELIMITER ;
