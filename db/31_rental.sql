-- Rental units (eSales, 033 Rental over the eSales DataManager): the company's unit numbers the
-- rental autosuggest filters by equipment type (GET_ALL_UNITNUMBERS = eSales_GetUnitNumbers_<SPSuffix>,
-- also read by 012 Equipment.GetAllUnitNumbers); rental availability by unit, model, rental
-- category and configuration, unit rental rates (also GET_RENTAL_PRICING = usp_GetRentalProperty,
-- the name 025 gives it), and the rental auto-suggests. The units
-- themselves, their rental contracts and rental categories are in 42_esales_equipment.sql
-- (EquipmentDetails, eSales_RentalUnavailability, eSales_RentalCategory, the paging functions):
-- the procedures below resolve them when called, after every db/ file has loaded.
USE melnelin;

-- Rental rates of a unit by rate basis, with their validity.
CREATE TABLE IF NOT EXISTS eSales_UnitRentalRates (
  CompanyName VARCHAR(20)   NOT NULL,
  UnitNo      VARCHAR(50)   NOT NULL,
  RateBasis   VARCHAR(20)   NOT NULL,
  RentalRate  DECIMAL(12,2) NOT NULL,
  SortOrder   INT           NOT NULL,
  ValidFrom   DATE          NOT NULL,
  ValidTo     DATE          NOT NULL,
  PRIMARY KEY (CompanyName, UnitNo, RateBasis, ValidFrom)
);

INSERT IGNORE INTO eSales_UnitRentalRates (CompanyName, UnitNo, RateBasis, RentalRate, SortOrder, ValidFrom, ValidTo) VALUES
  ('100', 'U1001', 'Daily',   850.00,  1, '2026-01-01', '2027-12-31'),
  ('100', 'U1001', 'Weekly',  3400.00, 2, '2026-01-01', '2027-12-31'),
  ('100', 'U1001', 'Monthly', 9800.00, 3, '2026-01-01', '2027-12-31'),
  ('100', 'U1003', 'Daily',   900.00,  1, '2026-01-01', '2027-12-31');

-- Rental departments (offices) for the department auto-suggest.
CREATE TABLE IF NOT EXISTS DepartmentsAutoSuggest (
  CompanyName VARCHAR(20)  NOT NULL,
  DeptCode    VARCHAR(20)  NOT NULL,
  DeptName    VARCHAR(100) NOT NULL,
  PRIMARY KEY (CompanyName, DeptCode)
);

INSERT IGNORE INTO DepartmentsAutoSuggest (CompanyName, DeptCode, DeptName) VALUES
  ('100', 'HOU', 'Houston Rental'),
  ('100', 'DAL', 'Dallas Rental'),
  ('200', 'SAT', 'San Antonio Rental');

DELIMITER //

-- 033 Rental.GetSuggestionsForUnit / 012 Equipment.GetAllUnitNumbers: @CompanyName, one company a call.
CREATE OR REPLACE PROCEDURE eSales_GetUnitNumbers_v2(IN CompanyName VARCHAR(20))
BEGIN
  SELECT u.UnitNo, u.EquipmentType
    FROM EquipmentDetails u
   WHERE u.CompanyName = CompanyName
   ORDER BY u.UnitNo;
END //

-- A unit's rental periods: the unit row with each contract that keeps it unavailable (none: one row, no dates).
CREATE OR REPLACE PROCEDURE eSales_RentalAvailabilityByUnit_v2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT u.UnitNo, u.ModelCode, u.Description, u.Manufacturer, u.CurrentEquipmentOffice, u.OwnerEquipmentOffice, u.ConfigurationCode,
         r.ContractNo, r.Customer, r.CustomerCode, r.UnavailableStartDate, r.UnavailableEndDate
    FROM EquipmentDetails u
    LEFT JOIN eSales_RentalUnavailability r ON r.CompanyName = u.CompanyName AND r.UnitNo = u.UnitNo
   WHERE u.CompanyName = CompanyName AND u.UnitNo = UnitNo
   ORDER BY r.UnavailableStartDate;
END //

-- The other units of a unit's configuration, with their rental periods.
CREATE OR REPLACE PROCEDURE eSales_RentalUnitDetailsByConfigurationCode_v2(IN ConfigurationCode VARCHAR(30), IN CompanyName VARCHAR(20))
BEGIN
  SELECT u.UnitNo, u.ModelCode, u.Description, u.Manufacturer, u.CurrentEquipmentOffice, u.OwnerEquipmentOffice, u.ConfigurationCode,
         r.ContractNo, r.Customer, r.CustomerCode, r.UnavailableStartDate, r.UnavailableEndDate
    FROM EquipmentDetails u
    LEFT JOIN eSales_RentalUnavailability r ON r.CompanyName = u.CompanyName AND r.UnitNo = u.UnitNo
   WHERE u.CompanyName = CompanyName AND IFNULL(ConfigurationCode, '') <> '' AND u.ConfigurationCode = ConfigurationCode
   ORDER BY u.UnitNo, r.UnavailableStartDate;
END //

-- The rental fleet units of a model (optionally of one manufacturer / current office), with their rental periods.
CREATE OR REPLACE PROCEDURE eSales_RentalAvailabilityByModel_v2(IN ModelCode VARCHAR(30), IN Manufacturer VARCHAR(20),
    IN CurrEquipOffice VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT u.UnitNo, u.ModelCode, m.ModelDescription, u.Manufacturer, u.CurrentEquipmentOffice, u.OwnerEquipmentOffice,
         r.ContractNo, r.Customer, r.CustomerCode, r.UnavailableStartDate, r.UnavailableEndDate
    FROM EquipmentDetails u
    LEFT JOIN ProductSubCategories m ON m.CompanyName = u.CompanyName AND m.ModelCode = u.ModelCode AND m.Manufacturer = u.Manufacturer
    LEFT JOIN eSales_RentalUnavailability r ON r.CompanyName = u.CompanyName AND r.UnitNo = u.UnitNo
   WHERE u.CompanyName = CompanyName AND u.FleetStatus = 'Rental' AND u.ModelCode = ModelCode
     AND (IFNULL(Manufacturer, '') = '' OR u.Manufacturer = Manufacturer)
     AND (IFNULL(CurrEquipOffice, '') = '' OR u.CurrentEquipmentOffice = CurrEquipOffice)
   ORDER BY u.UnitNo, r.UnavailableStartDate;
END //

-- The rental fleet units of a rental category, one page of units (0-based page index, size 0 = all),
-- each with its rental periods; then RecordCount (the number of units).
CREATE OR REPLACE PROCEDURE eSales_RentalAvailabilityRentalCategory_v2(IN RentalCategoryCode VARCHAR(20), IN CurrEquipOffice VARCHAR(20),
    IN iPageIndex VARCHAR(20), IN iPageSize VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  DECLARE vSize BIGINT DEFAULT eSales_PageSize(iPageSize);
  DECLARE vOffset BIGINT DEFAULT eSales_PageOffset(iPageIndex, iPageSize);
  DROP TEMPORARY TABLE IF EXISTS tmp_rental_units;
  CREATE TEMPORARY TABLE tmp_rental_units AS
    SELECT u.CompanyName, u.UnitNo FROM EquipmentDetails u
     WHERE u.CompanyName = CompanyName AND u.FleetStatus = 'Rental' AND u.RentalCategory = RentalCategoryCode
       AND (IFNULL(CurrEquipOffice, '') = '' OR u.CurrentEquipmentOffice = CurrEquipOffice)
     ORDER BY u.UnitNo LIMIT vOffset, vSize;
  SELECT u.UnitNo, u.ModelCode, m.ModelDescription, u.Manufacturer, u.CurrentEquipmentOffice, u.OwnerEquipmentOffice,
         r.ContractNo, r.Customer, r.CustomerCode, r.UnavailableStartDate, r.UnavailableEndDate
    FROM tmp_rental_units p
    JOIN EquipmentDetails u ON u.CompanyName = p.CompanyName AND u.UnitNo = p.UnitNo
    LEFT JOIN ProductSubCategories m ON m.CompanyName = u.CompanyName AND m.ModelCode = u.ModelCode AND m.Manufacturer = u.Manufacturer
    LEFT JOIN eSales_RentalUnavailability r ON r.CompanyName = u.CompanyName AND r.UnitNo = u.UnitNo
   ORDER BY u.UnitNo, r.UnavailableStartDate;
  SELECT COUNT(*) AS RecordCount FROM EquipmentDetails u
   WHERE u.CompanyName = CompanyName AND u.FleetStatus = 'Rental' AND u.RentalCategory = RentalCategoryCode
     AND (IFNULL(CurrEquipOffice, '') = '' OR u.CurrentEquipmentOffice = CurrEquipOffice);
  DROP TEMPORARY TABLE tmp_rental_units;
END //

-- A unit's rental rates valid during any part of the period asked.
CREATE OR REPLACE PROCEDURE eSales_GetUnitRentalRate_v2(IN UnitNo VARCHAR(50), IN StartDate DATETIME, IN EndDate DATETIME, IN CompanyName VARCHAR(20))
BEGIN
  SELECT r.RateBasis, r.RentalRate
    FROM eSales_UnitRentalRates r
   WHERE r.CompanyName = CompanyName AND r.UnitNo = UnitNo
     AND r.ValidFrom <= DATE(EndDate) AND r.ValidTo >= DATE(StartDate)
   ORDER BY r.SortOrder;
END //

-- GET_RENTAL_PRICING (usp_GetRentalProperty): @UnitNo @CompanyName; a unit's rental rates with their validity.
CREATE OR REPLACE PROCEDURE usp_GetRentalProperty(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT r.UnitNo, r.RateBasis, r.RentalRate, r.ValidFrom, r.ValidTo
    FROM eSales_UnitRentalRates r
   WHERE r.CompanyName = CompanyName AND r.UnitNo = UnitNo
   ORDER BY r.SortOrder;
END //

CREATE OR REPLACE PROCEDURE eSales_GetRenatalCategoryOnAutoSuggest_v2(IN SearchKey VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT c.Code, c.Description FROM eSales_RentalCategory c
   WHERE c.CompanyName = CompanyName AND (c.Code LIKE CONCAT('%', SearchKey, '%') OR c.Description LIKE CONCAT('%', SearchKey, '%'))
   ORDER BY c.Code;
END //

-- Models that have rental fleet units.
CREATE OR REPLACE PROCEDURE eSales_GetRentedModelsOnAutoSuggest_v2(IN ModelCode VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT m.ModelCode, m.ModelDescription, m.Manufacturer AS ManufacturerCode FROM ProductSubCategories m
   WHERE m.CompanyName = CompanyName
     AND (m.ModelCode LIKE CONCAT('%', ModelCode, '%') OR m.ModelDescription LIKE CONCAT('%', ModelCode, '%'))
     AND EXISTS (SELECT 1 FROM EquipmentDetails u WHERE u.CompanyName = m.CompanyName AND u.ModelCode = m.ModelCode
                    AND u.Manufacturer = m.Manufacturer AND u.FleetStatus = 'Rental')
   ORDER BY m.ModelCode;
END //

CREATE OR REPLACE PROCEDURE eSales_GetDepartmentsAutoSuggest_v2(IN SearchKey VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT d.DeptCode, d.DeptName FROM DepartmentsAutoSuggest d
   WHERE d.CompanyName = CompanyName AND (d.DeptCode LIKE CONCAT('%', SearchKey, '%') OR d.DeptName LIKE CONCAT('%', SearchKey, '%'))
   ORDER BY d.DeptCode;
END //

DELIMITER ;
