/*
 * Imports records from a delimited text file into the database for one of seven record kinds:
 * packages, manufacturers, distributors, categories, components, a product's bill of materials,
 * and tasks. CheckFile must run first: it reads the header line into FieldNames and counts the
 * data lines. CheckReady then maps each of the chosen kind's properties to a header column and
 * reports whether every required column is present and there is at least one record. One of the
 * Import methods then rereads the same file and matches each cell to a field by its header text.
 * The Import methods skip bad rows, ask the user about conflicts, and set RecSaved.
 */
namespace Comp
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// One instance keeps its state between calls. FieldNames and RecCount come from the last
    /// CheckFile, FlagNotAllFields from the last CheckReady, and RecSaved from the last Import
    /// method, so calls on different files must not be interleaved.
    /// </summary>
    public class ClassImport
    {
        private List<string> _FieldNames;// Список полей, имеется в импортируемом файле
        /// <summary>
        /// Every line after the header adds one, blank lines included. It is therefore an upper
        /// bound on the rows an import can save, not the number it will save.
        /// </summary>
        private int _RecCount;// Кол-во записей, имеется в импортируемом файле
        private int _RecSaved;  // кол-во сохраненных записей
        /// <summary>
        /// The order in which the constructor adds the entities gives the indexes that
        /// GetEntityNameByIndex and CheckReady use: 0 is packages and 6 is tasks.
        /// </summary>
        private List<ClassImportEntity> _Entities;
        /// <summary>
        /// Set only by CheckReady. It becomes true when any property, optional ones included, has
        /// no matching column.
        /// </summary>
        private bool _FlagNotAllFields; // Флаг "Не все поля" (есть обязательные)

        public List<string> FieldNames
        {
            get { return _FieldNames; }
        }

        public int RecCount
        {
            get { return _RecCount; }
        }

        public int RecSaved
        {
            get { return _RecSaved; }
        }

        public List<ClassImportEntity> Entities
        {
            get { return _Entities; }
        }

        public bool FlagNotAllFields
        {
            get { return _FlagNotAllFields; }
        }

        /// <summary>
        /// Each ClassImportProperty gets a localized caption from ClassLoc.St and a fixed Name. The
        /// Name must equal the file's header text exactly, case included, because matching uses
        /// string equality. The third argument marks a column that CheckReady demands.
        /// </summary>
        public ClassImport()
        {
            _FieldNames = new List<string>();

            _Entities = new List<ClassImportEntity>();
            ClassImportEntity ObjEntity;
            ClassImportProperty ObjProp;

            // Типоразмеры корпусов
            ObjEntity = new ClassImportEntity(ClassLoc.St("Типоразмеры|Packages"), "Packages");
            ObjProp = new ClassImportProperty(ClassLoc.St("Обозначение|Name"), "Name", true);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Число выводов|Pins"), "Pins", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("SMD|SMD"), "SMD", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Описание|Description"), "Description", false);
            ObjEntity.Properties.Add(ObjProp);
            _Entities.Add(ObjEntity);
            // типоразмеры

            // производители
            ObjEntity = new ClassImportEntity(ClassLoc.St("Производители|Manufacturers"), "Manufacturers");
            ObjProp = new ClassImportProperty(ClassLoc.St("Обозначение|Name"), "Name", true);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Полное наименование|Full Name"), "FullName", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Сайт|Site"), "Site", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Комментарии|Note"), "Note", false);
            ObjEntity.Properties.Add(ObjProp);
            _Entities.Add(ObjEntity);
            // производители

            // поставщики
            ObjEntity = new ClassImportEntity(ClassLoc.St("Поставщики|Distributors"), "Distributors");
            ObjProp = new ClassImportProperty(ClassLoc.St("Краткое наименование|Name"), "Name", true);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Полное наименование|Full Name"), "FullName", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Город|City"), "City", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Адрес|Address"), "Address", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Сайт|URL"), "Site", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Сумма|Amount"), "Summa", false);
            ObjEntity.Properties.Add(ObjProp);
            _Entities.Add(ObjEntity);
            // поставщики

            // Категории
            ObjEntity = new ClassImportEntity(ClassLoc.St("Категории|Categories"), "Groups");
            // Categories require both a parent column and a name column. A file of top-level
            // categories still needs the ParentName header, although its cells may be empty.
            ObjProp = new ClassImportProperty(ClassLoc.St("Родительская категория|Parent Category"), "ParentName", true);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Наменование категории|Category Name"), "Name", true);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Описание категории|Description"), "Description", false);
            ObjEntity.Properties.Add(ObjProp);
            _Entities.Add(ObjEntity);
            // Категории

            // Компоненты
            ObjEntity = new ClassImportEntity(ClassLoc.St("Компоненты|Components"), "Components");
            ObjProp = new ClassImportProperty(ClassLoc.St("Наименование компонента|Component Name"), "Name", true);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Категория компонента|Component Category"), "GroupName", true);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Идентификатор компонента|Component ID"), "Code", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Типоразмер корпуса|Package"), "BodyName", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Производитель|Manufacturer"), "ManufactName", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Номер по каталогу|Part Number"), "PartNumber", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Кратность заказа|Multiple for Order"), "Multiple", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Минимальный запас|Minimum stock"), "MinQty", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Описание компонента|Component Description"), "Description", false);
            ObjEntity.Properties.Add(ObjProp);
            _Entities.Add(ObjEntity);
            // Компоненты

            // BOM
            ObjEntity = new ClassImportEntity(ClassLoc.St("Перечень элементов|Bill of Materials"), "BOM");
            ObjProp = new ClassImportProperty(ClassLoc.St("№ п/п|No"), "SN", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Позиция|RefDes"), "Position", false);
            ObjEntity.Properties.Add(ObjProp);
            // A BOM row needs only the part name and the quantity. The row number, reference
            // designator and note are optional.
            ObjProp = new ClassImportProperty(ClassLoc.St("Наименование|Name"), "PartName", true);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Количество|Quantity"), "Num", true);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Примечание|Note"), "Note", false);
            ObjEntity.Properties.Add(ObjProp);
            _Entities.Add(ObjEntity);
            // BOM

            // Задачи
            ObjEntity = new ClassImportEntity(ClassLoc.St("Перечень задач|Task List"), "Tasks");
            // Name is the only required task column. The header expected for the date is "Data",
            // not "Date".
            ObjProp = new ClassImportProperty(ClassLoc.St("Дата|Date"), "Data", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Задача|Name"), "Name", true);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Длительность|Duration"), "Duration", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Тема|Topic"), "Topic", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Приоритет|Priority"), "Priority", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Примечание|Note"), "Note", false);
            ObjEntity.Properties.Add(ObjProp);
            ObjProp = new ClassImportProperty(ClassLoc.St("Состояние|State"), "State", false);
            ObjEntity.Properties.Add(ObjProp);
            _Entities.Add(ObjEntity);
            // Задачи
        }

        /// <summary>
        /// The List indexer throws ArgumentOutOfRangeException for any index outside 0 to 6.
        /// </summary>
        public string GetEntityNameByIndex(int Index)
        {
            return _Entities[Index].EntityName;
        }

        /// <summary>
        /// Linear, case-sensitive search that returns the first match. -1 tells the caller that no
        /// entity has that name.
        /// </summary>
        public int GetEntityIndexByName(string Name)
        {
            for (int i = 0; i < _Entities.Count; i++)
            {
                if (_Entities[i].EntityName == Name)
                {
                    return i;
                }
            }
            return -1;
        }

        // Проверка файла для импорта
        //-----------------------------------------------------------
        public bool CheckFile(string FileName, string Separator)
        {
            // Any failure to open the file returns false and leaves FieldNames and RecCount as the
            // previous call left them.
            System.IO.StreamReader file;
            try
            {
                file = new System.IO.StreamReader(FileName, System.Text.Encoding.Default);
            }
            catch
            {
                return false;
            }
            // The first line is the header. ReadLine returns null for an empty file, and that case
            // produces an empty field list.
            string s = file.ReadLine();

            // Заполняем список полей импортируемого файла (у пустого файла полей нет)
            _FieldNames = ClassCSV.GetFieldValues(s ?? "", Separator);

            // Кол-во записей в файле
            _RecCount = 0;
            // Reads the file to its end only to count lines. The content is discarded, and the
            // Import methods read the file again.
            while (!file.EndOfStream)
            {
                s = file.ReadLine();
                _RecCount++;
            }
            file.Close();
            return true;
        }

        // Проверка готовности к импорту
        // если возвращает false, то импортировать не получится
        //-----------------------------------------------------------
        public bool CheckReady(int EntityIndex)
        {
            // Needs CheckFile to have filled FieldNames first. EntityIndex must be a valid index
            // into Entities.
            ClassImportEntity ObjEntity = _Entities[EntityIndex];

            // сбрасываем номера полей
            for (int i = 0; i < ObjEntity.Properties.Count; i++)
            {
                // The entity objects live as long as this instance. Without the reset, a column
                // number left over from a previous file would hide a column missing from the
                // current one.
                ObjEntity.Properties[i].SN = 0;
            }

            for (int i = 0; i < ObjEntity.Properties.Count; i++)
            {
                for (int j = 0; j < _FieldNames.Count; j++)
                {
                    // Column numbers start at 1, so 0 can mean absent. Example: header "Name;SMD"
                    // for packages gives Name 1, Pins 0, SMD 2, Description 0. If a header appears
                    // twice, the break keeps the first one.
                    if (ObjEntity.Properties[i].Name == _FieldNames[j])
                    {
                        ObjEntity.Properties[i].SN = j + 1;
                        break;
                    }
                }
            }

            // true: в файле нет обязательного поля или нет записей, импортировать нельзя
            bool NotReady = false;

            // Флаг "Не все поля"
            _FlagNotAllFields = false;

            // Проверяем, все ли обязательные поля имеются
            for (int i = 0; i < ObjEntity.Properties.Count; i++)
            {
                // With the packages example above, Pins is absent and optional. The flag becomes
                // true, but the check goes on without setting NotReady.
                if (ObjEntity.Properties[i].SN == 0)
                {
                    _FlagNotAllFields = true;
                    if (ObjEntity.Properties[i].Required)
                    {
                        NotReady = true;
                        // One missing required field blocks the import; FlagNotAllFields is set already.
                        break;
                    }
                }
            }

            // A file with only a header, or an empty file, is never ready, even when every column
            // is present.
            if (_RecCount == 0)
            {
                NotReady = true;
            }

            // возвращаем результат проверки готовности
            if (NotReady)
            {
                return false;
            }
            else
                return true;
        }

        // Импорт информации о типоразмерах корпусов
        //-----------------------------------------------------------
        public bool ImportPackages(string FileName, string Separator, ClassDB DB)
        {
            // Returns false only when the file cannot be opened. Otherwise it returns true even if
            // no row was saved, so callers read RecSaved for the outcome. Any exception thrown
            // while reading rows leaves the method after the finally block closes the file.
            System.IO.StreamReader file;
            try
            {
                file = new System.IO.StreamReader(FileName, System.Text.Encoding.Default);
            }
            catch
            {
                return false;
            }
            // Skips the header. Cells are matched to fields through FieldNames from CheckFile, so
            // that call must have read this same file.
            string s = file.ReadLine();

            // Reset for each import, so RecSaved reflects only this run.
            _RecSaved = 0;           
            try
            {
                while (!file.EndOfStream)
                {
                    s = file.ReadLine();

                    // колонки файла
                    List<string> VarFields = ClassCSV.GetFieldValues(s, Separator);
                    // A row whose cell count differs from the header's is dropped silently.
                    // Example: a row with three cells under a four-column header is never counted.
                    if (VarFields.Count != _FieldNames.Count)
                    {
                        continue;
                    }

                    ClassBody ObjBody = new ClassBody();
                    // Name starts empty, so a row with no Name cell is caught by the empty-name
                    // check below.
                    ObjBody.Name = "";

                    for (int j = 0; j < _FieldNames.Count; j++)
                    {
                        string tmpValue = VarFields[j];
                        // Only headers listed in the cases fill fields; other columns are ignored.
                        // All columns are processed left to right, so a repeated header lets its
                        // last cell win.
                        switch (_FieldNames[j])
                        {
                            case "Name":
                                ObjBody.Name = tmpValue;
                                break;
                            case "Pins":
                                // Convert.ToInt32 and ToBoolean throw FormatException on bad text,
                                // which ends the import (the file is closed in finally); an empty
                                // string also throws FormatException.
                                ObjBody.Pins = Convert.ToInt32(tmpValue);
                                break;
                            case "SMD":
                                ObjBody.SMD = Convert.ToBoolean(tmpValue);
                                break;
                            case "Description":
                                ObjBody.Description = tmpValue;
                                break;
                        }
                    }

                    // Rows with an empty name are skipped and not counted.
                    if (ObjBody.Name == "")
                    {
                        continue;
                    }

                    // Проверка существования информации в БД
                    int EditItemID = DB.BodyFindIDByName(ObjBody.Name);

                    // The code treats a lookup result of 0 as no record with this name, and
                    // anything else as the existing record's ID.
                    if (EditItemID == 0)
                    {// В БД записи не существет, делаем запись
                        int BodyID = DB.BodyAdd(ObjBody);
                        // An Add result of 0 is treated as failure. The row is not counted and the
                        // loop continues.
                        if (BodyID != 0)
                        {
                            _RecSaved++;
                        }
                    }
                    else
                    {// В БД запись существует
                        // The question is asked once for each existing name. The default button is
                        // No, so pressing Enter keeps the stored record.
                        DialogResult result = MessageBox.Show(ClassLoc.St("В БД уже существует объект|DB already includes object") + " '" + ObjBody.Name + "'" +
                            Environment.NewLine +
                            ClassLoc.St("Перезаписать информацию в БД?|Rewrite the information in the DB?") + Environment.NewLine, ClassLoc.St("Сохранить в БД|Save to DB"),
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                        // Setting the ID makes the edit target the record found by name.
                        if (result == DialogResult.Yes)
                        {// перезапись записи
                            ObjBody.ID = EditItemID;
                            if (DB.BodyEdit(ObjBody))
                            {
                                _RecSaved++;
                            }
                        }
                        // Cancel stops reading further rows. Rows saved before the cancel stay in
                        // the database and in RecSaved. No simply moves on to the next row.
                        if (result == DialogResult.Cancel)
                        {// отменяем импорт
                            break;
                        }
                    }// В БД запись существует
                }
            }
            finally
            {
                file.Close();
            }

            // The cache is reloaded only when at least one record was added or overwritten.
            if (_RecSaved > 0)
            {
                DB.BodiesLoad();
            }

            return true;
        }

        // Импорт информации о производителях
        //-----------------------------------------------------------
        public bool ImportManufacturers(string FileName, string Separator, ClassDB DB)
        {
            // Follows the same flow as ImportPackages with the same duplicate dialog. Every
            // manufacturer field is copied as text, so no cell value is converted.
            System.IO.StreamReader file;
            try
            {
                file = new System.IO.StreamReader(FileName, System.Text.Encoding.Default);
            }
            catch
            {
                return false;
            }
            string s = file.ReadLine();

            _RecSaved = 0;
            while (!file.EndOfStream)
            {
                s = file.ReadLine();

                // колонки файла
                List<string> VarFields = ClassCSV.GetFieldValues(s, Separator);
                // Rows with a different number of cells than the header are dropped silently.
                if (VarFields.Count != _FieldNames.Count)
                {
                    continue;
                }

                ClassManufacturer ObjManufacturer = new ClassManufacturer();
                ObjManufacturer.Name = "";

                for (int j = 0; j < _FieldNames.Count; j++)
                {
                    string tmpValue = VarFields[j];
                    switch (_FieldNames[j])
                    {
                        case "Name":
                            ObjManufacturer.Name = tmpValue;
                            break;
                        case "FullName":
                            ObjManufacturer.FullName = tmpValue;
                            break;
                        case "Site":
                            ObjManufacturer.Site = tmpValue;
                            break;
                        case "Note":
                            ObjManufacturer.Note = tmpValue;
                            break;
                    }
                }

                // A manufacturer without a name is skipped.
                if (ObjManufacturer.Name == "")
                {
                    continue;
                }

                // Проверка существования информации в БД
                int EditItemID = DB.ManufacturerFindIDByName(ObjManufacturer.Name);

                // A lookup result of 0 means the name is new, so the record is added rather than
                // edited.
                if (EditItemID == 0)
                {// В БД записи не существет, делаем запись
                    int ManufactureID = DB.ManufacturerAdd(ObjManufacturer);
                    if (ManufactureID != 0)
                    {
                        _RecSaved++;
                    }
                }
                else
                {// В БД запись существует
                    // The default button is No. Yes overwrites, No skips this row, and Cancel ends
                    // the loop.
                    DialogResult result = MessageBox.Show(ClassLoc.St("В БД уже существует объект|DB already includes object") + " '" + ObjManufacturer.Name + "'" +
                        Environment.NewLine +
                        ClassLoc.St("Перезаписать информацию в БД?|Rewrite the information in the DB?") + Environment.NewLine, ClassLoc.St("Сохранить в БД|Save to DB"),
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.Yes)
                    {// перезапись записи
                        ObjManufacturer.ID = EditItemID;
                        if (DB.ManufacturerEdit(ObjManufacturer))
                        {
                            _RecSaved++;
                        }
                    }
                    // Cancel keeps the rows already saved. The file is still closed after the
                    // loop.
                    if (result == DialogResult.Cancel)
                    {// отменяем импорт
                        break;
                    }
                }// В БД запись существует
            }
            file.Close();

            if (_RecSaved > 0)
            {
                // Runs only when something was saved.
                DB.ManufacturersLoad("");
            }

            return true;
        }

        // Импорт информации о поставщиках
        //-----------------------------------------------------------
        public bool ImportDistributors(string FileName, string Separator, ClassDB DB)
        {
            // Follows the same flow as ImportPackages. Summa is the only converted column.
            System.IO.StreamReader file;
            try
            {
                file = new System.IO.StreamReader(FileName, System.Text.Encoding.Default);
            }
            catch
            {
                return false;
            }
            string s = file.ReadLine();

            _RecSaved = 0;
            try
            {
                while (!file.EndOfStream)
                {
                    s = file.ReadLine();

                    // колонки файла
                    List<string> VarFields = ClassCSV.GetFieldValues(s, Separator);
                    if (VarFields.Count != _FieldNames.Count)
                    {
                        continue;
                    }

                    ClassProvider ObjProvider = new ClassProvider();
                    ObjProvider.Name = "";

                    for (int j = 0; j < _FieldNames.Count; j++)
                    {
                        string tmpValue = VarFields[j];
                        switch (_FieldNames[j])
                        {
                            case "Name":
                                ObjProvider.Name = tmpValue;
                                break;
                            case "FullName":
                                ObjProvider.FullName = tmpValue;
                                break;
                            case "City":
                                ObjProvider.City = tmpValue;
                                break;
                            case "Address":
                                ObjProvider.Address = tmpValue;
                                break;
                            case "Site":
                                ObjProvider.Site = tmpValue;
                                break;
                            case "Summa":
                                // Convert.ToInt32 throws FormatException for empty or non-numeric
                                // text. That exception ends the import after the finally block
                                // closes the file, and rows saved before it stay saved.
                                ObjProvider.Summa = Convert.ToInt32(tmpValue);
                                break;
                        }
                    }

                    if (ObjProvider.Name == "")
                    {
                        continue;
                    }

                    // Проверка существования информации в БД
                    int EditItemID = DB.ProviderFindIDByName(ObjProvider.Name);

                    if (EditItemID == 0)
                    {// В БД записи не существет, делаем запись
                        int ProviderID = DB.ProviderAdd(ObjProvider);
                        if (ProviderID != 0)
                        {
                            _RecSaved++;
                        }
                    }
                    else
                    {// В БД запись существует
                        // The same Yes, No and Cancel handling as for packages applies to an
                        // existing distributor.
                        DialogResult result = MessageBox.Show(ClassLoc.St("В БД уже существует объект|DB already includes object") + " '" + ObjProvider.Name + "'" +
                            Environment.NewLine +
                            ClassLoc.St("Перезаписать информацию в БД?|Rewrite the information in the DB?") + Environment.NewLine, ClassLoc.St("Сохранить в БД|Save to DB"),
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                        if (result == DialogResult.Yes)
                        {// перезапись записи
                            ObjProvider.ID = EditItemID;
                            if (DB.ProviderEdit(ObjProvider))
                            {
                                _RecSaved++;
                            }
                        }
                        if (result == DialogResult.Cancel)
                        {// отменяем импорт
                            break;
                        }
                    }// В БД запись существует
                }
            }
            finally
            {
                file.Close();
            }

            if (_RecSaved > 0)
            {
                // Reloads distributors only when something was saved.
                DB.ProvidersLoad(0, null);
            }

            return true;
        }

        // Импорт информации о Группах
        //-----------------------------------------------------------
        public bool ImportGroups(string FileName, string Separator, ClassDB DB)
        {
            // Imports categories without any overwrite dialog. A category that already exists
            // under the same parent is skipped silently and not counted.
            System.IO.StreamReader file;
            try
            {
                file = new System.IO.StreamReader(FileName, System.Text.Encoding.Default);
            }
            catch
            {
                return false;
            }
            string s = file.ReadLine();

            _RecSaved = 0;
            while (!file.EndOfStream)
            {
                s = file.ReadLine();

                // колонки файла
                List<string> VarFields = ClassCSV.GetFieldValues(s, Separator);
                if (VarFields.Count != _FieldNames.Count)
                {
                    continue;
                }

                ClassGroup ObjGroup = new ClassGroup();
                ObjGroup.Name = "";

                for (int j = 0; j < _FieldNames.Count; j++)
                {
                    string tmpValue = VarFields[j];
                    switch (_FieldNames[j])
                    {
                        // An empty ParentName makes the row a category with no parent, because the
                        // parent branch below is skipped.
                        case "ParentName":
                            ObjGroup.ParentName = tmpValue;
                            break;
                        case "Name":
                            ObjGroup.Name = tmpValue;
                            break;
                        case "Description":
                            ObjGroup.Description = tmpValue;
                            break;
                    }
                }

                // A row without a category name is skipped, even when it names a parent.
                if (ObjGroup.Name == "")
                {
                    continue;
                }

                // Если родительской группы не существует, то создаем ее
                ClassGroup ParentGroup = new ClassGroup();
                // The parent is looked up by name only. Example: a row with parent "Passive" and
                // name "Resistors" finds or creates "Passive" and then stores "Resistors" under
                // that ID.
                ParentGroup.Name = ObjGroup.ParentName;
                if (ParentGroup.Name != "")
                {
                    // When the lookup succeeds, the code reads ParentGroup.ID, which is the ID the
                    // lookup leaves in that object.
                    if (DB.GroupFindByName(ParentGroup))
                    {
                        ObjGroup.Parent = ParentGroup.ID;
                    }
                    else
                    {// В БД группы нет
                        // A missing parent is created with only its name set, and it is not
                        // counted in RecSaved.
                        int ParentGroupId = DB.GroupAdd(ParentGroup);
                        if (ParentGroupId == 0)
                        {
                            // If the parent cannot be created, the child row is skipped as well.
                            continue;
                        }
                        ParentGroup.ID = ParentGroupId;
                    }// В БД группы нет
                }
                // Сохранем ID родительской группы
                ObjGroup.Parent = ParentGroup.ID;


                // Проверка существования информации в БД
                // Если в БД такой группы нет, то сохраняем
                if (!DB.GroupFindByNamePID(ObjGroup))
                {// В БД группы нет
                    // The existence check uses both name and parent ID, so the same name may exist
                    // under different parents.
                    int GroupId = DB.GroupAdd(ObjGroup);
                    if (GroupId != 0)
                    {
                        _RecSaved++;
                    }
                }
            }// while
            file.Close();

            if (_RecSaved > 0)
            {
                // Reloads categories only when a category row was saved. Parents created along the
                // way are not counted.
                DB.GroupsLoad();
            }

            return true;
        }

        // Импорт информации о компонентах
        //-----------------------------------------------------------
        public bool ImportComponents(string FileName, string Separator, ClassDB DB)
        {
            // Imports components. A missing manufacturer, package or category named in a row is
            // created on the fly. Existing components are skipped without a dialog, and any
            // exception while reading rows leaves the method after the finally block closes the
            // file.
            System.IO.StreamReader file;
            try
            {
                file = new System.IO.StreamReader(FileName, System.Text.Encoding.Default);
            }
            catch
            {
                return false;
            }
            string s = file.ReadLine();

            _RecSaved = 0;
            try
            {
                while (!file.EndOfStream)
                {
                    s = file.ReadLine();

                    // колонки файла
                    List<string> VarFields = ClassCSV.GetFieldValues(s, Separator);
                    if (VarFields.Count != _FieldNames.Count)
                    {
                        continue;
                    }

                    ClassComponent ObjComponent = new ClassComponent();

                    // These names start empty so the empty-name checks below work when the file
                    // has no such column.
                    ObjComponent.Name = "";
                    ObjComponent.Body.Name = "";
                    ObjComponent.ManufactName = "";
                    ObjComponent.Group.Name = "";

                    for (int j = 0; j < _FieldNames.Count; j++)
                    {
                        string tmpValue = VarFields[j];
                        switch (_FieldNames[j])
                        {
                            case "Name":
                                ObjComponent.Name = tmpValue;
                                break;
                            case "Code":
                                ObjComponent.Code = tmpValue;
                                break;
                            case "BodyName":
                                ObjComponent.Body.Name = tmpValue;
                                break;
                            case "ManufactName":
                                ObjComponent.ManufactName = tmpValue;
                                break;
                            case "PartNumber":
                                ObjComponent.PartNumber = tmpValue;
                                break;
                            case "Multiple":
                                // Multiple and MinQty are converted with Convert.ToInt32. An empty
                                // or non-numeric cell throws FormatException and ends the import.
                                ObjComponent.Multiple = Convert.ToInt32(tmpValue);
                                break;
                            case "MinQty":
                                ObjComponent.MinQty = Convert.ToInt32(tmpValue);
                                break;
                            case "Description":
                                ObjComponent.Description = tmpValue;
                                break;
                            case "GroupName":
                                ObjComponent.Group.Name = tmpValue;
                                break;
                        }
                    }

                    // Both the component name and its category are required. A row missing either
                    // is skipped before anything is created.
                    if (ObjComponent.Name == "" || ObjComponent.Group.Name == "")
                    {
                        continue;
                    }

                    // Если производителя не существует, то создаем его
                    if (ObjComponent.ManufactName != "")
                    {
                        // A lookup result of 0 sends the row into the branch that creates the
                        // manufacturer.
                        ObjComponent.ManufacturerID = DB.ManufacturerFindIDByName(ObjComponent.ManufactName);
                        if (ObjComponent.ManufacturerID == 0)
                        {// В БД производителя нет
                            ClassManufacturer ObjManufact = new ClassManufacturer();
                            ObjManufact.Name = ObjComponent.ManufactName;
                            // An auto-created manufacturer gets the same text as both its short
                            // and full name.
                            ObjManufact.FullName = ObjComponent.ManufactName;
                            int ManufactId = DB.ManufacturerAdd(ObjManufact);
                            if (ManufactId == 0)
                            {
                                // If the manufacturer cannot be added, the whole component row is
                                // skipped.
                                continue;
                            }
                            ObjComponent.ManufacturerID = ManufactId;
                        }// В БД производителя нет
                    }
                    //----------------------------

                    // Если корпуса не существует, то создаем его
                    if (ObjComponent.Body.Name != "")
                    {
                        ObjComponent.Body.ID = DB.BodyFindIDByName(ObjComponent.Body.Name);
                        if (ObjComponent.Body.ID == 0)
                        {// В БД корпуса нет
                            // The package is added from the component's own Body object, which at
                            // this point holds only the name taken from the row.
                            int BodyId = DB.BodyAdd(ObjComponent.Body);
                            if (BodyId == 0)
                            {
                                continue;
                            }
                            ObjComponent.Body.ID = BodyId;
                        }// В БД корпуса нет
                    }
                    //----------------------------

                    // Если группы не существует, то создаем ее
                    if (!DB.GroupFindByName(ObjComponent.Group))
                    {
                        // The category is searched and created by name alone, with no parent set
                        // here. A failed add skips the row.
                        int GroupId = DB.GroupAdd(ObjComponent.Group);
                        if (GroupId == 0)
                        {
                            continue;
                        }
                        ObjComponent.Group.ID = GroupId;
                    }
                    //----------------------------

                    // Проверка существования информации в БД
                    // Если в БД такого компонента нет, то сохраняем
                    if (!DB.ComponentFind(ObjComponent))
                    {// В БД записи нет
                        // Only components that ComponentFind does not report are added and
                        // counted. Existing ones are left as they are.
                        int ComponentId = DB.ComponentAdd(ObjComponent);
                        if (ComponentId != 0)
                        {
                            _RecSaved++;
                        }
                    }
                }// while
            }
            finally
            {
                file.Close();
            }

            // Categories are reloaded whatever RecSaved is, because a row can create a category
            // even when its component is not saved.
            DB.GroupsLoad();

            return true;
        }

        // Импорт информации о BOM
        //-----------------------------------------------------------
        public bool ImportBOM(string FileName, string Separator, ClassDB DB, ClassProduct product)
        {
            // Returns false when the file cannot be opened or the user declines to replace the
            // product's existing list. Otherwise it returns true.
            System.IO.StreamReader file;

            // Файл открывается до удаления старого перечня: неоткрытый файл перечень не стирает
            try
            {
                file = new System.IO.StreamReader(FileName, System.Text.Encoding.Default);
            }
            catch
            {
                return false;
            }

            // Проверка есть ли уже набор элементов
            if (DB.ComplectFindByProductID(product.ID))
            {
                // This question is asked only when the product already has a bill of materials.
                // The default button is No.
                DialogResult result = MessageBox.Show(ClassLoc.St("Для изделия уже создан перечень элементов.|There is the BOM for this product in the DB.") + Environment.NewLine +
                    ClassLoc.St("Заменить перечень элементов?|Replace the BOM?"), 
                    ClassLoc.St("Импорт данных|Import"), MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.No)
                {
                    // Declining closes the file and returns false, and the existing list stays
                    // untouched.
                    file.Close();
                    return false;
                }

                // удаляем старый перечень
                DB.ComplectsDel(product.ID);
            }

            // The header is read only after the replacement decision. If the user accepted, the
            // old list is already gone, and a file whose rows all fail leaves the product with no
            // list at all.
            string s = file.ReadLine();

            _RecSaved = 0;
            try
            {
                while (!file.EndOfStream)
                {
                    s = file.ReadLine();

                    // колонки файла
                    List<string> VarFields = ClassCSV.GetFieldValues(s, Separator);
                    if (VarFields.Count != _FieldNames.Count)
                    {
                        continue;
                    }

                    ClassBOM ObjBOM = new ClassBOM();

                    for (int j = 0; j < _FieldNames.Count; j++)
                    {
                        string tmpValue = VarFields[j];
                        switch (_FieldNames[j])
                        {
                            case "SN":
                                // An empty row-number cell is allowed and leaves SN at the
                                // ClassBOM default. Non-empty text is converted, and non-numeric
                                // text throws.
                                if (tmpValue != "")
                                {
                                    ObjBOM.SN = Convert.ToInt32(tmpValue);
                                }
                                break;
                            case "Position":
                                ObjBOM.Position = tmpValue;
                                break;
                            case "PartName":
                                ObjBOM.Comp.Name = tmpValue;
                                break;
                            case "Num":
                                // The quantity follows the same rule. An empty cell leaves Num
                                // unset, and the check below then skips the row if Num is 0.
                                if (tmpValue != "")
                                {
                                    ObjBOM.Num = Convert.ToInt32(tmpValue);
                                }
                                break;
                            case "Note":
                                ObjBOM.Note = tmpValue;
                                break;
                        }
                    }

                    // Rows without a part name or with a zero quantity are dropped. Example: a
                    // cell "0" or an empty cell, when Num starts at 0, skips the row.
                    if (ObjBOM.Comp.Name == "" || ObjBOM.Num == 0)
                    {
                        continue;
                    }

                    // Проверка существования информации в БД
                    int IdComp = DB.ComponentFindIDByName(ObjBOM.Comp.Name);
                    if (IdComp == 0)
                    {// В БД записи не существет, сделать нельзя
                        // The component must already exist, because none is created here. The
                        // default button is Yes, which aborts the remaining rows. No and Cancel
                        // both skip just this row.
                        DialogResult result = MessageBox.Show(ClassLoc.St("В БД отсутствует компонент|In the DB there is no information about the component") + " '" + ObjBOM.Comp.Name + "'" + Environment.NewLine +
                            ClassLoc.St("Прервать импорт?|Abort import?") + Environment.NewLine, ClassLoc.St("Сохранить в БД|Save to DB"),
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.Yes)
                        {// отменяем импорт
                            break;
                        }
                        continue;
                    }

                    // Each saved line is tied to the product passed in and to the ID of the
                    // component found by name.
                    ObjBOM.Product = product.ID;
                    ObjBOM.Comp.ID = IdComp;
                    if (DB.ComplectAdd(ObjBOM))
                    {
                        _RecSaved++;
                    }
                }// while
            }
            finally
            {
                file.Close();
            }

            // No cache is reloaded after a BOM import.
            return true;
        }

        // Импорт информации задач
        //-----------------------------------------------------------
        public bool ImportTasks(string FileName, string Separator, ClassDB DB)
        {
            // Imports tasks. No duplicate check is made, so importing the same file twice adds
            // every task twice.
            System.IO.StreamReader file;
            try
            {
                file = new System.IO.StreamReader(FileName, System.Text.Encoding.Default);
            }
            catch
            {
                return false;
            }
            string s = file.ReadLine();

            _RecSaved = 0;
            try
            {
                while (!file.EndOfStream)
                {
                    s = file.ReadLine();

                    // колонки файла
                    List<string> VarFields = ClassCSV.GetFieldValues(s, Separator);
                    if (VarFields.Count != _FieldNames.Count)
                    {
                        continue;
                    }

                    ClassTask objTask = new ClassTask();
                    objTask.Name = "";

                    for (int j = 0; j < _FieldNames.Count; j++)
                    {
                        string tmpValue = VarFields[j];
                        switch (_FieldNames[j])
                        {
                            // A column headed "Date" also fills Data here, although CheckReady
                            // marks the Data property absent for such a file.
                            case "Data":
                            case "Date":
                                // Convert.ToDateTime parses with the current culture, so the same
                                // file can parse differently under different regional settings. An
                                // empty cell throws FormatException.
                                objTask.Data = Convert.ToDateTime(tmpValue);
                                break;
                            case "Name":
                                objTask.Name = tmpValue;
                                break;
                            case "Duration":
                                // Duration, Priority and State are converted with Convert.ToInt32.
                                // An empty or non-numeric cell throws and ends the import after
                                // the file is closed.
                                objTask.Duration = Convert.ToInt32(tmpValue);
                                break;
                            case "Topic":
                                objTask.Topic = tmpValue;
                                break;
                            case "Priority":
                                objTask.Priority = Convert.ToInt32(tmpValue);
                                break;
                            case "Note":
                                objTask.Note = tmpValue;
                                break;
                            case "State":
                                objTask.State = Convert.ToInt32(tmpValue);
                                break;
                        }
                    }

                    // A task without a name is skipped and not counted.
                    if (objTask.Name == "")
                    {
                        continue;
                    }

                    // Сохранем
                    if (DB.TaskAdd(objTask) != 0)
                    {
                        // A task counts as saved only when TaskAdd returns a non-zero result.
                        _RecSaved++;
                    }
                }
            }
            finally
            {
                file.Close();
            }

            return true;
        }
    }
}
