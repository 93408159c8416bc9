using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;

namespace nornelio.tests
{
    /// <summary>
    /// What the program's code needs before a test reaches it under Mono: an English UI culture
    /// (LangHelper.ToLocal then asks no database), and libole32.so for the scanner SDK's COM
    /// activations, loaded by full path so that Mono's later load by name finds it.
    /// </summary>
    public static class mono
    {
        [DllImport("libdl.so.2")]
        static extern IntPtr dlopen(string file, int mode);

        public static void prepare()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                dlopen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libole32.so"), 0x102);
        }
    }
}
