-- Mail templates of the eInspection account jobs (010 EmailManager.ForgotPasswordMail / SendUserRegistrationMail
-- through the eInspectionUserService), in the template table of db/23_einspection_config.sql, hence loaded after it.
-- Dealer '0' = every dealer; <%FullName%>, <%UserName%> and <%Password%> are filled by EmailManager.
USE melnelin;

INSERT IGNORE INTO eInspection_EmailTemplates (TemplateCode, DealerCode, BodyType, Subject, Body) VALUES
  ('Forgot_Password', '0', 'HTML', 'eInspection: your new password',
   '<p>Dear <%FullName%>,</p><p>your eInspection password was reset. User name: <%UserName%><br/>New password: <%Password%></p><p>Please change it after signing in.</p>'),
  ('AD_Forgot_Password', '0', 'HTML', 'eInspection: password of your directory account',
   '<p>Dear <%FullName%>,</p><p>you sign in to eInspection as <%UserName%> with your directory (AD) password; please reset it with your IT department.</p>'),
  ('User_Registration', '0', 'HTML', 'eInspection: your account',
   '<p>Dear <%FullName%>,</p><p>an eInspection account was created for you. User name: <%UserName%><br/>Password: <%Password%></p>'),
  ('AD_User_Registration', '0', 'HTML', 'eInspection: your account',
   '<p>Dear <%FullName%>,</p><p>an eInspection account was created for you. Sign in as <%UserName%> with your directory (AD) password.</p>');
