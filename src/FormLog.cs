/*
 * Shows the component movement log in a read-only grid and lets the user filter, refresh, preview,
 * print and export it, or cancel a single operation. The load handler builds the grid columns,
 * sets a default filter for the current month and fills the shared Recs list from the database,
 * which becomes the grid's data source. Filter and Recs are shared by every toolbar action: the
 * filter dialog edits the filter, refresh reloads Recs with it, and print and export read Recs.
 * Cancelling an operation first reverses its effect on stock, then deletes the log record from the
 * database and from Recs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorsarix;

namespace Comp
{
    public partial class FormLog : Form
    {

        /// <summary>
        /// Set once in the constructor and used for every load, stock correction and record
        /// deletion; its active user also decides whether cancelling is allowed.
        /// </summary>
        private ClassDB DB;                                                              //Подключение к базе данных
        private ClassConfig Config;                                                      //Конфигурация
        /// <summary>
        /// Same list instance for the form's lifetime: the grid is bound to it in the load handler,
        /// and refresh, delete, print and export all work on it.
        /// </summary>
        private ClassList<ClassRec> Recs;                                                //Записи о движении компонентов
        /// <summary>
        /// Holds the current selection criteria; the load handler sets defaults, the filter dialog
        /// receives this same instance, and refresh and print read it.
        /// </summary>
        private ClassFilterRec Filter;                                                   //Параметры фильтра выборки записей
        private ClassTabMenu TabMenu;                                                    //Вызов меню свойств таблицы на кнопку мыши
        //------------------------------------------------------------------------------------------
        //Конструктор формы
        public FormLog(ClassDB objDB, ClassConfig objConfig)
        {
         // Runs before the text assignments below so the localized texts replace the designer's
         // fixed captions.
         InitializeComponent();

         this.Text = ClassLoc.Str("EventLog");
         // Some captions come from a key through Str, others from a two-part text with a |
         // separator through St; both results are used as plain strings.
         toolSave.Text    = ClassLoc.St("Экспорт в файл|Export to File")+"...";
         toolView.Text    = ClassLoc.Str("Preview");
         toolPrint.Text   = ClassLoc.Str("Print")+"...";
         toolDel.Text     = ClassLoc.St("Отмена операции|Cancel")+"...";
         toolFilter.Text  = ClassLoc.St("Фильтр выборки|Search Filter")+"...";
         toolCustom.Text  = ClassLoc.Str("TableCustomization")+"...";
         toolRefresh.Text = ClassLoc.St("Обновить|Refresh");
         statusInfo.Text  = ClassLoc.Str("RecordsFound")+":";

         DB             = objDB;                                                //Подключение к базе данных
         Config         = objConfig;                                            //Конфигурация
         Recs           = new ClassList<ClassRec>();                            //Записи
         Filter         = new ClassFilterRec();                                 //Параметры фильтра выборки записей

         // Placed after InitializeComponent because it and the table menu below need the controls
         // to exist already.
         ClassUI.AdjustForm(this);
         TabMenu        = new ClassTabMenu(grid);
         ClassKeyPressed.ControlForm(Config, this);                             //Управление с клавиатуры
        }
        //------------------------------------------------------------------------------------------
        //Загрузка окна
        private void FormLog_Load(object sender, EventArgs e)
        {
         // Stays disabled until the current-cell handler confirms that a row is selected and the
         // user has cancel rights.
         toolDel.Enabled = false;

         grid.AllowUserToOrderColumns = true;                                   //порядок столбцов изменяет пользователь
         // Disabled so that binding Recs later shows only the fifteen columns defined here, not
         // one per property of the record type.
         grid.AutoGenerateColumns=false;                                        //столбцы создадим сами

         grid.RowHeadersVisible=false;                                          //не показывать левый столбец
         //columns name
         grid.Columns.Add("SN"      ,ClassLoc.Str("NoP"));
         grid.Columns.Add("Data"    ,ClassLoc.St("Дата/время|Date/time"));
         grid.Columns.Add("Event"   ,ClassLoc.St("Операция|Event"));
         grid.Columns.Add("Name"    ,ClassLoc.Str("ComponentName"));
         grid.Columns.Add("Code"    ,ClassLoc.St("Номенклатурный номер|Material Number"));
         grid.Columns.Add("Body"    ,ClassLoc.Str("Package"));
         grid.Columns.Add("Manufact",ClassLoc.Str("Manufacturer"));
         grid.Columns.Add("Unit"    ,ClassLoc.St("Ед. изм.|UOM"));
         grid.Columns.Add("Num"     ,ClassLoc.Str("Qty"));
         grid.Columns.Add("Price"   ,ClassLoc.Str("Price"));
         grid.Columns.Add("Total"   ,ClassLoc.Str("Total"));
         grid.Columns.Add("Curr"    ,ClassLoc.St("Валюта|Currency"));
         grid.Columns.Add("Store"   ,ClassLoc.Str("Storage"));
         grid.Columns.Add("Doc"     ,ClassLoc.St("Документ|Invoice"));
         grid.Columns.Add("User"    ,ClassLoc.St("Пользователь|User"));
         //columns width
         grid.Columns["SN"      ].Width = 40;
         grid.Columns["Data"    ].Width =100;
         grid.Columns["Event"   ].Width = 70;
         grid.Columns["Name"    ].Width =200;
         grid.Columns["Code"    ].Width = 60;
         grid.Columns["Body"    ].Width = 80;
         grid.Columns["Manufact"].Width =100;
         grid.Columns["Unit"    ].Width = 40;
         grid.Columns["Num"     ].Width = 50;
         grid.Columns["Price"   ].Width = 70;
         grid.Columns["Total"   ].Width = 80;
         grid.Columns["Curr"    ].Width = 50;
         grid.Columns["Store"   ].Width =120;
         grid.Columns["Doc"     ].Width = 70;
         grid.Columns["User"    ].Width = 90;
         //columns bind
         grid.Columns["SN"      ].DataPropertyName ="SN";
         // Each DataPropertyName names the record property that fills the column, and the names
         // differ from column names in places: Data reads DT, Total reads Summa, Store reads
         // StoreName2.
         grid.Columns["Data"    ].DataPropertyName ="DT";
         grid.Columns["Event"   ].DataPropertyName ="EventName";
         grid.Columns["Name"    ].DataPropertyName ="CompName";
         grid.Columns["Code"    ].DataPropertyName ="CompCode";
         grid.Columns["Body"    ].DataPropertyName ="BodyName";
         grid.Columns["Manufact"].DataPropertyName ="Manufact";
         grid.Columns["Unit"    ].DataPropertyName ="UnitSymbol";
         grid.Columns["Num"     ].DataPropertyName ="Num";
         grid.Columns["Price"   ].DataPropertyName ="Price";
         grid.Columns["Total"   ].DataPropertyName ="Summa";
         grid.Columns["Curr"    ].DataPropertyName ="CurrSymbol";
         grid.Columns["Store"   ].DataPropertyName ="StoreName2";
         grid.Columns["Doc"     ].DataPropertyName ="DocNumber";
         grid.Columns["User"    ].DataPropertyName ="UserName";
         //columns align
         grid.Columns["SN"      ].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
         grid.Columns["Num"     ].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         grid.Columns["Price"   ].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         grid.Columns["Total"   ].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
         //columns format
         grid.Columns["Price"   ].DefaultCellStyle.Format = "0.00";
         grid.Columns["Total"   ].DefaultCellStyle.Format = "0.00";

         // Handles pending window messages so the form with its empty grid can draw before the
         // database load below.
         Application.DoEvents();
         //Настроим фильтр для выборки записей по умолчанию
         Filter.IsPeriod      = true;                                     //ограничивать выборку периодом
         // Subtracting the day of the month minus one gives the first day: on the 17th,
         // AddDays(-16) lands on the 1st, and Date drops the time of day.
         Filter.DTBegin       = (DateTime.Now.AddDays(1-DateTime.Now.Day)).Date; //C первого числа текущего месяца
         Filter.DTEnd         =  DateTime.Now.Date;                          //По текущую дату включительно
         Filter.SortOrder     = ClassFilterRec.EnumSort.ByDate;           //сортировка

         // The list is filled before it is bound, so the grid gets its rows together with the data
         // source.
         DB.RecsLoad(Filter, Recs);                                       //загрузка записей соответствующих данным фильтра.
         grid.DataSource = Recs;                                          //перечень записей
         grid.Refresh();                                                  //перерисуем грид
         statusCount.Text = Recs.Count.ToString();                        //Количество записей
        }
        //------------------------------------------------------------------------------------------
        //Просмотр
        private void toolView_Click(object sender, EventArgs e)
        {
         // Preview is not attempted on an empty list; a false result from Print, including a
         // report that failed to load, is reported as an unavailable printer.
         if (Recs.Count == 0)                                                   //нет записей
           MessageBox.Show(ClassLoc.Str("NoDataForPreview")+         Environment.NewLine+
                           ClassLoc.Str("NecessarySearchData"),
                           ClassLoc.Str("Preview"),
                           MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
         else
          if (!Print(true))
            MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"),
                            ClassLoc.Str("Preview"),
                            MessageBoxButtons.OK,MessageBoxIcon.Warning);
        }
        //------------------------------------------------------------------------------------------
        //Печать
        private void toolPrint_Click(object sender, EventArgs e)
        {
         // Same checks as preview, but Print is called with false so the report goes to the
         // printer.
         if (Recs.Count == 0)                                                   //нет записей
            MessageBox.Show(ClassLoc.Str("NoDataForPrint")+           Environment.NewLine+
                            ClassLoc.Str("NecessarySearchData"),
                            ClassLoc.Str("Print"),
                             MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
         else
          if (!Print(false))
            MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"),
                           ClassLoc.Str("Print"),
                           MessageBoxButtons.OK,MessageBoxIcon.Warning);
        }
        //------------------------------------------------------------------------------------------
        //Отменить операцию
        private void toolDel_Click(object sender, EventArgs e)
        {
         // No is the default button, so pressing Enter leaves the record untouched.
         DialogResult Quest = MessageBox.Show(ClassLoc.St("Выбранная операция будет отменена|The selected record will be canceled")             +Environment.NewLine+
                                              ClassLoc.St("Наличие компонентов будет приведено к исходному состоянию|Stock of components will be restored to original state") +Environment.NewLine+
                                              ClassLoc.Str("ConfirmationRequired"),
                                              ClassLoc.St("Отмена операции|Cancel record"),
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
         if (Quest == DialogResult.Yes)
          {
           // CurrentRow is expected to be set here because the button is only enabled while a row
           // is current.
           ClassRec Rec = (ClassRec)grid.CurrentRow.DataBoundItem;              //Удаляемая запись
           // Copied into a local so a unit conversion below never changes the quantity stored in
           // the record.
           int Num = Rec.Num;
           // Loads the component's current data, including its unit, which the comparison below
           // needs.
           DB.ComponentLoad(Rec.Comp);                                          //Загрузим данные о компоненте

           //Перевод в материал приобретения если требуется (было перемещение)
           if ( Rec.Unit.ID != Rec.Comp.Unit.ID)
            {
             // When the operation's unit differs from the component's base unit, the quantity is
             // converted with the stored factor: 3 units of the alternative unit with a factor of
             // 10 become 30 base units.
             ClassUnitK UnitK = new ClassUnitK();
             UnitK.BaseUnit.ID = Rec.Comp.Unit.ID;                              //единица измерения компонента
             UnitK.AltUnit.ID  = Rec.Unit.ID;                                   //единица измерения операции
             DB.UnitKoefLoad(UnitK);                                            //загрузим коэффициент пересчёта
             Num = Num * UnitK.Koef;                                            //Количество выбранной записи в ед. измерения компонента
            }

           //Компенсация в наличии согласно типу операции
           bool Res = false;                                                    //Результат операции
           switch (Rec.EventCode)
           {
            // A receipt is undone by removing the same quantity from a stock entry that matches
            // store, component, quantity and price; a zero ID means no such entry was found, and
            // Res stays false.
            case ClassRec.enumEvent.Receipt:                                    //Операция - приход
                 int StockID = DB.StockIDFind(Rec.Store.ID, Rec.Comp.ID, Num, Rec.Price);
                 if (StockID != 0)
                  Res = DB.StockSub(StockID, Num);                              //списание со склада (в случае если отменяли приход только этой записью)
                 break;

            case ClassRec.enumEvent.Issue:                                      //Операция - расход
                 // An issue is undone by putting the quantity back into stock at the record's
                 // price.
                 Res = DB.StockAdd(Rec.Store.ID, Rec.Comp.ID, Num, Rec.Price);  //добавление на склад
                 break;

            // Handled the same way as a receipt, by finding a matching stock entry and removing
            // the quantity from it.
            case ClassRec.enumEvent.Restock:
                 StockID = DB.StockIDFind(Rec.Store.ID, Rec.Comp.ID, Num, Rec.Price);
                 if (StockID != 0)
                     Res = DB.StockSub(StockID, Num);                           //списание со склада (в случае если отменяли приход только этой записью)
                 break;

           }

           // Res is still false if no stock entry matched, the stock call failed, or the event
           // code has no case above; the user may then delete the log record without changing
           // stock.
           if (!Res)
            {//Невозможно откорректировать остаток
             Quest = MessageBox.Show(ClassLoc.St("Наличие компонентов изменено после отменяемой операции|Availability of components changed after the canceled operation") +Environment.NewLine+
                                     ClassLoc.St("Корректировка остатков невозможна|Cancel the operation impossible") +                 Environment.NewLine+
                                     ClassLoc.St("Удалить запись из журнала операций?|Delete this record from the event log?"),
                                     ClassLoc.Str("ConfirmationRequired"),
                                     MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
             // Declining here leaves the stock and the log as they were.
             if (Quest != DialogResult.Yes) return;
            }

           // The record leaves the list only after the database delete succeeds, so the grid never
           // drops a row that is still stored.
           if (!DB.RecDel(Rec.ID))                                              //Удаление записи из БД
            {
             MessageBox.Show(ClassLoc.Str("FailedSaveData"),                    //"Не удалось выполнить сохранение в базе данных"
                             ClassLoc.Str("Save"),
                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
             return ;                                                           //запись не удалилась
            }

           // Removing it from the bound list and redrawing updates the grid and the record count
           // without reloading from the database.
           Recs.Remove(Rec);                                                    //Удалим из списка
           grid.Invalidate();                                                   //перерисуем
           statusCount.Text = Recs.Count.ToString();                            //Количество записей
         }
        }
        //------------------------------------------------------------------------------------------
        //Фильтр выборки
        private void toolFilter_Click(object sender, EventArgs e)
        {
         // The dialog gets the form's own Filter object, and the reload after OK uses that object
         // as it stands when the dialog closes.
         using (FormLogFind Find = new FormLogFind(DB, Config, Filter))         //фильтр поиска компонентов
         {
          // Any result other than OK leaves the grid and the count as they were.
          DialogResult Quest = Find.ShowDialog(this);
          if (Quest == DialogResult.OK)
           RefreshData();
         }
        }
        //------------------------------------------------------------------------------------------
        //Настройка таблицы
        private void toolCustom_Click(object sender, EventArgs e)
        {
         // Opens the same table settings menu that the constructor attached to the grid.
         TabMenu.Show();
        }
       //-------------------------------------------------------------------------------------------
       //Пронумеруем строки согласно сортировке
       private void grid_Sorted(object sender, EventArgs e)
        {
         // After a sort the SN cells are rewritten as 1 to RowCount in display order, so the first
         // visible row reads 1 whatever its earlier number was.
         for (int i = 0; i < grid.RowCount; i++)
          grid.Rows[i].Cells["SN"].Value = (i + 1).ToString();
        }
       //-------------------------------------------------------------------------------------------
       //Сменилась позиция выбора записи
       private void grid_CurrentCellChanged(object sender, EventArgs e)
        {
         // Reset first and then enabled only when all three conditions below hold.
         toolDel.Enabled = false;
         if ( ( grid.DataSource != null )  &&                                   //таблица с данными
              ( grid.CurrentRow != null )  &&                                   //есть выбранная запись
              ( DB.Users.ActiveUser.GrantCancel  )            )                 //Есть право на отмену
          toolDel.Enabled = true;
        }
        //-------------------------------------------------------------------------------------------
        //экспортируем данные из таблицы
        private void toolSave_Click(object sender, EventArgs e)
        {//данный будут экспортированы с учётом фильтра и порядка сортировки таблицы
         // The records are passed as objects together with the grid; a message appears only when
         // the export reports success, and a false result shows nothing.
         if (ClassExport.Save(Recs.ToList<object>(), grid))
          MessageBox.Show(ClassLoc.Str("ExportIsCompleted"),
                          ClassLoc.Str("ExportToFile"),
                          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        //-------------------------------------------------------------------------------------------
        //Печать
        //Если OnlyPreview - true - только предварительный просмотр
        private bool Print(bool OnlyPreview)
        {
         // The report file is named by the configuration; a load failure returns false, which the
         // callers report as an unavailable printer.
         Report R = ClassPrint.LoadReport(Config.ReportEventLog);               //загрузка отчёта
         if (R == null) return false;                                           //ошибка загрузки отчёта

         ClassPrintLo RepLst = new ClassPrintLo(Config);
         // The filter is passed together with a list copy of the records, and the report is only
         // previewed when OnlyPreview is true.
         return RepLst.Print(OnlyPreview, R, Filter, Recs.ToList());  //вывод на печать
        }
        //--------------------------------------------------------------------------------------------
        //загрузим данные в окне
        private void RefreshData()
        {
         // The grid stays bound to the same Recs object, so this method does not set the data
         // source again, only the count label.
         DB.RecsLoad(Filter, Recs);                                       //загрузка записей соответствующих данным фильтра.
         statusCount.Text = Recs.Count.ToString();                        //Количество записей
        }
        //--------------------------------------------------------------------------------------------------------
        //обновить данные
        private void toolRefresh_Click(object sender, EventArgs e)
        {//Загрузим данные в окне
         RefreshData();
        }
        //--------------------------------------------------------------------------------------------------------
        //Если окно в режиме максимально развернутом - вернём в масштабированном режиме
        private void FormLog_Resize(object sender, EventArgs e)
        {
         // A maximized window is returned to the normal state and sized from the parent's client
         // area: for a 1200 by 800 area the form becomes 1190 by 700 at the top left corner.
         if (WindowState == FormWindowState.Maximized)                                //окно панели в максимально развернутом режиме
          {
           WindowState = FormWindowState.Normal;
           Size        = MdiParent.ClientSize;
           this.Height = this.Height - 100;
           this.Width  = this.Width  - 10;
           Location    = new Point(0, 0);
          }
        }
        //--------------------------------------------------------------------------------------------------------
    }
}
