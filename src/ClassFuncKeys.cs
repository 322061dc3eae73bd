/*
 * Links the eight hotkey functions to the key combinations kept in a ClassFKeys object. CheckKey
 * maps a pressed key to a function. GetSymbolByFunction turns a function's key into readable text
 * through GetKeySymbols, and SetKey stores a new key for a function. Each works field by field
 * with a switch or a chain of ifs, so a new function needs a new enum member, a ClassFKeys
 * property, an entry in eFunctions and a case in all three methods.
 */
using System.Windows.Forms;

namespace Comp
{
    // Функции, вызываемые клавишами; значения от eFuncOpenComp до eFuncMenuClose равны индексам в eFunctions
    public enum enumFunction { eFuncOpenComp, eFuncOpenStock, eFuncOpenLog, eFuncMenuView, eFuncMenuAdd, eFuncMenuFind, eFuncMenuSelect, eFuncMenuClose, eFuncNone }

    public static class ClassFuncKeys       // Клавиши активизации функций
    {
        /// <summary>
        /// Because entry i equals (enumFunction)i, eFunctions[(int)f] gives back f for every
        /// function but eFuncNone, whose index 8 lies past the end.
        /// </summary>
        public static enumFunction[] eFunctions = { enumFunction.eFuncOpenComp,      // Index equal enumFunction
                                                    enumFunction.eFuncOpenStock,
                                                    enumFunction.eFuncOpenLog,
                                                    enumFunction.eFuncMenuView,
                                                    enumFunction.eFuncMenuAdd,
                                                    enumFunction.eFuncMenuFind,
                                                    enumFunction.eFuncMenuSelect,
                                                    enumFunction.eFuncMenuClose };

        public static string GetKeySymbols(Keys key)
        {
            // Masking with KeyCode strips the modifier bits, so Keys.Control | Keys.F yields F
            // here.
            string str = (key & Keys.KeyCode).ToString();

            // Each prefix goes in front of the text so far, so the last one added ends up first:
            // Ctrl+Shift+A prints as Shift+Ctrl+A, and all three modifiers give
            // Shift+Ctrl+Alt+key.
            if ((key & Keys.Alt) != 0) str = "Alt+" + str;
            if ((key & Keys.Control) != 0) str = "Ctrl+" + str;
            if ((key & Keys.Shift) != 0) str = "Shift+" + str;

            return str;
        }

        public static enumFunction CheckKey(ClassFKeys FKeys, Keys PressKey)    // Если клавиша найдена, вернёт соответствующую команду, иначе вернёт eFuncNone
        {
            // The pressed value must equal a stored one including modifiers, so Ctrl+F matches
            // MenuFind but F alone does not; if two functions share a key, the one tested first
            // wins, in enum order.
            if (FKeys.OpenComp == (int)PressKey) return enumFunction.eFuncOpenComp;
            if (FKeys.OpenStock == (int)PressKey) return enumFunction.eFuncOpenStock;
            if (FKeys.OpenLog == (int)PressKey) return enumFunction.eFuncOpenLog;
            if (FKeys.MenuView == (int)PressKey) return enumFunction.eFuncMenuView;
            if (FKeys.MenuAdd == (int)PressKey) return enumFunction.eFuncMenuAdd;
            if (FKeys.MenuFind == (int)PressKey) return enumFunction.eFuncMenuFind;
            if (FKeys.MenuSelect == (int)PressKey) return enumFunction.eFuncMenuSelect;
            if (FKeys.MenuClose == (int)PressKey) return enumFunction.eFuncMenuClose;            
            return enumFunction.eFuncNone;
        }

        public static string GetSymbolByFunction(ClassFKeys FKeys, enumFunction Func)      // Вернуть строку быстрой клавиши из структуры по команде Func
        {
            // eFuncNone and any value outside the enum fall through to an empty string.
            switch (Func)
            {
                case enumFunction.eFuncOpenComp: return GetKeySymbols((Keys)FKeys.OpenComp);
                case enumFunction.eFuncOpenStock: return GetKeySymbols((Keys)FKeys.OpenStock);
                case enumFunction.eFuncOpenLog: return GetKeySymbols((Keys)FKeys.OpenLog);
                case enumFunction.eFuncMenuView: return GetKeySymbols((Keys)FKeys.MenuView);
                case enumFunction.eFuncMenuAdd: return GetKeySymbols((Keys)FKeys.MenuAdd);
                case enumFunction.eFuncMenuFind: return GetKeySymbols((Keys)FKeys.MenuFind);
                case enumFunction.eFuncMenuSelect: return GetKeySymbols((Keys)FKeys.MenuSelect);
                case enumFunction.eFuncMenuClose: return GetKeySymbols((Keys)FKeys.MenuClose);
            }
            return "";
        }

        public static void SetKey(ClassFKeys FKeys, enumFunction Func, Keys NewKey)       // Поменять клавишу активной функции в структуре
        {
            // No check is made for a key already used by another function; with duplicates,
            // CheckKey returns only the earlier one. eFuncNone changes nothing.
            switch (Func)
            {
                case enumFunction.eFuncOpenComp: FKeys.OpenComp = (int)NewKey; break;
                case enumFunction.eFuncOpenStock: FKeys.OpenStock = (int)NewKey; break; 
                case enumFunction.eFuncOpenLog: FKeys.OpenLog = (int)NewKey; break;
                case enumFunction.eFuncMenuView: FKeys.MenuView = (int)NewKey; break;
                case enumFunction.eFuncMenuAdd: FKeys.MenuAdd = (int)NewKey; break;
                case enumFunction.eFuncMenuFind: FKeys.MenuFind = (int)NewKey; break;
                case enumFunction.eFuncMenuSelect: FKeys.MenuSelect = (int)NewKey; break;
                case enumFunction.eFuncMenuClose: FKeys.MenuClose = (int)NewKey; break;
            }
        }
    }

}
