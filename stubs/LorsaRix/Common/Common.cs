// A stand-in for LorsaRix.Common (FileUtil, ConvertUtil): the outside helper library that
// src/LorsaRix/Licensing/Util.cs wraps. Only the four members Util calls, written from that caller.
using System;
using System.Globalization;
using System.IO;

namespace LorsaRix.Common
{
	/// <summary>
	/// Файловые помощники
	/// </summary>
	public static class FileUtil
	{
		/// <summary>
		/// True when a file can be written at the path: into the folder when the path is a folder,
		/// otherwise to the file itself (an absent file is created and removed again).
		/// </summary>
		public static bool Writable(string path)
		{
			try
			{
				if (Directory.Exists(path))
				{
					string probe = Path.Combine(path, Path.GetRandomFileName());
					File.Create(probe).Close();
					File.Delete(probe);
				}
				else if (File.Exists(path))
					File.Open(path, FileMode.Open, FileAccess.Write).Close();
				else
				{
					File.Create(path).Close();
					File.Delete(path);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Folder part of a full file name, without the last separator; empty when there is none.
		/// </summary>
		public static string ExtractPath(string fullPath)
		{
			return Path.GetDirectoryName(fullPath) ?? "";
		}
	}

	/// <summary>
	/// Мягкие преобразования: пустое или неверное значение даёт значение по умолчанию, а не исключение
	/// </summary>
	public static class ConvertUtil
	{
		/// <summary>
		/// DateTime.MinValue for null, DBNull or text that is not a date.
		/// </summary>
		public static DateTime cDate(object value)
		{
			if (value is DateTime)
				return (DateTime)value;
			DateTime d;
			if (value != null && DateTime.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
				return d;
			return DateTime.MinValue;
		}

		/// <summary>
		/// 0 for null, DBNull or text that is not a whole number.
		/// </summary>
		public static int cInt(object value)
		{
			int i;
			if (value != null && int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				return i;
			return 0;
		}
	}
}
