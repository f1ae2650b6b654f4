// Stands in for .NET 4.5's FileUpload.AllowMultiple and PostedFiles, which Mono's System.Web lacks (the eSales admin site's upload pages use them),
// and for .NET's FileBytes, which reads the file without moving its stream (Mono's leaves the stream at its end).
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace eSales.Admin.UI.Web
{
    /// <summary>
    /// A FileUpload that can take several files: AllowMultiple renders the input's "multiple"
    /// attribute, PostedFiles lists every file posted under the control's name.
    /// </summary>
    public class FileUpload : System.Web.UI.WebControls.FileUpload
    {
        public bool AllowMultiple
        {
            get { return ViewState["AllowMultiple"] is bool b && b; }
            set { ViewState["AllowMultiple"] = value; }
        }

        public IList<HttpPostedFile> PostedFiles
        {
            get
            {
                List<HttpPostedFile> files = new List<HttpPostedFile>();
                HttpFileCollection posted = Page != null ? Page.Request.Files : HttpContext.Current.Request.Files;
                for (int i = 0; i < posted.Count; i++)
                {
                    HttpPostedFile file = posted[i];
                    // An input left empty still posts one part with no file name and no content.
                    if (posted.GetKey(i) == UniqueID && !(string.IsNullOrEmpty(file.FileName) && file.ContentLength == 0))
                    {
                        files.Add(file);
                    }
                }
                return files;
            }
        }

        /// <summary>
        /// The posted file's bytes, read from the start of its stream; the stream's position is
        /// put back, so that a later read of PostedFile.InputStream still gets the whole file.
        /// </summary>
        public new byte[] FileBytes
        {
            get
            {
                if (PostedFile == null)
                    return new byte[0];
                System.IO.Stream stream = PostedFile.InputStream;
                long position = stream.Position;
                try
                {
                    return base.FileBytes;
                }
                finally
                {
                    stream.Position = position;
                }
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (AllowMultiple)
            {
                writer.AddAttribute("multiple", "multiple");
            }
            base.AddAttributesToRender(writer);
        }
    }
}
