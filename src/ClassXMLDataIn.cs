using System.Collections.Generic;

namespace Comp
{
    /// <summary>
    /// Класс для экспорта приходных документов в формате XML
    /// для дальнейшей автоматической обработки документов 
    /// в учетной программе
    /// </summary>
    public class ClassXMLDataIn
    {
        /// <summary>
        /// Экспорт документов в формате XML
        /// </summary>
        /// <param name="objDocs">Список документов для экспорта</param>
        /// <param name="FileName">Файл для записи данных в формате XML</param>
        /// <returns>Удачно или нет записаны данные в файл</returns>
        public static bool Export(ClassList<ClassDoc> objDocs, string FileName)
        {
            // Заполним список необходимыми данными
            List<Doc> DocList = new List<Doc>();

            // An empty document list still writes a file with an empty root element.
            for (int i = 0; i < objDocs.Count; i++)
            {
                Doc d = new Doc();

                // Заголовок документа
                d.Name = ClassLoc.St("Приходная накладная|Purchase Order"); // ПоступлениеТоваров
                d.Date = objDocs[i].Data.ToString("yyyy-MM-dd"); // Дата без времени
                d.Number = objDocs[i].DocN; // Номер документа
                d.Note = objDocs[i].Note; // Комментарий
                // Provider is dereferenced, so every document must have one set.
                d.Tax = objDocs[i].Provider.VAT; // Плательщик НДС

                // Контрагент
                d.Contractor.Name = objDocs[i].ProviderName;
                d.Contractor.Address = objDocs[i].Provider.Address;
                d.Contractor.INN = objDocs[i].Provider.INN;
                d.Contractor.KPP = objDocs[i].Provider.KPP;

                // Содержимое
                for (int j = 0; j < objDocs[i].Recs.Count; j++)
                {
                    Row r = new Row();

                    r.No = objDocs[i].Recs[j].SN; // Порядковый номер записи
                    r.Name = objDocs[i].Recs[j].CompName; // Наименование компонента
                    // Comp is dereferenced, so every record must reference a component.
                    r.PartNumber = objDocs[i].Recs[j].Comp.PartNumber; // Номенклатурный номер компонента
                    r.Unit = objDocs[i].Recs[j].UnitSymbol; // Единица измерения компонента
                    r.Qty = objDocs[i].Recs[j].Num; // Количество
                    r.Price = objDocs[i].Recs[j].Price; // Цена
                    // The amount is int times float computed in float, e.g. 3 × 1.25 = 3.75. Float
                    // keeps about 7 significant digits, so large totals are rounded.
                    r.Amount = objDocs[i].Recs[j].Num * objDocs[i].Recs[j].Price; // Цена * Кол-во
                    // Only incoming documents carry a tax rate and contractor data.
                    r.TaxRate = objDocs[i].Recs[j].TaxRate; // Ставка НДС

                    d.Rows.Add(r); // Добавимся
                }

                DocList.Add(d);
            }

            // Сохраним содержимое списка документов в XML файл
            return ClassXML.Save(DocList, FileName);
        }

        /// <summary>
        /// Класс для хранения документа
        /// </summary>
        public class Doc
        {
            /// <summary>
            /// XmlSerializer uses these class and member names as element names, and the root of
            /// List&lt;Doc&gt; is ArrayOfDoc. Renaming or reordering members changes the file read
            /// by the accounting program.
            /// </summary>
            public string Name; // Имя документа
            public string Date; // Дата
            public string Number; // Номер
            public TContractor Contractor; // Контрагент
            public string Note; // Комментарий
            public bool Tax; // Плательщик Налогов

            // Содержимое документа
            public List<Row> Rows;

            /// <summary>
            /// Конструктор класса документа
            /// </summary>
            public Doc()
            {
                // Contractor and Rows are created here so Export can fill them without null
                // checks. XmlSerializer also needs this parameterless constructor.
                Contractor = new TContractor();
                Rows = new List<Row>();
            }
        }

        /// <summary>
        /// Класс для хранения контрагента
        /// </summary>
        public class TContractor
        {
            public string Name { get; set; }    // Имя контрагента
            public string Address { get; set; } // Адрес контрагента
            public string INN { get; set; } // ИНН
            public string KPP { get; set; } // КПП
        }

        /// <summary>
        /// Класс для хранения содержимого документа: строки таблицы одного документа
        /// </summary>
        public class Row
        {
            public int No { get; set; } // Номер записи
            public string Name { get; set; } // Наименование
            public string PartNumber { get; set; } // Номенклатурный номер компонента
            public string Unit { get; set; } // Единица измерения
            public int Qty { get; set; } // Количество
            public float Price { get; set; } // Цена
            public float Amount { get; set; } // Сумма
            public int TaxRate { get; set; } // Ставка НДС
        }

    }
}
