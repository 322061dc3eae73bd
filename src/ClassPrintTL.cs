/*
 * Prints a task schedule: one table row per ClassTask with date, name, duration, topic, priority,
 * note and state, and no report-level fields. Print stores the task list and the row count, sizes
 * the preview by page orientation, and either previews or prints. The document pulls each cell
 * through _Doc_EventFieldTable while laying out pages, so the list must not change while a dialog
 * is open.
 */
using System.Collections.Generic;


using Lorsarix;


namespace Comp
{
    #region Расписание дел

    public class ClassPrintTL : ClassPrint
    {
        private ClassConfig Config;
        private List<ClassTask> Recs;

        private ClassDocument _Doc;

        // Конструктор
        public ClassPrintTL(ClassConfig objConfig)
        {
            Config = objConfig;
            _Doc = new ClassDocument();
            _Doc.EventFieldTable += new ClassDocument.EventHandlerFieldTable(_Doc_EventFieldTable);
        }

        #region Формирование и печать расписания

        // Формирование
        private void _Doc_EventFieldTable(string Field, int RowIndex, ref string Value)
        {
            // The serial number comes from the row position, not from the task, so it always runs
            // 1, 2, 3 in list order.
            if (Field == "SN") { Value = (RowIndex + 1).ToString(); };
            // Dates use the current culture's short date pattern and show only the date part, so
            // the same task prints differently under different regional settings.
            if (Field == "Data") { Value = Recs[RowIndex].Data.ToShortDateString(); };
            if (Field == "Name") { Value = Recs[RowIndex].Name; };
            // Duration, and Priority below, are printed with their default ToString and no format
            // string.
            if (Field == "Duration") { Value = Recs[RowIndex].Duration.ToString(); };
            if (Field == "Topic") { Value = Recs[RowIndex].Topic; };
            if (Field == "Priority") { Value = Recs[RowIndex].Priority.ToString(); };
            if (Field == "Note") { Value = Recs[RowIndex].Note; };
            if (Field == "State") { Value = Recs[RowIndex].StateName; };
        }
        // Печать
        public bool Print(bool OnlyPreview, Report objReport, List<ClassTask> objRecs)
        {
            _Doc.Rep = objReport;
            _Doc.RowCount = objRecs.Count;

            Recs = objRecs;

            if (OnlyPreview)
            {
                using (System.Windows.Forms.PrintPreviewDialog objPreview = new System.Windows.Forms.PrintPreviewDialog())
                {
                    objPreview.UseAntiAlias = true;

                    objPreview.Document = _Doc.Document;

                    // Landscape pages are previewed in a 950 by 670 window at 80% zoom, portrait
                    // pages in 860 by 660 at full size.
                    if (objReport.Page.Orientation == Lorsarix.ClassPage.ePage.Landscape)
                    {
                        objPreview.Width = 950;
                        objPreview.Height = 670;
                        objPreview.PrintPreviewControl.Zoom = 0.8;
                    }
                    else
                    {
                        objPreview.Width = 860;
                        objPreview.Height = 660;
                        objPreview.PrintPreviewControl.Zoom = 1;
                    }

                    try
                    {
                        if (objPreview.Document.PrinterSettings.IsValid)
                        {
                            objPreview.ShowDialog();
                        }
                        else
                        {
                            return false;
                        }
                    }
                    catch
                    { return false; }
                }
            }
            else
            {
                System.Windows.Forms.PrintDialog objPrint = new System.Windows.Forms.PrintDialog();

                objPrint.Document = _Doc.Document;

                System.Windows.Forms.DialogResult Dialog = objPrint.ShowDialog();

                // Any result other than OK, such as Cancel, returns true and prints nothing.
                if (Dialog != System.Windows.Forms.DialogResult.OK)
                {
                    return true;
                }

                try
                {
                    // An invalid printer selection returns false, and exceptions from the print
                    // job are caught and also return false.
                    if (objPrint.Document.PrinterSettings.IsValid)
                    {
                        _Doc.Document.Print();
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                { return false; }
            }

            return true;
        }
        #endregion
    }
    #endregion
}
