-- eSales users and sign-in (022 eSalesUserServices -> 021 Authentication / UserProfileManager / RoleManager /
-- ApplicationConfigManager -> 047 eSales User.Data, and 020 TenantDataHelper): users, roles, menus and their
-- mappings, access tokens, editions, languages, e-mail templates, the application configuration rows, the
-- tenant's Key Vault settings and the image library's picture rows (022 eSalesDocumentServices -> 007
-- DocumentManager -> 046 DocumentControl), with the procedures the callers name (014 ExtendDBProperties, SPSuffix v2;
-- the Key Vault ones carry no suffix). Passwords and secrets are stored as 044 Security.Encrypt makes them
-- (EncryptionKey "melnelin-tests"). Reference rows: the administrator (admin / admin, role 1 with every menu),
-- the menus, editions, languages, mail templates and configuration rows a sign-in reads.
USE melnelin;

CREATE TABLE IF NOT EXISTS eSales_Roles (
  RoleId          INT AUTO_INCREMENT PRIMARY KEY,
  RoleName        VARCHAR(100) NOT NULL,
  RoleDescription VARCHAR(500),
  IsActive        TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy       INT NULL,
  CreatedOn       DATETIME NULL,
  ModifiedBy      INT NULL,
  ModifiedOn      DATETIME NULL
);

CREATE TABLE IF NOT EXISTS eSales_Editions (
  Code VARCHAR(50) PRIMARY KEY,
  Name VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS eSales_Languages (
  Code         VARCHAR(20) PRIMARY KEY,
  LanguageDesc VARCHAR(100) NOT NULL,
  ERPCultureID VARCHAR(20),
  IsInterfaceLanguage TINYINT(1) NOT NULL DEFAULT 1,
  IsDataLanguage      TINYINT(1) NOT NULL DEFAULT 1
);
ALTER TABLE eSales_Languages ADD COLUMN IF NOT EXISTS IsInterfaceLanguage TINYINT(1) NOT NULL DEFAULT 1 AFTER ERPCultureID;

CREATE TABLE IF NOT EXISTS eSales_Users (
  UserID            INT AUTO_INCREMENT PRIMARY KEY,
  UserName          VARCHAR(200) NOT NULL UNIQUE,
  Password          VARCHAR(500),
  FirstName         VARCHAR(100),
  LastName          VARCHAR(100),
  EmailId           VARCHAR(200),
  RoleId            INT NOT NULL,
  IsActive          TINYINT(1) NOT NULL DEFAULT 1,
  CompanyList       VARCHAR(500),
  UserCompanyList   VARCHAR(500),
  LanguageCode      VARCHAR(20),
  DataLanguageCode  VARCHAR(20),
  Edition           VARCHAR(50),
  CreatedBy         INT NULL,
  CreatedOn         DATETIME NULL,
  ModifiedBy        INT NULL,
  ModifiedOn        DATETIME NULL,
  LastLoggedInTime  DATETIME NULL,
  LastLoggedOutTime DATETIME NULL
);

CREATE TABLE IF NOT EXISTS eSales_AccessTokens (
  UserId      INT NOT NULL,
  AccessToken CHAR(36) NOT NULL,
  CreatedOn   DATETIME NOT NULL,
  PRIMARY KEY (AccessToken)
);

CREATE TABLE IF NOT EXISTS eSales_Menus (
  MenuId   INT PRIMARY KEY,
  MenuName VARCHAR(100) NOT NULL,
  MenuCode VARCHAR(50) NOT NULL UNIQUE
);

CREATE TABLE IF NOT EXISTS eSales_RoleMenuMappings (
  RoleMenuMapId INT AUTO_INCREMENT PRIMARY KEY,
  RoleId        INT NOT NULL,
  MenuId        INT NOT NULL,
  IsView        TINYINT(1) NOT NULL DEFAULT 0,
  ModifiedBy    INT NULL,
  ModifiedOn    DATETIME NULL,
  UNIQUE KEY (RoleId, MenuId)
);

CREATE TABLE IF NOT EXISTS eSales_ApplicationConfigurations (
  ConfigurationKey   VARCHAR(100) PRIMARY KEY,
  ConfigurationValue TEXT,
  IsKeyVault         TINYINT(1) NOT NULL DEFAULT 0,
  ModifiedBy         VARCHAR(100),
  ModifiedOn         DATETIME NULL
);

CREATE TABLE IF NOT EXISTS eSales_EmailTemplates (
  Code    VARCHAR(50) PRIMARY KEY,
  Subject VARCHAR(500) NOT NULL,
  Body    TEXT NOT NULL
);

-- The image library (046 DocumentControl): pictures uploaded for a screen (ProductCategories, ProductSubCategories,
-- EquipmentDetails) and search string (category code, model_manufacturer, unit number); the file lies in the
-- screen's folder (configuration <Screen>_<company>) or in the document store (ImagePid).
CREATE TABLE IF NOT EXISTS eSales_UploadedImages (
  Id           INT AUTO_INCREMENT PRIMARY KEY,
  UserId       INT NOT NULL,
  Screen       VARCHAR(50) NOT NULL,
  SearchString VARCHAR(200) NOT NULL,
  CompanyList  VARCHAR(500) NOT NULL,
  PictureName  VARCHAR(260) NOT NULL,
  TimeZone     VARCHAR(100),
  ImagePid     VARCHAR(100) NOT NULL DEFAULT '0',
  UploadedOn   DATETIME NOT NULL,
  IsDeleted    TINYINT(1) NOT NULL DEFAULT 0,
  DeletedOn    DATETIME NULL
);

-- The tenant's Key Vault settings (020 TenantDataHelper, "ER_DataBaseInfo"); URL, client and tenant ids and
-- the secret are stored encrypted. No row for the product = Key Vault off.
CREATE TABLE IF NOT EXISTS eSales_ER_DataBaseInfo (
  Id            INT AUTO_INCREMENT PRIMARY KEY,
  Product       VARCHAR(50) NOT NULL,
  Environment   VARCHAR(50) NOT NULL,
  Company       VARCHAR(20) NOT NULL,
  EnterpriseUnit VARCHAR(50) NOT NULL DEFAULT '',
  TenantCode    VARCHAR(50),
  KeyVaultURL   VARCHAR(500),
  ClientID      VARCHAR(500),
  TenantID      VARCHAR(500),
  ClientSecret  VARCHAR(500),
  IsActive      TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy     VARCHAR(100),
  CreatedOn     DATETIME NULL,
  ModifiedBy    VARCHAR(100),
  ModifiedOn    DATETIME NULL,
  UNIQUE KEY (Product, Environment, Company, EnterpriseUnit)
);
-- Key Vault starts off at each start (a row is added through /azurevault/saveconfigdetails).
DELETE FROM eSales_ER_DataBaseInfo;

-- Reference rows -----------------------------------------------------------------------------------------------
INSERT IGNORE INTO eSales_Roles (RoleId, RoleName, RoleDescription, IsActive, CreatedBy, CreatedOn)
  VALUES (1, 'Administrator', 'All rights', 1, 1, UTC_TIMESTAMP()),
         (2, 'Sales', 'Sales representative', 1, 1, UTC_TIMESTAMP());

INSERT IGNORE INTO eSales_Editions (Code, Name)
  VALUES ('Web', 'Web'), ('WithERP', 'With ERP'), ('Mobile', 'Mobile'), ('Enterprise', 'Enterprise');

-- Interface languages (callFrom "") and data languages (callFrom "data"); each start puts back these rows.
DELETE FROM eSales_Languages;
INSERT INTO eSales_Languages (Code, LanguageDesc, ERPCultureID, IsInterfaceLanguage, IsDataLanguage)
  VALUES ('en', 'English', '2', 1, 1), ('de', 'Deutsch', '3', 1, 1), ('nl', 'Nederlands', '5', 0, 1);

-- The menus; role 1 sees all of them, role 2 the mobile screens.
INSERT IGNORE INTO eSales_Menus (MenuId, MenuName, MenuCode)
  VALUES (1, 'Administration', 'ADMIN'), (2, 'Customers', 'CUSTOMER'), (3, 'Equipment', 'EQUIPMENT'),
         (4, 'Parts', 'PARTS'), (5, 'Rental', 'RENTAL'), (6, 'Mobile application', 'WP7');
INSERT IGNORE INTO eSales_RoleMenuMappings (RoleId, MenuId, IsView)
  SELECT 1, M.MenuId, 1 FROM eSales_Menus M;
INSERT IGNORE INTO eSales_RoleMenuMappings (RoleId, MenuId, IsView)
  SELECT 2, M.MenuId, M.MenuCode <> 'ADMIN' FROM eSales_Menus M;

-- The administrator (admin / admin, a local user named in AppUsers) and the directory users the LDAP stand-in
-- holds (signed in through it while AuthenticationType is AD; no password stored here), a local sales user
-- (Msales-Pass-1), an Azure AD user of stubs/Azure (signed in with its token while AuthenticationType is AzureAD),
-- and a local user whose password (Pwd-Change-1) the tests change. Each start puts these rows back as written here.
REPLACE INTO eSales_Users (UserID, UserName, Password, FirstName, LastName, EmailId, RoleId, IsActive, CompanyList,
    UserCompanyList, LanguageCode, DataLanguageCode, Edition, CreatedBy, CreatedOn)
  VALUES (1, 'admin', '6s8K+HovEOP3lKeshE13LZp6cYnW8aXY0r96jzCOa08=', 'System', 'Administrator', 'admin@localhost', 1, 1,
          '100,200', '100,200', 'en', 'en', 'Enterprise', 1, UTC_TIMESTAMP()),
         (2, 'jdoe', NULL, 'John', 'Doe', 'jdoe@melnelin.local', 2, 1, '100', '100', 'en', 'en', 'Enterprise', 1, UTC_TIMESTAMP()),
         (3, 'asmith@melnelin.local', NULL, 'Anna', 'Smith', 'asmith@melnelin.local', 2, 1, '100', '100', 'en', 'en', 'Enterprise', 1, UTC_TIMESTAMP()),
         (4, 'msales', 'e0ugwpHMfMtSRkyK2yeW7jf/NJiH1naueInSZY4ptvc=', 'Mia', 'Sales', 'msales@localhost', 2, 1, '100', '100', 'en', 'en', 'Web', 1, UTC_TIMESTAMP()),
         (5, 'sam.sales@melnelin.onmicrosoft.com', NULL, 'Sam', 'Sales', 'sam.sales@melnelin.example', 2, 1, '100', '100', 'en', 'en', 'Enterprise', 1, UTC_TIMESTAMP()),
         (6, 'pchange', 'rcYKtTM33F/f3v8yciU5Hjp0gdp3bu6tI6GbBcvqdjo=', 'Pat', 'Change', 'pchange@localhost', 2, 1, '100', '100', 'en', 'en', 'Web', 1, UTC_TIMESTAMP());

-- The application configuration a sign-in and the admin site read. AuthenticationType ad (AuthenticationSetup
-- writes local, ad or azuread): users named in the AppUsers setting (admin) sign in with their stored password,
-- the others against the directory (LDAPPath).
-- The licence manager (LMSService, stubs/Licence) is asked on user saves that set an edition and on removals.
-- The Azure AD tenant and app registration of stubs/Azure (instance URL, tenant, client id and secret: encrypted).
-- Each start puts these rows back as written here.
REPLACE INTO eSales_ApplicationConfigurations (ConfigurationKey, ConfigurationValue, IsKeyVault) VALUES
  ('AuthenticationType', 'ad', 0),
  ('ValidationBy', 'sAMAccountName', 0),
  ('LDAPPath', 'LDAP://127.0.0.1:3890/ou=Users,dc=melnelin,dc=local', 0),
  ('ADUserId', 'cn=svc-melnelin,ou=ServiceAccounts,dc=melnelin,dc=local', 0),
  ('ADPassword', '4omm6BlvOOohXgFZhEa7FjIX9K4DjarmbbS/3HQMP+g=', 0),
  ('CompanyList', '100,200', 0),
  ('RecentSalesDays', '30', 0),
  ('DisplayIfCountZero', 'true', 0),
  ('SMTPServer', '127.0.0.1', 0),
  ('SMTPUsername', '', 0),
  ('SMTPPassword', '', 0),
  ('AdminEmail', 'esales-admin@localhost', 0),
  ('IsIdmEnabled', 'false', 0),
  ('UseStagingForIdm', 'false', 0),
  ('IsLMSEnabled', 'true', 0),
  ('LMSCustomerCode', 'CUST01', 0),
  ('LMSEnvironmentCode', 'LOCAL', 0),
  ('LMSApplicationCode', 'ESALES', 0),
  ('LMSService', 'http://127.0.0.1:9108/', 0),
  ('ReadImageFileTypes', '.png,.jpg,.jpeg,.gif', 0),
  ('ReadVideoFileTypes', '.mp4', 0),
  ('ReadOthersFileTypes', '.pdf', 0),
  ('WriteImageFileTypes', '.png,.jpg,.jpeg', 0),
  ('MaxImageSelectionForUpload', '5', 0),
  ('MaxSizeOfImage', '5', 0),
  ('ImgScalingFactor', '1', 0),
  ('MinResolutionEdge', '100', 0),
  ('ShowProdCat', 'false', 0),
  ('EquipmentDetails_100', '/tmp/MELNELIN/eSalesServices/Images/EquipmentDetails/100/{unitno}', 0),
  ('EquipmentDetails_200', '/tmp/MELNELIN/eSalesServices/Images/EquipmentDetails/200/{unitno}', 0),
  ('ProductCategories_100', '/tmp/MELNELIN/eSalesServices/Images/ProductCategories/100', 0),
  ('ProductCategories_200', '/tmp/MELNELIN/eSalesServices/Images/ProductCategories/200', 0),
  ('ProductSubCategories_100', '/tmp/MELNELIN/eSalesServices/Images/ProductSubCategories/100', 0),
  ('ProductSubCategories_200', '/tmp/MELNELIN/eSalesServices/Images/ProductSubCategories/200', 0),
  ('CollectDiagnosticsURL', 'http://127.0.0.1:9110/', 0),
  ('CollectDiagnosticsSourceApp', 'eSales', 0),
  ('EncryptDecryptURL', 'http://127.0.0.1:9110/', 0),
  ('InstanceURL', 'Mi7M267RhhGGYY76fv0cwsVF0XUkRc9i6O90/+TuKbOqZ1RYMZlE+/pMGmHZQjsN', 0),
  ('AzureTenantName', 'mpwhWE/dVL/NViNCoyFo5DQbLgq6n6o8yob7KTyq2laihw2X8DY4liIh/UKPr5fp', 0),
  ('AzureTenantID', '5Q6tREJz+fu5s06zr/PnhRNe+6UAnxvJoyNj9fOdWprh36yDmk+MkVoS5vn6rGbLrDRfzWVoIIS5Ee1AEHgvZA==', 0),
  ('AzureClientID', 'z57RGHKwiGJt0z2qktfhZ7Qmqm8ML/aUiuQszLKJQVrQq7Y2dbSGYmd+9yzQowk0qaodpFvbu5SmwfhKZUynWA==', 0),
  ('ClientSecretValue', 'DXkCg/XTpJPfUZIWjyY6ipmpTkKtfBJifVP0UGNA3Zj2puUJymPZT0W0dyXwW5ESmwat59lCo07A2O1hYGGaKA==', 0),
  ('AzureApplicationName', 'ZDleUz9195psgiSwgDbPTVZceaqHP5VmzLA6ERj4S/I=', 0);

-- Mail templates: registration (local and directory users), forgotten and changed password; the business layer
-- fills <%FullName%>, <%UserName%> and <%Password%>.
INSERT IGNORE INTO eSales_EmailTemplates (Code, Subject, Body) VALUES
  ('USERREGMAIL', 'Your eSales account', 'Dear <%FullName%>,<br/>your eSales account is ready. User name: <%UserName%>, password: <%Password%>'),
  ('ADUSERREGMAIL', 'Your eSales account', 'Dear <%FullName%>,<br/>your eSales account is ready. Sign in as <%UserName%> with your network password.'),
  ('FRGTPWDUSERMAIL', 'Your eSales password', 'Dear <%FullName%>,<br/>the password of your eSales user <%UserName%> is <%Password%>'),
  ('CHNGPWDUSERMAIL', 'Your eSales password was changed', 'Dear <%FullName%>,<br/>the password of your eSales user <%UserName%> was changed.');

DELIMITER //

-- Sign-in ------------------------------------------------------------------------------------------------------
-- 047 ValidateUser: the active user's row by user name, with role, edition and language names.
CREATE OR REPLACE PROCEDURE usp_mst_ValidateUser_v2(IN UserName VARCHAR(200))
BEGIN
  SELECT U.UserID, U.UserName, U.Password, U.FirstName, U.LastName, U.EmailId, U.RoleId, R.RoleName, U.IsActive,
         U.CompanyList, U.UserCompanyList, U.LanguageCode, U.DataLanguageCode, U.Edition, E.Name AS EditionName,
         U.CreatedBy, U.CreatedOn, U.ModifiedBy, U.ModifiedOn, U.LastLoggedInTime, U.LastLoggedOutTime
    FROM eSales_Users U
    JOIN eSales_Roles R ON R.RoleId = U.RoleId
    LEFT JOIN eSales_Editions E ON E.Code = U.Edition
   WHERE U.IsActive = 1 AND U.UserName = UserName;
END //

-- 047 GenerateAccesstoken: a new token for the user (out), stamped as the user's last log-in.
CREATE OR REPLACE PROCEDURE usp_sec_GenerateAccessToken_v2(IN UserId INT, INOUT AccessToken CHAR(36))
BEGIN
  SET AccessToken = UUID();
  INSERT INTO eSales_AccessTokens (UserId, AccessToken, CreatedOn) VALUES (UserId, AccessToken, UTC_TIMESTAMP());
  UPDATE eSales_Users U SET U.LastLoggedInTime = UTC_TIMESTAMP() WHERE U.UserID = UserId;
END //

-- 047 ValidateAccessToken: IsValid (out) is true when the token is one the user holds.
CREATE OR REPLACE PROCEDURE usp_sec_ValidateAccessToken_v2(IN UserId INT, IN AccessToken VARCHAR(36), INOUT IsValid BOOLEAN)
BEGIN
  SET IsValid = EXISTS (SELECT 1 FROM eSales_AccessTokens T WHERE T.UserId = UserId AND T.AccessToken = AccessToken);
END //

-- 047 DeleteAccesstoken (log out): ends the token, stamps the user's last log-out.
CREATE OR REPLACE PROCEDURE usp_sec_DeleteAccessToken_v2(IN UserId INT, IN AccessToken VARCHAR(36))
BEGIN
  DELETE T FROM eSales_AccessTokens T WHERE T.UserId = UserId AND T.AccessToken = AccessToken;
  UPDATE eSales_Users U SET U.LastLoggedOutTime = UTC_TIMESTAMP() WHERE U.UserID = UserId;
END //

-- 047 GetRoleMenuById: the role's rights on the menus mapped to it.
CREATE OR REPLACE PROCEDURE usp_mst_GetRoleMenuMappingsByRoleId_v2(IN RoleId INT)
BEGIN
  SELECT RM.RoleMenuMapId, R.RoleId, R.RoleName, M.MenuId, M.MenuName, M.MenuCode, RM.IsView
    FROM eSales_RoleMenuMappings RM
    JOIN eSales_Roles R ON R.RoleId = RM.RoleId
    JOIN eSales_Menus M ON M.MenuId = RM.MenuId
   WHERE RM.RoleId = RoleId
   ORDER BY M.MenuId;
END //

-- 047 GetApplicationConfig: every configuration row.
CREATE OR REPLACE PROCEDURE usp_mst_GetApplicationConfigurations_v2()
BEGIN
  SELECT C.ConfigurationKey, C.ConfigurationValue, C.IsKeyVault FROM eSales_ApplicationConfigurations C ORDER BY C.ConfigurationKey;
END //

-- 020 GetKeyVaultConfiguration: the tenant's Key Vault row for product, environment, company and unit.
CREATE OR REPLACE PROCEDURE usp_GetKeyVaultConfiguration(IN Product VARCHAR(50), IN Environment VARCHAR(50),
  IN Company VARCHAR(20), IN EnterpriseUnit VARCHAR(50))
BEGIN
  SELECT K.KeyVaultURL, K.ClientID, K.TenantID, K.ClientSecret, K.IsActive, K.TenantCode
    FROM eSales_ER_DataBaseInfo K
   WHERE K.Product = Product AND K.Environment = Environment AND K.Company = Company
     AND K.EnterpriseUnit = COALESCE(EnterpriseUnit, '');
END //

-- User administration ------------------------------------------------------------------------------------------
-- 047 GetAllUsers: one page (1-based iPageIndex; "0"/"0" = every row) of users filtered by the caller's WHERE
-- fragment (aliases U. and R., e.g. " U.IsActive IN ( 1 ) ") and sorted by its ORDER BY fragment, then the total.
CREATE OR REPLACE PROCEDURE usp_mst_GetUsers_v2(IN iPageIndex VARCHAR(20), IN iPageSize VARCHAR(20),
  IN strWhereClause TEXT, IN strOrderBy VARCHAR(500))
BEGIN
  DECLARE pageIndex INT DEFAULT CAST(COALESCE(NULLIF(TRIM(iPageIndex), ''), '0') AS SIGNED);
  DECLARE pageSize INT DEFAULT CAST(COALESCE(NULLIF(TRIM(iPageSize), ''), '0') AS SIGNED);
  DECLARE source TEXT DEFAULT CONCAT(
    ' FROM eSales_Users U JOIN eSales_Roles R ON R.RoleId = U.RoleId LEFT JOIN eSales_Editions E ON E.Code = U.Edition',
    ' LEFT JOIN eSales_Users C ON C.UserID = U.CreatedBy LEFT JOIN eSales_Users M ON M.UserID = U.ModifiedBy',
    IF(COALESCE(TRIM(strWhereClause), '') = '', '', CONCAT(' WHERE ', strWhereClause)));
  SET @eSalesUsersSkip = IF(pageIndex > 0 AND pageSize > 0, (pageIndex - 1) * pageSize, 0);
  SET @eSalesUsersTake = IF(pageIndex > 0 AND pageSize > 0, pageSize, 2147483647);
  EXECUTE IMMEDIATE CONCAT(
    'SELECT U.UserID, U.UserName, U.Password, U.FirstName, U.LastName, U.EmailId, U.RoleId, R.RoleName, U.IsActive,',
    ' U.CompanyList, U.UserCompanyList, U.LanguageCode, U.DataLanguageCode, U.Edition, E.Name AS EditionName,',
    ' COALESCE(U.CreatedBy, 0) AS CreatedBy, CONCAT_WS('' '', C.FirstName, C.LastName) AS CreatedByUser, U.CreatedOn,',
    ' U.ModifiedBy, CONCAT_WS('' '', M.FirstName, M.LastName) AS ModifiedByUser, U.ModifiedOn,',
    ' U.LastLoggedInTime, U.LastLoggedOutTime, IF(U.UserID = 1, ''False'', ''True'') AS CanDelete',
    source, ' ORDER BY ', IF(COALESCE(TRIM(strOrderBy), '') = '', 'U.UserID', strOrderBy), ' LIMIT ?, ?')
    USING @eSalesUsersSkip, @eSalesUsersTake;
  EXECUTE IMMEDIATE CONCAT('SELECT COUNT(*) AS TotalRecords', source);
END //

-- 047 SaveUserDetails: inserts (UserId 0, with the generated password) or updates a user (the password stays);
-- the user's id out.
CREATE OR REPLACE PROCEDURE usp_mst_SaveUser_v2(IN FirstName VARCHAR(100), IN LastName VARCHAR(100),
  IN UserName VARCHAR(200), IN EmailId VARCHAR(200), IN Password VARCHAR(500), IN RoleId INT, IN IsActive VARCHAR(10),
  IN CompanyList VARCHAR(500), IN UserCompanyList VARCHAR(500), IN LanguageCode VARCHAR(20),
  IN DataLanguageCode VARCHAR(20), IN Edition VARCHAR(50), IN CreatedBy INT, IN ModifiedBy INT, INOUT UserId INT)
BEGIN
  DECLARE active TINYINT DEFAULT IF(IsActive IN ('1', 'true'), 1, 0);
  IF COALESCE(UserId, 0) = 0 THEN
    INSERT INTO eSales_Users (UserName, Password, FirstName, LastName, EmailId, RoleId, IsActive, CompanyList,
        UserCompanyList, LanguageCode, DataLanguageCode, Edition, CreatedBy, CreatedOn)
      VALUES (UserName, Password, FirstName, LastName, EmailId, RoleId, active, CompanyList,
        UserCompanyList, LanguageCode, DataLanguageCode, Edition, COALESCE(NULLIF(CreatedBy, 0), ModifiedBy), UTC_TIMESTAMP());
    SET UserId = LAST_INSERT_ID();
  ELSE
    UPDATE eSales_Users U
       SET U.UserName = UserName, U.FirstName = FirstName, U.LastName = LastName, U.EmailId = EmailId, U.RoleId = RoleId,
           U.IsActive = active, U.CompanyList = CompanyList, U.UserCompanyList = UserCompanyList,
           U.LanguageCode = LanguageCode, U.DataLanguageCode = DataLanguageCode, U.Edition = Edition,
           U.ModifiedBy = ModifiedBy, U.ModifiedOn = UTC_TIMESTAMP()
     WHERE U.UserID = UserId;
  END IF;
END //

-- 047 RemoveUser: the user and the user's tokens go.
CREATE OR REPLACE PROCEDURE usp_mst_DeleteUser_v2(IN UserId INT)
BEGIN
  DELETE T FROM eSales_AccessTokens T WHERE T.UserId = UserId;
  DELETE U FROM eSales_Users U WHERE U.UserID = UserId;
END //

-- 047 ChangePassword: the new (encrypted) password of the user name.
CREATE OR REPLACE PROCEDURE usp_mst_UpdatePassword_v2(IN Password VARCHAR(500), IN UserName VARCHAR(200))
BEGIN
  UPDATE eSales_Users U SET U.Password = Password, U.ModifiedOn = UTC_TIMESTAMP() WHERE U.UserName = UserName;
END //

-- 047 IsUserExists: a row when the user name is taken.
CREATE OR REPLACE PROCEDURE usp_mst_CheckUserExists_v2(IN UserName VARCHAR(200))
BEGIN
  SELECT U.UserID FROM eSales_Users U WHERE U.UserName = UserName;
END //

-- Roles and menus ----------------------------------------------------------------------------------------------
-- 047 GetRoles: one page of roles (WHERE fragment on R.), then the total.
CREATE OR REPLACE PROCEDURE usp_mst_GetRoles_v2(IN iPageIndex VARCHAR(20), IN iPageSize VARCHAR(20),
  IN strWhereClause TEXT, IN strOrderBy VARCHAR(500))
BEGIN
  DECLARE pageIndex INT DEFAULT CAST(COALESCE(NULLIF(TRIM(iPageIndex), ''), '0') AS SIGNED);
  DECLARE pageSize INT DEFAULT CAST(COALESCE(NULLIF(TRIM(iPageSize), ''), '0') AS SIGNED);
  DECLARE source TEXT DEFAULT CONCAT(
    ' FROM eSales_Roles R LEFT JOIN eSales_Users C ON C.UserID = R.CreatedBy LEFT JOIN eSales_Users M ON M.UserID = R.ModifiedBy',
    IF(COALESCE(TRIM(strWhereClause), '') = '', '', CONCAT(' WHERE ', strWhereClause)));
  SET @eSalesRolesSkip = IF(pageIndex > 0 AND pageSize > 0, (pageIndex - 1) * pageSize, 0);
  SET @eSalesRolesTake = IF(pageIndex > 0 AND pageSize > 0, pageSize, 2147483647);
  EXECUTE IMMEDIATE CONCAT(
    'SELECT R.RoleId, R.RoleName, R.RoleDescription, R.IsActive, R.CreatedBy, CONCAT_WS('' '', C.FirstName, C.LastName) AS CreatedByUser,',
    ' R.CreatedOn, R.ModifiedBy, CONCAT_WS('' '', M.FirstName, M.LastName) AS ModifiedByUser, R.ModifiedOn',
    source, ' ORDER BY ', IF(COALESCE(TRIM(strOrderBy), '') = '', 'R.RoleId', strOrderBy), ' LIMIT ?, ?')
    USING @eSalesRolesSkip, @eSalesRolesTake;
  EXECUTE IMMEDIATE CONCAT('SELECT COUNT(*) AS TotalRecords', source);
END //

-- 047 SaveRoleDetails: inserts (RoleId 0) or updates a role; the role's id out.
CREATE OR REPLACE PROCEDURE usp_mst_SaveRole_v2(IN RoleName VARCHAR(100), IN RoleDesc VARCHAR(500), IN IsActive VARCHAR(10),
  IN ModifiedBy INT, INOUT RoleId INT)
BEGIN
  DECLARE active TINYINT DEFAULT IF(IsActive IN ('1', 'true'), 1, 0);
  IF COALESCE(RoleId, 0) = 0 THEN
    INSERT INTO eSales_Roles (RoleName, RoleDescription, IsActive, CreatedBy, CreatedOn)
      VALUES (RoleName, RoleDesc, active, ModifiedBy, UTC_TIMESTAMP());
    SET RoleId = LAST_INSERT_ID();
  ELSE
    UPDATE eSales_Roles R SET R.RoleName = RoleName, R.RoleDescription = RoleDesc, R.IsActive = active,
           R.ModifiedBy = ModifiedBy, R.ModifiedOn = UTC_TIMESTAMP()
     WHERE R.RoleId = RoleId;
  END IF;
END //

-- 047 IsRoleExists: a row when the role name is taken.
CREATE OR REPLACE PROCEDURE usp_mst_CheckRoleExists_v2(IN RoleName VARCHAR(100))
BEGIN
  SELECT R.RoleId FROM eSales_Roles R WHERE R.RoleName = RoleName;
END //

-- 047 GetAllMenus: every menu.
CREATE OR REPLACE PROCEDURE usp_mst_GetAllMenus_v2()
BEGIN
  SELECT M.MenuId, M.MenuCode, M.MenuName FROM eSales_Menus M ORDER BY M.MenuId;
END //

-- 047 SaveRoleMenuMap: the role's right on a menu (a new mapping, or the existing one for the role and menu);
-- the mapping's id out.
CREATE OR REPLACE PROCEDURE usp_mst_SaveRoleMenuMappings_v2(IN RoleId INT, IN MenuId INT, IN IsView VARCHAR(10),
  IN ModifiedBy INT, INOUT RoleMenuMappingId INT)
BEGIN
  INSERT INTO eSales_RoleMenuMappings (RoleId, MenuId, IsView, ModifiedBy, ModifiedOn)
    VALUES (RoleId, MenuId, IF(IsView IN ('1', 'true'), 1, 0), ModifiedBy, UTC_TIMESTAMP())
    ON DUPLICATE KEY UPDATE IsView = VALUES(IsView), ModifiedBy = VALUES(ModifiedBy), ModifiedOn = VALUES(ModifiedOn);
  SELECT RM.RoleMenuMapId INTO RoleMenuMappingId FROM eSales_RoleMenuMappings RM WHERE RM.RoleId = RoleId AND RM.MenuId = MenuId;
END //

-- Lists, mail templates, configuration ------------------------------------------------------------------------
-- 047 GetEdition: the editions (Code, Name), then the total.
CREATE OR REPLACE PROCEDURE usp_mst_GetEditions_v2(IN iPageIndex VARCHAR(20), IN iPageSize VARCHAR(20),
  IN strWhereClause TEXT, IN strOrderBy VARCHAR(500))
BEGIN
  SELECT E.Code, E.Name FROM eSales_Editions E ORDER BY E.Name;
  SELECT COUNT(*) AS TotalRecords FROM eSales_Editions;
END //

-- 047 GetLanguages: the interface languages (callFrom "") or the data languages (callFrom "data"), then the total.
CREATE OR REPLACE PROCEDURE usp_mst_GetLanguages_v2(IN iPageIndex VARCHAR(20), IN iPageSize VARCHAR(20),
  IN strWhereClause TEXT, IN strOrderBy VARCHAR(500), IN callFrom VARCHAR(50))
BEGIN
  SELECT L.Code AS LanguageCode, L.LanguageDesc, L.ERPCultureID, '' AS CreatedBy, '' AS ModifiedBy, '' AS CreatedOn,
         '' AS ModifiedOn, 'True' AS IsActive
    FROM eSales_Languages L
   WHERE IF(COALESCE(callFrom, '') = 'data', L.IsDataLanguage, L.IsInterfaceLanguage) = 1
   ORDER BY L.LanguageDesc;
  SELECT COUNT(*) AS TotalRecords FROM eSales_Languages L
   WHERE IF(COALESCE(callFrom, '') = 'data', L.IsDataLanguage, L.IsInterfaceLanguage) = 1;
END //

-- 047 GetEmailTemplate: the template (Subject, Body) of a code.
CREATE OR REPLACE PROCEDURE usp_mst_GetEmailTemplate_v2(IN strCode VARCHAR(50))
BEGIN
  SELECT T.Code, T.Subject, T.Body FROM eSales_EmailTemplates T WHERE T.Code = strCode;
END //

-- 047 SaveApplicationConfig: one configuration row (a new key is added).
CREATE OR REPLACE PROCEDURE usp_mst_SaveApplicationConfigurations_v2(IN strConfigurationKey VARCHAR(100),
  IN strConfigurationValue TEXT, IN ModifiedBy VARCHAR(100))
BEGIN
  INSERT INTO eSales_ApplicationConfigurations (ConfigurationKey, ConfigurationValue, ModifiedBy, ModifiedOn)
    VALUES (strConfigurationKey, strConfigurationValue, ModifiedBy, UTC_TIMESTAMP())
    ON DUPLICATE KEY UPDATE ConfigurationValue = VALUES(ConfigurationValue), ModifiedBy = VALUES(ModifiedBy),
      ModifiedOn = VALUES(ModifiedOn);
END //

-- 020 SaveKeyVaultConfiguration / UpdateKeyVaultConfiguration: the tenant's Key Vault row (values arrive encrypted).
CREATE OR REPLACE PROCEDURE usp_SaveKeyVaultConfiguration(IN KeyVaultURL VARCHAR(500), IN ClientID VARCHAR(500),
  IN ClientSecret VARCHAR(500), IN TenantID VARCHAR(500), IN Product VARCHAR(50), IN Environment VARCHAR(50),
  IN CreatedBy VARCHAR(100), IN TenantCode VARCHAR(50), IN Company VARCHAR(20), IN EnterpriseUnit VARCHAR(50),
  IN IsActive VARCHAR(10))
BEGIN
  INSERT INTO eSales_ER_DataBaseInfo (Product, Environment, Company, EnterpriseUnit, TenantCode, KeyVaultURL, ClientID,
      TenantID, ClientSecret, IsActive, CreatedBy, CreatedOn)
    VALUES (Product, Environment, Company, COALESCE(EnterpriseUnit, ''), TenantCode, KeyVaultURL, ClientID,
      TenantID, ClientSecret, IF(IsActive IN ('1', 'true'), 1, 0), CreatedBy, UTC_TIMESTAMP());
  SELECT LAST_INSERT_ID() AS Id;
END //

CREATE OR REPLACE PROCEDURE usp_UpdateKeyVaultConfiguration(IN KeyVaultURL VARCHAR(500), IN ClientID VARCHAR(500),
  IN ClientSecret VARCHAR(500), IN TenantID VARCHAR(500), IN Product VARCHAR(50), IN Environment VARCHAR(50),
  IN ModifiedBy VARCHAR(100), IN TenantCode VARCHAR(50), IN Company VARCHAR(20), IN EnterpriseUnit VARCHAR(50),
  IN IsActive VARCHAR(10))
BEGIN
  UPDATE eSales_ER_DataBaseInfo K
     SET K.KeyVaultURL = KeyVaultURL, K.ClientID = ClientID, K.ClientSecret = ClientSecret, K.TenantID = TenantID,
         K.TenantCode = TenantCode, K.IsActive = IF(IsActive IN ('1', 'true'), 1, 0), K.ModifiedBy = ModifiedBy,
         K.ModifiedOn = UTC_TIMESTAMP()
   WHERE K.Product = Product AND K.Environment = Environment AND K.Company = Company
     AND K.EnterpriseUnit = COALESCE(EnterpriseUnit, '');
  SELECT ROW_COUNT() AS RowsChanged;
END //

-- Image library ------------------------------------------------------------------------------------------------
-- 046 SaveImageDetils: Id 0 adds a picture's row; an existing Id marks that picture deleted. Rows changed.
CREATE OR REPLACE PROCEDURE usp_mst_SaveImageData_v2(IN Id INT, IN UserId INT, IN Screen VARCHAR(50),
  IN SearchString VARCHAR(200), IN CompanyList VARCHAR(500), IN PictureName VARCHAR(260), IN TimeZone VARCHAR(100),
  IN Pid VARCHAR(100))
BEGIN
  IF COALESCE(Id, 0) = 0 THEN
    INSERT INTO eSales_UploadedImages (UserId, Screen, SearchString, CompanyList, PictureName, TimeZone, ImagePid, UploadedOn)
      VALUES (UserId, Screen, SearchString, CompanyList, PictureName, TimeZone, COALESCE(NULLIF(Pid, ''), '0'), UTC_TIMESTAMP());
  ELSE
    UPDATE eSales_UploadedImages R SET R.IsDeleted = 1, R.DeletedOn = UTC_TIMESTAMP() WHERE R.Id = Id;
  END IF;
END //

-- 046 GetImages: one page (1-based; 0 = every row) of picture rows (WHERE fragment on R.), newest first unless
-- the caller orders them, then the total.
CREATE OR REPLACE PROCEDURE usp_mst_GetUploadedImages_v2(IN iPageIndex VARCHAR(20), IN iPageSize VARCHAR(20),
  IN strWhereClause TEXT, IN strOrderBy VARCHAR(500))
BEGIN
  DECLARE pageIndex INT DEFAULT CAST(COALESCE(NULLIF(TRIM(iPageIndex), ''), '0') AS SIGNED);
  DECLARE pageSize INT DEFAULT CAST(COALESCE(NULLIF(TRIM(iPageSize), ''), '0') AS SIGNED);
  DECLARE source TEXT DEFAULT CONCAT(' FROM eSales_UploadedImages R',
    IF(COALESCE(TRIM(strWhereClause), '') = '', '', CONCAT(' WHERE ', strWhereClause)));
  SET @eSalesImagesSkip = IF(pageIndex > 0 AND pageSize > 0, (pageIndex - 1) * pageSize, 0);
  SET @eSalesImagesTake = IF(pageIndex > 0 AND pageSize > 0, pageSize, 2147483647);
  EXECUTE IMMEDIATE CONCAT(
    'SELECT R.Id, R.UserId, R.Screen, R.SearchString, R.CompanyList, R.PictureName, R.TimeZone, R.ImagePid,',
    ' R.UploadedOn, R.IsDeleted, R.DeletedOn', source,
    ' ORDER BY ', IF(COALESCE(TRIM(strOrderBy), '') = '', 'R.Id DESC', strOrderBy), ' LIMIT ?, ?')
    USING @eSalesImagesSkip, @eSalesImagesTake;
  EXECUTE IMMEDIATE CONCAT('SELECT COUNT(*) AS TotalRecords', source);
END //

DELIMITER ;
