/*
 * Posts JSON to the user service through the Service helper and reads each reply's result member
 * by name. It lists the languages and saves three printers under a random dealer code. It then
 * reads the printers back, so rows from earlier runs cannot enter the comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELNELIN.Tests.Support;
using Xunit;
using static MELNELIN.Tests.EinspectionServices.AccountSignInTests;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Mobile settings over HTTP: languages, and the dealer's printers as the admin site's configuration page saves
    /// and reads them (device registration and notification setting: PushTests).
    /// </summary>
    public class AccountDeviceTests
    {
        [Fact]
        public void LanguagesAreListedAndPrintersReadBack()
        {
            // Eight hex characters from a new Guid give a dealer code that exists only for this
            // run.
            string dealer = "PRN" + Guid.NewGuid().ToString("N").Substring(0, 8);
            object[] languages = (object[])Service.Post(Users + "languages", new { accesstoken = "", userid = "1" }).Json["GetLanguagesResult"];
            // PrinterId is null for every entry, so all three are saved as new printers, one for
            // each platform.
            object saved = Service.Post(Users + "printerconfig/save", new
            {
                userid = "1", accesstoken = "",
                printerconfiglist = new[] { "Android", "IOS", "Windows" }.Select(p => new { DealerCode = dealer, IsActive = true, Platform = p, PrinterId = (string)null, PrinterName = "Zebra " + p })
            }).Json["SavePrinterConfigurationResult"];
            // The printer name sent is a single space, yet all three of the dealer's printers are
            // expected back, in platform order.
            Dictionary<string, object>[] printers = ((object[])Service.Post(Users + "printerconfig/get", new { userid = "1", accesstoken = "", dealercode = dealer, printername = " " })
                .Json["GetPrinterConfigurationResult"]).Cast<Dictionary<string, object>>().ToArray();

            Assert.Contains(languages.Cast<Dictionary<string, object>>(), l => (string)l["LanguageCode"] == "en-US" && (string)l["ShowLanguageName"] == "English (United States)");
            Assert.Equal("True", saved);
            Assert.Equal(new[] { "Zebra Android", "Zebra IOS", "Zebra Windows" }, printers.Select(p => (string)p["PrinterName"]).ToArray());
            Assert.All(printers, p => Assert.Equal(dealer, p["DealerCode"]));
        }
    }
}
