using System.Collections.Generic;

namespace Comp
{
    /// <summary>
    /// Класс для экспорта расходных документов в формате XML
	/// для дальнейшей автоматической обработки документов 
	/// в учетной программе
    /// </summary>
    public class ClassXMLDataOut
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
                d.Name = ClassLoc.St("Расходная накладная|Sales Order"); // РеализацияТоваров
                d.Date = objDocs[i].Data.ToString("yyyy-MM-dd"); // Дата без времени
                d.Number = objDocs[i].DocN; // Номер документа
                // Unlike the incoming export, no contractor or VAT data is written.
                d.Note = objDocs[i].Note; // Комментарий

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
                    // Int times float is computed in float, e.g. 3 × 1.25 = 3.75. Large totals are
                    // rounded to about 7 significant digits.
                    r.Amount = objDocs[i].Recs[j].Num * objDocs[i].Recs[j].Price; // Цена * Кол-во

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
            /// Class and member names become XML element names under the ArrayOfDoc root. Renaming
            /// them changes the exported format.
            /// </summary>
            public string Name; // Имя документа
            public string Date; // Дата
            public string Number; // Номер
            public string Note; // Комментарий

            // Содержимое документа
            public List<Row> Rows;

            /// <summary>
            /// Конструктор класса документа
            /// </summary>
            public Doc()
            {
                Rows = new List<Row>();
            }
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
        }

    }
}
