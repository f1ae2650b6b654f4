using System;
using System.Web;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    /// <summary>
    /// Typed access to the values the admin pages keep in the ASP.NET session.
    /// </summary>
    public class SessionHandler
    {
        /// <summary>
        /// The signed-in administrator; null when nobody is signed in (BasePage redirects then).
        /// </summary>
        public static UserInfo CurrentUser
        {
            get { return HttpContext.Current.Session["CurrentUser"] as UserInfo; }
            set { HttpContext.Current.Session["CurrentUser"] = value; }
        }

        /// <summary>
        /// How UserDetails.aspx opens: "new", "edit" or "import"; null when never set.
        /// </summary>
        public static string CallFor
        {
            get { return HttpContext.Current.Session["CallFor"] == null ? null : HttpContext.Current.Session["CallFor"].ToString(); }
            set { HttpContext.Current.Session["CallFor"] = value; }
        }

        /// <summary>
        /// The user being edited; 0 when none.
        /// </summary>
        public static int EditedID
        {
            get { return HttpContext.Current.Session["EditedID"] == null ? 0 : Convert.ToInt32(HttpContext.Current.Session["EditedID"]); }
            set { HttpContext.Current.Session["EditedID"] = value; }
        }

        /// <summary>
        /// Set by the user profile after a save, so the user list shows the saved message once.
        /// </summary>
        public static bool IsSaved
        {
            get { return HttpContext.Current.Session["IsSaved"] != null && Convert.ToBoolean(HttpContext.Current.Session["IsSaved"]); }
            set { HttpContext.Current.Session["IsSaved"] = value; }
        }

        /// <summary>
        /// A warning carried to the next page after a redirect; empty when not set.
        /// </summary>
        public static string Warn
        {
            get { return Convert.ToString(HttpContext.Current.Session["Warn"]); }
            set { HttpContext.Current.Session["Warn"] = value; }
        }

        /// <summary>
        /// The application configuration, loaded once per session by the master page or a page.
        /// </summary>
        public static ApplicationConfig AppConfigs
        {
            get { return HttpContext.Current.Session["ApplicationConfiguration"] as ApplicationConfig; }
            set { HttpContext.Current.Session["ApplicationConfiguration"] = value; }
        }
    }
}
