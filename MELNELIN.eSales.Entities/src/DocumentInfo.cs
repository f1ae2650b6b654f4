/*
 * Two document shapes: DocumentDetails carries a file's name, Idm name, MIME type and file,
 * thumbnail and preview URLs, while DocumentInfo records an uploaded picture with its owner,
 * screen, search string, company list, time zone and upload and delete state.
 */
using System;

namespace MELNELIN.eSales.Entities
{
    public class DocumentDetails
    {
        [System.Runtime.Serialization.DataMember]
        public string FileName;
        [System.Runtime.Serialization.DataMember]
        public string IdmName;

        [System.Runtime.Serialization.DataMember]
        public string FileURL;
        [System.Runtime.Serialization.DataMember]
        public string MimeType;
        [System.Runtime.Serialization.DataMember]
        public string ThumbnailURL;

        [System.Runtime.Serialization.DataMember]
        public string PreviewURL;

        [System.Runtime.Serialization.DataMember]
        public string SmallPreviewURL;
    }

    public class DocumentInfo
    {
        public int Id { get; set; }
        public string PId { get; set; }
        public int UserId { get; set; }
        public string Screen { get; set; }
        public string SearchString { get; set; }
        public string CompanyList { get; set; }
        public string PictureName { get; set; }
        public string TimeZone { get; set; }
        public string UploadedOn { get; set; }
        public string DeletedOn { get; set; }
        public bool IsDeleted { get; set; }
        public string DocumentUrl { get; set; }
        /// <summary>
        /// IsUpdated is an int while IsDeleted is a bool, and UploadedOn and DeletedOn are strings
        /// rather than dates.
        /// </summary>
        public int IsUpdated { get; set; }
    }




}
