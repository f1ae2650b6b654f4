/*
 * Plain record of one app build: platform, version and build strings, an active flag, the update
 * time and a download URL, with no data contract attributes.
 */
using System;

namespace MELNELIN.eSales.Entities
{
    public class AppVersion
    {
        public int AppVersionId { get; set; }
        public string AppPlatform { get; set; }
        public string VersionId { get; set; }
        public string BuildNo { get; set; }
        public bool IsActive { get; set; }
        public DateTime UpdateDate { get; set; }
        public string AppDownloadURL { get; set; }
    }
}
