/*
 * Record of one uploaded picture, with owning user id, screen, search string, a company list held
 * as one string, picture name and time zone. It also holds the upload time, a deletion flag, a
 * nullable deletion time and a pid.
 */
using System;

namespace MELNELIN.eSales.Entities
{
    public class UploadedImages
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Screen { get; set; }
        public string SearchString { get; set; }
        public string CompanyList { get; set; }
        public string PictureName { get; set; }
        public string TimeZone { get; set; }
        public DateTime UploadedOn { get; set; }
        public DateTime? DeletedOn { get; set; }
        public bool IsDeleted { get; set; }
        public string Pid { get; set; }
    }
}
