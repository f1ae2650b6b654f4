-- The MariaDB database and user that every connection string names (shared/DESIGN.md, "Database").
-- MariaDB stands in for SQL Server (the local databases) and for the ERP's database alike: the
-- data layer names each procedure `Schema`.`name`, and in MariaDB the schema is the database, so
-- every procedure and table of both products lives in the one database the `Schema` setting names.
--
-- The settings the data layer reads (Web.config / tests/App.config appSettings):
--   Schema    = melnelin   (the database below)
--   Version   = 2          (eInspection: procedure names end in _2, e.g. usp_SaveErrorLogDetails_2)
--   SPSuffix  = v2         (eSales: procedure names end in _v2, e.g. usp_eInfra_GetExceptions_v2)
--   IsDBObjectTypeQuery = false
-- Connection strings (providerName="System.Data.SqlClient" stays: the data layer reads it to choose
-- stored-procedure mode), all to this database:
--   Server=127.0.0.1;Port=3306;Database=melnelin;User ID=melnelin;Password=melnelin;
-- eInspection reads BaanDBConnectionString, LocalDBConnectionString and JobDBConnectionString as they
-- stand; eSales reads BaanDBConnectionString, ConnectionString and TenantConnectionString encrypted
-- (CommonCls.Encrypt with the EncryptionKey setting).
CREATE DATABASE IF NOT EXISTS melnelin CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;

CREATE USER IF NOT EXISTS 'melnelin'@'localhost' IDENTIFIED BY 'melnelin';
CREATE USER IF NOT EXISTS 'melnelin'@'127.0.0.1' IDENTIFIED BY 'melnelin';
GRANT ALL PRIVILEGES ON melnelin.* TO 'melnelin'@'localhost';
GRANT ALL PRIVILEGES ON melnelin.* TO 'melnelin'@'127.0.0.1';
FLUSH PRIVILEGES;
