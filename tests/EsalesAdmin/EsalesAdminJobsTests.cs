/*
 * Drives the eSales admin web forms the way a browser does. Each test signs in through SignedIn,
 * reads a page with AdminSite.Get, and posts it back with PostBack or Submit. Submit rebuilds the
 * form's values from the page's HTML through Fields and lays the test's changes on top. Assertions
 * read redirect locations, page text, the JSON answers of page methods, or files written under the
 * image folder. Names and unit numbers get a random Guid suffix, so a rerun never finds rows from
 * an earlier run. Main, SignIn, SignedIn, Fields and Submit are internal static, so the setup
 * tests reuse them through a static using.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EsalesAdmin
{
    /// <summary>
    /// The eSales admin site's jobs that leave the shared configuration alone, driven page by page
    /// through the started site, the eSales services (022) and MariaDB (db/40_esales_users.sql):
    /// users and user details, roles and role details, encrypt/decrypt, the exceptions list and
    /// details.
    /// </summary>
    public class EsalesAdminJobsTests
    {
        /// <summary>
        /// Prefix of the form names of controls inside the master page's content area: a control's
        /// posted name is this prefix plus its id, e.g. Main + "btnSave" gives
        /// "ctl00$MainContent$btnSave". The login page's controls post under bare ids and do not
        /// use it.
        /// </summary>
        internal const string Main = "ctl00$MainContent$";

        /// <summary>Signs in on Default.aspx as the given user; the site answers with a redirect.</summary>
        internal static AdminSite.Reply SignIn(AdminSite site, string username, string password)
        {
            // The login page is fetched first because PostBack takes the page it posts back from.
            // The OK check stops the test at this point if the site does not serve the page.
            AdminSite.Reply form = site.Get("Default.aspx");
            Assert.Equal(HttpStatusCode.OK, form.Status);
            // The clicked button is named with its caption, as a browser sends it. Callers read
            // the outcome themselves: 302 Found means success, while a failure answers OK with a
            // message in the body.
            return site.PostBack("Default.aspx", form, new Dictionary<string, string>
            {
                { "txtUser", username }, { "txtPassword", password }, { "btnLogin", "Sign in" }
            });
        }

        /// <summary>
        /// Builds a new AdminSite and signs in as the built-in administrator. The Found assertion
        /// makes a failed sign-in stop the test here, not on some later page.
        /// </summary>
        internal static AdminSite SignedIn()
        {
            AdminSite site = new AdminSite(AdminSite.EsalesAdmin);
            AdminSite.Reply reply = SignIn(site, "admin", "admin");
            Assert.Equal(HttpStatusCode.Found, reply.Status);
            return site;
        }

        /// <summary>
        /// The values a browser would post from the page's form: text, password and hidden inputs,
        /// ticked boxes and radio buttons, text areas and each list's selected option.
        /// </summary>
        internal static Dictionary<string, string> Fields(AdminSite.Reply page)
        {
            // Later matches overwrite earlier ones of the same name. Text areas and lists are read
            // after the inputs, so they win over an input with the same name.
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(page.Body, "<input[^>]*>"))
            {
                string name = Attribute(input.Value, "name");
                // A missing type attribute counts as "text", as it does in HTML.
                string type = Attribute(input.Value, "type") ?? "text";
                string value = Attribute(input.Value, "value");
                // Nameless inputs are never posted. Submit buttons are left out so that only the
                // button the caller adds counts as clicked. File inputs are sent through
                // PostBack's file overload instead.
                if (name == null || type == "submit" || type == "file")
                    continue;
                if (type == "checkbox" || type == "radio")
                {
                    // Only boxes rendered with checked="checked" are posted, and a ticked box
                    // without a value posts "on". An unticked box is absent altogether, so callers
                    // untick by removing its key.
                    if (input.Value.Contains("checked=\"checked\""))
                        fields[name] = value ?? "on";
                }
                else
                {
                    // An input without a value attribute posts the empty string.
                    fields[name] = value ?? "";
                }
            }
            // Singleline lets the pattern cross newlines inside multi-line text areas, and the
            // lazy .*? stops at the first closing tag. The contents are HTML-decoded, so a stored
            // "<script>" comes back as written rather than as entities.
            foreach (Match area in Regex.Matches(page.Body, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            {
                fields[area.Groups[1].Value] = HttpUtility.HtmlDecode(area.Groups[2].Value);
            }
            foreach (Match select in Regex.Matches(page.Body, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // The marked option is searched in the attribute order ASP.NET renders (selected
                // before value). When no option is marked, the first option with a value is taken,
                // as a browser posts a single list. A list without any option is not posted at
                // all.
                Match option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!option.Success)
                    option = Regex.Match(select.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
                if (option.Success)
                    fields[select.Groups[1].Value] = HttpUtility.HtmlDecode(option.Groups[1].Value);
            }
            return fields;
        }

        /// <summary>
        /// Returns the decoded value of the named attribute, or null when it is absent. The leading
        /// \s stops "name" from matching inside a longer attribute such as "classname". The name
        /// goes into the pattern unescaped, so it must be a plain attribute word.
        /// </summary>
        private static string Attribute(string tag, string name)
        {
            Match value = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : null;
        }

        /// <summary>Posts the whole form back with the given fields on top.</summary>
        internal static AdminSite.Reply Submit(AdminSite site, string page, AdminSite.Reply form, Dictionary<string, string> changes)
        {
            // A null change removes the field, which is how callers untick a box; any other value
            // replaces the field or adds it.
            Dictionary<string, string> fields = Fields(form);
            foreach (KeyValuePair<string, string> change in changes)
            {
                if (change.Value == null)
                    fields.Remove(change.Key);
                else
                    fields[change.Key] = change.Value;
            }
            return site.PostBack(page, form, fields);
        }

        [Fact]
        public void UserListAndUserDetailsSaveAnEditedUser()
        {
            AdminSite site = SignedIn();
            AdminSite.Reply list = site.Get("frmUserManagement.aspx");
            Assert.Contains("asmith@melnelin.local", list.Body);
            Assert.Contains("jdoe@melnelin.local", list.Body);
            // The row of asmith@melnelin.local (user 3): its edit link posts back with the row's id.
            Match edit = Regex.Match(list.Body, "__doPostBack\\(&#39;([^&]+lnkEditUser)&#39;[^<]*</a>\\s*</td>\\s*<td>\\s*(?:<span>)?asmith@");
            // The first pattern takes the edit link in the cell just before the e-mail cell. The
            // fallback takes the lnkEditUser control name nearest before the e-mail, with no other
            // edit link between them, which tolerates other markup between the cells.
            if (!edit.Success)
                edit = Regex.Match(list.Body, "(ctl00\\$MainContent\\$grvUserList\\$ctl\\d+\\$lnkEditUser)(?=(?:(?!lnkEditUser).)*asmith@melnelin\\.local)", RegexOptions.Singleline);
            Assert.True(edit.Success);

            // Setting __EVENTTARGET to the link's control name raises that link's click, as
            // __doPostBack would. The answer is a redirect, which the test follows by hand with
            // the next Get.
            AdminSite.Reply opened = site.PostBack("frmUserManagement.aspx", list, new Dictionary<string, string> { { "__EVENTTARGET", edit.Groups[1].Value } });
            Assert.Equal("/eSalesAdmin/frmUserDetails.aspx", opened.Location);
            AdminSite.Reply details = site.Get("frmUserDetails.aspx");
            Assert.Contains("value=\"asmith@melnelin.local\"", details.Body);

            // Six random hex characters make the first name unique, so finding it with the surname
            // in the list proves this save and no earlier one.
            string firstname = "Anna" + Guid.NewGuid().ToString("N").Substring(0, 6);
            AdminSite.Reply saved = Submit(site, "frmUserDetails.aspx", details, new Dictionary<string, string>
            {
                { Main + "ucUserProfile$txtFirstName", firstname }, { Main + "ucUserProfile$btnSave", "Save" }
            });

            // A successful save redirects back to the list, and the success message appears on
            // that list page.
            Assert.Equal("/eSalesAdmin/frmUserManagement.aspx", saved.Location);
            AdminSite.Reply after = site.Get("frmUserManagement.aspx");
            Assert.Contains("User details saved successfully", after.Body);
            Assert.Contains(firstname + " Smith", after.Body);
        }

        [Fact]
        public void UserDetailsWithNoCompanyTickedShowsTheCodesMessage()
        {
            AdminSite site = SignedIn();
            AdminSite.Reply list = site.Get("frmUserManagement.aspx");
            // lnkAddMe opens the details page for a new user. The changes below tick no company,
            // so the save is refused: OK instead of a redirect, with the message on the same page.
            AdminSite.Reply opened = site.PostBack("frmUserManagement.aspx", list, new Dictionary<string, string> { { "__EVENTTARGET", Main + "lnkAddMe" } });
            Assert.Equal("/eSalesAdmin/frmUserDetails.aspx", opened.Location);
            AdminSite.Reply details = site.Get("frmUserDetails.aspx");

            AdminSite.Reply reply = Submit(site, "frmUserDetails.aspx", details, new Dictionary<string, string>
            {
                { Main + "ucUserProfile$txtFirstName", "New" }, { Main + "ucUserProfile$txtLastName", "User" },
                { Main + "ucUserProfile$txtUserName", "newuser" + Guid.NewGuid().ToString("N").Substring(0, 6) },
                { Main + "ucUserProfile$txtEmail", "new.user@localhost" }, { Main + "ucUserProfile$btnSave", "Save" }
            });

            Assert.Equal(HttpStatusCode.OK, reply.Status);
            Assert.Contains("Please select atleast one company", reply.Body);
        }

        [Fact]
        public void RoleDetailsAddARoleThatTheRoleListShows()
        {
            AdminSite site = SignedIn();
            AdminSite.Reply list = site.Get("frmRoleManagement.aspx");
            Assert.Contains("All rights", list.Body);
            AdminSite.Reply opened = site.PostBack("frmRoleManagement.aspx", list, new Dictionary<string, string> { { "__EVENTTARGET", Main + "lnkAddMe" } });
            Assert.Equal("/eSalesAdmin/frmRoleDetails.aspx", opened.Location);
            AdminSite.Reply details = site.Get("frmRoleDetails.aspx");
            Assert.Contains("Mobile application", details.Body);

            string name = "Auditor " + Guid.NewGuid().ToString("N").Substring(0, 6);
            AdminSite.Reply saved = Submit(site, "frmRoleDetails.aspx", details, new Dictionary<string, string>
            {
                { Main + "txtRoleName", name }, { Main + "txtRoleDesc", "Reads the reports" },
                { Main + "grvRoleMenuMap$ctl02$menuCheckBox", "on" }, { Main + "btnSave", "Save" }
            });

            Assert.Equal("/eSalesAdmin/frmRoleManagement.aspx", saved.Location);
            AdminSite.Reply after = site.Get("frmRoleManagement.aspx");
            Assert.Contains("Role details saved successfully", after.Body);
            Assert.Contains(name, after.Body);
            Assert.Contains("Reads the reports", after.Body);
        }

        [Fact]
        public void EncryptDecryptTurnsTheStoredDirectoryPasswordBackIntoText()
        {
            AdminSite site = SignedIn();
            AdminSite.Reply form = site.Get("frmEncryptDecrypt.aspx");

            // The mode is set through the hidden field the page's script normally fills. The
            // converted text comes back in a text box, which is read through Fields.
            AdminSite.Reply reply = site.PostBack("frmEncryptDecrypt.aspx", form, new Dictionary<string, string>
            {
                { Main + "hdnConversionType", "Decrypt" }, { Main + "txtdata", "4omm6BlvOOohXgFZhEa7FjIX9K4DjarmbbS/3HQMP+g=" },
                { Main + "btnConvert", "Convert" }
            });

            Assert.Equal(HttpStatusCode.OK, reply.Status);
            // The expected text is the same directory password the authentication setup tests
            // retype.
            Assert.Equal("Svc-Ldap-2024", Fields(reply)[Main + "txtConverteddata"]);
        }

        [Fact]
        public void ExceptionsListLinksToTheDetailsOfASavedException()
        {
            // An exception the site itself saves (App_Code ExceptionHandler → /exception/saveerror).
            string message = "admin jobs test " + Guid.NewGuid().ToString("N");
            // The error is built as the site's exception handler sends it. createdon is formatted
            // with InvariantCulture, so the month abbreviation does not depend on the machine's
            // culture.
            object error = new
            {
                accesstoken = "x", userid = "0", errorid = "0", referrer = "", referrerformdata = "admin", querystringdata = "",
                src = "EsalesAdminJobsTests", msg = message, stacktrace = "at Test()", targetsite = "Test", msgtype = "Exception",
                exceptiontype = "System.Exception", applicationlayer = "Admin Module", createdby = "0",
                createdon = DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture)
            };
            // The sign-in gives the service application its connections before the site saves an error.
            AdminSite site = SignedIn();
            // The error is posted straight to the exception service, not through the admin site.
            Service.Reply saved = Service.Post("eSalesServices/eSalesExceptionServices.svc/exception/saveerror", error);
            Assert.Equal(HttpStatusCode.OK, saved.Status);

            AdminSite.Reply list = site.Get("frmExceptions.aspx");
            // The first pattern takes the details link in the same table row as the message, with
            // no </tr> between them. The fallback takes the nearest details link before the
            // message. The message is letters, spaces and hex digits, so it needs no escaping in
            // the pattern.
            Match link = Regex.Match(list.Body, "href=\"(frmExceptionDetails\\.aspx\\?callFor=edit&amp;id=\\d+)\"[^>]*>(?:(?!</tr>).)*?" + message, RegexOptions.Singleline);
            if (!link.Success)
                link = Regex.Match(list.Body, "href=\"(frmExceptionDetails\\.aspx\\?callFor=edit&amp;id=\\d+)\"(?=(?:(?!frmExceptionDetails).)*" + message + ")", RegexOptions.Singleline);
            Assert.True(link.Success, "the list shows the saved exception");
            // The link is HTML-decoded so "&amp;" becomes "&" before it is requested.
            AdminSite.Reply details = site.Get(HttpUtility.HtmlDecode(link.Groups[1].Value));

            Assert.Equal(HttpStatusCode.OK, details.Status);
            Assert.Contains(message, details.Body);
            Assert.Contains("at Test()", details.Body);
            Assert.Contains("EsalesAdminJobsTests", details.Body);
        }

        /// <summary>
        /// Draws a 320×240 bitmap in one colour and returns it encoded as PNG. The Graphics object
        /// is disposed before Save.
        /// </summary>
        private static byte[] Png()
        {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(320, 240))
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graphics.Clear(System.Drawing.Color.SteelBlue);
                }
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Fact]
        public void ImageManagerUploadsAnEquipmentPicture()
        {
            AdminSite site = SignedIn();
            AdminSite.Reply form = site.Get("frmImageManager.aspx");
            string unit = "IMG" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            // Fields are set by hand instead of through Submit because the upload needs the
            // PostBack overload that adds a file: the field name, the file name and the bytes.
            Dictionary<string, string> fields = Fields(form);
            fields[Main + "hdnCategory"] = "Equipment";
            fields[Main + "ddlcompany"] = "200";
            fields[Main + "txtUnitNo"] = unit;
            fields[Main + "btnUpload"] = "Upload";

            AdminSite.Reply reply = site.PostBack("frmImageManager.aspx", form, fields, Main + "fu_images", "side.png", Png());

            Assert.Equal(HttpStatusCode.OK, reply.Status);
            Assert.Contains("Image Uploaded.", reply.Body);
            // The upload lands in a folder per company and unit, under the file name it was sent
            // with.
            Assert.True(System.IO.File.Exists("/tmp/MELNELIN/eSalesServices/Images/EquipmentDetails/200/" + unit + "/side.png"));
        }

        [Fact]
        public void ImageManagerUploadsEachPictureForItsOwnCompany()
        {
            AdminSite site = SignedIn();
            string unit = "IMG" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            // The same unit and file name are uploaded for company 200 and then 100, each from a
            // freshly fetched page. The check on company 100's folder shows that the second upload
            // used the company it was given, not the first one.
            foreach (string company in new[] { "200", "100" })
            {
                AdminSite.Reply form = site.Get("frmImageManager.aspx");
                Dictionary<string, string> fields = Fields(form);
                fields[Main + "hdnCategory"] = "Equipment";
                fields[Main + "ddlcompany"] = company;
                fields[Main + "txtUnitNo"] = unit;
                fields[Main + "btnUpload"] = "Upload";
                Assert.Contains("Image Uploaded.", site.PostBack("frmImageManager.aspx", form, fields, Main + "fu_images", "side.png", Png()).Body);
            }

            Assert.True(System.IO.File.Exists("/tmp/MELNELIN/eSalesServices/Images/EquipmentDetails/100/" + unit + "/side.png"));
        }

        [Fact]
        public void ImageManagerSuggestsModelsAndUnitsOfTheChosenCompany()
        {
            AdminSite site = SignedIn();
            AdminSite.Reply form = site.Get("frmImageManager.aspx");
            Dictionary<string, string> fields = Fields(form);
            fields[Main + "ddlcompany"] = "200";
            // Naming the company list in __EVENTTARGET posts back as its change would, so the page
            // that answers carries that company's context key.
            fields["__EVENTTARGET"] = Main + "ddlcompany";
            AdminSite.Reply page = site.PostBack("frmImageManager.aspx", form, fields);
            // The model box's script posts the typed text with the page's context key.
            Match contextKey = Regex.Match(page.Body, "GetModelList\"\\);.*?contextKey:(\"[^\"]*\")");

            // Page methods take a JSON body and wrap their result in {"d": ...}. The captured
            // context key is passed with its quotes. The unit call sends "-A1", and the expected
            // U2001-A1 shows the unit search matches inside a number, not only at its start.
            AdminSite.Reply models = site.PostJson("frmImageManager.aspx/GetModelList", "{\"prefixText\":\"D\",\"count\":10,\"contextKey\":" + contextKey.Groups[1].Value + "}");
            AdminSite.Reply units = site.PostJson("frmImageManager.aspx/GetUnitNoList", "{\"prefixText\":\"-A1\",\"count\":10,\"contextKey\":\"200\"}");

            Assert.Equal("\"200\"", contextKey.Groups[1].Value);
            Assert.Equal("{\"d\":[\"Track-Type Tractor D6T(D6T)\"]}", models.Body);
            Assert.Equal("{\"d\":[\"U2001-A1\"]}", units.Body);
        }

        [Fact]
        public void UploadImagesStoresAnEquipmentPicture()
        {
            AdminSite site = SignedIn();
            AdminSite.Reply form = site.Get("frmUploadImages.aspx");
            string unit = "ADM" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            byte[] png = Png();
            Dictionary<string, string> fields = Fields(form);
            // On this page the category is also chosen by the ImageType radio, and the unit box is
            // tbUnitNo rather than txtUnitNo.
            fields[Main + "ImageType"] = "rbEquipment";
            fields[Main + "hdnCategory"] = "Equipment";
            fields[Main + "ddlcompany"] = "100";
            fields[Main + "tbUnitNo"] = unit;
            fields[Main + "btnUpload"] = "Upload";

            AdminSite.Reply reply = site.PostBack("frmUploadImages.aspx", form, fields, Main + "fu_images", "front.png", png);

            Assert.Equal(HttpStatusCode.OK, reply.Status);
            Assert.Contains("Image Uploaded.", reply.Body);
            // Stored in the unit's folder of the configured picture path (EquipmentDetails_100; IDM is off).
            Assert.True(System.IO.File.Exists("/tmp/MELNELIN/eSalesServices/Images/EquipmentDetails/100/" + unit + "/front.png"));
        }
    }
}
