/*
 * Supplies facts about the program and the machine it runs on: a fixed product name, the version
 * of the running assembly, and the operating system's name, version and serial number. Each OS
 * property runs its own WMI query against Win32_OperatingSystem on every read, so reading all
 * three costs three queries.
 */
using System;
using System.Management;
using System.Reflection;

namespace Comp
{
    public class ClassSoftware
    {
        public static string Soft { get { return "Component"; } }

        public static string Version
        {
            get 
            {
                Version v = Assembly.GetExecutingAssembly().GetName().Version;
                return v.Major.ToString() + "." + v.Minor.ToString() + "." + v.Build.ToString();
            }
        }

        public static string OSName
        {
            get 
            {
                string st = "";
                using (ManagementObjectSearcher winInfo = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
                using (ManagementObjectCollection objs = winInfo.Get())
                {
                    // Keeps the value from the last instance the query returns, and gives an empty
                    // string when it returns none; the Version and SerialNumber properties work
                    // the same way.
                    foreach (ManagementObject obj in objs)
                    {
                        st = obj["Caption"].ToString();
                    }
                }
                return st;
            }
        }

        public static string OSVersion
        {
            get
            {
                string st = "";
                using (ManagementObjectSearcher winInfo = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
                using (ManagementObjectCollection objs = winInfo.Get())
                {
                    foreach (ManagementObject obj in objs)
                    {
                        st = obj["Version"].ToString();
                    }
                }
                return st;
            }
        }

        public static string SN
        {
            get
            {
                string st = "";
                using (ManagementObjectSearcher winInfo = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
                using (ManagementObjectCollection objs = winInfo.Get())
                {
                    foreach (ManagementObject obj in objs)
                    {
                        st = obj["SerialNumber"].ToString();
                    }
                }
                return st;
            }
        }


    }
}
