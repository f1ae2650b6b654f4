/*
 * Typed accessors over the ASP.NET session for the signed-in user, the page mode, the id of the
 * record being edited, a saved flag, a warning text and the application configuration. Each getter
 * returns a default when its key is absent (null, 0, false or an empty string), so pages can read
 * a value before one is stored. Setters write the value straight into the session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MELNELIN.eSales.Entities;

namespace eSales.Admin.UI.Web.App_Code
{
    public class SessionHandler
    {
        /// <summary>
        /// Null means no one is signed in. BasePage redirects on it.
        /// </summary>
        public static UserInfo CurrentUser
        {
            get
            {
                if (HttpContext.Current.Session["CurrentUser"] != null)
                {
                    return (UserInfo)HttpContext.Current.Session["CurrentUser"];
                }
                else
                    return null;
            }
            set { HttpContext.Current.Session["CurrentUser"] = value; }
        }

        /// <summary>
        /// UserProfile compares this with edit, new and import to choose its mode.
        /// </summary>
        public static string CallFor
        { 
            get 
            { 
                if (HttpContext.Current.Session["CallFor"] == null)
                {
                    return null;
                }
                else
                    return HttpContext.Current.Session["CallFor"].ToString();                
            }
            set { HttpContext.Current.Session["CallFor"] = value; }
        }

        /// <summary>
        /// Convert.ToInt32 accepts a stored int or a numeric string. A non-numeric string throws
        /// FormatException.
        /// </summary>
        public static int EditedID
        { 
            get
            {
                if (HttpContext.Current.Session["EditedID"] == null)
                {
                    return 0;
                }
                else
                return Convert.ToInt32(HttpContext.Current.Session["EditedID"]);
            }
            set { HttpContext.Current.Session["EditedID"] = value; }
        }

        /// <summary>
        /// Set after a successful save and reset to false by UserProfile's cancel handler.
        /// </summary>
        public static bool IsSaved
        { 
            get
            { 
                if (HttpContext.Current.Session["IsSaved"] == null)
                {
                    return false;
                }
                else
                return Convert.ToBoolean(HttpContext.Current.Session["IsSaved"]);
            }

            set { HttpContext.Current.Session["IsSaved"] = value; }
        }

        /// <summary>
        /// Unlike CallFor, a missing value reads as an empty string, not null.
        /// </summary>
        public static string Warn
        {
            get
            {
                if (HttpContext.Current.Session["Warn"] == null)
                {
                    return "";
                }
                else
                {
                    return Convert.ToString(HttpContext.Current.Session["Warn"]);
                }
            }

            set { HttpContext.Current.Session["Warn"] = value; }
        }

        /// <summary>
        /// Stored under the ApplicationConfiguration key, not the property name.
        /// </summary>
        public static ApplicationConfig AppConfigs
        {
            get
            {
                if (HttpContext.Current.Session["ApplicationConfiguration"] != null)
                {
                    return (ApplicationConfig)HttpContext.Current.Session["ApplicationConfiguration"];
                }
                else
                    return null;
            }
            set { HttpContext.Current.Session["ApplicationConfiguration"] = value; }
        }

    }
}
