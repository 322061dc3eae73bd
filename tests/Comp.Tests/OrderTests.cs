using System;
using System.ComponentModel;
using Comp;
using Xunit;

namespace Comp.Tests
{
	// Заказы поставщикам, платежные поручения, платежи (J18, J20) на новой базе
	public class OrderTests : TestDatabase
	{
		// Заказ поставщику с позицией, оплатой и приходной накладной по нему: итоги и состояния в списке заказов
		[Fact]
		public void AnOrderShowsItsPositionsPaymentAndReceipt()
		{
			Open();
			ClassProvider prov = new ClassProvider();
			prov.Name = "Поставщик";
			prov.iType = 1;
			ClassComponentEx comp = new ClassComponentEx();
			comp.Name = "Резистор 10к";
			comp.ID = _DB.ComponentAdd(comp);

			ClassOrder order = new ClassOrder();
			order.Num = "З-1";
			order.Provider.ID = _DB.ProviderAdd(prov);
			order.Curr.ID = _DB.BaseCurrency.ID;
			order.ID = _DB.OrderAdd(order);
			ClassOrderPos pos = new ClassOrderPos();
			pos.Order.ID = order.ID;
			pos.Comp.ID = comp.ID;
			pos.QtyOrdered = 100;
			pos.Price = 0.5f;
			Assert.NotEqual(0, _DB.OrderPosAdd(pos));
			ClassPayOrder pay = new ClassPayOrder();
			pay.Order.ID = order.ID;
			pay.Amount = 50;
			Assert.NotEqual(0, _DB.PayOrderAdd(pay));
			ClassDoc doc = new ClassDoc();
			doc.Kind = ClassDoc.enumKind.Input;
			doc.DocN = "1";
			doc.Provider.ID = order.Provider.ID;
			doc.Order.ID = order.ID;
			ClassRec rec = new ClassRec();
			rec.Comp = comp;
			rec.Num = 40;
			rec.Price = 0.5f;
			doc.Recs.Add(rec);
			Assert.True(_DB.DocAddFull(doc, doc.Recs));

			ClassList<ClassOrder> orders = new ClassList<ClassOrder>();
			Assert.True(_DB.OrdersLoad(new ClassFilterRec(), orders));
			Assert.Single(orders);
			Assert.Equal("Поставщик", orders[0].ProviderName);
			Assert.Equal(50f, orders[0].Total);
			Assert.Equal("100%", orders[0].sProcentPay);
			Assert.Equal("1", orders[0].sInvoicesQty);
			Assert.Equal(100, orders[0].OrderedQty);
			Assert.Equal(40, orders[0].ReceivedQty);
			ClassList<ClassOrderPos> positions = new ClassList<ClassOrderPos>();
			ClassFilterRec filter = new ClassFilterRec();
			filter.Order = order.ID;
			Assert.True(_DB.OrderPosLoad(filter, positions));
			Assert.Equal(40, positions[0].QtyReceived);
			BindingList<ClassPayOrder> pays = new BindingList<ClassPayOrder>();
			filter.OrderID = order.ID;
			Assert.True(_DB.PayOrdersLoad(filter, pays));
			Assert.Equal("З-1", pays[0].Order.Num);
		}

		// Плановый платеж: добавление, чтение с периодичностью и валютой
		[Fact]
		public void APaymentLoadsWithItsPeriodAndCurrency()
		{
			Open();
			ClassPayment pay = new ClassPayment();
			pay.CostItem = "Аренда";
			pay.Name = "Офис";
			pay.Period.ID = 2;
			pay.Curr.ID = _DB.BaseCurrency.ID;
			pay.Summa = 1000;
			Assert.NotEqual(0, _DB.PaymentAdd(pay));
			ClassList<ClassPayment> list = new ClassList<ClassPayment>();
			Assert.True(_DB.PaymentsLoad(new ClassFilter(), list));
			Assert.Equal(ClassPaymentPeriod.GetName(2), list[0].PeriodName);
			Assert.Equal("руб", list[0].CurrSymbol);
			Assert.Equal(1000f, list[0].Summa);
		}
	}
}
