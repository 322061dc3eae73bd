using System.Globalization;

namespace Comp
{
	// Локализация: язык интерфейса "ru" или "en"
	public static class ClassLoc
	{
		private static string _Lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? "ru" : "en";

		// Язык интерфейса
		public static string Lang { get { return _Lang; } set { _Lang = value == "ru" ? "ru" : "en"; } }

		// Строка вида "русский|English": половина для текущего языка
		public static string St(string s)
		{
			int i = s.IndexOf('|');
			if (i < 0) return s;
			return _Lang == "ru" ? s.Substring(0, i) : s.Substring(i + 1);
		}

		// Строка из ресурсов по ключу
		public static string Str(string key)
		{
			string s = _Lang == "ru" ? Strings_RU.ResourceManager.GetString(key) : Strings_EN.ResourceManager.GetString(key);
			return s ?? key;
		}
	}
}
