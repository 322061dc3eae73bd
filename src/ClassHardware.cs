/*
 * Reads hardware identifiers through WMI queries: disk and volume serial numbers, a disk
 * signature, and processor, BIOS, board and video card details, plus network adapter MAC
 * addresses. Start runs six of the readers and caches their results in the read-only properties,
 * which hold empty strings until then. Most readers loop over every result and keep the last one.
 * The two disk readers stop at the first value found, and the MAC reader tries adapter kinds in
 * turn. Apart from GetMACAddressFirst, none catches errors, so a failing query, or ToString on a
 * null value, throws to the caller.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace Comp
{
    public class ClassHardware
    {
        private string _DiskSerialNumber;
        private string _VolumeSerialNumber;
        private string _DiskDriveSignature;
        private string _ProcessorID;
        private string _BIOSSerialNumber;
        private string _BIOSReleaseDate;

        public string DiskSerialNumber { get { return _DiskSerialNumber; } }
        public string VolumeSerialNumber { get { return _VolumeSerialNumber; } }
        public string DiskDriveSignature { get { return _DiskDriveSignature; } }
        public string ProcessorID { get { return _ProcessorID; } }
        public string BIOSSerialNumber { get { return _BIOSSerialNumber; } }
        public string BIOSReleaseDate { get { return _BIOSReleaseDate; } }

        public ClassHardware()
        {
            _DiskSerialNumber = "";
            _VolumeSerialNumber = "";
            _DiskDriveSignature = "";
            _ProcessorID = "";
            _BIOSSerialNumber = "";
            _BIOSReleaseDate = "";
        }

        /// <summary>
        /// Must run before the properties are read; it calls the six readers once in this order, so
        /// if one throws, the fields after it stay empty.
        /// </summary>
        public void Start()
        {
            _DiskSerialNumber = GetDiskSerialNumber();
            _VolumeSerialNumber = GetVolumeSerialNumber();
            _DiskDriveSignature = GetDiskDriveSignature();
            _ProcessorID = GetProcessorID();
            _BIOSSerialNumber = GetBIOSSerialNumber();
            _BIOSReleaseDate = GetBIOSReleaseDate();
        }

        public string GetDiskSerialNumber()
        {
            string s = "";
            // Counts only the media seen up to the first one with a serial number, because of the
            // break below; with none found, it counts them all.
            int Count = 0;                                          // Счётчик физических носителей
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
            foreach (ManagementObject objMOS in objSearcher.Get())
            {
                Count++;
                if (objMOS["SerialNumber"] != null)
                {
                    s = objMOS["SerialNumber"].ToString();
                    break;
                }
            }
            // The count follows a dash: a serial found on the second medium gives serial-2, and no
            // serial on any of three media gives -3.
            s = s + "-" + Count.ToString();
            return s;
        }

        public static string GetVolumeSerialNumber()
        {
            string s = "";
            // Uses the drive letter of the system folder, e.g. C from C:\Windows; Mono on Linux
            // gives no system folder, so there the root "/" stands for it.
            string drive = (System.Environment.GetFolderPath(Environment.SpecialFolder.System) + "/").Substring(0, 1);
            // The drive letter is put into a WMI object path for the logical disk, such as
            // deviceid='C:', and Get loads its properties before VolumeSerialNumber is read.
            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid='" + drive + ":'");
            disk.Get();
            s = disk["VolumeSerialNumber"].ToString();
            return s;
        }

        public static string GetDiskDriveSignature()
        {
            string s = "";
            // Works like GetDiskSerialNumber, but on Win32_DiskDrive and its Signature value, with
            // the same count suffix.
            int Count = 0;                                          // Счётчик физических носителей
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            foreach (ManagementObject objMOS in objSearcher.Get())
            {
                Count++;
                if (objMOS["Signature"] != null)
                {
                    s = objMOS["Signature"].ToString();
                    break;
                }
            }
            s = s + "-" + Count.ToString();
            return s;
        }

        public static string GetProcessorName()
        {
            string res = "";
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
            // On a machine with several processors, the last one's name wins.
            foreach (ManagementObject objMOS in objSearcher.Get())
            {
                res = objMOS["Name"].ToString();
            }
            return res;
        }

        public static string GetProcessorID()
        {
            string res = "";
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
            foreach (ManagementObject objMOS in objSearcher.Get())
            {
                res = objMOS["ProcessorID"].ToString();
            }
            return res;
        }

        public static string GetBIOSSerialNumber()
        {
            string s = "";
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");
            // The last BIOS entry with a serial number wins; entries without one leave the
            // previous value.
            foreach (ManagementObject objMOS in objSearcher.Get())
            {
                if (objMOS["SerialNumber"] != null)
                    s = objMOS["SerialNumber"].ToString();
            }
            return s;
        }

        public static string GetBIOSReleaseDate()
        {
            string s = "";
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");
            foreach (ManagementObject objMOS in objSearcher.Get())
            {
                if (objMOS["ReleaseDate"] != null)
                {
                    s = objMOS["ReleaseDate"].ToString();
                    if (s.Length > 8)
                    {
                        s.Substring(0, 8);
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Returns the MAC of the first physical adapter that has one, trying the adapter kinds
        /// below in turn and stopping at the first hit; any WMI error, or no match at all, gives an
        /// empty string.
        /// </summary>
        public static string GetMACAddressFirst()
        {
            string query = "";
            try
            {
                query = "SELECT * FROM Win32_NetworkAdapter WHERE PhysicalAdapter = true AND AdapterTypeId = 0";      // Ethernet
                ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(query);

                foreach (ManagementObject objMOS in objSearcher.Get())
                {
                    if (objMOS["MACAddress"] != null)
                    {
                        return objMOS["MACAddress"].ToString();
                    }
                }

                query = "SELECT * FROM Win32_NetworkAdapter WHERE PhysicalAdapter = true AND AdapterTypeId = 9";      // Wi-Fi
                objSearcher = new ManagementObjectSearcher(query);

                foreach (ManagementObject objMOS in objSearcher.Get())
                {
                    if (objMOS["MACAddress"] != null)
                    {
                        return objMOS["MACAddress"].ToString();
                    }
                }

                query = "SELECT * FROM Win32_NetworkAdapter WHERE PhysicalAdapter = true AND AdapterTypeId = 10";     // Bluetooth
                objSearcher = new ManagementObjectSearcher(query);

                foreach (ManagementObject objMOS in objSearcher.Get())
                {
                    if (objMOS["MACAddress"] != null)
                    {
                        return objMOS["MACAddress"].ToString();
                    }
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Adds to the caller's list without clearing it, so repeated calls add duplicates; every
        /// adapter with a MAC is included, not only physical ones.
        /// </summary>
        public static void GetMACAddressList(List<string> MACList)
        {
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapter");
            foreach (ManagementObject objMOS in objSearcher.Get())
            {
                if (objMOS["MACAddress"] != null)
                {
                    string s = objMOS["MACAddress"].ToString();
                    MACList.Add(s);
                }
            }
        }

        public static string GetBoardManufacturer()
        {
            string res = "";
            // Like the processor readers, keeps the last board's value and throws if that value is
            // null.
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
            foreach (ManagementObject objMOS in objSearcher.Get())
            {
                res = objMOS["Manufacturer"].ToString();
            }
            return res;
        }

        public static string GetBoardModel()
        {
            string res = "";
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
            foreach (ManagementObject objMOS in objSearcher.Get())
            {
                res = objMOS["Product"].ToString();
            }
            return res;
        }

        public static string GetBoardSN()
        {
            string res = "";
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
            foreach (ManagementObject objMOS in objSearcher.Get())
            {
                res = objMOS["SerialNumber"].ToString();
            }
            return res;
        }

        public static string GetVideoCard()
        {
            string res = "";
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController");
            // With several video controllers, the last caption is returned.
            foreach (ManagementObject objMOS in objSearcher.Get())
            {
                res = objMOS["Caption"].ToString();
            }
            return res;
        }

        /// <summary>
        /// Each pair of hex digits becomes one character with that code. A trailing odd digit is
        /// dropped, since the loop stops at Length - 2, and a pair that is not hex makes int.Parse
        /// throw.
        /// </summary>
        private static string HexToString(string hex)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i <= hex.Length - 2; i += 2)
            {
                sb.Append(Convert.ToString(Convert.ToChar(int.Parse(hex.Substring(i, 2),  System.Globalization.NumberStyles.HexNumber))));
            }
            return sb.ToString();
        }
    }
}
