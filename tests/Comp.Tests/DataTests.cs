/*
 * Exercises ClassDB on a fresh database for each test. A test may first seed rows with raw SQL
 * through Sql, then calls Open, then uses the ClassDB add, load and event methods and reads the
 * results back through the same object. The helpers add a store, a component or a record and
 * return IDs that later calls link to. Several tests check that a multi-step write either
 * completes as a whole or leaves stock, documents and records as they were.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// ClassDB over the Jet stand-in, each test on a new database made from src/Comp.sql as the build makes it
	public class DataTests : TestDatabase
	{
		/// <summary>
		/// StoreAdd returns the new ID, which callers put on a document or stock item.
		/// </summary>
		private int AddStore()
		{
			ClassStore store = new ClassStore();
			store.Name = "Склад";
			return _DB.StoreAdd(store);
		}

		/// <summary>
		/// The ID from ComponentAdd is written back so that records built from this object point at
		/// the stored row.
		/// </summary>
		private ClassComponentEx AddComponent(string Name)
		{
			ClassComponentEx comp = new ClassComponentEx();
			comp.Name = Name;
			comp.ID = _DB.ComponentAdd(comp);
			return comp;
		}

		/// <summary>
		/// Builds the record in memory only; it reaches the database together with its document
		/// through DocAddFull.
		/// </summary>
		private ClassRec Rec(ClassComponentEx Comp, int Num, float Price)
		{
			ClassRec rec = new ClassRec();
			rec.Comp = Comp;
			rec.Num = Num;
			rec.Price = Price;
			return rec;
		}

		[Fact]
		public void OpenAndLoadDataReadANewDatabase()
		{
			Open();
			// A database made from the build script must report the version ClassDB expects, start
			// with login off and have user 1 active.
			Assert.Equal(ClassDB.Version, _DB.Info.Version);
			Assert.False(_DB.Info.Login);
			Assert.Equal(1, _DB.Users.ActiveUser.ID);
			Assert.Equal(0x3F, _DB.Users.ActiveUser.Grants);
			Assert.Equal(_DB.Info.CurrID, _DB.BaseCurrency.ID);
		}

		[Fact]
		public void AnInsertReadsItsIDBack()
		{
			Open();
			ClassCurrency cur = new ClassCurrency();
			cur.Name = "Евро";
			cur.Symbol = "EUR";
			cur.Code = "978";
			// The new database already holds one currency, the base one, so the first one added
			// gets ID 2 and is at index 1 after reloading.
			Assert.Equal(2, _DB.CurrencyAdd(cur));
			_DB.CurrenciesLoad();
			Assert.Equal(2, _DB.Currencies[1].ID);
			Assert.Equal("Евро", _DB.Currencies[1].Name);
		}

		[Fact]
		public void RecordsOfAnInputDocumentLoadWithTheirComponent()
		{
			Open();
			ClassDoc doc = new ClassDoc();
			doc.Kind = ClassDoc.enumKind.Input;
			doc.DocN = "1";
			doc.Store.ID = AddStore();
			doc.Recs.Add(Rec(AddComponent("Резистор 10к"), 10, 2.5f));
			Assert.True(_DB.DocAddFull(doc, doc.Recs));

			BindingList<ClassRec> recs = new BindingList<ClassRec>();
			// Document 1 is the one just written, because it is the first in the database.
			Assert.True(_DB.RecsLoad(1, recs));
			Assert.Single(recs);
			Assert.Equal("Резистор 10к", recs[0].Comp.Name);
			Assert.Equal(10, recs[0].Num);
			Assert.Equal(2.5f, recs[0].Price);
			// Besides its record, the input document raises stock by its 10 units.
			Assert.Equal(10, _DB.StockCount());
		}

		[Fact]
		public void StockReceivedAndIssuedLeavesItsRecords()
		{
			Open();
			ClassComponentEx comp = AddComponent("Конденсатор");
			comp.Store.ID = AddStore();
			comp.Num = 10;
			comp.Price = 2.5f;
			Assert.True(_DB.EventAdd(comp));

			BindingList<ClassComponentEx> stock = new BindingList<ClassComponentEx>();
			Assert.True(_DB.StocksLoadByFilter(new ClassFilter(), stock));
			Assert.Equal(10, stock[0].Num);
			// Issuing 4 of the 10 leaves 6 and adds an issue record after the receipt.
			Assert.True(_DB.EventSub(stock[0], 4));
			Assert.Equal(6, _DB.StockCount());

			BindingList<ClassRec> recs = new BindingList<ClassRec>();
			Assert.True(_DB.RecsLoad(new ClassFilterRec(), recs));
			Assert.Equal(2, recs.Count);
			Assert.Equal(ClassRec.enumEvent.Receipt, recs[0].EventCode);
			Assert.Equal(10, recs[0].Num);
			Assert.Equal(ClassRec.enumEvent.Issue, recs[1].EventCode);
			Assert.Equal(4, recs[1].Num);
		}

		[Fact]
		public void DocAddFullRollsEverythingBackWhenAStepFails()
		{
			Open();
			ClassComponentEx comp = AddComponent("Диод");
			comp.Store.ID = AddStore();
			comp.Num = 5;
			Assert.True(_DB.EventAdd(comp));
			// The stock row made by EventAdd is the first one in the database, so it has ID 1; the
			// output records draw from it.
			comp.StockID = 1;

			// Выдача 2 проходит, выдача 100 при остатке 3 - нет
			ClassDoc doc = new ClassDoc();
			doc.Kind = ClassDoc.enumKind.Output;
			doc.DocN = "1";
			doc.Recs.Add(Rec(comp, 2, 1));
			doc.Recs.Add(Rec(comp, 100, 1));
			Assert.False(_DB.DocAddFull(doc, doc.Recs));

			// None of the failed document remains: stock stays 5, no output document exists, and
			// only the receipt record from EventAdd is left.
			Assert.Equal(5, _DB.StockCount());
			ClassFilterRec filter = new ClassFilterRec();
			filter.Event = (int)ClassDoc.enumKind.Output;
			BindingList<ClassDoc> docs = new BindingList<ClassDoc>();
			Assert.True(_DB.DocsLoad(filter, docs));
			Assert.Empty(docs);
			BindingList<ClassRec> recs = new BindingList<ClassRec>();
			Assert.True(_DB.RecsLoad(new ClassFilterRec(), recs));
			Assert.Single(recs);
		}

		[Fact]
		public void AStepRefusedInsideATransactionMakesItFalseAndKeepsTheData()
		{
			// База отказывает во вставке в Stock и в удалении из Rec
			Sql("CREATE TRIGGER NoStock BEFORE INSERT ON Stock BEGIN SELECT RAISE(ABORT, 'refused'); END; "
				+ "CREATE TRIGGER NoRecDel BEFORE DELETE ON Rec BEGIN SELECT RAISE(ABORT, 'refused'); END; "
				+ "INSERT INTO Doc (Kind, Data, DocN) VALUES (1, '2024-01-01 00:00:00', '1'); "
				+ "INSERT INTO Rec (Doc, Comp, Num, Price) VALUES (1, 1, 1, 1);");
			// Sql runs before Open, so the triggers and the seeded document with its one record
			// exist before ClassDB opens the file.
			Open();
			ClassComponentEx comp = AddComponent("Дроссель");
			comp.Num = 1;
			// The Stock trigger aborts the insert that EventAdd needs, and EventAdd reports this
			// as false instead of throwing.
			Assert.False(_DB.EventAdd(comp));
			// DocDel is stopped by the Rec trigger; the checks below show that the document row
			// was not removed either.
			Assert.False(_DB.DocDel(1));

			ClassFilterRec filter = new ClassFilterRec();
			filter.Event = (int)ClassDoc.enumKind.Input;
			BindingList<ClassDoc> docs = new BindingList<ClassDoc>();
			Assert.True(_DB.DocsLoad(filter, docs));
			Assert.Single(docs);
			BindingList<ClassRec> recs = new BindingList<ClassRec>();
			Assert.True(_DB.RecsLoad(new ClassFilterRec(), recs));
			Assert.Single(recs);
		}

		// Резисторы R 10k (R1, R5) и R 22k, конденсатор C 10n (X1); изделие 1 из R 10k и C 10n
		const string SeedParts =
			"INSERT INTO Groups (ID, Parent, Name, Description) VALUES (1, 0, 'Резисторы', ''), (2, 0, 'Конденсаторы', '');" +
			"INSERT INTO Component (ID, [Group], Code, Name, Body, Manufact, PartNumber, Description) VALUES (1, 1, '', 'R 10k', 0, 0, '', ''), (2, 2, '', 'C 10n', 0, 0, '', ''), (3, 1, '', 'R 22k', 0, 0, '', '');" +
			"INSERT INTO Product (ID, Parent, Name, Description) VALUES (1, 0, 'Плата', '');" +
			"INSERT INTO Complect (Product, Component, [Position], PositionEx, Num, [Note]) VALUES (1, 1, 'R1', '', 2, ''), (1, 2, 'X1', '', 1, ''), (1, 1, 'R5', '', 3, '');";

		// Поиск по части имени внутри категории
		[Fact]
		public void ComponentsAreFoundByNameInACategory()
		{
			Sql(SeedParts);
			Open();
			ClassFilter filter = new ClassFilter();
			filter.IsName = true;
			// The name "10" matches R 10k and C 10n, but the group filter drops C 10n, which is in
			// group 2. R 22k is in group 1 but has no "10", so one component is left.
			filter.CompName = "10";
			filter.IsGroup = true;
			filter.GroupID = 1;
			ClassList<ClassComponent> comps = new ClassList<ClassComponent>();
			Assert.True(_DB.ComponentsLoad(filter, comps));
			Assert.Equal("R 10k", Assert.Single(comps).Name);
		}

		// Состав изделия с суммой по компоненту, по порядку позиций
		[Fact]
		public void SummedBillOfMaterialsIsSortedByPosition()
		{
			Sql(SeedParts);
			Open();
			BindingList<ClassBOM> bom = new BindingList<ClassBOM>();
			Assert.True(_DB.ComplectLoadByProduct(1, false, true, true, bom));
			// R 10k appears at R1 with 2 and at R5 with 3, so its summed line shows 5. It comes
			// before C 10n because R1 sorts before X1.
			Assert.Equal(new[] { "R 10k", "C 10n" }, bom.Select(b => b.Comp.Name));
			Assert.Equal(new[] { 5, 1 }, bom.Select(b => b.Num));
		}

		[Fact]
		public void OpenOnAMissingFileFailsAndMakesNone()
		{
			// Open is not called first; the path points at a file that does not exist.
			Assert.False(_DB.Open(_Dir + @"\None.mdb", ""));
			Assert.False(string.IsNullOrEmpty(_DB.LastError));
			// A failed Open must not leave a new database file behind.
			Assert.False(File.Exists(Path.Combine(_Dir, "None.mdb")));
		}
	}
}
