/*
 * Prints one object through a local report. RunReport binds the object as the only row of the
 * "vsds" data source. Export renders one in-memory EMF stream per page, and Print then draws those
 * streams in order through a PrintDocument. m_streams and m_currentPageIndex carry state from
 * rendering into the page callbacks, so Export must run before Print.
 */
using System; 
using System.Data.SqlClient; 
using System.IO; 
using System.Collections.Generic; 
using System.Text; 
using System.Drawing; 
using Microsoft.Reporting.WinForms; 
using System.Drawing.Imaging; 
using System.Drawing.Printing; 
namespace nornelio.common{  
public class ReportHelper
{
    /// <summary>
    /// Index of the stream the next PrintPage call draws. Print sets it to 0 before each job.
    /// </summary>
    private int m_currentPageIndex;
    /// <summary>
    /// Filled by CreateStream during Render. Each Export replaces it, and Dispose closes and clears
    /// it.
    /// </summary>
    private IList<Stream> m_streams;


    /// <summary>
    /// Exceptions from loading, rendering or printing, including Print's empty-stream exception,
    /// are logged here and not rethrown.
    /// </summary>
    public void RunReport<T>(T item, string reportPath)
    {
        try
        {
            var items = new List<T>();
            items.Add(item);
            LocalReport localreport = new LocalReport();
            localreport.EnableExternalImages = true;
            localreport.ReportPath = reportPath;
            localreport.DataSources.Add(new ReportDataSource("vsds", items));
            Export(localreport);
            Print();
        }
        catch (Exception e)
        {
            Logger.LogError(e);
        }

    }

    /// <summary>
    /// Render calls this once per rendered page and writes that page into the returned stream. The
    /// name and encoding arguments are ignored.
    /// </summary>
    private Stream CreateStream(string name, string fileNameExtension, Encoding encoding,
       string mimeType, bool willSeek)
    {
        Stream stream = new MemoryStream();
        m_streams.Add(stream);
        return stream;
    }

    private void Export(LocalReport report)
    {
        // Sets the output to EMF on a 4 by 2.5 inch page with the given margins.
        string deviceInfo =
            @"<DeviceInfo>
                <OutputFormat>EMF</OutputFormat>
                <PageWidth>4in</PageWidth>
                <PageHeight>2.5in</PageHeight>
                <MarginTop>0.15in</MarginTop>
                <MarginLeft>0.15in</MarginLeft>
                <MarginRight>0.15in</MarginRight>
                <MarginBottom>0.05in</MarginBottom>
            </DeviceInfo>";
        m_streams = new List<Stream>();

        Warning[] warnings;
        report.Render("Image", deviceInfo, CreateStream, out warnings);

        // Render leaves each stream positioned at its end. Rewinding lets the Metafile constructor
        // read the page from the start.
        foreach (Stream stream in m_streams)
            stream.Position = 0;
    }

    private void PrintPage(object sender, PrintPageEventArgs ev)
    {
        Metafile pageImage = new
           Metafile(m_streams[m_currentPageIndex]);

        // The page origin is at the printable area, so subtracting the hard margins moves the
        // drawing to the physical page edge.
        Rectangle adjustedRect = new Rectangle(
            ev.PageBounds.Left - (int)ev.PageSettings.HardMarginX,
            ev.PageBounds.Top - (int)ev.PageSettings.HardMarginY,
            ev.PageBounds.Width,
            ev.PageBounds.Height);

        ev.Graphics.FillRectangle(Brushes.White, adjustedRect);
        ev.Graphics.DrawImage(pageImage, adjustedRect);
        pageImage.Dispose();

        m_currentPageIndex++;
        // With 3 streams, the third call raises the index to 3 and sets HasMorePages to false,
        // which ends the job.
        ev.HasMorePages = m_currentPageIndex < m_streams.Count;
    }

    private void Print()
    {
        if (m_streams == null || m_streams.Count == 0)
        {
            throw new Exception("Error: no stream to print.");
        }
        PrintDocument printDoc = new PrintDocument();
        // An invalid default printer is logged and the method returns without printing.
        if (!printDoc.PrinterSettings.IsValid)
        {
            Logger.LogError(new Exception("Error: cannot find the default printer."));
            return;
        }
        else
        {
            printDoc.PrintPage += new
               PrintPageEventHandler(PrintPage);
            m_currentPageIndex = 0;
            printDoc.Print();
        }
    }

    /// <summary>
    /// The class does not implement IDisposable, so this must be called explicitly.
    /// </summary>
    public void Dispose()
    {
        if (m_streams != null)
        {
            foreach (Stream stream in m_streams)
                stream.Close();
            m_streams = null;
        }
    }
}
}
