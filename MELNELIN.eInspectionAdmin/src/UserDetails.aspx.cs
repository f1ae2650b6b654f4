/*
 * Sets the browser title for a page whose content is the embedded user profile control.
 */
using System;
using MELNELIN.eInspection.Entities;

namespace MELNELIN.eInspectionAdmin
{
    public partial class frmUserDetails : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = @"eInspection - User details";
        }
    }
}
