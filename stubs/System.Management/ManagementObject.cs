// Stand-in for WMI (System.Management), which is part of Windows: Mono's ManagementObject throws
// NotImplementedException. It holds only what SPInit and SP call: the constructor that takes an
// object path and the property indexer. VolumeSerialNumber of a Win32_LogicalDisk is this machine's
// root file system id (what `stat -f -c %i /` prints), as its last eight hex digits in upper case.
using System.Diagnostics;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly string path;

        public ManagementObject(string path)
        {
            this.path = path;
        }

        public object this[string propertyName]
        {
            get
            {
                if (!path.StartsWith("Win32_LogicalDisk") || propertyName != "VolumeSerialNumber")
                    throw new NotSupportedException(path + " " + propertyName);
                ProcessStartInfo psi = new ProcessStartInfo("stat", "-f -c %i /");
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                using (Process p = Process.Start(psi))
                {
                    string id = p.StandardOutput.ReadToEnd().Trim().PadLeft(8, '0');
                    p.WaitForExit();
                    return id.Substring(id.Length - 8).ToUpperInvariant();
                }
            }
        }
    }
}
