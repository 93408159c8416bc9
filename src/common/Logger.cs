using System;
using System.Linq;
using System.Text;
using System.IO;

namespace nornelio.common
{
  public static class Logger
  {
    /// <summary>
    /// Log exception values
    /// </summary>
    /// <param name="ex">exception to be logged</param>
    public static void LogError(Exception ex)
    {
      StringBuilder sb = new StringBuilder();
      // Logging an exception with no inner exception writes only the message and stack trace; only
      // one level of inner exception is included.
      sb.Append(string.Format("{0} = {1}", "Message", ex.Message));
      if (ex.InnerException != null && ex.InnerException.Message != null)
      {
        sb.Append(string.Format(" {0} = {1}", "Inner Exception Message", ex.InnerException.Message));
      }
      sb.Append(string.Format(" {0} = {1}", "Stact Trace", ex.StackTrace));

      LogEvent(sb.ToString(), "[Error]");
    }

    /// <summary>
    /// Log debug values
    /// </summary>
    /// <param name="values">debug values</param>
    public static void LogDebug(params string[] values)
    {
      StringBuilder sb = new StringBuilder();
      foreach (string value in values)
      {
        sb.Append(string.Format("{0} ", value));
      }

      LogEvent(sb.ToString(), "[Debug]");
    }

    /// <summary>
    /// Log to loging file
    /// </summary>
    /// <param name="logMessage">values to be logged</param>
    /// <param name="eventType">event type</param>
    private static void LogEvent(string logMessage, string eventType)
    {
      // There is one file per calendar day, named, for example, 20240131.log, under
      // Helper.LogPath. The folder must already exist.
      string fileName = Path.Combine(Helper.LogPath, DateTime.Today.ToString("yyyyMMdd") + ".log");

      // The timestamp is left-aligned in 15 characters, but it is 20 characters long, so in
      // practice no padding is added.
      string message = string.Format("{0,-15}| {1} | {2}", DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss"), eventType, logMessage);

      // The file is opened in append mode and closed after each line. Nothing here locks it across
      // threads, and a write error is passed to the caller.
      using (StreamWriter w = new StreamWriter(fileName, true, System.Text.Encoding.UTF8))
      {
        w.WriteLine(message);
      }
    }
  }
}
