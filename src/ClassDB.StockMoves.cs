/*
 * Keeps per-store component quantities in the Stock table with parameterised OleDb commands, all
 * bound to the shared Transaction field. StockAdd and StockSub are the building blocks: StockAdd
 * raises an existing store/component row or inserts a new one, and StockSub lowers a row or
 * deletes it when the quantity reaches zero. StockMove, EventAdd and EventSub each begin a
 * transaction on Connection, run these steps, and roll back on the first false result, committing
 * only when every step succeeds. EventAdd and EventSub also write a history record through RecAdd.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Comp
{
    public partial class ClassDB
    {
        #region Склад

        private bool StockUpdate(int ID, bool Plus, int DeltaNum, float Price)
        {
            string sql = "UPDATE Stock";
            // With Plus true, Num 10 and DeltaNum 3 give 13, and with Plus false they give 7.
            if (!Plus)
                sql += " SET [Num] = [Num] - @Num";
            else
                sql += " SET [Num] = [Num] + @Num";
            if (Price > 0)
            {
                sql += ", [Price] = @Price";
            }

            sql += " WHERE [ID] = @ID";

            OleDbCommand sqlComm = new OleDbCommand(sql, Connection);
            // A command on a connection with a pending transaction must carry that transaction.
            // Otherwise execution throws, and the catch turns that into false.
            sqlComm.Transaction = Transaction;
            sqlComm.Parameters.AddWithValue("@Num", DeltaNum);
            if (Price > 0)
            {
                sqlComm.Parameters.AddWithValue("@Price", Price);
            }
            sqlComm.Parameters.AddWithValue("@ID", ID);
            try
            {
                sqlComm.ExecuteNonQuery();
            }            
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike the delta overload, this overwrites Num and Price with absolute values and always
        /// writes the price. It matches the row by Comp.StockID.
        /// </summary>
        public bool StockUpdate(ClassComponentEx Comp)
        {
            string sql = "UPDATE Stock SET [Num] = @Num, [Price] = @Price";

            sql += " WHERE [ID] = @ID";

            OleDbCommand sqlComm = new OleDbCommand(sql, Connection);
            sqlComm.Transaction = Transaction;
            sqlComm.Parameters.AddWithValue("@Num", Comp.Num);
            sqlComm.Parameters.AddWithValue("@Price", Comp.Price);
            sqlComm.Parameters.AddWithValue("@ID", Comp.StockID);
            try
            {
                sqlComm.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }

        public bool StockInventoryUpdate(int StoreID, int CompID, DateTime Data)
        {
            string sql = "UPDATE [Stock] SET [Data] = @Data";
            // [ID] > 0 is a base condition, so each optional filter can start with AND.
            sql += " WHERE [ID] > 0";
            // A StoreID or CompID of 0 means no filter on that column. For example, StoreID 5 with
            // CompID 0 dates every row of store 5.
            if (StoreID != 0)
                sql += " AND [Store] = @StoreID";
            if (CompID != 0)
                sql += " AND [Comp] = @CompID";
            OleDbCommand sqlComm = new OleDbCommand(sql, Connection);
            sqlComm.Transaction = Transaction;
            sqlComm.Parameters.AddWithValue("@Data", Data);
            if (StoreID != 0)
                sqlComm.Parameters.AddWithValue("@StoreID", StoreID);
            if (CompID != 0)
                sqlComm.Parameters.AddWithValue("@CompID", CompID);
            try
            {
                sqlComm.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The affected row count is not checked, so deleting an ID with no row still returns true.
        /// </summary>
        public bool StockDelete(int ID)
        {
            string sql = "DELETE FROM Stock WHERE [ID] = @ID";

            OleDbCommand sqlComm = new OleDbCommand(sql, Connection);
            sqlComm.Transaction = Transaction;
            sqlComm.Parameters.AddWithValue("@ID", ID);
            try
            {
                sqlComm.ExecuteNonQuery();
            }
            catch 
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// If a row already exists for the store/component pair, Num is added to the first one
        /// found. Otherwise a new row is inserted.
        /// </summary>
        public bool StockAdd(int StoreID, int CompID, int Num, float Price)
        {
            string sql = "SELECT * FROM Stock WHERE [Store] = @Store AND [Comp] = @Comp";

            OleDbCommand sqlComm = new OleDbCommand(sql, Connection);
            sqlComm.Transaction = Transaction;
            sqlComm.Parameters.AddWithValue("@Store", StoreID);
            sqlComm.Parameters.AddWithValue("@Comp", CompID);
            Adapter.SelectCommand = sqlComm;
            DataSet ds = new DataSet();
            // Fill sits outside any try, so a failed query throws instead of returning false.
            Adapter.Fill(ds);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow Row = ds.Tables[0].Rows[0];
                int ID = (int)Row["ID"];
                if (!StockUpdate(ID, true, Num, Price))
                    return false;
            }
            else
            {
                if (!StockInsert(StoreID, CompID, Num, Price))
                    return false;
            }

            return true;
        }

        public bool StockSub(int StockID, int SubNum)
        {
            // Without negative stocks, PrevNum 10 and SubNum 3 update the row to 7, while SubNum
            // 10 deletes it. SubNum 12 matches neither branch, so Res stays false and nothing
            // changes.
            if (!FormMain.Conf.AllowNegativeStocks)
            {
                int PrevNum = StockNum(StockID);
                bool Res = false;
                if (PrevNum > SubNum)
                    Res = StockUpdate(StockID, false, SubNum, 0);
                else
                    if (PrevNum == SubNum)
                        Res = StockDelete(StockID);
                if (!Res)
                    return false;

                // The quantity is read again after the change to confirm it did not drop below
                // zero.
                PrevNum = StockNum(StockID);
                if (PrevNum < 0)
                    return false;
            }
            else
            {
                // Negative stock is allowed
                int PrevNum = StockNum(StockID);
                bool Res = false;
                // Here, PrevNum 2 and SubNum 5 leave the row at -3. Only an exact match deletes
                // the row.
                if (PrevNum != SubNum)
                    Res = StockUpdate(StockID, false, SubNum, 0);
                else
                {
                    Res = StockDelete(StockID);
                }
                if (!Res)
                    return false;

                int CurrNum = StockNum(StockID);
                // This confirms the update landed exactly, for example 2 - 5 must read back as -3.
                if (PrevNum - SubNum != CurrNum)
                    return false;
            }

            return true;
        }

        public bool StockMove(int newStoreID, ClassComponentEx obj, int Num)
        {
            // The transaction is stored in the shared field so the commands built inside StockSub
            // and StockAdd join it.
            Transaction = Connection.BeginTransaction();
            // Takes the quantity out of the old store
            if (!StockSub(obj.StockID, Num))
            {
                Transaction.Rollback();
                return false;
            }

            // Puts it into the new store
            if (!StockAdd(newStoreID, obj.ID, Num, obj.Price))
            {
                // Rolling back here also undoes the subtraction already made from the old store.
                Transaction.Rollback();
                return false;
            }

            Transaction.Commit();
            return true;
        }

        #endregion

        #region События

        // Receipt into stock
        public bool EventAdd(ClassComponentEx Comp)
        {
            // The stock change and the Receipt record are committed together or not at all.
            Transaction = Connection.BeginTransaction();
            // Adds to stock
            if (!StockAdd(Comp.Store.ID, Comp.ID, Comp.Num, Comp.Price))
            {
                Transaction.Rollback();
                return false;
            }

            // Writes the history record (Rec)
            ClassRec Rec = new ClassRec();
            Rec.EventCode = ClassRec.enumEvent.Receipt;
            Rec.Comp = Comp;
            Rec.Num = Comp.Num;
            Rec.Price = Comp.Price;

            if (!RecAdd(0, Rec))
            {
                Transaction.Rollback();
                return false;
            }

            Transaction.Commit();
            return true;

        }

        // Issue from stock
        public bool EventSub(ClassComponentEx Comp, int SubNum)
        {
            // If StockSub refuses the quantity, no history record is written.
            Transaction = Connection.BeginTransaction();
            // Takes it out of stock
            if (!StockSub(Comp.StockID, SubNum))
            {
                Transaction.Rollback();
                return false;
            }


            // Writes the history record (Rec)
            ClassRec Rec = new ClassRec();
            Rec.EventCode = ClassRec.enumEvent.Issue;
            Rec.Comp = Comp;
            Rec.Num = SubNum;
            // An issue is recorded at the sale price, while a receipt uses the purchase price
            // Comp.Price.
            Rec.Price = Comp.SalePrice;

            if (!RecAdd(0, Rec))
            {
                Transaction.Rollback();
                return false;
            }

            Transaction.Commit();
            return true;

        }

        #endregion

        #region Структуры и типы

        /// <summary>
        /// Обновление списка позиций заказа
        /// </summary>
        public delegate void DelegateOrderPosRefresh();

        /// <summary>
        /// Обновление списка платёжных поручений
        /// </summary>
        public delegate void DelegatePayOrderRefresh();

        public struct structInfo
        {
            public int Version;             // Версия базы данных, сравнивается с ClassDB.Version
            public bool Login;              // Вход по паролю обязателен
            public bool Mode;               // Столбец Mode таблицы Info, хранится без изменений
            public int CurrID;              // ID основной валюты
        }
        #endregion
    }
}
