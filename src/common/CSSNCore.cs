using System.Configuration;
using System.IO;
using NetScanW;

namespace nornelio.common
{
    /// <summary>
    /// Settings and error texts shared by the passport, driving licence and business card scans
    /// </summary>
    public static class CSSNCore
    {
        #region Settings
        /// <summary>
        /// The scanner SDK licence string, from the appSettings key "scannerlicense"; null when it is not set
        /// </summary>
        public static readonly string license = ConfigurationManager.AppSettings["scannerlicense"];

        /// <summary>
        /// The folder for scanned, face and signature images, ending with a directory separator
        /// </summary>
        public static readonly string tempFolderPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nornelio")).FullName + Path.DirectorySeparatorChar;

        /// <summary>
        /// The file suffix of the face and signature images the SDK writes
        /// </summary>
        public const string imageSuffix = ".jpg";
        #endregion

        #region Error Texts
        /// <summary>
        /// The text for a return code of the scanner library
        /// </summary>
        public static string GetScannerClassError(int code)
        {
            switch (code)
            {
                case ErrorCodes.E_NOSCANNER: return "No scanner found. Please check the connection to the scanner.";
                case ErrorCodes.E_LICENSE: return "The scanner licence is missing or not valid.";
                case ErrorCodes.E_NOINSTANCE: return "The scanner library is already in use.";
                default: return "Scanner error " + code + ".";
            }
        }

        /// <summary>
        /// The text for a return code of the image library
        /// </summary>
        public static string GetImageClassError(int code)
        {
            switch (code)
            {
                case ErrorCodes.E_NOIMAGE: return "There is no scanned image.";
                case ErrorCodes.E_LICENSE: return "The image library licence is missing or not valid.";
                default: return "Image error " + code + ".";
            }
        }

        /// <summary>
        /// The text for a return code of the passport library
        /// </summary>
        public static string GetPassportErrors(int code)
        {
            switch (code)
            {
                case ErrorCodes.E_NOIMAGE: return "There is no scanned passport page.";
                case ErrorCodes.E_LICENSE: return "The passport library licence is missing or not valid.";
                default: return "Passport error " + code + ".";
            }
        }

        /// <summary>
        /// The text for a return code of the driving licence library
        /// </summary>
        public static string GetIdDataClassError(int code)
        {
            switch (code)
            {
                case ErrorCodes.E_NOIMAGE: return "There is no scanned driving licence.";
                case ErrorCodes.E_LICENSE: return "The driving licence library licence is missing or not valid.";
                default: return "Driving licence error " + code + ".";
            }
        }
        #endregion
    }

    /// <summary>
    /// Scanner rules
    /// </summary>
    public static class CSSNConstants
    {
        /// <summary>
        /// The scanner type of the passport reader (the DefaultScanner the passport scan sets)
        /// </summary>
        public const int PassportReader = 4;

        /// <summary>
        /// A passport page is read in place by the passport reader; every other scanner is a card feed,
        /// into which the open passport is fed in and drawn back out
        /// </summary>
        /// <param name="scannerType">The type of the connected scanner</param>
        /// <returns>true if the scanner scans by in/out feed</returns>
        public static bool CheckInOutScan(int scannerType)
        {
            return scannerType != PassportReader;
        }
    }
}
