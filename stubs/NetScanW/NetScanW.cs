// Stand-in for the scanner SDK's base library NetScanW (a card / passport / licence scanner, a device,
// not served by any registry). No scanner is attached: the libraries start, every scan fails with
// E_NOSCANNER, and every field read afterwards is empty.
namespace NetScanW
{
    /// <summary>
    /// Return codes of the SDK calls; a negative code is an error.
    /// </summary>
    public static class ErrorCodes
    {
        /// <summary>No scanner is attached.</summary>
        public const int E_NOSCANNER = -1;
        /// <summary>There is no scanned image to work on.</summary>
        public const int E_NOIMAGE = -2;
        /// <summary>The licence string is missing.</summary>
        public const int E_LICENSE = -3;
        /// <summary>The library already runs in another instance.</summary>
        public const int E_NOINSTANCE = -13;

        /// <summary>
        /// What every InitLibrary gives: 0, or E_LICENSE for an empty licence.
        /// </summary>
        internal static int Init(string license)
        {
            return string.IsNullOrEmpty(license) ? E_LICENSE : 0;
        }
    }

    /// <summary>
    /// The scanner.
    /// </summary>
    public class SLibEx
    {
        public int InitLibrary(string license) { return ErrorCodes.Init(license); }
        /// <summary>1 when a scanner is connected; never here.</summary>
        public int IsScannerValid { get { return 0; } }
        public int IsNeedCalibration { get { return 0; } }
        /// <summary>0: no scanner.</summary>
        public int ScannerType { get { return 0; } }
        public int Resolution { get; set; }
        public int ScanHeight { get; set; }
        public int ScanWidth { get; set; }
        public int ScanToFileEx(string fileName) { return ErrorCodes.E_NOSCANNER; }
    }

    /// <summary>
    /// Image processing on the scanned image.
    /// </summary>
    public class CImage
    {
        public int InitLibrary(string license) { return ErrorCodes.Init(license); }
        public int ReformatImage(string fileIn, int format, int quality, string fileOut) { return ErrorCodes.E_NOIMAGE; }
        public int RotateImage(string fileIn, int angle, int flags, string fileOut) { return ErrorCodes.E_NOIMAGE; }
    }

    /// <summary>
    /// Reads the machine readable zone of a scanned passport.
    /// </summary>
    public class CPassport
    {
        public int Init(string license) { return ErrorCodes.Init(license); }
        public int Process(string fileName) { return ErrorCodes.E_NOIMAGE; }
        public int GetFace(string fileName) { return ErrorCodes.E_NOIMAGE; }
        public string NameFirst { get; } = string.Empty;
        public string NameLast { get; } = string.Empty;
        public string PassportNumber { get; } = string.Empty;
        public string DateOfBirth { get; } = string.Empty;
        public string CountryLong { get; } = string.Empty;
        public string PersonalNumber { get; } = string.Empty;
        public string NationalityLong { get; } = string.Empty;
    }

    /// <summary>
    /// Reads a scanned driving licence or id card.
    /// </summary>
    public class IdData
    {
        public int InitLibrary(string license) { return ErrorCodes.Init(license); }
        public int AutoDetectState(string fileName) { return ErrorCodes.E_NOIMAGE; }
        public int ProcState(string fileName, int state) { return ErrorCodes.E_NOIMAGE; }
        public int RefreshData() { return 0; }
        public int GetFaceImage(string fileIn, string fileOut, int state) { return ErrorCodes.E_NOIMAGE; }
        public int GetSignImage(string fileIn, string fileOut, int state) { return ErrorCodes.E_NOIMAGE; }
        public string NameFirst { get; } = string.Empty;
        public string NameMiddle { get; } = string.Empty;
        public string NameLast { get; } = string.Empty;
        public string NameSuffix { get; } = string.Empty;
        public string Id { get; } = string.Empty;
        public string Country { get; } = string.Empty;
        public string State { get; } = string.Empty;
        public string Address { get; } = string.Empty;
        public string City { get; } = string.Empty;
        public string Zip { get; } = string.Empty;
        public string Sex { get; } = string.Empty;
        public string license { get; } = string.Empty;
        public string SocialSecurity { get; } = string.Empty;
    }
}
