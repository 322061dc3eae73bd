// A stand-in for System.Management (WMI), which Mono does not implement. It answers only the WMI
// classes and properties that src/ClassHardware.cs and src/ClassSoftware.cs ask for, each from this
// machine's own facts: /etc/os-release, /proc, /sys/class/dmi/id, /sys/block, /sys/class/net,
// /sys/bus/pci (+ pci.ids for names) and the file system of the asked volume. A fact the machine
// does not give is null where WMI may leave the property empty (serials, signature, MAC, BIOS
// date) and an empty string where WMI always gives text; a class with nothing behind it (no DMI
// tables, no display adapter) has no instances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
	/// <summary>
	/// Runs "SELECT * FROM Class [WHERE Prop = value AND ...]"; the scope is always root\CIMV2.
	/// </summary>
	public class ManagementObjectSearcher : IDisposable
	{
		private string _Query;

		public ManagementObjectSearcher(string query)
		{
			_Query = query;
		}

		public ManagementObjectSearcher(string scope, string query)
		{
			_Query = query;
		}

		public void Dispose()
		{
		}

		public ManagementObjectCollection Get()
		{
			Match m = Regex.Match(_Query, @"FROM\s+(\w+)(?:\s+WHERE\s+(.+))?", RegexOptions.IgnoreCase);
			List<ManagementObject> list = new List<ManagementObject>();
			foreach (Dictionary<string, object> props in MachineFacts.Instances(m.Groups[1].Value))
			{
				bool match = true;
				if (m.Groups[2].Success)
					foreach (string cond in Regex.Split(m.Groups[2].Value.Trim(), @"\s+AND\s+", RegexOptions.IgnoreCase))
					{
						string[] pair = cond.Split('=');
						object v;
						props.TryGetValue(pair[0].Trim(), out v);
						match &= v != null && string.Equals(Convert.ToString(v, CultureInfo.InvariantCulture), pair[1].Trim().Trim('\''), StringComparison.OrdinalIgnoreCase);
					}
				if (match)
					list.Add(new ManagementObject(props));
			}
			return new ManagementObjectCollection(list);
		}
	}

	public class ManagementObjectCollection : IEnumerable, IDisposable
	{
		private List<ManagementObject> _List;

		internal ManagementObjectCollection(List<ManagementObject> list)
		{
			_List = list;
		}

		public int Count { get { return _List.Count; } }

		public IEnumerator GetEnumerator()
		{
			return _List.GetEnumerator();
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// One WMI instance; by path ("win32_logicaldisk.deviceid='C:'") it is filled by Get().
	/// </summary>
	public class ManagementObject
	{
		private string _Path;
		private Dictionary<string, object> _Props = MachineFacts.Props();

		internal ManagementObject(Dictionary<string, object> props)
		{
			_Props = props;
		}

		public ManagementObject(string path)
		{
			_Path = path;
		}

		public void Get()
		{
			Match m = Regex.Match(_Path, @"^(\w+)\.(\w+)\s*=\s*'([^']*)'$");
			if (!m.Success || !m.Groups[1].Value.Equals("Win32_LogicalDisk", StringComparison.OrdinalIgnoreCase))
				throw new NotSupportedException("WMI path not answered by this stand-in: " + _Path);
			_Props = MachineFacts.LogicalDisk(m.Groups[3].Value);
		}

		/// <summary>
		/// Null for a property the instance does not have, as in WMI.
		/// </summary>
		public object this[string propertyName]
		{
			get
			{
				object v;
				_Props.TryGetValue(propertyName, out v);
				return v;
			}
		}
	}

	/// <summary>
	/// This machine's facts in the shape of the WMI classes asked for.
	/// </summary>
	internal static class MachineFacts
	{
		// Linux flag names of the CPUID leaf 1 EDX bits 0..31 (empty = reserved bit)
		private static readonly string[] EdxFlags = { "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", "", "sep",
			"mtrr", "pge", "mca", "cmov", "pat", "pse36", "pn", "clflush", "", "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe" };

		internal static Dictionary<string, object> Props()
		{
			return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Trimmed text of a file, null when it is absent, unreadable or empty.
		/// </summary>
		private static string Read(string path)
		{
			try
			{
				string s = File.ReadAllText(path).Trim('\0', ' ', '\n', '\t', '\r');
				return s == "" ? null : s;
			}
			catch
			{
				return null;
			}
		}

		internal static List<Dictionary<string, object>> Instances(string wmiClass)
		{
			switch (wmiClass.ToLowerInvariant())
			{
				case "win32_operatingsystem": return OperatingSystem();
				case "win32_processor": return Processors();
				case "win32_bios": return Bios();
				case "win32_baseboard": return BaseBoard();
				case "win32_physicalmedia": return Disks(true);
				case "win32_diskdrive": return Disks(false);
				case "win32_networkadapter": return NetworkAdapters();
				case "win32_videocontroller": return VideoControllers();
			}
			throw new NotSupportedException("WMI class not answered by this stand-in: " + wmiClass);
		}

		private static List<Dictionary<string, object>> OperatingSystem()
		{
			Dictionary<string, object> os = Props();
			Match name = Regex.Match(Read("/etc/os-release") ?? "", "^PRETTY_NAME=\"?([^\"\\n]*)", RegexOptions.Multiline);
			os["Caption"] = name.Success ? name.Groups[1].Value : (Read("/proc/sys/kernel/ostype") ?? "");
			os["Version"] = Read("/proc/sys/kernel/osrelease") ?? "";
			os["SerialNumber"] = Read("/etc/machine-id") ?? Read("/var/lib/dbus/machine-id") ?? "";
			return new List<Dictionary<string, object>> { os };
		}

		/// <summary>
		/// One instance per physical package; ProcessorId is built as WMI does, from CPUID leaf 1
		/// (EDX feature bits, then the EAX signature), out of the flags, family, model and stepping.
		/// </summary>
		private static List<Dictionary<string, object>> Processors()
		{
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			HashSet<string> packages = new HashSet<string>();
			foreach (string block in (Read("/proc/cpuinfo") ?? "").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
			{
				Dictionary<string, string> f = new Dictionary<string, string>();
				foreach (string line in block.Split('\n'))
				{
					int i = line.IndexOf(':');
					if (i > 0) f[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
				}
				string package;
				if (!f.TryGetValue("physical id", out package)) package = "0";
				if (!packages.Add(package))
					continue;
				Dictionary<string, object> cpu = Props();
				string s;
				cpu["Name"] = f.TryGetValue("model name", out s) ? s : "";
				int family, model, stepping;
				string id = "";
				if (f.ContainsKey("flags") && int.TryParse(f["cpu family"], out family) && int.TryParse(f["model"], out model) && int.TryParse(f["stepping"], out stepping))
				{
					int eax = stepping | (model & 0xF) << 4 | Math.Min(family, 15) << 8 | (model >> 4) << 16 | Math.Max(family - 15, 0) << 20;
					string[] flags = f["flags"].Split(' ');
					uint edx = 0;
					for (int b = 0; b < 32; b++)
						if (EdxFlags[b] != "" && flags.Contains(EdxFlags[b])) edx |= 1u << b;
					id = edx.ToString("X8") + eax.ToString("X8");
				}
				cpu["ProcessorId"] = id;
				list.Add(cpu);
			}
			return list;
		}

		private static List<Dictionary<string, object>> Bios()
		{
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			if (!Directory.Exists("/sys/class/dmi/id"))
				return list;
			Dictionary<string, object> bios = Props();
			bios["SerialNumber"] = Read("/sys/class/dmi/id/product_serial");
			// DMI gives MM/DD/YYYY; WMI gives a CIM date, yyyymmddHHMMSS.mmmmmmsUUU
			DateTime d;
			if (DateTime.TryParseExact(Read("/sys/class/dmi/id/bios_date") ?? "", "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
				bios["ReleaseDate"] = d.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "000000.000000+000";
			list.Add(bios);
			return list;
		}

		private static List<Dictionary<string, object>> BaseBoard()
		{
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			if (!Directory.Exists("/sys/class/dmi/id"))
				return list;
			Dictionary<string, object> board = Props();
			board["Manufacturer"] = Read("/sys/class/dmi/id/board_vendor") ?? "";
			board["Product"] = Read("/sys/class/dmi/id/board_name") ?? "";
			board["SerialNumber"] = Read("/sys/class/dmi/id/board_serial") ?? "";
			list.Add(board);
			return list;
		}

		/// <summary>
		/// Block devices backed by a device (loop, zram and the like are left out). The media
		/// serial comes from sysfs; the drive signature is the MBR disk signature, read from the
		/// first sector when it can be read and carries an MBR, as WMI reports it.
		/// </summary>
		private static List<Dictionary<string, object>> Disks(bool media)
		{
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			if (!Directory.Exists("/sys/block"))
				return list;
			foreach (string dir in Directory.GetDirectories("/sys/block").OrderBy(x => x, StringComparer.Ordinal))
			{
				if (!Directory.Exists(Path.Combine(dir, "device")))
					continue;
				Dictionary<string, object> disk = Props();
				if (media)
					disk["SerialNumber"] = Read(Path.Combine(dir, "serial")) ?? Read(Path.Combine(dir, "device", "serial"));
				else
				{
					byte[] sector = new byte[512];
					try
					{
						using (FileStream fs = new FileStream("/dev/" + Path.GetFileName(dir), FileMode.Open, FileAccess.Read))
							if (fs.Read(sector, 0, 512) == 512 && sector[510] == 0x55 && sector[511] == 0xAA)
								disk["Signature"] = BitConverter.ToUInt32(sector, 440);
					}
					catch
					{
					}
				}
				list.Add(disk);
			}
			return list;
		}

		/// <summary>
		/// Interfaces in ifindex order. Physical = backed by a device; AdapterTypeId 9 for
		/// wireless, 10 for Bluetooth, 0 for other Ethernet-type links.
		/// </summary>
		private static List<Dictionary<string, object>> NetworkAdapters()
		{
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			if (!Directory.Exists("/sys/class/net"))
				return list;
			foreach (string dir in Directory.GetDirectories("/sys/class/net").OrderBy(x => int.Parse(Read(Path.Combine(x, "ifindex")) ?? "0")))
			{
				Dictionary<string, object> nic = Props();
				string mac = Read(Path.Combine(dir, "address"));
				nic["MACAddress"] = mac == null || mac.Trim('0', ':') == "" ? null : mac.ToUpperInvariant();
				nic["PhysicalAdapter"] = Directory.Exists(Path.Combine(dir, "device"));
				string devtype = Regex.Match(Read(Path.Combine(dir, "uevent")) ?? "", "^DEVTYPE=(.*)$", RegexOptions.Multiline).Groups[1].Value;
				if (devtype == "wlan")
					nic["AdapterTypeId"] = 9;
				else if (devtype == "bluetooth")
					nic["AdapterTypeId"] = 10;
				else if (Read(Path.Combine(dir, "type")) == "1")
					nic["AdapterTypeId"] = 0;
				list.Add(nic);
			}
			return list;
		}

		/// <summary>
		/// PCI display controllers (class 03xxxx), named from pci.ids when it is installed,
		/// otherwise by their vendor:device numbers.
		/// </summary>
		private static List<Dictionary<string, object>> VideoControllers()
		{
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			if (!Directory.Exists("/sys/bus/pci/devices"))
				return list;
			foreach (string dir in Directory.GetDirectories("/sys/bus/pci/devices").OrderBy(x => x, StringComparer.Ordinal))
			{
				if (!(Read(Path.Combine(dir, "class")) ?? "").StartsWith("0x03"))
					continue;
				string vendor = (Read(Path.Combine(dir, "vendor")) ?? "").Replace("0x", "");
				string device = (Read(Path.Combine(dir, "device")) ?? "").Replace("0x", "");
				Dictionary<string, object> video = Props();
				video["Caption"] = PciName(vendor, device) ?? vendor + ":" + device;
				list.Add(video);
			}
			return list;
		}

		private static string PciName(string vendor, string device)
		{
			string ids = File.Exists("/usr/share/misc/pci.ids") ? "/usr/share/misc/pci.ids" : "/usr/share/hwdata/pci.ids";
			if (!File.Exists(ids))
				return null;
			string vendorName = null;
			foreach (string line in File.ReadLines(ids))
			{
				if (vendorName == null)
				{
					if (line.StartsWith(vendor + "  ", StringComparison.OrdinalIgnoreCase))
						vendorName = line.Substring(vendor.Length).Trim();
				}
				else if (!line.StartsWith("\t") && !line.StartsWith("#"))
					return vendorName;
				else if (line.StartsWith("\t" + device + "  ", StringComparison.OrdinalIgnoreCase))
					return vendorName + " " + line.Substring(device.Length + 1).Trim();
			}
			return vendorName;
		}

		/// <summary>
		/// The volume serial is the file-system id (statvfs f_fsid) of the folder the device id
		/// names ("/:" is the root); a path that cannot be asked has no serial.
		/// </summary>
		internal static Dictionary<string, object> LogicalDisk(string deviceId)
		{
			Dictionary<string, object> disk = Props();
			disk["DeviceID"] = deviceId;
			Mono.Unix.Native.Statvfs st;
			if (Mono.Unix.Native.Syscall.statvfs(deviceId.TrimEnd(':'), out st) == 0)
				disk["VolumeSerialNumber"] = st.f_fsid.ToString("X");
			return disk;
		}
	}
}
