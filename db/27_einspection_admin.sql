-- eInspection admin site (001): the reference rows its jobs start from, in the tables of 20_users.sql and
-- 23_einspection_config.sql. The directory settings of dealer 1001 (the AD import and the LDAP test read them:
-- path and bind user in plain text, the bind password encrypted with 044 Security, EncryptionKey "melnelin-tests"),
-- pointing at the LDAP stand-in (stubs/Ldap); ADAuthentication stays as 23_einspection_config.sql sets it.
-- Users of dealer 1001 the user-management jobs work on: an inspector (password "Inspector-Pass-1", who may not
-- enter the admin site) and three more ("Remove-Pass-1", "Resend-Pass-1", "Field-Pass-1"; adm.field has no service
-- centre); a rerun brings removed ones back. The AD import job imports asmith from the directory: each start begins
-- without him. Two more administrators change their password ("Change-Pass-1") and ask for a forgotten one
-- ("Forgot-Pass-1"); each start gives their passwords back. The administrator of dealer 1016 (password
-- "Dealer-Pass-1") edits that dealer's configuration, job codes, workflow and signatures (the signature data layer
-- reads dealer codes as numbers); each start gives them back as seeded here.
USE melnelin;

INSERT INTO eInspection_ApplicationConfigurations (DealerCode, ConfigurationKey, ConfigurationValue, CreatedBy, CreatedDate) VALUES
  ('1001', 'LDAPPath', 'LDAP://127.0.0.1:3890/ou=Users,dc=melnelin,dc=local', 'setup', UTC_TIMESTAMP()),
  ('1001', 'ADUserId', 'cn=svc-melnelin,ou=ServiceAccounts,dc=melnelin,dc=local', 'setup', UTC_TIMESTAMP()),
  ('1001', 'ADPassword', '4omm6BlvOOohXgFZhEa7FjIX9K4DjarmbbS/3HQMP+g=', 'setup', UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE ConfigurationValue = VALUES(ConfigurationValue);
INSERT INTO eInspection_ApplicationConfigurations (DealerCode, ConfigurationKey, ConfigurationValue, CreatedBy, CreatedDate) VALUES
  ('1016', 'CompanyList', '100,200', 'setup', UTC_TIMESTAMP()),
  ('1016', 'ADAuthentication', 'false', 'setup', UTC_TIMESTAMP()),
  ('1016', 'IsPrincipalName', 'false', 'setup', UTC_TIMESTAMP()),
  ('1016', 'SMTPServer', '127.0.0.1', 'setup', UTC_TIMESTAMP()),
  ('1016', 'SMTPPort', '2525', 'setup', UTC_TIMESTAMP()),
  ('1016', 'SMTPSSLEnabled', 'false', 'setup', UTC_TIMESTAMP()),
  ('1016', 'SMTPUsername', 'einspection', 'setup', UTC_TIMESTAMP()),
  ('1016', 'SMTPPassword', 'Z9gq9hwEQlTUCXPi3I3nt0QFSRsBHjvVnF1CtG0vRrM=', 'setup', UTC_TIMESTAMP()),
  ('1016', 'FromEmailAddress', 'einspection@localhost', 'setup', UTC_TIMESTAMP()),
  ('1016', 'AdminEmail', 'admin@localhost', 'setup', UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE ConfigurationValue = VALUES(ConfigurationValue);
DELETE FROM eInspection_ApplicationConfigurations WHERE DealerCode = '1016' AND ConfigurationKey LIKE '%JobCodeID%';
INSERT IGNORE INTO eInspection_NotificationConsumers (DealerCode, FormMasterID, AuthorizedPerson, AllowToGetEmail, AllowToGetSMS, CreatedBy, CreatedDate) VALUES
  ('1016', '2', 'Customer', 0, 0, 'setup', UTC_TIMESTAMP()),
  ('1016', '2', 'User', 1, 0, 'setup', UTC_TIMESTAMP());

INSERT INTO eInspection_Users (UserName, Password, FirstName, LastName, EmailId, RoleId, IsActive, CompanyList, DealerCode) VALUES
  ('adm.inspector', 'Gy9tphM3OaqJA1Odq4iFgg2MZQafsPYc21FJYIiYoQfr4e/hV7yCs7wDDNYOiC8K', 'Ivan', 'Inspector', 'adm.inspector@localhost', 2, 1, '100', '1001'),
  ('adm.remove', 'd3SfXKNN1OVzUtJcdcY7unl/LfSUke2BqdmmZf1SNjA=', 'Rita', 'Removable', 'adm.remove@localhost', 2, 1, '100', '1001'),
  ('adm.resend', 'l7+s1H3u6VZtz1Y//sLlizqzBX42eFnRRItccrhq/es=', 'Rene', 'Resend', 'adm.resend@localhost', 2, 1, '100', '1001'),
  ('adm.field', 'GEEYpp4r6aTCWT7GCGaQz6F0jR/H18bISDSOLC8Dbz8=', 'Flora', 'Field', 'adm.field@localhost', 2, 1, '100', '1001'),
  ('adm.dealer1016', 'VjkdzYYZDFTnOV/p35vEQVQhwzgYcpHlzrF8llS0sGA=', 'Dana', 'Dealer', 'adm.dealer1016@localhost', 1, 1, '100', '1016'),
  ('adm.chpwd', 'mhTTgMXopQTclMX0TkQ2tKnxpuCenLtg9zoZTLE7wS0=', 'Carla', 'Changer', 'adm.chpwd@melnelin.local', 1, 1, '100', '1001'),
  ('adm.forgot', 'Ng3EDoyYwCaIRcylTB+Nm3hyONAWTNnuY3A+1Txl3pk=', 'Fred', 'Forgetful', 'adm.forgot@melnelin.local', 1, 1, '100', '1001')
  ON DUPLICATE KEY UPDATE IsDeleted = 0, IsActive = 1, RoleId = VALUES(RoleId), DealerCode = VALUES(DealerCode), Password = VALUES(Password),
    FirstName = VALUES(FirstName);
DELETE FROM eInspection_Users WHERE UserName = 'asmith';

INSERT INTO eInspection_WorkFlow (DealerCode, FormMasterID, Sequence, IsCompletionMandatory, IDMSession, CreatedDate, ModifiedBy, ModifiedDate) VALUES
  ('1016', 1, 1, 1, 'RentalReturn', UTC_TIMESTAMP(), 'setup', UTC_TIMESTAMP()),
  ('1016', 2, 2, 0, 'RentalContractLines', UTC_TIMESTAMP(), 'setup', UTC_TIMESTAMP()),
  ('1016', 3, 3, 0, 'RentalContractLines', UTC_TIMESTAMP(), 'setup', UTC_TIMESTAMP()),
  ('1016', 4, 4, 1, 'RentalDelivery', UTC_TIMESTAMP(), 'setup', UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE IsCompletionMandatory = VALUES(IsCompletionMandatory), IDMSession = VALUES(IDMSession);
INSERT INTO eInspection_SignatureStructure (DealerCode, SignatureMasterID, FormMasterID, IsMandatory, IsActive, DisplayType, CreatedBy, CreatedDate) VALUES
  ('1016', 1, 2, 1, 1, 'Signature', 'setup', UTC_TIMESTAMP()),
  ('1016', 3, 1, 1, 1, 'Signature', 'setup', UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE IsMandatory = VALUES(IsMandatory), IsActive = VALUES(IsActive);

-- The workflow's IDM session is the name of the document store's rental view an activity's report files under
-- (007 DocumentHandler); the authorization page offers those names. Activities seeded without one get theirs.
UPDATE eInspection_WorkFlow SET IDMSession = CASE FormMasterID WHEN 1 THEN 'RentalReturn' WHEN 4 THEN 'RentalDelivery' ELSE 'RentalContractLines' END
 WHERE DealerCode = '1001' AND IFNULL(IDMSession, '') NOT IN ('RentalReturn', 'RentalDelivery', 'RentalContractLines');

-- Dealer 1016 counts its users with the licence manager (IsLMSEnabled; stubs/Licence refuses every request), so
-- its users are neither added nor removed; adm.licensed (password "Inspector-Pass-1") is the one a removal tries.
INSERT INTO eInspection_ApplicationConfigurations (DealerCode, ConfigurationKey, ConfigurationValue, CreatedBy, CreatedDate) VALUES
  ('1016', 'IsLMSEnabled', 'true', 'setup', UTC_TIMESTAMP())
  ON DUPLICATE KEY UPDATE ConfigurationValue = VALUES(ConfigurationValue);
INSERT INTO eInspection_Users (UserName, Password, FirstName, LastName, EmailId, RoleId, IsActive, CompanyList, DealerCode, Edition) VALUES
  ('adm.licensed', 'Gy9tphM3OaqJA1Odq4iFgg2MZQafsPYc21FJYIiYoQfr4e/hV7yCs7wDDNYOiC8K', 'Lena', 'Licensed', 'adm.licensed@localhost', 2, 1, '100', '1016', 'STD')
  ON DUPLICATE KEY UPDATE IsDeleted = 0, IsActive = 1, DealerCode = VALUES(DealerCode);
