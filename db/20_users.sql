-- eInspection users and sign-in (027 User.Data through 021 Authentication.ValidateUser): the users and roles
-- tables, usp_ValidateUser_<Version> (the user's row by user name, or by principal name when IsPrincipleName
-- is 'true'; the password is checked by the business layer, which decrypts the stored one) and
-- usp_sec_GenerateAccessToken (a new token for the user, unversioned as 025 names it).
-- Passwords are stored as 044 Security.Encrypt makes them (EncryptionKey "melnelin-tests").
USE melnelin;

CREATE TABLE IF NOT EXISTS eInspection_Roles (
  RoleId          INT AUTO_INCREMENT PRIMARY KEY,
  RoleName        VARCHAR(100) NOT NULL,
  RoleDescription VARCHAR(500),
  IsActive        TINYINT(1) NOT NULL DEFAULT 1
);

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

CREATE TABLE IF NOT EXISTS eInspection_AccessTokens (
  UserId      INT NOT NULL,
  AccessToken CHAR(36) NOT NULL,
  CreatedOn   DATETIME NOT NULL
);

INSERT IGNORE INTO eInspection_Roles (RoleId, RoleName, RoleDescription) VALUES (1, 'Administrator', 'All rights');
-- The administrator: user name admin, password admin.
INSERT IGNORE INTO eInspection_Users (UserID, UserName, Password, FirstName, LastName, EmailId, RoleId, CompanyList, DealerCode)
  VALUES (1, 'admin', '6s8K+HovEOP3lKeshE13LZp6cYnW8aXY0r96jzCOa08=', 'System', 'Administrator', 'admin@localhost', 1, '100', 'DEALER');

DELIMITER //

CREATE OR REPLACE PROCEDURE usp_ValidateUser_2(
  IN UserName VARCHAR(200), IN Password VARCHAR(500), IN ADAuthentication VARCHAR(10),
  IN LastLoginDate VARCHAR(50), IN IsPrincipleName VARCHAR(10))
BEGIN
  SELECT U.*, R.RoleName
    FROM eInspection_Users U JOIN eInspection_Roles R ON R.RoleId = U.RoleId
   WHERE U.IsActive = 1
     AND (U.UserName = UserName OR (IsPrincipleName = 'true' AND U.PrincipalName = UserName));
END //

CREATE OR REPLACE PROCEDURE usp_sec_GenerateAccessToken(IN UserId INT, INOUT AccessToken CHAR(36))
BEGIN
  SET AccessToken = UUID();
  INSERT INTO eInspection_AccessTokens (UserId, AccessToken, CreatedOn) VALUES (UserId, AccessToken, UTC_TIMESTAMP());
  UPDATE eInspection_Users U SET U.LastLoggedInTime = UTC_TIMESTAMP() WHERE U.UserID = UserId;
END //

DELIMITER ;
