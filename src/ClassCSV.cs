/*
 * Writes invoices, a stock sheet and a purchase order as separator-delimited text, and splits such
 * a line back into fields. Each export asks for a target path through SelectSaveFile and
 * overwrites that file. It then writes a fixed layout: a blank line, a title row, a details row, a
 * column header, one row per record and a total row. Leading and repeated separators place titles
 * and totals in chosen columns, so the padding counts must match the header's column count. Field
 * quotes free text and formatted numbers on the way out, and GetFieldValues undoes that quoting
 * when a line is read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace Comp
{
    /// <summary>
    /// CSV export of documents to an ANSI file. Z is the field separator and is normally the
    /// configured SymbolCSV. A value holding Z, a quote or a line break is written in quotes (see Field).
    /// </summary>
    public static class ClassCSV
    {
        //Выбор файла
        public static bool SelectSaveFile(ref string FileName)
        {
            // FileName goes in as a suggested name without extension and comes back as the full
            // chosen path. The method returns true only when the user confirmed a name, and leaves
            // FileName unchanged otherwise.
            SaveFileDialog Dialog = new SaveFileDialog();
            Dialog.AddExtension = true;
            Dialog.DefaultExt   = "csv";
            Dialog.FileName     = FileName + ".csv";
            Dialog.Filter       = ClassLoc.Str("AllFilesCsv");
            Dialog.FilterIndex  = 1;
            Dialog.Title        = ClassLoc.Str("SaveDocumentToFile");

            // Any result other than Cancel, normally OK, counts as a confirmed choice.
            if (Dialog.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }
            if (Dialog.FileName == null)
            {
                return false;
            }
            else
            {
                FileName = Dialog.FileName;
                // Processes pending window messages so the form under the closed dialog can
                // repaint before the export starts writing.
                Application.DoEvents();
                return true;
            }
        }

        //Поле CSV: текст с разделителем, кавычкой или переводом строки берется в кавычки, кавычки внутри удваиваются
        internal static string Field(string Text, string Z)
        {
            // Example with Z ";": 12;5 becomes "12;5", and say "hi" becomes "say ""hi""". Text
            // with none of these characters comes back as is, and so does null, which then
            // concatenates as an empty field.
            if (Text == null || !(Text.Contains(Z) || Text.Contains("\"") || Text.Contains("\n") || Text.Contains("\r"))) return Text;
            return "\"" + Text.Replace("\"", "\"\"") + "\"";
        }

        //Накладная на приход
        public static bool ExportNaP(string Z, ClassDoc Doc, List<ClassRec> Recs)
        {
            // The localized document name is the suggested file name; SelectSaveFile appends .csv.
            string FileName = ClassLoc.Str("IncomingInvoice");
            
            // open file for writing
            if (!SelectSaveFile(ref FileName))
            {
                // Cancelling returns true, so callers get false only when the chosen file cannot
                // be opened for writing.
                return true;
            }
            
            StreamWriter fs; 

            // The second argument, false, truncates an existing file instead of appending to it.
            try
            {
                // create an instance of the StreamWriter - ANSI is used
                fs = new StreamWriter(FileName, false, Encoding.Default);
            }
            catch
            {
                return false;
            }

            // Each WriteLine reaches the file at once, so rows already written stay on disk even
            // if a later line throws.
            fs.AutoFlush = true;

            fs.WriteLine();
            // The leading Z leaves column 1 empty, so the title lands in column 2 and the document
            // number in column 3.
            fs.WriteLine(Z + ClassLoc.Str("IncomingInvoice").ToUpper() + " " + ClassLoc.Str("N") + Z + Field(Doc.DocN, Z));
            fs.WriteLine();
            // The fields are: empty, vendor label, vendor name, empty, date label, date. The date
            // therefore lands in column 6, under Total of the six-column table, in the current
            // culture's short format.
            fs.WriteLine(Z + ClassLoc.Str("Vendor") + ": " + Z + Field(Doc.ProviderName, Z) + Z + Z + ClassLoc.Str("Date") + ":" + Z + Doc.Data.ToShortDateString());
            fs.WriteLine();
            // Six columns: NoP, name, manufacturer, quantity, price and total. Each data row and
            // the total row must keep this count.
            fs.WriteLine(ClassLoc.Str("NoP") + Z + ClassLoc.Str("ComponentName") + Z + ClassLoc.Str("Manufacturer") + Z + ClassLoc.Str("Qty") + Z + ClassLoc.Str("Price") + Z + ClassLoc.Str("Total"));
            float S = 0;
            
            // запись данных
            for (int i=0; i<Recs.Count; i++)
            {
                // The line total is quantity times price in float; e.g. Num 3 and Price 12.5 give
                // 37.5, written as 37.50. Formatting follows the current culture, so where the
                // decimal separator equals Z, Field quotes the number.
                float Sum = Recs[i].Num * Recs[i].Price;
                fs.WriteLine(
                            Recs[i].SN.ToString()          + Z + 
                            Field(Recs[i].Comp.Name, Z)    + Z + 
                            Field(Recs[i].Comp.ManufactName, Z) + Z + 
                            Recs[i].Num.ToString()         + Z + 
                            Field(Recs[i].Price.ToString("0.00"), Z) + Z + 
                            Field(Sum.ToString("0.00"), Z)); 
                // S sums the unrounded products, so the total row is rounded once and can differ
                // by a cent from adding up the printed line totals.
                S += Sum;
            }


            fs.WriteLine();
            // Five separators after the empty first field put the sum in column 6, under Total. An
            // empty Recs still writes every header row and a total of 0.00.
            fs.WriteLine(Z + ClassLoc.Str("TotalAmount") + ":"+ Z + Z + Z + Z + Field(S.ToString("0.00"), Z));

            // закрытие файла
            fs.Close(); 
            return true;
        }


        
        //Накладная на расход
        public static bool ExportNaR(string Z, ClassDoc Doc, List<ClassRec> Recs)
        {
            // Same layout as ExportNaP but with a Store column after Manufacturer, so every row
            // has seven columns and each padding count grows by one.
            string FileName = ClassLoc.Str("OutgoingInvoice");

            // open file for writing
            if (!SelectSaveFile(ref FileName))
            {
                return true;
            }
            
            StreamWriter fs; 

            try
            {
                // create an instance of the StreamWriter - ANSI is used
                fs =  new StreamWriter(FileName, false, Encoding.Default);
            }
            catch
            {
                return false;
            }

            fs.AutoFlush = true;

            fs.WriteLine();
            fs.WriteLine(Z + ClassLoc.Str("OutgoingInvoice").ToUpper() + " " + ClassLoc.Str("N") + Z + Field(Doc.DocN, Z));
            fs.WriteLine();
            // Three separators after the product name move the date label to column 6 and the date
            // to column 7, the Total column of this table.
            fs.WriteLine(Z + ClassLoc.Str("Product") + ": " + Z + Field(Doc.ProductName, Z) + Z + Z + Z + ClassLoc.Str("Date") + ":" + Z + Doc.Data.ToShortDateString());
            fs.WriteLine();
            fs.WriteLine(ClassLoc.Str("NoP") + Z + ClassLoc.Str("ComponentName") + Z + ClassLoc.Str("Manufacturer") + Z + ClassLoc.Str("Store") + Z + ClassLoc.Str("Qty") + Z + ClassLoc.Str("Price") + Z + ClassLoc.Str("Total"));
            float S = 0;
            
            // запись данных
            for (int i=0; i<Recs.Count; i++)
            {
                float Sum = Recs[i].Num * Recs[i].Price;
                fs.WriteLine(
                            Recs[i].SN.ToString()          + Z + 
                            Field(Recs[i].Comp.Name, Z)    + Z + 
                            Field(Recs[i].Comp.ManufactName, Z) + Z + 
                            Field(Recs[i].Comp.StoreName, Z) + Z + 
                            Recs[i].Num.ToString()         + Z + 
                            Field(Recs[i].Price.ToString("0.00"), Z) + Z + 
                            Field(Sum.ToString("0.00"), Z)); 
                S += Sum;
            }


            fs.WriteLine();
            // Six separators put the sum in column 7, under Total.
            fs.WriteLine(Z + ClassLoc.Str("TotalAmount") + ":"+ Z + Z + Z + Z + Z + Field(S.ToString("0.00"), Z));

            // закрытие файла
            fs.Close(); 
            return true;
        }

        
        
        //Накладная на возврат
        public static bool ExportNaRS(string Z, ClassDoc Doc, List<ClassRec> Recs)
        {
            // The title comes from a two-language literal passed to ClassLoc.St rather than from a
            // resource key. The same literal is repeated for the title row, so both must stay in
            // step. The column layout matches ExportNaR exactly.
            string FileName = ClassLoc.St("Накладная на возврат|Restocking Invoice");

            // open file for writing
            if (!SelectSaveFile(ref FileName))
            {
                return true;
            }
            
            StreamWriter fs; 

            try
            {
                // create an instance of the StreamWriter - ANSI is used
                fs =  new StreamWriter(FileName, false, Encoding.Default);
            }
            catch
            {
                return false;
            }

            fs.AutoFlush = true;

            fs.WriteLine();
            fs.WriteLine(Z + ClassLoc.St("Накладная на возврат|Restocking Invoice").ToUpper() + " " + ClassLoc.Str("N") + Z + Field(Doc.DocN, Z));
            fs.WriteLine();
            fs.WriteLine(Z + ClassLoc.Str("Product") + ": " + Z + Field(Doc.ProductName, Z) + Z + Z + Z + ClassLoc.Str("Date") + ":" + Z + Doc.Data.ToShortDateString());
            fs.WriteLine();
            fs.WriteLine(ClassLoc.Str("NoP") + Z + ClassLoc.Str("ComponentName") + Z + ClassLoc.Str("Manufacturer") + Z + ClassLoc.Str("Store") + Z + ClassLoc.Str("Qty") + Z + ClassLoc.Str("Price") + Z + ClassLoc.Str("Total"));
            float S = 0;
            
            // запись данных
            for (int i=0; i<Recs.Count; i++)
            {
                float Sum = Recs[i].Num * Recs[i].Price;
                fs.WriteLine(
                            Recs[i].SN.ToString()          + Z + 
                            Field(Recs[i].Comp.Name, Z)    + Z + 
                            Field(Recs[i].Comp.ManufactName, Z) + Z + 
                            Field(Recs[i].Comp.StoreName, Z) + Z + 
                            Recs[i].Num.ToString()         + Z + 
                            Field(Recs[i].Price.ToString("0.00"), Z) + Z + 
                            Field(Sum.ToString("0.00"), Z)); 
                S += Sum;
            }


            fs.WriteLine();
            fs.WriteLine(Z + ClassLoc.Str("TotalAmount") + ":"+ Z + Z + Z + Z + Z + Field(S.ToString("0.00"), Z));

            // закрытие файла
            fs.Close(); 
            return true;
        }

        

        //Ведомость наличия компонентов
        public static bool ExportVeN(string Z, String sCriteria, BindingList<ClassComponentEx> Comp)
        {
            // Rows are numbered from their position in Comp rather than from a stored number.
            // Quantities are summed into a count total alongside the money total.
            string FileName = ClassLoc.Str("StockSheet");

            // open file for writing
            if (!SelectSaveFile(ref FileName))
            {
                return true;
            }
            
            StreamWriter fs; 

            try
            {
                // create an instance of the StreamWriter - ANSI is used
                fs = new StreamWriter(FileName, false, Encoding.Default);
            }
            catch
            {
                return false;
            }

            fs.AutoFlush = true;

            fs.WriteLine();
            // Two leading separators put the title in column 3.
            fs.WriteLine(Z + Z + ClassLoc.Str("StockSheet").ToUpper());
            fs.WriteLine();
            // sCriteria goes in column 2 and the date label in column 6. Column 7 gets today's
            // date, not a document date.
            fs.WriteLine(Z + Field(sCriteria, Z) + Z + Z + Z + Z + ClassLoc.Str("Date") + ":" + Z + DateTime.Now.ToShortDateString());
            fs.WriteLine();
            // Eight columns: NoP, name, package, manufacturer, quantity, price, total and store.
            fs.WriteLine(ClassLoc.Str("NoP") + Z + 
                         ClassLoc.Str("ComponentName") + Z + 
                         ClassLoc.Str("Package_") + Z + 
                         ClassLoc.Str("Manufacturer") + Z + 
                         ClassLoc.Str("Qty") + Z + 
                         ClassLoc.Str("Price") + Z + 
                         ClassLoc.Str("Total") + Z + 
                         ClassLoc.Str("Store"));
            
            int TotNum = 0;
            float S = 0;
            // запись данных
            for (int i = 0; i < Comp.Count; i++)
            {
                // Comp is read in its current order, so the rows follow the order of the bound
                // list.
                float Sum = Comp[i].Num * Comp[i].Price;
                fs.WriteLine((i + 1).ToString() + Z + 
                             Field(Comp[i].Name, Z)           + Z + 
                             Field(Comp[i].BodyName, Z)       + Z + 
                             Field(Comp[i].ManufactName, Z)   + Z + 
                             Comp[i].Num.ToString()           + Z + 
                             Field(Comp[i].Price.ToString("0.00"), Z) + Z +
                             Field(Sum.ToString("0.00"), Z)   + Z +
                             Field(Comp[i].StoreName, Z));

                // TotNum adds the quantities of all rows; e.g. rows with 5 and 7 give 12.
                TotNum += Comp[i].Num;
                S += Sum;
            }


            fs.WriteLine();
            // The fields are: empty, label, empty, empty, TotNum in column 5 under Qty, empty, and
            // the sum in column 7 under Total. The Store column stays blank.
            fs.WriteLine(Z + ClassLoc.Str("Total_BOM") + ":"+ Z + Z +  Z + TotNum.ToString() + Z + Z + Field(S.ToString("0.00"), Z));

            // закрытие файла
            fs.Close(); 
            return true;
        }





        /// <summary>
        /// Works like ExportVeN but for purchase quantities: rows use PurchaseNum instead of Num
        /// and add part number, distributor and order code. No date row is written.
        /// </summary>
        public static bool ExportVeP(string Z, String sCriteria, List<ClassComponentEx> Comp)
        {
            string FileName = ClassLoc.Str("PurchaseOrder");

            // open file for writing
            if (!SelectSaveFile(ref FileName))
            {
                return true;
            }
            
            StreamWriter fs; 

            try
            {
                // create an instance of the StreamWriter - ANSI is used
                fs =  new StreamWriter(FileName, false, Encoding.Default);
            }
            catch
            {
                return false;
            }

            fs.AutoFlush = true;

            fs.WriteLine();
            // Three leading separators put the title in column 4.
            fs.WriteLine(Z + Z + Z + ClassLoc.Str("PurchaseOrder").ToUpper());
            fs.WriteLine();
            fs.WriteLine(Z + Field(sCriteria, Z));
            fs.WriteLine();
            // Ten columns, with Qty in column 8 and Total in column 10; the total row below relies
            // on these positions.
            fs.WriteLine(ClassLoc.Str("NoP") + Z + 
                         ClassLoc.Str("ComponentName") + Z + 
                         ClassLoc.Str("Package_") + Z + 
                         ClassLoc.Str("Manufacturer") + Z + 
                         ClassLoc.Str("PartNumber") + Z + 
                         ClassLoc.St("Поставщик|Distributor") + Z + 
                         ClassLoc.Str("OrderCode") + Z +
                         ClassLoc.Str("Qty") + Z + 
                         ClassLoc.Str("Price") + Z + 
                         ClassLoc.Str("Total"));
            
            int TotNum = 0;
            float S = 0;
            // запись данных
            for (int i = 0; i < Comp.Count; i++)
            {
                // The line total uses the purchase quantity; e.g. PurchaseNum 100 at Price 0.15
                // gives 15.00.
                float Sum = Comp[i].PurchaseNum * Comp[i].Price;
                // The order code is looked up by the row's own ProviderName, so it belongs to the
                // distributor shown in the column before it.
                fs.WriteLine((i + 1).ToString() + Z + 
                             Field(Comp[i].Name, Z)           + Z + 
                             Field(Comp[i].BodyName, Z)       + Z + 
                             Field(Comp[i].ManufactName, Z)   + Z + 
                             Field(Comp[i].PartNumber, Z)     + Z + 
                             Field(Comp[i].ProviderName, Z)   + Z +
                             Field(Comp[i].GetOrderCodeByProvName(Comp[i].ProviderName), Z)   + Z +
                             Comp[i].PurchaseNum.ToString()   + Z + 
                             Field(Comp[i].Price.ToString("0.00"), Z) + Z +
                             Field(Sum.ToString("0.00"), Z));
                
                TotNum += Comp[i].PurchaseNum;
                S += Sum;
            }


            fs.WriteLine();
            // Six separators after the label put TotNum in column 8, and two more put the sum in
            // column 10.
            fs.WriteLine(Z + ClassLoc.Str("Total_BOM") + ":"+ Z + Z + Z + Z + Z + Z + TotNum.ToString() + Z + Z + Field(S.ToString("0.00"), Z));

            // закрытие файла
            fs.Close(); 
            return true;
        }



        /// <summary>
        /// Splits one line into field values, reversing what Field does: separators inside quotes
        /// do not split, one outer quote pair is removed and doubled quotes become single.
        /// Separator is compared with single characters, so it must be one character long. Example
        /// with ";": a;"b;c"; gives a, b;c and an empty last field.
        /// </summary>
        public static List<string> GetFieldValues(string sRecord, string Separator)
        {
            // For an empty record the loop does not run, so the list comes back empty for any
            // one-character separator.
            List<string> sFieldValues = new List<string>();

            // StartIndex marks where the current field begins. sCharacter keeps its last value
            // after the loop for the trailing-separator check.
            int StartIndex = 0;
            string sCharacter = "";
            // True while inside an opened quote. A doubled quote flips it twice, so the parser
            // stays inside the quoted field.
            bool bQuote = false;

            // A field ends at an unquoted separator or at the last character. Its text is trimmed
            // before the outer quotes are removed, so spaces outside the quotes are dropped and
            // spaces inside are kept.
            for (int i = 0; i < sRecord.Length; i++)
            {
                //Получаем текущий символ
                sCharacter = sRecord.Substring(i, 1);
                //Проверяем, ограничен ли текст в кавычках
                if (sCharacter == "\"") bQuote = !bQuote;
                //Проверяем, является ли текст разделителем
                if (((sCharacter == Separator) && !bQuote) || i == (sRecord.Length - 1))
                {
                    //Определяем длину выделяемого текста
                    int EndIndex = i - StartIndex;
                    // A field ended by the last character includes that character unless it is the
                    // separator; e.g. for ab, i=1 gives length 1, raised to 2. The last character
                    // always closes a field, even inside an open quote.
                    if (i == (sRecord.Length - 1) && (sCharacter != Separator)) EndIndex++;
                    //Получаем значение поля
                    string sFieldValue = sRecord.Substring(StartIndex, EndIndex);
                    //Удаляем внешние пробелы
                    sFieldValue = sFieldValue.Trim();
                    //Удаляем кавычки, ограничивающие текст (по одной с каждой стороны)
                    if (sFieldValue.Length > 1 && sFieldValue.StartsWith("\"") && sFieldValue.EndsWith("\"")) sFieldValue = sFieldValue.Substring(1, sFieldValue.Length - 2);
                    //Заменяем убранные внутренние кавычки
                    sFieldValue = sFieldValue.Replace("\"\"", "\"");
                    //Добавляем значение в массив
                    sFieldValues.Add(sFieldValue);
                    //Определяем индекс начала следующего поля
                    StartIndex = i + 1;
                    bQuote = false;
                }
            }

            //Добавляем в конец пустое поле, если последний незначащий символ является разделителем
            if (sCharacter == Separator) { sFieldValues.Add(""); }
            //Возвращаем массив
            return sFieldValues;
        }
    }
}
