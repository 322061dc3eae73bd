/*
 * Reads and writes order positions, production batches, reserves with their positions, tasks and
 * payments through the Connection, Adapter and Transaction members that ClassDB shares across its
 * methods. Each Load method clears the caller's list, returns false when the connection is not
 * open, and otherwise builds SQL from a base "ID > 0" condition plus optional filter clauses. It
 * then fills a DataSet and maps every row to an object numbered from 1 in result order. Add
 * methods insert a row, then reuse the same command to read @@IDENTITY, and return 0 when the
 * insert throws; Edit and Del methods return false when the command throws. ReservesGetAutoNo
 * proposes the next reserve number from the newest Reserve row.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Comp
{
    public partial class ClassDB
    {
        /// <summary>
        /// Fills Positions with order lines joined to their component, order, provider, currency,
        /// manufacturer, unit and store. The list is emptied first, so after a false return
        /// (connection not open) the caller holds an empty list rather than stale rows.
        /// </summary>
        public bool OrderPosLoad(ClassFilterRec Filter, ClassList<ClassOrderPos> Positions)
        {
            Positions.Clear();
            // Only the open state is accepted; a closed, connecting or broken connection all give
            // false.
            if (Connection.State != ConnectionState.Open)
                return false;
            else
            {
                // The correlated subquery totals Rec quantities for this component over every Doc
                // linked to the same order. For example, two receipts of 3 and 5 give QtyReceived
                // 8. With no receipts SUM yields NULL, which is why the mapping checks IsNull
                // before converting. LEFT JOINs keep positions whose related rows are missing.
                // "[OrderPos.ID] > 0" lets every filter below be appended with AND.
                string SQL = "SELECT OrderPos.*, [Component.Name], [Orders.State], [Orders.DataD], [Orders.InvoiceNum], [Orders.InvoicePath], [Orders.Num], [Manufact.Name], [Providers.ID], [Providers.Name], [Unit.ID], [Unit.Symbol], [Curr.ID], [Curr.Symbol], [Store.ID], [Store.Name], (SELECT SUM(Num) FROM Rec, Doc WHERE Rec.Comp = OrderPos.CompID AND Doc.OrderID = OrderPos.OrderID AND Rec.Doc = Doc.ID) AS QtyReceived FROM ((((((OrderPos LEFT JOIN Component ON (OrderPos.CompID = Component.ID)) LEFT JOIN Orders ON (OrderPos.OrderID = Orders.ID)) LEFT JOIN Providers ON (Orders.Provider = Providers.ID)) LEFT JOIN Curr ON (Orders.CurrID = Curr.ID)) LEFT JOIN Manufact ON (Component.Manufact = Manufact.ID)) LEFT JOIN Unit ON (Component.UnitID = Unit.ID)) LEFT JOIN Store ON (Component.Store = Store.ID) WHERE [OrderPos.ID] > 0";
                // A filter value of 0 or less means "no filter" for that field. The same three
                // tests are repeated when adding parameters so that clauses and parameters stay in
                // step.
                if (Filter.CompID > 0)
                    SQL += " AND [OrderPos.CompID] = @CompID";
                if (Filter.Order > 0)
                    SQL += " AND [OrderPos.OrderID] = @OrderID";
                if (Filter.State > 0)
                    SQL += " AND [Orders.State] = @State";
                SQL += " ORDER BY [Component.Name]";
                OleDbCommand Select = new OleDbCommand(SQL, Connection);
                // OleDb binds parameters by position, not by name. The parameters must therefore
                // be added in the same order as the clauses were appended: CompID, then OrderID,
                // then State.
                if (Filter.CompID > 0)
                    Select.Parameters.AddWithValue("@CompID", Filter.CompID);
                if (Filter.Order > 0)
                    Select.Parameters.AddWithValue("@OrderID", Filter.Order);
                if (Filter.State > 0)
                    Select.Parameters.AddWithValue("@State", Filter.State);
                // Adapter is shared by the class, so each Load method replaces its SelectCommand
                // before filling.
                Adapter.SelectCommand = Select;
                DataSet Set = new DataSet();
                Adapter.Fill(Set);
                foreach (DataRow Row in Set.Tables[0].Rows)
                {
                    ClassOrderPos Pos = new ClassOrderPos();
                    // SN is a 1-based display sequence taken from the list size, valid because the
                    // list was cleared at the start.
                    Pos.SN = Positions.Count+1;
                    Pos.ID = (int) Row["ID"];
                    Pos.Order.ID = (int) Row["OrderID"];
                    Pos.Comp.ID = (int) Row["CompID"];
                    Pos.Comp.Name = (string) Row["Component.Name"];
                    if (!Row.IsNull("Manufact.Name"))
                        Pos.Comp.ManufactName = (string) Row["Manufact.Name"];
                    if (!Row.IsNull("Unit.ID"))
                        Pos.Comp.Unit.ID = (int) Row["Unit.ID"];
                    if (!Row.IsNull("Unit.Symbol"))
                        Pos.Comp.Unit.Symbol = (string) Row["Unit.Symbol"];
                    if (!Row.IsNull("Store.ID"))
                        Pos.Comp.Store.ID = (int) Row["Store.ID"];
                    if (!Row.IsNull("Store.Name"))
                        Pos.Comp.Store.Name = (string) Row["Store.Name"];
                    Pos.QtyOrdered = (int) Row["Qty"];
                    // Convert.ToInt32 is used instead of a cast because the SUM result is not read
                    // as an int column. A NULL here leaves QtyReceived at its default.
                    if (!Row.IsNull("QtyReceived"))
                        Pos.QtyReceived = Convert.ToInt32(Row["QtyReceived"]);
                    // The direct float cast expects the Price column to come back as a
                    // single-precision value.
                    Pos.Price = (float) Row["Price"];
                    Pos.Order.State = (int) Row["Orders.State"];
                    if (!Row.IsNull("Orders.DataD"))
                        Pos.Order.DataD = (DateTime) Row["Orders.DataD"];
                    if (!Row.IsNull("Orders.InvoiceNum"))
                        Pos.Order.InvoiceNum = (string) Row["Orders.InvoiceNum"];
                    if (!Row.IsNull("Orders.InvoicePath"))
                        Pos.Order.InvoiceFile = (string) Row["Orders.InvoicePath"];
                    if (!Row.IsNull("Orders.Num"))
                        Pos.Order.Num = (string) Row["Orders.Num"];
                    if (!Row.IsNull("Providers.ID"))
                        Pos.Order.Provider.ID = (int) Row["Providers.ID"];
                    if (!Row.IsNull("Providers.Name"))
                        Pos.Order.Provider.Name = (string) Row["Providers.Name"];
                    if (!Row.IsNull("Curr.ID"))
                        Pos.Order.Curr.ID = (int) Row["Curr.ID"];
                    if (!Row.IsNull("Curr.Symbol"))
                        Pos.Order.Curr.Symbol = (string) Row["Curr.Symbol"];
                    Positions.Add(Pos);
                }
                return true;
            }
        }

        /// <summary>
        /// Inserts one order position and returns its new ID, or 0 if the insert throws. The
        /// statement runs inside the shared Transaction when one is set.
        /// </summary>
        public int OrderPosAdd(ClassOrderPos obj)
        {
            string SQL = "INSERT INTO [OrderPos] ([OrderID], [CompID], [Qty], [Price]) VALUES (@OrderID, @CompID, @Qty, @Price)";
            OleDbCommand Insert = new OleDbCommand(SQL, Connection);
            Insert.Transaction = Transaction;
            Insert.Parameters.AddWithValue("@OrderID", obj.Order.ID);
            Insert.Parameters.AddWithValue("@CompID", obj.Comp.ID);
            Insert.Parameters.AddWithValue("@Qty", obj.QtyOrdered);
            Insert.Parameters.AddWithValue("@Price", obj.Price);
            // Only the INSERT is guarded. A failure while reading the identity afterwards
            // propagates to the caller.
            try
            {
                Insert.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
            // The same command is reused, so the identity query runs on the same connection and
            // transaction as the insert. @@IDENTITY is the last autonumber generated on that
            // connection.
            Insert.CommandText = "SELECT @@IDENTITY";
            return (int)Insert.ExecuteScalar();
        }

        /// <summary>
        /// Rewrites every stored field of the position identified by obj.ID. On success it raises
        /// EventOrderPosRefresh so subscribers can reload.
        /// </summary>
        public bool OrderPosEdit(ClassOrderPos obj)
        {
            string SQL = "UPDATE [OrderPos] SET [OrderID] = @OrderID, [CompID] = @CompID, [Qty] = @Qty, [Price] = @Price WHERE [ID] = @ID";
            OleDbCommand Update = new OleDbCommand(SQL, Connection);
            Update.Parameters.AddWithValue("@OrderID", obj.Order.ID);
            Update.Parameters.AddWithValue("@CompID", obj.Comp.ID);
            Update.Parameters.AddWithValue("@Qty", obj.QtyOrdered);
            Update.Parameters.AddWithValue("@Price", obj.Price);
            Update.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                Update.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            // The event fires only after a successful update and only when something has
            // subscribed.
            if (EventOrderPosRefresh != null) 
                EventOrderPosRefresh();
            return true;
        }

        /// <summary>
        /// Deletes by primary key. A missing ID still returns true, since ExecuteNonQuery does not
        /// throw when no rows match.
        /// </summary>
        public bool OrderPosDel(int ID)
        {
            string SQL = "DELETE FROM [OrderPos] WHERE [ID] = @ID";
            OleDbCommand Delete = new OleDbCommand(SQL, Connection);
            Delete.Parameters.AddWithValue("@ID", ID);
            try
            {
                Delete.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills Batches with every batch, optionally only those of one product, newest date first,
        /// with product and customer names attached.
        /// </summary>
        public bool BatchesLoad(ClassFilterRec Filter, ClassList<ClassBatch> Batches)
        {
            Batches.Clear();
            if (Connection.State != ConnectionState.Open)
                return false;
            else
            {
                // Missing customers or products come back as NULL columns, not dropped rows.
                string SQL = "SELECT Batch.*, [Product.Name], [Providers.Name] FROM (Batch LEFT JOIN Product ON (Batch.ProductID = Product.ID)) LEFT JOIN Providers ON (Batch.CustomerID = Providers.ID)";
                SQL += " WHERE [Batch.ID] > 0";
                // A product ID of 0 or less lists batches of all products.
                if (Filter.Product.ID > 0)
                    SQL += " AND [ProductID] = @ProductID";
                SQL += " ORDER BY [Data] DESC";
                OleDbCommand Select = new OleDbCommand(SQL, Connection);
                if (Filter.Product.ID > 0)
                    Select.Parameters.AddWithValue("@ProductID", Filter.Product.ID);
                Adapter.SelectCommand = Select;
                DataSet Set = new DataSet();
                Adapter.Fill(Set);
                foreach (DataRow Row in Set.Tables[0].Rows)
                {
                    ClassBatch Batch = new ClassBatch();
                    Batch.SN = Batches.Count+1;
                    Batch.ID = (int)Row["ID"];
                    Batch.Data = (DateTime)Row["Data"];
                    Batch.Num = (string)Row["Num"];
                    Batch.Product.ID = (int)Row["ProductID"];
                    Batch.Product.Name = (string) Row["Product.Name"];
                    Batch.Qty = (int)Row["Qty"];
                    if (!Row.IsNull("Note"))
                        Batch.Note = (string)Row["Note"];
                    // CustomerID is nullable. When it is NULL, Customer.ID keeps its default,
                    // which BatchAdd and BatchEdit in turn write back as NULL.
                    if (!Row.IsNull("CustomerID"))
                        Batch.Customer.ID = (int)Row["CustomerID"];
                    if (!Row.IsNull("Providers.Name"))
                        Batch.Customer.Name = (string) Row["Providers.Name"];
                    Batches.Add(Batch);
                }
                return true;
            }
        }

        /// <summary>
        /// Inserts a batch and returns its new ID, or 0 on failure. A customer ID of 0 is stored as
        /// NULL.
        /// </summary>
        public int BatchAdd(ClassBatch obj)
        {
            string SQL = "INSERT INTO [Batch] ([Data], [Num], [ProductID], [Qty], [Note], [CustomerID]) VALUES (@Data, @Num, @Provider, @Qty, @Note, @CustomerID)";
            OleDbCommand Insert = new OleDbCommand(SQL, Connection);
            Insert.Transaction = Transaction;
            // OleDb matches parameters by position, so the six AddWithValue calls must follow the
            // column order of the VALUES list whatever names the placeholders carry.
            Insert.Parameters.AddWithValue("@Data", obj.Data);
            Insert.Parameters.AddWithValue("@Num", obj.Num);
            Insert.Parameters.AddWithValue("@ProductID", obj.Product.ID);
            Insert.Parameters.AddWithValue("@Qty", obj.Qty);
            Insert.Parameters.AddWithValue("@Note", obj.Note);
            // 0 stands for "no customer". Storing DBNull keeps the column empty rather than
            // pointing at a Providers row with ID 0.
            if (obj.Customer.ID != 0)
                Insert.Parameters.AddWithValue("@CustomerID", obj.Customer.ID);
            else
                Insert.Parameters.AddWithValue("@CustomerID", DBNull.Value);
            try
            {
                Insert.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
            // The identity query reuses the insert command and therefore its connection and
            // transaction.
            Insert.CommandText = "SELECT @@IDENTITY";
            return (int)Insert.ExecuteScalar();
        }

        /// <summary>
        /// Rewrites all fields of the batch with obj.ID, applying the same 0-to-NULL rule for the
        /// customer as BatchAdd.
        /// </summary>
        public bool BatchEdit(ClassBatch obj)
        {
            string SQL = "UPDATE [Batch] SET [Data] = @Data, [Num] = @Num, [ProductID] = @ProductID, [Qty] = @Qty, [Note] = @Note, [CustomerID] = @CustomerID WHERE [ID] = @ID";
            OleDbCommand Update = new OleDbCommand(SQL, Connection);
            Update.Parameters.AddWithValue("@Data", obj.Data);
            Update.Parameters.AddWithValue("@Num", obj.Num);
            Update.Parameters.AddWithValue("@ProductID", obj.Product.ID);
            Update.Parameters.AddWithValue("@Qty", obj.Qty);
            Update.Parameters.AddWithValue("@Note", obj.Note);
            // The customer parameter must stay sixth, before @ID, because binding is positional.
            if (obj.Customer.ID != 0)
                Update.Parameters.AddWithValue("@CustomerID", obj.Customer.ID);
            else
                Update.Parameters.AddWithValue("@CustomerID", DBNull.Value);
            Update.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                Update.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes one batch by ID and returns false only when the command throws.
        /// </summary>
        public bool BatchDel(int ID)
        {
            string SQL = "DELETE FROM [Batch] WHERE [ID] = @ID";
            OleDbCommand Delete = new OleDbCommand(SQL, Connection);
            Delete.Parameters.AddWithValue("@ID", ID);
            try
            {
                Delete.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Proposes the next reserve number from the row with the highest ID. An empty table gives
        /// 1.
        /// </summary>
        public int ReservesGetAutoNo()
        {
            int AutoNo = 0;
            // TOP 1 with a descending ID takes the most recently inserted reserve, not the largest
            // Num.
            string SQL = "SELECT TOP 1 [ID], [Num] FROM [Reserve] ORDER BY [ID] DESC";
            OleDbCommand Select = new OleDbCommand(SQL, Connection);
            Adapter.SelectCommand = Select;
            DataSet Set = new DataSet();
            Adapter.Fill(Set);
            if (Set.Tables[0].Rows.Count > 0)
            {
                DataRow Row = Set.Tables[0].Rows[0];
                if (!Row.IsNull("Num"))
                {
                    string s = (string) Row["Num"];
                    // Only a non-empty, all-digit Num is parsed. For example, "0042" gives 42,
                    // while a Num such as "R-5" is ignored.
                    if (s.Length > 0 && s.All(char.IsDigit))
                        AutoNo = Convert.ToInt32(s);
                }
                // The fallback also applies when Num parses to 0. For example, Num "R-5" on the
                // row with ID 17 leads to 17.
                if (AutoNo == 0)
                    AutoNo = (int) Row["ID"];
            }
            // Whatever base was found is incremented, so "0042" yields 43 and the fallback example
            // yields 18.
            return (AutoNo + 1);
        }

        /// <summary>
        /// Fills Reserves with reserve headers, each carrying the linked Kit row and a count of its
        /// positions. The list can be filtered by state and by kit.
        /// </summary>
        public bool ReservesLoad(ClassFilterRec Filter, ClassList<ClassReserve> Reserves)
        {
            Reserves.Clear();
            if (Connection.State != ConnectionState.Open)
                return false;
            else
            {
                // Reserve.OrderID is joined to Kit, so "Order" in this method refers to a kit.
                // COUNT(ResPos.ID) counts only matched positions, so a reserve with no ResPos rows
                // gets PosQty 0 instead of 1.
                string SQL = "SELECT Reserve.ID, Reserve.Data, Reserve.Num, Reserve.DataEnd, Reserve.State, Reserve.Note, [Kit.ID], [Kit.Name], COUNT(ResPos.ID) AS PosQty FROM (Reserve LEFT JOIN Kit ON (Reserve.OrderID = Kit.ID)) LEFT JOIN ResPos ON (Reserve.ID = ResPos.ResID) WHERE [Reserve.ID] > 0";
                if (Filter.State > 0)
                    SQL += " AND [State] = @State";
                if (Filter.Order > 0)
                    SQL += " AND [OrderID] = @OrderID";
                // GROUP BY must list every non-aggregated selected column for the COUNT to work.
                // Adding a column to the SELECT requires adding it here as well.
                SQL += " GROUP BY Reserve.ID, Reserve.Data, Reserve.Num, Reserve.DataEnd, Reserve.State, Reserve.Note, [Kit.ID], [Kit.Name] ORDER BY [Reserve.Data] DESC";
                OleDbCommand Select = new OleDbCommand(SQL, Connection);
                // Parameters are added in the same order as the State and OrderID clauses above,
                // as positional binding requires.
                if (Filter.State > 0)
                    Select.Parameters.AddWithValue("@State", Filter.State);
                if (Filter.Order > 0)
                    Select.Parameters.AddWithValue("@OrderID", Filter.Order);
                Adapter.SelectCommand = Select;
                DataSet Set = new DataSet();
                Adapter.Fill(Set);
                foreach (DataRow Row in Set.Tables[0].Rows)
                {
                    ClassReserve Reserve = new ClassReserve();
                    Reserve.SN = Reserves.Count + 1;
                    Reserve.ID = (int) Row["ID"];
                    Reserve.Data = (DateTime) Row["Data"];
                    if (!Row.IsNull("Num"))
                        Reserve.Num = (string) Row["Num"];
                    Reserve.DataEnd = (DateTime) Row["DataEnd"];
                    Reserve.State = (int) Row["State"];
                    if (!Row.IsNull("Note"))
                        Reserve.Note = (string) Row["Note"];
                    // PosQty comes from the COUNT and is never NULL, so no IsNull check is needed.
                    Reserve.PosQty = (int) Row["PosQty"];
                    // A reserve without a kit keeps the default Order values.
                    if (!Row.IsNull("Kit.ID"))
                        Reserve.Order.ID = (int) Row["Kit.ID"];
                    if (!Row.IsNull("Kit.Name"))
                        Reserve.Order.Name = (string) Row["Kit.Name"];
                    Reserves.Add(Reserve);
                }
                return true;
            }
        }

        /// <summary>
        /// Inserts a reserve header and returns its new ID, or 0 on failure. An Order.ID of 0 is
        /// stored as NULL in OrderID.
        /// </summary>
        public int ReserveAdd(ClassReserve obj)
        {
            string SQL = "INSERT INTO [Reserve] ([Data], [Num], [DataEnd], [State], [Note], [OrderID]) VALUES (@Data, @Num, @DataEnd, @Active, @Note, @OrderID)";
            OleDbCommand Insert = new OleDbCommand(SQL, Connection);
            Insert.Transaction = Transaction;
            // The six parameters are bound by position to the VALUES list, so the State value
            // fills the fourth placeholder whatever it is named.
            Insert.Parameters.AddWithValue("@Data", obj.Data);
            Insert.Parameters.AddWithValue("@Num", obj.Num);
            Insert.Parameters.AddWithValue("@DataEnd", obj.DataEnd);
            Insert.Parameters.AddWithValue("@State", obj.State);
            Insert.Parameters.AddWithValue("@Note", obj.Note);
            // 0 means "no kit". DBNull keeps the reserve unlinked, and ReservesLoad's LEFT JOIN
            // still returns it.
            if (obj.Order.ID != 0)
                Insert.Parameters.AddWithValue("@OrderID", obj.Order.ID);
            else
                Insert.Parameters.AddWithValue("@OrderID", DBNull.Value);
            try
            {
                Insert.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
            Insert.CommandText = "SELECT @@IDENTITY";
            return (int)Insert.ExecuteScalar();
        }

        /// <summary>
        /// Rewrites all header fields of the reserve with obj.ID, applying the same 0-to-NULL rule
        /// for the kit.
        /// </summary>
        public bool ReserveEdit(ClassReserve obj)
        {
            string SQL = "UPDATE [Reserve] SET [Data] = @Data, [Num] = @Num, [DataEnd] = @DataEnd, [State] = @State, [Note] = @Note, [OrderID] = @OrderID WHERE [ID] = @ID";
            OleDbCommand Update = new OleDbCommand(SQL, Connection);
            Update.Parameters.AddWithValue("@Data", obj.Data);
            Update.Parameters.AddWithValue("@Num", obj.Num);
            Update.Parameters.AddWithValue("@DataEnd", obj.DataEnd);
            Update.Parameters.AddWithValue("@State", obj.State);
            Update.Parameters.AddWithValue("@Note", obj.Note);
            if (obj.Order.ID != 0)
                Update.Parameters.AddWithValue("@OrderID", obj.Order.ID);
            else
                Update.Parameters.AddWithValue("@OrderID", DBNull.Value);
            Update.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                Update.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the reserve header by ID. ResPos rows that reference it are not touched here.
        /// </summary>
        public bool ReserveDel(int ID)
        {
            string SQL = "DELETE FROM [Reserve] WHERE [ID] = @ID";
            OleDbCommand Delete = new OleDbCommand(SQL, Connection);
            Delete.Parameters.AddWithValue("@ID", ID);
            try
            {
                Delete.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills Items with reserve positions, each joined through its stock row to the component,
        /// store and unit. Positions can be filtered by component, by reserve and by reserve state.
        /// </summary>
        public bool ResPosLoad(ClassFilterRec Filter, ClassList<ClassResItem> Items)
        {
            Items.Clear();
            if (Connection.State != ConnectionState.Open)
                return false;
            else
            {
                // Component, Store and Unit are reached through Stock rather than directly from
                // ResPos. The component filter therefore matches the component of the reserved
                // stock row.
                string SQL = "SELECT ResPos.*, [Reserve.ID], [Reserve.Data], [Reserve.Num], [Reserve.DataEnd], [Stock.Num], [Component.ID], [Component.Name], [Store.ID], [Store.Name], [Unit.ID], [Unit.Symbol] FROM ((((ResPos LEFT JOIN Reserve ON (ResPos.ResID = Reserve.ID)) LEFT JOIN Stock ON (ResPos.StockID = Stock.ID)) LEFT JOIN Store ON (Stock.Store = Store.ID)) LEFT JOIN Component ON (Stock.Comp = Component.ID)) LEFT JOIN Unit ON (Component.UnitID = Unit.ID) WHERE [ResPos.ID] > 0";

                // Values of 0 or less disable a filter. Parameters are added below in the same
                // CompID, ReserveID, State order.
                if (Filter.CompID > 0)
                    SQL += " AND [Component.ID] = @CompID";
                if (Filter.ReserveID > 0)
                    SQL += " AND [ResPos.ResID] = @ReserveID";
                if (Filter.State > 0)
                    SQL += " AND [Reserve.State] = @State";
                SQL += " ORDER BY [Component.Name]";
                OleDbCommand Select = new OleDbCommand(SQL, Connection);
                if (Filter.CompID > 0)
                    Select.Parameters.AddWithValue("@CompID", Filter.CompID);
                if (Filter.ReserveID > 0)
                    Select.Parameters.AddWithValue("@ReserveID", Filter.ReserveID);
                if (Filter.State > 0)
                    Select.Parameters.AddWithValue("@State", Filter.State);
                Adapter.SelectCommand = Select;
                DataSet Set = new DataSet();
                Adapter.Fill(Set);
                foreach (DataRow Row in Set.Tables[0].Rows)
                {
                    ClassResItem Item = new ClassResItem();
                    Item.SN = Items.Count+1;
                    Item.ID = (int) Row["ID"];
                    Item.Reserve.ID = (int) Row["Reserve.ID"];
                    Item.Reserve.Data = (DateTime) Row["Reserve.Data"];
                    if (!Row.IsNull("Reserve.Num"))
                        Item.Reserve.Num = (string) Row["Reserve.Num"];
                    Item.Reserve.DataEnd = (DateTime) Row["Reserve.DataEnd"];
                    // Stock.ID receives the component ID while Stock.StockID receives the stock
                    // row ID. ResPosAdd writes StockID back, so both must be set correctly.
                    Item.Stock.ID = (int) Row["Component.ID"];
                    Item.Stock.StockID = (int) Row["StockID"];
                    Item.Stock.Name = (string) Row["Component.Name"];
                    Item.Stock.Num = (int) Row["Stock.Num"];
                    if (!Row.IsNull("Unit.ID"))
                        Item.Stock.Unit.ID = (int) Row["Unit.ID"];
                    if (!Row.IsNull("Unit.Symbol"))
                        Item.Stock.Unit.Symbol = (string) Row["Unit.Symbol"];
                    if (!Row.IsNull("Store.ID"))
                        Item.Stock.Store.ID = (int) Row["Store.ID"];
                    if (!Row.IsNull("Store.Name"))
                        Item.Stock.Store.Name = (string) Row["Store.Name"];
                    Item.Qty = (int) Row["Qty"];

                    Items.Add(Item);
                }
                return true;
            }
        }

        /// <summary>
        /// Inserts a reserve position linking obj.Reserve.ID to the stock row obj.Stock.StockID,
        /// and returns the new ID or 0.
        /// </summary>
        public int ResPosAdd(ClassResItem obj)
        {
            string SQL = "INSERT INTO [ResPos] ([ResID], [StockID], [Qty]) VALUES (@ResID, @StockID, @Qty)";
            OleDbCommand Insert = new OleDbCommand(SQL, Connection);
            Insert.Transaction = Transaction;
            Insert.Parameters.AddWithValue("@ResID", obj.Reserve.ID);
            // The stock row ID, not the component ID held in Stock.ID, is what ResPos stores.
            Insert.Parameters.AddWithValue("@StockID", obj.Stock.StockID);
            Insert.Parameters.AddWithValue("@Qty", obj.Qty);
            try
            {
                Insert.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
            Insert.CommandText = "SELECT @@IDENTITY";
            return (int)Insert.ExecuteScalar();
        }

        /// <summary>
        /// Changes only the quantity of a reserve position. Moving it to another reserve or stock
        /// row takes a delete and a new add.
        /// </summary>
        public bool ResPosEdit(ClassResItem obj)
        {
            string SQL = "UPDATE [ResPos] SET [Qty] = @Qty WHERE [ID] = @ID";
            OleDbCommand Update = new OleDbCommand(SQL, Connection);
            Update.Parameters.AddWithValue("@Qty", obj.Qty);
            Update.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                Update.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes a single reserve position by its own ID.
        /// </summary>
        public bool ResPosDel(int ID)
        {
            string SQL = "DELETE FROM [ResPos] WHERE [ID] = @ID";
            OleDbCommand Delete = new OleDbCommand(SQL, Connection);
            Delete.Parameters.AddWithValue("@ID", ID);
            try
            {
                Delete.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes every reserve position that points at the given stock row, across all reserves.
        /// It returns true even when none matched.
        /// </summary>
        public bool ResPosDelByStock(int StockID)
        {
            string SQL = "DELETE FROM [ResPos] WHERE [StockID] = @StockID";
            OleDbCommand Delete = new OleDbCommand(SQL, Connection);
            Delete.Parameters.AddWithValue("@StockID", StockID);
            try
            {
                Delete.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills Tasks ordered by date, optionally narrowed by substrings of the name and the
        /// topic. An empty string skips that filter.
        /// </summary>
        public bool TasksLoad(ClassList<ClassTask> Tasks, string FilterTask, string FilterTopic)
        {
            Tasks.Clear();
            if (Connection.State != ConnectionState.Open)
                return false;
            else
            {
                string SQL = "SELECT * FROM [Task] WHERE [ID] > 0";
                // Only the exact empty string skips the filter. A null value adds the clause with
                // the pattern "%%", which matches every non-null value.
                if (FilterTask != "")
                    SQL += " AND [Name] LIKE @FilterTask";
                if (FilterTopic != "")
                    SQL += " AND [Topic] LIKE @FilterTopic";
                SQL += " ORDER BY [Data]";
                OleDbCommand Select = new OleDbCommand(SQL, Connection);
                // Wrapping the text in % makes LIKE a contains-match. For example, "pay" matches
                // "Prepayment".
                if (FilterTask != "")
                    Select.Parameters.AddWithValue("@FilterTask", "%" + FilterTask + "%");
                if (FilterTopic != "")
                    Select.Parameters.AddWithValue("@FilterTopic", "%" + FilterTopic + "%");
                Adapter.SelectCommand = Select;
                DataSet Set = new DataSet();
                Adapter.Fill(Set);
                foreach (DataRow Row in Set.Tables[0].Rows)
                {
                    ClassTask Task = new ClassTask();
                    Task.SN = Tasks.Count + 1;
                    Task.ID = (int)Row["ID"];
                    // Topic and Note are cast without an IsNull check, so these columns are
                    // expected to hold values for every task row.
                    Task.Data = (DateTime)Row["Data"];
                    Task.Name = (string)Row["Name"];
                    Task.Duration = (int)Row["Duration"];
                    Task.Topic = (string)Row["Topic"];
                    Task.Priority = (int)Row["Priority"];
                    Task.Note = (string)Row["Note"];
                    Task.State = (int)Row["State"];
                    Tasks.Add(Task);
                }
                return true;
            }
        }

        /// <summary>
        /// Inserts a task and returns its new ID, or 0 if the insert throws. No transaction is
        /// attached to this command.
        /// </summary>
        public int TaskAdd(ClassTask obj)
        {
            string SQL = "INSERT INTO [Task] ([Name], [Data], [Topic], [Duration], [Priority], [Note], [State]) VALUES (@Name, @Data, @Topic, @Duration, @Priority, @Note, @State)";
            OleDbCommand Insert = new OleDbCommand(SQL, Connection);
            Insert.Parameters.AddWithValue("@Name", obj.Name);
            Insert.Parameters.AddWithValue("@Data", obj.Data);
            Insert.Parameters.AddWithValue("@Topic", obj.Topic);
            Insert.Parameters.AddWithValue("@Duration", obj.Duration);
            Insert.Parameters.AddWithValue("@Priority", obj.Priority);
            Insert.Parameters.AddWithValue("@Note", obj.Note);
            Insert.Parameters.AddWithValue("@State", obj.State);
            try
            {
                Insert.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
            Insert.CommandText = "SELECT @@IDENTITY";
            return (int)Insert.ExecuteScalar();
        }

        public bool TaskEdit(ClassTask obj)
        {
            string SQL = "UPDATE [Task] SET [Name] = @Name, [Data] = @Data, [Topic] = @Topic, [Duration] = @Duration, [Priority] = @Priority, [Note] = @Note, [State] = @State WHERE [ID] = @ID";
            OleDbCommand Update = new OleDbCommand(SQL, Connection);
            Update.Parameters.AddWithValue("@Name", obj.Name);
            Update.Parameters.AddWithValue("@Data", obj.Data);
            Update.Parameters.AddWithValue("@Topic", obj.Topic);
            Update.Parameters.AddWithValue("@Duration", obj.Duration);
            Update.Parameters.AddWithValue("@Priority", obj.Priority);
            Update.Parameters.AddWithValue("@Note", obj.Note);
            Update.Parameters.AddWithValue("@State", obj.State);
            Update.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                Update.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the task whose ID is taken from obj; the other fields of obj are not used.
        /// </summary>
        public bool TaskDel(ClassTask obj)
        {
            string SQL = "DELETE FROM [Task] WHERE [ID] = @ID";
            OleDbCommand Delete = new OleDbCommand(SQL, Connection);
            Delete.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                Delete.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the number of Payment rows, or 0 when the scalar comes back as DBNull.
        /// </summary>
        public int PaymentsCount()
        {
            int rCount = 0;
            string SQL = "SELECT COUNT (*) FROM Payment";
            OleDbCommand Select = new OleDbCommand(SQL, Connection);
            // ExecuteScalar runs directly on Connection with no open-state check, so it needs an
            // open connection.
            object o = Select.ExecuteScalar();
            if (o != DBNull.Value)
                rCount = Convert.ToInt32(o);
            return rCount;
        }

        /// <summary>
        /// Fills Payments according to the flags in Filter, sorted by name, with the currency
        /// symbol joined in.
        /// </summary>
        public bool PaymentsLoad(ClassFilter Filter, ClassList<ClassPayment> Payments)
        {
            Payments.Clear();
            if (Connection.State != ConnectionState.Open)
                return false;
            else
            {
                // Each flag below appends one condition, and the same flags add the matching
                // parameters in the same order further down.
                string SQL = "SELECT Payment.*, Curr.Symbol FROM Payment LEFT JOIN Curr ON (Payment.CurrID = Curr.ID) WHERE [Payment.ID] > 0";
                if (Filter.IsName)
                    SQL += " AND [Payment.Name] LIKE @Name";
                
                if (Filter.IsGroup)
                    SQL += " AND [Payment.CostItem] LIKE @CostItem";
                // The IsComp flag selects an exact Period match, and its value is taken from
                // Filter.CompID.
                if (Filter.IsComp)
                    SQL += " AND [Payment.Period] = @Period";
                // Both amount bounds are inclusive. For example, Min 100 and Max 200 keep 100 and
                // 200 themselves.
                if (Filter.IsAmount)
                    SQL += " AND [Payment.Amount] >= @AmountMin AND [Payment.Amount] <= @AmountMax";
                if (Filter.IsPeriod)
                    SQL += " AND [Payment.Data] >= @Begin AND [Payment.Data] <= @End";
                SQL += " ORDER BY [Payment.Name]";
                OleDbCommand Select = new OleDbCommand(SQL, Connection);
                if (Filter.IsName)
                    Select.Parameters.AddWithValue("@Name", "%" + Filter.CompName + "%");
                if (Filter.IsGroup)
                    Select.Parameters.AddWithValue("@CostItem", "%" + Filter.GroupName + "%");
                if (Filter.IsComp)
                    Select.Parameters.AddWithValue("@Period", Filter.CompID);
                if (Filter.IsAmount)
                {
                    Select.Parameters.AddWithValue("@AmountMin", Filter.AmountMin);
                    Select.Parameters.AddWithValue("@AmountMax", Filter.AmountMax);
                }
                if (Filter.IsPeriod)
                {
                    // .Date truncates both bounds to midnight. A begin of 14:30 becomes 00:00 that
                    // day, and the end bound is 00:00 of the end day, inclusive.
                    Select.Parameters.AddWithValue("@Begin", Filter.DTBegin.Date);
                    Select.Parameters.AddWithValue("@End", Filter.DTEnd.Date);
                }
                Adapter.SelectCommand = Select;
                DataSet Set = new DataSet();
                Adapter.Fill(Set);
                // A local counter gives the same 1-based numbering as Payments.Count + 1, since
                // the list was cleared above.
                int SN = 0;
                foreach (DataRow Row in Set.Tables[0].Rows)
                {
                    SN++;
                    ClassPayment Payment = new ClassPayment();
                    Payment.SN = SN;
                    Payment.ID = (int)Row["ID"];
                    Payment.CostItem = (string)Row["CostItem"];
                    Payment.Name = (string)Row["Name"];
                    // Period and CurrID are cast directly, so every payment row is expected to
                    // hold both. The LEFT JOIN leaves Symbol NULL if the currency is missing.
                    Payment.Period.ID = (int) Row["Period"];
                    Payment.Data = (DateTime)Row["Data"];
                    Payment.Curr.ID = (int) Row["CurrID"];
                    Payment.Curr.Symbol = (string)Row["Symbol"];
                    Payment.Summa = (float)Row["Amount"];
                    Payments.Add(Payment);
                }
                return true;
            }
        }

        /// <summary>
        /// Inserts a payment and returns its new ID, or 0 if the insert throws. Summa is written to
        /// the Amount column.
        /// </summary>
        public int PaymentAdd(ClassPayment obj)
        {
            string SQL = "INSERT INTO Payment ([CostItem], [Name], [Period], [Data], [CurrID], [Amount]) VALUES (@CostItem, @Name, @Period, @Data, @CurrID, @Amount)";
            OleDbCommand Insert = new OleDbCommand(SQL, Connection);
            Insert.Parameters.AddWithValue("@CostItem", obj.CostItem);
            Insert.Parameters.AddWithValue("@Name", obj.Name);
            Insert.Parameters.AddWithValue("@Period", obj.Period.ID);
            Insert.Parameters.AddWithValue("@Data", obj.Data);
            Insert.Parameters.AddWithValue("@CurrID", obj.Curr.ID);
            Insert.Parameters.AddWithValue("@Amount", obj.Summa);
            try
            {
                Insert.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
            // The identity is read on the same command, so it reflects this insert on this
            // connection.
            Insert.CommandText = "SELECT @@IDENTITY";
            return (int)Insert.ExecuteScalar();
        }
    }
}
