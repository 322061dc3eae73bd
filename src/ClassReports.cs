using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lorsarix;

namespace Comp
{
    /// <summary>
    /// Отчёты без своего окна: динамика цен компонента, оборот за период, применяемые компоненты
    /// </summary>
    public static class ClassReports
    {
        //Динамика цен: компонент и период в окне FormFilters, затем приходы компонента
        public static void PriceDynamics(IWin32Window Owner, ClassDB DB, ClassConfig Config, bool OnlyPreview)
        {
            ClassFilterRec Filter = new ClassFilterRec();
            if (new FormFilters(Filter).ShowDialog(Owner) != DialogResult.Yes) return;
            Filter.Event = (int)ClassRec.enumEvent.Receipt;                     //цены поступлений
            List<ClassRec> Recs = new List<ClassRec>();
            DB.RecsLoadByComponent(Filter, Recs);
            string Comp = Filter.CompID != 0 ? Filter.CompName : ClassLoc.Str("AllComponents");
            string Period = Filter.IsPeriod ? PeriodText(Filter.DTBegin, Filter.DTEnd) : ClassLoc.St("За все время|All Time");
            Print(Config.ReportPriceDynamics, OnlyPreview, R => new ClassPrintDy(Config).Print(OnlyPreview, R, Period, Comp, Recs));
        }

        //Оборот: период, затем итоги прихода и расхода по компонентам
        public static void Turnover(IWin32Window Owner, ClassDB DB, ClassConfig Config, bool OnlyPreview)
        {
            DialogPeriod Dlg = new DialogPeriod(DateTime.Today.AddDays(1 - DateTime.Today.Day), DateTime.Today);
            if (Dlg.ShowDialog(Owner) != DialogResult.OK) return;
            List<ClassRec> Recs = new List<ClassRec>();
            DB.RecsLoadByComponents(Dlg.DateBegin, Dlg.DateEnd, Recs);
            List<ClassRecPrim> Sums = TurnoverSums(Recs);
            Print(Config.ReportMovementReport, OnlyPreview, R => new ClassPrintOb(Config).Print(OnlyPreview, R, PeriodText(Dlg.DateBegin, Dlg.DateEnd), Sums));
        }

        /// <summary>
        /// Итоги по компонентам из записей, упорядоченных по имени компонента: приход и возврат
        /// идут в приход, расход в расход. Операция записи, если её нет - вид накладной.
        /// </summary>
        public static List<ClassRecPrim> TurnoverSums(List<ClassRec> Recs)
        {
            List<ClassRecPrim> Sums = new List<ClassRecPrim>();
            foreach (ClassRec Rec in Recs)
            {
                ClassRec.enumEvent Event = Rec.EventCode != ClassRec.enumEvent.None ? Rec.EventCode : (ClassRec.enumEvent)Rec.Doc.Kind;
                if (Event == ClassRec.enumEvent.None) continue;
                if (Sums.Count == 0 || Sums[Sums.Count - 1].CompName != Rec.CompName)
                    Sums.Add(new ClassRecPrim { SN = Sums.Count + 1, CompName = Rec.CompName });
                ClassRecPrim Sum = Sums[Sums.Count - 1];
                if (Event == ClassRec.enumEvent.Issue) { Sum.CountOut += Rec.Num; Sum.SummaOut += Rec.Summa; }
                else { Sum.CountIn += Rec.Num; Sum.SummaIn += Rec.Summa; }
            }
            return Sums;
        }

        //Применяемые компоненты: вся комплектация изделий
        public static void UsedComponents(ClassDB DB, ClassConfig Config, bool OnlyPreview)
        {
            ClassList<ClassRecPrim> Recs = new ClassList<ClassRecPrim>();
            DB.ComplectLoadAll(Recs);
            Print(Config.ReportUsedComponents, OnlyPreview, R => new ClassPrintPrA(Config).Print(OnlyPreview, R, Recs.ToList()));
        }

        public static string PeriodText(DateTime Begin, DateTime End)
        {
            return ClassLoc.Str("PeriodFrom") + " " + Begin.ToShortDateString() + " " + ClassLoc.Str("PeriodTo") + " " + End.ToShortDateString();
        }

        //Просмотр или печать отчёта; шаблон не загружен или принтера нет - сообщение
        private static void Print(string File, bool OnlyPreview, Func<Report, bool> Print)
        {
            Report R = ClassPrint.LoadReport(File);
            if (R == null || !Print(R))
                MessageBox.Show(ClassLoc.Str("PrinterNotAvailable"), ClassLoc.Str(OnlyPreview ? "Preview" : "Print"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
