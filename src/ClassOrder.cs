/*
 * Data holders for supplier orders, their line items and their payment orders. ClassOrder holds
 * stored fields plus totals filled in from positions, payments and invoices, and turns them into
 * display strings for grid columns: the percent paid, the payment state and the receive state.
 * ClassOrderPos and ClassPayOrder each point back to a ClassOrder, and all the constructors create
 * empty referenced objects so those references are never null.
 */
using System;

namespace Comp
{
	#region Order

	/// <summary>
	/// Заказ поставщику (таблица Orders) с итогами по позициям, оплатам и накладным.
	/// </summary>
	public class ClassOrder
	{
		private int _SN;
		private int _ID;
		private DateTime _Data;
		private string _Num;
		private ClassProvider _Provider;
		/// <summary>
		/// Valid states run from 1 to GetStatesCount(); any other value shows as an empty state
		/// name.
		/// </summary>
		private int _State;
		private string _Note;
		private DateTime _DataD;
		private string _InvoiceNum;
		private string _InvoiceFile;
		private ClassCurrency _Curr;
		private float _Total;
		private int _InvoicesQty;
		private float _AmountPay;
		private int _OrderedQty;
		private int _ReceivedQty;

		public int SN { get { return _SN; } set { _SN = value; } }
		public int ID { get { return _ID; } set { _ID = value; } }
		// Дата заказа
		public DateTime Data { get { return _Data; } set { _Data = value; } }
		// Номер заказа
		public string Num { get { return _Num; } set { _Num = value; } }
		// Поставщик
		public ClassProvider Provider { get { return _Provider; } }
		public string ProviderName { get { return _Provider.Name; } }
		// Состояние заказа, от 1
		public int State { get { return _State; } set { _State = value; } }
		public string sState { get { return GetStateName(_State); } }
		public string Note { get { return _Note; } set { _Note = value; } }
		// Дата поставки
		public DateTime DataD { get { return _DataD; } set { _DataD = value; } }
		// Счет поставщика: номер и файл
		public string InvoiceNum { get { return _InvoiceNum; } set { _InvoiceNum = value; } }
		public string InvoiceFile { get { return _InvoiceFile; } set { _InvoiceFile = value; } }
		// Валюта
		public ClassCurrency Curr { get { return _Curr; } }
		public string CurrSymbol { get { return _Curr.Symbol; } }
		// Сумма заказа по позициям
		public float Total { get { return _Total; } set { _Total = value; } }
		// Число накладных по заказу
		public int InvoicesQty { get { return _InvoicesQty; } set { _InvoicesQty = value; } }
		public string sInvoicesQty { get { return _InvoicesQty.ToString(); } }
		// Сумма оплаты по платежным поручениям
		public float AmountPay { get { return _AmountPay; } set { _AmountPay = value; } }
		/// <summary>
		/// The percent paid is rounded to a whole number, so AmountPay 250 with Total 1000 gives
		/// "25%". When Total is zero or negative, the text is empty instead of dividing by it.
		/// </summary>
		public string sProcentPay { get { return _Total > 0 ? (_AmountPay * 100 / _Total).ToString("0") + "%" : ""; } }
		/// <summary>
		/// A payment of zero or less is not paid, less than Total is partial, and equal or more
		/// counts as paid, so 120 paid on a total of 100 still shows paid.
		/// </summary>
		public string sPaymentState
		{
			get
			{
				if (_AmountPay <= 0) return ClassLoc.St("Не оплачен|Not paid");
				if (_AmountPay < _Total) return ClassLoc.St("Оплачен частично|Partially paid");
				return ClassLoc.St("Оплачен|Paid");
			}
		}
		// Количество заказано и получено
		public int OrderedQty { get { return _OrderedQty; } set { _OrderedQty = value; } }
		public int ReceivedQty { get { return _ReceivedQty; } set { _ReceivedQty = value; } }
		/// <summary>
		/// Quantities follow the same three-way rule as payments. With OrderedQty 0 and ReceivedQty
		/// 0 the order shows not received, and any received amount at or above OrderedQty shows
		/// received.
		/// </summary>
		public string sReceiveState
		{
			get
			{
				if (_ReceivedQty <= 0) return ClassLoc.St("Не получен|Not received");
				if (_ReceivedQty < _OrderedQty) return ClassLoc.St("Получен частично|Partially received");
				return ClassLoc.St("Получен|Received");
			}
		}

		// Состояния заказа
		public static int GetStatesCount()
		{
			// This count must match the number of cases in GetStateName so that callers can list
			// states 1 to 4.
			return 4;
		}

		public static string GetStateName(int N)
		{
			switch (N)
			{
				case 1: return ClassLoc.St("Новый|New");
				case 2: return ClassLoc.St("Отправлен|Sent");
				case 3: return ClassLoc.St("Выполнен|Completed");
				case 4: return ClassLoc.St("Отменен|Canceled");
			}
			return "";
		}

		public ClassOrder()
		{
			// Both dates drop the time part, and State 1 is the first state named in GetStateName.
			_Data = DateTime.Now.Date;
			_Num = "";
			_Provider = new ClassProvider();
			_State = 1;
			_Note = "";
			_DataD = DateTime.Now.Date;
			_InvoiceNum = "";
			_InvoiceFile = "";
			_Curr = new ClassCurrency();
		}
	}

	#endregion

	#region Order position

	/// <summary>
	/// Позиция заказа (таблица OrderPos).
	/// </summary>
	public class ClassOrderPos
	{
		private int _SN;
		private int _ID;
		private ClassOrder _Order;
		private ClassComponent _Comp;
		private int _QtyOrdered;
		private int _QtyReceived;
		private float _Price;

		public int SN { get { return _SN; } set { _SN = value; } }
		public int ID { get { return _ID; } set { _ID = value; } }
		public ClassOrder Order { get { return _Order; } }
		public ClassComponent Comp { get { return _Comp; } }
		// Для таблицы позиций
		public string CompName { get { return _Comp.Name; } }
		public string ManufactName { get { return _Comp.ManufactName; } }
		public string UnitSymbol { get { return _Comp.Unit.Symbol; } }
		// Заказано и получено
		public int QtyOrdered { get { return _QtyOrdered; } set { _QtyOrdered = value; } }
		public int QtyReceived { get { return _QtyReceived; } set { _QtyReceived = value; } }
		public float Price { get { return _Price; } set { _Price = value; } }
		/// <summary>
		/// The sum uses the ordered quantity, not the received one, so 3 ordered at 2.5 gives 7.5.
		/// </summary>
		public float Summa { get { return _QtyOrdered * _Price; } }

		public ClassOrderPos()
		{
			// A fresh order and component are created so that the CompName, ManufactName and
			// UnitSymbol getters have an object to read before those objects are filled in.
			_Order = new ClassOrder();
			_Comp = new ClassComponent();
		}
	}

	#endregion

	#region Pay order

	/// <summary>
	/// Платежное поручение по заказу (таблица PayOrder).
	/// </summary>
	public class ClassPayOrder
	{
		private int _ID;
		private string _Number;
		private DateTime _Data;
		private float _Amount;
		private string _Note;
		private ClassOrder _Order;

		public int ID { get { return _ID; } set { _ID = value; } }
		public string Number { get { return _Number; } set { _Number = value; } }
		public DateTime Data { get { return _Data; } set { _Data = value; } }
		public float Amount { get { return _Amount; } set { _Amount = value; } }
		public string Note { get { return _Note; } set { _Note = value; } }
		public ClassOrder Order { get { return _Order; } }

		public ClassPayOrder()
		{
			// The number and note start empty, and the date is today with no time part.
			_Number = "";
			_Data = DateTime.Now.Date;
			_Note = "";
			_Order = new ClassOrder();
		}
	}

	#endregion
}
