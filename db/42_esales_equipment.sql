-- eSales equipment catalogue (012 Equipment.Data over the eSales DataManager, for the
-- eSalesEquipmentServices jobs): product categories, models, units with their meters, texts,
-- linked sales orders and rental periods, the filter lists and auto-suggests, and the unit
-- grid's column order. Procedure names as 014 ExtendDBProperties gives them (SPSuffix v2,
-- the _ML forms where 012 calls them); each takes the parameters 012 sends. Tables named in
-- 014's query-mode SQL keep that name. The ERP-side data (pricing, configuration, texts,
-- service orders) is in stubs/Erp/erp_data.json; the prices the database path reads
-- (GET_EQUIPMENT_PRICING = usp_GetEquipmentProperty, the name 025 gives it) are in EquipmentPricing.
USE melnelin;

CREATE TABLE IF NOT EXISTS ProductCategory (
  CompanyName                VARCHAR(20)  NOT NULL,
  ProductCategoryCode        VARCHAR(20)  NOT NULL,
  ProductCategoryDescription VARCHAR(100) NOT NULL,
  PRIMARY KEY (CompanyName, ProductCategoryCode)
);

-- Models.
CREATE TABLE IF NOT EXISTS ProductSubCategories (
  CompanyName         VARCHAR(20)  NOT NULL,
  ModelCode           VARCHAR(30)  NOT NULL,
  Manufacturer        VARCHAR(20)  NOT NULL,
  ModelDescription    VARCHAR(100) NOT NULL,
  ProductCategoryCode VARCHAR(20)  NOT NULL,
  PRIMARY KEY (CompanyName, ModelCode, Manufacturer)
);

CREATE TABLE IF NOT EXISTS eSales_Manufacturers (
  CompanyName             VARCHAR(20)  NOT NULL,
  ManufacturerCode        VARCHAR(20)  NOT NULL,
  ManufacturerDescription VARCHAR(100) NOT NULL,
  PRIMARY KEY (CompanyName, ManufacturerCode)
);

CREATE TABLE IF NOT EXISTS eSales_LineOfBusiness (
  CompanyName    VARCHAR(20)  NOT NULL,
  LineOfBusiness VARCHAR(20)  NOT NULL,
  Description    VARCHAR(100) NOT NULL,
  PRIMARY KEY (CompanyName, LineOfBusiness)
);

CREATE TABLE IF NOT EXISTS eSales_RentalCategory (
  CompanyName VARCHAR(20)  NOT NULL,
  Code        VARCHAR(20)  NOT NULL,
  Description VARCHAR(100) NOT NULL,
  PRIMARY KEY (CompanyName, Code)
);

-- Units (the fleet).
CREATE TABLE IF NOT EXISTS EquipmentDetails (
  CompanyName              VARCHAR(20)  NOT NULL,
  UnitNo                   VARCHAR(50)  NOT NULL,
  SerialNo                 VARCHAR(50)  NOT NULL DEFAULT '',
  Description              VARCHAR(100) NOT NULL DEFAULT '',
  ModelCode                VARCHAR(30)  NOT NULL,
  Manufacturer             VARCHAR(20)  NOT NULL,
  ProductCategoryCode      VARCHAR(20)  NOT NULL,
  LineOfBusiness           VARCHAR(20)  NOT NULL DEFAULT '',
  ModelYear                INT          NOT NULL DEFAULT 0,
  EquipmentType            VARCHAR(30)  NOT NULL DEFAULT 'Unit',
  EquipmentUsedStatus      VARCHAR(20)  NOT NULL DEFAULT 'New',
  RentalCategory           VARCHAR(20)  NOT NULL DEFAULT '',
  PrepRepair               VARCHAR(20)  NOT NULL DEFAULT '',
  Allocated                BOOLEAN      NOT NULL DEFAULT FALSE,
  FleetStatus              VARCHAR(20)  NOT NULL DEFAULT 'Sales',
  OwnerEquipmentOffice     VARCHAR(20)  NOT NULL DEFAULT '',
  CurrentEquipmentOffice   VARCHAR(20)  NOT NULL DEFAULT '',
  RentalAvailabilityStatus VARCHAR(30)  NOT NULL DEFAULT '',
  SalesAvailabilityStatus  VARCHAR(30)  NOT NULL DEFAULT '',
  Address                  VARCHAR(200) NOT NULL DEFAULT '',
  PhysicalStatus           VARCHAR(30)  NOT NULL DEFAULT '',
  OwnershipStatus          VARCHAR(30)  NOT NULL DEFAULT '',
  EquipmentStatus          VARCHAR(30)  NOT NULL DEFAULT '',
  Latitude                 VARCHAR(20)  NULL,
  Longitude                VARCHAR(20)  NULL,
  ConfigurationCode        VARCHAR(30)  NOT NULL DEFAULT '',
  HistoricalUnitNo         VARCHAR(50)  NOT NULL DEFAULT '',
  VerbalText               VARCHAR(200) NOT NULL DEFAULT '',
  MeterReading             VARCHAR(20)  NOT NULL DEFAULT '',
  MeterType                VARCHAR(20)  NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, UnitNo)
);

CREATE TABLE IF NOT EXISTS EquipmentMeterReading (
  CompanyName   VARCHAR(20) NOT NULL,
  UnitNo        VARCHAR(50) NOT NULL,
  Meter1        VARCHAR(20) NOT NULL DEFAULT 'null',
  MeterReading1 VARCHAR(20) NOT NULL DEFAULT '',
  Meter2        VARCHAR(20) NOT NULL DEFAULT 'null',
  MeterReading2 VARCHAR(20) NOT NULL DEFAULT '',
  Meter3        VARCHAR(20) NOT NULL DEFAULT 'null',
  MeterReading3 VARCHAR(20) NOT NULL DEFAULT '',
  Meter4        VARCHAR(20) NOT NULL DEFAULT 'null',
  MeterReading4 VARCHAR(20) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, UnitNo)
);

-- ERP text numbers of a unit (the texts themselves come from the ERP's TextDetails).
CREATE TABLE IF NOT EXISTS Texts (
  CompanyName  VARCHAR(20) NOT NULL,
  UnitNo       VARCHAR(50) NOT NULL,
  EquipNumber  INT         NOT NULL DEFAULT 0,
  OptionNumber INT         NOT NULL DEFAULT 0,
  SpecNumber   INT         NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, UnitNo)
);

CREATE TABLE IF NOT EXISTS LinkedSalesOrder (
  CompanyName           VARCHAR(20)   NOT NULL,
  OrderNo               VARCHAR(30)   NOT NULL,
  UnitNo                VARCHAR(50)   NOT NULL,
  SoldToBusinessPartner VARCHAR(30)   NOT NULL,
  OrderDate             DATE          NULL,
  DeliveryDate          DATE          NULL,
  Amount                DECIMAL(14,2) NOT NULL DEFAULT 0,
  Tax                   DECIMAL(14,2) NOT NULL DEFAULT 0,
  EquipmentOffice       VARCHAR(20)   NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, OrderNo, UnitNo)
);

-- Periods a unit is out on a rental contract.
CREATE TABLE IF NOT EXISTS eSales_RentalUnavailability (
  CompanyName                    VARCHAR(20)  NOT NULL,
  UnitNo                         VARCHAR(50)  NOT NULL,
  ContractNo                     VARCHAR(30)  NOT NULL,
  CustomerCode                   VARCHAR(30)  NOT NULL,
  Customer                       VARCHAR(100) NOT NULL,
  UnavailableStartDate           DATE         NOT NULL,
  UnavailableEndDate             DATE         NOT NULL,
  RentalContractLineReturnStatus VARCHAR(30)  NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, UnitNo, ContractNo)
);

-- A unit's sales price, book value, LCC and formula cost, of the unit and of its configuration.
CREATE TABLE IF NOT EXISTS EquipmentPricing (
  CompanyName              VARCHAR(20)   NOT NULL,
  UnitNo                   VARCHAR(50)   NOT NULL,
  ModelCode                VARCHAR(30)   NOT NULL,
  SalesPrice               DECIMAL(14,2) NOT NULL DEFAULT 0,
  BookValue                DECIMAL(14,2) NOT NULL DEFAULT 0,
  ConfigurationSalesPrice  DECIMAL(14,2) NOT NULL DEFAULT 0,
  ConfigurationBookValue   DECIMAL(14,2) NOT NULL DEFAULT 0,
  LCC                      DECIMAL(14,2) NOT NULL DEFAULT 0,
  ConfigurationLCC         DECIMAL(14,2) NOT NULL DEFAULT 0,
  FormulaCost              DECIMAL(14,2) NOT NULL DEFAULT 0,
  ConfigurationFormulaCost DECIMAL(14,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, UnitNo)
);

-- Column order and visibility of the unit grid, per user and company; UserId 0 is the default set.
CREATE TABLE IF NOT EXISTS mstColumnCustomizeGrid (
  UserId      INT         NOT NULL,
  Company     VARCHAR(20) NOT NULL,
  ColumnName  VARCHAR(50) NOT NULL,
  ColumnValue VARCHAR(50) NOT NULL,
  ColumnOrder INT         NOT NULL,
  Visibility  BOOLEAN     NOT NULL DEFAULT TRUE,
  PRIMARY KEY (UserId, Company, ColumnValue)
);

INSERT IGNORE INTO ProductCategory (CompanyName, ProductCategoryCode, ProductCategoryDescription) VALUES
  ('100', 'ATT', 'Attachments'),
  ('100', 'DOZ', 'Dozers'),
  ('100', 'EXC', 'Excavators'),
  ('100', 'LDR', 'Wheel Loaders'),
  ('200', 'ATT', 'Attachments'),
  ('200', 'DOZ', 'Dozers');

INSERT IGNORE INTO ProductSubCategories (CompanyName, ModelCode, Manufacturer, ModelDescription, ProductCategoryCode) VALUES
  ('100', 'D6T', 'CAT', 'Track-Type Tractor D6T', 'DOZ'),
  ('100', 'D5',  'CAT', 'Dozer D5',               'DOZ'),
  ('100', '320', 'CAT', 'Excavator 320',          'EXC'),
  ('100', 'MSR', 'CAT', 'Multi-Shank Ripper',     'ATT'),
  ('200', 'D6T', 'CAT', 'Track-Type Tractor D6T', 'DOZ'),
  ('200', 'MSR', 'CAT', 'Multi-Shank Ripper',     'ATT');

INSERT IGNORE INTO eSales_Manufacturers (CompanyName, ManufacturerCode, ManufacturerDescription) VALUES
  ('100', 'CAT', 'Caterpillar'),
  ('100', 'KOM', 'Komatsu'),
  ('200', 'CAT', 'Caterpillar');

INSERT IGNORE INTO eSales_LineOfBusiness (CompanyName, LineOfBusiness, Description) VALUES
  ('100', 'CON', 'Construction'),
  ('100', 'MIN', 'Mining'),
  ('200', 'CON', 'Construction');

INSERT IGNORE INTO eSales_RentalCategory (CompanyName, Code, Description) VALUES
  ('100', 'RC-DOZ', 'Rental Dozers'),
  ('100', 'RC-EXC', 'Rental Excavators'),
  ('200', 'RC-DOZ', 'Rental Dozers');

INSERT IGNORE INTO EquipmentDetails (CompanyName, UnitNo, SerialNo, Description, ModelCode, Manufacturer, ProductCategoryCode,
    LineOfBusiness, ModelYear, EquipmentType, EquipmentUsedStatus, RentalCategory, PrepRepair, Allocated, FleetStatus,
    OwnerEquipmentOffice, CurrentEquipmentOffice, RentalAvailabilityStatus, SalesAvailabilityStatus, Address, PhysicalStatus,
    OwnershipStatus, EquipmentStatus, Latitude, Longitude, ConfigurationCode, HistoricalUnitNo, VerbalText, MeterReading, MeterType) VALUES
  ('100', 'U1001', 'SN-D6T-01', 'Dozer D6T', 'D6T', 'CAT', 'DOZ', 'CON', 2023, 'Unit', 'Used', 'RC-DOZ', 'Ready', FALSE, 'Rental',
   'HOU', 'HOU', 'On Rent', 'Not Available', '1200 Port Rd, Houston TX', 'In Service', 'Owned', 'Active', '29.7604', '-95.3698',
   'CFG-1001', '', 'Rental fleet dozer', '2450', 'Hours'),
  ('100', 'U1002', 'SN-320-07', 'Excavator 320', '320', 'CAT', 'EXC', 'CON', 2022, 'Unit', 'Used', 'RC-EXC', 'Repair', TRUE, 'Sales',
   'HOU', 'DAL', 'Not Available', 'Available', '88 Trinity St, Dallas TX', 'In Stock', 'Owned', 'Active', NULL, NULL,
   '', 'U0990', 'Ex-rental excavator', '5120', 'Hours'),
  ('100', 'U1003', 'SN-D6T-02', 'Dozer D6T', 'D6T', 'CAT', 'DOZ', 'CON', 2024, 'Unit', 'New', 'RC-DOZ', 'Ready', FALSE, 'Rental',
   'DAL', 'DAL', 'Available', 'Not Available', '88 Trinity St, Dallas TX', 'In Stock', 'Owned', 'Active', NULL, NULL,
   '', '', '', '310', 'Hours'),
  ('100', 'U1004', 'SN-D5-02', 'Dozer D5', 'D5', 'CAT', 'DOZ', 'MIN', 2024, 'Unit', 'New', '', 'Ready', FALSE, 'Sales',
   'HOU', 'HOU', 'Not Available', 'Available', '1200 Port Rd, Houston TX', 'In Stock', 'Owned', 'Active', '29.7604', '-95.3698',
   'CFG-1004', '', 'Demo unit', '120', 'Hours'),
  ('100', 'U1004-A1', 'SN-MSR-9', 'Ripper', 'MSR', 'CAT', 'ATT', 'MIN', 2024, 'Attachment', 'New', '', 'Ready', FALSE, 'Sales',
   'HOU', 'HOU', 'Not Available', 'Available', '1200 Port Rd, Houston TX', 'In Stock', 'Owned', 'Active', NULL, NULL,
   'CFG-1004', '', '', '', ''),
  ('200', 'U2001', 'SN-D6T-11', 'Dozer D6T', 'D6T', 'CAT', 'DOZ', 'CON', 2021, 'Unit', 'Used', 'RC-DOZ', 'Ready', FALSE, 'Rental',
   'SAT', 'SAT', 'Available', 'Not Available', '5 Alamo Plaza, San Antonio TX', 'In Service', 'Owned', 'Active', NULL, NULL,
   'CFG-2001', '', '', '6800', 'Hours'),
  ('200', 'U2001-A1', 'SN-MSR-12', 'Ripper', 'MSR', 'CAT', 'ATT', 'CON', 2021, 'Attachment', 'Used', 'RC-DOZ', 'Ready', FALSE, 'Rental',
   'SAT', 'SAT', 'Available', 'Not Available', '5 Alamo Plaza, San Antonio TX', 'In Service', 'Owned', 'Active', NULL, NULL,
   'CFG-2001', '', '', '', '');

INSERT IGNORE INTO EquipmentMeterReading (CompanyName, UnitNo, Meter1, MeterReading1, Meter2, MeterReading2, Meter3, MeterReading3, Meter4, MeterReading4) VALUES
  ('100', 'U1001', 'Hours', '2450', 'Odometer', '0', 'null', '', 'null', ''),
  ('100', 'U1004', 'Hours', '120',  'null',     '',  'null', '', 'null', '');

INSERT IGNORE INTO Texts (CompanyName, UnitNo, EquipNumber, OptionNumber, SpecNumber) VALUES
  ('100', 'U1004', 7001, 7002, 7003);

INSERT IGNORE INTO LinkedSalesOrder (CompanyName, OrderNo, UnitNo, SoldToBusinessPartner, OrderDate, DeliveryDate, Amount, Tax, EquipmentOffice) VALUES
  ('100', 'ESO1001', 'U1001', 'C1001', '2026-11-03', '2026-11-20', 185000.00, 14800.00, 'HOU'),
  ('100', 'ESO1004', 'U1004', 'C1002', '2026-12-01', NULL,          98000.00,  7840.00, 'HOU');

INSERT IGNORE INTO eSales_RentalUnavailability (CompanyName, UnitNo, ContractNo, CustomerCode, Customer, UnavailableStartDate, UnavailableEndDate, RentalContractLineReturnStatus) VALUES
  ('100', 'U1001', 'RC1001', 'C1001', 'Gulf Coast Earthworks', '2026-12-01', '2026-12-31', 'Ready for Delivery'),
  ('100', 'U1003', 'RC1003', 'C1002', 'Lone Star Paving',      '2027-01-10', '2027-01-20', 'Ready for Delivery');

INSERT IGNORE INTO EquipmentPricing (CompanyName, UnitNo, ModelCode, SalesPrice, BookValue, ConfigurationSalesPrice,
    ConfigurationBookValue, LCC, ConfigurationLCC, FormulaCost, ConfigurationFormulaCost) VALUES
  ('100', 'U1002', '320', 142000.00, 118000.00, 0.00, 0.00, 900.00, 0.00, 115000.00, 0.00),
  ('100', 'U1004', 'D5',  98000.00,  81000.00,  6500.00, 5200.00, 750.00, 80.00, 79500.00, 5100.00);

INSERT IGNORE INTO mstColumnCustomizeGrid (UserId, Company, ColumnName, ColumnValue, ColumnOrder, Visibility) VALUES
  (0, '100', 'Unit Number',          'unitnumber',             1, TRUE),
  (0, '100', 'Description',          'description',            2, TRUE),
  (0, '100', 'Model',                'modelcode',              3, TRUE),
  (0, '100', 'Config. Sales Price',  'configurationsalesprice', 4, TRUE),
  (0, '100', 'Historical Unit No.',  'historicalunitno',       5, FALSE),
  (0, '200', 'Unit Number',          'unitnumber',             1, TRUE),
  (0, '200', 'Description',          'description',            2, TRUE),
  (0, '200', 'Model',                'modelcode',              3, TRUE),
  (0, '200', 'Config. Sales Price',  'configurationsalesprice', 4, FALSE);

-- Where unit pictures are kept for company 100 (the image folder 007 ImageManager reads while
-- IsIdmEnabled is false; {unitno} is the unit's own folder). The table is 40_esales_users.sql's.
INSERT IGNORE INTO eSales_ApplicationConfigurations (ConfigurationKey, ConfigurationValue, IsKeyVault) VALUES
  ('EquipmentDetails_100', '/tmp/MELNELIN/eSalesServices/Images/EquipmentDetails/100/{unitno}', 0);

DELIMITER //

-- TRUE when lst (a comma list) is empty, or holds val.
CREATE OR REPLACE FUNCTION eSales_InList(val VARCHAR(200), lst TEXT) RETURNS BOOLEAN DETERMINISTIC
BEGIN
  RETURN lst IS NULL OR TRIM(lst) = '' OR FIND_IN_SET(val, REPLACE(lst, ', ', ',')) > 0;
END //

-- TRUE when the DisplayIfCountZero setting asks to list entries that have no models/units.
CREATE OR REPLACE FUNCTION eSales_ShowZero(IsCountZero VARCHAR(20)) RETURNS BOOLEAN DETERMINISTIC
BEGIN
  RETURN LOWER(TRIM(IFNULL(IsCountZero, ''))) IN ('1', 'true', 'yes', 'y');
END //

-- Paging as 012 sends it: page size 0 is every row; the page index counts from 0.
CREATE OR REPLACE FUNCTION eSales_PageSize(PageSize VARCHAR(20)) RETURNS BIGINT DETERMINISTIC
BEGIN
  RETURN IF(CAST(IFNULL(PageSize, '0') AS SIGNED) > 0, CAST(PageSize AS SIGNED), 9223372036854775807);
END //

CREATE OR REPLACE FUNCTION eSales_PageOffset(PageIndex VARCHAR(20), PageSize VARCHAR(20)) RETURNS BIGINT DETERMINISTIC
BEGIN
  RETURN IF(CAST(IFNULL(PageSize, '0') AS SIGNED) > 0,
            GREATEST(CAST(IFNULL(PageIndex, '0') AS SIGNED), 0) * CAST(PageSize AS SIGNED), 0);
END //

-- Catalogue: one page of product categories with their model counts, then TotalRecords.
CREATE OR REPLACE PROCEDURE eSales_GetAllProductCategories_ML_v2(IN DataLanguageCode VARCHAR(20), IN DefProductCategory VARCHAR(500),
    IN iPageIndex VARCHAR(20), IN iPageSize VARCHAR(20), IN IsCountZero VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  DECLARE vSize BIGINT DEFAULT eSales_PageSize(iPageSize);
  DECLARE vOffset BIGINT DEFAULT eSales_PageOffset(iPageIndex, iPageSize);
  DROP TEMPORARY TABLE IF EXISTS tmp_categories;
  CREATE TEMPORARY TABLE tmp_categories AS
    SELECT c.ProductCategoryCode, c.ProductCategoryDescription,
           (SELECT COUNT(*) FROM ProductSubCategories m
             WHERE m.CompanyName = c.CompanyName AND m.ProductCategoryCode = c.ProductCategoryCode) AS ModelCount
      FROM ProductCategory c
     WHERE c.CompanyName = CompanyName AND eSales_InList(c.ProductCategoryCode, DefProductCategory);
  IF NOT eSales_ShowZero(IsCountZero) THEN
    DELETE FROM tmp_categories WHERE ModelCount = 0;
  END IF;
  SELECT t.ProductCategoryCode, t.ProductCategoryDescription, t.ModelCount
    FROM tmp_categories t ORDER BY t.ProductCategoryDescription LIMIT vOffset, vSize;
  SELECT COUNT(*) AS TotalRecords FROM tmp_categories;
  DROP TEMPORARY TABLE tmp_categories;
END //

-- Catalogue: one page of the models of a category with their unit counts, then TotalRecords.
CREATE OR REPLACE PROCEDURE eSales_GetAllModelsByCategory_ML_v2(IN DataLanguageCode VARCHAR(20), IN ProductCategoryCode VARCHAR(20),
    IN iPageIndex VARCHAR(20), IN iPageSize VARCHAR(20), IN IsCountZero VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  DECLARE vSize BIGINT DEFAULT eSales_PageSize(iPageSize);
  DECLARE vOffset BIGINT DEFAULT eSales_PageOffset(iPageIndex, iPageSize);
  DROP TEMPORARY TABLE IF EXISTS tmp_models;
  CREATE TEMPORARY TABLE tmp_models AS
    SELECT m.ModelCode, m.ModelDescription, m.Manufacturer, m.ProductCategoryCode,
           (SELECT COUNT(*) FROM EquipmentDetails u
             WHERE u.CompanyName = m.CompanyName AND u.ModelCode = m.ModelCode AND u.Manufacturer = m.Manufacturer) AS UnitCount
      FROM ProductSubCategories m
     WHERE m.CompanyName = CompanyName AND m.ProductCategoryCode = ProductCategoryCode;
  IF NOT eSales_ShowZero(IsCountZero) THEN
    DELETE FROM tmp_models WHERE UnitCount = 0;
  END IF;
  SELECT t.ModelCode, t.ModelDescription, t.Manufacturer, t.ProductCategoryCode, t.UnitCount
    FROM tmp_models t ORDER BY t.ModelCode LIMIT vOffset, vSize;
  SELECT COUNT(*) AS TotalRecords FROM tmp_models;
  DROP TEMPORARY TABLE tmp_models;
END //

CREATE OR REPLACE PROCEDURE eSales_GetUnitNumbersByModel_v2(IN ModelCode VARCHAR(30), IN Manufacturer VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT u.UnitNo FROM EquipmentDetails u
   WHERE u.CompanyName = CompanyName AND u.ModelCode = REPLACE(ModelCode, '''''', '''')
     AND (IFNULL(Manufacturer, '') = '' OR u.Manufacturer = Manufacturer)
   ORDER BY u.UnitNo;
END //

-- Unit detail (the row 016 GetEquipmentDetails reads; also ModelDescription for the ERP pricing call).
CREATE OR REPLACE PROCEDURE eSales_GetEquipmentDetails_ML_v2(IN DataLanguageCode VARCHAR(20), IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT u.UnitNo, u.SerialNo, u.Description, u.EquipmentUsedStatus, u.RentalCategory, u.PrepRepair, u.Allocated, u.FleetStatus,
         u.ModelCode, m.ModelDescription, u.ModelYear, u.OwnerEquipmentOffice, u.ProductCategoryCode, c.ProductCategoryDescription,
         u.EquipmentType, u.RentalAvailabilityStatus, u.SalesAvailabilityStatus, u.Address, u.PhysicalStatus, u.OwnershipStatus,
         u.EquipmentStatus, u.Manufacturer, u.Latitude, u.Longitude, u.ConfigurationCode
    FROM EquipmentDetails u
    LEFT JOIN ProductSubCategories m ON m.CompanyName = u.CompanyName AND m.ModelCode = u.ModelCode AND m.Manufacturer = u.Manufacturer
    LEFT JOIN ProductCategory c ON c.CompanyName = u.CompanyName AND c.ProductCategoryCode = u.ProductCategoryCode
   WHERE u.CompanyName = CompanyName AND u.UnitNo = UnitNo;
END //

-- The units that make up one configuration (base unit, attachments, components).
CREATE OR REPLACE PROCEDURE eSales_GetEquipmentConfiguration_ML_v2(IN DataLanguageCode VARCHAR(20), IN ConfigurationCode VARCHAR(30), IN CompanyName VARCHAR(20))
BEGIN
  SELECT u.UnitNo, u.EquipmentType, u.ModelCode, u.ModelYear, u.OwnerEquipmentOffice, u.SerialNo, c.ProductCategoryDescription,
         u.FleetStatus, u.MeterReading, u.MeterType
    FROM EquipmentDetails u
    LEFT JOIN ProductCategory c ON c.CompanyName = u.CompanyName AND c.ProductCategoryCode = u.ProductCategoryCode
   WHERE u.CompanyName = CompanyName AND IFNULL(ConfigurationCode, '') <> '' AND u.ConfigurationCode = ConfigurationCode
   ORDER BY u.EquipmentType = 'Unit' DESC, u.UnitNo;
END //

CREATE OR REPLACE PROCEDURE eSales_GetMeterReadings_v2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT r.UnitNo, r.Meter1, r.MeterReading1, r.Meter2, r.MeterReading2, r.Meter3, r.MeterReading3, r.Meter4, r.MeterReading4
    FROM EquipmentMeterReading r
   WHERE r.CompanyName = CompanyName AND r.UnitNo = UnitNo;
END //

CREATE OR REPLACE PROCEDURE eSales_GetLinkedSalesOrder_ML_v2(IN DataLanguageCode VARCHAR(20), IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT o.UnitNo, o.OrderNo, o.SoldToBusinessPartner, o.OrderDate, o.DeliveryDate, o.Amount, o.Tax, o.EquipmentOffice
    FROM LinkedSalesOrder o
   WHERE o.CompanyName = CompanyName AND o.UnitNo = UnitNo
   ORDER BY o.OrderDate DESC;
END //

-- GET_EQUIPMENT_PRICING (usp_GetEquipmentProperty): @UnitNo @CompanyName.
CREATE OR REPLACE PROCEDURE usp_GetEquipmentProperty(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT p.UnitNo, p.ModelCode, p.SalesPrice, p.BookValue, p.ConfigurationSalesPrice, p.ConfigurationBookValue, p.LCC,
         p.ConfigurationLCC, p.FormulaCost, p.ConfigurationFormulaCost
    FROM EquipmentPricing p
   WHERE p.CompanyName = CompanyName AND p.UnitNo = UnitNo;
END //

-- The ERP text numbers of a unit: Text TRUE gives the equipment/option/spec numbers, FALSE the option text number.
CREATE OR REPLACE PROCEDURE eSales_GetTexts_v2(IN UnitNo VARCHAR(50), IN `Text` VARCHAR(10), IN CompanyName VARCHAR(20))
BEGIN
  IF UPPER(`Text`) = 'TRUE' THEN
    SELECT t.UnitNo, t.EquipNumber, t.OptionNumber, t.SpecNumber FROM Texts t WHERE t.CompanyName = CompanyName AND t.UnitNo = UnitNo;
  ELSE
    SELECT t.UnitNo, t.OptionNumber AS TextNumber FROM Texts t WHERE t.CompanyName = CompanyName AND t.UnitNo = UnitNo;
  END IF;
END //

-- The rental contracts that keep a unit unavailable (016 GetRentalDetails).
CREATE OR REPLACE PROCEDURE eSales_RentalAvailabilityByUnit_ML_v2(IN DataLanguageCode VARCHAR(20), IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT r.UnitNo, r.ContractNo, r.Customer, r.CustomerCode, r.UnavailableStartDate, r.UnavailableEndDate, r.RentalContractLineReturnStatus
    FROM eSales_RentalUnavailability r
   WHERE r.CompanyName = CompanyName AND r.UnitNo = UnitNo
   ORDER BY r.UnavailableStartDate;
END //

-- Model auto-suggest (code or description contains the key).
CREATE OR REPLACE PROCEDURE eSales_GetModelsOnAutoSuggest_ML_v2(IN DataLanguageCode VARCHAR(20), IN DefProductCategory VARCHAR(500),
    IN ModelCode VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT m.ModelCode, m.ModelDescription, m.Manufacturer AS ManufacturerCode, m.ProductCategoryCode
    FROM ProductSubCategories m
   WHERE m.CompanyName = CompanyName AND eSales_InList(m.ProductCategoryCode, DefProductCategory)
     AND (m.ModelCode LIKE CONCAT('%', REPLACE(ModelCode, '''''', ''''), '%')
          OR m.ModelDescription LIKE CONCAT('%', REPLACE(ModelCode, '''''', ''''), '%'))
   ORDER BY m.ModelCode;
END //

-- Unit auto-suggests: every company in one call (CompanyName is a comma list).
CREATE OR REPLACE PROCEDURE eSales_GetUnitAutoSuggest_v2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(200))
BEGIN
  SELECT u.UnitNo, u.ModelCode, u.Manufacturer, u.ProductCategoryCode
    FROM EquipmentDetails u
   WHERE FIND_IN_SET(u.CompanyName, CompanyName) > 0 AND u.UnitNo LIKE CONCAT('%', UnitNo, '%')
   ORDER BY u.UnitNo;
END //

CREATE OR REPLACE PROCEDURE eSales_GetManufacturerAutoSuggest_ML_v2(IN DataLanguageCode VARCHAR(20), IN DefProductCategory VARCHAR(500),
    IN Manufacturer VARCHAR(50), IN CompanyName VARCHAR(200))
BEGIN
  SELECT DISTINCT f.ManufacturerCode, f.ManufacturerDescription
    FROM eSales_Manufacturers f
   WHERE FIND_IN_SET(f.CompanyName, CompanyName) > 0
     AND (f.ManufacturerCode LIKE CONCAT('%', Manufacturer, '%') OR f.ManufacturerDescription LIKE CONCAT('%', Manufacturer, '%'))
     AND (IFNULL(DefProductCategory, '') = '' OR EXISTS (SELECT 1 FROM ProductSubCategories m
           WHERE m.CompanyName = f.CompanyName AND m.Manufacturer = f.ManufacturerCode AND eSales_InList(m.ProductCategoryCode, DefProductCategory)))
   ORDER BY f.ManufacturerCode;
END //

CREATE OR REPLACE PROCEDURE eSales_GetProductCategoryAutoSuggest_ML_v2(IN DataLanguageCode VARCHAR(20), IN DefProductCategory VARCHAR(500),
    IN ProductCategoryCode VARCHAR(50), IN CompanyName VARCHAR(200))
BEGIN
  SELECT DISTINCT c.ProductCategoryCode, c.ProductCategoryDescription AS ProductCategoryDesc
    FROM ProductCategory c
   WHERE FIND_IN_SET(c.CompanyName, CompanyName) > 0 AND eSales_InList(c.ProductCategoryCode, DefProductCategory)
     AND (c.ProductCategoryCode LIKE CONCAT('%', ProductCategoryCode, '%') OR c.ProductCategoryDescription LIKE CONCAT('%', ProductCategoryCode, '%'))
   ORDER BY c.ProductCategoryCode;
END //

-- Filter lists.
CREATE OR REPLACE PROCEDURE eSales_GetAllManufacturers_ML_v2(IN DataLanguageCode VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT f.ManufacturerCode, f.ManufacturerDescription AS ManufacturerDesc FROM eSales_Manufacturers f
   WHERE f.CompanyName = CompanyName ORDER BY f.ManufacturerCode;
END //

CREATE OR REPLACE PROCEDURE eSales_GetAllLineOfBusiness_ML_v2(IN DataLanguageCode VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT l.LineOfBusiness, l.Description FROM eSales_LineOfBusiness l WHERE l.CompanyName = CompanyName ORDER BY l.LineOfBusiness;
END //

CREATE OR REPLACE PROCEDURE eSales_GetAllEquipmentOffices_v2(IN CompanyName VARCHAR(20))
BEGIN
  SELECT DISTINCT u.OwnerEquipmentOffice AS EquipOffice FROM EquipmentDetails u
   WHERE u.CompanyName = CompanyName AND u.OwnerEquipmentOffice <> '' ORDER BY u.OwnerEquipmentOffice;
END //

CREATE OR REPLACE PROCEDURE eSales_GetAllModels_ML_v2(IN DataLanguageCode VARCHAR(20), IN IsCountZero VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT m.ModelCode, m.ModelDescription FROM ProductSubCategories m
   WHERE m.CompanyName = CompanyName
     AND (eSales_ShowZero(IsCountZero) OR EXISTS (SELECT 1 FROM EquipmentDetails u
           WHERE u.CompanyName = m.CompanyName AND u.ModelCode = m.ModelCode AND u.Manufacturer = m.Manufacturer))
   ORDER BY m.ModelCode;
END //

CREATE OR REPLACE PROCEDURE eSales_GetAllRentalCategory_ML_v2(IN DataLanguageCode VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT r.Code, r.Description FROM eSales_RentalCategory r WHERE r.CompanyName = CompanyName ORDER BY r.Code;
END //

-- The units matching the search filters (comma lists; an empty list does not filter), for one company.
CREATE OR REPLACE PROCEDURE eSales_FilterUnits(IN SearchNoKey VARCHAR(100), IN ProductCategoryCode TEXT, IN ManufacturerCodeList TEXT,
    IN LineOfBusiness TEXT, IN ModelCode TEXT, IN FleetStatus TEXT, IN EquipmentOffice TEXT, IN SearchKey VARCHAR(100),
    IN PhysicalStatus TEXT, IN EquipmentStatus TEXT, IN EquipmentType TEXT, IN UsedEquipment TEXT, IN RentalCategories TEXT,
    IN CompanyName VARCHAR(20))
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmp_units;
  CREATE TEMPORARY TABLE tmp_units AS
    SELECT u.* FROM EquipmentDetails u
     WHERE u.CompanyName = CompanyName
       AND eSales_InList(u.ProductCategoryCode, ProductCategoryCode) AND eSales_InList(u.Manufacturer, ManufacturerCodeList)
       AND eSales_InList(u.LineOfBusiness, LineOfBusiness) AND eSales_InList(u.ModelCode, ModelCode)
       AND eSales_InList(u.FleetStatus, FleetStatus) AND eSales_InList(u.OwnerEquipmentOffice, EquipmentOffice)
       AND eSales_InList(u.PhysicalStatus, PhysicalStatus) AND eSales_InList(u.EquipmentStatus, EquipmentStatus)
       AND eSales_InList(u.EquipmentType, EquipmentType) AND eSales_InList(u.EquipmentUsedStatus, UsedEquipment)
       AND eSales_InList(u.RentalCategory, RentalCategories)
       AND (IFNULL(SearchKey, '') = '' OR CONCAT_WS(' ', u.UnitNo, u.Description, u.ModelCode, u.Manufacturer, u.SerialNo)
             LIKE CONCAT('%', REPLACE(SearchKey, '''''', ''''), '%'))
       AND (IFNULL(SearchNoKey, '') = '' OR u.UnitNo LIKE CONCAT('%', SearchNoKey, '%') OR u.SerialNo LIKE CONCAT('%', SearchNoKey, '%'));
END //

-- Model search: the models of the matching units with their unit counts, then TotalRecords.
CREATE OR REPLACE PROCEDURE eSales_GetEquipments_AdvanceSearch_ML_v2(IN DataLanguageCode VARCHAR(20), IN SearchNoKey VARCHAR(100),
    IN iPageIndex VARCHAR(20), IN IsCountZero VARCHAR(20), IN iPageSize VARCHAR(20), IN ProductCategoryCode TEXT,
    IN ManufacturerCodeList TEXT, IN LineOfBusiness TEXT, IN ModelCode TEXT, IN FleetStatus TEXT, IN EquipmentOffice TEXT,
    IN SearchKey VARCHAR(100), IN PhysicalStatus TEXT, IN EquipmentStatus TEXT, IN EquipmentType TEXT, IN UsedEquipment TEXT,
    IN RentalCategories TEXT, IN CompanyName VARCHAR(20))
BEGIN
  DECLARE vSize BIGINT DEFAULT eSales_PageSize(iPageSize);
  DECLARE vOffset BIGINT DEFAULT eSales_PageOffset(iPageIndex, iPageSize);
  CALL eSales_FilterUnits(SearchNoKey, ProductCategoryCode, ManufacturerCodeList, LineOfBusiness, ModelCode, FleetStatus,
       EquipmentOffice, SearchKey, PhysicalStatus, EquipmentStatus, EquipmentType, UsedEquipment, RentalCategories, CompanyName);
  DROP TEMPORARY TABLE IF EXISTS tmp_found_models;
  CREATE TEMPORARY TABLE tmp_found_models AS
    SELECT u.ModelCode, IFNULL(MAX(m.ModelDescription), MAX(u.Description)) AS Description, u.Manufacturer,
           MAX(u.ProductCategoryCode) AS ProductCategoryCode, COUNT(*) AS UnitCount
      FROM tmp_units u
      LEFT JOIN ProductSubCategories m ON m.CompanyName = u.CompanyName AND m.ModelCode = u.ModelCode AND m.Manufacturer = u.Manufacturer
     GROUP BY u.ModelCode, u.Manufacturer;
  SELECT f.ModelCode, f.Description, f.Manufacturer, f.ProductCategoryCode, f.UnitCount
    FROM tmp_found_models f ORDER BY f.ModelCode LIMIT vOffset, vSize;
  SELECT COUNT(*) AS TotalRecords FROM tmp_found_models;
  DROP TEMPORARY TABLE tmp_found_models;
  DROP TEMPORARY TABLE tmp_units;
END //

-- Unit search: one page of the matching units in the order asked (strOrderBy, the code's own
-- "column direction" fragment), then TotalRecords.
CREATE OR REPLACE PROCEDURE eSales_GetUnits_AdvanceSearch_ML_v2(IN DataLanguageCode VARCHAR(20), IN SearchNoKey VARCHAR(100),
    IN iPageIndex VARCHAR(20), IN IsCountZero VARCHAR(20), IN iPageSize VARCHAR(20), IN strOrderBy VARCHAR(200),
    IN ProductCategoryCode TEXT, IN ManufacturerCodeList TEXT, IN LineOfBusiness TEXT, IN ModelCode TEXT, IN FleetStatus TEXT,
    IN EquipmentOffice TEXT, IN SearchKey VARCHAR(100), IN PhysicalStatus TEXT, IN EquipmentStatus TEXT, IN EquipmentType TEXT,
    IN UsedEquipment TEXT, IN RentalCategories TEXT, IN CompanyName VARCHAR(20))
BEGIN
  SET @eSalesUnitSize = eSales_PageSize(iPageSize);
  SET @eSalesUnitOffset = eSales_PageOffset(iPageIndex, iPageSize);
  CALL eSales_FilterUnits(SearchNoKey, ProductCategoryCode, ManufacturerCodeList, LineOfBusiness, ModelCode, FleetStatus,
       EquipmentOffice, SearchKey, PhysicalStatus, EquipmentStatus, EquipmentType, UsedEquipment, RentalCategories, CompanyName);
  SET @eSalesUnitQuery = CONCAT(
    'SELECT u.UnitNo, u.Description, u.EquipmentUsedStatus, u.RentalCategory, u.ModelCode, ',
    'CONCAT(u.ModelCode, ''_'', u.Manufacturer) AS ModelSearchKey, u.PhysicalStatus, u.EquipmentStatus, u.EquipmentType, ',
    'u.VerbalText, u.Manufacturer, u.Address AS CurrentAddress, u.SerialNo AS SerialNumber, u.HistoricalUnitNo, ',
    'IF(u.Allocated, ''true'', ''false'') AS Allocated, u.ModelYear, u.RentalAvailabilityStatus, u.SalesAvailabilityStatus, ',
    'u.MeterReading, u.MeterType FROM tmp_units u ORDER BY ',
    IF(TRIM(IFNULL(strOrderBy, '')) = '', 'u.UnitNo', strOrderBy), ' LIMIT ?, ?');
  PREPARE eSalesUnitStmt FROM @eSalesUnitQuery;
  EXECUTE eSalesUnitStmt USING @eSalesUnitOffset, @eSalesUnitSize;
  DEALLOCATE PREPARE eSalesUnitStmt;
  SELECT COUNT(*) AS TotalRecords FROM tmp_units;
  DROP TEMPORARY TABLE tmp_units;
END //

-- The unit grid's columns for a user in a company: the user's own set, else the default (UserId 0).
CREATE OR REPLACE PROCEDURE usp_mst_GetCustomizeGridColumnOrder_v2(IN UserId INT, IN CompanyName VARCHAR(20))
BEGIN
  DECLARE vOwner INT DEFAULT IF(EXISTS (SELECT 1 FROM mstColumnCustomizeGrid g WHERE g.UserId = UserId AND g.Company = CompanyName), UserId, 0);
  SELECT g.UserId, g.Company, g.ColumnName, g.ColumnValue, g.ColumnOrder, g.Visibility
    FROM mstColumnCustomizeGrid g
   WHERE g.UserId = vOwner AND g.Company = CompanyName
   ORDER BY g.ColumnOrder;
END //

DELIMITER ;
