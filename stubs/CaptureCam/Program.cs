// Stand-in for the webcam program CaptureCam.exe (a device, not served by any registry). No camera is
// attached: it writes a blank picture as photo.bmp in its own folder, where the caller looks for it.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace CaptureCam
{
    static class Program
    {
        static void Main()
        {
            using (Bitmap photo = new Bitmap(320, 240))
            {
                using (Graphics g = Graphics.FromImage(photo))
                    g.Clear(Color.White);
                photo.Save(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "photo.bmp"), ImageFormat.Bmp);
            }
        }
    }
}
