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
			if (Connection.State != System.Data.ConnectionState.Open) return false;

			// The joined columns share names such as Name, so they are read back by their
			// table-qualified names, for example "Groups.Name" and "Component.Name".
			string SQL = "SELECT Component.*, Groups.Name, [Unit.Symbol], Manufact.Name, Body.Name FROM (((Component "
						+ "LEFT JOIN Groups ON (Component.Group = Groups.ID)) LEFT JOIN Unit ON (Component.UnitID = Unit.ID)) "
						+ "LEFT JOIN Manufact ON (Component.Manufact = Manufact.ID)) "
						+ "LEFT JOIN Body ON (Component.Body = Body.ID) "
						+ "WHERE [Component.ID] = @ID";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ID", obj.ID);
			Adapter.SelectCommand = command;
			System.Data.DataSet DS = new System.Data.DataSet();
			Adapter.Fill(DS);
			if (DS.Tables[0].Rows.Count == 0) return false;

			System.Data.DataRow DataRow;
			DataRow = DS.Tables[0].Rows[0];

			obj.ID = (int)DataRow["ID"];
			obj.Group.ID = (int)DataRow["Group"];
			obj.Group.Name = (string)DataRow["Groups.Name"];
			if (!DataRow.IsNull("Code")) obj.Code = (string)DataRow["Code"];
			obj.Name = (string)DataRow["Component.Name"];
			if (!DataRow.IsNull("UnitID")) obj.Unit.ID = (int)DataRow["UnitID"];
			if (!DataRow.IsNull("Unit.Symbol")) obj.Unit.Symbol = (string)DataRow["Unit.Symbol"];
			if (!DataRow.IsNull("Description")) obj.Description = (string)DataRow["Description"];
			obj.Body.ID = (int)DataRow["Body"];
			if (!DataRow.IsNull("Body.Name")) obj.Body.Name = (string)DataRow["Body.Name"];
			obj.ManufacturerID = (int)DataRow["Manufact"];
			if (!DataRow.IsNull("Manufact.Name")) obj.ManufactName = (string)DataRow["Manufact.Name"];
			if (!DataRow.IsNull("PartNumber")) obj.PartNumber = (string)DataRow["PartNumber"];
			if (!DataRow.IsNull("Multiple")) obj.Multiple = (int)DataRow["Multiple"];
			if (!DataRow.IsNull("Store")) obj.Store.ID = (int)DataRow["Store"];
			if (!DataRow.IsNull("MinQty")) obj.MinQty = (int)DataRow["MinQty"];
			if (!DataRow.IsNull("DataSheet")) obj.DataSheet = (string)DataRow["DataSheet"];

			return true;
		}

		public int ComponentAdd(ClassComponent obj)
		{
			string SQL = "INSERT INTO Component ([Group], [Code], [Name], [Body], [Manufact], [PartNumber], [Store], [Description], "
						+ "[PriceMethod], [PriceValue], [MinQty], [Multiple], [UnitID], [DataSheet]) VALUES (@Group, @Code, @Name, @Body, @Manufact, @PartNumber, @Store, @Description, "
						+ "@PriceMethod, @PriceValue, @MinQty, @Multiple, @UnitID, @DataSheet)";

			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@Group", obj.Group.ID);
			command.Parameters.AddWithValue("@Code", obj.Code);
			command.Parameters.AddWithValue("@Name", obj.Name);
			command.Parameters.AddWithValue("@Body", obj.Body.ID);
			command.Parameters.AddWithValue("@Manufact", obj.ManufacturerID);
			command.Parameters.AddWithValue("@PartNumber", obj.PartNumber);
			// An ID of 0 means no store or unit and is written as NULL, so the optional foreign
			// key is left empty rather than pointing at a missing row.
			if (obj.Store.ID != 0) command.Parameters.AddWithValue("@Store", obj.Store.ID);
			else command.Parameters.AddWithValue("@Store", System.DBNull.Value);
			command.Parameters.AddWithValue("@Description", obj.Description);
			command.Parameters.AddWithValue("@PriceMethod", obj.PriceMethod);
			command.Parameters.AddWithValue("@PriceValue", obj.PriceValue);
			command.Parameters.AddWithValue("@MinQty", obj.MinQty);
			command.Parameters.AddWithValue("@Multiple", obj.Multiple);
			if (obj.Unit.ID != 0) command.Parameters.AddWithValue("@UnitID", obj.Unit.ID);
			else command.Parameters.AddWithValue("@UnitID", System.DBNull.Value);
			command.Parameters.AddWithValue("@DataSheet", obj.DataSheet);

			// A failed insert returns 0, which callers can tell apart from a real identity value.
			try { command.ExecuteNonQuery(); }
			catch { return 0; }

			// @@IDENTITY is read on the same connection straight after the insert. Another insert
			// on this connection in between would change the value.
			command.CommandText = "SELECT @@IDENTITY";
			return (int)command.ExecuteScalar();
		}

		public bool ComponentEdit(ClassComponent obj)
		{
			string SQL = "UPDATE Component SET [Group] = @Group, [Name] = @Name, [Body] = @Body, [Manufact] = @Manufact, [Store] = @Store, [Description] = @Description, "
						+ "[PriceMethod] = @PriceMethod, [PriceValue] = @PriceValue, "
						+ "[PartNumber] = @PartNumber, [Code] = @Code, [MinQty] = @MinQty, [Multiple] = @Multiple, [UnitID] = @UnitID, [DataSheet] = @DataSheet "
						+ "WHERE [ID] = @ID";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@Group", obj.Group.ID);
			command.Parameters.AddWithValue("@Name", obj.Name);
			command.Parameters.AddWithValue("@Body", obj.Body.ID);
			command.Parameters.AddWithValue("@Manufact", obj.ManufacturerID);
			if (obj.Store.ID != 0) command.Parameters.AddWithValue("@Store", obj.Store.ID);
			else command.Parameters.AddWithValue("@Store", System.DBNull.Value);
			command.Parameters.AddWithValue("@Description", obj.Description);
			command.Parameters.AddWithValue("@PriceMethod", obj.PriceMethod);
			command.Parameters.AddWithValue("@PriceValue", obj.PriceValue);
			command.Parameters.AddWithValue("@PartNumber", obj.PartNumber);
			command.Parameters.AddWithValue("@Code", obj.Code);
			command.Parameters.AddWithValue("@MinQty", obj.MinQty);
			command.Parameters.AddWithValue("@Multiple", obj.Multiple);
			if (obj.Unit.ID != 0) command.Parameters.AddWithValue("@UnitID", obj.Unit.ID);
			else command.Parameters.AddWithValue("@UnitID", System.DBNull.Value);
			command.Parameters.AddWithValue("@DataSheet", obj.DataSheet);
			command.Parameters.AddWithValue("@ID", obj.ID);

			try { command.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}

		public bool ComponentsDel()
		{
			string SQL = "DELETE FROM Component";

			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			try { command.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}

		public bool ComponentDel(int ID)
		{
			string SQL = "DELETE FROM Component WHERE [ID] = @ID";

			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ID", ID);
			try { command.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}

		/// <summary>
		/// Returns true when another component (a different ID) already has the same Name, Manufact
		/// and Body, so it works as a duplicate check for both add and edit. A new object with ID 0
		/// is compared against every row.
		/// </summary>
		public bool ComponentFind(ClassComponent obj)
		{
			string SQL = "SELECT Component.*, Manufact.Name, Body.Name FROM (Component "
				+ "LEFT JOIN Manufact ON (Component.Manufact = Manufact.ID)) LEFT JOIN Body ON (Component.Body = Body.ID) "
				+ "WHERE [Component.ID] <> @ID AND [Component.Name] = @Name AND [Component.Manufact] = @Manufact AND [Component.Body] = @Body";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ID", obj.ID);
			command.Parameters.AddWithValue("@Name", obj.Name);
			command.Parameters.AddWithValue("@Manufact", obj.ManufacturerID);
			command.Parameters.AddWithValue("@Body", obj.Body.ID);
			Adapter.SelectCommand = command;
			System.Data.DataSet DS = new System.Data.DataSet();
			Adapter.Fill(DS);
			if (DS.Tables[0].Rows.Count == 0) return false;
			return true;
		}

		/// <summary>
		/// Returns 0 when no component has this name. With duplicate names, TOP 1 picks one row
		/// without any ORDER BY.
		/// </summary>
		public int ComponentFindIDByName(string Name)
		{
			int id = 0;
			string SQL = "SELECT TOP 1 [ID] FROM [Component] WHERE [Name] = @Name";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@Name", Name);
			object result = command.ExecuteScalar();
			// ExecuteScalar returns null, not DBNull, when there are no rows, and
			// Convert.ToInt32(null) gives 0.
			if (result != System.DBNull.Value)
				id = System.Convert.ToInt32(result);
			return id;
		}

		/// <summary>
		/// Img becomes null when the photo is NULL or no row matches. Returns false only when the
		/// query throws.
		/// </summary>
		public bool ComponentPhotoLoad(int ID, ref byte[] Img)
		{
			string SQL = "SELECT [Photo] FROM Component WHERE [ID] = @ID";

			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ID", ID);

			try
			{
				object Data = command.ExecuteScalar();
				if (Data == System.DBNull.Value) Img = null;
				else Img = (byte[])Data;
			}
			catch { return false; }
			return true;
		}

		public bool ComponentPhotoSave(int ID, byte[] Img)
		{
			string SQL = "UPDATE Component SET [Photo] = @Img WHERE [ID] = @ID";

			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			// The type is declared VarBinary because with a null Img the value alone could not
			// tell OleDb the column type. Parameter order has to match the placeholder order,
			// since OleDb binds by position.
			command.Parameters.Add("@Img", System.Data.OleDb.OleDbType.VarBinary);
			if (Img != null) command.Parameters["@Img"].Value = Img;
			else command.Parameters["@Img"].Value = System.DBNull.Value;
			command.Parameters.AddWithValue("@ID", ID);

			try { command.ExecuteNonQuery(); }
			catch { return false; }
			return true;
		}

		/// <summary>
		/// The tree is cleared and Count reset before the connection check, so a closed connection
		/// leaves an empty tree and returns false.
		/// </summary>
		public bool ProductsLoad()
		{
			_Products.Node.Nodes.Clear();
			_Products.Count = 0;

			if (Connection.State != System.Data.ConnectionState.Open) return false;
			// A Parent of 0 marks top-level products.
			ProductLoad(_Products.Node, 0);
			return true;
		}

		public bool ProductsLoad(ClassList<ClassProduct> Products)
		{
			Products.Clear();

			if (Connection.State != System.Data.ConnectionState.Open) return false;

			string SQL = "SELECT * FROM [Product] ORDER BY [Name]";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);

			Adapter.SelectCommand = command;
			System.Data.DataSet DS = new System.Data.DataSet();
			Adapter.Fill(DS);
			foreach (System.Data.DataRow DataRow in DS.Tables[0].Rows)
			{
				ClassProduct product = new ClassProduct();
				product.ID = (int)DataRow["ID"];
				product.Parent = (int)DataRow["Parent"];
				product.Name = (string)DataRow["Name"];
				product.Description = (string)DataRow["Description"];
				if (!DataRow.IsNull("Plan")) product.Plan = (int)DataRow["Plan"];
				if (!DataRow.IsNull("PlateX")) product.PlateX = (int)DataRow["PlateX"];
				if (!DataRow.IsNull("PlateY")) product.PlateY = (int)DataRow["PlateY"];
				if (!DataRow.IsNull("Photo")) product.Img.olePhoto = (byte[])DataRow["Photo"];
				if (!DataRow.IsNull("Project")) product.Project = (string)DataRow["Project"];
				if (!DataRow.IsNull("Height")) product.Height = (int)DataRow["Height"];
				if (!DataRow.IsNull("Qty")) product.Qty = (int)DataRow["Qty"];
				if (!DataRow.IsNull("Annex")) product.Annex = (string)DataRow["Annex"];

				// SN is the 1-based position in name order, not the database ID.
				product.SN = Products.Count + 1;
				Products.Add(product);
			}
			return true;
		}

		/// <summary>
		/// Recursively fills the tree with products whose Parent equals ParentID, ordered by name,
		/// depth first. Every node added increments _Products.Count. Each level runs its own query
		/// through the shared Adapter before it recurses.
		/// </summary>
		private void ProductLoad(System.Windows.Forms.TreeNode ParentNode, int ParentID)
		{
			string SQL = "SELECT * FROM [Product] WHERE [Parent] = @Parent ORDER BY [Name]";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@Parent", ParentID);

			Adapter.SelectCommand = command;
			System.Data.DataSet DS = new System.Data.DataSet();
			Adapter.Fill(DS);
			foreach (System.Data.DataRow DataRow in DS.Tables[0].Rows)
			{
				ClassProduct product = new ClassProduct();
				product.ID = (int)DataRow["ID"];
				product.Parent = (int)DataRow["Parent"];
				product.Name = (string)DataRow["Name"];
				product.Description = (string)DataRow["Description"];
				if (!DataRow.IsNull("Plan")) product.Plan = (int)DataRow["Plan"];
				if (!DataRow.IsNull("PlateX")) product.PlateX = (int)DataRow["PlateX"];
				if (!DataRow.IsNull("PlateY")) product.PlateY = (int)DataRow["PlateY"];
				if (!DataRow.IsNull("Photo")) product.Img.olePhoto = (byte[])DataRow["Photo"];
				if (!DataRow.IsNull("Project")) product.Project = (string)DataRow["Project"];
				if (!DataRow.IsNull("Height")) product.Height = (int)DataRow["Height"];
				if (!DataRow.IsNull("Qty")) product.Qty = (int)DataRow["Qty"];
				if (!DataRow.IsNull("Annex")) product.Annex = (string)DataRow["Annex"];

				System.Windows.Forms.TreeNode TreeNode = new System.Windows.Forms.TreeNode();
				// The "z" prefix plus ID keeps node keys apart from the bare numeric ID and is the
				// form callers can search by.
				TreeNode.Name = "z" + product.ID.ToString();
				TreeNode.Text = product.Name;
				TreeNode.Tag = product;
				TreeNode.ImageKey = "z";
				TreeNode.SelectedImageKey = "z";
				ParentNode.Nodes.Add(TreeNode);
				_Products.Count++;

				ProductLoad(TreeNode, product.ID);
			}
		}

		/// <summary>
		/// With no match obj is untouched and false is returned. Photo is not read here, unlike the
		/// list loaders.
		/// </summary>
		public bool ProductLoadByID(int ProductID, ClassProduct obj)
		{
			string SQL = "SELECT * FROM [Product] WHERE [ID] = @ProductID";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ProductID", ProductID);

			Adapter.SelectCommand = command;
			System.Data.DataSet DS = new System.Data.DataSet();
			Adapter.Fill(DS);
			if (DS.Tables[0].Rows.Count == 0) return false;

			foreach (System.Data.DataRow DataRow in DS.Tables[0].Rows)
			{
				obj.ID = (int)DataRow["ID"];
				obj.Parent = (int)DataRow["Parent"];
				obj.Name = (string)DataRow["Name"];
				obj.Description = (string)DataRow["Description"];
				if (!DataRow.IsNull("Plan")) obj.Plan = (int)DataRow["Plan"];
				if (!DataRow.IsNull("PlateX")) obj.PlateX = (int)DataRow["PlateX"];
				if (!DataRow.IsNull("PlateY")) obj.PlateY = (int)DataRow["PlateY"];
				if (!DataRow.IsNull("Project")) obj.Project = (string)DataRow["Project"];
				if (!DataRow.IsNull("Height")) obj.Height = (int)DataRow["Height"];
				if (!DataRow.IsNull("Qty")) obj.Qty = (int)DataRow["Qty"];
				if (!DataRow.IsNull("Annex")) obj.Annex = (string)DataRow["Annex"];
			}
			return true;
		}

		/// <summary>
		/// Appends the IDs of every product reachable below ProductID in ProductStruct to Subset,
		/// depth first, each with a leading comma. Product 7 with rows for 12 and 15 turns "7" into
		/// "7,12,15". A product listed under two parents is appended once per path, and a cycle in
		/// ProductStruct makes this recurse without end.
		/// </summary>
		private void ProductSubset(int ProductID, ref string Subset)
		{
			string SQL = "SELECT * FROM [ProductStruct] WHERE [ParentID] = @ParentID";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ParentID", ProductID);

			Adapter.SelectCommand = command;
			System.Data.DataSet DS = new System.Data.DataSet();
			Adapter.Fill(DS);
			foreach (System.Data.DataRow DataRow in DS.Tables[0].Rows)
			{
				int ChildProductID = (int)DataRow["ProductID"];
				Subset += "," + ChildProductID.ToString();
				ProductSubset(ChildProductID, ref Subset);
			}
		}

		public int ProductAdd(ClassProduct obj)
		{
			string SQL = "INSERT INTO Product ([Parent], [Name], [Description], [Plan], [PlateX], [PlateY], [Project], [Height], [Qty], [Annex]) VALUES (@Parent, @Name, @Description, @Plan, @PlateX, @PlateY, @Project, @Height, @Qty, @Annex)";

				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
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

			command.CommandText = "SELECT @@IDENTITY";
			return (int)command.ExecuteScalar();
		}

		public bool ProductEdit(ClassProduct obj)
		{
			string SQL = "UPDATE Product SET [Parent] = @Parent, [Name] = @Name, [Description] = @Description, [Plan] = @Plan, [PlateX] = @PlateX, [PlateY] = @PlateY, [Project] = @Project, [Height] = @Height, [Qty] = @Qty, [Annex] = @Annex WHERE [ID] = @ID";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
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
		/// Removes all products in a single transaction. Complect rows go first, then Doc
		/// references are set to NULL, then products are deleted. A failure at any step rolls back
		/// all of them. The tree is reloaded only after the commit.
		/// </summary>
		public bool ProductsDel()
		{
			Transaction = Connection.BeginTransaction();
			// ComplectsDel is called with no command here, so it has to use the shared Transaction
			// field on its own commands to take part in the rollback.
			if (!ComplectsDel())
			{
				Transaction.Rollback();
				return false;
			}

			string SQL = "UPDATE [Doc] SET [Product] = @Product";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			command.Parameters.AddWithValue("@Product", System.DBNull.Value);

			try { command.ExecuteNonQuery(); }
			catch
			{
				Transaction.Rollback();
				return false;
			}

			SQL = "DELETE * FROM Product";
			command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			try { command.ExecuteNonQuery(); }
			catch
			{
				Transaction.Rollback();
				return false;
			}
			Transaction.Commit();

			if (!ProductsLoad()) return false;
			return true;
		}

		/// <summary>
		/// Deletes one product inside a transaction. Kits rows are removed, Doc links are set to
		/// NULL and Complect rows are deleted before the Product row, so no dependent row points at
		/// a missing product. Child products and ProductStruct rows are left untouched.
		/// </summary>
		public bool ProductDel(int ID)
		{
			Transaction = Connection.BeginTransaction();

			string SQL = "DELETE * FROM [Kits] WHERE [Product] = @ProductID";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			command.Parameters.AddWithValue("@ProductID", ID);

			try { command.ExecuteNonQuery(); }
			catch
			{
				Transaction.Rollback();
				return false;
			}

			SQL = "UPDATE [Doc] SET [Product] = @Product WHERE [Product] = @ProductID";
			command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			command.Parameters.AddWithValue("@Product", System.DBNull.Value);
			command.Parameters.AddWithValue("@ProductID", ID);

			try { command.ExecuteNonQuery(); }
			catch
			{
				Transaction.Rollback();
				return false;
			}

			if (!ComplectsDel(ID))
			{
				Transaction.Rollback();
				return false;
			}

			SQL = "DELETE FROM Product WHERE [ID] = @ID";
			command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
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

		public bool ProductPhotoSave(int ID, byte[] Img)
		{
			string SQL = "UPDATE [Product] SET [Photo] = @Img WHERE [ID] = @ID";

			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.Add("@Img", System.Data.OleDb.OleDbType.VarBinary);
			if (Img != null) command.Parameters["@Img"].Value = Img;
			else command.Parameters["@Img"].Value = System.DBNull.Value;
			command.Parameters.AddWithValue("@ID", ID);

			try { command.ExecuteNonQuery(); }
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Adds one tree node per ProductStruct row under ParentID. A ParentID of 0 means the top
		/// level, matched by a NULL column, because "= NULL" never matches in SQL. Rows recurse on
		/// the child's product ID only when AllLevels is set. Struct, when given, collects every
		/// loaded row in the same depth-first order as the nodes.
		/// </summary>
		public void ProductStructLoad(System.Windows.Forms.TreeNode ParentNode, int ParentID, bool AllLevels, System.Collections.Generic.List<ClassStructure> Struct = null)
		{
			string SQL = ParentID == 0 ? "SELECT * FROM [ProductStruct] WHERE [ParentID] IS NULL" : "SELECT * FROM [ProductStruct] WHERE [ParentID] = @ParentID";

			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			if (ParentID != 0) command.Parameters.AddWithValue("@ParentID", ParentID);

			Adapter.SelectCommand = command;
			System.Data.DataSet DS = new System.Data.DataSet();
			Adapter.Fill(DS);
			foreach (System.Data.DataRow DataRow in DS.Tables[0].Rows)
			{
				ClassStructure item = new ClassStructure();
				item.ID = (int)DataRow["ID"];
				if (!DataRow.IsNull("ParentID")) item.ParentID = (int)DataRow["ParentID"];
				item.Product.ID = (int)DataRow["ProductID"];
				item.Qty = (int)DataRow["Qty"];

				// FullName below is read after the product is loaded, so this call has to come
				// before the node text is set.
				ProductLoadByID(item.Product.ID, item.Product);
				System.Windows.Forms.TreeNode TreeNode = new System.Windows.Forms.TreeNode();
				TreeNode.Name = "z" + item.ID.ToString();
				TreeNode.Text = item.FullName;
				TreeNode.Tag = item;
				TreeNode.ImageKey = "z";
				TreeNode.SelectedImageKey = "z";
				ParentNode.Nodes.Add(TreeNode);
				if (Struct != null) Struct.Add(item);
				// рекурсивный вызов
				if (AllLevels)
				{
					//  загрузка следующих уровней
					ProductStructLoad(TreeNode, item.Product.ID, true, Struct);
				}
			}
		}

		/// <summary>
		/// ParentID 0 is stored as NULL, the top level, which matches the IS NULL query in
		/// ProductStructLoad.
		/// </summary>
		public int ProductStructAdd(ClassStructure obj)
		{
			string SQL = "INSERT INTO [ProductStruct] ([ParentID], [ProductID], [Qty]) VALUES (@ParentID, @ProductID, @Qty)";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			if (obj.ParentID != 0) command.Parameters.AddWithValue("@ParentID", obj.ParentID);
			else command.Parameters.AddWithValue("@ParentID", System.DBNull.Value);
			command.Parameters.AddWithValue("@ProductID", obj.Product.ID);
			command.Parameters.AddWithValue("@Qty", obj.Qty);

			try { command.ExecuteNonQuery(); }
			catch { return 0; }

			command.CommandText = "SELECT @@IDENTITY";
			return (int)command.ExecuteScalar();
		}

		public bool ProductStructEdit(ClassStructure obj)
		{
			string SQL = "UPDATE [ProductStruct] SET [ParentID] = @ParentID, [ProductID] = @ProductID, [Qty] = @Qty WHERE [ID] = @ID";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			if (obj.ParentID != 0) command.Parameters.AddWithValue("@ParentID", obj.ParentID);
			else command.Parameters.AddWithValue("@ParentID", System.DBNull.Value);
			command.Parameters.AddWithValue("@ProductID", obj.Product.ID);
			command.Parameters.AddWithValue("@Qty", obj.Qty);
			command.Parameters.AddWithValue("@ID", obj.ID);

			try { command.ExecuteNonQuery(); }
			catch { return false; }

			return true;
		}

		/// <summary>
		/// These deletes enlist in the shared Transaction field, so they must run while it belongs
		/// to the open connection. Calling them with no active transaction depends on that field's
		/// current state.
		/// </summary>
		public bool ProductStructDelByParent(int ParentID)
		{
			string SQL = "DELETE * FROM [ProductStruct] WHERE [ParentID] = @ParentID";

			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			command.Parameters.AddWithValue("@ParentID", ParentID);
			try { command.ExecuteNonQuery(); }
			catch { return false; }
			return true;
		}

		public bool ProductStructDelByID(int ID)
		{
			string SQL = "DELETE * FROM [ProductStruct] WHERE [ID] = @ID";

			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Transaction = Transaction;
			command.Parameters.AddWithValue("@ID", ID);
			try { command.ExecuteNonQuery(); }
			catch { return false; }
			return true;
		}

		// Находим элемент WhatID в структуре с корнем WhereID
		public bool ProductStructFind(int WhatID, int WhereID)
		{
			string SQL = "SELECT * FROM [ProductStruct] WHERE [ParentID] = @WhereID";
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			command.Parameters.AddWithValue("@ParentID", WhereID);

			Adapter.SelectCommand = command;
			System.Data.DataSet DS = new System.Data.DataSet();
			Adapter.Fill(DS);
			foreach (System.Data.DataRow DataRow in DS.Tables[0].Rows)
			{
				int ChildProductID = (int)DataRow["ProductID"];
				if (ChildProductID == WhatID) return true;
				if (ProductStructFind(WhatID, ChildProductID)) return true;
			}
			return false;
		}

		/// <summary>
		/// Fills Complect with the bill of materials for ProductID, optionally including every
		/// sub-assembly under it. SN counts rows from 1 in result order. The list is cleared even
		/// when the connection is closed.
		/// </summary>
		public bool ComplectLoadByProduct(int ProductID, bool WithSubset, bool SortByPos, bool FlagSum, System.ComponentModel.BindingList<ClassBOM> Complect)
		{
			Complect.Clear();
			if (Connection.State != System.Data.ConnectionState.Open) return false;

			// With FlagSum the select lists only Component, Block, the summed quantity X and
			// lookup columns, so the ID, Product, Position, PositionEx, Num and Note reads below
			// are skipped through the Columns.Contains checks, and each row stands for one
			// component and block pair.
			string SQL = !FlagSum ? "SELECT Complect.*," : "SELECT Complect.Component, Complect.Block, SUM (Complect.Num) AS X,";
			SQL += " Component.Name, Body.Name, Body.Pins, Body.SMT, [Unit.ID], [Unit.Symbol] FROM ((Complect "
			+ "LEFT JOIN Component ON (Complect.Component = Component.ID)) LEFT JOIN Body ON (Component.Body = Body.ID)) LEFT JOIN Unit ON (Component.UnitID = Unit.ID)";

			// The subtree list is built as text and spliced into IN (...), because one parameter
			// cannot carry a list. Only integer IDs go into it, for example "7,12,15" for product
			// 7 with children 12 and 15.
			if (WithSubset)
			{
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
				SQL += " GROUP BY [Complect.Component], Complect.Block, [Component.Name], [Body.Name], [Body.Pins], [Body.SMT], [Unit.ID], [Unit.Symbol]";
			}
			if (SortByPos)
			{
				SQL += FlagSum ? " ORDER BY MIN ([Complect.Position]), [Component.Name]" : " ORDER BY [Complect.Position], [Component.Name]";
			}
			else
			{
				SQL += " ORDER BY [Component.Name]";
			}
			System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(SQL, Connection);
			// The parameter is added on every path. When WithSubset is set the text has no
			// @Product placeholder, and the extra value is not referenced by the query.
			command.Parameters.AddWithValue("@Product", ProductID);

			Adapter.SelectCommand = command;
			System.Data.DataSet DS = new System.Data.DataSet();
			Adapter.Fill(DS);
			int i = 0;
			// With FlagSum, the same component in different blocks gives separate rows, because
			// Block is part of the GROUP BY.
			foreach (System.Data.DataRow DataRow in DS.Tables[0].Rows)
			{
				i++;
				ClassBOM part = new ClassBOM();
				if (DS.Tables[0].Columns.Contains("ID")) part.ID = (int)DataRow["ID"];
				if (DS.Tables[0].Columns.Contains("Product")) part.Product = (int)DataRow["Product"];
				part.SN = i;
				part.Comp.ID = (int)DataRow["Component"];
				part.Comp.Name = (string)DataRow["Component.Name"];
				if (!DataRow.IsNull("Body.Name")) part.Comp.Body.Name = (string)DataRow["Body.Name"];
				if (!DataRow.IsNull("Unit.ID")) part.Comp.Unit.ID = (int)DataRow["Unit.ID"];
				if (!DataRow.IsNull("Unit.Symbol")) part.Comp.Unit.Symbol = (string)DataRow["Unit.Symbol"];
				if (!DataRow.IsNull("Pins")) part.Comp.Body.Pins = (int)DataRow["Pins"];
				if (!DataRow.IsNull("SMT")) part.Comp.Body.SMT = (int)DataRow["SMT"];
				if (DS.Tables[0].Columns.Contains("Position") && !DataRow.IsNull("Position")) part.Position = (string)DataRow["Position"];
				// PositionEx is appended straight after Position with no separator, so "R1" and
				// "-R4" give "R1-R4".
				if (DS.Tables[0].Columns.Contains("PositionEx") && !DataRow.IsNull("PositionEx")) part.Position += (string)DataRow["PositionEx"];
				if (DS.Tables[0].Columns.Contains("Num")) part.Num = (int)DataRow["Num"];
				// X comes back from SUM, and its numeric type depends on the provider, so it is
				// converted rather than cast as Num is. When both columns are present, this line
				// runs last and wins.
				if (DS.Tables[0].Columns.Contains("X")) part.Num = System.Convert.ToInt32(DataRow["X"]);
				if (DS.Tables[0].Columns.Contains("Note") && !DataRow.IsNull("Note")) part.Note = (string)DataRow["Note"];
				if (DS.Tables[0].Columns.Contains("Block") && !DataRow.IsNull("Block")) part.Blocked = (bool)DataRow["Block"];
				Complect.Add(part);
			}
			return true;
		}
	}
}
