/*
 * Holds one license entry as public fields: customer, site and PC codes, names, license file name
 * and limit date.
 */
using Microsoft.Win32;
using SP;
using System.Net.NetworkInformation;

namespace SPInit
{
    public class LicenseList
    {
        public string license_code;
        public int customer_code;
        public int kyoten_code;
        public int pc_code;
        public string customer_name;
        public string system_name;
        public string filename;
        public string limit_date;
    }
}
