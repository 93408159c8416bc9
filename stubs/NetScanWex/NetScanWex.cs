// Stand-in for the scanner SDK's extended library NetScanWex (a card / passport / licence scanner, a
// device, not served by any registry). No scanner is attached; codes as in NetScanW.ErrorCodes.
using NetScanW;

namespace NetScanWex
{
    /// <summary>
    /// Scanner settings beyond the base library.
    /// </summary>
    public class SLibEx
    {
        public int DefaultScanner { get; set; }
        public int InOutScan { get; set; }
        public int IgnorePitWhileScan { get; set; }
        public int CalibrateScannerEx() { return ErrorCodes.E_NOSCANNER; }
    }

    /// <summary>
    /// Image processing beyond the base library.
    /// </summary>
    public class CImage
    {
    }

    /// <summary>
    /// Passport fields beyond the base library.
    /// </summary>
    public class CPassport
    {
        public string IssueDate4 { get; } = string.Empty;
        public string ExpirationDate4 { get; } = string.Empty;
        public int GetSignature(string fileIn, string fileOut) { return ErrorCodes.E_NOIMAGE; }
    }

    /// <summary>
    /// Licence fields beyond the base library.
    /// </summary>
    public class IdData
    {
        public string DateOfBirth4 { get; } = string.Empty;
        public string IssueDate4 { get; } = string.Empty;
        public string ExpirationDate4 { get; } = string.Empty;
        /// <summary>Sets the regions tried, in order, by AutoDetectState; -1 ends the list.</summary>
        public int RegionSetDetectionSequence(int region1, int region2, int region3, int region4, int region5, int region6, int region7) { return 0; }
    }
}
