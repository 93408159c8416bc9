// Stand-in for the scanner SDK's business card library NetBizCOM (a device, not served by any
// registry). No scanner is attached; codes as in NetScanW.ErrorCodes.
using NetScanW;

namespace NetBizCOM
{
    /// <summary>
    /// Reads a scanned business card.
    /// </summary>
    public class CBiz
    {
        public int InitBizLibrary(string license) { return string.IsNullOrEmpty(license) ? ErrorCodes.E_LICENSE : 0; }
        /// <summary>The card's rotation angle, or an error code.</summary>
        public int ProcessBizCard(string fileName) { return ErrorCodes.E_NOIMAGE; }
        public int GetBizData(int field, int index, out string data, out string language)
        {
            data = language = string.Empty;
            return ErrorCodes.E_NOIMAGE;
        }
    }
}
