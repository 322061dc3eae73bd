/*
 * Covers settings and window behaviour: hot keys edited in FormFuncKeys and saved to Comp.xml in
 * the start-up folder, a locked settings file, the data deletion form, the close key, saved window
 * bounds and the main window's hot key. Tests that save Comp.xml load it into a fresh ClassConfig
 * and delete the file before their main check, so no settings file is left for later tests.
 * Protected handlers are reached by reflection. FormMain.Conf is replaced with a new ClassConfig
 * wherever a test relies on the default keys.
 */
using System.IO;
using System.Windows.Forms;
using Comp;
using Xunit;

namespace Comp.Tests
{
	public class SettingsTests : TestDatabase
	{
		// Горячая клавиша меняется, сохраняется в настройках и находит свою функцию
		[Fact]
		public void HotKeyIsChangedAndSaved()
		{
			ClassConfig conf = new ClassConfig();
			using (FormFuncKeys form = new FormFuncKeys(conf))
			{
				form.Show();
				ListView view = Ui.Get<ListView>(form, "view");
				// Item 2 is the entry that gets the new key, and the check at the end shows it is
				// the open-log function.
				view.Items[2].Selected = true;
				// The key-up handler assigns the pressed combination, Ctrl+F9, to the selected
				// item.
				Ui.Call(form, "FormFuncKeys_KeyUp", new KeyEventArgs(Keys.F9 | Keys.Control));
				Ui.Call(form, "btnSave_Click");
			}
			ClassConfig saved = new ClassConfig();
			Assert.True(saved.Load(Application.StartupPath + @"\Comp.xml"));
			// The file is removed before the key check, so a failed check leaves no Comp.xml
			// behind.
			File.Delete(Application.StartupPath + @"\Comp.xml");
			Assert.Equal(enumFunction.eFuncOpenLog, ClassFuncKeys.CheckKey(saved.FKeys, Keys.F9 | Keys.Control));
		}

		// «По умолчанию» после смены клавиши возвращает при сохранении клавишу по умолчанию
		[Fact]
		public void DefaultKeysAreSavedAfterAChangedKey()
		{
			ClassConfig conf = new ClassConfig();
			using (FormFuncKeys form = new FormFuncKeys(conf))
			{
				form.Show();
				ListView view = Ui.Get<ListView>(form, "view");
				view.Items[2].Selected = true;
				Ui.Call(form, "FormFuncKeys_KeyUp", new KeyEventArgs(Keys.F9 | Keys.Control));
				// Defaults are restored after the change and before saving, so the stored open-log
				// key must equal the one in a fresh config.
				Ui.Call(form, "btnDefault_Click");
				Ui.Call(form, "btnSave_Click");
			}
			ClassConfig saved = new ClassConfig();
			Assert.True(saved.Load(Application.StartupPath + @"\Comp.xml"));
			File.Delete(Application.StartupPath + @"\Comp.xml");
			Assert.Equal(new ClassConfig().FKeys.OpenLog, saved.FKeys.OpenLog);
		}

		// Comp.xml, занятый другой программой: настройки не загружаются и не считаются сохранёнными
		[Fact]
		public void LockedSettingsFileIsNeitherLoadedNorSaved()
		{
			string fileConf = Application.StartupPath + @"\Comp.xml";
			ClassConfig conf = new ClassConfig();
			Assert.True(conf.SaveAs(fileConf));
			try
			{
				// FileShare.None holds the file exclusively, so both loading and saving by conf
				// must fail while this stream is open. The file is deleted only after the stream
				// is closed.
				using (new FileStream(fileConf, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
				{
					Assert.False(conf.Load(fileConf));
					Assert.False(conf.Save());
				}
			}
			finally { File.Delete(fileConf); }
		}

		// Удаление данных очищает то, что отмечено, и то, что с ним связано
		[Fact]
		public void DeleteDataEmptiesWhatItNames()
		{
			Open();
			ClassStore store = new ClassStore();
			store.Name = "A1";
			_DB.StoreAdd(store);
			ClassComponentEx comp = new ClassComponentEx();
			comp.Name = "R1";
			comp.ID = _DB.ComponentAdd(comp);
			ClassProvider prov = new ClassProvider();
			prov.Name = "P1";
			_DB.ProviderAdd(prov);
			ClassOrderCode code = new ClassOrderCode();
			code.Comp.ID = comp.ID;
			code.Code = "RC-1";
			_DB.ComSupAdd(code);

			using (FormDelete form = new FormDelete(_DB))
			{
				form.Show();
				// Checking components also checks stock, which the next assert requires.
				Ui.Get<CheckBox>(form, "cbComps").Checked = true;
				Assert.True(Ui.Get<CheckBox>(form, "cbStock").Checked);
				// поставщики отмечены и сняты: накладные остаются отмеченными со справочником
				Ui.Get<CheckBox>(form, "cbVendor").Checked = true;
				Ui.Get<CheckBox>(form, "cbVendor").Checked = false;
				Assert.True(Ui.Get<CheckBox>(form, "cbDoc").Checked);
				Assert.False(Ui.Get<CheckBox>(form, "cbDoc").Enabled);
				// The Yes and OK answers are set up before the delete handler runs.
				Ui.Answer(DialogResult.Yes, DialogResult.OK);
				Ui.Call(form, "btnDelete_Click");
			}
			// Only components are gone: stores and providers each keep their one row.
			Assert.Equal(0, _DB.ComponentsCount());
			_DB.StoresLoad();
			Assert.Equal(1, _DB.Stores.Count);
			Assert.Equal(1, _DB.Providers.Count);
			// коды заказа удалены с компонентами: база загружается снова
			_DB.LoadData();
			Assert.Empty(_DB.Links.GetOrderCodes(comp.ID));
		}

		// Клавиша закрытия закрывает ту форму, в которой нажата, а не открытую последней
		[Fact]
		public void CloseKeyClosesTheFormWhereItIsPressed()
		{
			Open();
			FormMain.Conf = new ClassConfig();
			// The close key is a fresh config's MenuClose value cast to Keys.
			Keys close = (Keys)FormMain.Conf.FKeys.MenuClose;
			// OnKeyDown is protected, so it is called through reflection on each form.
			var down = typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			FormUsers users = new FormUsers(_DB);
			FormProvider providers = new FormProvider(_DB);
			users.Show();
			providers.Show();
			// Both forms are open and providers was shown last, yet the key pressed on users must
			// close only users.
			down.Invoke(users, new object[] { new KeyEventArgs(close) });
			Assert.True(users.IsDisposed);
			Assert.False(providers.IsDisposed);
			down.Invoke(providers, new object[] { new KeyEventArgs(close) });
			Assert.True(providers.IsDisposed);
		}

		// Клавиша закрытия на форме с вложенными панелями закрывает ее один раз: вопрос о
		// несохраненных строках задается на каждое нажатие один раз
		[Fact]
		public void CloseKeyAsksOnceOnAFormWithNestedPanels()
		{
			Open();
			FormMain.Conf = new ClassConfig();
			Keys close = (Keys)FormMain.Conf.FKeys.MenuClose;
			var down = typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			using (FormOutputs form = new FormOutputs(_DB, FormMain.Conf))
			{
				form.Show();
				// An unsaved row in Recs makes closing ask a question.
				Ui.Get<System.ComponentModel.BindingList<ClassRec>>(form, "Recs").Add(new ClassRec());
				int asked = 0;
				// The first answer is No, which keeps the form open, and the second is Yes, which
				// lets it close. asked counts the questions raised by each press.
				Ui.Modal(f => { asked++; f.DialogResult = DialogResult.No; }, f => { asked++; f.DialogResult = DialogResult.Yes; });
				down.Invoke(form, new object[] { new KeyEventArgs(close) });
				// One press raises exactly one question, even with nested panels inside the form.
				Assert.Equal(1, asked);
				Assert.False(form.IsDisposed);
				down.Invoke(form, new object[] { new KeyEventArgs(close) });
				Assert.Equal(2, asked);
				Assert.True(form.IsDisposed);
			}
		}

		// Окно, закрытое развернутым, оставляет сохраненными место и размер обычного окна
		[Fact]
		public void FormClosedMaximizedKeepsItsNormalBounds()
		{
			Open();
			FormMain.Conf = new ClassConfig();
			using (FormMain main = new FormMain())
			{
				main.Show();
				FormUsers form = new FormUsers(_DB);
				form.MdiParent = main;
				form.Show();
				// These normal bounds are what must end up saved.
				form.SetBounds(40, 30, 500, 400);
				form.Close();
				form = new FormUsers(_DB);
				form.MdiParent = main;
				form.Show();
				// The second window is maximized before closing, yet the saved record must still
				// hold the normal bounds from the first.
				form.WindowState = FormWindowState.Maximized;
				form.Close();
			}
			// The saved layout is read again, and the FormUsers entry is compared with 40, 30,
			// 500, 400.
			ClassUI.Load();
			ClassForm saved = ClassUI.UI.Forms.Find(f => f.Name == "FormUsers");
			Assert.Equal(new System.Drawing.Rectangle(40, 30, 500, 400), new System.Drawing.Rectangle(saved.Left, saved.Top, saved.Width, saved.Height));
		}

		// Горячая клавиша главного окна открывает справочник, но не во время ввода текста
		[Fact]
		public void MainHotKeyOpensCatalogueButNotWhileTyping()
		{
			Open();
			FormMain.Conf = new ClassConfig();
			using (FormMain main = new FormMain())
			{
				main.Show();
				var key = typeof(FormMain).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				TextBox box = new TextBox();
				main.Controls.Add(box);
				// The same key message is sent twice. Addressed to the TextBox handle it must open
				// nothing; addressed to the main window handle it must open the catalogue.
				key.Invoke(main, new object[] { Message.Create(box.Handle, 0x100, System.IntPtr.Zero, System.IntPtr.Zero), Keys.Shift | Keys.C });
				Assert.Empty(main.MdiChildren);
				key.Invoke(main, new object[] { Message.Create(main.Handle, 0x100, System.IntPtr.Zero, System.IntPtr.Zero), Keys.Shift | Keys.C });
				// Shift+C opens FormComponents as the only MDI child.
				Assert.IsType<FormComponents>(Assert.Single(main.MdiChildren));
			}
		}
	}
}
