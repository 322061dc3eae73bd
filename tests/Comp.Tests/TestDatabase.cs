using System;
using System.Diagnostics;
using System.IO;
using Comp;
using Xunit;

// Формы и статические FormMain.Conf/DBase общие: тесты идут по одному
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Comp.Tests
{
	// Основа тестов: новая база из src/Comp.sql, как ее делает сборка, в своей папке
	public class TestDatabase : IDisposable
	{
		protected string _Dir;
		protected ClassDB _DB = new ClassDB();

		public TestDatabase()
		{
			_Dir = Path.Combine(Path.GetTempPath(), "CompData" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_Dir);
			Sql(".read '" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Comp.sql") + "'");
			if (FormMain.Conf == null)
				FormMain.Conf = new ClassConfig();
		}

		// Выполнить текст sqlite3 над базой теста
		protected void Sql(string Text)
		{
			Process p = Process.Start(new ProcessStartInfo("sqlite3", "\"" + Path.Combine(_Dir, "Comp.mdb") + "\" \"" + Text + "\"") { UseShellExecute = false });
			p.WaitForExit();
			Assert.Equal(0, p.ExitCode);
		}

		public virtual void Dispose()
		{
			if (_DB.Conn != null)
				_DB.Close();
			Directory.Delete(_Dir, true);
		}

		// Открыть по пути, как его строит программа (с \), загрузить, выбрать администратора;
		// формы программы берут базу из FormMain.DBase
		protected void Open()
		{
			Assert.True(_DB.Open(_Dir + @"\Comp.mdb", ""), _DB.LastError);
			_DB.LoadData();
			_DB.Users.SetDefault();
			FormMain.DBase = _DB;
		}
	}
}
