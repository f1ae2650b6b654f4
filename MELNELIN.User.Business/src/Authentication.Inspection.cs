extern alias eInspectionUserData;
using MELNELIN.Application.Business;
using MELNELIN.eInspection.Entities;
using MELNELIN.eInspection.Utilities;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Data;
using System.DirectoryServices;
using InspectionUserData = eInspectionUserData::MELNELIN.User.Data.User;

namespace MELNELIN.User.Business
{
    using Exception = System.Exception;

    /// <summary>
    /// The eInspection side of authentication, over the eInspection User.Data (027) and entities.
    /// </summary>
    public partial class Authentication
    {
        /// <summary>
        /// Signs a user in: the stored password (or, for an AD user not named in AppUsers, the directory the
        /// dealer's configuration names) must match. On success the user carries a new access token; otherwise
        /// there is no user (null), which the admin site's sign-in reads as bad credentials.
        /// </summary>
        public UserInfo ValidateUser(string username, string password)
        {
            InspectionUserData userdata = new InspectionUserData();
            DataSet ds = userdata.ValidateUser(username, password, "false", "false");
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            UserInfo user = UserProfileManager.ToInspectionUser(ds.Tables[0].Rows[0]);
            string appusers = ConfigurationManager.AppSettings["AppUsers"] ?? string.Empty;
            bool authenticated;
            if (user.IsADUser && !IsAppUser(appusers, username))
            {
                authenticated = ValidateDirectoryUser(username, password, user);
            }
            else
            {
                authenticated = user.UserName.ToLower() == username.ToLower() && Security.Decrypt(user.Password) == password;
            }
            user.Password = null;
            if (!authenticated)
            {
                return null;
            }
            user.AccessToken = userdata.GenerateAccesstoken(user.UserId);
            return user;
        }

        private static bool ValidateDirectoryUser(string username, string password, UserInfo user)
        {
            ApplicationConfig appconfig = new ApplicationConfiguration().GetApplicationConfiguration(user.UserId.ToString(), user.DealerCode);
            try
            {
                using (DirectoryEntry de = new DirectoryEntry(appconfig.LDAPPath, username, password))
                {
                    // A search binds as the user: a wrong password throws (Mono has no NativeObject).
                    new DirectorySearcher(de).FindOne();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The department (service centre code) of an ERP employee in a company, as the admin site selects it in
        /// its service office list; empty when the company has no such employee.
        /// </summary>
        public string GetExtendUserDepartmentInfo(string empid, string company)
        {
            DataSet ds = new InspectionUserData().GetExtendUsers(company, string.Empty);
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (string.Equals(Convert.ToString(row["EmployeeNo"]), empid, StringComparison.OrdinalIgnoreCase))
                    {
                        return Convert.ToString(row["ServiceCenterCode"]);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Signs a user out: its access token is deleted. Returns the rows the procedure changed.
        /// </summary>
        public string DeleteInspectionAccessToken(string accesstoken, string userid)
        {
            return new InspectionUserData().DeleteAccesstoken(Convert.ToInt32(userid), accesstoken).ToString();
        }
    }
}
