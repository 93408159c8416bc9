// Stand-in for the report renderer's local report (Microsoft.Reporting.WinForms, not served by any
// registry). It lays out nothing: Render writes the values of the report's data set fields, one per
// line, as text on one EMF page of the size the device info asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Gives the stream that a rendered page is written to.
    /// </summary>
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    /// <summary>
    /// A rendering warning; this renderer gives none.
    /// </summary>
    public class Warning
    {
    }

    /// <summary>
    /// Named data for a data set of the report.
    /// </summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        /// <summary>The rows, an IEnumerable of objects whose properties are the fields.</summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// A report definition file (.rdlc) filled from data sources.
    /// </summary>
    public class LocalReport
    {
        public bool EnableExternalImages { get; set; }
        public string ReportPath { get; set; }
        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();

        /// <summary>
        /// Renders one EMF page into the stream that createStream gives.
        /// </summary>
        /// <param name="format">The renderer; the page is always EMF</param>
        /// <param name="deviceInfo">DeviceInfo XML; PageWidth, PageHeight, MarginLeft and MarginTop in inches ("4in") are read</param>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            XElement info = XElement.Parse(deviceInfo);
            Stream stream = createStream(Path.GetFileNameWithoutExtension(ReportPath), "emf", null, "image/x-emf", true);
            using (Bitmap screen = new Bitmap(1, 1))
            using (Graphics reference = Graphics.FromImage(screen))
            {
                IntPtr hdc = reference.GetHdc();
                RectangleF page = new RectangleF(0, 0, Inches(info, "PageWidth", 8.5f), Inches(info, "PageHeight", 11f));
                using (Metafile emf = new Metafile(stream, hdc, page, MetafileFrameUnit.Inch))
                {
                    reference.ReleaseHdc(hdc);
                    using (Graphics g = Graphics.FromImage(emf))
                    using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
                    {
                        g.PageUnit = GraphicsUnit.Inch;
                        g.DrawString(Text(), font, Brushes.Black, Inches(info, "MarginLeft", 0f), Inches(info, "MarginTop", 0f));
                    }
                }
            }
            warnings = new Warning[0];
        }

        /// <summary>
        /// For each data set of the report file that a data source fills, the text of its fields' values
        /// row by row; pictures (byte[]) and empty values are left out.
        /// </summary>
        private string Text()
        {
            XDocument report = XDocument.Load(ReportPath);
            StringBuilder text = new StringBuilder();
            foreach (ReportDataSource source in DataSources)
                foreach (XElement set in report.Descendants().Where(e => e.Name.LocalName == "DataSet" && (string)e.Attribute("Name") == source.Name))
                    foreach (object row in (IEnumerable)source.Value)
                        foreach (XElement field in set.Descendants().Where(e => e.Name.LocalName == "DataField"))
                        {
                            object value = row.GetType().GetProperty(field.Value)?.GetValue(row, null);
                            if (value != null && !(value is byte[]) && value.ToString() != string.Empty)
                                text.AppendLine(value.ToString());
                        }
            return text.ToString();
        }

        /// <summary>
        /// A length like "2.5in" from the device info, or the given default.
        /// </summary>
        private static float Inches(XElement info, string name, float otherwise)
        {
            XElement length = info.Element(name);
            return length == null ? otherwise : float.Parse(length.Value.Trim().Replace("in", ""), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
