using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// Справка: сведения о лицензии и активация, сведения о системе, проверка обновлений
	public class HelpTests : TestDatabase
	{
		// Без Lic.xml лицензия "не найдена"; выдуманный ключ не принимается ни из файла, ни при активации
		[Fact]
		public void LicenceIsNotFoundWithoutLicXmlAndAMadeUpKeyIsRefused()
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lic.xml");
			File.Delete(file);
			try
			{
				Assert.False(ClassLic.Activate("AAAA-BBBB-CCCC-DDDD"));
				Assert.Equal(ClassLic.eState.LicFileNo, ClassLic.State);
				Assert.Contains(ClassLoc.St("Лицензионный файл|License file") + ": " + ClassLoc.St("не найден|not found"), LicText());

				string key = Convert.ToBase64String(new byte[256]);
				string lic = "<License><Type>PRO</Type><Holder>Test</Holder><Email>test@example.org</Email><Date>2024-01-02</Date>" +
							 "<PC>" + ClassLic.ActivationCode + "</PC><Key>" + key + "</Key></License>";
				File.WriteAllText(file, lic);
				Assert.False(ClassLic.Activate(key));
				Assert.Equal(ClassLic.eState.FaultKey, ClassLic.State);
				Assert.Equal(lic, File.ReadAllText(file));
				Assert.Contains(ClassLoc.St("Статус лицензии|License status") + ": " + ClassLoc.St("не действует|not applicable"), LicText());
			}
			finally { File.Delete(file); }
		}

		// Лицензионное соглашение: текст файла рядом с программой в своём окне
		[Fact]
		public void LicenseAgreementOpensWithItsText()
		{
			// программа под тестами - исполняемый файл среды тестов: файл, выпущенный сборкой, кладётся к нему
			string file = Path.Combine(Application.StartupPath, "LicenseAgreement.txt");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LicenseAgreement.txt"), file, true);
			string text = null;
			try
			{
				using (FormLic form = new FormLic())
				{
					Ui.Modal(f => { text = Ui.Get<TextBox>(f, "txtInfo").Text; f.Close(); });
					Ui.Call(form, "toolInfo_Click");
				}
			}
			finally { File.Delete(file); }
			Assert.Contains("Comp", text);
			Assert.Contains("activation code", text);
		}

		private static string LicText()
		{
			using (FormLic form = new FormLic())
			{
				Ui.Call(form, "FormLic_Load");
				return Ui.Get<TextBox>(form, "txtInfo").Text;
			}
		}

		// Сведения о системе берутся с этой машины; сохраняются зашифрованными в System.dat
		[Fact]
		public void SystemInformationListsThisMachineAndSavesSystemDat()
		{
			string dat = Path.Combine(Application.StartupPath, "System.dat");
			string crypt = Path.Combine(Application.StartupPath, "Crypt.dat");
			try
			{
				string text;
				using (FormSystem form = new FormSystem())
				{
					// 17 шагов по таймеру, на 18-м таймер останавливается и сохранение разрешается
					for (int i = 0; i < 18; i++) Ui.Call(form, "timer1_Tick");
					text = Ui.Get<TextBox>(form, "txtInfo").Text;
					Ui.Answer(DialogResult.OK);
					Ui.Call(form, "toolSave_Click");
				}

				// сведения, прочитанные здесь напрямую, а не через программу
				string os = Regex.Match(File.ReadAllText("/etc/os-release"), "^PRETTY_NAME=\"?([^\"\\n]*)", RegexOptions.Multiline).Groups[1].Value;
				string cpu = Regex.Match(File.ReadAllText("/proc/cpuinfo"), @"^model name\s*:\s*(.*)$", RegexOptions.Multiline).Groups[1].Value;
				Assert.Contains("SystemName: " + os + Environment.NewLine, text);
				Assert.Contains("ProcName: " + cpu + Environment.NewLine, text);
				foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
					Assert.Contains(string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))), text);
				Assert.Matches("DiskSN: [0-9A-F]+" + Environment.NewLine, text);
				Assert.EndsWith("ActivationCode: " + ClassLic.ActivationCode, text);

				// ClassCrypt.Decrypt читает Crypt.dat: копия System.dat даёт показанный текст
				File.Copy(dat, crypt, true);
				Assert.Equal(text + Environment.NewLine, ClassCrypt.Decrypt());
			}
			finally
			{
				File.Delete(dat);
				File.Delete(crypt);
			}
		}

		// Проверка обновлений через http_proxy у заменителя сайта (stubs/update-server.py)
		[Fact]
		public void UpdateCheckSaysWhatTheStandInServerServes()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
			Version v = typeof(ClassUpdate).Assembly.GetName().Version;
			List<string> asked = new List<string>();

			string newer = new Version(v.Major, v.Minor, v.Build + 1).ToString();
			bool uiThread;
			// новее: вопрос об открытии сайта (Да/Нет; ответ Нет)
			Assert.Equal(2, UpdateDialogButtons(port, newer, asked, out uiThread));
			// та же версия: "обновление не требуется" (OK)
			Assert.Equal(1, UpdateDialogButtons(port, v.ToString(), asked, out uiThread));
			Assert.Equal(2, asked.Count(l => l.Contains("version.txt HTTP")));
			// никто не отвечает: сообщение об ошибке (OK)
			Assert.Equal(1, UpdateDialogButtons(port, null, asked, out uiThread));
			// ответ - не номер версии: то же сообщение об ошибке (OK)
			Assert.Equal(1, UpdateDialogButtons(port, "oops", asked, out uiThread));

			// проверка при запуске: когда главное окно показано, вопрос - в его потоке
			Open();
			FormMain.Conf = new ClassConfig();
			FormMain.Conf.AutoCheckUpdate = true;
			using (FormMain main = new FormMain())
				Assert.Equal(2, UpdateDialogButtons(port, newer, asked, out uiThread, main.Show));
			FormMain.Conf = new ClassConfig();
			Assert.True(uiThread);
		}

		// Проверка (по умолчанию ClassUpdate.Check(false)), пока заменитель сайта отдаёт версию (null -
		// сервера нет); число кнопок окна, которое показала проверка, и создано ли оно в потоке окон
		private static int UpdateDialogButtons(int port, string served, List<string> asked, out bool uiThread, Action check = null)
		{
			Process server = null;
			if (served != null)
			{
				string dir = AppDomain.CurrentDomain.BaseDirectory;
				while (!File.Exists(Path.Combine(dir, "stubs", "update-server.py")))
					dir = Path.GetDirectoryName(dir.TrimEnd('/'));
				server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "update-server.py") + "\" " + served + " " + port)
				{ UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
				server.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (asked) asked.Add(e.Data); };
				server.BeginErrorReadLine();
				server.StandardOutput.ReadLine();	// "serving ..." - сервер слушает
			}
			try
			{
				int buttons = 0;
				string caption = null;
				bool closed = false, ui = false;
				Ui.Modal(f =>
				{
					ui = !f.InvokeRequired;
					caption = f.Text;
					buttons = f.Controls.OfType<Button>().Count();
					f.FormClosed += (s, e) => closed = true;
					f.DialogResult = buttons == 2 ? DialogResult.No : DialogResult.OK;
				});
				(check ?? (() => ClassUpdate.Check(false)))();
				// окно показывается из обработчика окончания загрузки: ждём его закрытия
				DateTime end = DateTime.Now.AddSeconds(30);
				while (!closed && DateTime.Now < end)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(20);
				}
				Assert.True(closed);
				Assert.Equal(ClassLoc.St("Проверка обновлений|Check for Updates"), caption);
				uiThread = ui;
				return buttons;
			}
			finally
			{
				if (server != null) { server.Kill(); server.WaitForExit(); }
			}
		}
	}
}
