-- A customer's invoices, open quotes, order history and rent-to-sell contracts (eSales, 006 Customer over the
-- eSales DataManager): the procedures the 014 ExtendDBProperties properties name in stored-procedure mode, the
-- names the same properties give in 025 (usp_GetSalesInvoices, usp_GetUnitQuotes, ...), each with the
-- parameters 006 sends (a parameter one caller leaves out arrives as NULL and does not filter), and the tables
-- they read, named as the properties' query-mode SQL names them. The rows are the ones the ERP stand-in
-- (stubs/Erp) answers for the same customers, orders and invoices. Yearly sales are the invoices summed by year.
USE melnelin;

CREATE TABLE IF NOT EXISTS SalesInvoices (
  CompanyName  VARCHAR(20)   NOT NULL,
  InvoiceNo    VARCHAR(50)   NOT NULL,
  CustomerCode VARCHAR(20)   NOT NULL,
  Department   VARCHAR(20)   NOT NULL,
  SalesOffice  VARCHAR(20)   NOT NULL DEFAULT '',
  SalesOrder   VARCHAR(50)   NOT NULL DEFAULT '',
  InvoiceDate  DATE          NOT NULL,
  Amount       DECIMAL(18,2) NOT NULL DEFAULT 0,
  Tax          DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, InvoiceNo)
);

CREATE TABLE IF NOT EXISTS EquipmentInvoiceLines (
  CompanyName VARCHAR(20)   NOT NULL,
  InvoiceNo   VARCHAR(50)   NOT NULL,
  LineNo      INT           NOT NULL,
  UnitNo      VARCHAR(50)   NOT NULL,
  Quantity    DECIMAL(18,2) NOT NULL DEFAULT 0,
  Tax         DECIMAL(18,2) NOT NULL DEFAULT 0,
  YourPrice   DECIMAL(18,2) NOT NULL DEFAULT 0,
  Amount      DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, InvoiceNo, LineNo)
);

CREATE TABLE IF NOT EXISTS RentalInvoiceLines (
  CompanyName VARCHAR(20)   NOT NULL,
  InvoiceNo   VARCHAR(50)   NOT NULL,
  LineNo      INT           NOT NULL,
  UnitNo      VARCHAR(50)   NOT NULL,
  Quantity    DECIMAL(18,2) NOT NULL DEFAULT 0,
  Tax         DECIMAL(18,2) NOT NULL DEFAULT 0,
  YourPrice   DECIMAL(18,2) NOT NULL DEFAULT 0,
  Amount      DECIMAL(18,2) NOT NULL DEFAULT 0,
  StartDate   DATE          NOT NULL,
  FinishDate  DATE          NOT NULL,
  PRIMARY KEY (CompanyName, InvoiceNo, LineNo)
);

-- Open quotes: one header table a department, with the columns its readers read.
CREATE TABLE IF NOT EXISTS EquipmentQuotes (
  CompanyName VARCHAR(20) NOT NULL, SalesQuoteNo VARCHAR(30) NOT NULL, CustomerCode VARCHAR(20) NOT NULL,
  EquipmentOffice VARCHAR(20) NOT NULL DEFAULT '', QuotationDate DATE NOT NULL, QuotationExpiryDate DATE NOT NULL,
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  LinkedOrder VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, SalesQuoteNo)
);

CREATE TABLE IF NOT EXISTS PartQuotes (
  CompanyName VARCHAR(20) NOT NULL, SalesQuoteNo VARCHAR(30) NOT NULL, CustomerCode VARCHAR(20) NOT NULL,
  SalesOffice VARCHAR(20) NOT NULL DEFAULT '', QuotationDate DATE NOT NULL, QuotationExpiryDate DATE NOT NULL,
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  LinkedOrder VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, SalesQuoteNo)
);

CREATE TABLE IF NOT EXISTS RentalQuotes (
  CompanyName VARCHAR(20) NOT NULL, SalesQuoteNo VARCHAR(30) NOT NULL, CustomerCode VARCHAR(20) NOT NULL,
  PlannedStartDate DATE NULL, PlannedEndDate DATE NULL, QuotationExpiryDate DATE NULL,
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  Insurance DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, SalesQuoteNo)
);

CREATE TABLE IF NOT EXISTS ServiceQuotes (
  CompanyName VARCHAR(20) NOT NULL, SalesQuoteNo VARCHAR(30) NOT NULL, CustomerCode VARCHAR(20) NOT NULL,
  ServiceCenter VARCHAR(20) NOT NULL DEFAULT '', QuotationDate DATE NOT NULL, QuotationExpiryDate DATE NOT NULL,
  Model VARCHAR(30) NOT NULL DEFAULT '', UnitNo VARCHAR(50) NOT NULL DEFAULT '',
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  LinkedOrder VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, SalesQuoteNo)
);

CREATE TABLE IF NOT EXISTS EquipmentQuoteLines (
  CompanyName VARCHAR(20) NOT NULL, SalesQuoteNo VARCHAR(30) NOT NULL, LineNo INT NOT NULL,
  Model VARCHAR(30) NOT NULL DEFAULT '', Manufacturer VARCHAR(20) NOT NULL DEFAULT '', SerialNo VARCHAR(50) NOT NULL DEFAULT '',
  StockNo VARCHAR(50) NOT NULL DEFAULT '',
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, SalesQuoteNo, LineNo)
);

CREATE TABLE IF NOT EXISTS PartQuoteLines (
  CompanyName VARCHAR(20) NOT NULL, SalesQuoteNo VARCHAR(30) NOT NULL, LineNo INT NOT NULL,
  PartNo VARCHAR(30) NOT NULL, Quantity INT NOT NULL DEFAULT 0, Unit VARCHAR(10) NOT NULL DEFAULT '',
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  Status VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, SalesQuoteNo, LineNo)
);

CREATE TABLE IF NOT EXISTS RentalQuoteLines (
  CompanyName VARCHAR(20) NOT NULL, SalesQuoteNo VARCHAR(30) NOT NULL, LineNo INT NOT NULL,
  Model VARCHAR(30) NOT NULL DEFAULT '', Manufacturer VARCHAR(20) NOT NULL DEFAULT '', UnitNo VARCHAR(50) NOT NULL DEFAULT '',
  SerialNo VARCHAR(50) NOT NULL DEFAULT '',
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  Insurance DECIMAL(18,2) NOT NULL DEFAULT 0, Status VARCHAR(30) NOT NULL DEFAULT '', PlannedDeliveryDate DATE NOT NULL,
  PRIMARY KEY (CompanyName, SalesQuoteNo, LineNo)
);

CREATE TABLE IF NOT EXISTS ServiceQuoteLines (
  CompanyName VARCHAR(20) NOT NULL, SalesQuoteNo VARCHAR(30) NOT NULL, LineNo INT NOT NULL,
  JobDescription VARCHAR(200) NOT NULL DEFAULT '', ComponentCode VARCHAR(20) NOT NULL DEFAULT '',
  ServiceType VARCHAR(30) NOT NULL DEFAULT '', SegmentType VARCHAR(30) NOT NULL DEFAULT '', Model VARCHAR(30) NOT NULL DEFAULT '',
  Manufacturer VARCHAR(20) NOT NULL DEFAULT '', CustomerUnit VARCHAR(30) NOT NULL DEFAULT '', UnitNo VARCHAR(50) NOT NULL DEFAULT '',
  SerialNo VARCHAR(50) NOT NULL DEFAULT '',
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, SalesQuoteNo, LineNo)
);

-- Order history: the customer's orders (rental: contracts) and their lines.
CREATE TABLE IF NOT EXISTS EquipmentOrderHistory (
  CompanyName VARCHAR(20) NOT NULL, SalesOrderNo VARCHAR(30) NOT NULL, CustomerCode VARCHAR(20) NOT NULL,
  EquipmentOffice VARCHAR(20) NOT NULL DEFAULT '', OrderDate DATE NOT NULL, DeliveryDate DATE NOT NULL,
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  Status VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, SalesOrderNo)
);

CREATE TABLE IF NOT EXISTS PartsOrderHistory (
  CompanyName VARCHAR(20) NOT NULL, SalesOrderNo VARCHAR(30) NOT NULL, CustomerCode VARCHAR(20) NOT NULL,
  SalesOffice VARCHAR(20) NOT NULL DEFAULT '', OrderDate DATE NOT NULL, DeliveryDate DATE NOT NULL,
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  Status VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, SalesOrderNo)
);

CREATE TABLE IF NOT EXISTS RentalOrderHistory (
  CompanyName VARCHAR(20) NOT NULL, RentalContractNo VARCHAR(30) NOT NULL, CustomerCode VARCHAR(20) NOT NULL,
  OrderDate DATE NOT NULL, RentalStartDate DATE NOT NULL, RentalEndDate DATE NOT NULL, Insurance DECIMAL(18,2) NOT NULL DEFAULT 0,
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  Status VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, RentalContractNo)
);

CREATE TABLE IF NOT EXISTS ServiceOrderHistory (
  CompanyName VARCHAR(20) NOT NULL, SalesOrderNo VARCHAR(30) NOT NULL, CustomerCode VARCHAR(20) NOT NULL,
  OrderDate DATE NOT NULL, PromiseDate DATE NOT NULL, Model VARCHAR(30) NOT NULL DEFAULT '',
  ServiceCenter VARCHAR(20) NOT NULL DEFAULT '', StockNo VARCHAR(50) NOT NULL DEFAULT '',
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  Status VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, SalesOrderNo)
);

CREATE TABLE IF NOT EXISTS EquipmentOrderHistoryLines (
  CompanyName VARCHAR(20) NOT NULL, SalesOrderNo VARCHAR(30) NOT NULL, LineNo INT NOT NULL,
  ModelCode VARCHAR(30) NOT NULL DEFAULT '', Manufacturer VARCHAR(20) NOT NULL DEFAULT '', UnitNo VARCHAR(50) NOT NULL DEFAULT '',
  SerialNo VARCHAR(50) NOT NULL DEFAULT '',
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (CompanyName, SalesOrderNo, LineNo)
);

CREATE TABLE IF NOT EXISTS PartsOrderHistoryLines (
  CompanyName VARCHAR(20) NOT NULL, SalesOrderNo VARCHAR(30) NOT NULL, LineNo INT NOT NULL,
  PartCode VARCHAR(30) NOT NULL, DeliveredQuantity INT NOT NULL DEFAULT 0, Unit VARCHAR(10) NOT NULL DEFAULT '',
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  Status VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, SalesOrderNo, LineNo)
);

CREATE TABLE IF NOT EXISTS RentalOrderHistoryLines (
  CompanyName VARCHAR(20) NOT NULL, RentalContractNo VARCHAR(30) NOT NULL, LineNo INT NOT NULL,
  ModelCode VARCHAR(30) NOT NULL DEFAULT '', Manufacturer VARCHAR(20) NOT NULL DEFAULT '', PlannedDeliveryDate DATE NOT NULL,
  SerialNo VARCHAR(50) NOT NULL DEFAULT '', UnitNo VARCHAR(50) NOT NULL DEFAULT '',
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  Insurance DECIMAL(18,2) NOT NULL DEFAULT 0, Status VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, RentalContractNo, LineNo)
);

CREATE TABLE IF NOT EXISTS ServiceOrderHistoryLines (
  CompanyName VARCHAR(20) NOT NULL, SalesOrderNo VARCHAR(30) NOT NULL, LineNo INT NOT NULL,
  JobDescription VARCHAR(200) NOT NULL DEFAULT '', ComponentCode VARCHAR(20) NOT NULL DEFAULT '',
  CustomerUnit VARCHAR(30) NOT NULL DEFAULT '', ModelCode VARCHAR(30) NOT NULL DEFAULT '', Manufacturer VARCHAR(20) NOT NULL DEFAULT '',
  ServiceType VARCHAR(30) NOT NULL DEFAULT '', SegmentType VARCHAR(30) NOT NULL DEFAULT '', SerialNo VARCHAR(50) NOT NULL DEFAULT '',
  UnitNo VARCHAR(50) NOT NULL DEFAULT '',
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0, Tax DECIMAL(18,2) NOT NULL DEFAULT 0, Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  Status VARCHAR(30) NOT NULL DEFAULT '',
  PRIMARY KEY (CompanyName, SalesOrderNo, LineNo)
);

-- Rental contract headers by contract type (the rent-to-sell alerts read "RENT TO SELL").
CREATE TABLE IF NOT EXISTS RentalContractHeaders (
  CompanyName      VARCHAR(20) NOT NULL,
  RentalContractNo VARCHAR(30) NOT NULL,
  CustomerCode     VARCHAR(20) NOT NULL,
  ContractType     VARCHAR(30) NOT NULL,
  ContractEndDate  DATE        NOT NULL,
  PRIMARY KEY (CompanyName, RentalContractNo)
);

INSERT IGNORE INTO SalesInvoices (CompanyName, InvoiceNo, CustomerCode, Department, SalesOffice, SalesOrder, InvoiceDate, Amount, Tax) VALUES
  ('100', 'INV1001', 'C1001', 'Equipment', 'HOU',   'ESO1001', '2026-10-15', 142000.00, 11360.00),
  ('100', 'INV1002', 'C1001', 'Part',      'HOU',   'PSO1001', '2026-11-28', 96.00,     7.68),
  ('100', 'INV1003', 'C1001', 'Rental',    'HOU',   'RC1001',  '2026-12-05', 1200.00,   96.00),
  ('100', 'INV1004', 'C1001', 'Service',   'HOU-S', 'SSO1001', '2026-12-09', 780.00,    62.40),
  ('100', 'INV1005', 'C1002', 'Part',      'HOU',   'PSO1005', '2026-12-01', 40.00,     3.20),
  ('200', 'INV2001', 'C2001', 'Equipment', 'SAT',   'ESO2001', '2026-11-20', 210500.00, 16840.00);

INSERT IGNORE INTO EquipmentInvoiceLines (CompanyName, InvoiceNo, LineNo, UnitNo, Quantity, Tax, YourPrice, Amount) VALUES
  ('100', 'INV1001', 1, 'U1002', 1, 11360.00, 142000.00, 142000.00);

INSERT IGNORE INTO RentalInvoiceLines (CompanyName, InvoiceNo, LineNo, UnitNo, Quantity, Tax, YourPrice, Amount, StartDate, FinishDate) VALUES
  ('100', 'INV1003', 1, 'U1003', 1, 96.00, 1200.00, 1200.00, '2026-11-05', '2026-12-04');

INSERT IGNORE INTO EquipmentQuotes VALUES ('100', 'EQ1001', 'C1001', 'HOU', '2026-12-01', '2026-12-31', 98000.00, 7840.00, 105840.00, '');
INSERT IGNORE INTO PartQuotes VALUES ('100', 'PQ1001', 'C1001', 'HOU', '2026-12-03', '2027-01-02', 240.00, 19.20, 259.20, '');
INSERT IGNORE INTO RentalQuotes VALUES ('100', 'RQ1001', 'C1001', '2027-01-05', '2027-02-04', '2027-01-03', 3800.00, 304.00, 4104.00, 120.00);
INSERT IGNORE INTO ServiceQuotes VALUES ('100', 'SQ1001', 'C1001', 'HOU-S', '2026-12-06', '2027-01-05', '320', 'U1002', 1450.00, 116.00, 1566.00, '');
INSERT IGNORE INTO EquipmentQuoteLines VALUES ('100', 'EQ1001', 1, 'D5', 'CAT', 'SN-D5-02', 'U1004', 98000.00, 7840.00, 105840.00);
INSERT IGNORE INTO PartQuoteLines VALUES ('100', 'PQ1001', 1, '1R-0750', 10, 'EA', 240.00, 19.20, 259.20, 'Quoted');
INSERT IGNORE INTO RentalQuoteLines VALUES ('100', 'RQ1001', 1, 'TL943', 'CAT', 'U1003', 'SN-TL9-11', 3800.00, 304.00, 4104.00, 120.00, 'Quoted', '2027-01-04');
INSERT IGNORE INTO ServiceQuoteLines VALUES
  ('100', 'SQ1001', 1, 'Undercarriage inspection', 'UC', 'Repair', 'Chargeable', '320', 'CAT', 'EX-7', 'U1002', 'SN-320-07', 1450.00, 116.00, 1566.00);

INSERT IGNORE INTO EquipmentOrderHistory VALUES ('100', 'ESO1001', 'C1001', 'HOU', '2026-10-01', '2026-10-12', 327000.00, 26160.00, 353160.00, 'Open');
INSERT IGNORE INTO PartsOrderHistory VALUES ('100', 'PSO1001', 'C1001', 'HOU', '2026-11-25', '2026-11-27', 508.50, 40.68, 549.18, 'Open');
INSERT IGNORE INTO RentalOrderHistory VALUES
  ('100', 'RC1001', 'C1001', '2026-11-02', '2026-11-02', '2027-02-01', 210.00, 5200.00, 416.00, 5616.00, 'Active'),
  ('100', 'RC1000', 'C1001', '2026-03-01', '2026-03-01', '2026-06-30', 0.00, 9600.00, 768.00, 10368.00, 'Closed');
INSERT IGNORE INTO ServiceOrderHistory VALUES ('100', 'SSO1001', 'C1001', '2026-12-02', '2026-12-09', '320', 'HOU-S', 'U1002', 780.00, 62.40, 842.40, 'Open');
INSERT IGNORE INTO EquipmentOrderHistoryLines VALUES
  ('100', 'ESO1001', 1, 'D6T', 'CAT', 'U1001', 'SN-D6T-01', 185000.00, 14800.00, 199800.00),
  ('100', 'ESO1001', 2, '320', 'CAT', 'U1002', 'SN-320-07', 142000.00, 11360.00, 153360.00);
INSERT IGNORE INTO PartsOrderHistoryLines VALUES
  ('100', 'PSO1001', 1, '1R-0750', 4, 'EA', 96.00, 7.68, 103.68, 'Picked'),
  ('100', 'PSO1001', 2, '326-1643', 1, 'EA', 412.50, 33.00, 445.50, 'Shipped');
INSERT IGNORE INTO RentalOrderHistoryLines VALUES
  ('100', 'RC1001', 1, 'D6T', 'CAT', '2026-11-01', 'SN-D6T-01', 'U1001', 4000.00, 320.00, 4320.00, 150.00, 'Active'),
  ('100', 'RC1001', 2, 'TL943', 'CAT', '2026-11-04', 'SN-TL9-11', 'U1003', 1200.00, 96.00, 1296.00, 60.00, 'Active');
INSERT IGNORE INTO ServiceOrderHistoryLines VALUES
  ('100', 'SSO1001', 1, '500 h service', 'ENG', 'EX-7', '320', 'CAT', 'PM', 'Chargeable', 'SN-320-07', 'U1002', 780.00, 62.40, 842.40, 'Open');

-- The rent-to-sell contract of C1002 ends five days after each start, so the expiring-contract alerts have one.
REPLACE INTO RentalContractHeaders (CompanyName, RentalContractNo, CustomerCode, ContractType, ContractEndDate) VALUES
  ('100', 'RC1001', 'C1001', 'RENTAL',       '2027-02-01'),
  ('100', 'RC1007', 'C1002', 'RENT TO SELL', CURDATE() + INTERVAL 5 DAY),
  ('200', 'RC2001', 'C2001', 'RENT TO SELL', '2027-03-01');

DELIMITER //

-- GET_SALES_INVOICES: @CustomerCode [@Department] @CompanyName; the customer's invoices (of one department).
CREATE OR REPLACE PROCEDURE usp_GetSalesInvoices(IN CustomerCode VARCHAR(20), IN Department VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT s.InvoiceNo, s.Department, s.SalesOffice, s.SalesOrder, s.InvoiceDate, s.Amount, s.Tax
    FROM SalesInvoices s
   WHERE s.CompanyName = CompanyName AND s.CustomerCode = CustomerCode
     AND (IFNULL(Department, '') = '' OR s.Department = Department)
   ORDER BY s.InvoiceDate, s.InvoiceNo;
END //

-- GET_SALES_INVOICES_LINES: @InvoiceNo @CompanyName; the lines of an invoice, whichever department's.
CREATE OR REPLACE PROCEDURE usp_GetSalesInvoicesLines(IN InvoiceNo VARCHAR(50), IN CompanyName VARCHAR(20))
BEGIN
  SELECT l.InvoiceNo, l.LineNo, l.UnitNo AS ItemCode, l.Quantity, l.Tax, l.YourPrice AS Price, l.Amount FROM EquipmentInvoiceLines l
   WHERE l.CompanyName = CompanyName AND l.InvoiceNo = InvoiceNo
  UNION ALL
  SELECT l.InvoiceNo, l.LineNo, l.UnitNo, l.Quantity, l.Tax, l.YourPrice, l.Amount FROM RentalInvoiceLines l
   WHERE l.CompanyName = CompanyName AND l.InvoiceNo = InvoiceNo
  UNION ALL
  SELECT l.InvoiceNo, l.LineNo, l.ItemCode, l.ItemQuantity, l.ItemTax, l.ItemPrice, l.ItemAmount FROM PartsInvoiceLines l
   WHERE l.CompanyName = CompanyName AND l.InvoiceNo = InvoiceNo
  ORDER BY LineNo;
END //

-- GET_YEARLY_SALES: @CustomerCode @CompanyName; the invoiced amount of each year.
CREATE OR REPLACE PROCEDURE usp_GetYearlySalesDetails(IN CustomerCode VARCHAR(20), IN CompanyName VARCHAR(20))
BEGIN
  SELECT YEAR(s.InvoiceDate) AS Year, SUM(s.Amount) AS Sales
    FROM SalesInvoices s
   WHERE s.CompanyName = CompanyName AND s.CustomerCode = CustomerCode
   GROUP BY YEAR(s.InvoiceDate)
   ORDER BY Year;
END //

-- GET_EQUIPMENT_INVOICE_LINES / GET_RENTAL_INVOICE_LINES: @InvoiceNo.
CREATE OR REPLACE PROCEDURE usp_GetIvoiceLines(IN InvoiceNo VARCHAR(50))
BEGIN
  SELECT l.UnitNo, l.Quantity, l.Tax, l.YourPrice, l.Amount FROM EquipmentInvoiceLines l
   WHERE l.InvoiceNo = InvoiceNo ORDER BY l.CompanyName, l.LineNo;
END //

CREATE OR REPLACE PROCEDURE usp_GetRentalIvoiceLines(IN InvoiceNo VARCHAR(50))
BEGIN
  SELECT l.UnitNo, l.Quantity, l.Tax, l.YourPrice, l.Amount, l.StartDate, l.FinishDate FROM RentalInvoiceLines l
   WHERE l.InvoiceNo = InvoiceNo ORDER BY l.CompanyName, l.LineNo;
END //

-- GET_{EQUIPMENT,PART,RENTAL,SERVICE}_QUOTES: [@CustomerCode]; one customer's open quotes, or every customer's.
CREATE OR REPLACE PROCEDURE usp_GetUnitQuotes(IN CustomerCode VARCHAR(20))
BEGIN
  SELECT q.SalesQuoteNo, q.CustomerCode, c.CustomerName, q.EquipmentOffice, q.QuotationDate, q.QuotationExpiryDate,
         q.Amount, q.Tax, q.Total, q.LinkedOrder
    FROM EquipmentQuotes q LEFT JOIN Customers c ON c.CompanyName = q.CompanyName AND c.CustomerCode = q.CustomerCode
   WHERE IFNULL(CustomerCode, '') = '' OR q.CustomerCode = CustomerCode
   ORDER BY q.QuotationDate, q.SalesQuoteNo;
END //

CREATE OR REPLACE PROCEDURE usp_GetPartQuotes(IN CustomerCode VARCHAR(20))
BEGIN
  SELECT q.SalesQuoteNo, q.CustomerCode, c.CustomerName, q.SalesOffice, q.QuotationDate, q.QuotationExpiryDate,
         q.Amount, q.Tax, q.Total, q.LinkedOrder
    FROM PartQuotes q LEFT JOIN Customers c ON c.CompanyName = q.CompanyName AND c.CustomerCode = q.CustomerCode
   WHERE IFNULL(CustomerCode, '') = '' OR q.CustomerCode = CustomerCode
   ORDER BY q.QuotationDate, q.SalesQuoteNo;
END //

CREATE OR REPLACE PROCEDURE usp_GetRentalQuotes(IN CustomerCode VARCHAR(20))
BEGIN
  SELECT q.SalesQuoteNo, q.CustomerCode, c.CustomerName, q.PlannedStartDate, q.PlannedEndDate, q.QuotationExpiryDate,
         q.Amount, q.Tax, q.Total, q.Insurance
    FROM RentalQuotes q LEFT JOIN Customers c ON c.CompanyName = q.CompanyName AND c.CustomerCode = q.CustomerCode
   WHERE IFNULL(CustomerCode, '') = '' OR q.CustomerCode = CustomerCode
   ORDER BY q.SalesQuoteNo;
END //

CREATE OR REPLACE PROCEDURE usp_GetServiceQuotes(IN CustomerCode VARCHAR(20))
BEGIN
  SELECT q.SalesQuoteNo, q.CustomerCode, c.CustomerName, q.ServiceCenter, q.QuotationDate, q.QuotationExpiryDate,
         q.Model, q.UnitNo, q.Amount, q.Tax, q.Total, q.LinkedOrder
    FROM ServiceQuotes q LEFT JOIN Customers c ON c.CompanyName = q.CompanyName AND c.CustomerCode = q.CustomerCode
   WHERE IFNULL(CustomerCode, '') = '' OR q.CustomerCode = CustomerCode
   ORDER BY q.QuotationDate, q.SalesQuoteNo;
END //

-- GET_*_QUOTES_LINES: @SalesQuoteNo.
CREATE OR REPLACE PROCEDURE usp_GetUnitQuotesLines(IN SalesQuoteNo VARCHAR(30))
BEGIN
  SELECT l.Model, l.Manufacturer, l.SerialNo, l.StockNo, l.Amount, l.Tax, l.Total
    FROM EquipmentQuoteLines l WHERE l.SalesQuoteNo = SalesQuoteNo ORDER BY l.CompanyName, l.LineNo;
END //

CREATE OR REPLACE PROCEDURE usp_GetPartQuoteLines(IN SalesQuoteNo VARCHAR(30))
BEGIN
  SELECT l.PartNo, l.Quantity, l.Unit AS UnitNo, l.Amount, l.Tax, l.Total, l.Status
    FROM PartQuoteLines l WHERE l.SalesQuoteNo = SalesQuoteNo ORDER BY l.CompanyName, l.LineNo;
END //

CREATE OR REPLACE PROCEDURE usp_GetRentalQuotesLines(IN SalesQuoteNo VARCHAR(30))
BEGIN
  SELECT l.Model, l.Manufacturer, l.UnitNo, l.SerialNo, l.Amount, l.Tax, l.Total, l.Insurance, l.Status, l.PlannedDeliveryDate
    FROM RentalQuoteLines l WHERE l.SalesQuoteNo = SalesQuoteNo ORDER BY l.CompanyName, l.LineNo;
END //

CREATE OR REPLACE PROCEDURE usp_GetServiceQuotesLines(IN SalesQuoteNo VARCHAR(30))
BEGIN
  SELECT l.JobDescription, l.ComponentCode, l.ServiceType, l.SegmentType, l.Model, l.Manufacturer, l.CustomerUnit, l.UnitNo,
         l.SerialNo, l.Amount, l.Tax, l.Total
    FROM ServiceQuoteLines l WHERE l.SalesQuoteNo = SalesQuoteNo ORDER BY l.CompanyName, l.LineNo;
END //

-- GET_*_ORDER_HISTORY: @CustomerCode; the customer's orders, newest first.
CREATE OR REPLACE PROCEDURE usp_GetEquipmentOrderHistory(IN CustomerCode VARCHAR(20))
BEGIN
  SELECT o.SalesOrderNo, o.EquipmentOffice, o.OrderDate, o.DeliveryDate, o.Amount, o.Tax, o.Total, o.Status
    FROM EquipmentOrderHistory o WHERE o.CustomerCode = CustomerCode ORDER BY o.OrderDate DESC;
END //

CREATE OR REPLACE PROCEDURE usp_GetPartOrderHistory(IN CustomerCode VARCHAR(20))
BEGIN
  SELECT o.SalesOrderNo, o.SalesOffice, o.OrderDate, o.DeliveryDate, o.Amount, o.Tax, o.Total, o.Status
    FROM PartsOrderHistory o WHERE o.CustomerCode = CustomerCode ORDER BY o.OrderDate DESC;
END //

CREATE OR REPLACE PROCEDURE usp_GetRentalOrderHistory(IN CustomerCode VARCHAR(20))
BEGIN
  SELECT o.RentalContractNo, o.OrderDate, o.RentalStartDate, o.RentalEndDate, o.Insurance, o.Amount, o.Tax, o.Total, o.Status
    FROM RentalOrderHistory o WHERE o.CustomerCode = CustomerCode ORDER BY o.OrderDate DESC;
END //

CREATE OR REPLACE PROCEDURE usp_GetServiceOrderHistory(IN CustomerCode VARCHAR(20))
BEGIN
  SELECT o.SalesOrderNo, o.OrderDate, o.PromiseDate, o.Model, o.ServiceCenter, o.StockNo, o.Amount, o.Tax, o.Total, o.Status
    FROM ServiceOrderHistory o WHERE o.CustomerCode = CustomerCode ORDER BY o.OrderDate DESC;
END //

-- GET_*_ORDER_HISTORY_LINES: the lines of one order (@SalesOrderNo / @RentalContractNo), or of all the
-- orders of a customer (@CustomerCode: the pending-sales jobs).
CREATE OR REPLACE PROCEDURE usp_GetEquipmentOrderHistoryLines(IN SalesOrderNo VARCHAR(30))
BEGIN
  SELECT l.ModelCode, l.Manufacturer, l.UnitNo, l.SerialNo, l.Amount, l.Tax, l.Total
    FROM EquipmentOrderHistoryLines l WHERE l.SalesOrderNo = SalesOrderNo ORDER BY l.CompanyName, l.LineNo;
END //

CREATE OR REPLACE PROCEDURE usp_GetPartOrderHistoryLines(IN SalesOrderNo VARCHAR(30), IN CustomerCode VARCHAR(20))
BEGIN
  SELECT l.SalesOrderNo, l.PartCode, l.DeliveredQuantity, l.Unit, l.Amount, l.Tax, l.Total, l.Status
    FROM PartsOrderHistoryLines l
    JOIN PartsOrderHistory o ON o.CompanyName = l.CompanyName AND o.SalesOrderNo = l.SalesOrderNo
   WHERE (SalesOrderNo IS NULL OR l.SalesOrderNo = SalesOrderNo) AND (CustomerCode IS NULL OR o.CustomerCode = CustomerCode)
   ORDER BY l.CompanyName, l.SalesOrderNo, l.LineNo;
END //

CREATE OR REPLACE PROCEDURE usp_GetRentalOrderHistoryLines(IN RentalContractNo VARCHAR(30), IN CustomerCode VARCHAR(20))
BEGIN
  SELECT l.RentalContractNo, l.ModelCode, l.Manufacturer, l.PlannedDeliveryDate, l.SerialNo, l.UnitNo, l.Amount, l.Tax, l.Total,
         l.Insurance, l.Status
    FROM RentalOrderHistoryLines l
    JOIN RentalOrderHistory o ON o.CompanyName = l.CompanyName AND o.RentalContractNo = l.RentalContractNo
   WHERE (RentalContractNo IS NULL OR l.RentalContractNo = RentalContractNo) AND (CustomerCode IS NULL OR o.CustomerCode = CustomerCode)
   ORDER BY l.CompanyName, l.RentalContractNo, l.LineNo;
END //

CREATE OR REPLACE PROCEDURE usp_GetServiceOrderHistoryLines(IN SalesOrderNo VARCHAR(30), IN CustomerCode VARCHAR(20))
BEGIN
  SELECT l.SalesOrderNo, l.JobDescription, l.ComponentCode, l.CustomerUnit, l.ModelCode, l.Manufacturer, l.ServiceType, l.SegmentType,
         l.SerialNo, l.UnitNo, l.Amount, l.Tax, l.Total, l.Status
    FROM ServiceOrderHistoryLines l
    JOIN ServiceOrderHistory o ON o.CompanyName = l.CompanyName AND o.SalesOrderNo = l.SalesOrderNo
   WHERE (SalesOrderNo IS NULL OR l.SalesOrderNo = SalesOrderNo) AND (CustomerCode IS NULL OR o.CustomerCode = CustomerCode)
   ORDER BY l.CompanyName, l.SalesOrderNo, l.LineNo;
END //

-- GET_RENTAL_CONTRACT_HEADERS: [@CustomerCode] @ContractType; the contracts of that type (of one customer).
CREATE OR REPLACE PROCEDURE usp_GetRentalContractHeaders(IN CustomerCode VARCHAR(20), IN ContractType VARCHAR(30))
BEGIN
  SELECT h.RentalContractNo, h.CustomerCode, c.CustomerName, h.ContractEndDate
    FROM RentalContractHeaders h LEFT JOIN Customers c ON c.CompanyName = h.CompanyName AND c.CustomerCode = h.CustomerCode
   WHERE h.ContractType = ContractType AND (CustomerCode IS NULL OR h.CustomerCode = CustomerCode)
   ORDER BY h.ContractEndDate, h.RentalContractNo;
END //

DELIMITER ;
