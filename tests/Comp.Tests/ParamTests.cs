using System.IO;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// Параметры программы (J24) и резервирование (J17) через окна программы
	public class ParamTests : TestDatabase
	{
		// Параметры из меню главного окна: измененные значения сохраняются в Comp.xml, пароль базы - зашифрованным
		[Fact]
		public void SettingsAreChangedAndSaved()
		{
			Open();
			FormMain.Conf = new ClassConfig();
			try
			{
				using (FormMain main = new FormMain())
				{
					main.Show();
					Ui.Modal(f =>
					{
						Ui.Get<NumericUpDown>(f, "numVAT").Value = 20;
						Ui.Get<CheckBox>(f, "cbAutoNo").Checked = false;
						Ui.Get<ComboBox>(f, "cbPriceMethod").SelectedIndex = 2;
						TextBox pass = Ui.Get<TextBox>(f, "txtPassDB");
						pass.Text = "secret";
						pass.Modified = true;
						Ui.Call(f, "btnOK_Click");
					});
					Ui.Get<ToolStripMenuItem>(main, "menuSettings").DropDownItems[0].PerformClick();
				}
				ClassConfig saved = new ClassConfig();
				Assert.True(saved.Load(Application.StartupPath + @"\Comp.xml"));
				Assert.Equal(20, saved.VAT);
				Assert.False(saved.AutoNo);
				Assert.Equal(2, saved.PriceMethod);
				Assert.Equal("secret", ClassCrypt.DecryptString(saved.PassDB));
			}
			finally
			{
				File.Delete(Application.StartupPath + @"\Comp.xml");
				FormMain.Conf = new ClassConfig();
			}
		}
	}
}
