using System;
using System.IO;
using System.Threading;
using Xunit;

namespace MELNELIN.Tests.EsalesServices
{
    /// <summary>
    /// Tests that rewrite the started eSales services' Web.config run alone, after the parallel ones:
    /// the services read it for every request, and a rewrite restarts the application.
    /// </summary>
    [CollectionDefinition("eSales Web.config", DisableParallelization = true)]
    public class EsalesWebConfigCollection
    {
    }

    /// <summary>
    /// The CYRANIAIntegration setting of 022/Web.config (the file the started services run from) set
    /// to the other value while it lives, and restored after. The services read the setting from
    /// their Web.config only, so the file is rewritten; ASP.NET restarts the application on the
    /// change, and both ways this waits until the services answer from the side the setting names
    /// (parts invoice INV1002: one line from the ERP stand-in, two from MariaDB).
    /// </summary>
    public sealed class CyraniaIntegrationSwitchedOff : IDisposable
    {
        private const string On = "key=\"CYRANIAIntegration\" value=\"true\"";
        private readonly string path;
        private readonly string shipped;

        public CyraniaIntegrationSwitchedOff()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "start.sh")))
            {
                dir = dir.Parent;
            }
            path = Path.Combine(dir.FullName, "MELNELIN.eSales.Services", "Web.config");
            shipped = File.ReadAllText(path);
            Assert.Contains(On, shipped);
            File.WriteAllText(path, shipped.Replace(On, "key=\"CYRANIAIntegration\" value=\"false\""));
            WaitForPartsInvoiceLines(2);
        }

        public void Dispose()
        {
            File.WriteAllText(path, shipped);
            WaitForPartsInvoiceLines(1);
        }

        private static void WaitForPartsInvoiceLines(int count)
        {
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    if (new CustomerSession().Rows("partsinvoicelines", new { invoicenumber = "INV1002" }).Count == count)
                    {
                        return;
                    }
                }
                catch (System.Exception)
                {
                    // the application is restarting
                }
                Thread.Sleep(1000);
            }
            throw new TimeoutException("the eSales services did not take up the CYRANIAIntegration change");
        }
    }
}
