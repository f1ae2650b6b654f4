-- Rental units (eSales, 033 Rental over the eSales DataManager): the unit numbers the rental
-- autosuggest filters by equipment type (GET_ALL_UNITNUMBERS = eSales_GetUnitNumbers_<SPSuffix>,
-- also read by 012 Equipment.GetAllUnitNumbers).
USE melnelin;

CREATE TABLE IF NOT EXISTS RentalAvailableUnits (
  CompanyName   VARCHAR(20) NOT NULL,
  UnitNo        VARCHAR(50) NOT NULL,
  EquipmentType VARCHAR(50) NOT NULL,
  PRIMARY KEY (CompanyName, UnitNo)
);

INSERT IGNORE INTO RentalAvailableUnits (CompanyName, UnitNo, EquipmentType) VALUES
  ('100', 'U1001',    'Unit'),
  ('100', 'U1003',    'Unit'),
  ('100', 'U1004-A1', 'Attachment'),
  ('100', 'U1004-C1', 'Component'),
  ('200', 'U2001',    'Unit'),
  ('200', 'U2001-A1', 'Attachment');

DELIMITER //

-- 033 Rental.GetSuggestionsForUnit / 012 Equipment.GetAllUnitNumbers: @CompanyName, one company a call.
CREATE OR REPLACE PROCEDURE eSales_GetUnitNumbers_v2(IN CompanyName VARCHAR(20))
BEGIN
  SELECT u.UnitNo, u.EquipmentType
    FROM RentalAvailableUnits u
   WHERE u.CompanyName = CompanyName
   ORDER BY u.UnitNo;
END //

DELIMITER ;
