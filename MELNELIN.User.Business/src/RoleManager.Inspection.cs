/*
 * Turns eInspection role and menu rows into role and menu objects, and saves roles and role-menu
 * rights. Every call goes through one data object, created lazily. Both menu readers pass their
 * result set through ToMenus, which reads the role columns only when the set has them.
 */
extern alias eInspectionUserData;
using MELNELIN.eInspection.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using InspectionUserData = eInspectionUserData::MELNELIN.User.Data.User;

namespace MELNELIN.User.Business
{
    /// <summary>
    /// The eInspection side of the role manager, over the eInspection User.Data (027) and entities. Members whose
    /// parameters match an eSales member of this class carry "Inspection" in their name.
    /// </summary>
    public partial class RoleManager
    {
        private InspectionUserData InspectionData
        {
            // The data object is created on first use and reused for later calls on this
            // RoleManager.
            get { return inspectiondata ?? (inspectiondata = new InspectionUserData()); }
        }

        /// <summary>
        /// Saves (roleid 0 adds) a role and returns its id.
        /// </summary>
        public int SaveRoleDetails(int roleid, string rolename, string roledescription, bool isactive, string modifiedby, string createdby)
        {
            // Both timestamps are the current UTC time as a culture-formatted string, even when an
            // existing role is updated.
            UserRole userrole = new UserRole
            {
                RoleId = roleid, RoleName = rolename, RoleDescription = roledescription, IsActive = isactive, ModifiedBy = modifiedby,
                CreatedBy = createdby, CreatedOn = DateTime.UtcNow.ToString(), ModifiedOn = DateTime.UtcNow.ToString()
            };
            return Convert.ToInt32(InspectionData.SaveRoleDetails(userrole));
        }

        public List<MenuInfo> GetInspectionMenus()
        {
            return ToMenus(InspectionData.GetAllMenus());
        }

        public List<MenuInfo> GetInspectionRoleMenuById(int roleid)
        {
            return ToMenus(InspectionData.GetRoleMenuById(roleid));
        }

        /// <summary>
        /// Saves each menu right of the list; returns the last procedure message.
        /// </summary>
        public string SaveRoleMenuMap(MenuInfoList menuinfolist)
        {
            string message = string.Empty;
            // An empty list returns the empty string. Each right is saved in its own call, and
            // only the last call's message is kept.
            foreach (MenuInfo m in menuinfolist.menuinfolist)
            {
                message = InspectionData.SaveRoleMenuMap(m);
            }
            return message;
        }

        private static List<MenuInfo> ToMenus(DataSet ds)
        {
            List<MenuInfo> menus = new List<MenuInfo>();
            // A null or table-less result gives an empty list, never null.
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // The column set differs between the all-menus and role-menu results. RoleId,
                    // RoleName, IsView and RoleMenuMapId are read only when present, otherwise
                    // they become 0, null, false and 0. For example, a row without IsView gives
                    // isView false.
                    DataColumnCollection c = row.Table.Columns;
                    menus.Add(new MenuInfo
                    {
                        MenuId = Convert.ToInt32(row["MenuId"]), MenuCode = row["MenuCode"].ToString(), MenuName = row["MenuName"].ToString(),
                        RoleId = c.Contains("RoleId") ? Convert.ToInt32(row["RoleId"]) : 0, RoleName = c.Contains("RoleName") ? row["RoleName"].ToString() : null,
                        isView = c.Contains("IsView") && Convert.ToBoolean(row["IsView"]),
                        RoleMenuId = c.Contains("RoleMenuMapId") ? Convert.ToInt32(row["RoleMenuMapId"]) : 0
                    });
                }
            }
            return menus;
        }
    }
}
