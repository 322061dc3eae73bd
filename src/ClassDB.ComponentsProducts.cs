/*
 * Reads and writes components, products, product structure and bill-of-material rows through the
 * class's shared OleDb Connection and Adapter. Reads point Adapter.SelectCommand at a fresh
 * parameterized command, fill a new DataSet and copy columns into the caller's objects. Writes
 * catch command errors and return false or 0 instead of throwing, and inserts then read the new
 * key with SELECT @@IDENTITY on the same command. Product trees are built recursively, by
 * Product.Parent or by ProductStruct.ParentID. The product deletes open the shared Transaction
 * field, and the ProductStruct deletes attach to that same field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Comp
{
	public partial class ClassDB
	{
		/// <summary>
		/// Fills obj from the Component row with obj.ID. Returns false when the connection is not
		/// open or no row matches, and obj is then left unchanged. Group, Body and Manufact are
		/// cast without null checks, so a NULL in any of them throws.
		/// </summary>
		public bool ComponentLoad(ClassComponent obj)
		{
			if (Connection.State != ConnectionState.Open) return false;

			// The reads below depend on how the joined columns come back. Columns whose names
			// clash across tables are table-qualified, such as Component.Name and Groups.Name.
			// Unique columns keep their bare name, such as Code and UnitID.
			string SQL = "SELECT Component.*, Groups.Name, [Unit.Symbol], Manufact.Name, Body.Name FROM (((Component "
						+ "LEFT JOIN Groups ON (Component.Group = Groups.ID)) LEFT JOIN Unit ON (Component.UnitID = Unit.ID)) "
						+ "LEFT JOIN Manufact ON (Component.Manufact = Manufact.ID)) "
						+ "LEFT JOIN Body ON (Component.Body = Body.ID) "
						+ "WHERE [Component.ID] = @ID";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ID", obj.ID);
			// Adapter is shared by every read in the class, so each call must set SelectCommand
			// again before Fill.
			Adapter.SelectCommand = command;
			DataSet DS = new DataSet();
			Adapter.Fill(DS);
			if (DS.Tables[0].Rows.Count == 0) return false;

			DataRow row = DS.Tables[0].Rows[0];

			// Only missing values skip their assignment. Fields whose column is NULL keep whatever
			// obj already held.
			obj.ID = (int)row["ID"];
			obj.Group.ID = (int)row["Group"];
			obj.Group.Name = (string)row["Groups.Name"];
			if (!row.IsNull("Code")) obj.Code = (string)row["Code"];
			obj.Name = (string)row["Component.Name"];
			if (!row.IsNull("UnitID")) obj.Unit.ID = (int)row["UnitID"];
			if (!row.IsNull("Unit.Symbol")) obj.Unit.Symbol = (string)row["Unit.Symbol"];
			if (!row.IsNull("Description")) obj.Description = (string)row["Description"];
			obj.Body.ID = (int)row["Body"];
			if (!row.IsNull("Body.Name")) obj.Body.Name = (string)row["Body.Name"];
			obj.ManufacturerID = (int)row["Manufact"];
			if (!row.IsNull("Manufact.Name")) obj.ManufactName = (string)row["Manufact.Name"];
			if (!row.IsNull("PartNumber")) obj.PartNumber = (string)row["PartNumber"];
			if (!row.IsNull("Multiple")) obj.Multiple = (int)row["Multiple"];
			if (!row.IsNull("Store")) obj.Store.ID = (int)row["Store"];
			if (!row.IsNull("MinQty")) obj.MinQty = (int)row["MinQty"];
			if (!row.IsNull("DataSheet")) obj.DataSheet = (string)row["DataSheet"];

			return true;
		}

		/// <summary>
		/// Returns the new Component ID, or 0 when the insert throws. OleDb binds parameters by
		/// position, not name, so the Add calls must follow the column list order exactly.
		/// </summary>
		public int ComponentAdd(ClassComponent obj)
		{
			string SQL = "INSERT INTO Component ([Group], [Code], [Name], [Body], [Manufact], [PartNumber], [Store], [Description], "
						+ "[PriceMethod], [PriceValue], [MinQty], [Multiple], [UnitID], [DataSheet]) VALUES (@Group, @Code, @Name, @Body, @Manufact, @PartNumber, @Store, @Description, "
						+ "@PriceMethod, @PriceValue, @MinQty, @Multiple, @UnitID, @DataSheet)";

			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@Group", obj.Group.ID);
			command.Parameters.AddWithValue("@Code", obj.Code);
			command.Parameters.AddWithValue("@Name", obj.Name);
			command.Parameters.AddWithValue("@Body", obj.Body.ID);
			command.Parameters.AddWithValue("@Manufact", obj.ManufacturerID);
			command.Parameters.AddWithValue("@PartNumber", obj.PartNumber);
			// A Store or Unit ID of 0 is written as NULL. ComponentLoad then skips the NULL and
			// leaves the field at its default.
			if (obj.Store.ID != 0) command.Parameters.AddWithValue("@Store", obj.Store.ID);
			else command.Parameters.AddWithValue("@Store", DBNull.Value);
			command.Parameters.AddWithValue("@Description", obj.Description);
			command.Parameters.AddWithValue("@PriceMethod", obj.PriceMethod);
			command.Parameters.AddWithValue("@PriceValue", obj.PriceValue);
			command.Parameters.AddWithValue("@MinQty", obj.MinQty);
			command.Parameters.AddWithValue("@Multiple", obj.Multiple);
			if (obj.Unit.ID != 0) command.Parameters.AddWithValue("@UnitID", obj.Unit.ID);
			else command.Parameters.AddWithValue("@UnitID", DBNull.Value);
			command.Parameters.AddWithValue("@DataSheet", obj.DataSheet);

			// Only the insert is guarded. An error from the identity query below propagates to the
			// caller.
			try { command.ExecuteNonQuery(); }
			catch { return 0; }

			// @@IDENTITY is read on the same connection right after the insert, so it returns the
			// key just generated.
			command.CommandText = "SELECT @@IDENTITY";
			return (int)command.ExecuteScalar();
		}

		/// <summary>
		/// Returns false only when the command throws. An ID with no matching row updates nothing
		/// and still returns true.
		/// </summary>
		public bool ComponentEdit(ClassComponent obj)
		{
			string SQL = "UPDATE Component SET [Group] = @Group, [Name] = @Name, [Body] = @Body, [Manufact] = @Manufact, [Store] = @Store, [Description] = @Description, "
						+ "[PriceMethod] = @PriceMethod, [PriceValue] = @PriceValue, "
						+ "[PartNumber] = @PartNumber, [Code] = @Code, [MinQty] = @MinQty, [Multiple] = @Multiple, [UnitID] = @UnitID, [DataSheet] = @DataSheet "
						+ "WHERE [ID] = @ID";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@Group", obj.Group.ID);
			command.Parameters.AddWithValue("@Name", obj.Name);
			command.Parameters.AddWithValue("@Body", obj.Body.ID);
			command.Parameters.AddWithValue("@Manufact", obj.ManufacturerID);
			if (obj.Store.ID != 0) command.Parameters.AddWithValue("@Store", obj.Store.ID);
			else command.Parameters.AddWithValue("@Store", DBNull.Value);
			command.Parameters.AddWithValue("@Description", obj.Description);
			command.Parameters.AddWithValue("@PriceMethod", obj.PriceMethod);
			command.Parameters.AddWithValue("@PriceValue", obj.PriceValue);
			command.Parameters.AddWithValue("@PartNumber", obj.PartNumber);
			command.Parameters.AddWithValue("@Code", obj.Code);
			command.Parameters.AddWithValue("@MinQty", obj.MinQty);
			command.Parameters.AddWithValue("@Multiple", obj.Multiple);
			if (obj.Unit.ID != 0) command.Parameters.AddWithValue("@UnitID", obj.Unit.ID);
			else command.Parameters.AddWithValue("@UnitID", DBNull.Value);
			command.Parameters.AddWithValue("@DataSheet", obj.DataSheet);
			// ID is added last because the WHERE placeholder comes after every SET placeholder in
			// the positional binding.
			command.Parameters.AddWithValue("@ID", obj.ID);

			try { command.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}

		/// <summary>
		/// Removes every Component row. The command is not attached to the Transaction field.
		/// </summary>
		public bool ComponentsDel()
		{
			string SQL = "DELETE FROM Component";

			OleDbCommand command = new OleDbCommand(SQL, Connection);
			try { command.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}

		/// <summary>
		/// True also when no row has this ID.
		/// </summary>
		public bool ComponentDel(int ID)
		{
			string SQL = "DELETE FROM Component WHERE [ID] = @ID";

			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ID", ID);
			try { command.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}

		/// <summary>
		/// Checks for duplicates: returns true when another component has the same Name, Manufact
		/// and Body. For example, editing ID 5 named X with Manufact 2 and Body 3 finds row 9 if it
		/// matches, while row 5 itself is excluded by the &lt;&gt; test. The joined names are
		/// fetched, but only the row count decides the result.
		/// </summary>
		public bool ComponentFind(ClassComponent obj)
		{
			string SQL = "SELECT Component.*, Manufact.Name, Body.Name FROM (Component "
				+ "LEFT JOIN Manufact ON (Component.Manufact = Manufact.ID)) LEFT JOIN Body ON (Component.Body = Body.ID) "
				+ "WHERE [Component.ID] <> @ID AND [Component.Name] = @Name AND [Component.Manufact] = @Manufact AND [Component.Body] = @Body";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			// Parameter order follows the WHERE clause: ID, Name, Manufact, Body.
			command.Parameters.AddWithValue("@ID", obj.ID);
			command.Parameters.AddWithValue("@Name", obj.Name);
			command.Parameters.AddWithValue("@Manufact", obj.ManufacturerID);
			command.Parameters.AddWithValue("@Body", obj.Body.ID);
			Adapter.SelectCommand = command;
			DataSet DS = new DataSet();
			Adapter.Fill(DS);
			if (DS.Tables[0].Rows.Count == 0) return false;
			return true;
		}

		/// <summary>
		/// Returns the ID of one component with this exact Name, or 0. With no ORDER BY, TOP 1
		/// takes whichever matching row the engine returns first.
		/// </summary>
		public int ComponentFindIDByName(string Name)
		{
			int id = 0;
			string SQL = "SELECT TOP 1 [ID] FROM [Component] WHERE [Name] = @Name";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@Name", Name);
			// With no match, ExecuteScalar returns null rather than DBNull. That passes the check,
			// and Convert.ToInt32(null) yields 0, so the result is still 0.
			object result = command.ExecuteScalar();
			if (result != DBNull.Value)
				id = Convert.ToInt32(result);
			return id;
		}

		/// <summary>
		/// Img becomes null for a NULL photo. It also becomes null when no row has this ID, because
		/// ExecuteScalar gives null and the byte[] cast keeps it. False means the query threw, and
		/// Img is then left unchanged.
		/// </summary>
		public bool ComponentPhotoLoad(int ID, ref byte[] Img)
		{
			string SQL = "SELECT [Photo] FROM Component WHERE [ID] = @ID";

			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ID", ID);

			try
			{
				object Data = command.ExecuteScalar();
				if (Data == DBNull.Value) Img = null;
				else Img = (byte[])Data;
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Writes Img to the Photo column of the component, or clears it when Img is null. Returns
		/// false if the update throws.
		/// </summary>
		public bool ComponentPhotoSave(int ID, byte[] Img)
		{
			string SQL = "UPDATE Component SET [Photo] = @Img WHERE [ID] = @ID";

			OleDbCommand command = new OleDbCommand(SQL, Connection);
			// The parameter is declared VarBinary explicitly so that a DBNull value still carries
			// a binary type.
			command.Parameters.Add("@Img", OleDbType.VarBinary);
			if (Img != null) command.Parameters["@Img"].Value = Img;
			else command.Parameters["@Img"].Value = DBNull.Value;
			command.Parameters.AddWithValue("@ID", ID);

			try { command.ExecuteNonQuery(); }
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Rebuilds the shared _Products tree and count. Both are cleared before the connection
		/// check, so a closed connection leaves an empty tree and returns false.
		/// </summary>
		public bool ProductsLoad()
		{
			_Products.Node.Nodes.Clear();
			_Products.Count = 0;

			if (Connection.State != ConnectionState.Open) return false;
			// Parent 0 marks top-level products. ProductAdd stores Parent as given, so roots must
			// be saved with Parent 0.
			ProductLoad(_Products.Node, 0);
			return true;
		}

		/// <summary>
		/// Fills a flat list of every product sorted by Name. The list is emptied even when the
		/// connection is closed.
		/// </summary>
		public bool ProductsLoad(ClassList<ClassProduct> Products)
		{
			Products.Clear();

			if (Connection.State != ConnectionState.Open) return false;

			string SQL = "SELECT * FROM [Product] ORDER BY [Name]";
			OleDbCommand command = new OleDbCommand(SQL, Connection);

			Adapter.SelectCommand = command;
			DataSet DS = new DataSet();
			Adapter.Fill(DS);
			foreach (DataRow row in DS.Tables[0].Rows)
			{
				ClassProduct product = new ClassProduct();
				product.ID = (int)row["ID"];
				product.Parent = (int)row["Parent"];
				product.Name = (string)row["Name"];
				// Name and Description are cast without null checks, so a NULL in either throws.
				product.Description = (string)row["Description"];
				if (!row.IsNull("Plan")) product.Plan = (int)row["Plan"];
				if (!row.IsNull("PlateX")) product.PlateX = (int)row["PlateX"];
				if (!row.IsNull("PlateY")) product.PlateY = (int)row["PlateY"];
				if (!row.IsNull("Photo")) product.Img.olePhoto = (byte[])row["Photo"];
				if (!row.IsNull("Project")) product.Project = (string)row["Project"];
				if (!row.IsNull("Height")) product.Height = (int)row["Height"];
				if (!row.IsNull("Qty")) product.Qty = (int)row["Qty"];
				if (!row.IsNull("Annex")) product.Annex = (string)row["Annex"];

				// Because the list was cleared, SN runs 1, 2, 3 in name order.
				product.SN = Products.Count + 1;
				Products.Add(product);
			}
			return true;
		}

		/// <summary>
		/// Loads the product tree depth-first. Each product's node is added, then its children are
		/// loaded under it before the next sibling. Parent values must form a tree, because a
		/// product that is its own ancestor would recurse without end.
		/// </summary>
		private void ProductLoad(TreeNode ParentNode, int ParentID)
		{
			string SQL = "SELECT * FROM [Product] WHERE [Parent] = @Parent ORDER BY [Name]";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@Parent", ParentID);

			// Recursive calls reassign Adapter.SelectCommand. This is harmless here because Fill
			// has already copied all rows into DS before the loop starts.
			Adapter.SelectCommand = command;
			DataSet DS = new DataSet();
			Adapter.Fill(DS);
			foreach (DataRow row in DS.Tables[0].Rows)
			{
				ClassProduct product = new ClassProduct();
				product.ID = (int)row["ID"];
				product.Parent = (int)row["Parent"];
				product.Name = (string)row["Name"];
				product.Description = (string)row["Description"];
				if (!row.IsNull("Plan")) product.Plan = (int)row["Plan"];
				if (!row.IsNull("PlateX")) product.PlateX = (int)row["PlateX"];
				if (!row.IsNull("PlateY")) product.PlateY = (int)row["PlateY"];
				if (!row.IsNull("Photo")) product.Img.olePhoto = (byte[])row["Photo"];
				if (!row.IsNull("Project")) product.Project = (string)row["Project"];
				if (!row.IsNull("Height")) product.Height = (int)row["Height"];
				if (!row.IsNull("Qty")) product.Qty = (int)row["Qty"];
				if (!row.IsNull("Annex")) product.Annex = (string)row["Annex"];

				TreeNode node = new TreeNode();
				node.Name = "z" + product.ID.ToString();
				node.Text = product.Name;
				node.Tag = product;
				node.ImageKey = "z";
				node.SelectedImageKey = "z";
				ParentNode.Nodes.Add(node);
				// Counts products at every depth, not only roots.
				_Products.Count++;

				ProductLoad(node, product.ID);
			}
		}

		/// <summary>
		/// Fills obj from the product row with this ID, or returns false when none exists. Unlike
		/// the tree loaders, it does not read Photo. ID selects at most one row, so the loop runs
		/// at most once.
		/// </summary>
		public bool ProductLoadByID(int ProductID, ClassProduct obj)
		{
			string SQL = "SELECT * FROM [Product] WHERE [ID] = @ProductID";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ProductID", ProductID);

			Adapter.SelectCommand = command;
			DataSet DS = new DataSet();
			Adapter.Fill(DS);
			if (DS.Tables[0].Rows.Count == 0) return false;

			foreach (DataRow row in DS.Tables[0].Rows)
			{
				obj.ID = (int)row["ID"];
				obj.Parent = (int)row["Parent"];
				obj.Name = (string)row["Name"];
				obj.Description = (string)row["Description"];
				if (!row.IsNull("Plan")) obj.Plan = (int)row["Plan"];
				if (!row.IsNull("PlateX")) obj.PlateX = (int)row["PlateX"];
				if (!row.IsNull("PlateY")) obj.PlateY = (int)row["PlateY"];
				if (!row.IsNull("Project")) obj.Project = (string)row["Project"];
				if (!row.IsNull("Height")) obj.Height = (int)row["Height"];
				if (!row.IsNull("Qty")) obj.Qty = (int)row["Qty"];
				if (!row.IsNull("Annex")) obj.Annex = (string)row["Annex"];
			}
			return true;
		}

		/// <summary>
		/// Appends ",id" to Subset for every product below ProductID in ProductStruct, depth-first.
		/// For example, if 1 has children 4 and 7, and 4 has child 9, then "1" becomes "1,4,9,7". A
		/// product reached twice appears twice.
		/// </summary>
		private void ProductSubset(int ProductID, ref string Subset)
		{
			string SQL = "SELECT * FROM [ProductStruct] WHERE [ParentID] = @ParentID";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ParentID", ProductID);

			Adapter.SelectCommand = command;
			DataSet DS = new DataSet();
			Adapter.Fill(DS);
			foreach (DataRow row in DS.Tables[0].Rows)
			{
				int ChildProductID = (int)row["ProductID"];
				// The string is built only from ints, so it holds only digits and commas when used
				// in the IN list.
				Subset += "," + ChildProductID.ToString();
				ProductSubset(ChildProductID, ref Subset);
			}
		}

		/// <summary>
		/// Returns the new Product ID, or 0 when the insert throws. Zero values for Plan, PlateX
		/// and the other numbers are stored as 0, not NULL.
		/// </summary>
		public int ProductAdd(ClassProduct obj)
		{
			string SQL = "INSERT INTO Product ([Parent], [Name], [Description], [Plan], [PlateX], [PlateY], [Project], [Height], [Qty], [Annex]) VALUES (@Parent, @Name, @Description, @Plan, @PlateX, @PlateY, @Project, @Height, @Qty, @Annex)";

				OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@Parent", obj.Parent);
			command.Parameters.AddWithValue("@Name", obj.Name);
			command.Parameters.AddWithValue("@Description", obj.Description);
			command.Parameters.AddWithValue("@Plan", obj.Plan);
			command.Parameters.AddWithValue("@PlateX", obj.PlateX);
			command.Parameters.AddWithValue("@PlateY", obj.PlateY);
			command.Parameters.AddWithValue("@Project", obj.Project);
			command.Parameters.AddWithValue("@Height", obj.Height);
			command.Parameters.AddWithValue("@Qty", obj.Qty);
			command.Parameters.AddWithValue("@Annex", obj.Annex);

			try { command.ExecuteNonQuery(); }
			catch { return 0; }

			// An error from the identity query is not caught.
			command.CommandText = "SELECT @@IDENTITY";
			return (int)command.ExecuteScalar();
		}

		/// <summary>
		/// Returns false only when the update throws. A missing ID still returns true.
		/// </summary>
		public bool ProductEdit(ClassProduct obj)
		{
			string SQL = "UPDATE Product SET [Parent] = @Parent, [Name] = @Name, [Description] = @Description, [Plan] = @Plan, [PlateX] = @PlateX, [PlateY] = @PlateY, [Project] = @Project, [Height] = @Height, [Qty] = @Qty, [Annex] = @Annex WHERE [ID] = @ID";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@Parent", obj.Parent);
			command.Parameters.AddWithValue("@Name", obj.Name);
			command.Parameters.AddWithValue("@Description", obj.Description);
			command.Parameters.AddWithValue("@Plan", obj.Plan);
			command.Parameters.AddWithValue("@PlateX", obj.PlateX);
			command.Parameters.AddWithValue("@PlateY", obj.PlateY);
			command.Parameters.AddWithValue("@Project", obj.Project);
			command.Parameters.AddWithValue("@Height", obj.Height);
			command.Parameters.AddWithValue("@Qty", obj.Qty);
			command.Parameters.AddWithValue("@Annex", obj.Annex);
			command.Parameters.AddWithValue("@ID", obj.ID);

			try { command.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}

		/// <summary>
		/// Deletes all products in one transaction. It first calls ComplectsDel, then clears
		/// Doc.Product on every Doc row, then empties Product. A failure at any step rolls back the
		/// earlier ones.
		/// </summary>
		public bool ProductsDel()
		{
			// A connection with a pending local transaction rejects OleDb commands that lack their
			// Transaction, so every command below sets it.
			Transaction = Connection.BeginTransaction();
			if (!ComplectsDel())
			{
				Transaction.Rollback();
				return false;
			}

			// Doc rows are detached from products before Product is emptied, so no Doc row keeps a
			// product ID after the delete.
			string SQL = "UPDATE [Doc] SET [Product] = @Product";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			command.Parameters.AddWithValue("@Product", DBNull.Value);

			try { command.ExecuteNonQuery(); }
			catch
			{
				Transaction.Rollback();
				return false;
			}

			// In Access SQL, DELETE * FROM removes every row, the same as DELETE FROM.
			SQL = "DELETE * FROM Product";
			command = new OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			try { command.ExecuteNonQuery(); }
			catch
			{
				Transaction.Rollback();
				return false;
			}
			// The tree is reloaded after commit so that _Products matches the now empty table.
			Transaction.Commit();

			if (!ProductsLoad()) return false;
			return true;
		}

		/// <summary>
		/// Deletes one product and what refers to it, in order. First its Kits rows are removed,
		/// then Doc references are set to NULL, then ComplectsDel(ID) runs, and last the Product
		/// row is deleted. Any failing step rolls back the whole set. Child products whose Parent
		/// is ID, and ProductStruct rows, are not touched here.
		/// </summary>
		public bool ProductDel(int ID)
		{
			Transaction = Connection.BeginTransaction();

			string SQL = "DELETE * FROM [Kits] WHERE [Product] = @ProductID";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			command.Parameters.AddWithValue("@ProductID", ID);

			try { command.ExecuteNonQuery(); }
			catch
			{
				Transaction.Rollback();
				return false;
			}

			// Parameters bind in order: the NULL for SET first, then the ID for WHERE.
			SQL = "UPDATE [Doc] SET [Product] = @Product WHERE [Product] = @ProductID";
			command = new OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			command.Parameters.AddWithValue("@Product", DBNull.Value);
			command.Parameters.AddWithValue("@ProductID", ID);

			try { command.ExecuteNonQuery(); }
			catch
			{
				Transaction.Rollback();
				return false;
			}

			// ComplectsDel runs while Transaction is open, and its false result rolls back the
			// Kits and Doc changes already made.
			if (!ComplectsDel(ID))
			{
				Transaction.Rollback();
				return false;
			}

			// The product row goes last, after every step that refers to it has succeeded.
			SQL = "DELETE FROM Product WHERE [ID] = @ID";
			command = new OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			command.Parameters.AddWithValue("@ID", ID);
			try { command.ExecuteNonQuery(); }
			catch
			{
				Transaction.Rollback();
				return false;
			}
			Transaction.Commit();
			return true;
		}

		/// <summary>
		/// Writes Img to the Photo column of the product, or sets it to NULL when Img is null.
		/// Returns false if the update throws.
		/// </summary>
		public bool ProductPhotoSave(int ID, byte[] Img)
		{
			string SQL = "UPDATE [Product] SET [Photo] = @Img WHERE [ID] = @ID";

			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Parameters.Add("@Img", OleDbType.VarBinary);
			if (Img != null) command.Parameters["@Img"].Value = Img;
			else command.Parameters["@Img"].Value = DBNull.Value;
			command.Parameters.AddWithValue("@ID", ID);

			try { command.ExecuteNonQuery(); }
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Adds a node under ParentNode for each ProductStruct row beneath ParentID. The recursion
		/// passes item.Product.ID as the next ParentID, so ParentID holds a product ID, not a
		/// ProductStruct row ID. When Struct is given, it collects items in depth-first order.
		/// </summary>
		public void ProductStructLoad(TreeNode ParentNode, int ParentID, bool AllLevels, List<ClassStructure> Struct = null)
		{
			// ParentID 0 selects top-level rows stored with a NULL ParentID, which is how
			// ProductStructAdd saves a ParentID of 0. That SQL has no placeholder, so no parameter
			// is added.
			string SQL = ParentID == 0 ? "SELECT * FROM [ProductStruct] WHERE [ParentID] IS NULL" : "SELECT * FROM [ProductStruct] WHERE [ParentID] = @ParentID";

			OleDbCommand command = new OleDbCommand(SQL, Connection);
			if (ParentID != 0) command.Parameters.AddWithValue("@ParentID", ParentID);

			Adapter.SelectCommand = command;
			DataSet DS = new DataSet();
			Adapter.Fill(DS);
			foreach (DataRow row in DS.Tables[0].Rows)
			{
				ClassStructure item = new ClassStructure();
				item.ID = (int)row["ID"];
				// A NULL ParentID leaves item.ParentID at its default.
				if (!row.IsNull("ParentID")) item.ParentID = (int)row["ParentID"];
				item.Product.ID = (int)row["ProductID"];
				item.Qty = (int)row["Qty"];

				// The result is ignored. If no product matches, item.Product keeps only the ID set
				// above.
				ProductLoadByID(item.Product.ID, item.Product);
				TreeNode node = new TreeNode();
				node.Name = "z" + item.ID.ToString();
				node.Text = item.FullName;
				node.Tag = item;
				node.ImageKey = "z";
				node.SelectedImageKey = "z";
				ParentNode.Nodes.Add(node);
				// The item is recorded before its children, so Struct lists each parent ahead of
				// its descendants.
				if (Struct != null) Struct.Add(item);
				// рекурсивный вызов
				if (AllLevels)
				{
					//  загрузка следующих уровней
					ProductStructLoad(node, item.Product.ID, true, Struct);
				}
			}
		}

		/// <summary>
		/// Returns the new ProductStruct ID, or 0 when the insert throws.
		/// </summary>
		public int ProductStructAdd(ClassStructure obj)
		{
			string SQL = "INSERT INTO [ProductStruct] ([ParentID], [ProductID], [Qty]) VALUES (@ParentID, @ProductID, @Qty)";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			// ParentID 0 is written as NULL so that the row loads as top-level in
			// ProductStructLoad.
			if (obj.ParentID != 0) command.Parameters.AddWithValue("@ParentID", obj.ParentID);
			else command.Parameters.AddWithValue("@ParentID", DBNull.Value);
			command.Parameters.AddWithValue("@ProductID", obj.Product.ID);
			command.Parameters.AddWithValue("@Qty", obj.Qty);

			try { command.ExecuteNonQuery(); }
			catch { return 0; }

			command.CommandText = "SELECT @@IDENTITY";
			return (int)command.ExecuteScalar();
		}

		/// <summary>
		/// Returns false only when the update throws. Parameters follow SET order, with ID last.
		/// </summary>
		public bool ProductStructEdit(ClassStructure obj)
		{
			string SQL = "UPDATE [ProductStruct] SET [ParentID] = @ParentID, [ProductID] = @ProductID, [Qty] = @Qty WHERE [ID] = @ID";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			if (obj.ParentID != 0) command.Parameters.AddWithValue("@ParentID", obj.ParentID);
			else command.Parameters.AddWithValue("@ParentID", DBNull.Value);
			command.Parameters.AddWithValue("@ProductID", obj.Product.ID);
			command.Parameters.AddWithValue("@Qty", obj.Qty);
			command.Parameters.AddWithValue("@ID", obj.ID);

			try { command.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}

		/// <summary>
		/// Deletes the structure rows directly under ParentID. The shared Transaction is attached
		/// so the delete can run inside a transaction the caller has opened.
		/// </summary>
		public bool ProductStructDelByParent(int ParentID)
		{
			string SQL = "DELETE * FROM [ProductStruct] WHERE [ParentID] = @ParentID";

			OleDbCommand command = new OleDbCommand(SQL, Connection);
			// A connection with a pending OleDb transaction rejects commands whose Transaction is
			// not set.
			command.Transaction = Transaction;
			command.Parameters.AddWithValue("@ParentID", ParentID);
			try { command.ExecuteNonQuery(); }
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Deletes one ProductStruct row by its key, attaching the shared Transaction for the same
		/// reason as ProductStructDelByParent.
		/// </summary>
		public bool ProductStructDelByID(int ID)
		{
			string SQL = "DELETE * FROM [ProductStruct] WHERE [ID] = @ID";

			OleDbCommand command = new OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			command.Parameters.AddWithValue("@ID", ID);
			try { command.ExecuteNonQuery(); }
			catch { return false; }
			return true;
		}

		// Находим элемент WhatID в структуре с корнем WhereID
		public bool ProductStructFind(int WhatID, int WhereID)
		{
			// Searches depth-first below WhereID and stops at the first match. WhereID itself is
			// not compared, so ProductStructFind(5, 5) is true only if 5 also appears below 5.
			string SQL = "SELECT * FROM [ProductStruct] WHERE [ParentID] = @WhereID";
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			// OleDb binds by position, so this value fills the @WhereID placeholder despite the
			// different name.
			command.Parameters.AddWithValue("@ParentID", WhereID);

			Adapter.SelectCommand = command;
			DataSet DS = new DataSet();
			Adapter.Fill(DS);
			foreach (DataRow row in DS.Tables[0].Rows)
			{
				int ChildProductID = (int)row["ProductID"];
				if (ChildProductID == WhatID) return true;
				// Recursion follows child product IDs. A structure that loops back on itself would
				// not terminate.
				if (ProductStructFind(WhatID, ChildProductID)) return true;
			}
			return false;
		}

		/// <summary>
		/// Loads Complect rows for a product into Complect, joined with component, body and unit
		/// data. WithSubset also includes every product below it in ProductStruct. FlagSum groups
		/// rows by component and Block, with quantities summed. SortByPos orders rows by position
		/// before name.
		/// </summary>
		public bool ComplectLoadByProduct(int ProductID, bool WithSubset, bool SortByPos, bool FlagSum, BindingList<ClassBOM> Complect)
		{
			Complect.Clear();
			if (Connection.State != ConnectionState.Open) return false;

			// The summed form returns only Component, Block and X plus the joined columns. The
			// reads below therefore test for each Complect column before using it.
			string SQL = !FlagSum ? "SELECT Complect.*," : "SELECT Complect.Component, Complect.Block, SUM (Complect.Num) AS X,";
			SQL += " Component.Name, Body.Name, Body.Pins, Body.SMT, [Unit.ID], [Unit.Symbol] FROM ((Complect "
			+ "LEFT JOIN Component ON (Complect.Component = Component.ID)) LEFT JOIN Body ON (Component.Body = Body.ID)) LEFT JOIN Unit ON (Component.UnitID = Unit.ID)";

			if (WithSubset)
			{
				// The list starts with the product itself, then ProductSubset adds its
				// descendants.
				string subset = ProductID.ToString();
				ProductSubset(ProductID, ref subset);
				SQL += " WHERE [Product] IN (" + subset + ")";
			}
			else
			{
				SQL += " WHERE [Product] = @Product";
			}

			// Summed rows are sorted by position through the first position of each group.
			if (FlagSum)
			{
				// Every non-aggregated selected column must appear in GROUP BY. Block is among
				// them, so blocked and unblocked rows of one component sum separately. For
				// example, two unblocked rows of component 12 with Num 3 and 2 become one part
				// with Num 5.
				SQL += " GROUP BY [Complect.Component], Complect.Block, [Component.Name], [Body.Name], [Body.Pins], [Body.SMT], [Unit.ID], [Unit.Symbol]";
			}
			if (SortByPos)
			{
				// Grouped rows have no single Position, so MIN picks one per group.
				SQL += FlagSum ? " ORDER BY MIN ([Complect.Position]), [Component.Name]" : " ORDER BY [Complect.Position], [Component.Name]";
			}
			else
			{
				SQL += " ORDER BY [Component.Name]";
			}
			OleDbCommand command = new OleDbCommand(SQL, Connection);
			// The parameter is always added, but only the single-product WHERE has a placeholder
			// for it.
			command.Parameters.AddWithValue("@Product", ProductID);

			Adapter.SelectCommand = command;
			DataSet DS = new DataSet();
			Adapter.Fill(DS);
			int i = 0;
			foreach (DataRow row in DS.Tables[0].Rows)
			{
				i++;
				ClassBOM part = new ClassBOM();
				// ID and Product exist only in unsummed rows.
				if (DS.Tables[0].Columns.Contains("ID")) part.ID = (int)row["ID"];
				if (DS.Tables[0].Columns.Contains("Product")) part.Product = (int)row["Product"];
				part.SN = i;
				part.Comp.ID = (int)row["Component"];
				part.Comp.Name = (string)row["Component.Name"];
				if (!row.IsNull("Body.Name")) part.Comp.Body.Name = (string)row["Body.Name"];
				if (!row.IsNull("Unit.ID")) part.Comp.Unit.ID = (int)row["Unit.ID"];
				if (!row.IsNull("Unit.Symbol")) part.Comp.Unit.Symbol = (string)row["Unit.Symbol"];
				if (!row.IsNull("Pins")) part.Comp.Body.Pins = (int)row["Pins"];
				if (!row.IsNull("SMT")) part.Comp.Body.SMT = (int)row["SMT"];
				if (DS.Tables[0].Columns.Contains("Position") && !row.IsNull("Position")) part.Position = (string)row["Position"];
				// PositionEx, when present, is appended to Position to form a single text value.
				if (DS.Tables[0].Columns.Contains("PositionEx") && !row.IsNull("PositionEx")) part.Position += (string)row["PositionEx"];
				if (DS.Tables[0].Columns.Contains("Num")) part.Num = (int)row["Num"];
				// Convert.ToInt32 accepts whatever numeric type the SUM column comes back as,
				// where an (int) cast would need exactly Int32.
				if (DS.Tables[0].Columns.Contains("X")) part.Num = Convert.ToInt32(row["X"]);
				if (DS.Tables[0].Columns.Contains("Note") && !row.IsNull("Note")) part.Note = (string)row["Note"];
				// Block is read as a boolean column.
				if (DS.Tables[0].Columns.Contains("Block") && !row.IsNull("Block")) part.Blocked = (bool)row["Block"];
				Complect.Add(part);
			}
			return true;
		}
	}
}
