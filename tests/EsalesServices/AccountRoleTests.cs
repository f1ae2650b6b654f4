/*
 * Creates a uniquely named role, sets its menu rights in two rounds, and reads back the rights,
 * the menu list and the role list. The second setmap turns on the right that the first left off,
 * so both rights read back as viewable. The role is left in place afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// Roles and menus (eSalesUserServices.svc over 021 RoleManager / UserProfileManager, 047 eSales User.Data and
    /// db/40_esales_users.sql).
    /// </summary>
    public class AccountRoleTests
    {
        private const string Users = AccountTests.Users;

        [Fact]
        public void NewRoleGetsMenuRightsThatCanBeChanged()
        {
            string rolename = "Role" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A roleid of 0 makes the save create a role, and it answers with the new id that
            // every later call uses.
            int roleid = (int)AccountTests.Result(Users + "role/save", AccountTests.AsAdmin(new
            {
                userid = "1", roleid = 0, rolename, roledescription = "Test role", isactive = true, modifiedby = 1
            }));
            object[] menus = (object[])AccountTests.Result(Users + "menus", AccountTests.AsAdmin(new { userid = "1" }));
            // menuinfolist is nested inside menuinfolist to match the request shape; menu 2 gets
            // view on and menu 3 gets view off.
            AccountTests.Result(Users + "role/menu/setmap", AccountTests.AsAdmin(new
            {
                menuinfolist = new { menuinfolist = new[] { Right(roleid, 2, true), Right(roleid, 3, false) } }
            }));
            // Sending only menu 3 updates that right without dropping menu 2, as the two rights
            // read back below show.
            AccountTests.Result(Users + "role/menu/setmap", AccountTests.AsAdmin(new
            {
                menuinfolist = new { menuinfolist = new[] { Right(roleid, 3, true) } }
            }));
            List<Dictionary<string, object>> rights = ((object[])AccountTests.Result(Users + "role/menu/getmap", AccountTests.AsAdmin(new { userid = "1", roleid })))
                .Cast<Dictionary<string, object>>().ToList();
            object[] roles = (object[])AccountTests.Result(Users + "roles", AccountTests.AsAdmin(new { pagenumber = "0", pagesize = "0", orderby = "R.RoleId DESC" }));

            Assert.True(roleid > 2);
            Assert.Equal("1", AccountTests.Result(Users + "user/roleexist", AccountTests.AsAdmin(new { newRoleName = rolename })));
            Assert.Equal("0", AccountTests.Result(Users + "user/roleexist", AccountTests.AsAdmin(new { newRoleName = rolename + "x" })));
            Assert.Equal(new[] { "ADMIN", "CUSTOMER", "EQUIPMENT", "PARTS", "RENTAL", "WP7" }, menus.Select(m => ((Dictionary<string, object>)m)["MenuCode"]));
            Assert.Equal(new[] { "CUSTOMER", "EQUIPMENT" }, rights.Select(r => r["MenuCode"]));
            Assert.All(rights, r => Assert.True((bool)r["isView"]));
            Assert.All(rights, r => Assert.Equal(rolename, r["RoleName"]));
            Assert.Contains(roles, r => (int)((Dictionary<string, object>)r)["RoleId"] == roleid && (string)((Dictionary<string, object>)r)["RoleDescription"] == "Test role");
        }

        /// <summary>
        /// Builds one right; RoleMenuId is 0 for every entry, including the one that changes an
        /// existing right.
        /// </summary>
        private static object Right(int roleid, int menuid, bool view)
        {
            return new { RoleId = roleid, MenuId = menuid, isView = view, ModifiedBy = 1, RoleMenuId = 0 };
        }
    }
}
