-- Customers (eSales, 006 Customer over the eSales DataManager, stored-procedure mode): the
-- procedures the customer jobs call by the names 014 ExtendDBProperties gives them
-- ([Schema].[name_<SPSuffix>], SPSuffix = v2), each called once per company (@CompanyName) with
-- its results merged, and the tables they read, named as the same properties' query-mode SQL
-- names them (Customers, CustomerInfo, ContactPerson, ...). Where a fleet or search procedure
-- takes a WHERE / ORDER BY fragment the business layer builds, it runs it with PREPARE / EXECUTE
-- around its own parameterised SQL. GET_PARTS_INVOICE_LINES = eSales_GetPartsInvoiceLines_v2;
-- GET_NEARBY_CUSTOMERS = usp_GetCustomers, the name 025 gives it (the customer's invoices, quotes
-- and orders are in 32_customer_transactions.sql).
USE melnelin;

CREATE TABLE IF NOT EXISTS Customers (
  CompanyName   VARCHAR(20)  NOT NULL,
  CustomerCode  VARCHAR(20)  NOT NULL,
  CustomerName  VARCHAR(100) NOT NULL,
  Address       VARCHAR(200) NOT NULL DEFAULT '',
  City          VARCHAR(60)  NOT NULL DEFAULT '',
  ZipCode       VARCHAR(20)  NOT NULL DEFAULT '',
  SearchKey     VARCHAR(60)  NOT NULL DEFAULT '',
  Status        VARCHAR(20)  NOT NULL DEFAULT 'Active',
  CustomerSince INT          NOT NULL,
  Telephone     VARCHAR(40)  NOT NULL DEFAULT '',
  Fax           VARCHAR(40)  NOT NULL DEFAULT '',
  Website       VARCHAR(100) NOT NULL DEFAULT '',
  Email         VARCHAR(100) NOT NULL DEFAULT '',
  FirstName     VARCHAR(60)  NOT NULL DEFAULT '',
  LastName      VARCHAR(60)  NOT NULL DEFAULT '',
  Latitude      DOUBLE       NULL,
  Longitude     DOUBLE       NULL,
  PRIMARY KEY (CompanyName, CustomerCode)
);

-- The profile's view of a customer: Name and Contact as GET_CUSTOMER_INFO's readers name them.
CREATE OR REPLACE VIEW CustomerInfo AS
  SELECT c.CompanyName, c.CustomerCode, c.CustomerName AS Name, TRIM(CONCAT(c.FirstName, ' ', c.LastName)) AS Contact,
         c.Address, c.CustomerSince, c.Email, c.Status, c.Telephone, c.Website, c.Fax
    FROM Customers c;

CREATE TABLE IF NOT EXISTS ContactPerson (
  CompanyName  VARCHAR(20)  NOT NULL,
  CustomerCode VARCHAR(20)  NOT NULL,
  Name         VARCHAR(100) NOT NULL,
  Department   VARCHAR(100) NOT NULL DEFAULT '',
  Telephone    VARCHAR(40)  NOT NULL DEFAULT '',
  Email        VARCHAR(100) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, CustomerCode, Name)
);

CREATE TABLE IF NOT EXISTS SalesReps (
  CompanyName  VARCHAR(20)  NOT NULL,
  CustomerCode VARCHAR(20)  NOT NULL,
  Name         VARCHAR(100) NOT NULL,
  Department   VARCHAR(100) NOT NULL DEFAULT '',
  Telephone    VARCHAR(40)  NOT NULL DEFAULT '',
  Email        VARCHAR(100) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, CustomerCode, Name)
);

CREATE TABLE IF NOT EXISTS AccountInfo (
  CompanyName        VARCHAR(20)  NOT NULL,
  CustomerCode       VARCHAR(20)  NOT NULL,
  TermsOfPayment     VARCHAR(20)  NOT NULL,
  TermsOfPaymentDesc VARCHAR(100) NOT NULL DEFAULT '',
  CreditAnalyst      VARCHAR(100) NOT NULL DEFAULT '',
  CreditRating       VARCHAR(20)  NOT NULL DEFAULT '',
  CreditRatingDesc   VARCHAR(100) NOT NULL DEFAULT '',
  Currency           VARCHAR(10)  NOT NULL DEFAULT '',
  Taxable            VARCHAR(10)  NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, CustomerCode)
);

CREATE TABLE IF NOT EXISTS BalanceInfo (
  CompanyName    VARCHAR(20)   NOT NULL,
  CustomerCode   VARCHAR(20)   NOT NULL,
  Department     VARCHAR(60)   NOT NULL,
  CreditLimit    DECIMAL(18,2) NOT NULL DEFAULT 0,
  ConsumedLimit  DECIMAL(18,2) NOT NULL DEFAULT 0,
  AllocatedLimit DECIMAL(18,2) NOT NULL DEFAULT 0,
  AvailableLimit DECIMAL(18,2) NOT NULL DEFAULT 0,
  BalanceLimit   DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, CustomerCode, Department)
);

CREATE TABLE IF NOT EXISTS CreditInfo (
  CompanyName    VARCHAR(20)   NOT NULL,
  CustomerCode   VARCHAR(20)   NOT NULL,
  Department     VARCHAR(60)   NOT NULL,
  CreditLimit    DECIMAL(18,2) NOT NULL DEFAULT 0,
  AvailableLimit DECIMAL(18,2) NOT NULL DEFAULT 0,
  ConsumedLimit  DECIMAL(18,2) NOT NULL DEFAULT 0,
  AllocatedLimit DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, CustomerCode, Department)
);

CREATE TABLE IF NOT EXISTS PaymentInfo (
  CompanyName           VARCHAR(20)  NOT NULL,
  CustomerCode          VARCHAR(20)  NOT NULL,
  PayTerms              VARCHAR(60)  NOT NULL DEFAULT '',
  PayMethod             VARCHAR(60)  NOT NULL DEFAULT '',
  InvoiceMethod         VARCHAR(60)  NOT NULL DEFAULT '',
  InvoiceDeliveryMethod VARCHAR(60)  NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, CustomerCode)
);

CREATE TABLE IF NOT EXISTS EquipmentSalesAgreement (
  CompanyName       VARCHAR(20)   NOT NULL,
  CustomerCode      VARCHAR(20)   NOT NULL,
  UnitNo            VARCHAR(50)   NOT NULL,
  EquipmentType     VARCHAR(50)   NOT NULL DEFAULT '',
  PhysicalStatus    VARCHAR(50)   NOT NULL DEFAULT '',
  Model             VARCHAR(50)   NOT NULL DEFAULT '',
  Description       VARCHAR(200)  NOT NULL DEFAULT '',
  SerialNo          VARCHAR(50)   NOT NULL DEFAULT '',
  TotalMeterReading DECIMAL(18,2) NOT NULL DEFAULT 0,
  TotalServiceOrder INT           NOT NULL DEFAULT 0,
  MeterType         VARCHAR(20)   NOT NULL DEFAULT '',
  MeterSequence     VARCHAR(20)   NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, CustomerCode, UnitNo)
);

CREATE TABLE IF NOT EXISTS RentalContracts (
  CompanyName    VARCHAR(20)   NOT NULL,
  CustomerCode   VARCHAR(20)   NOT NULL,
  RentalContract VARCHAR(50)   NOT NULL,
  UnitNo         VARCHAR(50)   NOT NULL,
  Description    VARCHAR(200)  NOT NULL DEFAULT '',
  EquipmentType  VARCHAR(50)   NOT NULL DEFAULT '',
  Model          VARCHAR(50)   NOT NULL DEFAULT '',
  SerialNo       VARCHAR(50)   NOT NULL DEFAULT '',
  RentalOffice   VARCHAR(50)   NOT NULL DEFAULT '',
  StartTime      DATETIME      NOT NULL,
  EndTime        DATETIME      NOT NULL,
  RentalRate     DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, RentalContract, UnitNo)
);

CREATE TABLE IF NOT EXISTS WarrantyInfo (
  CompanyName  VARCHAR(20)  NOT NULL,
  UnitNo       VARCHAR(50)  NOT NULL,
  WarrantyCode VARCHAR(20)  NOT NULL,
  Description  VARCHAR(200) NOT NULL DEFAULT '',
  StartDate    DATE         NOT NULL,
  EndDate      DATE         NOT NULL,
  Status       VARCHAR(20)  NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, UnitNo, WarrantyCode)
);

-- The receivable aging scheme of a company: NoOfPeriods brackets ending at Period1..PeriodN, in Type units.
CREATE TABLE IF NOT EXISTS AgingIndex (
  CompanyName VARCHAR(20) NOT NULL,
  Type        VARCHAR(20) NOT NULL,
  NoOfPeriods INT         NOT NULL,
  Period1     INT         NOT NULL DEFAULT 0,
  Period2     INT         NOT NULL DEFAULT 0,
  Period3     INT         NOT NULL DEFAULT 0,
  Period4     INT         NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName)
);

CREATE TABLE IF NOT EXISTS PartsInvoiceLines (
  CompanyName  VARCHAR(20)  NOT NULL,
  InvoiceNo    VARCHAR(50)  NOT NULL,
  LineNo       INT          NOT NULL,
  ItemCode     VARCHAR(50)  NOT NULL,
  ItemQuantity DECIMAL(18,2) NOT NULL DEFAULT 0,
  ItemTax      DECIMAL(18,2) NOT NULL DEFAULT 0,
  ItemPrice    DECIMAL(18,2) NOT NULL DEFAULT 0,
  ItemAmount   DECIMAL(18,2) NOT NULL DEFAULT 0,
  ItemECAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, InvoiceNo, LineNo)
);

-- Reference rows: customer C1001 of company 100 and C2001 of company 200 (the same keys as stubs/Erp).
INSERT IGNORE INTO Customers (CompanyName, CustomerCode, CustomerName, Address, City, ZipCode, SearchKey, Status, CustomerSince, Telephone, Fax, Website, Email, FirstName, LastName, Latitude, Longitude) VALUES
  ('100', 'C1001', 'Gulf Coast Earthworks', '4471 Ship Channel Rd, Houston', 'Houston', '77015', 'GULFCOAST', 'Active', 2009, '+1 713 555 0140', '+1 713 555 0141', 'www.gulfcoast-earthworks.example', 'office@gulfcoast-earthworks.example', 'Dana', 'Reyes', 29.7355, -95.2011),
  ('100', 'C1002', 'Bayou Paving Co', '12 Levee St, Baytown', 'Baytown', '77520', 'BAYOUPAVE', 'Active', 2015, '+1 281 555 0190', '', '', 'info@bayoupaving.example', 'Luis', 'Ortega', 29.7355, -94.9774),
  ('200', 'C2001', 'Noord Grondwerken BV', 'Havenweg 8, Amsterdam', 'Amsterdam', '1013', 'NOORDGROND', 'Active', 2012, '+31 20 555 0815', '', 'www.noordgrond.example', 'info@noordgrond.example', 'Pieter', 'de Vries', 52.3844, 4.8975);

INSERT IGNORE INTO ContactPerson (CompanyName, CustomerCode, Name, Department, Telephone, Email) VALUES
  ('100', 'C1001', 'Dana Reyes', 'Purchasing, ', '+1 713 555 0142', 'dana.reyes@gulfcoast-earthworks.example'),
  ('100', 'C1001', 'Sam Whitaker', 'Fleet, ', '+1 713 555 0143', 'sam.whitaker@gulfcoast-earthworks.example'),
  ('200', 'C2001', 'Pieter de Vries', 'Inkoop', '+31 20 555 0816', 'pieter@noordgrond.example');

INSERT IGNORE INTO SalesReps (CompanyName, CustomerCode, Name, Department, Telephone, Email) VALUES
  ('100', 'C1001', 'Megan Cole', 'Equipment', '+1 713 555 0200', 'megan.cole@melnelin.example'),
  ('100', 'C1001', 'Ray Dunn', 'Parts', '+1 713 555 0201', 'ray.dunn@melnelin.example');

INSERT IGNORE INTO AccountInfo (CompanyName, CustomerCode, TermsOfPayment, TermsOfPaymentDesc, CreditAnalyst, CreditRating, CreditRatingDesc, Currency, Taxable) VALUES
  ('100', 'C1001', 'N30', 'Net 30 days', 'Alice Grant', 'A', 'Low risk', 'USD', 'Yes'),
  ('200', 'C2001', 'N45', 'Net 45 days', 'Joost Bakker', 'B', 'Medium risk', 'EUR', 'Yes');

INSERT IGNORE INTO BalanceInfo (CompanyName, CustomerCode, Department, CreditLimit, ConsumedLimit, AllocatedLimit, AvailableLimit, BalanceLimit) VALUES
  ('100', 'C1001', 'Equipment,', 500000, 153360, 200000, 146640, 346640),
  ('100', 'C1001', 'Parts,', 20000, 103.68, 5000, 14896.32, 19896.32);

INSERT IGNORE INTO CreditInfo (CompanyName, CustomerCode, Department, CreditLimit, AvailableLimit, ConsumedLimit, AllocatedLimit) VALUES
  ('100', 'C1001', 'ALL,', 520000, 161536.32, 153463.68, 205000);

INSERT IGNORE INTO PaymentInfo (CompanyName, CustomerCode, PayTerms, PayMethod, InvoiceMethod, InvoiceDeliveryMethod) VALUES
  ('100', 'C1001', 'Net 30 days', 'Bank transfer', 'Per order', 'E-mail');

INSERT IGNORE INTO EquipmentSalesAgreement (CompanyName, CustomerCode, UnitNo, EquipmentType, PhysicalStatus, Model, Description, SerialNo, TotalMeterReading, TotalServiceOrder, MeterType, MeterSequence) VALUES
  ('100', 'C1001', 'U1002', 'Unit', 'At customer', '320', 'Excavator 320', 'SN-320-07', 1250.5, 2, 'HR', '1'),
  ('100', 'C1001', 'U1005', 'Unit', 'At customer', '416F', 'Backhoe loader 416F', 'SN-416-22', 830, 1, 'HR', '1');

INSERT IGNORE INTO RentalContracts (CompanyName, CustomerCode, RentalContract, UnitNo, Description, EquipmentType, Model, SerialNo, RentalOffice, StartTime, EndTime, RentalRate) VALUES
  ('100', 'C1001', 'RC1001', 'U1001', 'Dozer D6T', 'Unit', 'D6T', 'SN-D6T-01', 'HOU', '2026-11-02 08:00:00', '2027-02-01 08:00:00', 4000),
  ('100', 'C1001', 'RC1001', 'U1003', 'Telehandler TL943', 'Unit', 'TL943', 'SN-TL9-11', 'HOU', '2026-11-05 08:00:00', '2026-12-05 08:00:00', 1200);

INSERT IGNORE INTO WarrantyInfo (CompanyName, UnitNo, WarrantyCode, Description, StartDate, EndDate, Status) VALUES
  ('100', 'U1002', 'STD', 'Standard machine warranty', '2025-03-01', '2027-02-28', 'Active'),
  ('100', 'U1002', 'PWR', 'Powertrain extended warranty', '2025-03-01', '2030-02-28', 'Active');

INSERT IGNORE INTO AgingIndex (CompanyName, Type, NoOfPeriods, Period1, Period2, Period3, Period4) VALUES
  ('100', 'Days', 4, 30, 60, 90, 120),
  ('200', 'Days', 4, 30, 60, 90, 120);

INSERT IGNORE INTO PartsInvoiceLines (CompanyName, InvoiceNo, LineNo, ItemCode, ItemQuantity, ItemTax, ItemPrice, ItemAmount, ItemECAmount) VALUES
  ('100', 'INV1002', 1, '1R-0750',  4, 7.68, 24.00, 96.00, 0),
  ('100', 'INV1002', 2, '326-1643', 1, 33.00, 412.50, 412.50, 2.50),
  ('100', 'INV1005', 1, '7X-2547',  2, 3.20, 20.00, 40.00, 0);

DELIMITER //

-- The customer list of the search jobs: the columns the readers read plus those the WHERE fragments
-- of CustomerSearchManager.GetQueryString name (FindCustomer: code, name and search key together).
CREATE OR REPLACE VIEW eSales_CustomerSearch AS
  SELECT c.CompanyName, c.CustomerCode, c.CustomerName, c.Address, c.City, c.ZipCode, c.SearchKey, c.Status,
         c.CustomerSince, c.Telephone, c.Fax, c.Website, c.Email, c.FirstName, c.LastName,
         TRIM(CONCAT(c.FirstName, ' ', c.LastName)) AS ContactName,
         CONCAT_WS(' ', c.CustomerCode, c.CustomerName, c.SearchKey) AS FindCustomer
    FROM Customers c //

-- GET_CUSTOMERS_BY_CONTACT: @FirstName @LastName @CompanyName; the matches, then their count.
CREATE OR REPLACE PROCEDURE eSales_GetAllCustomersByContactName_v2(IN FirstName VARCHAR(60), IN LastName VARCHAR(60), IN CompanyName VARCHAR(20))
BEGIN
  SELECT s.CustomerCode, s.CustomerName, s.Address, s.Status, s.CustomerSince, s.Telephone, s.Fax, s.Website, s.Email, s.FirstName, s.LastName
    FROM eSales_CustomerSearch s
   WHERE s.CompanyName = CompanyName
     AND (IFNULL(FirstName, '') = '' OR s.FirstName LIKE CONCAT('%', FirstName, '%'))
     AND (IFNULL(LastName, '') = '' OR s.LastName LIKE CONCAT('%', LastName, '%'))
   ORDER BY s.CustomerCode;
  SELECT COUNT(*) AS RecordCount
    FROM eSales_CustomerSearch s
   WHERE s.CompanyName = CompanyName
     AND (IFNULL(FirstName, '') = '' OR s.FirstName LIKE CONCAT('%', FirstName, '%'))
     AND (IFNULL(LastName, '') = '' OR s.LastName LIKE CONCAT('%', LastName, '%'));
END //

-- GET_CUSTOMERS_BY_ADVANCED_SEARCH: @strWhereClause (CustomerSearchManager's fragment) @iPageIndex
-- @iPageSize @CompanyName; one page of matches (page 1 first), then the count of all matches.
CREATE OR REPLACE PROCEDURE eSales_GetCustomers_AdvanceSearch_v2(IN strWhereClause TEXT, IN iPageIndex VARCHAR(10), IN iPageSize VARCHAR(10), IN CompanyName VARCHAR(20))
BEGIN
  DECLARE cond TEXT DEFAULT IF(TRIM(IFNULL(strWhereClause, '')) = '', '', CONCAT(' AND (', strWhereClause, ')'));
  DECLARE pageSize INT DEFAULT CAST(IFNULL(iPageSize, '0') AS SIGNED);
  DECLARE skipRows INT DEFAULT (GREATEST(CAST(IFNULL(iPageIndex, '1') AS SIGNED), 1) - 1) * GREATEST(CAST(IFNULL(iPageSize, '0') AS SIGNED), 0);
  SET @h14_company = CompanyName;
  SET @h14_sql = CONCAT('SELECT CustomerCode, CustomerName, Address, Status, CustomerSince, Telephone, Fax, Website, Email, FirstName, LastName',
                        ' FROM eSales_CustomerSearch WHERE CompanyName = ?', cond, ' ORDER BY CustomerCode',
                        IF(pageSize > 0, CONCAT(' LIMIT ', pageSize, ' OFFSET ', skipRows), ''));
  PREPARE stmt FROM @h14_sql;
  EXECUTE stmt USING @h14_company;
  DEALLOCATE PREPARE stmt;
  SET @h14_sql = CONCAT('SELECT COUNT(*) AS RecordCount FROM eSales_CustomerSearch WHERE CompanyName = ?', cond);
  PREPARE stmt FROM @h14_sql;
  EXECUTE stmt USING @h14_company;
  DEALLOCATE PREPARE stmt;
END //

-- GET_NEARBY_CUSTOMERS (usp_GetCustomers): @Latitude @Longitude @CompanyName; the company's customers with a
-- location, nearest first (006 sends no radius), then their count.
CREATE OR REPLACE PROCEDURE usp_GetCustomers(IN Latitude VARCHAR(20), IN Longitude VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT c.CustomerCode, c.CustomerName, c.Address, c.Status, c.CustomerSince, c.Telephone, c.Fax, c.Website, c.Email, c.FirstName, c.LastName
    FROM Customers c
   WHERE c.CompanyName = CompanyName AND c.Latitude IS NOT NULL AND c.Longitude IS NOT NULL
   ORDER BY ST_Distance_Sphere(POINT(c.Longitude, c.Latitude), POINT(CAST(Longitude AS DOUBLE), CAST(Latitude AS DOUBLE)));
  SELECT COUNT(*) AS RecordCount
    FROM Customers c
   WHERE c.CompanyName = CompanyName AND c.Latitude IS NOT NULL AND c.Longitude IS NOT NULL;
END //

-- GET_CUSTOMER_INFO: @CustomerCode @CompanyName.
CREATE OR REPLACE PROCEDURE eSales_GetCustomerInformation_v2(IN CustomerCode VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT i.CustomerCode, i.Name, i.Contact, i.Address, i.CustomerSince, i.Email, i.Status, i.Telephone, i.Website, i.Fax
    FROM CustomerInfo i
   WHERE i.CompanyName = CompanyName AND i.CustomerCode = CustomerCode;
END //

-- GET_CUSTOMER_CONTACTS: @CustomerCode @CompanyName.
CREATE OR REPLACE PROCEDURE eSales_GetContactInformation_v2(IN CustomerCode VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT p.Name, p.Department, p.Telephone, p.Email
    FROM ContactPerson p
   WHERE p.CompanyName = CompanyName AND p.CustomerCode = CustomerCode
   ORDER BY p.Name;
END //

-- GET_SALES_REPS: @CustomerCode @CompanyName.
CREATE OR REPLACE PROCEDURE eSales_GetSalesRepInformation_v2(IN CustomerCode VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT r.Name, r.Department, r.Telephone, r.Email
    FROM SalesReps r
   WHERE r.CompanyName = CompanyName AND r.CustomerCode = CustomerCode
   ORDER BY r.Name;
END //

-- GET_ACCOUNT_INFO: @CustomerCode @CompanyName.
CREATE OR REPLACE PROCEDURE eSales_GetAccountInformation_v2(IN CustomerCode VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT a.TermsOfPayment, a.TermsOfPaymentDesc, a.CreditAnalyst, a.CreditRating, a.CreditRatingDesc, a.Currency, a.Taxable
    FROM AccountInfo a
   WHERE a.CompanyName = CompanyName AND a.CustomerCode = CustomerCode;
END //

-- GET_BALANCE_INFO: @CustomerCode @CompanyName; one row a department.
CREATE OR REPLACE PROCEDURE eSales_GetBalanceInformation_v2(IN CustomerCode VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT b.Department, b.CreditLimit, b.ConsumedLimit, b.AllocatedLimit, b.AvailableLimit, b.BalanceLimit
    FROM BalanceInfo b
   WHERE b.CompanyName = CompanyName AND b.CustomerCode = CustomerCode
   ORDER BY b.Department;
END //

-- GET_CREDIT_INFO: @CustomerCode @CompanyName.
CREATE OR REPLACE PROCEDURE eSales_GetCreditInformation_v2(IN CustomerCode VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT c.Department, c.CreditLimit, c.AvailableLimit, c.ConsumedLimit, c.AllocatedLimit
    FROM CreditInfo c
   WHERE c.CompanyName = CompanyName AND c.CustomerCode = CustomerCode
   ORDER BY c.Department;
END //

-- GET_PAYMENT_INFO: @CustomerCode @CompanyName.
CREATE OR REPLACE PROCEDURE eSales_GetPaymentInformation_v2(IN CustomerCode VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT p.PayTerms, p.PayMethod, p.InvoiceMethod, p.InvoiceDeliveryMethod
    FROM PaymentInfo p
   WHERE p.CompanyName = CompanyName AND p.CustomerCode = CustomerCode;
END //

-- The customer's units in a fleet table (CustomerFleetManager's pages): Columns from Source where the company and
-- customer match and the caller's fragment holds, sorted by strOrderBy ("<column> <direction>", else DefaultOrder);
-- a page (iPageSize 0 = every row), then the count.
CREATE OR REPLACE PROCEDURE eSales_PageCustomerFleet(IN Columns TEXT, IN Source VARCHAR(64), IN DefaultOrder VARCHAR(200),
  IN CustomerCode VARCHAR(20), IN iPageIndex VARCHAR(10), IN iPageSize VARCHAR(10), IN strWhereClause TEXT, IN strOrderBy TEXT,
  IN CompanyName VARCHAR(20))
BEGIN
  DECLARE cond TEXT DEFAULT IF(TRIM(IFNULL(strWhereClause, '')) = '', '', CONCAT(' AND (', strWhereClause, ')'));
  DECLARE pageSize INT DEFAULT CAST(IFNULL(iPageSize, '0') AS SIGNED);
  DECLARE skipRows INT DEFAULT (GREATEST(CAST(IFNULL(iPageIndex, '1') AS SIGNED), 1) - 1) * GREATEST(CAST(IFNULL(iPageSize, '0') AS SIGNED), 0);
  SET @h14_company = CompanyName, @h14_customer = CustomerCode;
  SET @h14_sql = CONCAT('SELECT ', Columns, ' FROM ', Source, ' WHERE CompanyName = ? AND CustomerCode = ?', cond,
                        ' ORDER BY ', IF(TRIM(IFNULL(strOrderBy, '')) = '', DefaultOrder, strOrderBy),
                        IF(pageSize > 0, CONCAT(' LIMIT ', pageSize, ' OFFSET ', skipRows), ''));
  PREPARE stmt FROM @h14_sql;
  EXECUTE stmt USING @h14_company, @h14_customer;
  DEALLOCATE PREPARE stmt;
  SET @h14_sql = CONCAT('SELECT COUNT(*) AS RecordCount FROM ', Source, ' WHERE CompanyName = ? AND CustomerCode = ?', cond);
  PREPARE stmt FROM @h14_sql;
  EXECUTE stmt USING @h14_company, @h14_customer;
  DEALLOCATE PREPARE stmt;
END //

-- GET_EQUIP_SALES_AGREEMENT: @CustomerCode @iPageIndex @iPageSize @strWhereClause (CustomerFleetManager's
-- fragment) @strOrderBy ("<column> <direction>", blank for none) @CompanyName; a page, then the count.
CREATE OR REPLACE PROCEDURE eSales_GetCustomerSalesFleet_v2(IN CustomerCode VARCHAR(20), IN iPageIndex VARCHAR(10), IN iPageSize VARCHAR(10), IN strWhereClause TEXT, IN strOrderBy TEXT, IN CompanyName VARCHAR(20))
BEGIN
  CALL eSales_PageCustomerFleet('UnitNo, EquipmentType, PhysicalStatus, Model, Description, SerialNo, TotalMeterReading, TotalServiceOrder, MeterType, MeterSequence',
    'EquipmentSalesAgreement', 'UnitNo', CustomerCode, iPageIndex, iPageSize, strWhereClause, strOrderBy, CompanyName);
END //

-- GET_RENTAL_CONTRACTS: the same parameters as the sales fleet; the units on the customer's rental contracts.
CREATE OR REPLACE PROCEDURE eSales_GetCustomerRentalFleet_v2(IN CustomerCode VARCHAR(20), IN iPageIndex VARCHAR(10), IN iPageSize VARCHAR(10), IN strWhereClause TEXT, IN strOrderBy TEXT, IN CompanyName VARCHAR(20))
BEGIN
  CALL eSales_PageCustomerFleet('UnitNo, Description, EquipmentType, Model, SerialNo, RentalOffice, RentalContract, StartTime, EndTime, RentalRate',
    'RentalContracts', 'RentalContract, UnitNo', CustomerCode, iPageIndex, iPageSize, strWhereClause, strOrderBy, CompanyName);
END //

-- GET_WARRANTY_INFO: @UnitNo @CompanyName.
CREATE OR REPLACE PROCEDURE eSales_GetWarrantyInformation_v2(IN UnitNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT w.WarrantyCode, w.Description, w.StartDate, w.EndDate, w.Status
    FROM WarrantyInfo w
   WHERE w.CompanyName = CompanyName AND w.UnitNo = UnitNo
   ORDER BY w.WarrantyCode;
END //

-- GET_AGING_INDEX: @CompanyName; the company's aging scheme.
CREATE OR REPLACE PROCEDURE eSales_GetAgingBrackets_v2(IN CompanyName VARCHAR(20))
BEGIN
  SELECT a.Type, a.NoOfPeriods, a.Period1, a.Period2, a.Period3, a.Period4
    FROM AgingIndex a
   WHERE a.CompanyName = CompanyName;
END //

-- GET_PARTS_INVOICE_LINES (006 Customer.GetPartsInvoiceLines): @InvoiceNo; the lines in their order.
CREATE OR REPLACE PROCEDURE eSales_GetPartsInvoiceLines_v2(IN InvoiceNo VARCHAR(50))
BEGIN
  SELECT l.ItemCode, l.ItemQuantity, l.ItemTax, l.ItemPrice, l.ItemAmount, l.ItemECAmount
    FROM PartsInvoiceLines l
   WHERE l.InvoiceNo = InvoiceNo
   ORDER BY l.CompanyName, l.LineNo;
END //

DELIMITER ;
