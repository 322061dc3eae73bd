using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace Comp
{
	/// <summary>
	/// Класс для проверки обновления программы
	/// </summary>
	public static class ClassUpdate
	{
		static string sURLVersion = ""; // файл со сведениями о версии программы
		static string sURLDownload = "";// адрес страницы для скачивания последней версии программы

		/// <summary>
		/// Тихий режим
		/// </summary>
		static bool _SilentMode; // тихий режим, диалоговых окон быть не должно
	
		// создадим единый экземпляр класса веб-соединения
		static WebClient web = new WebClient();

		/// <summary>
		///  конструктор для статического класса
		/// </summary>
		static ClassUpdate()
		{
			// выполняется при обращении к любому члену класса,
			// используя статический конструктор класса можно инициировать
			// глобальные переменные приложения

			// обработчик окончания загрузки данных из сети Internet
			web.DownloadStringCompleted += web_DownloadStringCompleted;

			// The URLs are picked once, in the static constructor, from ClassLoc.Lang at first use
			// of this class. Changing the language later does not switch them.
			if ( ClassLoc.Lang == "en" )
			{
				sURLVersion = "http://updates.example/data/documents/version.txt";
				sURLDownload = "http://updates.example/download";
			}
			else
			{
				sURLVersion = "http://updates.example/images/download/comp_version.txt";
				sURLDownload = "http://updates.example/index.php?option=com_content&view=article&id=21";
			}

		}

		/// <summary>
		/// Обработчик окончания загрузки данных из сети интернет
		/// </summary>
		static void web_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
		{
			Version Ver = null;
			DialogResult dr = DialogResult.OK;

			// Версия текущей программы
			Ver = Assembly.GetExecutingAssembly ().GetName ().Version;

			// e.Result must not be read when e.Error is set, because reading it then throws.
			if ( e.Error != null )
			{
				// произошла ошибка при получении данных из Internet
				if ( !_SilentMode )
					MessageBox.Show ( e.Error.Message, ClassLoc.St ( "Проверка обновлений|Check for Updates" ), MessageBoxButtons.OK );
			}
			else
			{
				string NewVersion = e.Result;		// полученная информация
				Version V;	// номер полученной версии
				try
				{
					V = new Version ( NewVersion );
				}
				catch ( Exception ex )
				{
					// получен не номер версии (страница ошибки, пустой ответ): сообщение, как при ошибке сети
					if ( !_SilentMode )
						MessageBox.Show ( ex.Message, ClassLoc.St ( "Проверка обновлений|Check for Updates" ), MessageBoxButtons.OK );
					return;
				}

				if ( V > Ver )	// полученный номер выше чем текущий
				{
					// This prompt appears even in silent mode, so a silent check still asks the
					// user when an update exists.
					dr = MessageBox.Show( ClassLoc.St("Доступна новая версия программы|There is a new version of the program") + " (" + NewVersion + ")" + Environment.NewLine + 
						                  ClassLoc.St("Открыть сайт для загрузки новой версии?|Open the site to download the new version?"), 
                                          ClassLoc.St("Проверка обновлений|Check for Updates"), MessageBoxButtons.YesNo );
					// Any answer other than No opens the download page.
					if ( dr != DialogResult.No )
						// если открывать страничку не запрещено
						Process.Start ( sURLDownload );
				}
				else
				{ 
					// новая версия не найдена
					if ( !_SilentMode )
						MessageBox.Show( ClassLoc.St("Обновление не требуется|Update is not required"), ClassLoc.St("Проверка обновлений|Check for Updates"), MessageBoxButtons.OK);
				}
			}
		}

		/// <summary>
		/// Проверяем обновление
		/// </summary>
		/// <param name="newSilentMode"></param>
		public static void Check(bool newSilentMode)
		{
			// The completion handler reads the mode from this static field. A second Check before
			// the first download completes changes the mode for both. WebClient runs only one
			// operation at a time, so a call while busy throws and is handled by the catch below.
			_SilentMode = newSilentMode;

			// асинхронный запрос
			try
			{
				web.DownloadStringAsync( new Uri ( sURLVersion ) );
			}
			catch ( Exception ex )
			{
				if ( !_SilentMode )
					MessageBox.Show ( ex.Message, ClassLoc.St("Проверка обновлений|Check for Updates"), MessageBoxButtons.OK );
			}
		}
	}
}
