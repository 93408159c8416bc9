/*
 * Builds a 25-character uppercase string from the given prefix plus hardware and OS properties
 * read through WMI. Each pass strips every non-alphanumeric character. Characters of the prefix
 * come first, so a prefix of 25 or more letters and digits decides the whole result.
 */
using System; 
using System.Linq; 
using System.Collections.Generic; 
using System.Management; 
using System.Security.Cryptography; 
using System.Timers; 
namespace nornelio.common{ 
public static class SystemInfo { 
	public static string GetSystemInfo(string SoftwareName){
        SoftwareName  += RunQuery("Processor", "ProcessorId");
		SoftwareName += RunQuery("BaseBoard", "Product");
		SoftwareName += RunQuery("BaseBoard", "Manufacturer");
        SoftwareName += RunQuery("DiskDrive", "Signature");
        SoftwareName += RunQuery("VideoController", "Caption");
        SoftwareName += RunQuery("PhysicalMedia", "SerialNumber");
        SoftwareName += RunQuery("BIOS", "Version");
        SoftwareName += RunQuery("OperatingSystem", "SerialNumber");
        SoftwareName = RemoveUseLess(SoftwareName);
        // A short result is fed back in as the prefix, so another full set of values is appended.
        // With "App" plus 10 characters from WMI, the first pass gives 13 and the second gives 23.
        if (SoftwareName.Length < 25) {
            return GetSystemInfo(SoftwareName);
        }
		return SoftwareName.Substring(0,25).ToUpper();
	}
    private static string RemoveUseLess(string st){
        // Walking from the end means each Remove shifts only characters already checked. For
        // example, "Ab-1" becomes "Ab1".
        for(int i  = st.Length-1; i >=0 ; i--){
            char ch = char.ToUpper(st[i]);
            // Only ASCII letters and digits survive. Accented letters are removed even after
            // upper-casing.
            if (ch >= 'A' && ch <= 'Z') continue;
            if (ch >= '0' && ch <= '9') continue;
            st = st.Remove(i,1);
        }
        return st;
    }
	/// <summary>
	/// Returns the property of the first object the query yields, or empty when there are none. A
	/// null property makes ToString throw, which is logged and returns empty.
	/// </summary>
	private static string RunQuery(string TableName, string MethodName) {
		ManagementObjectSearcher myObject = new System.Management.ManagementObjectSearcher("Select * from Win32_" + TableName);
		foreach (ManagementObject obj in myObject.Get())
		{
            try {
                return obj[MethodName].ToString();
            }
            catch (Exception e) {
                Logger.LogError(e);
                return string.Empty;
            }
		}
		return string.Empty;
	}
  
}
}
