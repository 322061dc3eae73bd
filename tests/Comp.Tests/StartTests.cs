/*
 * Checks program startup end to end: it writes a Comp.xml pointing at the fresh test database,
 * runs FormMain.Start, then verifies the loaded settings, the open database and its version, the
 * admin active user and the MDI main form.
 */
using System.IO;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	public class StartTests : TestDatabase
	{
		// Запуск на новой базе: настройки из Comp.xml, открытие, загрузка, активный пользователь
		[Fact]
		public void StartOpensNewDatabaseAndSetsActiveUser()
		{
			string fileConf = Application.StartupPath + @"\Comp.xml";
			ClassConfig conf = new ClassConfig();
			// Backslash path, as the program builds it, to the database the base class created.
			conf.PathDB = _Dir + @"\Comp.mdb";
			conf.SymbolCSV = ",";
			Assert.True(conf.SaveAs(fileConf));
			// Kept so the finally block can restore the shared static configuration.
			ClassConfig old = FormMain.Conf;
			try
			{
				Assert.True(FormMain.Start());
				Assert.Equal(",", FormMain.Conf.SymbolCSV);
				Assert.True(FormMain.DBase.IsDBOpen());
				Assert.Equal(ClassDB.Version, FormMain.DBase.Info.Version);
				Assert.True(FormMain.DBase.Users.ActiveUser.GrantAdm);
				using (FormMain main = new FormMain())
				{
					Assert.True(main.IsMdiContainer);
					Assert.NotEmpty(main.MainMenuStrip.Items);
				}
				FormMain.DBase.Close();
			}
			// Настройки этого теста (разделитель CSV) другим тестам не достаются
			finally { File.Delete(fileConf); FormMain.Conf = old ?? new ClassConfig(); }
		}
	}
}
