-- eSales parts (038 Part.Data over the eSales DataManager, for the eSalesPartServices jobs): the
-- parts catalogue, stock by warehouse, replacement and alternate parts, with the search and
-- auto-suggest procedures. Names as 014 ExtendDBProperties gives them (SPSuffix v2); tables named
-- in 014's query-mode SQL keep that name. Part prices come from the ERP (ESAPartsPricing in
-- stubs/Erp/erp_data.json) while CYRANIAIntegration is on, else from PartsPrice (GET_PARTS_PRICE =
-- usp_GetPartsPrice, the name 025 gives it), the same prices.
USE melnelin;

CREATE TABLE IF NOT EXISTS PartDetails (
  CompanyName             VARCHAR(20)   NOT NULL,
  PartCode                VARCHAR(30)   NOT NULL,
  PartDescription         VARCHAR(100)  NOT NULL,
  ABCClass                VARCHAR(5)    NOT NULL DEFAULT '',
  StockStatus             VARCHAR(20)   NOT NULL DEFAULT '',
  Replaced                VARCHAR(5)    NOT NULL DEFAULT 'No',
  ReplacedPartCode        VARCHAR(30)   NOT NULL DEFAULT '',
  ManufacturerCode        VARCHAR(20)   NOT NULL,
  ManufacturerDescription VARCHAR(100)  NOT NULL,
  InventoryUnit           VARCHAR(10)   NOT NULL DEFAULT 'EA',
  UnitDescription         VARCHAR(50)   NOT NULL DEFAULT 'Each',
  Availability            DOUBLE        NOT NULL DEFAULT 0,
  Weight                  DOUBLE        NOT NULL DEFAULT 0,
  WeightUnit              VARCHAR(10)   NOT NULL DEFAULT 'kg',
  PartGroup               VARCHAR(30)   NOT NULL DEFAULT '',
  Currency                VARCHAR(5)    NOT NULL DEFAULT 'USD',
  PRIMARY KEY (CompanyName, PartCode)
);

CREATE TABLE IF NOT EXISTS WarehouseDetails (
  CompanyName   VARCHAR(20) NOT NULL,
  PartCode      VARCHAR(30) NOT NULL,
  Warehouse     VARCHAR(20) NOT NULL,
  WarehouseType VARCHAR(20) NOT NULL,
  OnHand        DOUBLE      NOT NULL DEFAULT 0,
  OnOrder       DOUBLE      NOT NULL DEFAULT 0,
  Allocated     DOUBLE      NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, PartCode, Warehouse)
);

-- ParentPartCode is replaced by ReplacedPartCode.
CREATE TABLE IF NOT EXISTS ReplacePartDetails (
  CompanyName      VARCHAR(20) NOT NULL,
  ParentPartCode   VARCHAR(30) NOT NULL,
  ReplacedPartCode VARCHAR(30) NOT NULL,
  PRIMARY KEY (CompanyName, ParentPartCode, ReplacedPartCode)
);

CREATE TABLE IF NOT EXISTS AlternatePartDetails (
  CompanyName       VARCHAR(20) NOT NULL,
  ParentPartCode    VARCHAR(30) NOT NULL,
  AlternatePartCode VARCHAR(30) NOT NULL,
  Type              VARCHAR(20) NOT NULL,
  DisplayDetail     BOOLEAN     NOT NULL DEFAULT TRUE,
  PRIMARY KEY (CompanyName, ParentPartCode, AlternatePartCode)
);

-- A part's list price, core charge and discounts, the gross amount and the final amount the customer pays.
CREATE TABLE IF NOT EXISTS PartsPrice (
  CompanyName         VARCHAR(20)   NOT NULL,
  PartCode            VARCHAR(30)   NOT NULL,
  ListPrice           DECIMAL(12,2) NOT NULL,
  CoreCharge          DECIMAL(12,2) NOT NULL DEFAULT 0,
  OrderDiscount       DECIMAL(5,2)  NOT NULL DEFAULT 0,
  OrderDiscountAmount DECIMAL(12,2) NOT NULL DEFAULT 0,
  PartDiscount        DECIMAL(5,2)  NOT NULL DEFAULT 0,
  PartDiscountAmount  DECIMAL(12,2) NOT NULL DEFAULT 0,
  TotalGrossAmount    DECIMAL(12,2) NOT NULL,
  FinalAmount         DECIMAL(12,2) NOT NULL,
  PRIMARY KEY (CompanyName, PartCode)
);

INSERT IGNORE INTO PartDetails (CompanyName, PartCode, PartDescription, ABCClass, StockStatus, Replaced, ReplacedPartCode,
    ManufacturerCode, ManufacturerDescription, InventoryUnit, UnitDescription, Availability, Weight, WeightUnit, PartGroup, Currency) VALUES
  ('100', '1R-0750',  'Fuel Filter',                  'A', 'In Stock',     'No',  '',         'CAT', 'Caterpillar', 'EA', 'Each', 44, 0.6, 'kg', 'Filters',  'USD'),
  ('100', '1R-0751',  'Fuel Filter, High Efficiency', 'B', 'In Stock',     'No',  '',         'CAT', 'Caterpillar', 'EA', 'Each', 8,  0.7, 'kg', 'Filters',  'USD'),
  ('100', '326-1643', 'Fuel Injector',                'A', 'In Stock',     'No',  '',         'CAT', 'Caterpillar', 'EA', 'Each', 5,  1.9, 'kg', 'Fuel',     'USD'),
  ('100', '10R-7224', 'Fuel Injector (superseded)',   'C', 'Out of Stock', 'Yes', '326-1643', 'CAT', 'Caterpillar', 'EA', 'Each', 0,  1.9, 'kg', 'Fuel',     'USD'),
  ('200', '1R-0750',  'Fuel Filter',                  'A', 'In Stock',     'No',  '',         'CAT', 'Caterpillar', 'EA', 'Each', 12, 0.6, 'kg', 'Filters',  'USD');

INSERT IGNORE INTO PartsPrice (CompanyName, PartCode, ListPrice, CoreCharge, OrderDiscount, OrderDiscountAmount, PartDiscount,
    PartDiscountAmount, TotalGrossAmount, FinalAmount) VALUES
  ('100', '1R-0750',  26.00,  0.00,  5, 1.30,  3, 0.78, 23.92,  23.92),
  ('100', '326-1643', 450.00, 35.00, 5, 22.50, 0, 0.00, 462.50, 462.50),
  ('100', '1R-0751',  31.00,  0.00,  0, 0.00,  0, 0.00, 31.00,  31.00),
  ('100', '10R-7224', 410.00, 35.00, 0, 0.00,  0, 0.00, 445.00, 445.00),
  ('200', '1R-0750',  24.50,  0.00,  0, 0.00,  2, 0.49, 24.01,  24.01);

INSERT IGNORE INTO WarehouseDetails (CompanyName, PartCode, Warehouse, WarehouseType, OnHand, OnOrder, Allocated) VALUES
  ('100', '1R-0750',  'HOU-MAIN', 'Main',   40, 10, 6),
  ('100', '1R-0750',  'DAL-BR',   'Branch', 12, 0,  2),
  ('100', '326-1643', 'HOU-MAIN', 'Main',   5,  2,  0),
  ('200', '1R-0750',  'SAT-MAIN', 'Main',   12, 0,  0);

INSERT IGNORE INTO ReplacePartDetails (CompanyName, ParentPartCode, ReplacedPartCode) VALUES
  ('100', '10R-7224', '326-1643');

INSERT IGNORE INTO AlternatePartDetails (CompanyName, ParentPartCode, AlternatePartCode, Type, DisplayDetail) VALUES
  ('100', '1R-0750', '1R-0751', 'Upgrade', TRUE);

DELIMITER //

-- Part code auto-suggest.
CREATE OR REPLACE PROCEDURE eSales_PartAutoSuggest_v2(IN PartCode VARCHAR(30), IN CompanyName VARCHAR(20))
BEGIN
  SELECT p.PartCode FROM PartDetails p
   WHERE p.CompanyName = CompanyName AND p.PartCode LIKE CONCAT('%', PartCode, '%')
   ORDER BY p.PartCode;
END //

-- One part (the columns SearchParts and GetPartDetails read), with its number of alternates.
CREATE OR REPLACE PROCEDURE eSales_GetPartDetails_v2(IN PartCode VARCHAR(30), IN CompanyName VARCHAR(20))
BEGIN
  SELECT p.PartCode, p.PartDescription, p.ABCClass, p.StockStatus, p.Replaced, p.ReplacedPartCode, p.ManufacturerCode,
         p.ManufacturerDescription, p.InventoryUnit, p.UnitDescription, p.Availability, p.Weight, p.WeightUnit, p.PartGroup,
         (SELECT COUNT(*) FROM AlternatePartDetails a WHERE a.CompanyName = p.CompanyName AND a.ParentPartCode = p.PartCode) AS AlternatePartCount,
         p.Currency
    FROM PartDetails p
   WHERE p.CompanyName = CompanyName AND p.PartCode = PartCode;
END //

-- Part search: code and description contain the keys, manufacturer in the comma list, in stock
-- when asked; one page (0-based page index, size 0 = all) in the order asked (strOrderBy, the
-- code's own "column direction" fragment), then TotalRecords. 038 leaves out an empty code,
-- description or manufacturer list: those parameters arrive as NULL.
CREATE OR REPLACE PROCEDURE eSales_GetParts_AdvanceSearch_v2(IN PartCode VARCHAR(30), IN PartDescription VARCHAR(100),
    IN ManufacturerCodeList VARCHAR(500), IN iPageIndex VARCHAR(20), IN iPageSize VARCHAR(20), IN strOrderBy VARCHAR(200),
    IN InStockStatus VARCHAR(10), IN CompanyName VARCHAR(20))
BEGIN
  SET @eSalesPartSize = eSales_PageSize(iPageSize);
  SET @eSalesPartOffset = eSales_PageOffset(iPageIndex, iPageSize);
  DROP TEMPORARY TABLE IF EXISTS tmp_parts;
  CREATE TEMPORARY TABLE tmp_parts AS
    SELECT p.PartCode, p.PartDescription, p.ABCClass, p.StockStatus, p.Replaced, p.ReplacedPartCode, p.ManufacturerCode,
           p.ManufacturerDescription, p.InventoryUnit, p.UnitDescription, p.Availability, p.Weight, p.WeightUnit, p.PartGroup,
           (SELECT COUNT(*) FROM AlternatePartDetails a WHERE a.CompanyName = p.CompanyName AND a.ParentPartCode = p.PartCode) AS AlternatePartCount,
           p.Currency
      FROM PartDetails p
     WHERE p.CompanyName = CompanyName
       AND (IFNULL(PartCode, '') = '' OR p.PartCode LIKE CONCAT('%', PartCode, '%'))
       AND (IFNULL(PartDescription, '') = '' OR p.PartDescription LIKE CONCAT('%', PartDescription, '%'))
       AND eSales_InList(p.ManufacturerCode, ManufacturerCodeList)
       AND (LOWER(IFNULL(InStockStatus, '')) NOT IN ('1', 'true') OR p.Availability > 0);
  SET @eSalesPartQuery = CONCAT('SELECT * FROM tmp_parts ORDER BY ',
    IF(TRIM(IFNULL(strOrderBy, '')) = '', 'PartCode', strOrderBy), ' LIMIT ?, ?');
  PREPARE eSalesPartStmt FROM @eSalesPartQuery;
  EXECUTE eSalesPartStmt USING @eSalesPartOffset, @eSalesPartSize;
  DEALLOCATE PREPARE eSalesPartStmt;
  SELECT COUNT(*) AS TotalRecords FROM tmp_parts;
  DROP TEMPORARY TABLE tmp_parts;
END //

-- Stock of a part by warehouse.
CREATE OR REPLACE PROCEDURE eSales_GetPartAvailability_v2(IN PartCode VARCHAR(30), IN CompanyName VARCHAR(20))
BEGIN
  SELECT w.PartCode, w.Warehouse, w.WarehouseType, w.OnHand, w.OnOrder, w.Allocated, w.OnHand - w.Allocated AS Available
    FROM WarehouseDetails w
   WHERE w.CompanyName = CompanyName AND w.PartCode = PartCode
   ORDER BY w.Warehouse;
END //

-- The parts that replace a part, with their availability (a whole number).
CREATE OR REPLACE PROCEDURE usp_GetReplacedPart(IN ParentPartCode VARCHAR(30), IN CompanyName VARCHAR(20))
BEGIN
  SELECT r.ParentPartCode, r.ReplacedPartCode, IFNULL(p.ManufacturerCode, '') AS ManufacturerCode,
         CAST(IFNULL(p.Availability, 0) AS SIGNED) AS Availability
    FROM ReplacePartDetails r
    LEFT JOIN PartDetails p ON p.CompanyName = r.CompanyName AND p.PartCode = r.ReplacedPartCode
   WHERE r.CompanyName = CompanyName AND r.ParentPartCode = ParentPartCode
   ORDER BY r.ReplacedPartCode;
END //

-- GET_PARTS_PRICE (usp_GetPartsPrice): @PartCode @CompanyName.
CREATE OR REPLACE PROCEDURE usp_GetPartsPrice(IN PartCode VARCHAR(30), IN CompanyName VARCHAR(20))
BEGIN
  SELECT p.PartCode, p.ListPrice, p.CoreCharge, p.OrderDiscount, p.OrderDiscountAmount, p.PartDiscount, p.PartDiscountAmount,
         p.TotalGrossAmount, p.FinalAmount
    FROM PartsPrice p
   WHERE p.CompanyName = CompanyName AND p.PartCode = PartCode;
END //

-- The alternates of a part.
CREATE OR REPLACE PROCEDURE eSales_GetAlternateParts_v2(IN ParentPartCode VARCHAR(30), IN CompanyName VARCHAR(20))
BEGIN
  SELECT a.ParentPartCode, a.AlternatePartCode, IFNULL(p.PartDescription, '') AS PartDescription,
         IFNULL(p.ManufacturerCode, '') AS ManufacturerCode, IFNULL(p.ManufacturerDescription, '') AS ManufacturerDescription,
         a.Type, a.DisplayDetail
    FROM AlternatePartDetails a
    LEFT JOIN PartDetails p ON p.CompanyName = a.CompanyName AND p.PartCode = a.AlternatePartCode
   WHERE a.CompanyName = CompanyName AND a.ParentPartCode = ParentPartCode
   ORDER BY a.AlternatePartCode;
END //

DELIMITER ;
