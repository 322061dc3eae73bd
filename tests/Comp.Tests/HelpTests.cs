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
	/// <summary>
	/// Help menu jobs: licence information and activation, system information, check for updates.
	/// </summary>
	public class HelpTests
	{
		[Fact]
		public void LicenceIsNotFoundWithoutLicXmlAndAMadeUpKeyIsRefused()
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lic.xml");
			File.Delete(file);
			try
			{
				Assert.False(ClassLic.Activate("AAAA-BBBB-CCCC-DDDD"));
				Assert.Equal(ClassLic.eState.LicFileNo, ClassLic.State);
				string shown = FormText(new FormLic());
				Assert.Contains(ClassLoc.St("Лицензионный файл|License file") + ": " + ClassLoc.St("не найден|not found"), shown);

				// a licence file for this PC holding a made-up key: the key is refused both when read and when entered
				string key = Convert.ToBase64String(new byte[256]);
				string lic = "<License><Type>PRO</Type><Holder>Test</Holder><Email>test@example.org</Email><Date>2024-01-02</Date>" +
							 "<PC>" + ClassLic.ActivationCode + "</PC><Key>" + key + "</Key></License>";
				File.WriteAllText(file, lic);
				Assert.False(ClassLic.Activate(key));
				Assert.Equal(ClassLic.eState.FaultKey, ClassLic.State);
				Assert.Equal(lic, File.ReadAllText(file));
				Assert.Contains(ClassLoc.St("не действует|not applicable"), FormText(new FormLic()));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void SystemInformationListsThisMachineAndSavesSystemDat()
		{
			string dat = Path.Combine(Application.StartupPath, "System.dat");
			string crypt = Path.Combine(Application.StartupPath, "Crypt.dat");
			File.Delete(dat);
			FormSystem form = new FormSystem();
			ToolStripItem save = form.Controls.OfType<ToolStrip>().Single().Items["toolSave"];
			string text = null;
			bool saved = false;
			Assert.True(Pump(() =>
			{
				if (!form.Visible) { form.Show(); return false; }
				Form box = OpenMessageBox();
				if (box != null) { saved = true; box.DialogResult = DialogResult.OK; return false; }
				if (saved) { form.Close(); return true; }
				// the timer of the form adds one line a tick and enables Save after the last
				if (text == null && save.Enabled)
				{
					text = form.Controls["txtInfo"].Text;
					form.BeginInvoke((Action)(() => save.PerformClick()));
				}
				return false;
			}));

			// facts read here straight from the machine, not through the program
			string os = Regex.Match(File.ReadAllText("/etc/os-release"), "^PRETTY_NAME=\"?([^\"\\n]*)", RegexOptions.Multiline).Groups[1].Value;
			string cpu = Regex.Match(File.ReadAllText("/proc/cpuinfo"), @"^model name\s*:\s*(.*)$", RegexOptions.Multiline).Groups[1].Value;
			Assert.Contains("SystemName: " + os + Environment.NewLine, text);
			Assert.Contains("ProcName: " + cpu + Environment.NewLine, text);
			foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
				Assert.Contains(string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2"))), text);
			Assert.Matches(@"DiskSN: [0-9A-F]+" + Environment.NewLine, text);
			Assert.EndsWith("ActivationCode: " + ClassLic.ActivationCode, text);

			// System.dat holds the text shown, encrypted (ClassCrypt.Decrypt reads it back as Crypt.dat)
			try
			{
				File.Copy(dat, crypt, true);
				Assert.Equal(text + Environment.NewLine, ClassCrypt.Decrypt());
			}
			finally
			{
				File.Delete(dat);
				File.Delete(crypt);
			}
		}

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
			// a newer version: asks whether to open the download site (Yes/No; answered No)
			Assert.Equal(2, UpdateDialogButtons(port, new Version(v.Major, v.Minor, v.Build + 1).ToString(), asked));
			// the same version: "update is not required" (OK)
			Assert.Equal(1, UpdateDialogButtons(port, v.ToString(), asked));
			Assert.Equal(2, asked.Count(l => l.Contains("version.txt HTTP")));
			// nothing answers: the error is shown (OK)
			Assert.Equal(1, UpdateDialogButtons(port, null, asked));
		}

		/// <summary>
		/// Runs ClassUpdate.Check(false) with the stand-in server serving the version (none when null),
		/// closes the dialog it shows and gives that dialog's number of buttons.
		/// </summary>
		private static int UpdateDialogButtons(int port, string served, List<string> asked)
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
				server.StandardOutput.ReadLine();	// "serving ..." once it listens
			}
			try
			{
				int buttons = 0;
				bool started = false;
				Assert.True(Pump(() =>
				{
					if (!started) { started = true; ClassUpdate.Check(false); return false; }
					Form box = OpenMessageBox();
					if (box != null && box.Text == ClassLoc.St("Проверка обновлений|Check for Updates"))
					{
						buttons = box.Controls.OfType<Button>().Count();
						box.DialogResult = buttons == 2 ? DialogResult.No : DialogResult.OK;
					}
					return buttons > 0 && box == null;
				}));
				return buttons;
			}
			finally
			{
				if (server != null) { server.Kill(); server.WaitForExit(); }
			}
		}

		/// <summary>
		/// Text the form shows in its txtInfo box once loaded.
		/// </summary>
		private static string FormText(Form form)
		{
			string text = null;
			Assert.True(Pump(() =>
			{
				if (!form.Visible) { form.Show(); return false; }
				text = form.Controls["txtInfo"].Text;
				form.Close();
				return true;
			}));
			return text;
		}

		private static Form OpenMessageBox()
		{
			return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().DeclaringType == typeof(MessageBox));
		}

		/// <summary>
		/// Runs a message loop and calls tick every 100 ms (also while a modal dialog is open) until it
		/// returns true; false when 30 seconds pass first (open forms are closed then). An exception in
		/// tick ends the loop and is thrown.
		/// </summary>
		private static bool Pump(Func<bool> tick)
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			bool done = false, busy = false;
			Exception error = null;
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				if (busy) return;
				busy = true;
				try { done = tick(); }
				catch (Exception ex) { error = ex; }
				busy = false;
				if (done || error != null || DateTime.Now > end)
				{
					timer.Stop();
					// a dialog still open would keep its own loop running
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
						f.Close();
					Application.ExitThread();
				}
			};
			timer.Start();
			Application.Run();
			timer.Dispose();
			if (error != null) throw error;
			return done;
		}
	}
}
