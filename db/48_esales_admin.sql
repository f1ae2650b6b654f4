-- eSales admin site (023) reference rows, in the tables of db/40_esales_users.sql: a directory user of the
-- LDAP stand-in (stubs/Ldap, kadmin / Kadmin-Pass-1) with the administrator role, so that an Active Directory
-- sign-in reaches the admin pages (jdoe, a sales user, is refused with the code's "Unauthorized access !"),
-- and an Azure AD user of stubs/Azure (anna.admin, Anna#2026) with the administrator role, for the Azure AD
-- sign-in while AuthenticationType is AzureAD. No password is stored: the directory or Azure AD checks it.
USE melnelin;

INSERT IGNORE INTO eSales_Users (UserName, Password, FirstName, LastName, EmailId, RoleId, IsActive, CompanyList,
    UserCompanyList, LanguageCode, DataLanguageCode, Edition, CreatedBy, CreatedOn)
  VALUES ('kadmin', NULL, 'Kim', 'Admin', 'kim.admin@melnelin.local', 1, 1, '100,200', '100,200', 'en', 'en',
          'Enterprise', 1, UTC_TIMESTAMP()),
         ('anna.admin@melnelin.onmicrosoft.com', NULL, 'Anna', 'Admin', 'anna.admin@melnelin.example', 1, 1, '100,200', '100,200',
          'en', 'en', 'Enterprise', 1, UTC_TIMESTAMP());
