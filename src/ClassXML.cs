using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Comp
{
    /// <summary>
    /// Класс для сохранения необходимой информации в XML формате
    /// </summary>
    public static class ClassXML
    {
        /// <summary>
        /// Процедура выбора файла для сохранения
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static bool SelectSaveFile(ref string FileName)
        {
            SaveFileDialog SFD = new SaveFileDialog();

            SFD.AddExtension = true;    // По умолчанию добавлять расширение
            SFD.DefaultExt = "xml"; // Расширение
            // On input FileName is a base name without extension. On success it is replaced by the
            // full chosen path.
            SFD.FileName = FileName + ".xml"; // Имя файла
            // Фильтр расширений файлов
            SFD.Filter = ClassLoc.St("XML файлы|XML Files") + " (*.xml)|*.xml|" + ClassLoc.St("Все файлы|All Files") + " (*.*)|*.*";
            SFD.FilterIndex = 1; // Первый фильтр расширений
            SFD.Title = ClassLoc.St("Сохранить как XML файл|Save as XML file"); // Заголовок

            if (SFD.ShowDialog() == DialogResult.Cancel)
                return false; // Отменено пользователем

            if (SFD.FileName == null)
                return false; // Файл для сохранения не выбран

            // Результат - полный путь к выбранному файлу
            FileName = SFD.FileName;
            // Processes pending window messages so the area under the closed dialog can repaint
            // before the caller continues.
            Application.DoEvents();

            return true;
        }

        /// <summary>
        /// Процедура сохранения в xml файл
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static bool Save(object obj, string FileName)
        {
            try
            {
                // Создаем сериализатор для типа сохраняемого объекта
                Type objType = obj.GetType();
                // The serializer is built for the runtime type, so the object graph must be public
                // types with parameterless constructors. Any exception is swallowed and reported
                // only as false.
                XmlSerializer xmlFormat = new XmlSerializer(objType);

                // StreamWriter overwrites an existing file and writes UTF-8.
                using (TextWriter FS = new StreamWriter(FileName))
                {
                    // Сериализуем объект
                    xmlFormat.Serialize(FS, obj);
                }
            }
            catch
            {
                return false;
            }

            // Все замечательно
            return true;
        }

        /// <summary>
        /// Процедура выбора файла для загрузки
        /// </summary>
        /// <returns></returns>
        public static String SelectOpenFile()
        {
            OpenFileDialog OFD = new OpenFileDialog();

            // Фильтр расширений файлов
            OFD.Filter = ClassLoc.St("XML файлы|XML Files") + " (*.xml)|*.xml|" + ClassLoc.St("Все файлы|All Files") + " (*.*)|*.*";
            OFD.FilterIndex = 1; // Первый фильтр расширений
            OFD.Multiselect = false; // Только один файл
            OFD.Title = ClassLoc.St("Выберите файл с данными для импорта|Select file with data for import"); // Заголовок

            // An empty string means no file, so callers must test for "" rather than null.
            if (OFD.ShowDialog() == DialogResult.Cancel)
                return ""; // Отменено пользователем

            if (OFD.FileName == null)
                return ""; // Файл не выбран

            return OFD.FileName;
        }

        /// <summary>
        /// Процедура загрузки из xml файла
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static ClassList<ClassBody> Load(string FileName)
        {
            // A missing file gives null. Other failures, such as malformed XML or a wrong root
            // element, propagate as exceptions (the file is closed), so callers handle both.
            if (!File.Exists(FileName))
                return null; // Файла для загрузки нет

            // Создадим сериализатор
            TextReader FS = new StreamReader(FileName);
            XmlSerializer xmlFormat = new XmlSerializer(typeof(ClassList<ClassBody>));

            // Чтение без обработки DTD и внешних сущностей
            XmlReaderSettings Settings = new XmlReaderSettings();
            // With DTDs ignored and no resolver, external entities and DTDs are never fetched
            // while reading.
            Settings.DtdProcessing = DtdProcessing.Ignore;
            Settings.XmlResolver = null;
            XmlReader Reader = XmlReader.Create(FS, Settings);

            ClassList<ClassBody> XMLList;
            try
            {
                XMLList = xmlFormat.Deserialize(Reader) as ClassList<ClassBody>;
            }
            finally
            {
                Reader.Close();
                FS.Close();
            }
            return XMLList;
        }

    }
}
