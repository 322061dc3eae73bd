/*
 * Reads and writes the Rec and Stock tables through the shared Connection, Adapter and Transaction
 * of ClassDB. Rec rows record component movements, optionally tied to a document. The Rec loaders
 * join them to documents, components, providers, currencies and units, clear the caller's list,
 * number entries from 1 in SN, and return false when the connection is not open. Stock rows hold
 * quantity and price per store and component; the scalar helpers sum, count or look these up and
 * return 0 when nothing matches. RecAdd, RecsDel, StockInsert and StockNum attach the shared
 * Transaction to their command, while the other writers run outside it; every writer swallows
 * exceptions and reports failure as false.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Comp
{
	public partial class ClassDB
	{
        /// <summary>
        /// Builds a flat list of movement records sorted by component name for the period from
        /// dtBegin to dtEnd, both days included. Each record carries its document kind and event
        /// code, so callers can tell receipts from issues.
        /// </summary>
        public bool RecsLoadByComponents(DateTime dtBegin, DateTime dtEnd, List<ClassRec> Recs)
        {
            Recs.Clear();
            // The list is already empty here, so a closed connection returns false with nothing
            // loaded.
            if (Connection.State != ConnectionState.Open) return false;

            // A record is dated by its document when it has one. A record without a document falls
            // back to its own timestamp DT, so both branches of the WHERE use the same half-open
            // range.
            string q = "SELECT Rec.*, Doc.Kind, Component.Name FROM (Rec LEFT JOIN Doc ON (Rec.Doc = Doc.ID)) LEFT JOIN Component ON (Rec.Comp = Component.ID) WHERE ([Doc.Data] >= @Begin AND [Doc.Data] < @End) OR ([Rec.Doc] IS NULL AND [Rec.DT] >= @Begin AND [Rec.DT] < @End) ORDER BY [Component.Name]";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Parameters.AddWithValue("@Begin", dtBegin.Date);
            // Moving to the next midnight makes the whole end day count under the "<" comparison.
            // If dtEnd is any time on some day, @End becomes 00:00 of the following day.
            c.Parameters.AddWithValue("@End", dtEnd.AddDays(1).Date);
            Adapter.SelectCommand = c;
            DataSet d = new DataSet();
            Adapter.Fill(d);
            // SN is the row's position in the sorted result, starting at 1.
            int SN = 0;
            foreach (DataRow r in d.Tables[0].Rows)
            {
                SN++;
                ClassRec obj = new ClassRec();
                obj.SN = SN;
                obj.Comp.Name = (string)r["Name"];
                // Kind and Event come from different tables. Either may be null: Kind is null for
                // records without a document, so each is copied only when present.
                if (!r.IsNull("Kind")) obj.Doc.Kind = (ClassDoc.enumKind)r["Kind"];
                if (!r.IsNull("Event")) obj.EventCode = (ClassRec.enumEvent)r["Event"];
                obj.Num = (int)r["Num"];
                obj.Price = (float)r["Price"];
                if (!r.IsNull("TaxRate")) obj.TaxRate = (int)r["TaxRate"];
                Recs.Add(obj);
            }
            return true;
        }
        /// <summary>
        /// Loads records for a report filtered by any mix of event, component, provider and period,
        /// sorted by component, date and provider. A zero or false filter field drops its condition
        /// entirely.
        /// </summary>
        public bool RecsLoadByComponent(ClassFilterRec Filter, List<ClassRec> Recs)
        {
            Recs.Clear();
            if (Connection.State != ConnectionState.Open) return false;

            // The always-true "[Rec.ID] > 0" gives the optional clauses below a WHERE to append to
            // with AND.
            string q = "SELECT Rec.*, [Component.Name], Doc.Data, [Providers.Name], [Unit.ID], [Unit.Symbol], [Curr.ID], [Curr.Symbol] FROM ((((Rec LEFT JOIN Component ON (Rec.Comp = Component.ID)) LEFT JOIN Doc ON (Rec.Doc = Doc.ID)) LEFT JOIN Curr ON (Rec.CurrID = Curr.ID)) LEFT JOIN Unit ON (Rec.UnitID = Unit.ID)) LEFT JOIN Providers ON (Doc.Provider = Providers.ID) WHERE [Rec.ID] > 0";
            // Event is matched against both the document kind and the record's own event code, so
            // records with and without documents can pass.
            if (Filter.Event != 0) q += " AND ([Doc.Kind] = @Event OR [Rec.Event] = @Event)";
            if (Filter.CompID != 0) q += " AND ([Rec.Comp] = @ComponentID)";
            if (Filter.Provider.ID != 0) q += " AND ([Providers.ID] = @ProviderID)";
            if (Filter.IsPeriod) q += " AND (([Doc.Data] >= @Begin AND [Doc.Data] < @End) OR ([Rec.Doc] IS NULL AND [Rec.DT] >= @Begin AND [Rec.DT] < @End))";
            q += " ORDER BY [Component.Name], [Doc.Data], [Providers.Name]";
            OleDbCommand cmd = new OleDbCommand(q, Connection);
            // Parameters are added in the same order and under the same conditions as the clauses
            // above. OleDb binds parameters by position, so these two sequences must change
            // together.
            if (Filter.Event != 0) cmd.Parameters.AddWithValue("@Event", Filter.Event);
            if (Filter.CompID != 0) cmd.Parameters.AddWithValue("@ComponentID", Filter.CompID);
            if (Filter.Provider.ID != 0) cmd.Parameters.AddWithValue("@ProviderID", Filter.Provider.ID);
            if (Filter.IsPeriod)
            {
                cmd.Parameters.AddWithValue("@Begin", Filter.DTBegin.Date);
                cmd.Parameters.AddWithValue("@End", Filter.DTEnd.AddDays(1).Date);
            }
            Adapter.SelectCommand = cmd;
            DataSet Set = new DataSet();
            Adapter.Fill(Set);
            int SN = 0;
            foreach (DataRow R in Set.Tables[0].Rows)
            {
                SN++;
                ClassRec obj = new ClassRec();
                obj.SN = SN;
                obj.Comp.ID = (int)R["Comp"];
                obj.Comp.Name = (string)R["Component.Name"];
                // DT is written first and then overwritten by the document date when one exists.
                // The document date therefore wins, and the record's own timestamp is used only
                // for records without a document.
                if (!R.IsNull("DT")) obj.Doc.Data = (DateTime)R["DT"];
                if (!R.IsNull("Data")) obj.Doc.Data = (DateTime)R["Data"];
                if (!R.IsNull("Providers.Name")) obj.Doc.Provider.Name = (string)R["Providers.Name"];
                if (!R.IsNull("Unit.ID")) obj.Unit.ID = (int)R["Unit.ID"];
                if (!R.IsNull("Unit.Symbol")) obj.Unit.Symbol = (string)R["Unit.Symbol"];
                obj.Num = (int)R["Num"];
                obj.Price = (float)R["Price"];
                if (!R.IsNull("Curr.ID")) obj.Curr.ID = (int)R["Curr.ID"];
                if (!R.IsNull("Curr.Symbol")) obj.Curr.Symbol = (string)R["Curr.Symbol"];
                if (!R.IsNull("TaxRate")) obj.TaxRate = (int)R["TaxRate"];
                Recs.Add(obj);
            }
            return true;
        }
        /// <summary>
        /// Loads the receipts and issues of one component, Filter.CompID, in date order, optionally
        /// limited to the filter period. Receipts put their count into Num and issues into Qty, so
        /// a caller can show them in separate columns.
        /// </summary>
        public bool RecsLoadByMovement(ClassFilterRec Filter, List<ClassRec> Recs)
        {
            Recs.Clear();
            if (Connection.State != ConnectionState.Open) return false;

            // The component condition is always applied. A zero CompID is not skipped here the way
            // it is in RecsLoadByComponent.
            string q = "SELECT Rec.*, Doc.Data, Doc.Kind FROM Rec LEFT JOIN Doc ON (Rec.Doc = Doc.ID) WHERE [Rec.Comp] = @ComponentID AND ([Doc.Kind] = 1 OR [Doc.Kind] = 2 OR [Rec.Event] = 1 OR [Rec.Event] = 2)";
            if (Filter.IsPeriod) q += " AND (([Doc.Data] >= @Begin AND [Doc.Data] < @End) OR ([Rec.Doc] IS NULL AND [Rec.DT] >= @Begin AND [Rec.DT] < @End))";
            q += " ORDER BY [Doc.Data]";
            OleDbCommand cmd = new OleDbCommand(q, Connection);
            cmd.Parameters.AddWithValue("@ComponentID", Filter.CompID);
            if (Filter.IsPeriod)
            {
                cmd.Parameters.AddWithValue("@Begin", Filter.DTBegin.Date);
                cmd.Parameters.AddWithValue("@End", Filter.DTEnd.AddDays(1).Date);
            }
            Adapter.SelectCommand = cmd;
            DataSet Set = new DataSet();
            Adapter.Fill(Set);
            int SN = 0;
            foreach (DataRow R in Set.Tables[0].Rows)
            {
                SN++;
                ClassRec obj = new ClassRec();
                obj.SN = SN;
                if (!R.IsNull("DT")) obj.Doc.Data = (DateTime)R["DT"];
                if (!R.IsNull("Data")) obj.Doc.Data = (DateTime)R["Data"];
                // The record's own Event takes precedence, and the document Kind is consulted only
                // when Event is null. For example, a record with Event null on an Output document
                // becomes Issue.
                if (!R.IsNull("Event"))
                {
                    int code = (int)R["Event"];
                    if (code == (int)ClassRec.enumEvent.Receipt) obj.EventCode = ClassRec.enumEvent.Receipt;
                    if (code == (int)ClassRec.enumEvent.Issue) obj.EventCode = ClassRec.enumEvent.Issue;
                }
                else
                {
                    if (!R.IsNull("Kind"))
                    {
                        int code = (int)R["Kind"];
                        if (code == (int)ClassDoc.enumKind.Input) obj.EventCode = ClassRec.enumEvent.Receipt;
                        if (code == (int)ClassDoc.enumKind.Output) obj.EventCode = ClassRec.enumEvent.Issue;
                    }
                }
                // A code that maps to neither Receipt nor Issue leaves EventCode at its default.
                // In that case neither Num nor Qty is filled.
                if (obj.EventCode == ClassRec.enumEvent.Receipt) obj.Num = (int)R["Num"];
                if (obj.EventCode == ClassRec.enumEvent.Issue) obj.Qty = (int)R["Num"];
                if (!R.IsNull("TaxRate")) obj.TaxRate = (int)R["TaxRate"];
                Recs.Add(obj);
            }
            return true;
        }
        /// <summary>
        /// Totals the quantity (X) and value (Y = sum of Num × Price) of records on documents of
        /// kind 2 within the period, grouped per product name and sorted by it.
        /// </summary>
        public bool RecsLoadByProducts(DateTime dtBegin, DateTime dtEnd, List<ClassRecPrim> Recs)
        {
            Recs.Clear();
            if (Connection.State != ConnectionState.Open) return false;

            // Unlike the other loaders, this query has no branch for records without a document. A
            // record joins only if its document has kind 2 and a date in range.
            string q = "SELECT SUM([Rec.Num]) AS X, SUM([Rec.Num] * [Rec.Price]) AS Y, Product.Name FROM (Rec LEFT JOIN Doc ON (Rec.Doc = Doc.ID)) LEFT JOIN Product ON (Doc.Product = Product.ID) WHERE [Doc.Kind] = 2 AND [Doc.Data] >= @Begin AND [Doc.Data] <= @End GROUP BY [Product.Name] ORDER BY [Product.Name]";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Parameters.AddWithValue("@Begin", dtBegin.Date);
            // The document date keeps its time of day, so the end day counts up to its last second.
            c.Parameters.AddWithValue("@End", dtEnd.Date.AddDays(1).AddSeconds(-1));
            Adapter.SelectCommand = c;
            DataSet d = new DataSet();
            Adapter.Fill(d);
            int SN = 0;
            foreach (DataRow r in d.Tables[0].Rows)
            {
                SN++;
                ClassRecPrim obj = new ClassRecPrim();
                obj.SN = SN;
                // A null product name, from a document without a product, leaves ProductName at
                // its default. All such rows fall into the single group for the null name.
                if (!r.IsNull("Name")) obj.ProductName = (string)r["Name"];
                // Convert is used because the SUM result type comes from the database rather than
                // from the column types.
                obj.CountOut = Convert.ToInt32(r["X"]);
                obj.SummaOut = Convert.ToSingle(r["Y"]);
                Recs.Add(obj);
            }
            return true;
        }
        /// <summary>
        /// Sums Rec.Num over every record of one component on documents belonging to batch BatchID.
        /// A closed connection and an empty match both give 0, so callers cannot tell them apart.
        /// </summary>
        public int RecsGetQtyCompByBatch(int BatchID, int CompID)
        //возвращает количество компонента по Партии поступления
        {
            int sum = 0;
            if (Connection.State != ConnectionState.Open) return 0;

            string q = "SELECT SUM([Rec.Num]) FROM Rec LEFT JOIN Doc ON (Rec.Doc = Doc.ID) WHERE [Doc.Batch] = @BatchID AND [Rec.Comp] = @CompID";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Parameters.AddWithValue("@BatchID", BatchID);
            c.Parameters.AddWithValue("@CompID", CompID);
            object o = c.ExecuteScalar();
            // SUM over no rows returns DBNull, which is left as 0 here.
            if (o != DBNull.Value) sum = Convert.ToInt32(o);
            return sum;
        }
        /// <summary>
        /// Deletes records by document, by component, or by both together. With DocID and CompID
        /// both 0, no WHERE is added and every row of Rec is removed.
        /// </summary>
        public bool RecsDel(ClassFilterRec Filter)
        {
            string q = "DELETE * FROM Rec";
            if (Filter.DocID != 0) q += " WHERE [Doc] = @Doc";
            // The WHERE or AND prefix depends on whether the Doc clause was added. For example,
            // DocID 0 with CompID 9 gives "WHERE [Comp] = @Comp".
            if (Filter.CompID != 0) q += Filter.DocID != 0 ? " AND [Comp] = @Comp" : " WHERE [Comp] = @Comp";
            OleDbCommand c = new OleDbCommand(q, Connection);
            // Runs inside the shared Transaction so the deletion commits or rolls back together
            // with the rest of that change.
            c.Transaction = Transaction;
            if (Filter.DocID != 0) c.Parameters.AddWithValue("@Doc", Filter.DocID);
            if (Filter.CompID != 0) c.Parameters.AddWithValue("@Comp", Filter.CompID);
            try { c.ExecuteNonQuery(); }
            catch { return false; }
            return true;
        }
        /// <summary>
        /// Fills obj with the price, provider name and tax rate from the newest kind-1 record of a
        /// component, optionally from one provider only. It returns false when no such record
        /// exists, leaving obj untouched.
        /// </summary>
        public bool RecLoadForPrice(int ComponentID, int ProviderID, ClassRec obj)
        {
            if (Connection.State != ConnectionState.Open) return false;

            string q = "SELECT Rec.*, Doc.Data, Providers.Name FROM (Rec LEFT JOIN Doc ON (Rec.Doc = Doc.ID)) LEFT JOIN Providers ON (Doc.Provider = Providers.ID) WHERE [Comp] = @Comp AND [Doc.Kind] = 1";
            if (ProviderID != 0) q += " AND [Providers.ID] = @Provider";
            // The highest Rec.ID is taken as the most recent, so only the first row of the result
            // is read.
            q += " ORDER BY [Rec.ID] DESC";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Parameters.AddWithValue("@Comp", ComponentID);
            if (ProviderID != 0) c.Parameters.AddWithValue("@Provider", ProviderID);
            Adapter.SelectCommand = c;
            DataSet d = new DataSet();
            Adapter.Fill(d);
            if (d.Tables[0].Rows.Count == 0) return false;
            DataRow r = d.Tables[0].Rows[0];
            obj.Price = (float)r["Price"];
            if (!r.IsNull("Name")) obj.Comp.ProviderName = (string)r["Name"];
            if (!r.IsNull("TaxRate")) obj.TaxRate = (int)r["TaxRate"];
            return true;
        }

        /// <summary>
        /// Inserts one record. Zero IDs for document, store, currency and unit are stored as NULL,
        /// so the LEFT JOINs in the loaders find no match for them. The timestamp and user are
        /// taken at call time, not from Rec.
        /// </summary>
        private bool RecAdd(int DocID, ClassRec Rec)
        {
            string q = "INSERT INTO Rec ([Doc], [Comp], [Num], [Price], [Store], [DT], [Event], [UserID], [CurrID], [TaxRate], [UnitID]) VALUES (@Doc, @Comp, @Num, @Price, @Store, @DT, @Event, @UserID, @CurrID, @TaxRate, @UnitID)";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Transaction = Transaction;
            // The values are added in the same order as the column list, because OleDb binds by
            // position.
            if (DocID != 0) c.Parameters.AddWithValue("@Doc", DocID);
            else c.Parameters.AddWithValue("@Doc", DBNull.Value);
            c.Parameters.AddWithValue("@Comp", Rec.Comp.ID);
            c.Parameters.AddWithValue("@Num", Rec.Num);
            c.Parameters.AddWithValue("@Price", Rec.Price);
            if (Rec.Comp.Store.ID != 0) c.Parameters.AddWithValue("@Store", Rec.Comp.Store.ID);
            else c.Parameters.AddWithValue("@Store", DBNull.Value);
            // DT is passed as formatted local-time text. It is the date that docless records are
            // filtered and sorted by.
            c.Parameters.AddWithValue("@DT", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            c.Parameters.AddWithValue("@Event", (int)Rec.EventCode);
            c.Parameters.AddWithValue("@UserID", Users.ActiveUser.ID);
            if (Rec.Curr.ID != 0) c.Parameters.AddWithValue("@CurrID", Rec.Curr.ID);
            else c.Parameters.AddWithValue("@CurrID", DBNull.Value);
            c.Parameters.AddWithValue("@TaxRate", Rec.TaxRate);
            if (Rec.Unit.ID != 0) c.Parameters.AddWithValue("@UnitID", Rec.Unit.ID);
            else c.Parameters.AddWithValue("@UnitID", DBNull.Value);
            try { c.ExecuteNonQuery(); }
            catch { return false; }
            return true;
        }
        /// <summary>
        /// Keeps every record that refers to UserID but sets its user to NULL, so the records
        /// survive without that user.
        /// </summary>
        public bool RecsClearUser(int UserID)
        {
            string q = "UPDATE [Rec] SET [UserID] = NULL WHERE [UserID] = @UserID";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Parameters.AddWithValue("@UserID", UserID);
            try { c.ExecuteNonQuery(); }
            catch { return false; }
            return true;
        }
        /// <summary>
        /// Deletes one record by ID. No Stock row is adjusted and no Transaction is attached.
        /// </summary>
        public bool RecDel(int ID)
        {
            string q = "DELETE * FROM [Rec] WHERE [ID] = @ID";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Parameters.AddWithValue("@ID", ID);
            try { c.ExecuteNonQuery(); }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// GROUP BY yields one row per distinct component in Stock, so the row count is the number
        /// of different components held. The COUNT values themselves are not read.
        /// </summary>
        public int StockComps()
        {
            string q = "SELECT COUNT (*) FROM Stock GROUP BY [Comp]";
            OleDbCommand c = new OleDbCommand(q, Connection);
            Adapter.SelectCommand = c;
            DataSet d = new DataSet();
            Adapter.Fill(d);
            return d.Tables[0].Rows.Count;
        }
        public int StockCount()
        //возвращает количество всего находящегося на складе компонентов
        {
            int sum = 0;
            // Sums quantities over all stores. An empty table gives DBNull and therefore 0.
            string q = "SELECT SUM ([Num]) FROM Stock";
            OleDbCommand c = new OleDbCommand(q, Connection);
            object o = c.ExecuteScalar();
            if (o != DBNull.Value) sum = Convert.ToInt32(o);
            return sum;
        }
        /// <summary>
        /// Same as the overload above but limited to one store.
        /// </summary>
        public int StockCount(int StoreID)
        //возвращает количество всего находящегося на складе компонентов
        {
            int sum = 0;
            string q = "SELECT SUM ([Num]) FROM Stock WHERE [Store] = @Store";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Parameters.AddWithValue("@Store", StoreID);
            object o = c.ExecuteScalar();
            if (o != DBNull.Value) sum = Convert.ToInt32(o);
            return sum;
        }
        /// <summary>
        /// Total quantity of one component across all stores, or 0 if it has no stock rows.
        /// </summary>
        public int StockCompCount(int CompID)
        //возвращает количество всех компонентов с ID равным CompID на складе
        {
            int sum = 0;
            string q = "SELECT SUM ([Num]) FROM [Stock] WHERE [Comp] = @CompID";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Parameters.AddWithValue("@CompID", CompID);
            object o = c.ExecuteScalar();
            if (o != DBNull.Value) sum = Convert.ToInt32(o);
            return sum;
        }
        /// <summary>
        /// Reads the quantity of one Stock row inside the shared Transaction, so it sees changes
        /// made earlier in that transaction. A missing row makes ExecuteScalar return null, which
        /// Convert.ToInt32 turns into 0.
        /// </summary>
        public int StockNum(int StockID)
        {
            int sum = 0;
            string q = "SELECT [Num] FROM [Stock] WHERE [ID] = @StockID";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Transaction = Transaction;
            c.Parameters.AddWithValue("@StockID", StockID);
            object o = c.ExecuteScalar();
            if (o != DBNull.Value) sum = Convert.ToInt32(o);
            return sum;
        }
        /// <summary>
        /// Value of all stock, Num × Price summed and rounded to a whole number by Convert.ToInt32.
        /// </summary>
        public int StockSumma()
        //возвращает сумму всего находящегося на складе компонентов
        {
            int sum = 0;
            string q = "SELECT SUM ([Num] * [Price]) FROM Stock";
            OleDbCommand c = new OleDbCommand(q, Connection);
            object o = c.ExecuteScalar();
            if (o != DBNull.Value) sum = Convert.ToInt32(o);
            return sum;
        }
        /// <summary>
        /// Highest recorded unit price of a component in any store, or 0 when it has no stock rows.
        /// </summary>
        public float StockMaxPrice(int CompID)
        //возвращает максимальную цену указанного компонента на всех складах
        {
            float max = 0;
            string q = "SELECT MAX ([Price]) FROM [Stock] WHERE [Comp] = @Comp";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Parameters.AddWithValue("@Comp", CompID);
            object o = c.ExecuteScalar();
            if (o != DBNull.Value) max = Convert.ToSingle(o);
            return max;
        }
        /// <summary>
        /// Returns the highest-ID Stock row with this store and component, exactly this price, and
        /// at least Num on hand, or 0 if none exists. Price is compared for exact equality, so a
        /// price that differs only in rounding finds nothing.
        /// </summary>
        public int StockIDFind(int StoreID, int CompID, int Num, float Price)
        //поиск подходящей позиции в таблице Stock
        //возвращает ID записи, где для указанной пары S,C хватает останков
        {
            int id = 0;
            string q = "SELECT MAX ([ID]) FROM [Stock] WHERE [Store] = @StoreID AND [Comp] = @CompID AND [Num] >= @Num AND [Price] = @Price";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Parameters.AddWithValue("@StoreID", StoreID);
            c.Parameters.AddWithValue("@CompID", CompID);
            c.Parameters.AddWithValue("@Num", Num);
            c.Parameters.AddWithValue("@Price", Price);
            object o = c.ExecuteScalar();
            if (o != DBNull.Value) id = Convert.ToInt32(o);
            return id;
        }
        /// <summary>
        /// Appends stock rows matching the filter to Stocks without clearing it. SN continues from
        /// the list's current count. Rows with several reservations are merged into one entry.
        /// </summary>
        public bool StocksLoadByFilter(ClassFilter Filter, BindingList<ClassComponentEx> Stocks)
        {
            if (Connection.State != ConnectionState.Open) return false;

            string q = "SELECT [Stock.ID], [Stock.Num], [Stock.Price], [Stock.Data], [Component.ID], [Component.Name], [Component.Store], [Component.PriceMethod], [Component.PriceValue], [Component.MinQty], [Component.Photo], [Component.Description], [Body.Name], [Manufact.Name], [Groups.ID], [Groups.Name], [Unit.ID], [Unit.Symbol], [Store.ID], [Store.Name], [ResPos.Qty] FROM ((((((Stock LEFT JOIN Component ON (Stock.Comp = Component.ID)) LEFT JOIN Body ON (Component.Body = Body.ID)) LEFT JOIN Manufact ON (Component.Manufact = Manufact.ID)) LEFT JOIN Groups ON (Component.Group = Groups.ID)) LEFT JOIN Unit ON (Component.UnitID = Unit.ID)) LEFT JOIN Store ON (Stock.Store = Store.ID)) LEFT JOIN ResPos ON (Stock.ID = ResPos.StockID)";
            // With negative stocks allowed, only zero rows are hidden; otherwise only positive
            // quantities are shown.
            if (FormMain.Conf.AllowNegativeStocks) q += " WHERE [Num] <> 0";
            else q += " WHERE [Num] > 0";
            if (Filter.IsName) q += " AND [Component.Name] LIKE @CompName";
            if (Filter.IsComp) q += " AND [Component.ID] = " + Filter.CompID.ToString();
            if (Filter.IsGroup)
            {
                if (Filter.GroupSubset)
                {
                    if (Filter.GroupID != 0)
                    {
                        string s = Filter.GroupID.ToString();
                        // GroupSubset extends s, which starts with the chosen group ID, into the
                        // comma-separated ID list used by IN. A GroupID of 0 with GroupSubset set
                        // adds no group condition at all.
                        GroupSubset(Filter.GroupID, ref s);
                        q += " AND [Groups.ID] IN (" + s + ")";
                    }
                }
                else
                    q += " AND [Groups.ID] = " + Filter.GroupID.ToString();
            }
            if (Filter.IsStore)
            {
                if (Filter.StoreSubset)
                {
                    if (Filter.StoreID != 0)
                    {
                        string s = Filter.StoreID.ToString();
                        // Same expansion for stores via StoreSubset. A StoreID of 0 adds no store
                        // condition.
                        StoreSubset(Filter.StoreID, ref s);
                        q += " AND [Stock.Store] IN (" + s + ")";
                    }
                }
                else
                    q += " AND [Stock.Store] = " + Filter.StoreID.ToString();
            }

            // Any sort order other than ByGroup and ByName falls back to stock ID order. Every
            // order ends with Stock.ID, so rows of the same stock stay next to each other, which
            // the merge below relies on.
            if (Filter.SortOrder == ClassFilter.Sort.ByGroup) q += " ORDER BY [Groups.Name], [Component.Name], [Stock.ID]";
            else if (Filter.SortOrder != ClassFilter.Sort.ByName) q += " ORDER BY [Stock.ID]";
                else q += " ORDER BY [Component.Name], [Stock.ID]";

            OleDbCommand c = new OleDbCommand(q, Connection);
            // The wildcards on both sides make the name filter a substring match.
            if (Filter.IsName) c.Parameters.AddWithValue("@CompName", "%" + Filter.CompName + "%");
            Adapter.SelectCommand = c;
            DataSet Set = new DataSet();
            Adapter.Fill(Set);
            foreach (DataRow R in Set.Tables[0].Rows)
            {
                ClassComponentEx obj = new ClassComponentEx();
                obj.SN = Stocks.Count + 1;
                obj.StockID = (int)R["Stock.ID"];
                obj.ID = (int)R["Component.ID"];
                obj.Name = (string)R["Component.Name"];
                if (!R.IsNull("Component.Description")) obj.Description = (string)R["Component.Description"];
                if (!R.IsNull("Groups.ID")) obj.Group.ID = (int)R["Groups.ID"];
                if (!R.IsNull("Groups.Name")) obj.Group.Name = (string)R["Groups.Name"];
                if (!R.IsNull("Unit.ID")) obj.Unit.ID = (int)R["Unit.ID"];
                if (!R.IsNull("Unit.Symbol")) obj.Unit.Symbol = (string)R["Unit.Symbol"];
                if (!R.IsNull("Component.Store")) obj.PrioritySection = (int)R["Component.Store"];
                // The query gives the package's name only; BodyName also needs its ID, from the loaded packages
                if (!R.IsNull("Body.Name")) { obj.Body.Name = (string)R["Body.Name"]; obj.Body.ID = Bodies.Where(b => b.Name == obj.Body.Name).Select(b => b.ID).FirstOrDefault(); }
                if (!R.IsNull("Manufact.Name")) obj.ManufactName = (string)R["Manufact.Name"];
                obj.Num = (int)R["Stock.Num"];
                obj.Price = (float)R["Stock.Price"];
                if (!R.IsNull("Component.PriceMethod")) obj.PriceMethod = (ClassComponent.ePriceMethod)R["Component.PriceMethod"];
                if (!R.IsNull("Component.PriceValue")) obj.PriceValue = (float)R["Component.PriceValue"];
                if (!R.IsNull("Store.ID")) obj.Store.ID = (int)R["Store.ID"];
                if (!R.IsNull("Store.Name")) obj.Store.Name = (string)R["Store.Name"];
                if (!R.IsNull("Component.MinQty")) obj.MinQty = (int)R["Component.MinQty"];
                if (!R.IsNull("Component.Photo")) obj.Img.olePhoto = (byte[])R["Component.Photo"];
                if (!R.IsNull("Stock.Data")) obj.InventoryDate = (DateTime)R["Stock.Data"];
                if (!R.IsNull("ResPos.Qty")) obj.ReservedQty = (int)R["ResPos.Qty"];
                // The ResPos join yields one row per reservation, so a stock row repeats.
                // Consecutive repeats add their reserved quantity to the entry already in the
                // list. For example, stock 7 with reservations of 3 and 2 becomes one entry with
                // ReservedQty 5.
                if (Stocks.Count > 0 && Stocks[Stocks.Count - 1].StockID == obj.StockID)
                    Stocks[Stocks.Count - 1].ReservedQty += obj.ReservedQty;
                else
                    Stocks.Add(obj);
            }
            return true;
        }
        /// <summary>
        /// Appends every component whose MinQty is above 0, joined to its stock rows, sorted by
        /// name. A component with no stock still appears once, with StockID, Num and Price left at
        /// their defaults.
        /// </summary>
        public bool StocksLoadAllComps(BindingList<ClassComponentEx> Stocks)
        {
            if (Connection.State != ConnectionState.Open) return false;

            // The query starts from Component rather than Stock so that components without stock
            // are kept. A component stocked in several stores produces one entry per Stock row.
            string q = "SELECT Stock.*, Component.*, Body.Name, Manufact.Name, Groups.Name, [Unit.Symbol], Store.ID, Store.Name FROM ((((([Component] LEFT JOIN [Stock] ON (Component.ID = Stock.Comp)) LEFT JOIN Body ON (Component.Body = Body.ID)) LEFT JOIN Manufact ON (Component.Manufact = Manufact.ID)) LEFT JOIN Groups ON (Component.Group = Groups.ID)) LEFT JOIN Unit ON (Component.UnitID = Unit.ID)) LEFT JOIN Store ON (Stock.Store = Store.ID) WHERE [MinQty] > 0 ORDER BY [Component.Name]";
            OleDbCommand c = new OleDbCommand(q, Connection);
            Adapter.SelectCommand = c;
            DataSet Set = new DataSet();
            Adapter.Fill(Set);
            // SN restarts at 1 even when Stocks already holds entries.
            int SN = 0;
            foreach (DataRow R in Set.Tables[0].Rows)
            {
                SN++;
                ClassComponentEx obj = new ClassComponentEx();
                obj.SN = SN;
                if (!R.IsNull("Stock.ID")) obj.StockID = (int)R["Stock.ID"];
                obj.ID = (int)R["Component.ID"];
                obj.Name = (string)R["Component.Name"];
                // Plain column names such as Group, UnitID, Body and MinQty resolve to Component
                // columns through Component.*.
                if (!R.IsNull("Group")) obj.Group.ID = (int)R["Group"];
                if (!R.IsNull("Groups.Name")) obj.Group.Name = (string)R["Groups.Name"];
                if (!R.IsNull("UnitID")) obj.Unit.ID = (int)R["UnitID"];
                if (!R.IsNull("Unit.Symbol")) obj.Unit.Symbol = (string)R["Unit.Symbol"];
                if (!R.IsNull("Component.Store")) obj.PrioritySection = (int)R["Component.Store"];
                if (!R.IsNull("Body")) obj.Body.ID = (int)R["Body"];
                if (!R.IsNull("Body.Name")) obj.Body.Name = (string)R["Body.Name"];
                if (!R.IsNull("Manufact.Name")) obj.ManufactName = (string)R["Manufact.Name"];
                if (!R.IsNull("Num")) obj.Num = (int)R["Num"];
                if (!R.IsNull("Price")) obj.Price = (float)R["Price"];
                if (!R.IsNull("PriceMethod")) obj.PriceMethod = (ClassComponent.ePriceMethod)R["PriceMethod"];
                if (!R.IsNull("PriceValue")) obj.PriceValue = (float)R["PriceValue"];
                if (!R.IsNull("Store.ID")) obj.Store.ID = (int)R["Store.ID"];
                if (!R.IsNull("Store.Name")) obj.Store.Name = (string)R["Store.Name"];
                if (!R.IsNull("MinQty")) obj.MinQty = (int)R["MinQty"];
                if (!R.IsNull("PartNumber")) obj.PartNumber = (string)R["PartNumber"];
                if (!R.IsNull("Photo")) obj.Img.olePhoto = (byte[])R["Photo"];
                Stocks.Add(obj);
            }
            return true;
        }
        /// <summary>
        /// Removes every Stock row outside any Transaction.
        /// </summary>
        public bool StocksDel()
        {
            string q = "DELETE * FROM Stock";
            OleDbCommand c = new OleDbCommand(q, Connection);
            try { c.ExecuteNonQuery(); }
            catch { return false; }
            return true;
        }
        /// <summary>
        /// Inserts a new Stock row inside the shared Transaction. Its date and ID are left to the
        /// database.
        /// </summary>
        private bool StockInsert(int StoreID, int CompID, int Num, float Price)
        {
            string q = "INSERT INTO Stock ([Store], [Comp], [Num], [Price]) VALUES (@Store, @Comp, @Num, @Price)";
            OleDbCommand c = new OleDbCommand(q, Connection);
            c.Transaction = Transaction;
            c.Parameters.AddWithValue("@Store", StoreID);
            c.Parameters.AddWithValue("@Comp", CompID);
            c.Parameters.AddWithValue("@Num", Num);
            c.Parameters.AddWithValue("@Price", Price);
            try { c.ExecuteNonQuery(); }
            catch { return false; }
            return true;
        }
    }
}
