/*
 * Checks three helpers that need no database: ClassLoc choosing text by the current language,
 * ClassConfig writing its settings to a file and reading them back, and ClassFuncKeys finding the
 * function assigned to a key. Only ClassLoc.Lang is shared static state, so that test puts it back
 * when it ends.
 */
using System.IO;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	public class CoreTests
	{
		[Fact]
		public void LocGivesEachLanguageItsText()
		{
			// The language is static and seen by every other test, so it is saved here and
			// restored in finally.
			string lang = ClassLoc.Lang;
			try
			{
				ClassLoc.Lang = "ru";
				Assert.Equal("Поставщик", ClassLoc.St("Поставщик|Vendor"));
				Assert.Equal("Поставщики", ClassLoc.Str("Distributors"));
				ClassLoc.Lang = "en";
				Assert.Equal("Vendor", ClassLoc.St("Поставщик|Vendor"));
				Assert.Equal("Vendors", ClassLoc.Str("Distributors"));
			}
			finally { ClassLoc.Lang = lang; }
		}

		[Fact]
		public void ConfigSavesAndLoadsItsSettings()
		{
			string file = Path.GetTempFileName();
			ClassConfig conf = new ClassConfig();
			conf.SymbolCSV = ",";
			conf.VAT = 20;
			conf.FKeys.OpenLog = (int)Keys.F7;
			conf.ReportBOM = "bom.xml";
			Assert.True(conf.SaveAs(file));

			ClassConfig loaded = new ClassConfig();
			Assert.True(loaded.Load(file));
			Assert.Equal(",", loaded.SymbolCSV);
			Assert.Equal(20, loaded.VAT);
			Assert.Equal((int)Keys.F7, loaded.FKeys.OpenLog);
			Assert.Equal("bom.xml", loaded.ReportBOM);
			// Load on a file that does not exist is expected to return false rather than throw.
			Assert.False(loaded.Load(file + ".missing"));
			File.Delete(file);
		}

		[Fact]
		public void FuncKeysFindTheFunctionOfAKey()
		{
			ClassFKeys keys = new ClassFKeys();
			keys.OpenComp = (int)Keys.F2;
			keys.OpenStock = (int)Keys.F2;
			// OpenComp and OpenStock both have F2, and OpenComp is expected to win; Alt+F12 is
			// expected to match no function.
			Assert.Equal(enumFunction.eFuncOpenComp, ClassFuncKeys.CheckKey(keys, Keys.F2));
			Assert.Equal(enumFunction.eFuncNone, ClassFuncKeys.CheckKey(keys, Keys.F12 | Keys.Alt));
		}
	}
}
