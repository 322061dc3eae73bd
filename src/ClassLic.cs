using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using LorsaRix.Licensing;

namespace Comp
{
	/// <summary>
	/// Состояние лицензии: файл Lic.xml рядом с программой, код активации этого ПК (отпечаток
	/// оборудования ClassHardware) и проверка ключа лицензии
	/// </summary>
	/// <remarks>
	/// Lic.xml: &lt;License&gt; with Type, Holder, Email, Key, Date (activation date, yyyy-MM-dd),
	/// any number of PC (activation codes the licence is activated for) and Cancel (non-zero when the
	/// key is cancelled). A key is the issuer's RSA signature (Base64) over
	/// "Type|Holder|Email|ActivationCode"; only the public half of the issuer's key pair is here, so
	/// this program can check keys but never make one.
	/// </remarks>
	public static class ClassLic
	{
		/// <summary>
		/// Состояния лицензии
		/// </summary>
		public enum eState
		{
			LicFileNo,	// файл лицензии не найден
			LicFileErr,	// файл лицензии повреждён
			FaultCode,	// лицензия не активирована на этом ПК
			CancelKey,	// ключ аннулирован
			FaultKey,	// ключ не подходит
			OK			// лицензия действует
		}

		/// <summary>
		/// Сведения о лицензии из файла Lic.xml
		/// </summary>
		public class ClassLicense
		{
			private string _Type = "";
			public string Type { get { return _Type; } set { _Type = value; } }

			private string _Holder = "";
			public string Holder { get { return _Holder; } set { _Holder = value; } }

			private string _Email = "";
			public string Email { get { return _Email; } set { _Email = value; } }

			/// <summary>
			/// Дата активации; DateTime.MinValue - не активирована
			/// </summary>
			private DateTime _Date = DateTime.MinValue;
			public DateTime Date { get { return _Date; } set { _Date = value; } }

			/// <summary>
			/// Коды активации ПК, для которых активирована лицензия
			/// </summary>
			private List<string> _PC = new List<string>();
			public List<string> PC { get { return _PC; } }

			private string _Key = "";
			public string Key { get { return _Key; } set { _Key = value; } }
		}

		const string LicFile = "Lic.xml";

		// открытая часть ключа, которым подписываются ключи лицензий
		const string PublicKey = "<RSAKeyValue><Modulus>rcdULiWOJ65mbWVE0o+MaCWHH+AK3Qutgh5VrWBNBoiAtZBMUtZvatdqV0ipDWpWpRn3sOpm6egR1xWOyIEC5uzS0f+4kSUFA6weTDNJtSnTjrzLy611Sexw1Zknaeu9jQ/WH3sN7h/YmA4ji2bCyumjcc627CbnBtmeOMHMR3DR0P89W3z+xxdgndVFKfjXO/dkDvv5Gtuy/YyLvWSlzhdtEbKiz45iMsZRJebo7N0byfU4D6H5fGazZQPoh00obC2vNM8nbimnEviS3NZx4DDZu2rRWcWbIBSvmCbvxOlqW0BF/l9++0QSppXWb5tNRHR6v+tc0Klk23QMCHV8ww==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

		private static eState _State;
		private static ClassLicense _License;
		private static string _ActivationCode;

		public static eState State { get { return _State; } }
		public static ClassLicense License { get { return _License; } }

		/// <summary>
		/// Код активации этого ПК; пустой, если оборудование прочитать не удалось
		/// </summary>
		public static string ActivationCode { get { return _ActivationCode; } }

		/// <summary>
		/// Название действующей лицензии
		/// </summary>
		public static string LicName { get { return _State == eState.OK ? _License.Type : ClassLoc.St("нет|none"); } }

		static ClassLic()
		{
			_ActivationCode = GetActivationCode();
			Load();
		}

		/// <summary>
		/// SHA-1 of the hardware fingerprint, first 10 bytes as five groups of four hex digits.
		/// </summary>
		private static string GetActivationCode()
		{
			ClassHardware hw = new ClassHardware();
			try
			{
				hw.Start();
			}
			catch
			{
				return "";
			}
			string print = hw.DiskSerialNumber + "|" + hw.VolumeSerialNumber + "|" + hw.DiskDriveSignature + "|" +
						   hw.ProcessorID + "|" + hw.BIOSSerialNumber + "|" + hw.BIOSReleaseDate;
			string hex = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(print)), 0, 10).Replace("-", "");
			string code = "";
			for (int i = 0; i < hex.Length; i += 4)
				code += (i > 0 ? "-" : "") + hex.Substring(i, 4);
			return code;
		}

		/// <summary>
		/// Читает Lic.xml и определяет состояние лицензии
		/// </summary>
		private static void Load()
		{
			_License = new ClassLicense();
			string file = Util.GetCurrentDirectory() + LicFile;
			if (!File.Exists(file))
			{
				_State = eState.LicFileNo;
				return;
			}
			bool cancel;
			try
			{
				XmlElement root = Open(file).DocumentElement;
				if (root.Name != "License")
					throw new XmlException(root.Name);
				_License.Type = Text(root, "Type");
				_License.Holder = Text(root, "Holder");
				_License.Email = Text(root, "Email");
				_License.Date = Util.cDate(Text(root, "Date"));
				foreach (XmlNode pc in root.SelectNodes("PC"))
					_License.PC.Add(pc.InnerText.Trim());
				_License.Key = Text(root, "Key");
				cancel = Util.cInt(Text(root, "Cancel")) != 0;
			}
			catch
			{
				_License = new ClassLicense();
				_State = eState.LicFileErr;
				return;
			}

			if (cancel)
				_State = eState.CancelKey;
			else if (_License.Date == DateTime.MinValue || _ActivationCode == "" || !_License.PC.Contains(_ActivationCode))
				_State = eState.FaultCode;
			else if (!KeyFits(_License.Key))
				_State = eState.FaultKey;
			else
				_State = eState.OK;
		}

		/// <summary>
		/// Активация ключом. Ключ, не подходящий к лицензии из Lic.xml и коду этого ПК, не принимается;
		/// подошедший записывается в Lic.xml вместе с кодом ПК и датой активации.
		/// </summary>
		public static bool Activate(string key)
		{
			Load();
			key = key.Trim();
			string file = Util.GetCurrentDirectory() + LicFile;
			if (_State == eState.LicFileNo || _State == eState.LicFileErr || _State == eState.CancelKey ||
				_ActivationCode == "" || !KeyFits(key) || !Util.Writable(file))
				return false;

			XmlDocument doc = Open(file);
			SetText(doc, "Key", key);
			SetText(doc, "Date", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			if (!_License.PC.Contains(_ActivationCode))
				doc.DocumentElement.AppendChild(doc.CreateElement("PC")).InnerText = _ActivationCode;
			doc.Save(file);
			Load();
			return _State == eState.OK;
		}

		/// <summary>
		/// Ключ подходит, если это подпись выдавшего лицензию над её данными и кодом этого ПК
		/// </summary>
		private static bool KeyFits(string key)
		{
			try
			{
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				rsa.FromXmlString(PublicKey);
				byte[] data = Encoding.UTF8.GetBytes(_License.Type + "|" + _License.Holder + "|" + _License.Email + "|" + _ActivationCode);
				return rsa.VerifyData(data, "SHA256", Convert.FromBase64String(key));
			}
			catch
			{
				return false;
			}
		}

		private static XmlDocument Open(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			return doc;
		}

		private static string Text(XmlElement root, string name)
		{
			XmlNode node = root.SelectSingleNode(name);
			return node == null ? "" : node.InnerText.Trim();
		}

		private static void SetText(XmlDocument doc, string name, string value)
		{
			XmlNode node = doc.DocumentElement.SelectSingleNode(name) ?? doc.DocumentElement.AppendChild(doc.CreateElement(name));
			node.InnerText = value;
		}
	}
}
