extern alias eInspectionUserData;
using System;
using System.Collections.Generic;
using System.Data;
using MELNELIN.eSales.Entities;
using MELNELIN.User.Data;
using InspectionUserData = eInspectionUserData::MELNELIN.User.Data.User;

namespace MELNELIN.User.Business
{
    public partial class RoleManager
    {
        private InspectionUserData inspectiondata;
        /// <summary>
        /// These fields persist across calls on one instance; each save refills role or menu, so
        /// concurrent calls on one instance share and overwrite the same objects.
        /// </summary>
        UserRole role;
        MenuInfo menu;
        Data.User data;
        int result;
        /// <summary>
        /// It will save/update the role deatils and returns roleId.If role id is equal to zero then the details will be saved.If role id is 
        /// not equal to zero then the details will updated
        /// </summary>
        /// <param name="roleid"></param>
        /// <param name="rolename"></param>
        /// <param name="roledescription"></param>
        /// <param name="isactive"></param>
        /// <param name="modifiedby"></param>
        /// <returns></returns>
        public int SaveRoleDetails(int roleid, string rolename, string roledescription, bool isactive, int modifiedby)
        {
            role = new UserRole();
            try
            {
                // The data-layer object is created on first use and reused by later calls on this
                // instance.
                if (data == null)
                {
                    data = new Data.User();
                }
                role.RoleId = roleid;
                role.RoleName = rolename;
                role.IsActive = isactive;
                // UserRole keeps ModifiedBy as text, so the int is stored as its decimal string.
                role.ModifiedBy = modifiedby.ToString();
                role.RoleDescription = roledescription;

                // Convert.ToInt32 turns a null result from the data layer into 0, so 0 comes back
                // when no id is returned.
                role.RoleId = Convert.ToInt32(data.SaveRoleDetails(role));

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return role.RoleId;
        }

        /// <summary>
        /// Get All the menus details
        /// </summary>
        /// <returns>List of MenuInfo</returns>
        public List<MenuInfo> GetAllMenus()
        {
            List<MenuInfo> lstMIbj = new List<MenuInfo>();
            MenuInfo mInfoObj = null;
            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }
                DataSet dmenu = data.GetAllMenus();
                // Only the first table is read; a null DataSet or one with no rows yields an empty
                // list.
                if (dmenu != null && dmenu.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dmenu.Tables[0].Rows.Count; i++)
                    {
                        mInfoObj = new MenuInfo();
                        // A DBNull MenuId becomes an empty string here and makes Convert.ToInt32
                        // throw FormatException.
                        mInfoObj.MenuId = Convert.ToInt32(dmenu.Tables[0].Rows[i]["MenuId"].ToString());
                        mInfoObj.MenuCode = dmenu.Tables[0].Rows[i]["MenuCode"].ToString();
                        mInfoObj.MenuName = dmenu.Tables[0].Rows[i]["MenuName"].ToString();
                        lstMIbj.Add(mInfoObj);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lstMIbj;
        }

        /// <summary>
        /// It will save/update the menu and role details in role menu map table and returns message as string
        /// </summary>
        /// <param name="menuinfolist"></param>
        /// <returns>string</returns>
        public string SaveRoleMenuMap(MenuInfoList menuinfolist)
        {
            menu = new MenuInfo();
            string message = string.Empty;
            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }

                // The same MenuInfo is refilled for each entry and handed to the data layer one
                // row at a time. Only the message from the last entry is returned, and an empty
                // array returns string.Empty.
                for (int i = 0; i < menuinfolist.menuinfolist.Length; i++)
                {
                    menu.RoleId = menuinfolist.menuinfolist[i].RoleId;
                    menu.MenuId = menuinfolist.menuinfolist[i].MenuId;
                    menu.isView = menuinfolist.menuinfolist[i].isView;
                    menu.ModifiedBy = menuinfolist.menuinfolist[i].ModifiedBy;
                    menu.RoleMenuId = menuinfolist.menuinfolist[i].RoleMenuId;
                    message = data.SaveRoleMenuMap(menu);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return message;
        }

        /// <summary>
        /// Get all the menus based on role id.
        /// </summary>
        /// <param name="roleid"></param>
        /// <returns>List<MenuInfo></returns>
        public List<MenuInfo> GetRoleMenuById(int roleid)
        {
            List<MenuInfo> lstMIbj = new List<MenuInfo>();
            MenuInfo mInfoObj = null;
            try
            {
                if (data == null)
                {
                    data = new Data.User();
                }
                DataSet dRoleMenue = data.GetRoleMenuById(roleid);
                if (dRoleMenue != null && dRoleMenue.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dRoleMenue.Tables[0].Rows.Count; i++)
                    {
                        mInfoObj = new MenuInfo();
                        mInfoObj.MenuId = Convert.ToInt32(dRoleMenue.Tables[0].Rows[i]["MenuId"].ToString());
                        mInfoObj.RoleId = Convert.ToInt32(dRoleMenue.Tables[0].Rows[i]["RoleId"].ToString());
                        // Convert.ToBoolean on a string accepts only "True" or "False" in any
                        // case, so a value rendered as "1" throws FormatException.
                        mInfoObj.isView = Convert.ToBoolean(dRoleMenue.Tables[0].Rows[i]["IsView"].ToString());
                        mInfoObj.MenuName = dRoleMenue.Tables[0].Rows[i]["MenuName"].ToString();
                        mInfoObj.RoleName = dRoleMenue.Tables[0].Rows[i]["RoleName"].ToString();
                        mInfoObj.MenuCode = dRoleMenue.Tables[0].Rows[i]["MenuCode"].ToString();
                        // The RoleMenuMapId column fills RoleMenuId.
                        mInfoObj.RoleMenuId = Convert.ToInt32(dRoleMenue.Tables[0].Rows[i]["RoleMenuMapId"].ToString());
                        lstMIbj.Add(mInfoObj);

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lstMIbj;
        }
    }
}
