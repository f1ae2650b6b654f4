// Stand-in for the Pechkin HTML-to-PDF library: the members 018 InspectionManager calls, converting through Debian's wkhtmltopdf program.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;

namespace Pechkin
{
    /// <summary>Creates converters.</summary>
    public static class Factory
    {
        /// <summary>
        /// Each Convert call starts a separate wkhtmltopdf program and passes it temporary files.
        /// Pechkin instead calls the wkhtmltopdf library inside the process.
        /// </summary>
        public static IPechkin Create(GlobalConfig config)
        {
            return new WkHtmlToPdfConverter(config);
        }
    }

    /// <summary>An HTML-to-PDF converter.</summary>
    public interface IPechkin
    {
        /// <summary>The PDF bytes of the HTML text.</summary>
        byte[] Convert(ObjectConfig doc, string html);
    }

    /// <summary>Document-wide settings: paper size and margins.</summary>
    public class GlobalConfig
    {
        internal readonly List<string> Arguments = new List<string>();

        public GlobalConfig SetPaperSize(PaperKind kind)
        {
            Arguments.AddRange(new[] { "--page-size", kind.ToString() });
            return this;
        }

        /// <summary>Margins in hundredths of an inch, as System.Drawing.Printing counts them.</summary>
        public GlobalConfig SetMargins(Margins margins)
        {
            Arguments.AddRange(new[] { "--margin-top", Millimetres(margins.Top), "--margin-bottom", Millimetres(margins.Bottom),
                "--margin-left", Millimetres(margins.Left), "--margin-right", Millimetres(margins.Right) });
            return this;
        }

        private static string Millimetres(int hundredthsOfInch)
        {
            return (hundredthsOfInch * 0.254).ToString("0.##", CultureInfo.InvariantCulture) + "mm";
        }
    }

    /// <summary>Page settings of the converted object, with its header and footer.</summary>
    public class ObjectConfig
    {
        internal readonly List<string> Arguments = new List<string>();
        public HeaderSettings Header { get; } = new HeaderSettings("--header-center");
        public HeaderSettings Footer { get; } = new HeaderSettings("--footer-center");

        public ObjectConfig SetLoadImages(bool load) { return Switch(load, "--images", "--no-images"); }
        public ObjectConfig SetPrintBackground(bool print) { return Switch(print, "--background", "--no-background"); }
        public ObjectConfig SetScreenMediaType(bool screen) { return Switch(screen, "--no-print-media-type", "--print-media-type"); }
        public ObjectConfig SetCreateExternalLinks(bool create) { return Switch(create, "--enable-external-links", "--disable-external-links"); }

        public ObjectConfig SetZoomFactor(double zoom)
        {
            Arguments.AddRange(new[] { "--zoom", zoom.ToString(CultureInfo.InvariantCulture) });
            return this;
        }

        private ObjectConfig Switch(bool on, string yes, string no)
        {
            Arguments.Add(on ? yes : no);
            return this;
        }
    }

    /// <summary>The text of a page header or footer.</summary>
    public class HeaderSettings
    {
        private readonly string option;
        internal string CenterText;

        internal HeaderSettings(string option) { this.option = option; }

        public HeaderSettings SetCenterText(string text)
        {
            CenterText = text;
            return this;
        }

        internal IEnumerable<string> Arguments()
        {
            return CenterText == null ? new string[0] : new[] { option, CenterText };
        }
    }

    /// <summary>Runs wkhtmltopdf over a temporary HTML file and returns the PDF it writes.</summary>
    internal class WkHtmlToPdfConverter : IPechkin
    {
        private readonly GlobalConfig global;

        public WkHtmlToPdfConverter(GlobalConfig global) { this.global = global; }

        public byte[] Convert(ObjectConfig doc, string html)
        {
            string input = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".html");
            string output = Path.ChangeExtension(input, ".pdf");
            try
            {
                File.WriteAllText(input, html);
                List<string> args = new List<string> { "--quiet", "--enable-local-file-access" };
                args.AddRange(global.Arguments);
                args.AddRange(doc.Arguments);
                args.AddRange(doc.Header.Arguments());
                args.AddRange(doc.Footer.Arguments());
                args.Add(input);
                args.Add(output);
                ProcessStartInfo start = new ProcessStartInfo("wkhtmltopdf", string.Join(" ", args.ConvertAll(Quote)))
                {
                    UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true, CreateNoWindow = true
                };
                start.EnvironmentVariables["QT_QPA_PLATFORM"] = "offscreen";
                using (Process process = Process.Start(start))
                {
                    process.StandardOutput.ReadToEnd();
                    string errors = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (!File.Exists(output))
                    {
                        throw new InvalidOperationException("wkhtmltopdf exited with " + process.ExitCode + ": " + errors);
                    }
                }
                return File.ReadAllBytes(output);
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        private static string Quote(string arg)
        {
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}

namespace Pechkin.Synchronized
{
    // 018 imports this namespace; the converter above already serves one call at a time per process.
    internal static class NamespaceMarker { }
}
