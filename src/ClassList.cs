/*
 * A BindingList that a bound grid can sort by clicking a column. ApplySortCore reorders the
 * underlying list by one property and raises a Reset so the grid redraws every row, while the Core
 * overrides report the current sort state back to the grid.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Comp
{
	// Список для привязки к таблицам, с сортировкой по столбцу
	public class ClassList<T> : BindingList<T>
	{
		private bool _Sorted;
		private ListSortDirection _Direction;
		private PropertyDescriptor _Property;

		protected override bool SupportsSortingCore { get { return true; } }
		protected override bool IsSortedCore { get { return _Sorted; } }
		protected override ListSortDirection SortDirectionCore { get { return _Direction; } }
		protected override PropertyDescriptor SortPropertyCore { get { return _Property; } }

		protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
		{
			List<T> items = (List<T>)Items;
			// Values compare through Comparer<object>.Default, so the property values must
			// implement IComparable; descending order simply negates the result.
			items.Sort((x, y) =>
			{
				int r = Comparer<object>.Default.Compare(prop.GetValue(x), prop.GetValue(y));
				return direction == ListSortDirection.Ascending ? r : -r;
			});
			_Sorted = true;
			_Direction = direction;
			_Property = prop;
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		protected override void RemoveSortCore()
		{
			_Sorted = false;
		}
	}
}
