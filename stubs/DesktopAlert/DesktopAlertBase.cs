// Stand-in for the DesktopAlert popup library (not served by any registry).
// The program's alert window derives from it and declares its own Message.
using System.Windows;

namespace DesktopAlert
{
    /// <summary>
    /// A small popup window shown in the lower right corner of the work area.
    /// </summary>
    public class DesktopAlertBase : Window
    {
        public DesktopAlertBase()
        {
            WindowStyle = WindowStyle.ToolWindow;
            SizeToContent = SizeToContent.WidthAndHeight;
            Topmost = true;
            ShowInTaskbar = false;
            Loaded += (s, e) =>
            {
                Left = SystemParameters.WorkArea.Right - ActualWidth;
                Top = SystemParameters.WorkArea.Bottom - ActualHeight;
            };
        }
    }
}
