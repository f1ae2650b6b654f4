/*
 * Gathers the application's settings into one data-contract object: mail server, sender and
 * recipient lists, feature switches, report and image paths, directory sign-in, job codes, and
 * photo and video limits. Every scalar setting is a string, even on/off switches and numeric
 * limits, so each reader parses the text itself and must cope with null, which is what a member
 * holds when a payload omits it. No member sets an explicit Name, so each one serializes under its
 * own C# name, and renaming a member breaks matching with existing data. companyconfig is a
 * separate small type for one company's chargeable and non-chargeable job codes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MELNELIN.eInspection.Entities
{
    [Serializable]
    [DataContract]
    public class ApplicationConfig
    {
        /// <summary>
        /// CompanyList is one string rather than a collection, so any split into separate companies
        /// happens where it is read.
        /// </summary>
        [DataMember]
        public string CompanyList { get; set; }

        /// <summary>
        /// SMTPServer is completed by SMTPUsername, SMTPPassword, FromEmailAddress, SMTPPort and
        /// SMTPSSLEnabled further down; each is set on its own, and none is checked against the
        /// others.
        /// </summary>
        [DataMember]
        public string SMTPServer { get; set; }

        [DataMember]
        public string AdminEmail { get; set; }

        /// <summary>
        /// There are three To/CC recipient pairs: ReportEmailTO and ReportEmailCC here, then
        /// InspectionReportTo/CC and EMMReportTo/CC; each recipient field is a single string.
        /// </summary>
        [DataMember]
        public string ReportEmailTO { get; set; }

        [DataMember]
        public string ReportEmailCC { get; set; }

        [DataMember]
        public string ReportPictures { get; set; }

        [DataMember]
        public string IsImageMandatory { get; set; }

        [DataMember]
        public string IsMeterUpdate { get; set; }

        [DataMember]
        public string IsCycleCount { get; set; }

        [DataMember]
        public string IsShowLinkedId { get; set; }

        /// <summary>
        /// These Rental-prefixed restrict flags are distinct from
        /// CheckoutRestrictOnMissingAttachments and CheckinRestrictOnMissingAttachments below, so
        /// setting one pair does not set the other.
        /// </summary>
        [DataMember]
        public string RentalCheckoutRestrictOnMissingAttachments { get; set; }

        [DataMember]
        public string RentalCheckinRestrictOnMissingAttachments { get; set; }

        [DataMember]
        public string IsSignatureMandatory { get; set; }

        [DataMember]
        public string IsReportSend { get; set; }

        [DataMember]
        public string IsReportView { get; set; }

        [DataMember]
        public string SMTPUsername { get; set; }

        [DataMember]
        public string SMTPPassword { get; set; }

        [DataMember]
        public string FromEmailAddress { get; set; }

        [DataMember]
        public string InspectionReportTo { get; set; }

        [DataMember]
        public string InspectionReportCC { get; set; }

        [DataMember]
        public string EMMReportTo { get; set; }

        [DataMember]
        public string EMMReportCC { get; set; }

        /// <summary>
        /// Activity is a string-to-string map; when a payload leaves it out it is null rather than
        /// empty, so check it for null before any lookup.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> Activity { get; set; }

        [DataMember]
        public string GenerateServiceOrder { get; set; }

        [DataMember]
        public string BHLBasePath { get; set; }

        [DataMember]
        public string SubmitInspectionInExtend { get; set; }

        //2017-08-07 save report and generate report option
        [DataMember]
        public string ReportSendingOption { get; set; }

        //2017-08-09 given report file path
        [DataMember]
        public string ReportFilePath { get; set; }

        [DataMember]
        public string InspectionLogo { get; set; }

        /// <summary>
        /// The six path maps pair a report path with an images path for each of inspection,
        /// check-in and check-out; ApplicationLogo uses the same three-way split for header logos.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> InspectionReportPathinExtend { get; set; }
        [DataMember]
        public Dictionary<string, string> InspectionImagesPathinExtend { get; set; }
        [DataMember]
        public Dictionary<string, string> CheckinReportPathinExtend { get; set; }
        [DataMember]
        public Dictionary<string, string> CheckinImagesPathinExtend { get; set; }
        [DataMember]
        public Dictionary<string, string> CheckoutReportPathinExtend { get; set; }
        [DataMember]
        public Dictionary<string, string> CheckoutImagesPathinExtend { get; set; }

        [DataMember]
        public string CheckoutRestrictOnMissingAttachments { get; set; }

        [DataMember]
        public string CheckinRestrictOnMissingAttachments { get; set; }

        [DataMember]
        public string ShowExpiredUnit { get; set; }

        [DataMember]
        public string ShowConfigurationLookup { get; set; }

        /// <summary>
        /// support for AD authentication
        /// </summary>
        [DataMember]
        public string ADAuthentication { get; set; }  //to Specify enable/disable AD authentication
        [DataMember]
        public string LDAPPath { get; set; }          //to Speciefy the LDAP path
        [DataMember]
        public string ADUserId { get; set; }          //user id
        [DataMember]
        public string ADPassword { get; set; }        //password to authenticate for Specified user id


        [DataMember]
        public string IsPrincipalName { get; set; }// to specify user profile detail should mapped based on EmployeeNo OR PrincipalName

        [DataMember]
        public string DealerCode { get; set; } //to pass a static dealer code  to the user profile details


        [DataMember]
        public string DownloadableEquipmentCount { get; set; } // to set equipment download count


        [DataMember]
        public string ImageQuality { get; set; }// set image quality

        [DataMember]
        public string IsOfflineFeatureEnabled { get; set; }// To enable / disable offline feature

        [DataMember]
        public string SetImageCanvasQuality { get; set; } // To set image quality true /false

        [DataMember]
        public string PhotoUploadLimit { get; set; }  // To set maximum upload limit

        /* to specify  RFID reading */
        [DataMember]
        public string IsRFIDAvailable { get; set; }

        /* Firebase Project ID  */
        [DataMember]
        public string FCMProjectID { get; set; }

        [DataMember]
        public string SMTPPort { get; set; } //assigned in SMTP port

        [DataMember]
        public string SMTPSSLEnabled { get; set; }//assigned in SSL enable or not

        /// <summary>
        /// ChargeableJobCodeID and NonChargeableJobCodeID are maps, while companyconfig holds codes
        /// with similar names as single strings for each company.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> ChargeableJobCodeID { get; set; }

        [DataMember]
        public Dictionary<string, string> NonChargeableJobCodeID { get; set; }




        // to Confirm Service order generation pop up 
        [DataMember]
        public string ConfirmServiceOrderGeneration { get; set; }

        [DataMember]
        public string IsPrintEnabled { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string BranchRestriction { get; set; }

        [DataMember]
        public string IsOpenMailBox { get; set; }
        /// <summary>
        /// To set the image file path
        /// </summary>
        [DataMember]
        public string ImageFilePath { get; set; }
        /// <summary>
        /// To show Rent  ready CheckBox
        /// </summary>
        [DataMember]
        public string ShowRentReady { get; set; }

        /// <summary>
        /// To show Rental contract
        /// </summary>
        [DataMember]
        public string RentalContract { get; set; }

        /// <summary>
        /// IsIDMEnabled and EnableIDMUploadByJob are separate switches, and nothing here makes one
        /// depend on the other.
        /// </summary>
        [DataMember]
        public string IsIDMEnabled { get; set; }
        /// <summary>
        /// To Enable/Disable SMS
        /// </summary>
        [DataMember]
        public string IsSMSSend { get; set; }
        /// <summary>
        /// To Save Reports In Local Path
        /// </summary>
        [DataMember]
        public string EnableSaveReportOnLocal { get; set; }

        [DataMember]
        public string EnableIDMUploadByJob { get; set; }

        /// <summary>
        /// VideoNumberLimit and VideoDurationLimit are numbers stored as text, like
        /// PhotoUploadLimit and DownloadableEquipmentCount, so a missing or non-numeric value must
        /// be handled wherever they are converted.
        /// </summary>
        [DataMember]
        public string VideoNumberLimit { get; set; }

        [DataMember]
        public string VideoDurationLimit { get; set; }

        [DataMember]
        public string IsAttachVideoLink { get; set; }

        [DataMember]
        public string VideoQuality { get; set; }
        [DataMember]
        public string EnableSalesFlag { get; set; }
        [DataMember]
        public string EnableRentalContractUpdation { get; set; }
        [DataMember]
        public string IsVideoEnabled { get; set; }
        /// <summary>
        /// Scaling factor and minimum resolution edge each come as a default value and a current
        /// value (ImgScalingFactor, MinResolutionEdge), and the reader decides which one applies.
        /// </summary>
        [DataMember]
        public string DefaultImgScalingFactor { get; set; }
        [DataMember]
        public string DefaultMinResolutionEdge { get; set; }
        [DataMember]
        public string ImgScalingFactor { get; set; }
        [DataMember]
        public string MinResolutionEdge { get; set; }
        [DataMember]
        public string IsLMSEnabled { get; set; }
        [DataMember]
        public string ImageResizeOnReport { get; set; }
    }

    /// <summary>
    /// companyconfig has [DataMember] marks but, unlike the types around it, has no [DataContract]
    /// or [Serializable] attribute.
    /// </summary>
    public class companyconfig
    {
        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string ChargableJobCode { get; set; }

        [DataMember]
        public string NonChargableJobCode { get; set; }
    }
}
