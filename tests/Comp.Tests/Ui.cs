using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Comp.Tests
{
	// Работа с формами программы в тестах: нажатия, обработчики, ответы модальным окнам
	public static class Ui
	{
		// Элемент формы по имени поля
		public static T Get<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
		}

		// Вызвать закрытый обработчик формы
		public static void Call(object form, string handler, EventArgs e = null)
		{
			MethodInfo m = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			m.Invoke(form, new object[] { form, e ?? EventArgs.Empty });
		}

		// Модальные окна (сообщения и диалоги), которые откроются дальше, по порядку получают
		// по одному шагу; шаг закрывает окно, задав DialogResult
		public static void Modal(params Action<Form>[] steps)
		{
			Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
			HashSet<Form> seen = new HashSet<Form>();
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				if (queue.Count == 0) { timer.Stop(); timer.Dispose(); return; }
				foreach (Form f in Application.OpenForms)
				{
					if (f.Modal && f.Visible && !seen.Contains(f))
					{
						seen.Add(f);
						queue.Dequeue()(f);
						break;
					}
				}
			};
			timer.Start();
		}

		// Шаг окна сохранения файла: ввести имя и подтвердить
		public static Action<Form> SaveAs(string file)
		{
			return f =>
			{
				List<Control> all = new List<Control>();
				Action<Control> walk = null;
				walk = c => { foreach (Control x in c.Controls) { all.Add(x); walk(x); } };
				walk(f);
				all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
				((Button)f.AcceptButton).PerformClick();
			};
		}

		// Ответить модальным окнам по порядку
		public static void Answer(params DialogResult[] results)
		{
			Modal(Array.ConvertAll(results, r => (Action<Form>)(f => f.DialogResult = r)));
		}
	}
}
