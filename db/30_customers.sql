-- Customer transactions (eSales, 006 Customer over the eSales DataManager): the parts invoice lines
-- that CustomerTransactionManager.GetPartsInvoiceLines reads when CYRANIAIntegration is off
-- (GET_PARTS_INVOICE_LINES = eSales_GetPartsInvoiceLines_<SPSuffix>, SPSuffix = v2).
USE melnelin;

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

INSERT IGNORE INTO PartsInvoiceLines (CompanyName, InvoiceNo, LineNo, ItemCode, ItemQuantity, ItemTax, ItemPrice, ItemAmount, ItemECAmount) VALUES
  ('100', 'INV1002', 1, '1R-0750',  4, 7.68, 24.00, 96.00, 0),
  ('100', 'INV1002', 2, '326-1643', 1, 33.00, 412.50, 412.50, 2.50),
  ('100', 'INV1005', 1, '7X-2547',  2, 3.20, 20.00, 40.00, 0);

DELIMITER //

-- 006 Customer.GetPartsInvoiceLines: @InvoiceNo; the lines in their order.
CREATE OR REPLACE PROCEDURE eSales_GetPartsInvoiceLines_v2(IN InvoiceNo VARCHAR(50))
BEGIN
  SELECT l.ItemCode, l.ItemQuantity, l.ItemTax, l.ItemPrice, l.ItemAmount, l.ItemECAmount
    FROM PartsInvoiceLines l
   WHERE l.InvoiceNo = InvoiceNo
   ORDER BY l.CompanyName, l.LineNo;
END //

DELIMITER ;
