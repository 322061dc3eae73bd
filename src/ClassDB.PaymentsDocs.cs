/*
 * Reads and writes payments, payment orders, documents and their records in an OLE DB database,
 * and builds two summaries of supplier receipts, all through the shared Connection, Adapter and
 * Transaction members of ClassDB. Each loader clears the caller's list, returns false when the
 * connection is not open, builds a SELECT whose WHERE clause grows with each filter field that is
 * set, fills a DataSet through Adapter and maps each row into a new object. Writers bind values
 * with AddWithValue and turn an exception from the write itself into false or 0. DocAddFull,
 * DocDel and DocsDel open Transaction themselves, enlist their commands in it and commit only
 * after every step succeeds, so a failure leaves nothing half written.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;

namespace Comp
{
    public partial class ClassDB
    {
        // ПЛАТЕЖИ ******************************************************************************************

        public bool PaymentEdit(ClassPayment obj)
        {
            // OLE DB binds parameters by position, not by name, so the AddWithValue calls below
            // must follow the order of the placeholders in this text; reordering either side
            // writes values into the wrong columns without any error.
            string s = "UPDATE Payment SET [CostItem] = @CostItem, [Name] = @Name, [Period] = @Period, [Data] = " +
                "@Data, [CurrID] = @CurrID, [Amount] = @Amount WHERE [ID] = @ID";
            OleDbCommand Cmd = new OleDbCommand(s, Connection);
            Cmd.Parameters.AddWithValue("@CostItem", obj.CostItem);
            Cmd.Parameters.AddWithValue("@Name", obj.Name);
            // Only the IDs of the related period and currency are stored, and Summa goes into the
            // Amount column.
            Cmd.Parameters.AddWithValue("@Period", obj.Period.ID);
            Cmd.Parameters.AddWithValue("@Data", obj.Data);
            Cmd.Parameters.AddWithValue("@CurrID", obj.Curr.ID);
            Cmd.Parameters.AddWithValue("@Amount", obj.Summa);
            Cmd.Parameters.AddWithValue("@ID", obj.ID);
            // An update whose ID matches no row still succeeds and returns true; only an exception
            // gives false.
            try
            {
                Cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }
        public bool PaymentDel(ClassPayment obj)
        {
            // Only obj.ID is read from the object, and deleting an ID that does not exist still
            // returns true.
            string s = "DELETE FROM Payment WHERE [ID] = @ID";
            OleDbCommand Cmd = new OleDbCommand(s, Connection);
            Cmd.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                Cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        //  ПЛАТЕЖНЫЕ ПОРУЧЕНИЯ **************************************************************************************

        public bool PayOrdersLoad(ClassFilterRec Filter, BindingList<ClassPayOrder> PayOrders)
        {
            // The list is cleared before the connection check, so a closed connection leaves the
            // caller with an empty list as well as false.
            PayOrders.Clear();
            if (Connection.State != ConnectionState.Open)
                return false;

            // Orders.Num is read from the joined Orders row and is null when a payment order has no
            // order.
            string q = "SELECT PayOrder.*, [Orders.Num] FROM PayOrder " +
                "LEFT JOIN Orders ON (PayOrder.OrderID = Orders.ID) WHERE [PayOrder.ID] > 0";
            // The ID > 0 condition gives a WHERE clause that each optional filter can extend with
            // AND.
            if (Filter.IsPeriod)
                q = q + " AND ([PayOrder.Data] >= @Begin AND [PayOrder.Data] < @End)";
            if (Filter.OrderID > 0)
                q = q + " AND [PayOrder.OrderID] = @OrderID";
            q = q + " ORDER BY [PayOrder.Data] DESC";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            if (Filter.IsPeriod)
            {
                // The end is exclusive and falls at midnight after DTEnd's date: an end of 15:30
                // on some day becomes the start of the next day, so every order on that last day
                // is included; any time of day in DTBegin is dropped.
                Cmd.Parameters.AddWithValue("@Begin", Filter.DTBegin.Date);
                Cmd.Parameters.AddWithValue("@End", Filter.DTEnd.AddDays(1).Date);
            }
            // An OrderID of 0 or less means no order filter; the parameter is added under the same
            // test as its condition so placeholders and values stay in step.
            if (Filter.OrderID > 0)
                Cmd.Parameters.AddWithValue("@OrderID", Filter.OrderID);
            // Adapter is shared by every loader in the class, and its SelectCommand is replaced on
            // each call.
            Adapter.SelectCommand = Cmd;
            DataSet ds = new DataSet();
            Adapter.Fill(ds);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                ClassPayOrder obj = new ClassPayOrder();
                // These direct casts need non-null columns of exactly these types; Amount must
                // come back as a single-precision value.
                obj.ID = (int)row["ID"];
                obj.Number = (string)row["Number"];
                obj.Data = (DateTime)row["Data"];
                obj.Amount = (float)row["Amount"];
                if (!row.IsNull("Note"))
                    obj.Note = (string)row["Note"];
                // Order fields are filled only when the payment order links to an order; otherwise
                // they keep their defaults.
                if (!row.IsNull("OrderID"))
                    obj.Order.ID = (int)row["OrderID"];
                if (!row.IsNull("Orders.Num"))
                    obj.Order.Num = (string)row["Orders.Num"];
                PayOrders.Add(obj);
            }
            return true;
        }
        public int PayOrderAdd(ClassPayOrder obj)
        {
            string q = "INSERT INTO [PayOrder] ([Data], [Number], [Amount], [Note], [OrderID]) VALUES " +
                "(@Data, @Number, @Amount, @Note, @OrderID)";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            // With a local transaction pending on the connection, an OLE DB command that is not
            // enlisted in it fails, so the insert joins Transaction.
            Cmd.Transaction = Transaction;
            Cmd.Parameters.AddWithValue("@Data", obj.Data);
            Cmd.Parameters.AddWithValue("@Number", obj.Number);
            Cmd.Parameters.AddWithValue("@Amount", obj.Amount);
            Cmd.Parameters.AddWithValue("@Note", obj.Note);
            // An Order.ID of 0 means no order and is stored as NULL, which PayOrdersLoad reads
            // back as no order through its LEFT JOIN.
            if (obj.Order.ID != 0)
                Cmd.Parameters.AddWithValue("@OrderID", obj.Order.ID);
            else
                Cmd.Parameters.AddWithValue("@OrderID", DBNull.Value);
            try
            {
                Cmd.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
            // Reusing the same command keeps the identity query on this connection and
            // transaction, so @@IDENTITY returns the key generated by the insert just above.
            Cmd.CommandText = "SELECT @@IDENTITY";
            // A failed insert has already returned 0, so the refresh event below fires only after
            // a successful one.
            int ID = (int)Cmd.ExecuteScalar();
            // БЛОК РАССЫЛКИ СООБЩЕНИЙ О ВЫПОЛНЕННОЙ ОПЕРАЦИИ ----------------------------------------------
            if (EventPayOrderRefresh != null)
                EventPayOrderRefresh();
            return ID;
        }
        /// <summary>
        /// Rewrites every column of the payment order with the given ID; unlike PayOrderAdd it
        /// raises no refresh event and sets no transaction on its command.
        /// </summary>
        public bool PayOrderEdit(ClassPayOrder obj)
        {
            string q = "UPDATE [PayOrder] SET [Data] = @Data, [Number] = @Number, [Amount] = @Amount, " +
                "[Note] = @Note, [OrderID] = @OrderID WHERE [ID] = @ID";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            Cmd.Parameters.AddWithValue("@Data", obj.Data);
            Cmd.Parameters.AddWithValue("@Number", obj.Number);
            Cmd.Parameters.AddWithValue("@Amount", obj.Amount);
            Cmd.Parameters.AddWithValue("@Note", obj.Note);
            // Same mapping as in PayOrderAdd: an ID of 0 clears the link to an order.
            if (obj.Order.ID != 0)
                Cmd.Parameters.AddWithValue("@OrderID", obj.Order.ID);
            else
                Cmd.Parameters.AddWithValue("@OrderID", DBNull.Value);
            // @ID is added last because it is the last placeholder in the text.
            Cmd.Parameters.AddWithValue("@ID", obj.ID);
            try
            {
                Cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }
        public bool PayOrderDel(int ID)
        {
            string q = "DELETE FROM [PayOrder] WHERE [ID] = @ID";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            // Deleting an ID that matches no row still returns true.
            Cmd.Parameters.AddWithValue("@ID", ID);
            try
            {
                Cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        // ДОКУМЕНТЫ ******************************************************************************************
        
        public int DocsGetAutoNo(ClassDoc.enumKind Kind)
        {
            // Starts at 0 so that whenever no number can be read the result is 1.
            int autoDocN = 0;
            // Takes the number of the newest document of this kind by highest ID, not the largest
            // number: if the newest is numbered 41 the result is 42, even when an older one is
            // numbered 90.
            string q = "SELECT TOP 1 [DocN] FROM [Doc] WHERE [Kind] = @Kind ORDER BY [ID] DESC";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            Cmd.Parameters.AddWithValue("@Kind", (int)Kind);
            object o = Cmd.ExecuteScalar();
            // ExecuteScalar gives null when no document of this kind exists and DBNull when its
            // DocN is null; null fails the parse, DBNull skips it, and a non-numeric number also
            // fails the parse, so each of these cases gives 1.
            if (o != DBNull.Value)
                Int32.TryParse((string)o, out autoDocN);
            return autoDocN + 1;
        }
        public bool DocsLoad(ClassFilterRec Filter, BindingList<ClassDoc> Docs)
        {
            // q is filled by the switch below, where Filter.Event carries the document kind and is
            // compared with enumKind values.
            string q = "";
            Docs.Clear();
            if (Connection.State != ConnectionState.Open)
                return false;

            // Input documents join supplier details and the linked order number, while Output and
            // Restock join the product name and batch; both queries select a bare Name column,
            // read below for whichever table was joined.
            switch(Filter.Event)
            {
                case (int)ClassDoc.enumKind.Input:
                    q = "SELECT Doc.*, Providers.Name, [Providers.Address], [Providers.INN], [Providers.KPP], [Providers.VAT], " +
                    "[Orders.Num] FROM (Doc LEFT JOIN Providers ON (Doc.Provider = Providers.ID)) " +
                    "LEFT JOIN Orders ON (Doc.OrderID = Orders.ID)";
                    break;
                case (int)ClassDoc.enumKind.Output:
                case (int)ClassDoc.enumKind.Restock:
                    q = "SELECT Doc.*, Product.Name, [Batch.ID], [Batch.Num] FROM (Doc " +
                    "LEFT JOIN Product ON (Doc.Product = Product.ID)) LEFT JOIN Batch ON (Doc.Batch = Batch.ID)";
                    break;
            }
            // The kind condition is always present, so it forms the base WHERE that the optional
            // conditions extend.
            q += " WHERE [Kind] = @Kind";
            if (Filter.IsPeriod)
                q = q + " AND ([Doc.Data] >= @Begin AND [Doc.Data] < @End)";
            if (Filter.OrderID > 0)
                q = q + " AND [Doc.OrderID] = @OrderID";
            q = q + " ORDER BY [Doc.Data] DESC";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            // @Kind is added first because it comes before @Begin, @End and @OrderID in the text.
            Cmd.Parameters.AddWithValue("@Kind", Filter.Event);
            if (Filter.IsPeriod)
            {
                // Same exclusive end as in PayOrdersLoad: midnight after DTEnd's date.
                Cmd.Parameters.AddWithValue("@Begin", Filter.DTBegin.Date);
                Cmd.Parameters.AddWithValue("@End", Filter.DTEnd.AddDays(1).Date);
            }
            if (Filter.OrderID > 0)
                Cmd.Parameters.AddWithValue("@OrderID", Filter.OrderID);
            Adapter.SelectCommand = Cmd;
            DataSet ds = new DataSet();
            Adapter.Fill(ds);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                ClassDoc obj = new ClassDoc();
                obj.ID = (int)row["ID"];
                // Kind is cast straight from the stored integer to enumKind.
                obj.Kind = (ClassDoc.enumKind)row["Kind"];
                obj.Data = (DateTime)row["Data"];
                obj.DocN = (string)row["DocN"];
                // The mapping repeats the query's switch so that each kind reads only the columns
                // its own query selected.
                switch (Filter.Event)
                {
                    case (int)ClassDoc.enumKind.Input:
                        if (!row.IsNull("Provider")) obj.Provider.ID = (int)row["Provider"];
                        if (!row.IsNull("Name")) obj.Provider.Name = (string)row["Name"];
                        if (!row.IsNull("Providers.Address")) obj.Provider.Address = (string)row["Providers.Address"];
                        if (!row.IsNull("Providers.INN")) obj.Provider.INN = (string)row["Providers.INN"];
                        if (!row.IsNull("Providers.KPP")) obj.Provider.KPP = (string)row["Providers.KPP"];
                        if (!row.IsNull("Providers.VAT")) obj.Provider.VAT = (bool)row["Providers.VAT"];
                        if (!row.IsNull("OrderID")) obj.Order.ID = (int)row["OrderID"];
                        if (!row.IsNull("Orders.Num")) obj.Order.Num = (string)row["Orders.Num"];
                        break;
                    case (int)ClassDoc.enumKind.Output:
                    case (int)ClassDoc.enumKind.Restock:
                        if (!row.IsNull("Product")) obj.Product = (int)row["Product"];
                        if (!row.IsNull("Name")) obj.ProductName = (string)row["Name"];
                        break;
                }
                if (!row.IsNull("Note"))
                    obj.Note = (string)row["Note"];
                // The Batch columns exist only in the Output and Restock query, so their presence
                // is checked before reading; for Input both are skipped.
                if (ds.Tables[0].Columns.Contains("Batch.ID") && !row.IsNull("Batch.ID"))
                    obj.Batch.ID = (int)row["Batch.ID"];
                if (ds.Tables[0].Columns.Contains("Batch.Num") && !row.IsNull("Batch.Num"))
                    obj.Batch.Num = (string)row["Batch.Num"];
                Docs.Add(obj);
            }
            return true;
        }
        /// <summary>
        /// Clears all documents in one transaction: RecsDel runs first with a fresh, unset filter,
        /// then the Doc rows are deleted, and a failure in either step rolls both back.
        /// </summary>
        public bool DocsDel()
        {
            Transaction = Connection.BeginTransaction();
            ClassFilterRec Filter = new ClassFilterRec();
            if(!RecsDel(Filter))
            {
                Transaction.Rollback();
                return false;
            }
            // DELETE * is Access SQL syntax; the command must be enlisted because the connection
            // now has a pending transaction.
            string q = "DELETE * FROM Doc";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            Cmd.Transaction = Transaction;
            try
            {
                Cmd.ExecuteNonQuery();
            }
            catch
            {
                Transaction.Rollback();
                return false;
            }
            Transaction.Commit();
            return true;
        }
        // добавить документ со всеми строками записей
        public bool DocAddFull(ClassDoc Doc, BindingList<ClassRec> Recs)
        {
            // The document insert, every record and every stock change share this transaction, so
            // a failure at any step leaves nothing written.
            Transaction = Connection.BeginTransaction();
            int docID = 0;
            // An ID of 0 marks a new document; a nonzero ID appends records to an existing
            // document without touching its header.
            if (Doc.ID == 0)
            {
                docID = DocAdd(Doc);    // новый док
                // DocAdd returns 0 when its insert throws.
                if (docID == 0)
                {
                    Transaction.Rollback();
                    return false;
                }
            }
            else
                docID = Doc.ID;         // доп запись к существующему документу
            for(int i = 0; i < Recs.Count; i++)
            {
                // Records are written one at a time in list order, and the first failure rolls
                // back everything earlier in this call.
                bool flag = RecAdd(docID, Recs[i]);
                if (!flag)
                {
                    Transaction.Rollback();
                    return false;
                }
                // Input and Restock add to stock and Output subtracts from it; any other kind
                // leaves flag as RecAdd set it.
                switch (Doc.Kind)
                {
                    case ClassDoc.enumKind.Input:
                    case ClassDoc.enumKind.Restock:
                        int storeID = 0;
                        // A record's own store wins, and a store ID of 0 falls back to the
                        // document's store.
                        if (Recs[i].Comp.Store.ID == 0)
                            storeID = Doc.Store.ID;
                        else
                            storeID = Recs[i].Comp.Store.ID;
                        int num = Recs[i].Num;
                        // A quantity entered in a unit other than the component's own is scaled by
                        // that unit's Koef: 3 in a unit with Koef 10 adds 30.
                        if (Recs[i].Unit.ID != Recs[i].Comp.Unit.ID)
                            num = num * Recs[i].Unit.Koef;
                        flag = StockAdd(storeID, Recs[i].Comp.ID, num, Recs[i].Price);
                        break;
                    case ClassDoc.enumKind.Output:
                        // Output subtracts from the stock entry Comp.StockID by the raw Num, with
                        // no unit conversion.
                        flag = StockSub(Recs[i].Comp.StockID, Recs[i].Num);
                        break;
                }
                if (!flag)
                {
                    Transaction.Rollback();
                    return false;
                }
            }
            Transaction.Commit();
            return true;
        }
        /// <summary>
        /// Inserts a document header within the current Transaction and returns its new ID, or 0
        /// when the insert throws.
        /// </summary>
        private int DocAdd(ClassDoc Doc)
        {
            string q = "INSERT INTO Doc ([Kind], [Data], [DocN], [Provider], [Product], [Note], [Batch], [OrderID]) VALUES " +
                "(@Kind, @Data, @DocN, @Provider, @Product, @Note, @Batch, @OrderID)";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            Cmd.Transaction = Transaction;
            // Parameters must follow the column list (Kind, Data, DocN, Provider, Product, Note,
            // Batch, OrderID), which is why both branches of the switch add Provider before
            // Product.
            Cmd.Parameters.AddWithValue("@Kind", Doc.Kind);
            Cmd.Parameters.AddWithValue("@Data", Doc.Data);
            Cmd.Parameters.AddWithValue("@DocN", Doc.DocN);
            switch(Doc.Kind)
            {
                // Input stores its supplier ID as given, even 0, and no product; Output and
                // Restock store no supplier and a NULL product when Product is 0.
                case ClassDoc.enumKind.Input:
                    Cmd.Parameters.AddWithValue("@Provider", Doc.Provider.ID);
                    Cmd.Parameters.AddWithValue("@Product", DBNull.Value);
                    break;
                case ClassDoc.enumKind.Output:
                case ClassDoc.enumKind.Restock:
                    Cmd.Parameters.AddWithValue("@Provider", DBNull.Value);
                    if (Doc.Product != 0)
                        Cmd.Parameters.AddWithValue("@Product", Doc.Product);
                    else
                        Cmd.Parameters.AddWithValue("@Product", DBNull.Value);
                    break;
            }
            Cmd.Parameters.AddWithValue("@Note", Doc.Note);
            // Batch and order IDs of 0 are written as NULL.
            if (Doc.Batch.ID != 0)
                Cmd.Parameters.AddWithValue("@Batch", Doc.Batch.ID);
            else
                Cmd.Parameters.AddWithValue("@Batch", DBNull.Value);
            if (Doc.Order.ID != 0)
                Cmd.Parameters.AddWithValue("@OrderID", Doc.Order.ID);
            else
                Cmd.Parameters.AddWithValue("@OrderID", DBNull.Value);
            try
            {
                Cmd.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
            // The identity query reuses the command so it runs on the same connection and
            // transaction as the insert.
            Cmd.CommandText = "SELECT @@IDENTITY";
            return (int)Cmd.ExecuteScalar();
        }
        public bool DocEdit(ClassDoc Doc)
        {
            // The SET list depends on kind: Input updates supplier and order, Output and Restock
            // update product; the other kind's columns, and Kind itself, keep their stored values.
            string q = "UPDATE Doc SET [Data] = @Data, [DocN] = @DocN,";
            switch(Doc.Kind)
            {
                case ClassDoc.enumKind.Input:
                    q += " [Provider] = @Provider, [OrderID] = @OrderID,";
                    break;
                case ClassDoc.enumKind.Output:
                case ClassDoc.enumKind.Restock:
                    q += " [Product] = @Product,";
                    break;
            }
            q = q + " [Note] = @Note, [Batch] = @Batch";            
            q = q + " WHERE [ID] = @ID";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            Cmd.Transaction = Transaction;
            Cmd.Parameters.AddWithValue("@Data", Doc.Data);
            Cmd.Parameters.AddWithValue("@DocN", Doc.DocN);
            // Parameters are added in the same kind-dependent order as the SET list was built:
            // Data, DocN, the kind's columns, Note, Batch, then ID.
            switch (Doc.Kind)
            {
                case ClassDoc.enumKind.Input:
                    // Unlike DocAdd, a supplier ID of 0 is written here as NULL.
                    if (Doc.Provider.ID != 0)
                        Cmd.Parameters.AddWithValue("@Provider", Doc.Provider.ID);
                    else
                        Cmd.Parameters.AddWithValue("@Provider", DBNull.Value);
                    if (Doc.Order.ID != 0)
                        Cmd.Parameters.AddWithValue("@OrderID", Doc.Order.ID);
                    else
                        Cmd.Parameters.AddWithValue("@OrderID", DBNull.Value);
                    break;
                case ClassDoc.enumKind.Output:
                case ClassDoc.enumKind.Restock:
                    if (Doc.Product != 0)
                        Cmd.Parameters.AddWithValue("@Product", Doc.Product);
                    else
                        Cmd.Parameters.AddWithValue("@Product", DBNull.Value);
                    break;
            }
            Cmd.Parameters.AddWithValue("@Note", Doc.Note);
            if (Doc.Batch.ID != 0)
                Cmd.Parameters.AddWithValue("@Batch", Doc.Batch.ID);
            else
                Cmd.Parameters.AddWithValue("@Batch", DBNull.Value);
            Cmd.Parameters.AddWithValue("@ID", Doc.ID);
            try
            {
                Cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Deletes the document's records through RecsDel, with only DocID set on the filter, and
        /// then the document row, in one transaction; a failure in either step rolls both back.
        /// </summary>
        public bool DocDel(int DocID)
        {
            Transaction = Connection.BeginTransaction();
            ClassFilterRec Filter = new ClassFilterRec();
            Filter.DocID = DocID;
            if (!RecsDel(Filter))
            {
                Transaction.Rollback();
                return false;
            }

            string q = "DELETE FROM Doc WHERE [ID] = @ID";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            Cmd.Transaction = Transaction;
            Cmd.Parameters.AddWithValue("@ID", DocID);
            try
            {
                Cmd.ExecuteNonQuery();
            }
            catch
            {
                Transaction.Rollback();
                return false;
            }
            Transaction.Commit();
            return true;
        }

        // ЗАПИСИ ПОСТУПЛЕНИЯ ******************************************************************************************

        public bool RecsLoad(ClassFilterRec Filter, BindingList<ClassRec> Recs)
        {
            Recs.Clear();
            if (Connection.State != ConnectionState.Open)
                return false;

            // LEFT JOINs to the Component, Manufact, Body, Unit, Curr, Store, Users and Doc tables
            // keep records whose links are empty; Access requires each join after the first to be
            // nested in parentheses.
            string q = "SELECT Rec.*, Component.Name, [Component.Code], Manufact.Name, Body.Name, [Unit.ID], " +
                "[Unit.Symbol], [Curr.ID], [Curr.Symbol], Store.Name, Users.Name, Doc.DocN, [Doc.Data] FROM " +
                "(((((((Rec LEFT JOIN Component ON (Rec.Comp = Component.ID)) LEFT JOIN Manufact ON " +
                "(Component.Manufact = Manufact.ID)) LEFT JOIN Body ON (Component.Body = Body.ID)) LEFT " +
                "JOIN Unit ON (Rec.UnitID = Unit.ID)) LEFT JOIN Curr ON (Rec.CurrID = Curr.ID)) " +
                "LEFT JOIN Store ON (Rec.Store = Store.ID)) LEFT JOIN Users ON (Rec.UserID = Users.ID)) " +
                "LEFT JOIN Doc ON (Rec.Doc = Doc.ID) WHERE [Rec.ID] > 0";
            // A filter field left at 0 adds no condition; Rec.DT gets the same exclusive end at
            // midnight after DTEnd.
            if (Filter.IsPeriod)
                q = q + " AND [Rec.DT] >= @Begin AND [Rec.DT] < @End";
            if (Filter.CompID != 0)
                q = q + " AND [Rec.Comp] = @Comp";
            if (Filter.UserID != 0)
                q = q + " AND [Rec.UserID] = @UserID";
            if (Filter.Event != 0)
                q = q + " AND [Rec.Event] = @Event";
            if (Filter.StoreID != 0)
                q = q + " AND [Rec.Store] = @StoreID";
            // DocFlag selects records with a document or without one; any other value adds no
            // condition.
            if (Filter.DocFlag == ClassFilterRec.EnumDoc.DocWith)
                q = q + " AND [Rec.Doc] IS NOT NULL";
            if (Filter.DocFlag == ClassFilterRec.EnumDoc.DocWithout)
                q = q + " AND [Rec.Doc] IS NULL";
            q = q + " ORDER BY [Rec.ID], [Rec.DT]";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            // Parameters are added in the same order in which their conditions were appended.
            if (Filter.IsPeriod)
            {
                Cmd.Parameters.AddWithValue("@Begin", Filter.DTBegin.Date);
                Cmd.Parameters.AddWithValue("@End", Filter.DTEnd.AddDays(1).Date);
            }
            if (Filter.CompID != 0)
                Cmd.Parameters.AddWithValue("@Comp", Filter.CompID);
            if (Filter.UserID != 0)
                Cmd.Parameters.AddWithValue("@UserID", Filter.UserID);
            if (Filter.Event != 0)
                Cmd.Parameters.AddWithValue("@Event", Filter.Event);
            if (Filter.StoreID != 0)
                Cmd.Parameters.AddWithValue("@StoreID", Filter.StoreID);
            Adapter.SelectCommand = Cmd;
            DataSet ds = new DataSet();
            Adapter.Fill(ds);
            // SN numbers the rows from 1 in the returned order, which is by record ID.
            int SN = 0;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                SN++;
                ClassRec obj = new ClassRec();
                obj.SN = SN;
                obj.ID = (int)row["ID"];
                // Comp and Component.Name are cast without null checks, so each record must point
                // at an existing component.
                obj.Comp.ID = (int)row["Comp"];
                obj.Comp.Name = (string)row["Component.Name"];
                if (!row.IsNull("Component.Code")) 
                    obj.Comp.Code = (string)row["Component.Code"];
                if (!row.IsNull("Manufact.Name")) 
                    obj.Comp.ManufactName = (string)row["Manufact.Name"];
                // The query gives the package's name only; BodyName also needs its ID, from the loaded packages
                if (!row.IsNull("Body.Name")) 
                {
                    obj.Comp.Body.Name = (string)row["Body.Name"];
                    // FirstOrDefault yields 0 when no loaded package has this name, and the first
                    // match when several share it.
                    obj.Comp.Body.ID = Bodies.Where(b => b.Name == obj.Comp.Body.Name).Select(b => b.ID).FirstOrDefault();
                }
                if (!row.IsNull("Unit.ID")) 
                    obj.Unit.ID = (int)row["Unit.ID"];
                if (!row.IsNull("Unit.Symbol"))
                    obj.Unit.Symbol = (string)row["Unit.Symbol"];                
                obj.Num = (int)row["Num"];
                obj.Price = (float)row["Price"];
                if (!row.IsNull("Curr.ID"))
                    obj.Curr.ID = (int)row["Curr.ID"];
                if (!row.IsNull("Curr.Symbol"))
                    obj.Curr.Symbol = (string)row["Curr.Symbol"];
                if (!row.IsNull("Store"))
                    obj.Store.ID = (int)row["Store"];
                if (!row.IsNull("Store.Name"))
                    obj.Store.Name = (string)row["Store.Name"];
                // The record's own DT is preferred as its date; the document's date is used only
                // when DT is null.
                if (!row.IsNull("DT"))
                    obj.Doc.Data = (DateTime)row["DT"];
                else if(!row.IsNull("Doc.Data"))
                    obj.Doc.Data = (DateTime)row["Doc.Data"];
                if (!row.IsNull("Event"))
                    obj.EventCode = (ClassRec.enumEvent)row["Event"];
                if (!row.IsNull("Users.Name"))
                    obj.UserName = (string)row["Users.Name"];
                if (!row.IsNull("DocN")) obj.Doc.DocN = (string)row["DocN"];
                if (!row.IsNull("TaxRate")) obj.TaxRate = (int)row["TaxRate"];
                Recs.Add(obj);
            }
            return true;
        }
        /// <summary>
        /// Loads the records of one document, putting each record's store into Comp.Store, the
        /// field DocAddFull reads for a record's own store.
        /// </summary>
        public bool RecsLoad(int DocID, BindingList<ClassRec> Recs)
        {
            Recs.Clear();
            if (Connection.State != ConnectionState.Open)
                return false;
            string q = "SELECT Rec.*, Component.ID, Component.Name, [Component.PartNumber], Manufact.Name, " +
                "[Unit.ID], [Unit.Symbol], Store.Name FROM (((Rec " +
                "LEFT JOIN Component ON (Rec.Comp = Component.ID)) LEFT JOIN Manufact ON " +
                "(Component.Manufact = Manufact.ID)) LEFT JOIN Unit ON (Rec.UnitID = Unit.ID)) " +
                "LEFT JOIN Store ON (Rec.Store = Store.ID) WHERE [Doc] = @Doc ORDER BY [Rec.ID]";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            // [Doc] is unqualified and resolves to the Rec column, because the Doc table is not
            // joined in this query.
            Cmd.Parameters.AddWithValue("@Doc", DocID);
            Adapter.SelectCommand = Cmd;
            DataSet ds = new DataSet();
            Adapter.Fill(ds);
            int SN = 0;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                SN++;
                ClassRec obj = new ClassRec();
                obj.SN = SN;
                // The component ID comes from the joined Component table rather than Rec.Comp, and
                // the record's own ID is not copied.
                obj.Comp.ID = (int)row["Component.ID"];
                obj.Comp.Name = (string)row["Component.Name"];
                if (!row.IsNull("Component.PartNumber"))
                    obj.Comp.PartNumber = (string)row["Component.PartNumber"];
                if (!row.IsNull("Manufact.Name"))
                    obj.Comp.ManufactName = (string)row["Manufact.Name"];
                if (!row.IsNull("Unit.ID"))
                    obj.Unit.ID = (int)row["Unit.ID"];
                if (!row.IsNull("Unit.Symbol"))
                    obj.Unit.Symbol = (string)row["Unit.Symbol"];
                obj.Num = (int)row["Num"];
                obj.Price = (float)row["Price"];
                if (!row.IsNull("Store"))
                    obj.Comp.Store.ID = (int)row["Store"];
                if (!row.IsNull("Store.Name"))
                    obj.Comp.Store.Name = (string)row["Store.Name"];
                if (!row.IsNull("TaxRate")) obj.TaxRate = (int)row["TaxRate"];
                Recs.Add(obj);
            }
            return true;
        }

        // ОТЧЕТ ПО ПОСТУПЛЕНИЯМ ****************************************************************

        public bool RecsLoadByProviders(DateTime dtBegin, DateTime dtEnd, List<ClassRecPrim> Recs)
        {
            Recs.Clear();
            if (Connection.State != ConnectionState.Open)
                return false;
            // Groups receipts by supplier name: X counts records, Y sums quantities and Z sums
            // quantity times price; documents without a supplier fall into a single group with a
            // null name.
            string q = "SELECT COUNT([Rec.Comp]) AS X, SUM([Rec.Num]) AS Y, SUM([Rec.Num] * [Rec.Price]) AS Z, " +
                "Providers.Name FROM (Rec LEFT JOIN Doc ON (Rec.Doc = Doc.ID)) LEFT JOIN Providers " +
                "ON (Doc.Provider = Providers.ID) WHERE [Doc.Kind] = 1 AND [Doc.Data] >= @Begin AND [Doc.Data] <= @End " +
                "GROUP BY [Providers.Name] ORDER BY [Providers.Name]";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            // Unlike the loaders above, the end is inclusive, so it is set to the last second of
            // the end day.
            Cmd.Parameters.AddWithValue("@Begin", dtBegin.Date);
            // The document date keeps its time of day, so the end day counts up to its last second.
            Cmd.Parameters.AddWithValue("@End", dtEnd.Date.AddDays(1).AddSeconds(-1));
            Adapter.SelectCommand = Cmd;
            DataSet ds = new DataSet();
            Adapter.Fill(ds);
            int SN = 0;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                SN++;
                ClassRecPrim obj = new ClassRecPrim();
                obj.SN = SN;
                // The null-name group leaves VendorName at its default.
                if (!row.IsNull("Name"))
                    obj.VendorName = (string)row["Name"];
                // COUNT is read with a direct int cast, while the sums go through Convert because
                // their type follows the summed columns and need not be int or single.
                obj.Count = (int)row["X"];
                obj.CountIn = Convert.ToInt32(row["Y"]);
                obj.SummaIn = Convert.ToSingle(row["Z"]);
                Recs.Add(obj);
            }
            return true;
        }
        public bool RecsLoadByProvider(int ProviderID, DateTime dtBegin, DateTime dtEnd, List<ClassRec> Recs)
        {
            Recs.Clear();
            if (Connection.State != ConnectionState.Open)
                return false;
            // Unlike RecsLoadByProviders, nothing is grouped: each record from the supplier's
            // documents in the period is returned, sorted by component name and then record ID.
            string q = "SELECT Rec.*, Component.Name FROM (Rec " +
                "LEFT JOIN Doc ON (Rec.Doc = Doc.ID)) LEFT JOIN Component ON (Rec.Comp = Component.ID) " +
                "WHERE [Doc.Kind] = 1 AND [Doc.Provider] = @ProviderID AND [Doc.Data] >= @Begin AND [Doc.Data] <= @End " +
                "ORDER BY [Component.Name], [Rec.ID]";
            OleDbCommand Cmd = new OleDbCommand(q, Connection);
            Cmd.Parameters.AddWithValue("@ProviderID", ProviderID);
            Cmd.Parameters.AddWithValue("@Begin", dtBegin.Date);
            // The document date keeps its time of day, so the end day counts up to its last second.
            Cmd.Parameters.AddWithValue("@End", dtEnd.Date.AddDays(1).AddSeconds(-1));
            Adapter.SelectCommand = Cmd;
            DataSet ds = new DataSet();
            Adapter.Fill(ds);
            int SN = 0;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                SN++;
                ClassRec obj = new ClassRec();
                obj.SN = SN;
                // Only the component name from the joined Component table, the quantity and the
                // price are filled in.
                obj.Comp.Name = (string)row["Name"];
                obj.Num = (int)row["Num"];
                obj.Price = (float)row["Price"];
                Recs.Add(obj);
            }
            return true;
        }
    }
}
