/*
 * Builds a converter for A4 paper with equal margins and sets the object options: images, 1.5
 * zoom, backgrounds, screen media, external links and a centred footer. It then converts a short
 * HTML string and checks only that the bytes it returns begin with the PDF signature.
 */
using System.Drawing.Printing;
using System.Text;
using Xunit;

namespace MELNELIN.Tests.Business
{
    /// <summary>
    /// The inspection report's HTML-to-PDF step, configured as 018 InspectionManager does it (stubs/Pechkin over wkhtmltopdf).
    /// </summary>
    public class PdfReportTests
    {
        [Fact]
        public void ReportHtmlBecomesAPdf()
        {
            var converter = Pechkin.Factory.Create(new Pechkin.GlobalConfig().SetPaperSize(PaperKind.A4).SetMargins(new Margins(20, 20, 20, 20)));
            var objConfig = new Pechkin.ObjectConfig();
            objConfig.SetLoadImages(true);
            objConfig.SetZoomFactor(1.5);
            objConfig.SetPrintBackground(true);
            objConfig.SetScreenMediaType(true);
            objConfig.SetCreateExternalLinks(true);
            objConfig.Footer.SetCenterText("Report #: 42");

            byte[] pdf = converter.Convert(objConfig, "<html><body><h1>Inspection 42</h1><p>Tyres: OK</p></body></html>");

            // Only the first four bytes are read: a PDF file starts with the ASCII header %PDF, so
            // neither the layout nor the footer text is verified here.
            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
        }
    }
}
