/*
 * Data holders for planned expense payments. ClassPaymentPeriod maps a period number from 1 to 4
 * to a localized name, and ClassPayment wraps a cost item, period, date, currency and amount,
 * exposing formatted strings for grid columns.
 */
using System;

namespace Comp
{
	#region Payment

	/// <summary>
	/// Периодичность платежа.
	/// </summary>
	public class ClassPaymentPeriod
	{
		private int _ID;

		public int ID { get { return _ID; } set { _ID = value; } }
		public string Name { get { return GetName(_ID); } }

		public static int GetCount()
		{
			return 4;
		}

		public static string GetName(int N)
		{
			switch (N)
			{
				case 1: return ClassLoc.St("Разовый|Once");
				case 2: return ClassLoc.St("Ежемесячно|Monthly");
				case 3: return ClassLoc.St("Ежеквартально|Quarterly");
				case 4: return ClassLoc.St("Ежегодно|Yearly");
			}
			return "";
		}

		public ClassPaymentPeriod()
		{
			// The default is 1, the one-time period. GetCount() returns 4 to match the cases in
			// GetName, and any other ID gives an empty name.
			_ID = 1;
		}
	}

	/// <summary>
	/// Плановый платеж по статье расходов (таблица Payment).
	/// </summary>
	public class ClassPayment
	{
		private int _SN;
		private int _ID;
		private string _CostItem;
		private string _Name;
		private ClassPaymentPeriod _Period;
		private DateTime _Data;
		private ClassCurrency _Curr;
		private float _Summa;

		public int SN { get { return _SN; } set { _SN = value; } }
		public int ID { get { return _ID; } set { _ID = value; } }
		// Статья расходов
		public string CostItem { get { return _CostItem; } set { _CostItem = value; } }
		public string Name { get { return _Name; } set { _Name = value; } }
		// Периодичность
		public ClassPaymentPeriod Period { get { return _Period; } }
		public string PeriodName { get { return _Period.Name; } }
		// Дата платежа
		public DateTime Data { get { return _Data; } set { _Data = value; } }
		/// <summary>
		/// The date uses the current culture's short format. sSumma always shows two decimals, so
		/// 12.5 becomes 12.50 with the culture's decimal separator.
		/// </summary>
		public string sData { get { return _Data.ToShortDateString(); } }
		public ClassCurrency Curr { get { return _Curr; } }
		public string CurrSymbol { get { return _Curr.Symbol; } }
		public float Summa { get { return _Summa; } set { _Summa = value; } }
		public string sSumma { get { return _Summa.ToString("0.00"); } }

		public ClassPayment()
		{
			_CostItem = "";
			_Name = "";
			// The period and currency objects are created here so that PeriodName and CurrSymbol
			// always have an object to read.
			_Period = new ClassPaymentPeriod();
			_Data = DateTime.Now.Date;
			_Curr = new ClassCurrency();
		}
	}

	#endregion
}
