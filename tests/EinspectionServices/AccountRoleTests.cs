/*
 * Creates a role with a random name, maps one menu to it, and checks the role list, the menu list
 * and the rights before removing the role. A second test sends an unknown sort column and checks
 * the error reply. Helpers wrap the exists check, which answers "1" or "0" as text, and the
 * listing of active roles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MELNELIN.Tests.Support;
using Xunit;
using static MELNELIN.Tests.EinspectionServices.AccountSignInTests;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Roles and menus over HTTP, as the admin site's role pages send them; and the service's error reply.
    /// </summary>
    public class AccountRoleTests
    {
        private static object RoleExists(string name)
        {
            return Service.Post(Users + "user/roleexist", new { userid = "1", accesstoken = "", newRoleName = name }).Json["IsRoleExistsResult"];
        }

        private static object[] Roles(string orderby)
        {
            // Only active roles, page 1 with up to 100 rows; the sort text is passed through as
            // given.
            return (object[])Service.Post(Users + "roles", new
            {
                userid = "1", accesstoken = "", pagenumber = "1", pagesize = "100", orderby,
                whereclause = new { whereclauselist = new[] { new { Key = "R.IsActive", Value = "1" } } }
            }).Json["GetRolesResult"];
        }

        [Fact]
        public void SavedRoleGetsItsMenuRightsAndIsRemoved()
        {
            string name = "role" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // A roleid of "0" asks for a new role, and the reply is the new id as a number.
            int roleid = (int)Service.Post(Users + "role/save", new
            {
                accesstoken = "", userid = "1", roleid = "0", rolename = name, roledescription = "Test role", isactive = "true", modifiedby = "admin", createdby = "admin"
            }).Json["SaveRoleDetailsResult"];
            object[] menus = (object[])Service.Post(Users + "menus", new { accesstoken = "", userid = "1" }).Json["GetAllMenusResult"];
            // Only MenuId 2 is sent, with view rights and RoleMenuId 0, which marks a new mapping.
            object mapped = Service.Post(Users + "role/menu/setmap", new
            {
                accesstoken = "", userid = "1",
                menuinfolist = new { menuinfolist = new[] { new { MenuId = 2, RoleId = roleid, isView = true, RoleMenuId = 0, CreatedBy = "admin", ModifiedBy = "admin" } } }
            }).Json["SaveRoleMenuMapResult"];
            Dictionary<string, object>[] rights = ((object[])Service.Post(Users + "role/menu/getmap", new { accesstoken = "", userid = "1", roleid = roleid.ToString() })
                .Json["GetRoleMenuByIdResult"]).Cast<Dictionary<string, object>>().ToArray();

            // Role ids 1 and 2 belong to the seeded Administrator and Inspector roles, so the new
            // role is expected above them.
            Assert.True(roleid > 2);
            Assert.Equal("1", RoleExists(name));
            Assert.Contains(Roles("RoleName ASC").Cast<Dictionary<string, object>>(), r => (string)r["RoleName"] == name && (string)r["RoleDescription"] == "Test role");
            Assert.Equal(6, menus.Length);
            Assert.Equal("User Management", ((Dictionary<string, object>)menus[0])["MenuName"]);
            // The mapping id comes back as a string here, while getmap reports it as a number on
            // the MenuId 2 row.
            Assert.True(int.Parse((string)mapped) > 0);
            // getmap lists all six menus for the role, with isView true only on the one that was
            // mapped.
            Assert.Equal(6, rights.Length);
            Assert.Equal(new[] { "ROLES" }, rights.Where(r => (bool)r["isView"]).Select(r => (string)r["MenuCode"]).ToArray());
            Assert.Equal(int.Parse((string)mapped), rights.Single(r => (int)r["MenuId"] == 2)["RoleMenuId"]);

            object removed = Service.Post(Users + "role/remove", new { accesstoken = "", userid = "1", roleid = roleid.ToString(), modifiedby = "admin" }).Json["RemoveRoleResult"];
            Assert.Equal(true, removed);
            Assert.Equal("0", RoleExists(name));
        }

        [Fact]
        public void DatabaseErrorComesBackAsTheServiceExceptionInfoWithStatus500()
        {
            // The unknown sort column reaches the database query, which fails.
            Service.Reply reply = Service.Post(Users + "roles", new
            {
                userid = "1", accesstoken = "", pagenumber = "1", pagesize = "10", orderby = "NoSuchColumn ASC",
                whereclause = new { whereclauselist = new object[0] }
            });

            // The service answers 500 with a body holding the exception message and the calling
            // user id, each read by member name.
            Assert.Equal(HttpStatusCode.InternalServerError, reply.Status);
            Assert.Contains("NoSuchColumn", (string)reply.Json["ExceptionMessage"]);
            Assert.Equal("1", reply.Json["LoggedInUser"]);
        }
    }
}
