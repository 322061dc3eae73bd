/*
 * Reads and writes bill-of-materials rows (Complect), kits and their contents (Kit, Kits),
 * alternative components (AltComps) and purchase orders (Orders) through the class's shared
 * Connection and Adapter. Loaders fill a caller's list from a DataSet, number rows from 1 into SN,
 * leave fields at their defaults for NULL columns, and return false only when the connection is
 * not open. Writers return false, or 0 for insert methods returning an ID, when ExecuteNonQuery
 * throws. Multi-step deletes start a transaction in the shared Transaction field, and the
 * child-row delete methods attach that same field, so they run inside it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;

namespace Comp
{
    public partial class ClassDB
    {
        ///Загрузка комплектации компонента и запись в Recs
        public bool ComplectLoadByComponent(Int32 ComponentID, List<ClassRecPrim> Recs)
        {
            // Appends to Recs without clearing it, so SN restarts at 1 even if Recs already holds
            // rows.
            string sql;
            OleDbCommand cmd;
            DataSet ds;

            //Состояние подключения к базе
            if (Connection.State != ConnectionState.Open)
            {
                // Recs is left exactly as passed in when the connection is closed.
                return false;
            }

            // One row per BOM line of this component, joined to its product so the name is
            // available; rows are sorted by product name, so SN follows that order.
            sql = "SELECT Complect.*, Product.Name" +
                  " FROM Complect" +
                  " LEFT JOIN Product ON (Complect.Product = Product.ID)" +
                  " WHERE [Component] = @ComponentID" +
                  " ORDER BY [Product.Name]";
            cmd = new OleDbCommand(sql, this.Connection);
            // OLE DB binds parameters by position, not by name, so in every command here the Add
            // calls must follow the order of the placeholders in the SQL.
            cmd.Parameters.AddWithValue("@ComponentID", ComponentID);
            this.Adapter.SelectCommand = cmd;
            ds = new DataSet();
            // Fill opens nothing itself here because the connection was checked open; the result
            // lands in ds.Tables[0].
            this.Adapter.Fill(ds);

            Int32 SN = 0;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                SN += 1;
                ClassRecPrim Rec = new ClassRecPrim();
                Rec.SN = SN;
                // Name comes from the joined Product table; the cast assumes it is not NULL,
                // unlike Position, which is checked.
                Rec.ProductName = (String)row["Name"];
                if (!row.IsNull("Position"))
                {
                    Rec.Position = (String)row["Position"];
                }
                // Num is the quantity of the component on this BOM line.
                Rec.Count = (Int32)row["Num"];
                Recs.Add(Rec);
            }

            return true;
        }
        ///Загрузка всей комплектации и запись в Recs
        public bool ComplectLoadAll(ClassList<ClassRecPrim> Recs)
        {
            // Unlike ComplectLoadByComponent, this clears the list first, so a closed connection
            // yields an empty Recs and false.
            string sql;
            OleDbCommand cmd;
            DataSet ds;

            //Очистка
            Recs.Clear();

            //Состояние подключения к базе
            if (Connection.State != ConnectionState.Open)
            {
                return false;
            }

            //Загрузка данных
            sql = "SELECT COUNT(Complect.Product) AS X, SUM(Complect.Num) AS Y, Component.Name, Body.Name, [Unit.Symbol]" +
                  " FROM ((Complect" +
                  " LEFT JOIN Component ON (Complect.Component = Component.ID))" +
                  " LEFT JOIN Body ON (Component.Body = Body.ID))" +
                  " LEFT JOIN Unit ON (Component.UnitID = Unit.ID)" +
                  " GROUP BY [Component.Name], [Body.Name], [Unit.Symbol]" +
                  " ORDER BY [Component.Name]";
            cmd = new OleDbCommand(sql, Connection);
            Adapter.SelectCommand = cmd;
            ds = new DataSet();
            Adapter.Fill(ds);

            int SN = 0;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                SN += 1;
                ClassRecPrim Rec = new ClassRecPrim();
                Rec.SN = SN;
                // Columns from joined tables keep their table prefix in the DataRow, so they are
                // read as "Component.Name", "Body.Name" and "Unit.Symbol".
                Rec.CompName = (string)row["Component.Name"];
                if (!row.IsNull("Body.Name"))
                {
                    Rec.BodyName = (string)row["Body.Name"];
                }
                // Convert.ToInt32 accepts whatever numeric type the COUNT and SUM aggregates come
                // back as, where a direct (Int32) cast would require exactly Int32.
                Rec.Products = Convert.ToInt32(row["X"]);
                Rec.Count = Convert.ToInt32(row["Y"]);
                if (!row.IsNull("Unit.Symbol"))
                {
                    Rec.sUnit = (string)row["Unit.Symbol"];
                }
                Recs.Add(Rec);
            }

            return true;
        }
        ///Добавление записи комплектации
        public bool ComplectAdd(ClassBOM obj)
        {
            string sql;
            OleDbCommand cmd;

            //Разделение позиции на два поля
            string Position = "";
            string PositionEx = "";
            // The position text is split across two columns at 255 characters. Example: a
            // 300-character string stores characters 0–254 in Position and the remaining 45 in
            // PositionEx; 255 or fewer leaves PositionEx empty. obj.Position must be non-null
            // because its Length is read.
            if (obj.Position.Length <= 255)
            {
                Position = obj.Position;
                PositionEx = "";
            }
            else
            {
                Position = obj.Position.Substring(0, 255);
                PositionEx = obj.Position.Substring(255);
            }

            //Добавление
            sql = "INSERT INTO Complect ([Product], [Component], [Position], [PositionEx], [Num], [Note], [Block])" +
                  " VALUES (@Product, @Component, @Position, @PositionEx, @Num, @Note, @Block)";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@Product", obj.Product);
            // Only the component's ID is stored; obj.Comp must be non-null.
            cmd.Parameters.AddWithValue("@Component", obj.Comp.ID);
            cmd.Parameters.AddWithValue("@Position", Position);
            cmd.Parameters.AddWithValue("@PositionEx", PositionEx);
            cmd.Parameters.AddWithValue("@Num", obj.Num);
            cmd.Parameters.AddWithValue("@Note", obj.Note);
            // Blocked is written to the [Block] column.
            cmd.Parameters.AddWithValue("@Block", obj.Blocked);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // Any exception from the insert is swallowed and reported only as false.
                return false;
            }

            return true;
        }
        /// <summary>
        /// Редактирование записи комплектации
        /// </summary>
        public bool ComplectEdit(ClassBOM obj)
        {
            string sql;
            OleDbCommand cmd;

            //Разделение позиции на два поля
            string Position = "";
            string PositionEx = "";
            // Same 255-character split as ComplectAdd, so a record edited here reads back the same
            // way it was added.
            if (obj.Position.Length <= 255)
            {
                Position = obj.Position;
                PositionEx = "";
            }
            else
            {
                Position = obj.Position.Substring(0, 255);
                PositionEx = obj.Position.Substring(255);
            }

            //Обновление
            sql = "UPDATE Complect SET [Position] = @Position, [PositionEx] = @PositionEx," +
                  " [Num] = @Num, [Note] = @Note, [Block] = @Block WHERE [ID] = @ID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@Position", Position);
            cmd.Parameters.AddWithValue("@PositionEx", PositionEx);
            cmd.Parameters.AddWithValue("@Num", obj.Num);
            cmd.Parameters.AddWithValue("@Note", obj.Note);
            cmd.Parameters.AddWithValue("@Block", obj.Blocked);
            // @ID is added last because it is the last placeholder in the SQL, as positional
            // binding needs.
            cmd.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
        ///Удаление всех комплектаций
        public bool ComplectsDel()
        {
            string sql;
            OleDbCommand cmd;

            //Удаление комплектаций
            sql = "DELETE * FROM Complect";
            cmd = new OleDbCommand(sql, Connection);
            // Attaches the shared Transaction so a caller that has begun one can include this
            // delete in it; this method neither begins nor commits it.
            cmd.Transaction = Transaction;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
        ///Удаление комплектации изделия с заданным идентификатором
        public bool ComplectsDel(Int32 ProductID)
        {
            string sql;
            OleDbCommand cmd;

            //Удаление комплектаций
            sql = "DELETE * FROM Complect WHERE [Product] = @ProductID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Transaction = Transaction;
            cmd.Parameters.AddWithValue("@ProductID", ProductID);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
        ///Удаление одиночной записи комплектации
        public bool ComplectDel(Int32 ID)
        {
            string sql;
            OleDbCommand cmd;

            //Удаление записи
            sql = "DELETE FROM Complect WHERE [ID] = @ID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@ID", ID);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
        ///Поиск записи комплектации с заданным ID изделия
        public bool ComplectFindByProductID(Int32 ProductID)
        {
            string sql;
            OleDbCommand cmd;
            DataSet ds;

            //Поиск записи
            sql = "SELECT * FROM [Complect] WHERE [Product] = @ProductID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@ProductID", ProductID);
            Adapter.SelectCommand = cmd;
            ds = new DataSet();
            Adapter.Fill(ds);

            //Проверка результатов поиска
            if (ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            return true;
        }

        ///Загрузка комплектов
        public bool KitsLoad()
        {
            string sql;
            OleDbCommand cmd;
            DataSet ds;

            //Очистка
            _Kits.Clear();

            //Состояние подключения к базе
            if (Connection.State != ConnectionState.Open)
            {
                return false;
            }

            //Загрузка данных
            ClassKit Kit;
            // Joins the customer name from Providers; kits without a ClientID get NULL there and
            // keep Customer's default values.
            sql = "SELECT Kit.*, [Providers.Name]" +
                  " FROM Kit" +
                  " LEFT JOIN Providers ON (Kit.ClientID = Providers.ID)" +
                  " ORDER BY [Kit.Name]";
            cmd = new OleDbCommand(sql, this.Connection);
            this.Adapter.SelectCommand = cmd;
            ds = new DataSet();
            this.Adapter.Fill(ds);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                Kit = new ClassKit();
                // SN is one more than the current count, giving 1, 2, 3… in name order since the
                // list was just cleared.
                Kit.SN = _Kits.Count + 1;
                Kit.ID = (Int32)row["ID"];
                Kit.Name = (String)row["Name"];
                if (!row.IsNull("Data"))
                {
                    Kit.Data = (DateTime)row["Data"];
                }
                if (!row.IsNull("ClientID"))
                {
                    Kit.Customer.ID = (Int32)row["ClientID"];
                }
                if (!row.IsNull("Providers.Name"))
                {
                    Kit.Customer.Name = (String)row["Providers.Name"];
                }
                // Description is cast without a NULL check, unlike Data and ClientID.
                Kit.Description = (String)row["Description"];
                _Kits.Add(Kit);
            }

            return true;
        }

        ///Удаление всех комплектов
        public bool KitsDel()
        {
            string sql;
            OleDbCommand cmd;

            //Старт транзакции
            Transaction = Connection.BeginTransaction();

            //Удаление компонентов комплектов
            sql = "DELETE * FROM [Kits]";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Transaction = Transaction;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // Rolling back on either failure leaves both tables as they were.
                Transaction.Rollback();
                return false;
            }

            //Удаление комплектов
            cmd.CommandText = "DELETE * FROM [Kit]";
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                Transaction.Rollback();
                return false;
            }

            //Подтверждение транзакции
            Transaction.Commit();

            // Reloads _Kits from the database after the commit; here that yields an empty list,
            // and false if the connection is not open.
            if (!KitsLoad()) { return false; }

            return true;
        }
        ///Добавление комплекта
        public int KitAdd(ClassKit obj)
        {
            string sql;
            OleDbCommand cmd;

            //Добавление комплекта
            sql = "INSERT INTO Kit ([Name], [Data], [ClientID], [Description])" +
                  " VALUES (@Name, @Data, @ClientID, @Description)";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@Name", obj.Name);
            cmd.Parameters.AddWithValue("@Data", obj.Data);
            // A Customer.ID of 0 means no customer and is stored as NULL; KitEdit and the AltComps
            // writers use the same 0-to-NULL rule.
            if (obj.Customer.ID != 0)
            {
                cmd.Parameters.AddWithValue("@ClientID", obj.Customer.ID);
            }
            else
            {
                cmd.Parameters.AddWithValue("@ClientID", DBNull.Value);
            }
            cmd.Parameters.AddWithValue("@Description", obj.Description);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // Returns 0 on a failed insert, so callers treat 0 as failure and any other value
                // as the new kit's ID.
                return 0;
            }

            //Чтение идентификатора добавленного комплекта
            cmd.CommandText = "SELECT @@IDENTITY";
            Int32 ID = (Int32)cmd.ExecuteScalar();

            //Добавление в локальный список
            if (ID != 0)
            {
                obj.ID = ID;
                _Kits.Add(obj);
            }

            return ID;
        }
        ///Изменение комплекта
        public bool KitEdit(ClassKit obj)
        {
            string sql;
            OleDbCommand cmd;

            //Обновление
            sql = "UPDATE [Kit] SET [Name] = @Name, [Data] = @Data, [ClientID] = @ClientID, [Description] = @Description WHERE [ID] = @ID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@Name", obj.Name);
            cmd.Parameters.AddWithValue("@Data", obj.Data);
            if (obj.Customer.ID != 0)
            {
                cmd.Parameters.AddWithValue("@ClientID", obj.Customer.ID);
            }
            else
            {
                cmd.Parameters.AddWithValue("@ClientID", DBNull.Value);
            }
            cmd.Parameters.AddWithValue("@Description", obj.Description);
            cmd.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
        ///Удаление комплекта и составляющих его компонентов
        public bool KitDel(ClassKit obj)
        {
            string sql;
            OleDbCommand cmd;

            //Старт транзакции
            Transaction = Connection.BeginTransaction();

            //Удаление комплектующих
            if (!ComplexsDel(obj.ID))
            {
                Transaction.Rollback();
                return false;
            }

            //Удаление комплекта
            sql = "DELETE FROM [Kit] WHERE [ID] = @ID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@ID", obj.ID);
            cmd.Transaction = Transaction;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                Transaction.Rollback();
                return false;
            }

            //Подтверждение транзакции
            Transaction.Commit();

            //Удаление из локального списка
            _Kits.Remove(obj);

            return true;
        }

        ///Загрузка компонентов комплекта
        public bool ComplexLoad(Int32 KitID, BindingList<ClassComplex> Complex)
        {
            string sql;
            OleDbCommand cmd;
            DataSet ds;

            //Очистка
            Complex.Clear();

            //Состояние подключения к базе
            if (Connection.State != ConnectionState.Open)
            {
                return false;
            }

            //Загрузка данных
            sql = "SELECT Kits.*, Product.Name, Product.Description" +
                  " FROM Kits" +
                  " LEFT JOIN Product ON (Kits.Product = Product.ID)" +
                  " WHERE [Kit] = @KitID ORDER BY [Product.Name]";
            cmd = new OleDbCommand(sql, this.Connection);
            cmd.Parameters.AddWithValue("@KitID", KitID);
            this.Adapter.SelectCommand = cmd;
            ds = new DataSet();
            this.Adapter.Fill(ds);
            Int32 SN = 0;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                SN += 1;
                ClassComplex obj = new ClassComplex();
                obj.SN = SN;
                obj.ID = (Int32)row["ID"];
                obj.KitID = (Int32)row["Kit"];
                // obj.Product must be created by ClassComplex, since only its fields are set here.
                obj.Product.ID = (Int32)row["Product"];
                obj.Product.Name = (String)row["Name"];
                if (!row.IsNull("Description"))
                {
                    obj.Product.Description = (String)row["Description"];
                }
                obj.Num = (Int32)row["Num"];
                Complex.Add(obj);
            }

            return true;
        }
        ///Удаление компонентов комплекта
        public bool ComplexsDel(Int32 KitID)
        {
            string sql;
            OleDbCommand cmd;

            //Удаление компонентов
            sql = "DELETE FROM [Kits] WHERE [Kit] = @KitID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@KitID", KitID);
            cmd.Transaction = Transaction;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
        ///Добавление компонента комплекта
        public bool ComplexAdd(ClassComplex obj)
        {
            string sql;
            OleDbCommand cmd;

            //Добавление компонента
            sql = "INSERT INTO Kits ([Kit], [Product], [Num])" +
                  " VALUES (@Kit, @Product, @Num)";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@Kit", obj.KitID);
            cmd.Parameters.AddWithValue("@Product", obj.Product.ID);
            cmd.Parameters.AddWithValue("@Num", obj.Num);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
        ///Редактирование компонента комплекта
        public bool ComplexEdit(ClassComplex obj)
        {
            string sql;
            OleDbCommand cmd;

            //Обновление
            sql = "UPDATE [Kits] SET [Num] = @Num WHERE [ID] = @ID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@Num", obj.Num);
            cmd.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
        ///Удаление из комплекта компонента с заданным идентификатором
        public bool ComplexDel(Int32 ID)
        {
            string sql;
            OleDbCommand cmd;

            //Удаление компонента
            sql = "DELETE FROM [Kits] WHERE [ID] = @ID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@ID", ID);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }

        ///Загрузка альтернативных компонентов
        public bool AltCompsLoad(Int32 BaseCompID, Int32 ProductID, Int32 PosID, ClassList<ClassAlt> Alts)
        {
            string sql;
            OleDbCommand cmd;
            DataSet ds;

            //Очистка
            Alts.Clear();

            //Состояние подключения к базе
            if (Connection.State != ConnectionState.Open)
            {
                return false;
            }

            //Загрузка данных
            ClassAlt Alt;
            // Joins Component twice under the aliases C1 and C2 so both the base and the
            // alternative component names appear in one row, plus the optional product and BOM
            // position the alternative is limited to.
            sql = "SELECT * FROM (((AltComps LEFT JOIN Component AS C1 ON AltComps.BaseComp = C1.ID)" +
                  " LEFT JOIN Component AS C2 ON AltComps.AltComp = C2.ID)" +
                  " LEFT JOIN Product ON AltComps.Product = Product.ID)" +
                  " LEFT JOIN Complect ON AltComps.PosID = Complect.ID" +
                  " WHERE [AltComps.ID] > 0";
            // A zero argument means no filter on that field. Example: BaseCompID = 5, ProductID =
            // 0, PosID = 9 adds the base-component and position clauses only, and exactly those
            // two parameters, in that order.
            if (BaseCompID != 0) { sql = sql + " AND [BaseComp] = @BaseCompID"; }
            // Rows with a NULL product or position are kept by these filters, so alternatives not
            // tied to a product or position also match any given one.
            if (ProductID != 0) { sql = sql + " AND ([AltComps.Product] = @ProductID OR [AltComps.Product] IS NULL)"; }
            if (PosID != 0) { sql = sql + " AND ([AltComps.PosID] = @PosID OR [AltComps.PosID] IS NULL)"; }
            // Sorted by base component name, then Priority, then alternative name, so each base
            // component's alternatives appear in priority order.
            sql = sql + " ORDER BY [C1.Name], [Priority], [C2.Name]";

            cmd = new OleDbCommand(sql, this.Connection);
            // Parameters are added under the same conditions and in the same order as their
            // clauses, which positional binding requires.
            if (BaseCompID != 0) { cmd.Parameters.AddWithValue("@BaseCompID", BaseCompID); }
            if (ProductID != 0) { cmd.Parameters.AddWithValue("@ProductID", ProductID); }
            if (PosID != 0) { cmd.Parameters.AddWithValue("@PosID", PosID); }
            this.Adapter.SelectCommand = cmd;
            ds = new DataSet();
            this.Adapter.Fill(ds);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                Alt = new ClassAlt();
                Alt.SN = Alts.Count + 1;
                Alt.ID = (Int32)row["AltComps.ID"];
                Alt.BaseComp.ID = (Int32)row["BaseComp"];
                Alt.BaseComp.Name = (String)row["C1.Name"];
                Alt.AltComp.ID = (Int32)row["AltComp"];
                Alt.AltComp.Name = (String)row["C2.Name"];
                // Product fields are read only when the AltComps row names a product; otherwise
                // Alt.Product keeps its defaults, which the writers store back as NULL.
                if (!row.IsNull("AltComps.Product"))
                {
                    Alt.Product.ID = (Int32)row["Product.ID"];
                    Alt.Product.Name = (String)row["Product.Name"];
                }
                if (!row.IsNull("PosID"))
                {
                    Alt.PosBOM.ID = (Int32)row["PosID"];
                    // Position comes from the joined Complect row and is read only when that row
                    // exists and has one.
                    if (!row.IsNull("Position"))
                    {
                        Alt.PosBOM.Position = (String)row["Position"];
                    }
                }
                if (!row.IsNull("AllQty"))
                {
                    // AllQty and Priority keep their defaults when NULL.
                    Alt.AllQty = (Boolean)row["AllQty"];
                }
                if (!row.IsNull("Priority"))
                {
                    Alt.Priority = (Int32)row["Priority"];
                }
                Alts.Add(Alt);
            }

            return true;
        }
        ///Добавление альтернативного компонента
        public bool AltCompAdd(ClassAlt obj)
        {
            string sql;
            OleDbCommand cmd;

            //Добавление записи
            sql = "INSERT INTO [AltComps] ([BaseComp], [AltComp], [Product], [PosID], [AllQty], [Priority])" +
                  " VALUES (@BaseComp, @AltComp, @Product, @PosID, @AllQty, @Priority)";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@BaseComp", obj.BaseComp.ID);
            cmd.Parameters.AddWithValue("@AltComp", obj.AltComp.ID);
            // 0 in Product.ID or PosBOM.ID is written as NULL, meaning the alternative is not
            // restricted to a product or a BOM position.
            if (obj.Product.ID != 0)
            {
                cmd.Parameters.AddWithValue("@Product", obj.Product.ID);
            }
            else
            {
                cmd.Parameters.AddWithValue("@Product", DBNull.Value);
            }
            if (obj.PosBOM.ID != 0)
            {
                cmd.Parameters.AddWithValue("@PosID", obj.PosBOM.ID);
            }
            else
            {
                cmd.Parameters.AddWithValue("@PosID", DBNull.Value);
            }
            cmd.Parameters.AddWithValue("@AllQty", obj.AllQty);
            cmd.Parameters.AddWithValue("@Priority", obj.Priority);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
        ///Изменение альтернативного компонента
        public bool AltCompEdit(ClassAlt obj)
        {
            string sql;
            OleDbCommand cmd;

            //Обновление
            sql = "UPDATE [AltComps] SET [BaseComp] = @BaseComp, [AltComp] = @AltComp, [Product] = @Product, [PosID] = @PosID," +
                  " [AllQty] = @AllQty, [Priority] = @Priority WHERE [ID] = @ID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@BaseComp", obj.BaseComp.ID);
            cmd.Parameters.AddWithValue("@AltComp", obj.AltComp.ID);
            if (obj.Product.ID != 0)
            {
                cmd.Parameters.AddWithValue("@Product", obj.Product.ID);
            }
            else
            {
                cmd.Parameters.AddWithValue("@Product", DBNull.Value);
            }
            if (obj.PosBOM.ID != 0)
            {
                cmd.Parameters.AddWithValue("@PosID", obj.PosBOM.ID);
            }
            else
            {
                cmd.Parameters.AddWithValue("@PosID", DBNull.Value);
            }
            cmd.Parameters.AddWithValue("@AllQty", obj.AllQty);
            cmd.Parameters.AddWithValue("@Priority", obj.Priority);
            cmd.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
        ///Удаление альтернативного компонента
        public bool AltCompDel(Int32 ID)
        {
            string sql;
            OleDbCommand cmd;

            //Удаление записи
            sql = "DELETE FROM [AltComps] WHERE [ID] = @ID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@ID", ID);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }

        ///Загрузка заказов
        public bool OrdersLoad(ClassFilterRec Filter, ClassList<ClassOrder> Orders)
        {
            string sql;
            OleDbCommand cmd;
            DataSet ds;

            //Очистка
            Orders.Clear();

            //Состояние подключения к базе
            if (Connection.State != ConnectionState.Open)
            {
                return false;
            }

            //Загрузка данных
            sql = "SELECT Orders.ID, [Orders.Data], Orders.Num, Orders.Provider, Orders.State, Orders.Note, Orders.DataD, Orders.InvoiceNum, Orders.InvoicePath, Orders.CurrID, [Providers.Name], [Curr.Symbol], SUM(OrderPos.Qty * OrderPos.Price) AS Total," +
                  " (SELECT COUNT(ID) FROM Doc WHERE Doc.OrderID = Orders.ID) AS InvoicesQty," +
                  " (SELECT SUM(Amount) FROM PayOrder WHERE PayOrder.OrderID = Orders.ID) AS AmountPay," +
                  " (SELECT SUM(Qty) FROM OrderPos WHERE OrderPos.OrderID = Orders.ID) AS OrderedQty," +
                  " (SELECT SUM(Num) FROM Rec, Doc WHERE Doc.OrderID = Orders.ID AND Rec.Doc = Doc.ID) AS ReceivedQty" +
                  " FROM ((Orders LEFT JOIN Providers ON (Orders.Provider = Providers.ID))" +
                  " LEFT JOIN OrderPos ON (Orders.ID = OrderPos.OrderID))" +
                  " LEFT JOIN Curr ON (Orders.CurrID = Curr.ID)" +
                  " WHERE [Orders.ID] > 0";
            // Each filter applies only when set: a positive provider ID, a positive state, or a
            // non-empty Filter.CompName.
            if (Filter.Provider.ID > 0) { sql = sql + " AND [Provider] = @ProviderID"; }
            if (Filter.State > 0) { sql = sql + " AND [State] = @State"; }
            // Filter.CompName is matched against the [Num] column as a substring; "AB" is bound as
            // "%AB%".
            if (Filter.CompName != "") { sql = sql + " AND [Num] LIKE @Num"; }
            // Every non-aggregated column is listed in GROUP BY, as Access requires; the newest
            // orders come first.
            sql = sql +
                  " GROUP BY [Orders.ID], [Orders.Data], [Orders.Num], [Orders.Provider], [Orders.State], [Orders.Note], [Orders.DataD], [Orders.InvoiceNum], [Orders.InvoicePath], [Orders.CurrID], [Providers.Name], [Curr.Symbol]" +
                        " ORDER BY [Orders.Data] DESC";
            cmd = new OleDbCommand(sql, this.Connection);
            if (Filter.Provider.ID > 0) { cmd.Parameters.AddWithValue("@ProviderID", Filter.Provider.ID); }
            if (Filter.State > 0) { cmd.Parameters.AddWithValue("@State", Filter.State); }
            // Parameters follow the order of the appended clauses, as positional binding requires.
            if (Filter.CompName != "") { cmd.Parameters.AddWithValue("@Num", "%" + Filter.CompName + "%"); }
            this.Adapter.SelectCommand = cmd;
            ds = new DataSet();
            this.Adapter.Fill(ds);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                ClassOrder order = new ClassOrder();
                order.SN = Orders.Count + 1;
                order.ID = (Int32)row["ID"];
                order.Data = (DateTime)row["Orders.Data"];
                order.Num = (String)row["Num"];
                order.Provider.ID = (Int32)row["Provider"];
                // Provider name is cast without a NULL check, so each order is expected to have a
                // matching provider.
                order.Provider.Name = (String)row["Providers.Name"];
                order.State = (Int32)row["State"];
                if (!row.IsNull("Note"))
                {
                    order.Note = (String)row["Note"];
                }
                if (!row.IsNull("DataD"))
                {
                    order.DataD = (DateTime)row["DataD"];
                }
                if (!row.IsNull("InvoiceNum"))
                {
                    order.InvoiceNum = (String)row["InvoiceNum"];
                }
                if (!row.IsNull("InvoicePath"))
                {
                    order.InvoiceFile = (String)row["InvoicePath"];
                }
                if (!row.IsNull("CurrID"))
                {
                    order.Curr.ID = (Int32)row["CurrID"];
                }
                if (!row.IsNull("Curr.Symbol"))
                {
                    order.Curr.Symbol = (String)row["Curr.Symbol"];
                }
                // Total is NULL for an order with no positions, leaving order.Total at its
                // default.
                if (!row.IsNull("Total"))
                {
                    // Convert.ToSingle takes whatever numeric type the SUM returns.
                    order.Total = Convert.ToSingle(row["Total"]);
                }
                if (!row.IsNull("InvoicesQty"))
                {
                    order.InvoicesQty = (Int32)row["InvoicesQty"];
                }
                if (!row.IsNull("AmountPay"))
                {
                    order.AmountPay = Convert.ToSingle(row["AmountPay"]);
                }
                if (!row.IsNull("OrderedQty"))
                {
                    order.OrderedQty = Convert.ToInt32(row["OrderedQty"]);
                }
                if (!row.IsNull("ReceivedQty"))
                {
                    order.ReceivedQty = Convert.ToInt32(row["ReceivedQty"]);
                }
                Orders.Add(order);
            }

            return true;
        }
        ///Добавление заказа
        public Int32 OrderAdd(ClassOrder obj)
        {
            string sql;
            OleDbCommand cmd;

            sql = "INSERT INTO [Orders] ([Data], [Num], [Provider], [State], [Note], [DataD], [InvoiceNum], [InvoicePath], [CurrID])" +
                  " VALUES (@Data, @Num, @Provider, @State, @Note, @DataD, @InvoiceNum, @InvoicePath, @CurrID)";
            cmd = new OleDbCommand(sql, Connection);
            // Runs under the shared Transaction when one is active, so a caller can add the order
            // and its positions together.
            cmd.Transaction = Transaction;
            cmd.Parameters.AddWithValue("@Data", obj.Data);
            cmd.Parameters.AddWithValue("@Num", obj.Num);
            cmd.Parameters.AddWithValue("@Provider", obj.Provider.ID);
            cmd.Parameters.AddWithValue("@State", obj.State);
            cmd.Parameters.AddWithValue("@Note", obj.Note);
            // DataD and Curr.ID are written as given; unlike the kit and alternative writers,
            // there is no 0-to-NULL conversion here.
            cmd.Parameters.AddWithValue("@DataD", obj.DataD);
            cmd.Parameters.AddWithValue("@InvoiceNum", obj.InvoiceNum);
            cmd.Parameters.AddWithValue("@InvoicePath", obj.InvoiceFile);
            cmd.Parameters.AddWithValue("@CurrID", obj.Curr.ID);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // Returns 0 on failure; otherwise the new order's ID, which is not copied into
                // obj.ID here.
                return 0;
            }

            //Чтение идентификатора добавленной записи
            cmd.CommandText = "SELECT @@IDENTITY";
            return (Int32)cmd.ExecuteScalar();
        }
        ///Изменение заказа
        public bool OrderEdit(ClassOrder obj)
        {
            string sql;
            OleDbCommand cmd;

            //Обновление
            sql = "UPDATE [Orders] SET [Data] = @Data, [Num] = @Num, [Provider] = @Provider, [State] = @State, [Note] = @Note, [DataD] = @DataD," +
                  " [InvoiceNum] = @InvoiceNum, [InvoicePath] = @InvoicePath, [CurrID] = @CurrID WHERE [ID] = @ID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@Data", obj.Data);
            cmd.Parameters.AddWithValue("@Num", obj.Num);
            cmd.Parameters.AddWithValue("@Provider", obj.Provider.ID);
            cmd.Parameters.AddWithValue("@State", obj.State);
            cmd.Parameters.AddWithValue("@Note", obj.Note);
            cmd.Parameters.AddWithValue("@DataD", obj.DataD);
            cmd.Parameters.AddWithValue("@InvoiceNum", obj.InvoiceNum);
            cmd.Parameters.AddWithValue("@InvoicePath", obj.InvoiceFile);
            cmd.Parameters.AddWithValue("@CurrID", obj.Curr.ID);
            cmd.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
        ///Удаление заказа
        public bool OrderDel(Int32 ID)
        {
            string sql;
            OleDbCommand cmd;

            //Удаление заказа
            sql = "DELETE FROM [Orders] WHERE [ID] = @ID";
            cmd = new OleDbCommand(sql, Connection);
            cmd.Parameters.AddWithValue("@ID", ID);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
