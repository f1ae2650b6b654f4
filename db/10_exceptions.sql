-- The exception log: eInspection's error log (usp_SaveErrorLogDetails_<Version>, 041 ExceptionDBHelper)
-- and the eInfra application log that both products list (usp_eInfra_SaveAppLogDetails_<SPSuffix>,
-- 017 ExceptionHandler.SaveException; usp_eInfra_GetExceptions[_<SPSuffix>], 017 GetAllException).
-- Version = 2 and SPSuffix = v2 (see 00_setup.sql).
USE melnelin;

CREATE TABLE IF NOT EXISTS ErrorLogDetails (
  ErrorID          INT AUTO_INCREMENT PRIMARY KEY,
  Referrer         TEXT,
  ReferrerFormData LONGTEXT,
  QueryStringData  TEXT,
  Source           TEXT,
  Message          LONGTEXT,
  StackTrace       LONGTEXT,
  TargetSite       TEXT,
  MsgType          VARCHAR(500),
  ExceptionType    VARCHAR(500),
  ApplicationLayer VARCHAR(200),
  DealerCode       VARCHAR(100),
  CreatedBy        VARCHAR(100),
  CreatedDate      DATETIME NOT NULL,
  UserAgent        TEXT
);

CREATE TABLE IF NOT EXISTS eInfra_AppLogDetails (
  ErrorID          INT AUTO_INCREMENT PRIMARY KEY,
  Referrer         TEXT,
  ReferrerFormData LONGTEXT,
  QueryStringData  TEXT,
  Source           TEXT,
  Message          LONGTEXT,
  StackTrace       LONGTEXT,
  TargetSite       TEXT,
  MsgType          VARCHAR(500),
  ExceptionType    VARCHAR(500),
  ApplicationLayer VARCHAR(200),
  ApplicationName  VARCHAR(100),
  CreatedBy        VARCHAR(100),
  CreatedDate      DATETIME NOT NULL
);

DELIMITER //

-- 041 ExceptionDBHelper.AddErrorDetails: the logged values in, the new ErrorID out.
CREATE OR REPLACE PROCEDURE usp_SaveErrorLogDetails_2(
  IN Referrer TEXT, IN ReferrerFormData LONGTEXT, IN QueryStringData TEXT, IN Source TEXT,
  IN Message LONGTEXT, IN StackTrace LONGTEXT, IN TargetSite TEXT, IN MsgType VARCHAR(500),
  IN ExceptionType VARCHAR(500), IN ApplicationLayer VARCHAR(200), IN DealerCode VARCHAR(100),
  IN CreatedBy VARCHAR(100), IN CreatedDate DATETIME, IN UserAgent TEXT, INOUT ErrorID INT)
BEGIN
  INSERT INTO ErrorLogDetails (Referrer, ReferrerFormData, QueryStringData, Source, Message, StackTrace,
      TargetSite, MsgType, ExceptionType, ApplicationLayer, DealerCode, CreatedBy, CreatedDate, UserAgent)
    VALUES (Referrer, ReferrerFormData, QueryStringData, Source, Message, StackTrace,
      TargetSite, MsgType, ExceptionType, ApplicationLayer, DealerCode, CreatedBy, COALESCE(CreatedDate, UTC_TIMESTAMP()), UserAgent);
  SET ErrorID = LAST_INSERT_ID();
END //

-- 017 ExceptionHandler.SaveException. CreationTime arrives as text, e.g. "05-Mar-2024 03:07:09 PM"
-- (035 SaveException) or "2024-03-05 15:07:09"; anything else is stamped with the current time.
CREATE OR REPLACE PROCEDURE usp_eInfra_SaveAppLogDetails_v2(
  IN Message LONGTEXT, IN CreationTime VARCHAR(100), IN Referrer TEXT, IN ReferrerFormData LONGTEXT,
  IN QueryString TEXT, IN Source TEXT, IN StackTrace LONGTEXT, IN TargetSite TEXT, IN MsgType VARCHAR(500),
  IN ExceptionType VARCHAR(500), IN ApplicationLayer VARCHAR(200), IN ApplicationName VARCHAR(100),
  IN CreatedBy VARCHAR(100), INOUT ErrorID INT)
BEGIN
  DECLARE created DATETIME DEFAULT NULL;
  BEGIN
    -- 1411: the text is not a date in that form; the next form is tried.
    DECLARE CONTINUE HANDLER FOR 1411 BEGIN END;
    SET created = STR_TO_DATE(CreationTime, '%d-%b-%Y %h:%i:%s %p');
    IF created IS NULL THEN SET created = STR_TO_DATE(CreationTime, '%Y-%m-%d %H:%i:%s'); END IF;
  END;
  IF created IS NULL THEN SET created = NOW(); END IF;
  INSERT INTO eInfra_AppLogDetails (Referrer, ReferrerFormData, QueryStringData, Source, Message, StackTrace,
      TargetSite, MsgType, ExceptionType, ApplicationLayer, ApplicationName, CreatedBy, CreatedDate)
    VALUES (Referrer, ReferrerFormData, QueryString, Source, Message, StackTrace,
      TargetSite, MsgType, ExceptionType, ApplicationLayer, ApplicationName, CreatedBy, created);
  SET ErrorID = LAST_INSERT_ID();
END //

-- The exception list: one page of rows (1-based page index; "0"/"0" = every row) filtered by the
-- caller's WHERE fragment (e.g. " ErrorID IN ( 1,2 ) ") and sorted by its ORDER BY fragment (e.g.
-- "ErrorID DESC"), then the total row count as a second result set.
-- CreatedByUser: the creator's id (no user table is joined here).
CREATE OR REPLACE PROCEDURE usp_eInfra_GetExceptions(
  IN iPageIndex VARCHAR(20), IN iPageSize VARCHAR(20), IN strWhereClause TEXT, IN strOrderBy VARCHAR(500))
BEGIN
  DECLARE pageIndex INT DEFAULT CAST(COALESCE(NULLIF(TRIM(iPageIndex), ''), '0') AS SIGNED);
  DECLARE pageSize INT DEFAULT CAST(COALESCE(NULLIF(TRIM(iPageSize), ''), '0') AS SIGNED);
  DECLARE filter TEXT DEFAULT IF(COALESCE(TRIM(strWhereClause), '') = '', '', CONCAT(' WHERE ', strWhereClause));
  DECLARE ordering TEXT DEFAULT CONCAT(' ORDER BY ', IF(COALESCE(TRIM(strOrderBy), '') = '', 'ErrorID DESC', strOrderBy));
  DECLARE skipRows INT DEFAULT 0;
  DECLARE takeRows BIGINT DEFAULT 9223372036854775807;
  IF pageIndex > 0 AND pageSize > 0 THEN
    SET skipRows = (pageIndex - 1) * pageSize;
    SET takeRows = pageSize;
  END IF;
  SET @eInfraGetExceptionsSkip = skipRows, @eInfraGetExceptionsTake = takeRows;
  EXECUTE IMMEDIATE CONCAT(
    'SELECT ErrorID, Referrer, ReferrerFormData, QueryStringData, Source, Message, StackTrace, TargetSite,',
    ' MsgType, ExceptionType, ApplicationLayer, CreatedBy, CreatedBy AS CreatedByUser,',
    ' DATE_FORMAT(CreatedDate, ''%Y-%m-%d %H:%i:%s'') AS CreatedDate',
    ' FROM eInfra_AppLogDetails', filter, ordering, ' LIMIT ?, ?')
    USING @eInfraGetExceptionsSkip, @eInfraGetExceptionsTake;
  EXECUTE IMMEDIATE CONCAT('SELECT COUNT(*) AS TotalRecords FROM eInfra_AppLogDetails', filter);
END //

CREATE OR REPLACE PROCEDURE usp_eInfra_GetExceptions_v2(
  IN iPageIndex VARCHAR(20), IN iPageSize VARCHAR(20), IN strWhereClause TEXT, IN strOrderBy VARCHAR(500))
BEGIN
  CALL usp_eInfra_GetExceptions(iPageIndex, iPageSize, strWhereClause, strOrderBy);
END //

DELIMITER ;
