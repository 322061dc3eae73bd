/*
 * Holds the default key combination for each of eight hotkey functions, stored as the int value of
 * a Windows Forms Keys combination; ClassFuncKeys reads and changes these values and compares them
 * with pressed keys.
 */
using System.Windows.Forms;

namespace Comp
{        
    public class ClassFKeys
    {
        public int OpenComp { get; set; }
        public int OpenStock { get; set; }
        public int OpenLog { get; set; }
        public int MenuView { get; set; }
        public int MenuAdd { get; set; }
        public int MenuFind { get; set; }
        public int MenuSelect { get; set; }
        public int MenuClose { get; set; }



        public ClassFKeys()
        {
            // Modifiers are or-ed into the key code, so Shift+C is one int that CheckKey must
            // match exactly.
            OpenComp = (int)(Keys.Shift | Keys.C);
            OpenStock = (int)Keys.F10;
            OpenLog = (int)(Keys.Control | Keys.L);
            MenuView = (int)(Keys.Alt | Keys.V);
            MenuAdd = (int)(Keys.Alt | Keys.A);
            MenuFind = (int)(Keys.Control | Keys.F);
            MenuSelect = (int)(Keys.Control | Keys.S);
            MenuClose = (int)Keys.Escape;
        }
    }
}
